/*
 * Classifies one employee's attendance day by filtering in-memory DataTables with DataTable.Select
 * and writing the results onto an AttendanceLogs object. IsHoliday, IsWeeklyOff, IsOnLeave and
 * IsOnSpecialOff each set flags such as Holiday, WeeklyOff, IsOnLeave or IsonSpecialOff, and some
 * also set a ShiftId and blank the part statuses. SetP1P2P3Status then reads those flags, together
 * with the punch list, to fill P1Status, P2Status and P3Status. IsWeeklyOff does nothing once
 * Holiday is 1, so calling IsHoliday first lets a holiday take precedence over a weekly off.
 * IsOnLeave also writes the class-level half-day leave window fields, which other code can read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    #region LogMessage
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
        #region "Inbuild Method(s)"
        private void Message(string message)
        { }

        private void WriteLog(string Message)
        { }

        private void WriteLog2(string message)
        { }

        private void WriteLog3(string Error)
        { }

        /// <summary>
        /// Replaces only the first occurrence of search and leaves the rest of the text unchanged.
        /// For example, ReplaceFirst("a-b-c", "-", "+") finds the dash at index 1 and returns
        /// "a+b-c". If search is absent, text is returned as is. String.IndexOf without a
        /// comparison argument is culture-sensitive, and an empty search matches at index 0, so
        /// replace is prepended.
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
        /// Fills the per-part statuses in two passes. The first pass, used only when the shift has
        /// breaks configured, derives P1 and P2 from punches and session leave. The second pass is
        /// an if/else chain over day-level flags that overwrites all three parts when one of its
        /// conditions holds. The day-level checks and StatusCode must already be set before this
        /// runs.
        /// </summary>
        public void SetP1P2P3Status(AttendanceLogs objAttendanceLogs)
        {
            List<DateTime> lstTimePunches_Break1;
            List<DateTime> lstTimePunches_Break2;
            try
            {
                lstTimePunches_Break1 = new List<DateTime>();
                if (App_Shift_Break1)
                {
                    lstTimePunches_Break1 = new List<DateTime>();
                    // Punches for the first part lie between the shift begin time minus
                    // PunchBeginDuration minutes and Break1BeginTime, both inclusive. For example,
                    // a begin time of 09:00, a duration of 30 and a break at 13:00 give a window
                    // of 08:30 to 13:00.
                    lstTimePunches_Break1 = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate >= (App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration)) && PunchDate <= App_Shift_Break1BeginTime);

                    // A Session1 leave takes priority over any punches in the first part.
                    // Convert.ToBoolean treats every nonzero IsOnLeave as true.
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.ApplicableSession == "Session1")
                    {

                        objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                    }
                    else if (lstTimePunches_Break1.Count > 0)
                    {
                        objAttendanceLogs.P1Status = "P";
                    }
                    else if (objAttendanceLogs.WeeklyOff == 1 && lstTimePunches_Break1.Count == 0)
                    {
                        objAttendanceLogs.P1Status = "WO";
                    }

                    lstTimePunches_Break2 = new List<DateTime>();
                    // Every punch strictly after Break1BeginTime counts toward the second part,
                    // including punches later than the shift end time.
                    lstTimePunches_Break2 = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate > App_Shift_Break1BeginTime && (PunchDate <= App_Shift_EndTime || PunchDate > App_Shift_EndTime));

                    // A Session2 leave takes priority over afternoon punches, in the same way as
                    // Session1 does for the first part.
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.ApplicableSession == "Session2")//Afternoon
                    {
                        objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                    }
                    else if (lstTimePunches_Break2.Count > 0)//Afternoon
                    {
                        objAttendanceLogs.P2Status = "P";
                    }
                    else if (objAttendanceLogs.WeeklyOff == 1 && lstTimePunches_Break2.Count == 0)//Afternoon
                    {
                        objAttendanceLogs.P2Status = "WO";
                    }
                }
                // The third part is touched only when both breaks are configured. It mirrors the
                // overall StatusCode "P" and is then overridden to "P(OD)" for out-of-station
                // entries.
                if (App_Shift_Break1 && App_Shift_Break2)
                {
                    if (objAttendanceLogs.StatusCode == "P")
                    {
                        objAttendanceLogs.P3Status = "P";
                    }

                    if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && objAttendanceLogs.OutDoorType == "Out of Station")//Out of Station
                    {
                        objAttendanceLogs.P3Status = "P(OD)";
                    }

                }
                // Only the first matching condition in this chain applies. Out-of-station comes
                // first, then absent, then weekly off, holiday and leave, and those last three
                // apply only when Present is 0. When a condition matches, its value replaces every
                // result from the punch pass.
                if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && objAttendanceLogs.OutDoorType == "Out of Station")
                {
                    objAttendanceLogs.P1Status = "P(OD)";
                    objAttendanceLogs.P2Status = "P(OD)";
                    objAttendanceLogs.P3Status = "P(OD)";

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
            }
            catch (Exception)
            {

            }
        }

        public void IsHoliday(AttendanceLogs objAttendanceLogs)
        {
            // Looks for a mandatory holiday that applies to all companies (CompanyId 0) or to this
            // employee's company, with HolidayGroupId 0. Any matching row marks the day as a
            // holiday.
            DataRow[] Drs = Master_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ") and HolidayGroupId=0");
            if (Drs.Length > 0)
            {
                // A holiday day uses ShiftId 4, and the part statuses are cleared so that
                // SetP1P2P3Status can fill them later.
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = 4;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (App_MasterSettings_OptionalHolidayType == "HolidayGroup")
            {
                DataRow[] DrsOHG = Master_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ") and HolidayGroupId=" + App_Employee_HolidayGroup);
                if (DrsOHG.Length > 0)
                {
                    objAttendanceLogs.Holiday = 1;
                    objAttendanceLogs.ShiftId = 4;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
            }
        }

        public void IsWeeklyOff(AttendanceLogs objAttendanceLogs)
        {
            // A day already marked as a holiday is never turned into a weekly off.
            if (objAttendanceLogs.Holiday == 0)
            {
                if (App_Category_IsWeeklyOff1 == true)
                {
                    // Compares the English day name from DayOfWeek.ToString(), such as "Sunday",
                    // with the configured first weekly-off day.
                    if (Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff1Day)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }
                if (App_Category_IsWeeklyOff2 == true)
                {
                    if (Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day)
                    {
                        // The second weekly-off day counts only in the weeks of the month listed
                        // in WeeklyOff2days. For example, a Saturday on the 10th gives "2", so it
                        // is off only if "2" is present.
                        if (App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                        {
                            objAttendanceLogs.WeeklyOff = 1;
                            objAttendanceLogs.ShiftId = 1;
                            objAttendanceLogs.P1Status = "";
                            objAttendanceLogs.P2Status = "";
                            objAttendanceLogs.P3Status = "";
                            return;
                        }
                    }
                }
                // Roster overrides are looked up next: an employee shift assignment whose date
                // range covers the day, and a department shift for that exact date. In both,
                // ShiftId 1 marks a weekly off, the same value this method assigns.
                DataRow[] Drs_EmployeeShift = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
                DataRow[] Drs_DepartmentShift = Employee_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
                // The employee-level assignment is checked before the department one. The rotation
                // master is consulted only when neither matches.
                if (Drs_EmployeeShift.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }
                else if (Drs_DepartmentShift.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }
                else if (App_Employee_ShiftRotationMasterId > 0)
                {
                    DataRow[] Drs_RotationMasterShift = Master_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1 and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId + "");
                    if (Drs_RotationMasterShift.Length > 0)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }
            }
        }

        /// <summary>
        /// Maps the day of the month to a week number in fixed 7-day blocks, starting from the 1st
        /// rather than from calendar weeks. For example, the 23rd falls in the 22–28 block and
        /// gives "4". Days 29 to 31 all give "5".
        /// </summary>
        private string GetDateForWeekDay(DateTime date)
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

        public void IsOnLeave(AttendanceLogs objAttendanceLogs)
        {
            // Finds leave rows whose LeaveDate–ToDate range covers the day, excluding rows whose
            // remarks contain "Auto Deduct Leave". Only the first matching row is used.
            DataRow[] Drs_EmployeeLeaves1 = Employee_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");
            if (Drs_EmployeeLeaves1.Length > 0)
            {
                var Drs_MasterLeaveType = Master_LeaveTypeDetails.Select("LeaveTypeId=" + System.Convert.ToInt32(Drs_EmployeeLeaves1[0]["LeaveTypeId"]) + "").FirstOrDefault();
                // If the leave type id has no row in the leave-type master, the day is left
                // untouched, as though no leave existed.
                if (Drs_MasterLeaveType != null)
                {
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(Drs_EmployeeLeaves1[0]["LeaveTypeId"]);
                    string strLeaveType = Convert.ToString(Drs_MasterLeaveType["LeaveTypeCode"]);
                    objAttendanceLogs.LeaveType = strLeaveType;
                    objAttendanceLogs.LeaveDuration = Convert.ToInt32(Drs_EmployeeLeaves1[0]["LeaveDuration"].ToString());
                    objAttendanceLogs.LeaveStatus = Drs_EmployeeLeaves1[0]["LeaveStatus"].ToString();
                    objAttendanceLogs.ApplicableSession = Drs_EmployeeLeaves1[0]["ApplicableSession"].ToString();
                    objAttendanceLogs.LeaveRemarks = Drs_EmployeeLeaves1[0]["Remarks"].ToString();
                    objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;
                    // Both device ids are set to 1 on any leave day that is recorded.
                    objAttendanceLogs.InDeviceId = 1;
                    objAttendanceLogs.OutDeviceId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    // A LeaveStatus of ".50" marks a half-day leave. In that case the shift window
                    // is narrowed using the HalfDayStartFrom time of the current shift.
                    if (objAttendanceLogs.LeaveStatus == ".50")
                    {
                        var drShiftSetting = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId + "").FirstOrDefault();
                        if (drShiftSetting != null)
                        {
                            string strHalfDayFrom = drShiftSetting["HalfDayStartFrom"].ToString();
                            // A HalfDayStartFrom of "00:00" means no split time, so the half-day
                            // window stays equal to the full shift.
                            if (strHalfDayFrom == "00:00")
                            {
                                App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                            }
                            else if (objAttendanceLogs.ApplicableSession == "Session1")
                            {
                                // For a Session1 leave, the remaining working window runs from the
                                // half-day start to the shift end. Session2 does the reverse, from
                                // the shift begin to the half-day start. The date and time are
                                // joined as text and then parsed.
                                App_Shift_BeginTimeHalfDayLeave = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftSetting["HalfDayStartFrom"].ToString());
                                App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                            }
                            else if (objAttendanceLogs.ApplicableSession == "Session2")
                            {
                                App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                App_Shift_EndTimeHalfDayLeave = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftSetting["HalfDayStartFrom"].ToString());
                            }
                        }
                    }
                    // Leave type id 1 is recast as a restricted holiday. It clears IsOnLeave and
                    // sets Holiday and ShiftId 4, the same values IsHoliday uses.
                    if (objAttendanceLogs.LeaveTypeId == 1)
                    {
                        objAttendanceLogs.IsOnRestrictedHoliday = 1;
                        objAttendanceLogs.IsOnLeave = 0;
                        objAttendanceLogs.Holiday = 1;
                        objAttendanceLogs.ShiftId = 4;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                    // Leave type id 2 is recast as a compensatory off with ShiftId 3, and
                    // IsOnLeave is cleared.
                    if (objAttendanceLogs.LeaveTypeId == 2)
                    {
                        objAttendanceLogs.IsOnCompOff = 1;
                        objAttendanceLogs.IsOnLeave = 0;
                        objAttendanceLogs.ShiftId = 3;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }
            }
        }

        public void IsOnSpecialOff(AttendanceLogs objAttendanceLogs)
        {
            // Compares the day's date text against SpecialEntryDate and ToDate through
            // DataTable.Select string literals. Only the first matching row is read.
            DataRow[] Drs_Special = Employee_EmployeeSpecialDetails.Select("EmployeeId=" + objAttendanceLogs.EmployeeId + " and '" + objAttendanceLogs.AttendanceDate + "'>=SpecialEntryDate and '" + objAttendanceLogs.AttendanceDate + "'<=ToDate");
            if (Drs_Special.Length > 0)
            {
                objAttendanceLogs.IsonSpecialOff = 1;
                // Duration is parsed only when it has text. DBNull converts to an empty string, so
                // a missing duration leaves SpecialOffDuration unchanged.
                if (Drs_Special[0]["Duration"] != null && Drs_Special[0]["Duration"].ToString() != "")
                {
                    objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(Drs_Special[0]["Duration"].ToString());
                }
                objAttendanceLogs.SpecialOffRemark = Drs_Special[0]["Remarks"].ToString();
                // SetP1P2P3Status checks OutDoorType for "Out of Station" and, when it matches,
                // marks every part "P(OD)".
                objAttendanceLogs.OutDoorType = Drs_Special[0]["OutDoorType"].ToString();
                // Overwrites Remarks, replacing any text set earlier on the same object, such as
                // the leave remarks from IsOnLeave.
                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;
            }
        }
        #endregion "Inbuild Method(s)"

    }
    #endregion
}
