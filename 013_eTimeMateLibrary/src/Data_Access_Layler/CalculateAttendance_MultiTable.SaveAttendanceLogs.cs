/*
 * Persists one employee's computed attendance for one day. The record is first normalised: report
 * punches are trimmed, and late, early and overtime are cleared for absent days or for presence on
 * off days. The daily LOP fields are then filled. The monthly or single table is chosen, and the
 * in-memory Employee_AttendanceLogsDetails table decides between delete-then-insert and an update
 * by AttendanceLogId. A failed insert or update goes to CheckExistenceOfTable and is tried once
 * more. The in-memory tables are then brought in line with what was written, with a second one
 * kept when continuous late or early rules are on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using System.Xml.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Normalises objAttendanceLogs in place, then writes it to the database and to the
        /// in-memory tables, so the caller's object holds the adjusted values afterwards.
        /// Employee_AttendanceLogsDetails must already hold the period's rows, because only that
        /// table decides between insert and update. ReportPunchRecords must not be null, since its
        /// Length is read before anything else.
        /// </summary>
        public void AddEditEmployeeAttendanceLogs(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Caps the report punch text at 3800 characters. Remove(3800) keeps characters 0 to
            // 3799, so a 4000-character string loses its last 200, while a string of exactly 3800
            // is not touched.
            if (objAttendanceLogs.ReportPunchRecords.Length > 3800)
            {
                // Remove returns a new string, so this assignment is what makes the trimmed text
                // reach the SQL statements and every cached row built below.
                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Remove(3800);
            }
            // This is an exact comparison with 1.0, so only a full-day absence takes this branch.
            // A half-day absence of 0.5 falls through to the off-day check instead. When the
            // category allows late and early on absent days, a full absence also falls through.
            if (objAttendanceLogs.Absent == 1.0 && !this.App_Category_IsCalLateEarlyForAbsent)
            {
                // A fully absent day keeps no late, early or overtime minutes. Status, StatusCode
                // and Present are left as they were computed.
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.OverTime = 0;
                objAttendanceLogs.OverTimeE = 0;
            }
            else if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                // On a weekly off, holiday or restricted holiday, presence is dropped unless the
                // category allows marking presence on those days. A record whose Present is 0 is
                // left untouched here.
                if (objAttendanceLogs.Present > 0.0 && !this.App_Category_IsMarkWOPHOP)
                {
                    // Clears the same four figures as the absent case, so an off day where
                    // presence is not allowed contributes no late, early or overtime minutes.
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTimeE = 0;
                    // Replace removes every occurrence of the word, not just a trailing one. A
                    // Status of "WeeklyOff Present" therefore becomes "WeeklyOff " with its
                    // trailing space kept.
                    objAttendanceLogs.Status = objAttendanceLogs.Status.Replace("Present", "");
                    // StatusCode loses every letter P. For example, "WOP" becomes "WO", and any
                    // other P in the code is removed as well.
                    objAttendanceLogs.StatusCode = objAttendanceLogs.StatusCode.Replace("P", "");
                    // Present is zeroed only after the status texts that reflected it have been
                    // stripped, so all three agree on the saved record.
                    objAttendanceLogs.Present = 0.0;
                }
            }
            // Daily LOP is worked out after the resets above, so both settings methods receive the
            // LateBy and EarlyBy that will actually be stored. For an absent day those are the
            // zeroed values.
            objAttendanceLogs.DailyLateLOP = this.GetDailyLOPSettings_LateBy(objAttendanceLogs);
            objAttendanceLogs.DailyEarlyLOP = this.GetDailyLOPSettings_EarlyBy(objAttendanceLogs);
            // Runs after the LOP fields are set and before any SQL text is built, so whatever it
            // changes on the object reaches the database statement and the in-memory rows alike.
            this.SetValues(objAttendanceLogs);
            string cmdText = "";

            //*** Special execution start for Multi Table ***
            string AttendanceLogsTableName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month + "_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year;
            // The monthly name uses the attendance date with an unpadded month, so March gives
            // AttendanceLogs_3_ followed by the four-digit year rather than a two-digit month.
            if (this.App_MasterSettings_IsSingleAttTable)
            {
                // The single-table setting overrides the monthly name. The delete, the insert,
                // both updates and CheckExistenceOfTable all use whichever name is chosen here.
                AttendanceLogsTableName = "AttendanceLogs";
            }
            // DataTable.Select filters the cached rows by date and employee, with the date
            // embedded as quoted text and EmployeeId as a bare number. FirstOrDefault returns null
            // when this day has never been loaded or saved in the run, and that sends the record
            // down the insert path.
            DataRow dataRow = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
            // Zero stands for "no saved row" and is what selects the delete-then-insert branch
            // further down.
            long AttendanceLogId = 0;
            int OverTimeE = 0;
            int ExistingOverTimeE = 0;
            // When no cached row exists, AttendanceLogId stays 0 and the record is inserted as
            // new.
            if (dataRow != null)
            {
                // Rows that the insert branch adds to the cache never receive an AttendanceLogId.
                // A second call for the same employee and date therefore finds DBNull here, keeps
                // 0 and repeats delete-then-insert.
                if (dataRow["AttendanceLogId"] != DBNull.Value)
                {
                    // Convert.ToInt64 takes the id from whatever numeric type the column holds.
                    AttendanceLogId = Convert.ToInt64(dataRow["AttendanceLogId"]);
                }
                else
                {
                    AttendanceLogId = 0;
                }
                if (dataRow["OverTimeE"] != null)
                {
                    ExistingOverTimeE = Convert.ToInt16(dataRow["OverTimeE"]);
                }
                else
                {
                    ExistingOverTimeE = 0;
                }
                if (Convert.ToBoolean(OverTimeE))
                {
                    objAttendanceLogs.OverTimeE = ExistingOverTimeE;
                }
            }
            // The resolved id is written back onto the object, where the update statements take it
            // for their WHERE clause.
            objAttendanceLogs.AttendanceLogId = AttendanceLogId;
            // A zero id covers both a missing cached row and a cached row without an id. Both go
            // through delete-then-insert rather than an update.
            if (objAttendanceLogs.AttendanceLogId <= 0)
            {
                // Deleting any row for this employee and date first keeps the insert from
                // producing a second record for the same day. That includes a row present in the
                // database but absent from the cache. The date is framed by # delimiters, as in
                // the insert and update statements.
                string CMDText1 = "Delete from " + AttendanceLogsTableName + "  where  EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "# ";
                try
                {
                    // The delete runs without parameters through eTime_ExecuteNonQuery, unlike the
                    // parameterised insert that follows it.
                    eTime_ExecuteNonQuery(CMDText1, "");
                }
                catch (Exception ex)
                {
                    // CheckExistenceOfTable receives the table name, the delete text and the
                    // exception. The delete is not repeated here, and the method carries on to the
                    // insert.
                    CheckExistenceOfTable(AttendanceLogsTableName, CMDText1, ex);
                }

                // The column list and the value list are matched by position, so they must stay in
                // the same order whenever a column is added or removed. The three remark fields go
                // in as named parameters. Every other value is concatenated, most inside single
                // quotes, while the adjustment, LOP, total duration, overtime split and break
                // values are written bare.
                cmdText = "Insert into " + AttendanceLogsTableName + "(OutDeviceId,LeaveTypeId,LeaveDuration,Duration,ShiftId,OutTime,AttendanceDate,P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,P1Status,Holiday,LeaveType,Present,IsonSpecialOff,Remarks,Status,Absent,MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,LeaveRemarks,IsOnLeave,EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,SpecialOffDuration,LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,LeaveStatus,CompOff,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment,DailyLateLOP,DailyEarlyLOP,TotalDuration,OverTime1,OverTime2,BeginTime,EndTime,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,ShiftDuration) Values(" + "'" + objAttendanceLogs.OutDeviceId + "'," + "'" + objAttendanceLogs.LeaveTypeId + "'," + "'" + objAttendanceLogs.LeaveDuration + "'," + "'" + objAttendanceLogs.Duration + "'," + "'" + objAttendanceLogs.ShiftId + "'," + "'" + objAttendanceLogs.OutTime + "'," + "#" + objAttendanceLogs.AttendanceDate + "#," + "'" + objAttendanceLogs.P3Status + "'," + "'" + objAttendanceLogs.P2Status + "'," + "'" + objAttendanceLogs.InDeviceId + "'," + "'" + objAttendanceLogs.OverTimeE + "'," + "'" + objAttendanceLogs.PunchRecords + "'," + "'" + objAttendanceLogs.SpecialOffType + "'," + "'" + objAttendanceLogs.P1Status + "'," + "'" + objAttendanceLogs.Holiday + "'," + "'" + objAttendanceLogs.LeaveType + "'," + "'" + objAttendanceLogs.Present + "'," + "'" + objAttendanceLogs.IsonSpecialOff + "'," + "@Remarks," + "'" + objAttendanceLogs.Status + "'," + "'" + objAttendanceLogs.Absent + "'," + "'" + objAttendanceLogs.MissedInPunch + "'," + "'" + objAttendanceLogs.MissedOutPunch + "'," + "'" + objAttendanceLogs.WeeklyOff + "'," + "'" + objAttendanceLogs.PunchDirections + "'," + "'" + objAttendanceLogs.PunchDevicesName + "'," + "@LeaveRemarks," + "'" + objAttendanceLogs.IsOnLeave + "'," + "'" + objAttendanceLogs.EarlyBy + "'," + "'" + objAttendanceLogs.OverTime + "'," + "'" + objAttendanceLogs.StatusCode + "'," + "'" + objAttendanceLogs.EmployeeId + "'," + "'" + objAttendanceLogs.InTime + "'," + "@SpecialOffRemark," + "'" + objAttendanceLogs.SpecialOffDuration + "'," + "'" + objAttendanceLogs.LateBy + "'," + "'" + objAttendanceLogs.DetailedStatus + "'," + "'" + objAttendanceLogs.DetailedStatusCode + "'," + "'" + objAttendanceLogs.IsOnRestrictedHoliday + "'," + "'" + objAttendanceLogs.IsOnCompOff + "'," + "'" + objAttendanceLogs.IsPartialDay + "'," + "'" + objAttendanceLogs.ReportPunchRecords + "'," + "'" + objAttendanceLogs.LeaveStatus + "'," + "'" + objAttendanceLogs.CompOff.ToString() + "'," + objAttendanceLogs.LateByAdjustment + "," + objAttendanceLogs.EarlyByAdjustment + "," + objAttendanceLogs.LateComEarlygoingAdjustment + "," + objAttendanceLogs.DailyLateLOP + "," + objAttendanceLogs.DailyEarlyLOP + "," + objAttendanceLogs.TotalDuration + "," + objAttendanceLogs.OverTime1 + "," + objAttendanceLogs.OverTime2 + "," + "'" + objAttendanceLogs.BeginTime + "'," + "'" + objAttendanceLogs.EndTime + "'," + "'" + objAttendanceLogs.TotalDurationInHHMM + "'," + objAttendanceLogs.DeductedBreakDuration + "," + "'" + objAttendanceLogs.LateGoingInHHMM + "'," + "'" + objAttendanceLogs.EarlyComingInHHMM + "'," + "'" + objAttendanceLogs.ShiftDuration + "')";
                try
                {
                    // The text passes through FilterCommand before it is executed, as with every
                    // parameterised write in this method. The parameter names must match the three
                    // placeholders in the statement.
                    eTime_ExecuteNonQuery_Parameterize(FilterCommand(cmdText), "", ("@Remarks", objAttendanceLogs.Remarks), ("@LeaveRemarks", objAttendanceLogs.LeaveRemarks), ("@SpecialOffRemark", objAttendanceLogs.SpecialOffRemark));
                }
                catch (Exception ex)
                {
                    // After CheckExistenceOfTable the insert is tried once more, outside any try.
                    // A second failure therefore leaves the method with that exception and skips
                    // the cache row below.
                    CheckExistenceOfTable(AttendanceLogsTableName, "", ex);
                    // The retry builds nothing new: it sends the same filtered text and the same
                    // three parameters as the first attempt.
                    eTime_ExecuteNonQuery_Parameterize(FilterCommand(cmdText), "", ("@Remarks", objAttendanceLogs.Remarks), ("@LeaveRemarks", objAttendanceLogs.LeaveRemarks), ("@SpecialOffRemark", objAttendanceLogs.SpecialOffRemark));
                }
                // The new row mirrors what was just inserted, so later lookups in the same run
                // find this day. It is added only after the insert call has returned without an
                // exception.
                DataRow drAttRecInMemory = Employee_AttendanceLogsDetails.NewRow();
                // The cached values come from the object after all the normalisation above. The
                // next IsRowEqual comparison is therefore made against what was stored, not
                // against what was first computed.
                drAttRecInMemory["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                drAttRecInMemory["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                drAttRecInMemory["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                drAttRecInMemory["Duration"] = objAttendanceLogs.Duration;
                drAttRecInMemory["ShiftId"] = objAttendanceLogs.ShiftId;
                drAttRecInMemory["OutTime"] = objAttendanceLogs.OutTime;
                drAttRecInMemory["P3Status"] = objAttendanceLogs.P3Status;
                drAttRecInMemory["P2Status"] = objAttendanceLogs.P2Status;
                drAttRecInMemory["P1Status"] = objAttendanceLogs.P1Status;
                drAttRecInMemory["InDeviceId"] = objAttendanceLogs.InDeviceId;
                drAttRecInMemory["OverTimeE"] = objAttendanceLogs.OverTimeE;
                drAttRecInMemory["PunchRecords"] = objAttendanceLogs.PunchRecords;
                drAttRecInMemory["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                drAttRecInMemory["Holiday"] = objAttendanceLogs.Holiday;
                drAttRecInMemory["LeaveType"] = objAttendanceLogs.LeaveType;
                drAttRecInMemory["Present"] = objAttendanceLogs.Present;
                drAttRecInMemory["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                drAttRecInMemory["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                drAttRecInMemory["Status"] = objAttendanceLogs.Status;
                drAttRecInMemory["Absent"] = objAttendanceLogs.Absent;
                drAttRecInMemory["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                drAttRecInMemory["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                drAttRecInMemory["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                drAttRecInMemory["PunchDirections"] = objAttendanceLogs.PunchDirections;
                drAttRecInMemory["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                drAttRecInMemory["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                drAttRecInMemory["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                drAttRecInMemory["EarlyBy"] = objAttendanceLogs.EarlyBy;
                drAttRecInMemory["OverTime"] = objAttendanceLogs.OverTime;
                drAttRecInMemory["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                drAttRecInMemory["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                drAttRecInMemory["StatusCode"] = objAttendanceLogs.StatusCode;
                drAttRecInMemory["EmployeeId"] = objAttendanceLogs.EmployeeId;
                drAttRecInMemory["InTime"] = objAttendanceLogs.InTime;
                drAttRecInMemory["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                drAttRecInMemory["LateBy"] = objAttendanceLogs.LateBy;
                drAttRecInMemory["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                drAttRecInMemory["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                // AttendanceDate and EmployeeId are the two fields the cache lookup filters on, so
                // setting them is what lets a later call for the same day find this row.
                drAttRecInMemory["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                drAttRecInMemory["CompOff"] = objAttendanceLogs.CompOff;
                drAttRecInMemory["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                drAttRecInMemory["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                drAttRecInMemory["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                drAttRecInMemory["TotalDuration"] = objAttendanceLogs.TotalDuration;
                drAttRecInMemory["OverTime1"] = objAttendanceLogs.OverTime1;
                drAttRecInMemory["OverTime2"] = objAttendanceLogs.OverTime2;
                drAttRecInMemory["BeginTime"] = objAttendanceLogs.BeginTime;
                drAttRecInMemory["EndTime"] = objAttendanceLogs.EndTime;
                drAttRecInMemory["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                drAttRecInMemory["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                drAttRecInMemory["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                drAttRecInMemory["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                drAttRecInMemory["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                // AttendanceLogId is left unset on this row, and that is what sends a repeat call
                // for the day back through delete-then-insert.
                Employee_AttendanceLogsDetails.Rows.Add(drAttRecInMemory);


            }
            else
            {
                // Remarks is rewritten only when the new value is not the empty string. An empty
                // value leaves whatever Remarks the stored row already has. A null Remarks is not
                // equal to "" and so takes this branch.
                if (objAttendanceLogs.Remarks != "")
                {
                    // Updates by AttendanceLogId alone. EmployeeId and AttendanceDate are
                    // rewritten with the values the row was found by, so the key columns keep
                    // their values. Apart from Remarks, this statement and the one in the else
                    // branch set the same columns in the same order, and a column change must be
                    // made in both.
                    cmdText = string.Concat(new object[]
                    {
                    "Update ",
                    AttendanceLogsTableName,
                    " Set OutDeviceId='",
                    objAttendanceLogs.OutDeviceId,
                    "',LeaveTypeId='",
                    objAttendanceLogs.LeaveTypeId,
                    "',LeaveDuration='",
                    objAttendanceLogs.LeaveDuration,
                    "',Duration='",
                    objAttendanceLogs.Duration,
                    "',ShiftId='",
                    objAttendanceLogs.ShiftId,
                    "',OutTime='",
                    objAttendanceLogs.OutTime,
                    "',AttendanceDate=#",
                    objAttendanceLogs.AttendanceDate,
                    "#,P3Status='",
                    objAttendanceLogs.P3Status,
                    "',P2Status='",
                    objAttendanceLogs.P2Status,
                    "',InDeviceId='",
                    objAttendanceLogs.InDeviceId,
                    "',OverTimeE='",
                    objAttendanceLogs.OverTimeE,
                    "',PunchRecords='",
                    objAttendanceLogs.PunchRecords,
                    "',SpecialOffType='",
                    objAttendanceLogs.SpecialOffType,
                    "',P1Status='",
                    objAttendanceLogs.P1Status,
                    "',Holiday='",
                    objAttendanceLogs.Holiday,
                    "',LeaveType='",
                    objAttendanceLogs.LeaveType,
                    "',Present='",
                    objAttendanceLogs.Present,
                    "',IsonSpecialOff='",
                    objAttendanceLogs.IsonSpecialOff,
                    "',IsOnRestrictedHoliday='",
                    objAttendanceLogs.IsOnRestrictedHoliday,
                    "',IsPartialDay='",
                    objAttendanceLogs.IsPartialDay,
                    "',IsOnCompOff='",
                    objAttendanceLogs.IsOnCompOff,
                    "',Remarks=@Remarks,Status='",
                    objAttendanceLogs.Status,
                    "',Absent='",
                    objAttendanceLogs.Absent,
                    "',MissedInPunch='",
                    objAttendanceLogs.MissedInPunch,
                    "',MissedOutPunch='",
                    objAttendanceLogs.MissedOutPunch,
                    "',WeeklyOff='",
                    objAttendanceLogs.WeeklyOff,
                    "',PunchDirections='",
                    objAttendanceLogs.PunchDirections,
                    "',PunchDevicesName='",
                    objAttendanceLogs.PunchDevicesName,
                    "',LeaveRemarks=@LeaveRemarks,IsOnLeave='",
                    objAttendanceLogs.IsOnLeave,
                    "',EarlyBy='",
                    objAttendanceLogs.EarlyBy,
                    "',OverTime='",
                    objAttendanceLogs.OverTime,
                    "',DetailedStatus='",
                    objAttendanceLogs.DetailedStatus,
                    "',DetailedStatusCode='",
                    objAttendanceLogs.DetailedStatusCode,
                    "',StatusCode='",
                    objAttendanceLogs.StatusCode,
                    "',EmployeeId='",
                    objAttendanceLogs.EmployeeId,
                    "',InTime='",
                    objAttendanceLogs.InTime,
                    "',SpecialOffRemark=@SpecialOffRemark,SpecialOffDuration='",
                    objAttendanceLogs.SpecialOffDuration,
                    "',LateBy='",
                    objAttendanceLogs.LateBy,
                    "',ReportPunchRecords='",
                    objAttendanceLogs.ReportPunchRecords,
                    "',LeaveStatus='",
                    objAttendanceLogs.LeaveStatus,
                    "',CompOff='",
                    objAttendanceLogs.CompOff.ToString(),
                    "',LateByAdjustment=",
                    objAttendanceLogs.LateByAdjustment,
                    ",EarlyByAdjustment=",
                    objAttendanceLogs.EarlyByAdjustment,
                    ",LateComEarlygoingAdjustment=",
                    objAttendanceLogs.LateComEarlygoingAdjustment,
                    ",DailyLateLOP=",
                    objAttendanceLogs.DailyLateLOP,
                    ",DailyEarlyLOP=",
                    objAttendanceLogs.DailyEarlyLOP,
                    ",TotalDuration=",
                    objAttendanceLogs.TotalDuration,
                    ",OverTime1=",
                    objAttendanceLogs.OverTime1,
                    ",OverTime2=",
                    objAttendanceLogs.OverTime2,
                    ",BeginTime='",
                    objAttendanceLogs.BeginTime,
                    "',EndTime='",
                    objAttendanceLogs.EndTime,
                    "',TotalDurationInHHMM='",
                    objAttendanceLogs.TotalDurationInHHMM,
                    "',DeductedBreakDuration='",
                    objAttendanceLogs.DeductedBreakDuration,
                    "',LateGoingInHHMM='",
                    objAttendanceLogs.LateGoingInHHMM,
                    "',EarlyComingInHHMM='",
                    objAttendanceLogs.EarlyComingInHHMM,
                    "',ShiftDuration='",
                    objAttendanceLogs.ShiftDuration,
                    "' Where  AttendanceLogId=",
                    objAttendanceLogs.AttendanceLogId
                    });
                }
                else
                {
                    // The same statement without the Remarks assignment, so only the @LeaveRemarks
                    // and @SpecialOffRemark placeholders appear in it.
                    cmdText = string.Concat(new object[]
                    {
                    "Update ",
                    AttendanceLogsTableName,
                    " Set OutDeviceId='",
                    objAttendanceLogs.OutDeviceId,
                    "',LeaveTypeId='",
                    objAttendanceLogs.LeaveTypeId,
                    "',LeaveDuration='",
                    objAttendanceLogs.LeaveDuration,
                    "',Duration='",
                    objAttendanceLogs.Duration,
                    "',ShiftId='",
                    objAttendanceLogs.ShiftId,
                    "',OutTime='",
                    objAttendanceLogs.OutTime,
                    "',AttendanceDate=#",
                    objAttendanceLogs.AttendanceDate,
                    "#,P3Status='",
                    objAttendanceLogs.P3Status,
                    "',P2Status='",
                    objAttendanceLogs.P2Status,
                    "',InDeviceId='",
                    objAttendanceLogs.InDeviceId,
                    "',OverTimeE='",
                    objAttendanceLogs.OverTimeE,
                    "',PunchRecords='",
                    objAttendanceLogs.PunchRecords,
                    "',SpecialOffType='",
                    objAttendanceLogs.SpecialOffType,
                    "',P1Status='",
                    objAttendanceLogs.P1Status,
                    "',Holiday='",
                    objAttendanceLogs.Holiday,
                    "',LeaveType='",
                    objAttendanceLogs.LeaveType,
                    "',Present='",
                    objAttendanceLogs.Present,
                    "',IsonSpecialOff='",
                    objAttendanceLogs.IsonSpecialOff,
                    "',IsOnRestrictedHoliday='",
                    objAttendanceLogs.IsOnRestrictedHoliday,
                    "',IsPartialDay='",
                    objAttendanceLogs.IsPartialDay,
                    "',IsOnCompOff='",
                    objAttendanceLogs.IsOnCompOff,
                    "',Status='",
                    objAttendanceLogs.Status,
                    "',Absent='",
                    objAttendanceLogs.Absent,
                    "',MissedInPunch='",
                    objAttendanceLogs.MissedInPunch,
                    "',MissedOutPunch='",
                    objAttendanceLogs.MissedOutPunch,
                    "',WeeklyOff='",
                    objAttendanceLogs.WeeklyOff,
                    "',PunchDirections='",
                    objAttendanceLogs.PunchDirections,
                    "',PunchDevicesName='",
                    objAttendanceLogs.PunchDevicesName,
                    "',LeaveRemarks=@LeaveRemarks,IsOnLeave='",
                    objAttendanceLogs.IsOnLeave,
                    "',EarlyBy='",
                    objAttendanceLogs.EarlyBy,
                    "',OverTime='",
                    objAttendanceLogs.OverTime,
                    "',DetailedStatus='",
                    objAttendanceLogs.DetailedStatus,
                    "',DetailedStatusCode='",
                    objAttendanceLogs.DetailedStatusCode,
                    "',StatusCode='",
                    objAttendanceLogs.StatusCode,
                    "',EmployeeId='",
                    objAttendanceLogs.EmployeeId,
                    "',InTime='",
                    objAttendanceLogs.InTime,
                    "',SpecialOffRemark=@SpecialOffRemark,SpecialOffDuration='",
                    objAttendanceLogs.SpecialOffDuration,
                    "',LateBy='",
                    objAttendanceLogs.LateBy,
                    "',ReportPunchRecords='",
                    objAttendanceLogs.ReportPunchRecords,
                    "',LeaveStatus='",
                    objAttendanceLogs.LeaveStatus,
                    "',CompOff='",
                    objAttendanceLogs.CompOff.ToString(),
                    "',LateByAdjustment=",
                    objAttendanceLogs.LateByAdjustment,
                    ",EarlyByAdjustment=",
                    objAttendanceLogs.EarlyByAdjustment,
                    ",LateComEarlygoingAdjustment=",
                    objAttendanceLogs.LateComEarlygoingAdjustment,
                    ",DailyLateLOP=",
                    objAttendanceLogs.DailyLateLOP,
                    ",DailyEarlyLOP=",
                    objAttendanceLogs.DailyEarlyLOP,
                    ",TotalDuration=",
                    objAttendanceLogs.TotalDuration,
                    ",OverTime1=",
                    objAttendanceLogs.OverTime1,
                    ",OverTime2=",
                    objAttendanceLogs.OverTime2,
                    ",BeginTime='",
                    objAttendanceLogs.BeginTime,
                    "',EndTime='",
                    objAttendanceLogs.EndTime,
                    "',TotalDurationInHHMM='",
                    objAttendanceLogs.TotalDurationInHHMM,
                    "',DeductedBreakDuration='",
                    objAttendanceLogs.DeductedBreakDuration,
                    "',LateGoingInHHMM='",
                    objAttendanceLogs.LateGoingInHHMM,
                    "',EarlyComingInHHMM='",
                    objAttendanceLogs.EarlyComingInHHMM,
                    "',ShiftDuration='",
                    objAttendanceLogs.ShiftDuration,
                    "' Where  AttendanceLogId=",
                    objAttendanceLogs.AttendanceLogId
                    });
                }
                // dataRow is non-null here, because a positive id can only come from a cached row.
                // When IsRowEqual finds that the cached row already holds these values, both the
                // database write and the cache refresh are skipped. An unchanged day is therefore
                // not rewritten.
                if (!this.IsRowEqual(dataRow, objAttendanceLogs))
                {
                    try
                    {
                        // The parameter list must follow the same Remarks test that chose the
                        // text. The @Remarks parameter is passed only when the statement actually
                        // contains @Remarks.
                        if (objAttendanceLogs.Remarks != "")
                            eTime_ExecuteNonQuery_Parameterize(FilterCommand(cmdText), "", ("@Remarks", objAttendanceLogs.Remarks), ("@LeaveRemarks", objAttendanceLogs.LeaveRemarks), ("@SpecialOffRemark", objAttendanceLogs.SpecialOffRemark));
                        else
                            eTime_ExecuteNonQuery_Parameterize(FilterCommand(cmdText), "", ("@LeaveRemarks", objAttendanceLogs.LeaveRemarks), ("@SpecialOffRemark", objAttendanceLogs.SpecialOffRemark));
                    }
                    catch (Exception ex)
                    {
                        // As with the insert, one more attempt follows CheckExistenceOfTable. A
                        // second failure propagates without the cached row being touched.
                        CheckExistenceOfTable(AttendanceLogsTableName, "", ex);
                        // The retry makes the same parameter choice as the first attempt, again
                        // keyed on whether Remarks is empty.
                        if (objAttendanceLogs.Remarks != "")
                            eTime_ExecuteNonQuery_Parameterize(FilterCommand(cmdText), "", ("@Remarks", objAttendanceLogs.Remarks), ("@LeaveRemarks", objAttendanceLogs.LeaveRemarks), ("@SpecialOffRemark", objAttendanceLogs.SpecialOffRemark));
                        else
                            eTime_ExecuteNonQuery_Parameterize(FilterCommand(cmdText), "", ("@LeaveRemarks", objAttendanceLogs.LeaveRemarks), ("@SpecialOffRemark", objAttendanceLogs.SpecialOffRemark));
                    }
                    // BeginEdit and EndEdit group the field changes into one edit of the cached
                    // row. This runs only after the database update has returned, so the cache
                    // does not show values that the update threw on.
                    dataRow.BeginEdit();
                    dataRow["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    dataRow["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    dataRow["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    dataRow["Duration"] = objAttendanceLogs.Duration;
                    dataRow["ShiftId"] = objAttendanceLogs.ShiftId;
                    dataRow["OutTime"] = objAttendanceLogs.OutTime;
                    dataRow["P3Status"] = objAttendanceLogs.P3Status;
                    dataRow["P2Status"] = objAttendanceLogs.P2Status;
                    dataRow["P1Status"] = objAttendanceLogs.P1Status;
                    dataRow["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    dataRow["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    dataRow["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    dataRow["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    dataRow["Holiday"] = objAttendanceLogs.Holiday;
                    dataRow["LeaveType"] = objAttendanceLogs.LeaveType;
                    dataRow["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    dataRow["Present"] = objAttendanceLogs.Present;
                    dataRow["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    dataRow["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    dataRow["Status"] = objAttendanceLogs.Status;
                    dataRow["Absent"] = objAttendanceLogs.Absent;
                    dataRow["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    dataRow["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    dataRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    dataRow["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    dataRow["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    dataRow["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    dataRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    dataRow["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    dataRow["OverTime"] = objAttendanceLogs.OverTime;
                    dataRow["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    dataRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    dataRow["StatusCode"] = objAttendanceLogs.StatusCode;
                    dataRow["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    dataRow["InTime"] = objAttendanceLogs.InTime;
                    dataRow["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    dataRow["LateBy"] = objAttendanceLogs.LateBy;
                    dataRow["CompOff"] = objAttendanceLogs.CompOff;
                    dataRow["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    // Converted to a number as in the insert branch. A LeaveStatus that cannot be
                    // converted throws here after the database row has already been updated.
                    dataRow["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    dataRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    dataRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    dataRow["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    dataRow["DailyLateLOP"] = objAttendanceLogs.DailyLateLOP;
                    dataRow["DailyEarlyLOP"] = objAttendanceLogs.DailyEarlyLOP;
                    dataRow["OverTime1"] = objAttendanceLogs.OverTime1;
                    dataRow["OverTime2"] = objAttendanceLogs.OverTime2;
                    dataRow["BeginTime"] = objAttendanceLogs.BeginTime;
                    dataRow["EndTime"] = objAttendanceLogs.EndTime;
                    dataRow.EndEdit();
                }
            }

            // A second cache of the period's rows is kept only when at least one of
            // App_Category_IsDeductContiLateLeave, App_Category_IsMark,
            // App_Category_IsDeductContiEarlyLeave or App_Category_IsMarkHalfDay_EarlyGoing is
            // set. It is maintained whether the database branch above inserted, updated or skipped
            // as unchanged.
            if (this.App_Category_IsDeductContiLateLeave || this.App_Category_IsMark || this.App_Category_IsDeductContiEarlyLeave || this.App_Category_IsMarkHalfDay_EarlyGoing)
            {
                // Looks the day up with the same date and employee filter as the main cache. Null
                // means this day is not yet in the continuous-late table.
                DataRow drCon = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault<DataRow>();
                if (drCon == null)
                {
                    // This table gets a new row whenever the day is missing from it, even when the
                    // database row already existed, so it fills up as days are visited during the
                    // run.
                    DataRow drAttRecInMemoryL = Employee_AttendanceLogsDetailsForContinuousLate.NewRow();
                    drAttRecInMemoryL["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    drAttRecInMemoryL["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    drAttRecInMemoryL["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    drAttRecInMemoryL["Duration"] = objAttendanceLogs.Duration;
                    drAttRecInMemoryL["ShiftId"] = objAttendanceLogs.ShiftId;
                    drAttRecInMemoryL["OutTime"] = objAttendanceLogs.OutTime;
                    drAttRecInMemoryL["P3Status"] = objAttendanceLogs.P3Status;
                    drAttRecInMemoryL["P2Status"] = objAttendanceLogs.P2Status;
                    drAttRecInMemoryL["P1Status"] = objAttendanceLogs.P1Status;
                    drAttRecInMemoryL["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    drAttRecInMemoryL["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    drAttRecInMemoryL["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    drAttRecInMemoryL["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    drAttRecInMemoryL["Holiday"] = objAttendanceLogs.Holiday;
                    drAttRecInMemoryL["LeaveType"] = objAttendanceLogs.LeaveType;
                    drAttRecInMemoryL["Present"] = objAttendanceLogs.Present;
                    drAttRecInMemoryL["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    drAttRecInMemoryL["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    drAttRecInMemoryL["Status"] = objAttendanceLogs.Status;
                    drAttRecInMemoryL["Absent"] = objAttendanceLogs.Absent;
                    drAttRecInMemoryL["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    drAttRecInMemoryL["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    drAttRecInMemoryL["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    drAttRecInMemoryL["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    drAttRecInMemoryL["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    drAttRecInMemoryL["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    drAttRecInMemoryL["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    drAttRecInMemoryL["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    drAttRecInMemoryL["OverTime"] = objAttendanceLogs.OverTime;
                    drAttRecInMemoryL["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    drAttRecInMemoryL["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    drAttRecInMemoryL["StatusCode"] = objAttendanceLogs.StatusCode;
                    drAttRecInMemoryL["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    drAttRecInMemoryL["InTime"] = objAttendanceLogs.InTime;
                    drAttRecInMemoryL["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    drAttRecInMemoryL["LateBy"] = objAttendanceLogs.LateBy;
                    drAttRecInMemoryL["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    // LeaveStatus is converted to a number here as well, matching the main cache,
                    // and it throws on a value that cannot be converted.
                    drAttRecInMemoryL["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    drAttRecInMemoryL["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                    drAttRecInMemoryL["CompOff"] = objAttendanceLogs.CompOff;
                    drAttRecInMemoryL["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    drAttRecInMemoryL["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    drAttRecInMemoryL["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    drAttRecInMemoryL["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    drAttRecInMemoryL["OverTime1"] = objAttendanceLogs.OverTime1;
                    drAttRecInMemoryL["OverTime2"] = objAttendanceLogs.OverTime2;
                    drAttRecInMemoryL["BeginTime"] = objAttendanceLogs.BeginTime;
                    drAttRecInMemoryL["EndTime"] = objAttendanceLogs.EndTime;
                    drAttRecInMemoryL["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                    drAttRecInMemoryL["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                    drAttRecInMemoryL["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                    drAttRecInMemoryL["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                    drAttRecInMemoryL["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                    // Adding the row finishes the work for a day that was missing. The return
                    // skips the overwrite of an existing row that follows.
                    Employee_AttendanceLogsDetailsForContinuousLate.Rows.Add(drAttRecInMemoryL);
                    return;
                }
                //* If Exists
                drCon["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                // An existing continuous-late row is overwritten in place with the same fields the
                // new-row branch sets, except AttendanceDate, which already matches the lookup.
                // The overwrite happens even when IsRowEqual found no change for the main cache.
                drCon["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                drCon["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                drCon["Duration"] = objAttendanceLogs.Duration;
                drCon["ShiftId"] = objAttendanceLogs.ShiftId;
                drCon["OutTime"] = objAttendanceLogs.OutTime;
                drCon["P3Status"] = objAttendanceLogs.P3Status;
                drCon["P2Status"] = objAttendanceLogs.P2Status;
                drCon["P1Status"] = objAttendanceLogs.P1Status;
                drCon["InDeviceId"] = objAttendanceLogs.InDeviceId;
                drCon["OverTimeE"] = objAttendanceLogs.OverTimeE;
                drCon["PunchRecords"] = objAttendanceLogs.PunchRecords;
                drCon["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                drCon["Holiday"] = objAttendanceLogs.Holiday;
                drCon["LeaveType"] = objAttendanceLogs.LeaveType;
                drCon["Present"] = objAttendanceLogs.Present;
                drCon["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                drCon["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                drCon["Status"] = objAttendanceLogs.Status;
                drCon["Absent"] = objAttendanceLogs.Absent;
                drCon["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                drCon["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                drCon["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                drCon["PunchDirections"] = objAttendanceLogs.PunchDirections;
                drCon["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                drCon["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                drCon["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                drCon["EarlyBy"] = objAttendanceLogs.EarlyBy;
                drCon["OverTime"] = objAttendanceLogs.OverTime;
                drCon["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                drCon["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                drCon["StatusCode"] = objAttendanceLogs.StatusCode;
                drCon["EmployeeId"] = objAttendanceLogs.EmployeeId;
                drCon["InTime"] = objAttendanceLogs.InTime;
                drCon["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                drCon["LateBy"] = objAttendanceLogs.LateBy;
                drCon["CompOff"] = objAttendanceLogs.CompOff;
                drCon["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                drCon["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                drCon["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                drCon["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                drCon["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                drCon["TotalDuration"] = objAttendanceLogs.TotalDuration;
                drCon["OverTime1"] = objAttendanceLogs.OverTime1;
                drCon["OverTime2"] = objAttendanceLogs.OverTime2;
                drCon["BeginTime"] = objAttendanceLogs.BeginTime;
                drCon["EndTime"] = objAttendanceLogs.EndTime;
                drCon["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                drCon["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                drCon["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                drCon["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                drCon["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                drCon.EndEdit();
            }
        }
    }
}
