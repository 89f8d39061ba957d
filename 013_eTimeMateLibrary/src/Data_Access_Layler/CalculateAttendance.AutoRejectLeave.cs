/*
 * Takes back an approved leave for one processed attendance day when the day's punches and the
 * category and shift settings call for it. CheckForAutoRejectLeave first checks that the day
 * carries a leave value. It then runs a chain of work-duration, late-in and early-out tests that
 * can keep the leave, followed by two overrides that turn rejection back on. When rejection
 * stands, it reads the approved leave entry covering the date and deletes it. It then re-inserts
 * the parts before and after the date, credits the leave balance, resets comp-off use for one
 * system-defined leave type and clears the leave fields on the passed log object. Every setting is
 * read from App_Category_* and App_Shift_* members, so whatever they hold at call time decides the
 * outcome.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {

        /// <summary>
        /// Doubles each backslash and each single quote so the text can sit inside a quoted SQL
        /// literal; null is passed back unchanged. For example O'Neil becomes O''Neil and a\b
        /// becomes a\\b.
        /// </summary>
        static string SqlEscape(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        void CheckForAutoRejectLeave(ProcessAttLogs objAttendanceLogs, string CloudAccountName)
        {
            // Nothing at all happens unless the category has auto-reject switched on.
            if (App_Category_IsAutoRejectLeave)
            {
                // The day qualifies in two ways. In the first, none of the prefix, suffix or both
                // absent flags is set, leave is above zero, the day is not a restricted holiday
                // and it is a holiday or weekly off. In the second, it is a plain working day with
                // no holiday, restricted holiday or weekly off, and leave is above zero. A status
                // of "0.5" on a working day qualifies; "0" never does.
                if (((App_Category_IsPrefixMarkWOAndHAbsent == false && App_Category_IsSuffixMarkWOAndHAbsent == false && App_Category_IsBothMarkWOAndHAbsent == false && Convert.ToDouble(objAttendanceLogs.LeaveStatus) > 0 && objAttendanceLogs.IsOnRestrictedHoliday == 0 && (objAttendanceLogs.Holiday == 1 || objAttendanceLogs.WeeklyOff == 1)) || ((objAttendanceLogs.Holiday == 0 && objAttendanceLogs.IsOnRestrictedHoliday == 0 && objAttendanceLogs.WeeklyOff == 0) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) > 0)))
                {
                    // Rejection is the default. The else-if chain below can only switch it off,
                    // and only the first test that matches takes effect.
                    Boolean ApplyRejrct = true;
                    // A year of 1900 is read as a missing punch; each shift-time test below skips
                    // its comparison for such a value.
                    DateTime InTime = Convert.ToDateTime(objAttendanceLogs.InTimeDateTime), OutTime = Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime);
                    // Work duration below the quarter-day threshold keeps the leave. For example,
                    // with a threshold of 120 and WorkingHours of 90, rejection is turned off.
                    if (App_Category_IsCalculateQuarterAbsentForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateQuarterAbsentForLessWorkDurationMins) //Category Quarter Day
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins) //Category Half Day
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins) //Category Three Quarter
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsCalculateAbsentWorkdurationisLessThan == false && App_Category_IsCalculateQuarterAbsentForLessWorkDuration == false && App_Category_IsCalculateHalfForLessWorkDuration == false && App_Category_IsCalThreeFourForLessDuration == false && objAttendanceLogs.WorkingHours == 0)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Shift_MarkQuarterDayTime.ToString("HH:mm") != "00:00" && InTime.Year != 1900 && InTime > App_Shift_MarkQuarterDayTime)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Shift_IsMarkHalfDayTime && App_Shift_MarkHalfDayTime.ToString("HH:mm") != "00:00" && InTime.Year != 1900 && InTime > App_Shift_MarkHalfDayTime)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Shift_IsThirdFourthEarlyBy && App_Shift_MarkhirdFourthEarlyByDayTime.ToString("HH:mm") != "00:00" && OutTime.Year != 1900 && OutTime < App_Shift_MarkhirdFourthEarlyByDayTime)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Shift_IsMarkHalfEarlyBy && App_Shift_MarkHalfEarlyTime.ToString("HH:mm") != "00:00" && OutTime.Year != 1900 && OutTime < App_Shift_MarkHalfEarlyTime)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Shift_MarkThreeQuarterDayTime.ToString("HH:mm") != "00:00" && InTime.Year != 1900 && InTime > App_Shift_MarkThreeQuarterDayTime)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && objAttendanceLogs.LateAppearBy > App_Category_DeductLateByLeaveLateFor)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objAttendanceLogs.LateAppearBy > App_Category_MarkHalfDay_LateByMins)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && objAttendanceLogs.EarlyDepartureBy > App_Category_DeductEarlyByLeaveEarlyFor)
                    {
                        ApplyRejrct = false;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyDepartureBy > App_Category_MarkHalfDay_EarlyGoing)
                    {
                        ApplyRejrct = false;
                    }

                    // Any day that got past the entry test as a holiday or weekly off satisfies
                    // this condition. That means rejection is always on for such days, whatever
                    // the chain above decided.
                    if ((App_Category_IsPrefixMarkWOAndHAbsent == false && App_Category_IsSuffixMarkWOAndHAbsent == false && App_Category_IsBothMarkWOAndHAbsent == false && Convert.ToDouble(objAttendanceLogs.LeaveStatus) > 0))
                    {
                        if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1) //WO and H Leave should not auto revert by Minimum work duration
                        {
                            ApplyRejrct = true;
                        }
                    }
                    // With both the half-day and absent duration rules on, a full-day leave
                    // (status exactly 1) is rejected when working hours fall strictly between the
                    // two thresholds. For example, with absent at 120 and half at 240,
                    // WorkingHours of 180 and status "1" gives rejection.
                    if (App_Category_IsCalculateHalfForLessWorkDuration && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours > App_Category_CalculateAbsentWorkdurationisLessThanMins && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1) //Half Day Leave should not auto revert
                    {
                        ApplyRejrct = true;
                    }
                    if (ApplyRejrct)
                    {
                        // The date is escaped once and reused in the select, the delete and the
                        // comp-off update.
                        string ProcessAttDate_Str = SqlEscape(objAttendanceLogs.ProcessAttDate);
                        // Looks for an approved entry of the log's leave type whose range covers
                        // the date. Only the first returned row is used from here on.
                        string query = "select * from employeeleaveentries where employeeid=" + objAttendanceLogs.EmployeeId.ToString() + " and '" + ProcessAttDate_Str + "' between leavedate and todate and isapproved=1 and LeaveTypeId=" + objAttendanceLogs.LeaveTypeId.ToString();
                        DataTable dtLeaveEntry = new DataTable();
                        eTime_FillDataTable(query, "", dtLeaveEntry, CloudAccountName);
                        // Every column of the entry is copied so the remaining parts can be
                        // written back. Database nulls become an empty string, the session "All",
                        // the date 1900-01-01 or a duration of 0.
                        DateTime LeaveDate_DateTime = Convert.ToDateTime(dtLeaveEntry.Rows[0]["LeaveDate"]);
                        Int32 LeaveTypeId_Int = Convert.ToInt32(dtLeaveEntry.Rows[0]["LeaveTypeId"]);
                        Double LeaveStatus_Value = Convert.ToDouble(dtLeaveEntry.Rows[0]["LeaveStatus"]);
                        // LeaveDuration goes through Convert.ToInt32 before being kept as a
                        // double, so a fractional value is rounded to a whole number.
                        Double LeaveDuration_Value = dtLeaveEntry.Rows[0]["LeaveDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dtLeaveEntry.Rows[0]["LeaveDuration"]);
                        Int32 EmployeeId_Int = Convert.ToInt32(dtLeaveEntry.Rows[0]["EmployeeId"]);
                        Int32 IsApproved_Int = Convert.ToInt32(dtLeaveEntry.Rows[0]["IsApproved"]);
                        String ApprovedBy_Str = SqlEscape(Convert.ToString(dtLeaveEntry.Rows[0]["ApprovedBy"]));
                        String Remarks_Str = SqlEscape(dtLeaveEntry.Rows[0]["Remarks"] == DBNull.Value ? "" : Convert.ToString(dtLeaveEntry.Rows[0]["Remarks"]));
                        String LastModifiedBy_Str = SqlEscape(dtLeaveEntry.Rows[0]["LastModifiedBy"] == DBNull.Value ? "" : Convert.ToString(dtLeaveEntry.Rows[0]["LastModifiedBy"]));
                        DateTime ToDate_DateTime = Convert.ToDateTime(dtLeaveEntry.Rows[0]["ToDate"]);
                        DateTime LastModifiedDate_DateTime = dtLeaveEntry.Rows[0]["LastModifiedDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dtLeaveEntry.Rows[0]["LastModifiedDate"]);
                        String App_str = SqlEscape(dtLeaveEntry.Rows[0]["ApplicableSession"] == DBNull.Value ? "All" : Convert.ToString(dtLeaveEntry.Rows[0]["ApplicableSession"]));
                        String LeaveApplicationStatus_Str = SqlEscape(dtLeaveEntry.Rows[0]["LeaveApplicationStatus"] == DBNull.Value ? "" : Convert.ToString(dtLeaveEntry.Rows[0]["LeaveApplicationStatus"]));
                        DateTime AppliedDate_DateTime = dtLeaveEntry.Rows[0]["AppliedDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dtLeaveEntry.Rows[0]["AppliedDate"]);
                        DateTime ApprovedDeclinedDate_DateTime = dtLeaveEntry.Rows[0]["ApprovedDeclinedDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dtLeaveEntry.Rows[0]["ApprovedDeclinedDate"]);
                        String LeaveAppliedBy_Str = SqlEscape(dtLeaveEntry.Rows[0]["LeaveAppliedBy"] == DBNull.Value ? "" : Convert.ToString(dtLeaveEntry.Rows[0]["LeaveAppliedBy"]));


                        // The delete uses the same filters as the select, so it removes every
                        // approved entry of this type that covers the date, not only the row
                        // copied above.
                        query = "Delete from employeeleaveentries where employeeid=" + objAttendanceLogs.EmployeeId.ToString() + " and '" + ProcessAttDate_Str + "' between leavedate and todate and isapproved=1 and LeaveTypeId=" + LeaveTypeId_Int.ToString();
                        eTime_ExecuteNonQuery(query, CloudAccountName);
                        objLoggingManagement.InserLog("AutoRejectLeave EmployeeLeaveEntries deleted for " + dtLeaveEntry.Rows[0]["EmployeeId"].ToString() + " From Date -" + LeaveDate_DateTime.ToString() + " to ToDate-" + ToDate_DateTime.ToString() + " LeaveTypeId - " + LeaveTypeId_Int.ToString(), dtLeaveEntry.Rows[0]["EmployeeId"].ToString(), "", CloudAccountName);

                        // Splits the range around the processed day. If the range starts earlier,
                        // a row from the start to the day before is inserted, and if it also ends
                        // later, a second row runs from the day after to the end. For example,
                        // leave from the 10th to the 14th processed on the 12th becomes two rows,
                        // 10th–11th and 13th–14th.
                        if (LeaveDate_DateTime.Date < Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date) //if Leave applied before and after Present Date Case
                        {
                            DateTime objDate_minus = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(-1);
                            // Each value is inserted as a quoted literal and dates are formatted
                            // as yyyy-MM-dd. Approval and audit fields are copied over unchanged.
                            query = "Insert into employeeleaveentries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ToDate,LastModifiedDate,ApplicableSession,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,LeaveAppliedBy) select '" + LeaveTypeId_Int.ToString() + "','" + LeaveStatus_Value.ToString() + "','" + LeaveDuration_Value + "','" + EmployeeId_Int.ToString() + "','" + LeaveDate_DateTime.ToString("yyyy-MM-dd") + "','" + IsApproved_Int.ToString() + "','" + ApprovedBy_Str + "','" + Remarks_Str + "','" + LastModifiedBy_Str + "','" + objDate_minus.ToString("yyyy-MM-dd") + "','" + LastModifiedDate_DateTime.ToString("yyyy-MM-dd") + "','" + App_str + "','" + LeaveApplicationStatus_Str + "','" + AppliedDate_DateTime.ToString("yyyy-MM-dd") + "','" + ApprovedDeclinedDate_DateTime.ToString("yyyy-MM-dd") + "','" + LeaveAppliedBy_Str + "'";
                            eTime_ExecuteNonQuery(query, CloudAccountName);
                            if (ToDate_DateTime.Date > Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date)
                            {
                                DateTime objDate_plus = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(1);
                                query = "Insert into employeeleaveentries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ToDate,LastModifiedDate,ApplicableSession,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,LeaveAppliedBy) select '" + LeaveTypeId_Int.ToString() + "','" + LeaveStatus_Value.ToString() + "','" + LeaveDuration_Value + "','" + EmployeeId_Int.ToString() + "','" + objDate_plus.ToString("yyyy-MM-dd") + "','" + IsApproved_Int.ToString() + "','" + ApprovedBy_Str + "','" + Remarks_Str + "','" + LastModifiedBy_Str + "','" + ToDate_DateTime.ToString("yyyy-MM-dd") + "','" + LastModifiedDate_DateTime.ToString("yyyy-MM-dd") + "','" + App_str + "','" + LeaveApplicationStatus_Str + "','" + AppliedDate_DateTime.ToString("yyyy-MM-dd") + "','" + ApprovedDeclinedDate_DateTime.ToString("yyyy-MM-dd") + "','" + LeaveAppliedBy_Str + "'";
                                eTime_ExecuteNonQuery(query, CloudAccountName);
                            }
                        }
                        else if (LeaveDate_DateTime.Date == Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date && ToDate_DateTime.Date > LeaveDate_DateTime.Date) //if Leave applied Today and after Present Date Case 
                        {
                            // If the range starts on the processed day and runs later, only the
                            // part from the next day on is kept, so leave from the 12th to the
                            // 14th processed on the 12th becomes the 13th–14th. A leave covering
                            // only the processed day gets no new row.
                            DateTime objDate_plus = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(1);
                            query = "Insert into employeeleaveentries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ToDate,LastModifiedDate,ApplicableSession,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,LeaveAppliedBy) select '" + LeaveTypeId_Int.ToString() + "','" + LeaveStatus_Value.ToString() + "','" + LeaveDuration_Value + "','" + EmployeeId_Int.ToString() + "','" + objDate_plus.ToString("yyyy-MM-dd") + "','" + IsApproved_Int.ToString() + "','" + ApprovedBy_Str + "','" + Remarks_Str + "','" + LastModifiedBy_Str + "','" + ToDate_DateTime.ToString("yyyy-MM-dd") + "','" + LastModifiedDate_DateTime.ToString("yyyy-MM-dd") + "','" + App_str + "','" + LeaveApplicationStatus_Str + "','" + AppliedDate_DateTime.ToString("yyyy-MM-dd") + "','" + ApprovedDeclinedDate_DateTime.ToString("yyyy-MM-dd") + "','" + LeaveAppliedBy_Str + "'";
                            eTime_ExecuteNonQuery(query, CloudAccountName);
                        }

                        EmployeeLeaveEntryDAL objLeaveData = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                        // The leave year is taken from the entry's start date, not from the
                        // processed date. A leave that crosses a year boundary is therefore
                        // credited to the year it starts in.
                        int LeaveYear_Int = objLeaveData.GetLeaveYearAsPerFromDate(LeaveDate_DateTime.ToString("yyyy-MM-dd"), CloudAccountName);

                        // Adds the entry's LeaveStatus value to the balance once, for the single
                        // day removed, while the rows re-inserted above keep their leave.
                        query = "update employeesleavesbalance set leavebalance=leavebalance+" + LeaveStatus_Value.ToString() + " where leavetypeid=" + objAttendanceLogs.LeaveTypeId.ToString() + " and leaveyear=" + LeaveYear_Int.ToString() + " and employeeid=" + objAttendanceLogs.EmployeeId.ToString();
                        eTime_ExecuteNonQuery(query, CloudAccountName);
                        // Must run before the log fields are cleared below, since it compares the
                        // log's LeaveTypeId with Item2 of the system-defined tuple. Comp-off
                        // requests used on this date are then marked as not taken and not applied,
                        // with 1900-01-01 as their taken-on date.
                        if (objAttendanceLogs.LeaveTypeId == objSystemDefinedLeaveTypes_Tuple.Item2)
                        {
                            query = "Update employeecompoffrequest set IsLeaveTaken=0,IsApplied=0,LeaveTakenOn='1900-01-01' where employeeid=" + objAttendanceLogs.EmployeeId.ToString() + " and LeaveTakenOn='" + ProcessAttDate_Str + "'";
                            eTime_ExecuteNonQuery(query, CloudAccountName);
                        }

                        // Clears both leave slots on the log so later attendance steps see no
                        // leave. This has to come after every query above that reads
                        // objAttendanceLogs.LeaveTypeId.
                        objAttendanceLogs.IsOnLeave = 0;
                        objAttendanceLogs.LeaveTypeId = 0;
                        objAttendanceLogs.LeaveDuration = 0;
                        objAttendanceLogs.LeaveStatus = "0";
                        objAttendanceLogs.LeaveTypeId2 = 0;
                        objAttendanceLogs.LeaveStatus2 = "0";
                    } //if(ApplyRejrct)
                }
            }
        }
    }
}
