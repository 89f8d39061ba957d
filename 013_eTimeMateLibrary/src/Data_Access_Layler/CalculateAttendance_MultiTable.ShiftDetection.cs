/*
 * Works out which shift applies to one employee on one attendance date, copies that shift's timing
 * and rule settings into the class's shared App_Shift_* fields, then stamps the chosen id on the
 * attendance log. Sources are tried in a fixed order: the fixed-shift setting, the employee's own
 * dated shift, a shift rotation, the department's shift for the day, auto-shift matching against
 * the day's punches, and finally the shift from GetEmployeePreviousDayShift. A flexi-shift
 * category can then override break settings and the stored id. Begin, end and break times are then
 * adjusted for shifts that cross midnight. Weekly-off and holiday days are either given fixed ids
 * or handed to GetEmployeeAutoShiftOnWeeklyOff_Holiday. The method reads and may replace the
 * shared punch view objAttCalculationPunchDataView, so later steps see the filtered punches.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Collections.Generic;
using System.Linq;
namespace eTimeMate_Library.Data_Access_Layler
{
public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
    /// <summary>
    /// CAlculate the Employee Shift Details.
    /// </summary>
    public void GetEmployeeShiftId(AttendanceLogs objAttendanceLogs)
    {
        // All App_Shift_* values are instance fields shared with the rest of the calculation. Each
        // branch sets only the fields it lists, so any field it skips keeps the value left by an
        // earlier call. The fixed-shift branch, for example, sets only the id, begin, end and
        // duration.
        DataTable dtEmployeeShift = Employee_EmployeeShift;

        // Selects dated employee shift rows whose ShiftDate to ToDate range covers the attendance
        // date, with the date concatenated into the filter using DateTime's default text form.
        // This filter and the next two exclude rows with ShiftId 4 or below. All three lookups run
        // before any branch is chosen, including when the fixed-shift setting is on.
        DataRow[] rows = dtEmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");// Get data from Employee_EmployeeShift

        // The department and rotation tables must hold a row for this exact date rather than a
        // range.
        DataRow[] rowDepartmentShiftDetails = Employee_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");// Get data from Employee_DepartmentShiftDetails
        // The rotation filter is always built with the employee's rotation master id, but its
        // result is used only when that id is above 0.
        DataRow[] rowShiftRotationMasterShiftDetails = Master_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId);// Get data from Master_ShiftRotationMasterShiftDetails

        // The branches form a priority chain and only the first matching source is applied: fixed
        // shift, then the employee's dated shift, the rotation, the department, auto shift, and
        // lastly the previous-day shift.
        if (App_MasterSettings_IsFixedShift)
        {
            // Fixed-shift times are time-of-day strings from master settings appended to the
            // attendance date, so both land on that date. The id here is a literal, not a row
            // value.
            App_Shift_ShiftId = 2; App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftBeginTime);
            App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftEndTime);
            // The duration is in minutes from begin to end. Example: 09:00 to 18:00 gives 540, and
            // 22:00 to 06:00 gives 480.
            App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_BeginTime > App_Shift_EndTime ? App_Shift_EndTime.AddDays(1) : App_Shift_EndTime));
        }
        else if (rows.Length > 0)
        {//Get data from Employee Shift on Basis of AttDate
            // Only this branch wraps the copy in a try block. If a column fails to convert,
            // copying stops at that column and the exception is discarded, so the fields after it
            // keep their earlier values.
            try
            {
                WriteLog("Got from EmployeeShift - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);

                // When several dated assignments cover the date, only the first returned row is
                // used.
                App_Shift_ShiftId = Convert.ToInt16(rows[0]["ShiftId"]);
                // Begin and end are both placed on the attendance date. For an overnight shift,
                // begin stays later than end until the end-day section below moves the end forward
                // one day.
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["EndTime"].ToString());

                App_Shift_Break1 = Convert.ToBoolean(rows[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(rows[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["Break2EndTime"].ToString());

                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(rows[0]["IsGraceTimeApplicable"]);
                // An empty or whitespace GraceTime gives 0. DBNull turns into an empty string
                // through ToString, so it also maps to 0.
                App_Shift_GraceTime = !(rows[0]["GraceTime"].ToString().Trim() == "") ? Convert.ToInt16(rows[0]["GraceTime"]) : 0;
                App_Shift_ShiftDuration = rows[0]["ShiftDuration"] != DBNull.Value ? Convert.ToInt16(rows[0]["ShiftDuration"]) : 0;


                App_Shift_Break1Duration = rows[0]["Break1Duration"] != DBNull.Value ? Convert.ToInt16(rows[0]["Break1Duration"]) : 0;
                App_Shift_Break2Duration = rows[0]["Break2Duration"] != DBNull.Value ? Convert.ToInt16(rows[0]["Break2Duration"]) : 0;
                App_Shift_PunchBeginDuration = rows[0]["PunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(rows[0]["PunchBeginDuration"]) : 0;
                App_Shift_PunchEndDuration = rows[0]["PunchEndDuration"] != DBNull.Value ? Convert.ToInt16(rows[0]["PunchEndDuration"]) : 0;

                App_Shift_IsPunchBeginDuration = rows[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = rows[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsPunchEndDuration"]);

                App_Shift_IsPartialDayApplicable = rows[0]["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(rows[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(rows[0]["HalfDayDays"]);

                App_Shift_IsPartialDay2Applicable = rows[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(rows[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(rows[0]["HalfDay2Days"]);

                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["PartialDayEndTime"]);
                App_Shift_IsMarkHalfDayTime = rows[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsMarkHalfDayTime"]);
                App_Shift_IsMarkHalfEarlyBy = rows[0]["IsMarkHalfEarlyBy"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsMarkHalfEarlyBy"]);

                // When no mark-half-day or mark-half-early time is stored, 23:59 on the attendance
                // date is used. The auto-shift branch uses 11:00 for the same default.
                App_Shift_MarkHalfDayTime = rows[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["MarkHalfDayTime"].ToString());
                App_Shift_MarkHalfEarlyTime = rows[0]["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["MarkHalfEarlyTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = rows[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(rows[0]["HalfDayGraceTime"]) : 0;

                // A missing schedule type is treated as Static, the same value that auto-shift
                // matching filters the master list on.
                App_Shift_ShiftScheduleType = rows[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(rows[0]["ShiftScheduleType"]);

                App_Shift_IsFlexiShiftEndNextDay = rows[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(rows[0]["IsFlexiShiftEndNextDay"]);
                // The flexi next-day end time is also placed on the attendance date, with no day
                // added.
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows[0]["FlexiShiftNextDayEndTime"].ToString());

                App_Shift_Break1PunchBeginBefore = rows[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(rows[0]["Break1PunchBeginBefore"]) : 0;
                App_Shift_Break1PunchEndAfter = rows[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(rows[0]["Break1PunchEndAfter"]) : 0;
                App_Shift_MinBreak1Duration = rows[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(rows[0]["MinBreak1Duration"]) : 0;
            }
            catch (Exception)
            { }
        }
        else if (App_Employee_ShiftRotationMasterId > 0 && rowShiftRotationMasterShiftDetails.Length > 0)
        {
            // Reached only when no dated employee shift covers the date and the employee has a
            // rotation with a row for this date. Here ShiftDuration, the break and punch
            // durations, and IsPartialDayApplicable are converted directly, so those columns must
            // hold values.
            WriteLog("Got from ShiftRotationMaster - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
            App_Shift_ShiftId = Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["ShiftId"]);
            App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["BeginTime"].ToString());
            App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["EndTime"].ToString());

            App_Shift_Break1 = Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["Break1"]);
            App_Shift_Break2 = Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["Break2"]);
            App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["Break1BeginTime"].ToString());
            App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["Break1EndTime"].ToString());
            App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["Break2BeginTime"].ToString());
            App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["Break2EndTime"].ToString());

            App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsGraceTimeApplicable"]);
            App_Shift_GraceTime = !(rowShiftRotationMasterShiftDetails[0]["GraceTime"].ToString().Trim() == "") ? Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["GraceTime"]) : 0;
            App_Shift_ShiftDuration = Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["ShiftDuration"]);


            App_Shift_Break1Duration = Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["Break1Duration"]);
            App_Shift_Break2Duration = Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["Break2Duration"]);
            App_Shift_PunchBeginDuration = Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["PunchBeginDuration"]);
            App_Shift_PunchEndDuration = Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["PunchEndDuration"]);
            App_Shift_IsPunchBeginDuration = rowShiftRotationMasterShiftDetails[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsPunchBeginDuration"]);
            App_Shift_IsPunchEndDuration = rowShiftRotationMasterShiftDetails[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsPunchEndDuration"]);

            App_Shift_IsPartialDayApplicable = Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsPartialDayApplicable"]);
            App_Shift_PartialDay = Convert.ToString(rowShiftRotationMasterShiftDetails[0]["PartialDay"]);
            App_Shift_HalfDayDays = Convert.ToString(rowShiftRotationMasterShiftDetails[0]["HalfDayDays"]);

            App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["PartialDayBeginTime"]);
            App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["PartialDayEndTime"]);
            App_Shift_IsPartialDay2Applicable = rowShiftRotationMasterShiftDetails[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsPartialDay2Applicable"]);
            App_Shift_PartialDay2 = Convert.ToString(rowShiftRotationMasterShiftDetails[0]["PartialDay2"]);
            App_Shift_HalfDay2Days = Convert.ToString(rowShiftRotationMasterShiftDetails[0]["HalfDay2Days"]);
            App_Shift_IsMarkHalfDayTime = rowShiftRotationMasterShiftDetails[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsMarkHalfDayTime"]);
            App_Shift_IsMarkHalfEarlyBy = rowShiftRotationMasterShiftDetails[0]["IsMarkHalfEarlyBy"] != DBNull.Value && Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsMarkHalfEarlyBy"]);

            App_Shift_MarkHalfDayTime = rowShiftRotationMasterShiftDetails[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["MarkHalfDayTime"].ToString());
            App_Shift_MarkHalfEarlyTime = rowShiftRotationMasterShiftDetails[0]["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["MarkHalfEarlyTime"].ToString());
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["HalfDayStartFrom"].ToString());
            App_Shift_HalfDayGraceTime = rowShiftRotationMasterShiftDetails[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["HalfDayGraceTime"]) : 0;
            App_Shift_Break1PunchBeginBefore = rowShiftRotationMasterShiftDetails[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["Break1PunchBeginBefore"]) : 0;
            App_Shift_Break1PunchEndAfter = rowShiftRotationMasterShiftDetails[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["Break1PunchEndAfter"]) : 0;
            App_Shift_MinBreak1Duration = rowShiftRotationMasterShiftDetails[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(rowShiftRotationMasterShiftDetails[0]["MinBreak1Duration"]) : 0;

            App_Shift_ShiftScheduleType = rowShiftRotationMasterShiftDetails[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(rowShiftRotationMasterShiftDetails[0]["ShiftScheduleType"]);

            App_Shift_IsFlexiShiftEndNextDay = rowShiftRotationMasterShiftDetails[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(rowShiftRotationMasterShiftDetails[0]["IsFlexiShiftEndNextDay"]);
            App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShiftRotationMasterShiftDetails[0]["FlexiShiftNextDayEndTime"].ToString());

        }
        else if (rowDepartmentShiftDetails.Length > 0)
        {

            // Department shifts apply only when neither a dated employee shift nor a rotation row
            // matched. ShiftDuration and both break durations must be non-null. Punch windows and
            // flags fall back to 0 or false.
            WriteLog("Got from DepartmentShift - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
            App_Shift_ShiftId = Convert.ToInt16(rowDepartmentShiftDetails[0]["ShiftId"]);
            App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["BeginTime"].ToString());
            App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["EndTime"].ToString());

            App_Shift_Break1 = Convert.ToBoolean(rowDepartmentShiftDetails[0]["Break1"]);
            App_Shift_Break2 = Convert.ToBoolean(rowDepartmentShiftDetails[0]["Break2"]);
            App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["Break1BeginTime"].ToString());
            App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["Break1EndTime"].ToString());
            App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["Break2BeginTime"].ToString());
            App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["Break2EndTime"].ToString());

            App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsGraceTimeApplicable"]);
            App_Shift_GraceTime = !(rowDepartmentShiftDetails[0]["GraceTime"].ToString().Trim() == "") ? Convert.ToInt16(rowDepartmentShiftDetails[0]["GraceTime"]) : 0;
            App_Shift_ShiftDuration = Convert.ToInt16(rowDepartmentShiftDetails[0]["ShiftDuration"]);


            App_Shift_Break1Duration = Convert.ToInt16(rowDepartmentShiftDetails[0]["Break1Duration"]);
            App_Shift_Break2Duration = Convert.ToInt16(rowDepartmentShiftDetails[0]["Break2Duration"]);
            App_Shift_PunchBeginDuration = rowDepartmentShiftDetails[0]["PunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(rowDepartmentShiftDetails[0]["PunchBeginDuration"]) : 0;
            App_Shift_PunchEndDuration = rowDepartmentShiftDetails[0]["PunchEndDuration"] != DBNull.Value ? Convert.ToInt16(rowDepartmentShiftDetails[0]["PunchEndDuration"]) : 0;
            App_Shift_IsPunchBeginDuration = rowDepartmentShiftDetails[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsPunchBeginDuration"]);
            App_Shift_IsPunchEndDuration = rowDepartmentShiftDetails[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsPunchEndDuration"]);

            App_Shift_IsPartialDayApplicable = rowDepartmentShiftDetails[0]["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsPartialDayApplicable"]);
            App_Shift_PartialDay = Convert.ToString(rowDepartmentShiftDetails[0]["PartialDay"]);
            App_Shift_HalfDayDays = Convert.ToString(rowDepartmentShiftDetails[0]["HalfDayDays"]);

            App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["PartialDayBeginTime"]);
            App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["PartialDayEndTime"]);
            App_Shift_IsPartialDay2Applicable = rowDepartmentShiftDetails[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsPartialDay2Applicable"]);
            App_Shift_PartialDay2 = Convert.ToString(rowDepartmentShiftDetails[0]["PartialDay2"]);
            App_Shift_HalfDay2Days = Convert.ToString(rowDepartmentShiftDetails[0]["HalfDay2Days"]);
            App_Shift_IsMarkHalfDayTime = rowDepartmentShiftDetails[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsMarkHalfDayTime"]);
            App_Shift_IsMarkHalfEarlyBy = rowDepartmentShiftDetails[0]["IsMarkHalfEarlyBy"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsMarkHalfEarlyBy"]);

            App_Shift_MarkHalfDayTime = rowDepartmentShiftDetails[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["MarkHalfDayTime"].ToString());
            App_Shift_MarkHalfEarlyTime = rowDepartmentShiftDetails[0]["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["MarkHalfEarlyTime"].ToString());
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["HalfDayStartFrom"].ToString());
            App_Shift_HalfDayGraceTime = rowDepartmentShiftDetails[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(rowDepartmentShiftDetails[0]["HalfDayGraceTime"]) : 0;
            App_Shift_Break1PunchBeginBefore = rowDepartmentShiftDetails[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(rowDepartmentShiftDetails[0]["Break1PunchBeginBefore"]) : 0;
            App_Shift_Break1PunchEndAfter = rowDepartmentShiftDetails[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(rowDepartmentShiftDetails[0]["Break1PunchEndAfter"]) : 0;
            App_Shift_MinBreak1Duration = rowDepartmentShiftDetails[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(rowDepartmentShiftDetails[0]["MinBreak1Duration"]) : 0;

            App_Shift_ShiftScheduleType = rowDepartmentShiftDetails[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(rowDepartmentShiftDetails[0]["ShiftScheduleType"]);

            App_Shift_IsFlexiShiftEndNextDay = rowDepartmentShiftDetails[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(rowDepartmentShiftDetails[0]["IsFlexiShiftEndNextDay"]);
            App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowDepartmentShiftDetails[0]["FlexiShiftNextDayEndTime"].ToString());
        }
        else if (App_MasterSettings_IsAutoShift == true)
        {
            // Auto shift picks among static master shifts by comparing their times with the day's
            // punches. App_Shift_IsFoundFromAutoShift is set as soon as this branch is entered,
            // even if no punch is found later. IsShiftCalculatedFromAutoShift below is set only
            // when punches exist.
            WriteLog("Got from AutoShift - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
            App_Shift_IsFoundFromAutoShift = true;

            // Looks up the employee's stored attendance for the previous calendar date, formatted
            // yyyy-MM-dd, to see whether that shift ran past midnight into this date.
            DataRow rowPreviousDayShift = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
            // The previous-day adjustment applies only when such a record exists with both begin
            // and end times.
            if (rowPreviousDayShift != null && rowPreviousDayShift["BeginTime"] != DBNull.Value && rowPreviousDayShift["EndTime"] != DBNull.Value)
            {
                int PreviousDayShiftId = Convert.ToInt32(rowPreviousDayShift["ShiftId"]);
                string QR1 = Convert.ToString(rowPreviousDayShift["Begintime"]);
                ShiftDAL objShiftDAL = new ShiftDAL(null, null);
                // Adds the previous shift's punch-end allowance, in minutes, to its end time and
                // keeps only the time of day. Example: an end of 06:00 with a 60-minute allowance
                // gives QR2 = 07:00.
                int punchenddura = objShiftDAL.GetPunchEndDurationByShiftId(PreviousDayShiftId);
                string QR2 = Convert.ToDateTime(rowPreviousDayShift["EndTime"]).AddMinutes(punchenddura).ToString("HH:mm");
                // QR2 has no date part, so it falls on the current day and the check works as a
                // time comparison. A begin later than the extended end, such as 22:00 against
                // 07:00, means the previous shift crossed midnight.
                if (Convert.ToDateTime(QR1) > Convert.ToDateTime(QR2))
                {
                    // Rebuilds the punch view in ascending order, starting after the previous
                    // shift's extended end plus the minimum gap between two punches, and running
                    // to 23:59 of the next day. Example: with QR2 07:00 and a 30-minute gap, the
                    // view starts after 07:30 on the attendance date.
                    objAttCalculationPunchDataView = new System.Data.DataView(Employee_DeviceLogsDetails, "LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + QR2).AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'", "LogDate asc", System.Data.DataViewRowState.CurrentRows);
                }
            }

            // This check and the next run on a copy of the current view and only decide whether
            // the view is kept.
            DataRow dt = objAttCalculationPunchDataView.ToTable().Select("LogDate > '" + objAttendanceLogs.AttendanceDate + " 00:00:00' and LogDate<='" + objAttendanceLogs.AttendanceDate + " 23:59:59'").FirstOrDefault();// get the details which is having minimum time with same date
            if (dt == null)
            {
                // Falls back to any punch up to 01:00 on the next day. When none is found, the
                // view becomes an empty DataView whose Count of 0 sends control to the
                // previous-shift check below.
                dt = objAttCalculationPunchDataView.ToTable().Select("LogDate > '" + objAttendanceLogs.AttendanceDate + " 00:00:00' and LogDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 01:00:00'").FirstOrDefault();
                if (dt == null)
                    objAttCalculationPunchDataView = new DataView();
            }

            if (objAttCalculationPunchDataView.Count > 0)
            {
                IsShiftCalculatedFromAutoShift = true;

                List<double> lstDifferences = new List<double>();
                List<double> lstDifferencesOut = new List<double>();
                double difference = 0;
                // The in-time defaults to the first punch in view order. The loop replaces it with
                // the first punch marked in or with a blank direction.
                string PunchInTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                string PunchOutTime = "";

                foreach (DataRowView row in objAttCalculationPunchDataView)
                {
                    if (row["AttDirection"].ToString() == "in" || row["AttDirection"].ToString().Trim() == "")
                    {

                        PunchInTime = row["LogDate"].ToString();
                        break;

                    }
                }

                // This loop does not break, so the out-time is the last punch marked out or blank,
                // and a blank punch can serve as both in and out. Example: punches 09:02 (blank)
                // and 18:05 (out) give in 09:02 and out 18:05.
                foreach (DataRowView row in objAttCalculationPunchDataView)
                {
                    if (row["AttDirection"].ToString() == "out" || row["AttDirection"].ToString().Trim() == "")
                    {
                        PunchOutTime = row["LogDate"].ToString();

                    }
                }
                // In end-time mode with no out punch, the earliest device log from midnight of the
                // next day onward is used instead. The Select sorts by LogDate ascending, so
                // FirstOrDefault returns the earliest. If there is none, the out-time stays empty.
                if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftEndTime" && PunchOutTime.Trim() == "")
                {
                    DataRow Row = Employee_DeviceLogsDetails.Select("LogDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00'", "LogDate").FirstOrDefault();
                    if (Row != null)
                        PunchOutTime = Row["LogDate"].ToString();
                }

                // Only master shifts with schedule type Static are candidates, and their order
                // here decides which row wins a tie.
                DataRow[] rowsAutoShift = Master_ShiftDetails.Select("ShiftScheduleType='Static'");// Get data from Master_ShiftDetails

                foreach (DataRow rowShift in rowsAutoShift)
                {
                    // Each iteration adds exactly one entry to both difference lists, the excluded
                    // path included. This keeps list positions aligned with rowsAutoShift, so the
                    // chosen index maps back to its row.
                    if (App_Employee_ShiftGroupId > 0 && Master_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId).Count() > 0)
                    {

                        // A comma is put in front of the group's ShiftIds so an id matches only as
                        // a whole token between commas. Example: "5,12," becomes ",5,12,", which
                        // contains ",12," but not ",2,". An id is found only when the stored list
                        // also has a comma after it.
                        string ShiftGroupIds = "," + Master_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();
                        WriteLog("ShiftGroup ShiftIds are for - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId+" and ShiftIds - "+ ShiftGroupIds);

                        if (!ShiftGroupIds.Contains("," + rowShift["ShiftId"] + ","))
                        {
                            // Shifts outside the group score 50000 in both lists, so the minimum
                            // search passes over them unless no allowed shift scores lower.
                            lstDifferences.Add(50000);
                            lstDifferencesOut.Add(50000);
                            continue;
                        }
                    }

                    string shiftinTime = objAttendanceLogs.AttendanceDate + " " + rowShift["BeginTime"];
                    string shiftoutTime = objAttendanceLogs.AttendanceDate + " " + rowShift["EndTime"];
                    // In end-time mode an overnight shift's end moves to the next day so it can be
                    // compared with an out punch after midnight. Begin-time mode leaves it on the
                    // attendance date.
                    if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftEndTime" && Convert.ToDateTime(shiftinTime) > Convert.ToDateTime(shiftoutTime))
                    {
                        shiftoutTime = Convert.ToDateTime(shiftoutTime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    double currentDiff = 0, currentDiffOut = 0; ;
                    // Absolute minute gaps make early and late punches count the same. Example: an
                    // 08:50 in-punch scores 10 against a 09:00 shift and 310 against a 14:00
                    // shift, so the 09:00 shift is closer.
                    currentDiff = CommonFunction.DateDiff(DateInterval.Minute, PunchInTime, shiftinTime);
                    currentDiffOut = CommonFunction.DateDiff(DateInterval.Minute, PunchOutTime, shiftoutTime);
                    lstDifferences.Add(Math.Abs(currentDiff));
                    lstDifferencesOut.Add(Math.Abs(currentDiffOut));
                }

                // The lists are empty only when there are no static master shifts, and then no
                // shift is assigned.
                if (lstDifferences.Count > 0)
                {
                    int index = 0;

                    // Begin-time mode scores by in-punches, and any other setting value uses the
                    // out-punch list. IndexOf returns the first occurrence of the minimum, so on a
                    // tie the earlier shift in rowsAutoShift is chosen.
                    if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftBeginTime")
                    {
                        difference = lstDifferences.Min();
                        index = lstDifferences.IndexOf(difference);
                    }
                    else
                    {
                        difference = lstDifferencesOut.Min();
                        index = lstDifferencesOut.IndexOf(difference);
                    }
                    DataRow rowShift = rowsAutoShift[index];
                    App_Shift_ShiftId = Convert.ToInt16(rowShift["ShiftId"]);
                    // The chosen shift's begin and end are placed on the attendance date again.
                    // The next-day move used only for scoring is not kept, and the end-day section
                    // below redoes it when begin is later than end.
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["EndTime"].ToString());
                    WriteLog("Auto Shift  for - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId +
                        " and App_Shift_ShiftId - " + App_Shift_ShiftId+ " and App_Shift_BeginTime-" + App_Shift_BeginTime + " and App_Shift_EndTime-" + App_Shift_EndTime);

                    App_Shift_Break1 = Convert.ToBoolean(rowShift["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(rowShift["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["Break2EndTime"].ToString());

                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(rowShift["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = !(rowShift["GraceTime"].ToString() == "") ? Convert.ToInt16(rowShift["GraceTime"]) : 0;
                    App_Shift_ShiftDuration = Convert.ToInt16(rowShift["ShiftDuration"]);

                    App_Shift_Break1Duration = Convert.ToInt16(rowShift["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(rowShift["Break2Duration"]);
                    App_Shift_PunchBeginDuration = rowShift["PunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(rowShift["PunchBeginDuration"]) : 0;
                    App_Shift_PunchEndDuration = rowShift["PunchEndDuration"] != DBNull.Value ? Convert.ToInt16(rowShift["PunchEndDuration"]) : 0;

                    App_Shift_IsPunchBeginDuration = rowShift["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(rowShift["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = rowShift["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(rowShift["IsPunchEndDuration"]);

                    App_Shift_IsPartialDayApplicable = rowShift["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(rowShift["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = rowShift["PartialDay"] == DBNull.Value ? "" : Convert.ToString(rowShift["PartialDay"]);
                    App_Shift_HalfDayDays = rowShift["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(rowShift["HalfDayDays"]);

                    // A missing partial-day time converts the bare string 00:00, which DateTime
                    // parsing places on the current system date rather than the attendance date. A
                    // stored "0" becomes 00:00 on the attendance date.
                    App_Shift_PartialDayBeginTime = rowShift["PartialDayBeginTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ((rowShift["PartialDayBeginTime"].ToString() == "0") ? "00:00" : rowShift["PartialDayBeginTime"].ToString()));
                    App_Shift_PartialDayEndTime = rowShift["PartialDayEndTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + ((rowShift["PartialDayEndTime"].ToString() == "0") ? "00:00" : rowShift["PartialDayEndTime"].ToString()));
                    App_Shift_IsMarkHalfDayTime = rowShift["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(rowShift["IsMarkHalfDayTime"]);
                    App_Shift_IsMarkHalfEarlyBy = rowShift["IsMarkHalfEarlyBy"] != DBNull.Value && Convert.ToBoolean(rowShift["IsMarkHalfEarlyBy"]);

                    // HalfDayStartFrom, HalfDayGraceTime, the schedule type and the flexi next-day
                    // values are not set by this branch.
                    App_Shift_MarkHalfDayTime = rowShift["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["MarkHalfDayTime"].ToString());
                    App_Shift_MarkHalfEarlyTime = rowShift["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rowShift["MarkHalfEarlyTime"].ToString());
                    App_Shift_IsPartialDay2Applicable = rowShift["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(rowShift["IsPartialDay2Applicable"]);
                    App_Shift_PartialDay2 = rowShift["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(rowShift["PartialDay2"]);
                    App_Shift_HalfDay2Days = rowShift["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(rowShift["HalfDay2Days"]);
                    App_Shift_Break1PunchBeginBefore = rowShift["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(rowShift["Break1PunchBeginBefore"]) : 0;
                    App_Shift_Break1PunchEndAfter = rowShift["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(rowShift["Break1PunchEndAfter"]) : 0;
                    App_Shift_MinBreak1Duration = rowShift["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(rowShift["MinBreak1Duration"]) : 0;
                }
            }
            else if (App_MasterSettings_ChpredayshiftForNS == true)
            {
                // Reached when auto shift found no punches and the previous-day-shift check
                // setting is on. Attendance is read from one table, or from a per-month table
                // whose month number is not zero-padded: a March date gives AttendanceLogs_3_
                // followed by the year.
                string AttTable = "AttendanceLogs";
                DateTime dtAtt = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);

                if (App_MasterSettings_IsSingleAttTable == false)
                    AttTable = "AttendanceLogs_" + dtAtt.Month + "_" + dtAtt.Year;

                // Takes the employee's most recent earlier attendance with ShiftId above 5. The
                // date is wrapped in # characters inside the query text.
                string Xquery = "select top 1 ShiftId,BeginTime,EndTime from " + AttTable + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and  ShiftId>5 and AttendanceDate<#" + objAttendanceLogs.AttendanceDate + "# order by AttendanceDate desc";
                DataTable dtxquery = new DataTable();
                DataGridDAL objGrid = new DataGridDAL(null, null);

                dtxquery = objGrid.getDataGridRecordsWithSQL(Xquery);
                if (dtxquery.Rows.Count > 0)
                {
                    string Shid = dtxquery.Rows[0]["ShiftId"].ToString();
                    string begintime = dtxquery.Rows[0]["BeginTime"].ToString();
                    string endtime = dtxquery.Rows[0]["EndTime"].ToString();

                    ShiftDAL objShiftDAL = new ShiftDAL(null, null);
                    int punchenddura = objShiftDAL.GetPunchEndDurationByShiftId(Convert.ToInt16(Shid));

                    // The previous shift's end plus its punch-end allowance, as a time of day,
                    // becomes the upper bound of the search on the following day.
                    string prevdaytime = Convert.ToDateTime(dtxquery.Rows[0]["EndTime"]).AddMinutes(punchenddura).ToString("HH:mm");

                    // The window runs from the previous shift's begin time on the attendance date
                    // to that bound on the next day. Example: a 22:00 to 06:00 shift with a
                    // 60-minute allowance searches after 22:00 up to 07:00 the next day. This view
                    // is sorted newest first, unlike the other views built here.
                    string QR = "LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + begintime).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " " + prevdaytime + "'";
                    objAttCalculationPunchDataView = new System.Data.DataView(Employee_DeviceLogsDetails, QR, "LogDate desc", System.Data.DataViewRowState.CurrentRows);
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // When any punch falls in the window, the previous shift's settings are
                        // loaded from Master_ShiftDetails by id, and the view is kept for later
                        // steps. MarkHalfEarlyTime falls back to 11:00 when missing.
                        DataRow shiftRow = Master_ShiftDetails.Select("ShiftId=" + Shid).FirstOrDefault();
                        App_Shift_ShiftId = Convert.ToInt16(shiftRow["ShiftId"]);
                        App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["BeginTime"].ToString());
                        App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["EndTime"].ToString());

                        App_Shift_Break1 = Convert.ToBoolean(shiftRow["Break1"]);
                        App_Shift_Break2 = Convert.ToBoolean(shiftRow["Break2"]);
                        App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["Break1BeginTime"].ToString());
                        App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["Break1EndTime"].ToString());
                        App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["Break2BeginTime"].ToString());
                        App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["Break2EndTime"].ToString());

                        App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(shiftRow["IsGraceTimeApplicable"]);
                        App_Shift_GraceTime = !(shiftRow["GraceTime"].ToString() == "") ? Convert.ToInt16(shiftRow["GraceTime"]) : 0;
                        App_Shift_ShiftDuration = Convert.ToInt16(shiftRow["ShiftDuration"]);

                        App_Shift_Break1Duration = Convert.ToInt16(shiftRow["Break1Duration"]);
                        App_Shift_Break2Duration = Convert.ToInt16(shiftRow["Break2Duration"]);
                        App_Shift_PunchBeginDuration = Convert.ToInt16(shiftRow["PunchBeginDuration"]);
                        App_Shift_PunchEndDuration = Convert.ToInt16(shiftRow["PunchEndDuration"]);

                        App_Shift_IsPunchBeginDuration = shiftRow["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(shiftRow["IsPunchBeginDuration"]);
                        App_Shift_IsPunchEndDuration = shiftRow["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(shiftRow["IsPunchEndDuration"]);

                        App_Shift_IsPartialDayApplicable = shiftRow["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(shiftRow["IsPartialDayApplicable"]);
                        App_Shift_PartialDay = shiftRow["PartialDay"] == DBNull.Value ? "" : Convert.ToString(shiftRow["PartialDay"]);
                        App_Shift_HalfDayDays = shiftRow["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(shiftRow["HalfDayDays"]);

                        App_Shift_PartialDayBeginTime = shiftRow["PartialDayBeginTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["PartialDayBeginTime"]);
                        App_Shift_PartialDayEndTime = shiftRow["PartialDayEndTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["PartialDayEndTime"]);
                        App_Shift_IsMarkHalfDayTime = shiftRow["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(shiftRow["IsMarkHalfDayTime"]);
                        App_Shift_IsMarkHalfEarlyBy = shiftRow["IsMarkHalfEarlyBy"] != DBNull.Value && Convert.ToBoolean(shiftRow["IsMarkHalfEarlyBy"]);
                        App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["MarkHalfDayTime"].ToString());
                        App_Shift_MarkHalfEarlyTime = shiftRow["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftRow["MarkHalfEarlyTime"].ToString());

                        App_Shift_IsPartialDay2Applicable = shiftRow["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(shiftRow["IsPartialDay2Applicable"]);
                        App_Shift_PartialDay2 = shiftRow["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(shiftRow["PartialDay2"]);
                        App_Shift_HalfDay2Days = shiftRow["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(shiftRow["HalfDay2Days"]);
                        App_Shift_Break1PunchBeginBefore = shiftRow["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(shiftRow["Break1PunchBeginBefore"]) : 0;
                        App_Shift_Break1PunchEndAfter = shiftRow["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(shiftRow["Break1PunchEndAfter"]) : 0;
                        App_Shift_MinBreak1Duration = shiftRow["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(shiftRow["MinBreak1Duration"]) : 0;
                    }
                }
            }
        }
        else
        {
            // Last resort when no source matched and auto shift is off. The id comes from
            // GetEmployeePreviousDayShift, and the details are loaded only when it is above 4.
            // Otherwise only the id changes and every other App_Shift_* field keeps its earlier
            // value.
            App_Shift_ShiftId = GetEmployeePreviousDayShift(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
            if (App_Shift_ShiftId > 4)
            {
                // Most columns here are converted directly, so the master row must exist and those
                // fields must be non-null. GraceTime has no empty-string fallback here.
                DataRow[] rows2 = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId); // Get data from Master_ShiftDetails

                string beginTime = rows2[0]["BeginTime"].ToString();
                string endTime = rows2[0]["EndTime"].ToString();
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + beginTime);
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + endTime);

                App_Shift_Break1 = Convert.ToBoolean(rows2[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(rows2[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["Break2EndTime"].ToString());

                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(rows2[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(rows2[0]["GraceTime"]); ;
                App_Shift_ShiftDuration = Convert.ToInt16(rows2[0]["ShiftDuration"]);

                App_Shift_Break1Duration = Convert.ToInt16(rows2[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(rows2[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt16(rows2[0]["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt16(rows2[0]["PunchEndDuration"]);

                App_Shift_IsPunchBeginDuration = Convert.ToBoolean(rows2[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = Convert.ToBoolean(rows2[0]["IsPunchEndDuration"]);

                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(rows2[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(rows2[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(rows2[0]["HalfDayDays"]);

                App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(rows2[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(rows2[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(rows2[0]["HalfDay2Days"]);

                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["PartialDayEndTime"]);
                App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(rows2[0]["IsMarkHalfDayTime"]);
                App_Shift_IsMarkHalfEarlyBy = Convert.ToBoolean(rows2[0]["IsMarkHalfEarlyBy"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["MarkHalfDayTime"].ToString());
                App_Shift_MarkHalfEarlyTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["MarkHalfEarlyTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = rows2[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(rows2[0]["HalfDayGraceTime"]) : 0;
                App_Shift_Break1PunchBeginBefore = rows2[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(rows2[0]["Break1PunchBeginBefore"]) : 0;
                App_Shift_Break1PunchEndAfter = rows2[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(rows2[0]["Break1PunchEndAfter"]) : 0;
                App_Shift_MinBreak1Duration = rows2[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(rows2[0]["MinBreak1Duration"]) : 0;
            }
        }


        #region Shift Settings for Flexi Shift

        // A category flexi shift overrides only break settings and the flexi next-day values.
        // Begin, end, duration and grace stay those of the shift chosen above.
        if (App_Category_FlexiShiftId > 0)
        {
            // FirstOrDefault returns null when the flexi id is missing from Master_ShiftDetails,
            // and then nothing is overridden, though the stored id below is still replaced.
            DataRow rows2 = Master_ShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();

            if (rows2 != null)
            {
                App_Shift_IsFlexiShiftEndNextDay = rows2["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(rows2["IsFlexiShiftEndNextDay"]);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2["FlexiShiftNextDayEndTime"].ToString());

                App_Shift_Break1PunchBeginBefore = rows2["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(rows2["Break1PunchBeginBefore"]) : 0;
                App_Shift_Break1PunchEndAfter = rows2["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(rows2["Break1PunchEndAfter"]) : 0;
                App_Shift_MinBreak1Duration = rows2["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(rows2["MinBreak1Duration"]) : 0;

                App_Shift_Break1 = Convert.ToBoolean(rows2["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(rows2["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rows2["Break2EndTime"].ToString());
            }
        }
        #endregion

        // The log's ShiftId is the chosen shift unless a flexi category id is set, which takes its
        // place. The weekly-off and holiday checks below read this stored value, not
        // App_Shift_ShiftId.
        objAttendanceLogs.ShiftId = App_Shift_ShiftId;
        if (App_Category_FlexiShiftId > 0)
            objAttendanceLogs.ShiftId = App_Category_FlexiShiftId; //flexihours    
        #region EndDay

        // Begin later than end means the shift crosses midnight, so the flag is set and the end
        // moves one day ahead. Example: 22:00 to 06:00 becomes 22:00 to 06:00 the next day. This
        // method only sets the flag to true, never false, so a value it held on entry carries
        // through when no condition fires.
        if (App_Shift_BeginTime > App_Shift_EndTime)
        {
            App_Shift_IsEndOnNextDay = true;
            App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
        }
        else
        {
            // For a same-day shift, a punch-end allowance that reaches past midnight also marks
            // the shift as ending next day, but the end time itself is not moved. Example: end
            // 20:00 plus 300 minutes is 01:00 the next day.
            if (App_Shift_IsPunchEndDuration)
            {
                DateTime BeginTime1 = App_Shift_BeginTime;
                DateTime EndTime = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);
                if (EndTime.Date > BeginTime1.Date)
                    App_Shift_IsEndOnNextDay = true;
            }
            // Drops punches earlier than the allowed early window before the shift and re-sorts
            // the view ascending. Example: begin 09:00 with a 60-minute allowance keeps punches
            // from 08:00 on. The filter applies only to shifts that do not cross midnight.
            if (App_Shift_IsPunchBeginDuration)
                objAttCalculationPunchDataView = new System.Data.DataView(objAttCalculationPunchDataView.ToTable(), "LogDate>='" + App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", System.Data.DataViewRowState.CurrentRows);
        }
        // Breaks that wrap past midnight get their end moved forward a day, independently of the
        // shift.
        if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime)
            App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
        if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime)
            App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);
        // Rebuilds end plus punch-end allowance as a time on the attendance date. If that time is
        // earlier than begin, the allowance wrapped past midnight. PunchEndDuration is used here
        // whether or not IsPunchEndDuration is on. Example: begin 14:00, end 23:00 and allowance
        // 120 give 01:00, which is earlier than 14:00, so the flag is set.
        if (!App_Shift_IsEndOnNextDay && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("HH:mm")) < App_Shift_BeginTime)
            App_Shift_IsEndOnNextDay = true;

        // A weekly off with no punches in the view gets shift 1 and the method ends. This runs
        // before the holiday check, so a day that is both weekly off and holiday gets 1.
        if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && objAttCalculationPunchDataView.Count == 0)
        {
            objAttendanceLogs.ShiftId = 1;  // make default weeklyoff
            return;
        }

        // A stored id of 1 with punches present is handed to
        // GetEmployeeAutoShiftOnWeeklyOff_Holiday, and the method then returns.
        if (objAttendanceLogs.ShiftId == 1 && objAttCalculationPunchDataView.Count > 0)
        {
            GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            return;
        }

        // Holidays and restricted holidays with no punches get id 4 and end here. With punches
        // they fall through with the id unchanged.
        if (Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
        {
            if (objAttCalculationPunchDataView.Count == 0)
            {
                objAttendanceLogs.ShiftId = 4;
                return;
            }
        }

        // A stored id of 4 with punches also goes to GetEmployeeAutoShiftOnWeeklyOff_Holiday. It
        // is the last step, so no return is needed.
        if (objAttendanceLogs.ShiftId == 4 && objAttCalculationPunchDataView.Count > 0)
        {
            GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
        }
        #endregion End Day
    }
    }
}
