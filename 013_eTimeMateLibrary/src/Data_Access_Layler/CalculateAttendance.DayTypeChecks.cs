/*
 * Decides what kind of day an attendance date is for one employee and turns that day's punches
 * into per-session statuses. IsHoliday, IsWeeklyOff, IsWeeklyOff_ComplianceFree and IsOnLeave each
 * read the employee's preloaded DataTables and the class-level App_ settings. They write day flags
 * and a shift id onto the same ProcessAttLogs object and clear its P1/P2/P3 statuses. IsWeeklyOff
 * skips dates already marked as a holiday, and IsOnLeave can stop early on holidays or weekly
 * offs, so the holiday check has to run before the weekly-off and leave checks. SetP1P2P3Status
 * then combines those flags with the punch list to set session statuses, and it may rewrite the
 * day's overall status. The two GetPreviousDay methods read the prior day's punch times from the
 * attendance log table, which can be split into one table per month.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Returns the out-time stored for the day before AttendanceDate. A non-numeric EmployeeId
        /// fails TryParse and leaves employeeIdValue at 0, so the query then asks for EmployeeId=0.
        /// The previous day is written as a yyyy-MM-dd literal between # marks.
        /// </summary>
        public DateTime GetPreviousDayOutDateTime(string EmployeeId, DateTime AttendanceDate, string CloudAccountName)
        {
            long employeeIdValue;
            long.TryParse(EmployeeId, out employeeIdValue);
            string tempsql = "Select  OutTimeDateTime from " +
                   "AttendanceLogs where " +
                   "EmployeeId=" + employeeIdValue.ToString() + " and AttendanceDate=#" + AttendanceDate.AddDays(-1).ToString("yyyy-MM-dd") + "# ";

            // When logs are split into monthly tables, the table name is
            // AttendanceLogs_{month}_{year} with no zero padding. The name follows
            // AttendanceDate's month, except on day 1, when the previous day lies in the prior
            // month. For example, day 1 of month 1 in year Y reads AttendanceLogs_12_(Y-1).
            if (App_MasterSettings_IsSingleAttTable == false)
            {
                string attendanceLogsTable = "AttendanceLogs_" + AttendanceDate.Month.ToString() + "_" + AttendanceDate.Year.ToString();
                if (AttendanceDate.Day == 1)
                {
                    attendanceLogsTable = "AttendanceLogs_" + AttendanceDate.AddDays(-1).Month.ToString() + "_" + AttendanceDate.AddDays(-1).Year.ToString();
                }
                // Replace swaps every occurrence of "AttendanceLogs". The query text holds it only
                // once, as the table name, so only the table being read changes.
                tempsql = tempsql.Replace("AttendanceLogs", attendanceLogsTable);
            }
            return eTime_ExecuteScalarDateTimeWithTryCatch(tempsql, CloudAccountName);
        }
        /// <summary>
        /// Same lookup as GetPreviousDayOutDateTime, but it reads InTimeDateTime for the previous
        /// day. The table selection below has to stay in step with that method.
        /// </summary>
        public DateTime GetPreviousDayInDateTime(string EmployeeId, DateTime AttendanceDate, string CloudAccountName)
        {
            long employeeIdValue;
            long.TryParse(EmployeeId, out employeeIdValue);
            string tempsql = "Select  InTimeDateTime from " +
                   "AttendanceLogs where " +
                   "EmployeeId=" + employeeIdValue.ToString() + " and AttendanceDate=#" + AttendanceDate.AddDays(-1).ToString("yyyy-MM-dd") + "# ";

            if (App_MasterSettings_IsSingleAttTable == false)
            {
                string attendanceLogsTable = "AttendanceLogs_" + AttendanceDate.Month.ToString() + "_" + AttendanceDate.Year.ToString();
                if (AttendanceDate.Day == 1)
                {
                    attendanceLogsTable = "AttendanceLogs_" + AttendanceDate.AddDays(-1).Month.ToString() + "_" + AttendanceDate.AddDays(-1).Year.ToString();
                }
                tempsql = tempsql.Replace("AttendanceLogs", attendanceLogsTable);
            }
            return eTime_ExecuteScalarDateTimeWithTryCatch(tempsql, CloudAccountName);
        }
        
        private void Message(String message)
        {
        }

        /// <summary>
        /// Writes an Info entry through the class's log instance, stamped with the local time in
        /// dd-MMM-yyyy HH:mm:ss format.
        /// </summary>
        private void WriteLog(string Message)
        {
            log.Info(" CalculateAttendance.cs AttendanceCalculation-" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "--->" + Message + " " + Environment.NewLine);
        }
        /// <summary>
        /// Replaces only the first match of search. For example, text "a-b-b" with search "b" and
        /// replace "c" gives "a-c-b". If search is not found, the text comes back unchanged. An
        /// empty search matches at position 0, so replace is put in front.
        /// </summary>
        public string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
        /// <summary>
        /// Splits the day's punches into session 1 (before the break-1 start) and session 2 (after
        /// the break-2 start). Each session gets a status, an in/out time pair and a duration in
        /// minutes. When App_MasterSettings_IsSetStatusAsP1P2 is on, it may also rewrite the whole
        /// day's Status, StatusCode, Present and Absent from those session results. P1Status and
        /// P2Status are not reset at the start, so values left by IsHoliday, IsWeeklyOff or
        /// IsOnLeave stand unless a branch below overwrites them.
        /// </summary>
        public void SetP1P2P3Status(ProcessAttLogs objAttendanceLogs)
        {
            // Times and durations are cleared first. A session with fewer than two punches then
            // reports empty times and 0 minutes rather than values left over from an earlier
            // calculation.
            objAttendanceLogs.P1InTime = "";
            objAttendanceLogs.P1OutTime = "";
            objAttendanceLogs.P1Duration = 0;


            objAttendanceLogs.P2InTime = "";
            objAttendanceLogs.P2OutTime = "";
            objAttendanceLogs.P2Duration = 0;

            try
            {


                // With no punch list, nothing below runs and the sessions keep only the cleared
                // values.
                if (objAttendanceLogs.AttCalculationP1P2Punch != null)
                {
                    List<System.DateTime> lstFilteredDate = new List<System.DateTime>();
                    if (App_Shift_Break1)
                    {
                        lstFilteredDate = new List<System.DateTime>();
                        // FindAll keeps the list's existing order, so the first two entries become
                        // in-time and out-time in the order they were stored. A punch exactly at
                        // the break-1 start is left out.
                        lstFilteredDate = objAttendanceLogs.AttCalculationP1P2Punch.FindAll(delegate (System.DateTime bk)
                        {
                            return bk < App_Shift_Break1BeginTime;
                        }
                        );
                        // Order of precedence for session 1: a leave or comp-off applying to
                        // Session1 wins, then any punch gives "P", then a weekly off with no punch
                        // gives "WO". If none of these match, P1Status is left as it was.
                        if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.ApplicableSession == "Session1")
                        {
                            objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.ApplicableSession == "Session1")
                        {
                            objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                        }
                        else if (lstFilteredDate.Count > 0)
                        {
                            objAttendanceLogs.P1Status = "P";
                        }
                        else if (objAttendanceLogs.WeeklyOff == 1 && lstFilteredDate.Count == 0)
                        {
                            objAttendanceLogs.P1Status = "WO";
                        }


                        objAttendanceLogs.P1Duration = 0;
                        if (lstFilteredDate.Count > 0)
                        {
                            objAttendanceLogs.P1InTime = lstFilteredDate[0].ToString("HH:mm:ss");
                        }
                        // Duration is the minute difference between the first two session punches;
                        // for example, 09:00:00 and 12:30:00 give 210. Any further punches are
                        // ignored.
                        if (lstFilteredDate.Count > 1)
                        {
                            objAttendanceLogs.P1OutTime = lstFilteredDate[1].ToString("HH:mm:ss");
                            objAttendanceLogs.P1Duration = CommonFunction.DateDiff_int(DateInterval.Minute
                                , lstFilteredDate[0].ToString("yyyy-MM-dd HH:mm:ss")
                                , lstFilteredDate[1].ToString("yyyy-MM-dd HH:mm:ss"));
                        }


                        lstFilteredDate = new List<System.DateTime>();
                        // Session 2 takes only punches strictly after the break-2 start. Punches
                        // between the two break starts fall into neither session.
                        lstFilteredDate = objAttendanceLogs.AttCalculationP1P2Punch.FindAll(delegate (System.DateTime bk)
                        {
                            return bk > App_Shift_Break2BeginTime;
                        }
                        );


                        // Same order of precedence as session 1, applied to Session2 leave,
                        // comp-off, punches and weekly off.
                        if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.ApplicableSession == "Session2")
                        {
                            objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.ApplicableSession == "Session2")
                        {
                            objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                        }
                        else if (lstFilteredDate.Count > 0)
                        {
                            objAttendanceLogs.P2Status = "P";
                        }
                        else if (objAttendanceLogs.WeeklyOff == 1 && lstFilteredDate.Count == 0)
                        {
                            objAttendanceLogs.P2Status = "WO";
                        }

                        objAttendanceLogs.P2Duration = 0;
                        if (lstFilteredDate.Count > 0)
                        {
                            objAttendanceLogs.P2InTime = lstFilteredDate[0].ToString("HH:mm:ss");
                        }
                        if (lstFilteredDate.Count > 1)
                        {
                            objAttendanceLogs.P2OutTime = lstFilteredDate[1].ToString("HH:mm:ss");
                            objAttendanceLogs.P2Duration = CommonFunction.DateDiff_int(DateInterval.Minute
                                    , lstFilteredDate[0].ToString("yyyy-MM-dd HH:mm:ss")
                                    , lstFilteredDate[1].ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                    }
                    // A third session status is set only when both breaks are configured. It
                    // copies a day StatusCode of "P", and an out-of-station special off overrides
                    // it with "P(OD)".
                    if (App_Shift_Break1 && App_Shift_Break2)
                    {
                        if (objAttendanceLogs.StatusCode == "P")
                        {
                            objAttendanceLogs.P3Status = "P";
                        }
                        if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && objAttendanceLogs.OutDoorType == "Out of Station")
                        {
                            objAttendanceLogs.P3Status = "P(OD)";
                        }
                    }
                    // Day-level overrides are checked in order, and the first match sets all three
                    // sessions. The order is: out-of-station duty, a present day without break 1,
                    // absent, weekly off with no presence, holiday, leave, then comp-off. These
                    // replace the per-session statuses worked out above; for example, Absent = 1
                    // turns a session that had punches into "A".
                    if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && objAttendanceLogs.OutDoorType == "Out of Station")
                    {
                        objAttendanceLogs.P1Status = "P(OD)";
                        objAttendanceLogs.P2Status = "P(OD)";
                        objAttendanceLogs.P3Status = "P(OD)";
                    }
                    else if (objAttendanceLogs.Present == 1 && App_Shift_Break1 == false)
                    {
                        objAttendanceLogs.P1Status = "P";
                        objAttendanceLogs.P2Status = "P";
                        objAttendanceLogs.P3Status = "P";
                    }
                    else if (objAttendanceLogs.Absent == 1)
                    {
                        objAttendanceLogs.P1Status = "A";
                        objAttendanceLogs.P2Status = "A";
                        objAttendanceLogs.P3Status = "A";
                    }
                    else if (objAttendanceLogs.WeeklyOff == 1 && objAttendanceLogs.Present == 0)
                    {
                        objAttendanceLogs.P1Status = "WO";
                        objAttendanceLogs.P2Status = "WO";
                        objAttendanceLogs.P3Status = "WO";
                    }
                    else if (objAttendanceLogs.Holiday == 1 && objAttendanceLogs.Present == 0)
                    {
                        objAttendanceLogs.P1Status = "HO";
                        objAttendanceLogs.P2Status = "HO";
                        objAttendanceLogs.P3Status = "HO";
                    }
                    else if (objAttendanceLogs.IsOnLeave == 1 && objAttendanceLogs.Present == 0)
                    {
                        objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                        objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                        objAttendanceLogs.P3Status = objAttendanceLogs.LeaveType;
                    }
                    else if (objAttendanceLogs.IsOnCompOff == 1 && objAttendanceLogs.Present == 0)
                    {
                        objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                        objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                        objAttendanceLogs.P3Status = objAttendanceLogs.LeaveType;
                    }

                    // Duration rules apply only when status is driven by sessions and break 1
                    // exists. A session with 0 minutes becomes "A", one below
                    // App_Category_P1P2_HalfDayMins becomes "A", and one below
                    // App_Category_P1P2_FullDayMins becomes "½P". Otherwise it keeps its earlier
                    // status. With thresholds of 120 and 240, 90 minutes gives "A", 180 gives "½P"
                    // and 300 keeps "P". A threshold of 0 turns its check off.
                    if (App_MasterSettings_IsSetStatusAsP1P2 && App_Shift_Break1)
                    {
                        if (objAttendanceLogs.P1Duration == 0)
                        {
                            objAttendanceLogs.P1Status = "A";
                        }
                        if (objAttendanceLogs.P2Duration == 0)
                        {
                            objAttendanceLogs.P2Status = "A";
                        }
                        if (objAttendanceLogs.P1Duration > 0 && App_Category_P1P2_HalfDayMins > 0 && objAttendanceLogs.P1Duration < App_Category_P1P2_HalfDayMins)
                        {
                            objAttendanceLogs.P1Status = "A";
                        }
                        else if (objAttendanceLogs.P1Duration > 0 && App_Category_P1P2_FullDayMins > 0 && objAttendanceLogs.P1Duration < App_Category_P1P2_FullDayMins)
                        {
                            objAttendanceLogs.P1Status = "½P";
                        }
                        if (objAttendanceLogs.P2Duration > 0 && App_Category_P1P2_HalfDayMins > 0 && objAttendanceLogs.P2Duration < App_Category_P1P2_HalfDayMins)
                        {
                            objAttendanceLogs.P2Status = "A";
                        }
                        else if (objAttendanceLogs.P2Duration > 0 && App_Category_P1P2_FullDayMins > 0 && objAttendanceLogs.P2Duration < App_Category_P1P2_FullDayMins)
                        {
                            objAttendanceLogs.P2Status = "½P";
                        }
                        // A half-day leave or comp-off (LeaveStatus 0.5) marks its session as
                        // "L(code)", overriding the duration result for that session.
                        if (objAttendanceLogs.IsOnLeave > 0 && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.5)
                        {
                            if (objAttendanceLogs.ApplicableSession == "Session1")
                            {
                                objAttendanceLogs.P1Status = "L(" + objAttendanceLogs.LeaveType + ")";
                            }
                            if (objAttendanceLogs.ApplicableSession == "Session2")
                            {
                                objAttendanceLogs.P2Status = "L(" + objAttendanceLogs.LeaveType + ")";
                            }
                        }
                        if (objAttendanceLogs.IsOnCompOff > 0 && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.5)
                        {
                            if (objAttendanceLogs.ApplicableSession == "Session1")
                            {
                                objAttendanceLogs.P1Status = "L(" + objAttendanceLogs.LeaveType + ")";
                            }
                            if (objAttendanceLogs.ApplicableSession == "Session2")
                            {
                                objAttendanceLogs.P2Status = "L(" + objAttendanceLogs.LeaveType + ")";
                            }
                        }
                        // Only the exact pair "P" and "A" counts as half present. A "½P" or
                        // "L(...)" in either session leaves the day's status unchanged. On a
                        // weekly off, Present becomes 0.5 but Absent is left as it was.
                        if ((objAttendanceLogs.P1Status == "P" && objAttendanceLogs.P2Status == "A") || (objAttendanceLogs.P1Status == "A" && objAttendanceLogs.P2Status == "P"))
                        {
                            if (objAttendanceLogs.WeeklyOff == 1)
                            {
                                objAttendanceLogs.DetailedStatus = "Half Present Due to P1 P2 Status";
                                objAttendanceLogs.Status = "1/2Present On WeeklyOff";
                                objAttendanceLogs.DetailedStatusCode = "½P(WO)";
                                objAttendanceLogs.StatusCode = "½P(WO)";
                                objAttendanceLogs.Present = 0.5;
                            }
                            else
                            {
                                objAttendanceLogs.Status = "1/2Present";
                                objAttendanceLogs.StatusCode = "½P";
                                objAttendanceLogs.Present = 0.5;
                                objAttendanceLogs.Absent = 0.5;
                                objAttendanceLogs.DetailedStatus = "Half Present Due to P1 P2 Status";
                                objAttendanceLogs.DetailedStatusCode = "½P";
                            }
                        }
                        // Both sessions absent makes the whole day absent, or "WOA" on a weekly
                        // off. In the weekly-off case Absent is not set.
                        if (objAttendanceLogs.P1Status == "A" && objAttendanceLogs.P2Status == "A")
                        {
                            if (objAttendanceLogs.WeeklyOff == 1)
                            {
                                objAttendanceLogs.Status = "Weekly Off Absent";
                                objAttendanceLogs.StatusCode = "WOA";
                                objAttendanceLogs.Present = 0;
                                objAttendanceLogs.DetailedStatus = "Absent Due to P1 P2 Status";
                                objAttendanceLogs.DetailedStatusCode = "WOA";
                            }
                            else
                            {
                                objAttendanceLogs.Status = "Absent";
                                objAttendanceLogs.StatusCode = "A";
                                objAttendanceLogs.Present = 0;
                                objAttendanceLogs.Absent = 1;
                                objAttendanceLogs.DetailedStatus = "Absent Due to P1 P2 Status";
                                objAttendanceLogs.DetailedStatusCode = "A";

                            }
                        }
                    }
                }


            }
            catch (Exception exce)
            {


            }
        }

        /// <summary>
        /// Marks the date as a holiday in two cases: the employee is rostered on the holiday shift
        /// for a range covering the date, or the holiday list has the date. A roster entry wins
        /// over the list. A listed holiday is ignored when the employee is rostered on the no-shift
        /// shift that day. The method sets Holiday or Holiday_ComplianceFree and clears the session
        /// statuses, so SetP1P2P3Status starts from blank.
        /// </summary>
        public void IsHoliday(ProcessAttLogs objAttendanceLogs)
        {
            System.Data.DataRow aDataRowHoliday = null;
            System.Data.DataRow aDataRowShift = null;

            if (Employee_HolidayDetails != null)
            {
                // The date goes into the DataTable.Select filter as text produced by ToString.
                // FirstOrDefault returns the first matching row, or null when none match.
                aDataRowHoliday = Employee_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'").FirstOrDefault();
            }
            if (Employee_EmployeeShift != null)
            {
                aDataRowShift = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and ShiftId=" + App_Shift_HolidayShift.ToString()).FirstOrDefault();
            }
            if (aDataRowShift != null)
            {
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = App_Shift_HolidayShift;

                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (aDataRowHoliday != null)
            {

                if (Employee_EmployeeShift != null)
                {
                    System.Data.DataRow aDataRowNoShift = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and ShiftId=" + App_Shift_NoShift.ToString()).FirstOrDefault();
                    if (aDataRowNoShift != null) { return; }
                }
                // A null IsComplainceFree counts as false, which makes the day an ordinary
                // holiday. True marks it as a compliance-free holiday, which
                // IsWeeklyOff_ComplianceFree checks instead of Holiday.
                if ((aDataRowHoliday["IsComplainceFree"] == System.DBNull.Value ? false : Convert.ToBoolean(aDataRowHoliday["IsComplainceFree"])) == false)
                {
                    objAttendanceLogs.Holiday = 1;
                    objAttendanceLogs.ShiftId = App_Shift_HolidayShift;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
                else
                {
                    objAttendanceLogs.Holiday_ComplianceFree = 1;
                    objAttendanceLogs.ShiftId = App_Shift_HolidayShift;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
                // This shared setting is assigned only when a listed holiday is found. On the
                // other paths it keeps whatever value it had before this call. A null column gives
                // false.
                App_Holiday_IsRestrictCompOffGrant = aDataRowHoliday["IsRestrictCompOffGrant"] != System.DBNull.Value && Convert.ToBoolean(aDataRowHoliday["IsRestrictCompOffGrant"]);
            }
        }

        /// <summary>
        /// Runs only for dates not already marked as Holiday, so IsHoliday must run first for
        /// holidays to take precedence. The first rule that matches wins and returns. The rules are
        /// checked in this order: the fixed weekly-off day; the second weekly-off day in its chosen
        /// weeks of the month; a roster on the week-off shift; a department roster on that shift
        /// for the exact date; then the shift rotation pattern.
        /// </summary>
        public void IsWeeklyOff(ProcessAttLogs objAttendanceLogs)
        {
            if (objAttendanceLogs.Holiday == 0)
            {
                if (App_Category_IsWeeklyOff1)
                {
                    // DayOfWeek.ToString() gives the English day name, such as "Sunday", so the
                    // setting must hold that exact spelling.
                    if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).DayOfWeek.ToString() == App_Category_WeeklyOff1Day)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }
                if (App_Category_IsWeeklyOff2)
                {
                    if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day)
                    {
                        // The second weekly off applies only in selected weeks of the month. For
                        // example, a matching weekday on day 10 gives "2", so that day is off only
                        // if App_Category_WeeklyOff2days contains "2".
                        if (App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate))))
                        {
                            objAttendanceLogs.WeeklyOff = 1;
                            objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;
                            objAttendanceLogs.P1Status = "";
                            objAttendanceLogs.P2Status = "";
                            objAttendanceLogs.P3Status = "";
                            return;
                        }
                    }
                }


                // A roster range covering the date with the week-off shift marks the day off even
                // when it is not the usual weekday.
                System.Data.DataRow aDataRowNoShift = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and ShiftId=" + App_Shift_WeekOffShift.ToString()).FirstOrDefault();
                System.Data.DataRow aDataRowDeptShiftNoShift = Employee_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and ShiftId=" + App_Shift_WeekOffShift.ToString()).FirstOrDefault();

                if (aDataRowNoShift != null)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;

                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }
                else if (aDataRowDeptShiftNoShift != null)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;

                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }

                // Checked last, and only when the employee follows a rotation. Unlike the branches
                // above it does not return, because it is already the final step.
                if (App_Employee_ShiftRotationMasterId > 0)
                {
                    if (Master_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and ShiftId=" + App_Shift_WeekOffShift.ToString() + " and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId.ToString()).FirstOrDefault() != null)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }

            }
        }

        /// <summary>
        /// Mirrors the day-of-week part of IsWeeklyOff using the compliance-free settings, and sets
        /// WeeklyOff_ComplianceFree instead of WeeklyOff. It skips dates that IsHoliday marked as
        /// compliance-free holidays and has no roster or rotation checks.
        /// </summary>
        public void IsWeeklyOff_ComplianceFree(ProcessAttLogs objAttendanceLogs)
        {
            if (objAttendanceLogs.Holiday_ComplianceFree == 0)
            {
                if (App_Category_IsWeeklyOff1_ComplainceFree)
                {
                    if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).DayOfWeek.ToString() == App_Category_WeeklyOff1Day_ComplainceFree)
                    {
                        objAttendanceLogs.WeeklyOff_ComplianceFree = 1;
                        objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }
                if (App_Category_IsWeeklyOff2_ComplainceFree)
                {
                    if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day_ComplainceFree)
                    {
                        if (App_Category_WeeklyOff2days_ComplainceFree.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate))))
                        {
                            objAttendanceLogs.WeeklyOff_ComplianceFree = 1;
                            objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;
                            objAttendanceLogs.P1Status = "";
                            objAttendanceLogs.P2Status = "";
                            objAttendanceLogs.P3Status = "";
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns, as text, which occurrence of its weekday in the month the date is. Days 1-7
        /// hold the first occurrence of every weekday, days 8-14 the second, and so on, and days
        /// 29-31 give "5". For example, day 15 gives "3".
        /// </summary>
        private string GetDateForWeekDay(System.DateTime date)
        {

            if (date.Day >= 1 && date.Day <= 7)
            {
                return "1";
            }
            else if (date.Day >= 8 && date.Day <= 14)
            {
                return "2";
            }
            else if (date.Day >= 15 && date.Day <= 21)
            {
                return "3";
            }
            else if (date.Day >= 22 && date.Day <= 28)
            {
                return "4";
            }
            else
            {
                return "5";
            }
        }


        /// <summary>
        /// Applies the employee's leave records that cover the date, ignoring any whose remarks
        /// contain "Auto Deduct Leave". Exactly two records are handled as a pair. One record, or
        /// three or more, go through the leave-type path, which needs the first record's type to
        /// exist in Master_LeaveTypeDetails. The method sets the leave flags and device ids, clears
        /// the session statuses, and for half-day leave sets the shared half-day shift window.
        /// </summary>
        public void IsOnLeave(ProcessAttLogs objAttendanceLogs, string CloudAccountName)
        {
            // The second-leave fields are reset on every call, so they hold values only when the
            // two-record path sets them.
            objAttendanceLogs.LeaveTypeId2 = 0;
            objAttendanceLogs.LeaveStatus2 = "0";

            // With this setting on, a day already marked as a holiday or weekly off takes no
            // leave. IsHoliday and IsWeeklyOff must therefore run before this method.
            if (App_MasterSettings_IsValidateWoHoExists)
            {
                if (objAttendanceLogs.Holiday == 1 || objAttendanceLogs.WeeklyOff == 1)
                {
                    return;
                }
            }


            System.Data.DataRow[] aDataRowLeave = Employee_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "' and Remarks Not LIKE '%Auto Deduct Leave%'");
            if (aDataRowLeave.Length > 0)
            {
                // Two records on one day: both type ids and both statuses are kept. This path does
                // not set LeaveType or ApplicableSession. It sets LeaveDuration to 1 and clears
                // Present and Absent.
                if (aDataRowLeave.Length == 2)
                {
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(aDataRowLeave[0]["LeaveTypeId"]);
                    objAttendanceLogs.LeaveDuration = 1;
                    objAttendanceLogs.LeaveStatus = (aDataRowLeave[0]["LeaveStatus"]).ToString();
                    objAttendanceLogs.LeaveTypeId2 = Convert.ToInt32(aDataRowLeave[1]["LeaveTypeId"]);
                    objAttendanceLogs.LeaveStatus2 = (aDataRowLeave[1]["LeaveStatus"]).ToString();

                    // The comp-off flag is raised if either record uses the system comp-off type
                    // (Item2). IsOnLeave stays set as well.
                    if (objAttendanceLogs.LeaveTypeId == objSystemDefinedLeaveTypes_Tuple.Item2 || objAttendanceLogs.LeaveTypeId2 == objSystemDefinedLeaveTypes_Tuple.Item2)
                    {
                        objAttendanceLogs.IsOnCompOff = 1;
                    }
                    objAttendanceLogs.PunchInDeviceId = App_Device_LeaveDevice;
                    objAttendanceLogs.PunchOutDeviceId = App_Device_LeaveDevice;

                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";

                    objAttendanceLogs.Absent = 0;
                    objAttendanceLogs.Present = 0;

                    objAttendanceLogs.Remarks = (aDataRowLeave[0]["Remarks"]).ToString();


                    // A full-day first record drops the second. Otherwise, a full-day second
                    // record drops the first. If both are 1, the first check clears the second to
                    // "0", so the second check no longer fires and the first record is kept.
                    if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
                    {
                        objAttendanceLogs.LeaveStatus2 = "0";
                        objAttendanceLogs.LeaveTypeId2 = 0;
                    }

                    if (Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == 1)
                    {
                        objAttendanceLogs.LeaveStatus = "0";
                        objAttendanceLogs.LeaveTypeId = 0;
                    }

                    // Only the first type id is compared with the short-leave type, and the
                    // clearing above may already have set it to 0.
                    if (App_MasterSettings_ShortLeaveTypeId == objAttendanceLogs.LeaveTypeId)
                    {
                        objAttendanceLogs.IsOnShortLeave = 1;
                    }
                }
                else
                {
                    // Looks up the first record's leave type. If that type is not in the master
                    // table, nothing is set and the day is not marked as on leave.
                    System.Data.DataRow[] aDataMasterLeaveType = Master_LeaveTypeDetails.Select("LeaveTypeId=" + Convert.ToInt32(aDataRowLeave[0]["LeaveTypeId"]));


                    if (aDataMasterLeaveType.Length > 0)
                    {

                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = Convert.ToInt32(aDataRowLeave[0]["LeaveTypeId"]);

                        string LeaveTypeCode = System.Convert.ToString(aDataMasterLeaveType[0]["LeaveTypeCode"]);

                        objAttendanceLogs.LeaveType = LeaveTypeCode;


                        objAttendanceLogs.LeaveDuration = Convert.ToInt32(aDataRowLeave[0]["LeaveDuration"].ToString());
                        objAttendanceLogs.LeaveStatus = aDataRowLeave[0]["LeaveStatus"].ToString();

                        objAttendanceLogs.ApplicableSession = aDataRowLeave[0]["ApplicableSession"].ToString();
                        objAttendanceLogs.LeaveRemarks = aDataRowLeave[0]["Remarks"].ToString();
                        objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;


                        objAttendanceLogs.PunchInDeviceId = App_Device_LeaveDevice;
                        objAttendanceLogs.PunchOutDeviceId = App_Device_LeaveDevice;

                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";

                        // With three or more records, LeaveStatus becomes the sum of all their
                        // statuses, capped at 1; for example, 0.5 + 0.5 + 0.5 = 1.5 becomes 1. A
                        // loss-of-pay record replaces LeaveTypeId, and the last one found wins.
                        // Its status assignment is overwritten by the sum, and LeaveType,
                        // ApplicableSession and Remarks stay as taken from the first record.
                        if (aDataRowLeave.Length > 1)
                        {
                            double LeaveStat = 0;
                            foreach (System.Data.DataRow dr in aDataRowLeave)
                            {

                                string TempLeaveType = dr["LeaveTypeId"].ToString();
                                // A LeaveTypeDAL is built for each record, using this class's
                                // tenant context and session user, to ask whether that leave type
                                // is loss of pay.
                                eTimeMate_Library.Data_Access_Layler.LeaveTypeDAL objLeavetype = new eTimeMate_Library.Data_Access_Layler.LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
                                if (objLeavetype.IsLossOfPayLeave(TempLeaveType, CloudAccountName) == true)
                                {
                                    objAttendanceLogs.LeaveStatus = dr["LeaveStatus"].ToString();
                                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]);
                                }
                                LeaveStat = LeaveStat + Convert.ToDouble(dr["LeaveStatus"]);
                            }
                            if (LeaveStat > 1)
                            {
                                LeaveStat = 1;
                            }
                            objAttendanceLogs.LeaveStatus = LeaveStat.ToString();
                        }


                        // For a half-day leave, the day's shift window comes from the shift's
                        // HalfDayStartFrom. A value of "00:00" means there is no split point, so
                        // the full shift applies. For Session1, HalfDayStartFrom 13:30 gives a
                        // window from 13:30 on the process date to the shift end. For Session2, it
                        // gives the shift begin to 13:30. When the status is not 0.5, these shared
                        // fields are not touched and keep their earlier values.
                        if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.5)
                        {
                            System.Data.DataRow aDataRowShift = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId.ToString()).FirstOrDefault();
                            if (aDataRowShift != null)
                            {
                                if (aDataRowShift["HalfDayStartFrom"].ToString() == "00:00")
                                {
                                    App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                    App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                                }
                                else if (objAttendanceLogs.ApplicableSession == "Session1")
                                {
                                    App_Shift_BeginTimeHalfDayLeave = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + aDataRowShift["HalfDayStartFrom"].ToString());
                                    App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                                }
                                else if (objAttendanceLogs.ApplicableSession == "Session2")
                                {
                                    App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                    App_Shift_EndTimeHalfDayLeave = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + aDataRowShift["HalfDayStartFrom"].ToString());
                                }
                                else
                                {
                                    App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                    App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                                }
                            }
                            else
                            {
                                App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                            }
                        }

                        // The system type in Item1 turns the leave into a restricted holiday.
                        // IsOnLeave is cleared and Holiday is set along with the holiday shift, so
                        // later steps see a holiday rather than a leave.
                        if (objAttendanceLogs.LeaveTypeId == objSystemDefinedLeaveTypes_Tuple.Item1)
                        {
                            objAttendanceLogs.IsOnRestrictedHoliday = 1;
                            objAttendanceLogs.IsOnLeave = 0;
                            objAttendanceLogs.Holiday = 1;
                            objAttendanceLogs.ShiftId = App_Shift_HolidayShift;
                            objAttendanceLogs.P1Status = "";
                            objAttendanceLogs.P2Status = "";
                            objAttendanceLogs.P3Status = "";
                        }
                        // The system type in Item2 is recorded as comp-off instead of leave.
                        // LeaveType still holds the type's code, which SetP1P2P3Status uses as the
                        // comp-off session status.
                        if (objAttendanceLogs.LeaveTypeId == objSystemDefinedLeaveTypes_Tuple.Item2)
                        {
                            objAttendanceLogs.IsOnCompOff = 1;
                            objAttendanceLogs.IsOnLeave = 0;
                            objAttendanceLogs.P1Status = "";
                            objAttendanceLogs.P2Status = "";
                            objAttendanceLogs.P3Status = "";
                        }

                        // Short leave is flagged on top of the other leave fields. The check uses
                        // the final LeaveTypeId, which may be a loss-of-pay type chosen in the
                        // loop above.
                        if (App_MasterSettings_ShortLeaveTypeId == objAttendanceLogs.LeaveTypeId)
                        {
                            objAttendanceLogs.IsOnShortLeave = 1;
                        }
                    }
                }
            }
        }

    }
}
