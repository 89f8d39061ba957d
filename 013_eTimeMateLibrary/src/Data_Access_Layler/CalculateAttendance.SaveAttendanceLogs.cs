/*
 * Saves one employee's processed attendance for one date and keeps the class's cached attendance
 * tables in step with the database. The ProcessAttLogs object is normalized in place first: report
 * punches are capped, dots in times become colons, and late, early and overtime values are cleared
 * for absent, part-present or off days according to the category settings. Presence is then
 * trimmed for leave, and overtime is taken from the stored row when that row is flagged as
 * overridden. After SetValues and, outside web attendance, SetComplinFreeRecords, it either
 * updates only the changed columns of the stored row or deletes and inserts a full row, mirroring
 * key fields into in-memory DataRows. Last, it updates the continuous-late cache and, unless an
 * early return for off days applies, passes the day to the parallel export.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Depends on class state set before the call: objCurrentDateAttendanceLogRow holds the
        /// stored row for this employee and date, or null when none was loaded, and the App_*
        /// fields carry the category, master, shift and employee settings used below.
        /// CloudAccountName goes unchanged to every database call. The object passed in is changed
        /// in place, so the caller sees the normalized and escaped values after the call returns.
        /// </summary>
        public void AddEditEmployeeAttendanceLogs(ProcessAttLogs objAttendanceLogs, string CloudAccountName)
        {
            // Caps ReportPunchRecords at 3800 characters. Remove(3800) keeps indexes 0 to 3799, so
            // a 4000-character string becomes 3800 long; strings of 3800 or fewer are left alone.
            // The dot replacement below does not change the length, so the cap still holds.
            if (objAttendanceLogs.ReportPunchRecords.Length > 3800)
            {
                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Remove(3800);
            }
            //To Allow Coma as Dot Formate
            objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords.Replace(".", ":");
            // The same dot-to-colon change is applied to the report punches and to both in/out
            // datetimes, so "09.30" becomes "09:30". InTimeDateTime and OutTimeDateTime later go
            // into #...# date literals and through Convert.ToDateTime for the parallel export.
            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(".", ":");
            objAttendanceLogs.InTimeDateTime = objAttendanceLogs.InTimeDateTime.Replace(".", ":");
            objAttendanceLogs.OutTimeDateTime = objAttendanceLogs.OutTimeDateTime.Replace(".", ":");
            // On an absent day the late, early and every overtime field are zeroed together,
            // unless the category asks for late/early to be calculated for absent days. With the
            // setting on, the calculated values pass through unchanged.
            if (objAttendanceLogs.Absent == 1 && App_Category_IsCalLateEarlyForAbsent == false)
            {
                objAttendanceLogs.LateAppearBy = 0;
                objAttendanceLogs.EarlyDepartureBy = 0;
                objAttendanceLogs.OverTime = 0;
                objAttendanceLogs.OverTime1 = 0;
                objAttendanceLogs.OverTime2 = 0;
                objAttendanceLogs.OverTime3 = 0;
                objAttendanceLogs.OverTimeE = 0;
            }
            // Present of 0.5 or 0.75 marks a part-present day. Exact equality is reliable here
            // because both values are exact in binary floating point and are the same constants
            // assigned in the leave step below.
            if (objAttendanceLogs.Present == 0.5 || objAttendanceLogs.Present == 0.75)
            {

                // With the half-present setting off, the same fields as on an absent day are
                // cleared. The leave step below runs later, so a day it lowers from 1 to 0.5 or
                // 0.75 is not cleared here in the same call.
                if (App_Category_IsCalLateEarlyForHalfPresent == false)
                {
                    objAttendanceLogs.LateAppearBy = 0;
                    objAttendanceLogs.EarlyDepartureBy = 0;
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = 0;
                    objAttendanceLogs.OverTime3 = 0;
                    objAttendanceLogs.OverTimeE = 0;
                    objAttendanceLogs.OverTime = 0;
                }
            }
            // Covers weekly off, holiday and restricted holiday. IsOnRestrictedHoliday goes
            // through Convert.ToBoolean, so it must hold a value that converts to bool, or the
            // call throws.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                // When the category does not mark work on off days, any presence on such a day is
                // dropped. Late, early and overtime are zeroed, Present becomes 0, and the present
                // wording is removed from Status and StatusCode. A day that is not present at all
                // skips this.
                if (objAttendanceLogs.Present > 0 && App_Category_IsMarkWOPHOP == false)
                {
                    objAttendanceLogs.LateAppearBy = 0;
                    objAttendanceLogs.EarlyDepartureBy = 0;
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = 0;
                    objAttendanceLogs.OverTime3 = 0;
                    objAttendanceLogs.OverTimeE = 0;
                    // Example trace: Status "1/2Present On Holiday" loses "1/2Present On " and
                    // becomes "Holiday".
                    objAttendanceLogs.Status = objAttendanceLogs.Status.Replace("1/2Present On ", "").Replace("Present", "");
                    // Example trace: StatusCode "½P(WO)" loses "½P" to give "(WO)". No P remains,
                    // and "(WO)" then becomes "WO". The Replace("P", "") call removes every
                    // capital P in the code, not only a leading one.
                    objAttendanceLogs.StatusCode = objAttendanceLogs.StatusCode.Replace("½P", "").Replace("P", "").Replace("(WO)", "WO").Replace("(HO)", "HO");
                    objAttendanceLogs.Present = 0;
                }
            }


            #region Update Present if On Leave
            // A full present day that also carries leave sums to more than 1, so presence is cut
            // by the leave fraction: leave 0.5 gives Present 0.5 and leave 0.25 gives 0.75. Any
            // other leave value leaves Present at 1. Days already below 1 are untouched, and
            // LeaveStatus must convert to a double.
            if (objAttendanceLogs.Present + Convert.ToDouble(objAttendanceLogs.LeaveStatus) > 1 && objAttendanceLogs.Present == 1)
            {
                if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.5)
                {
                    objAttendanceLogs.Present = 0.5;
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
                {
                    objAttendanceLogs.Present = 0.75;
                }
            }


            #endregion
            // Overtime set by hand on the stored row survives recalculation. This needs the
            // previously loaded row, so on a first calculation for the date the calculated
            // overtime stands.
            if (objCurrentDateAttendanceLogRow != null)
            {
                #region OverTime

                // IsOverTimeOverride is read as 0 when the column is DBNull, so only an explicit 1
                // applies the override.
                var IsOverTimeOverride = objCurrentDateAttendanceLogRow["IsOverTimeOverride"] == System.DBNull.Value ? 0 : Convert.ToInt16(objCurrentDateAttendanceLogRow["IsOverTimeOverride"]);
                if (IsOverTimeOverride == 1)
                {
                    // OverTimeE and OverTime replace the calculated values outright, and the total
                    // is then copied into one bucket.
                    objAttendanceLogs.OverTimeE = objCurrentDateAttendanceLogRow["OverTimeE"] == null ? 0 : Convert.ToInt16(objCurrentDateAttendanceLogRow["OverTimeE"]);
                    objAttendanceLogs.OverTime = objCurrentDateAttendanceLogRow["OverTime"] == null ? 0 : Convert.ToInt16(objCurrentDateAttendanceLogRow["OverTime"]);
                    // The bucket is chosen by day type: weekly off goes to OverTime1, and it wins
                    // over holiday when both are set. Holiday goes to OverTime3, and any other day
                    // to OverTime2. The other two buckets keep whatever earlier steps left in
                    // them.
                    if (objAttendanceLogs.WeeklyOff == 1)
                    {
                        objAttendanceLogs.OverTime1 = objAttendanceLogs.OverTime;
                    }
                    else if (objAttendanceLogs.Holiday == 1)
                    {
                        objAttendanceLogs.OverTime3 = objAttendanceLogs.OverTime;
                    }
                    else
                    {
                        objAttendanceLogs.OverTime2 = objAttendanceLogs.OverTime;
                    }
                    // The stored HH:MM text is taken as it is, so it matches the overridden
                    // minutes only if the row already held matching values.
                    objAttendanceLogs.OverTimeHHMM = objCurrentDateAttendanceLogRow["OverTimeHHMM"] == null ? "00:00" : Convert.ToString(objCurrentDateAttendanceLogRow["OverTimeHHMM"]);
                }
            #endregion
            }
            // SetValues, and SetComplinFreeRecords below, run only after all adjustments above, so
            // they work on the final Present, leave and overtime values. Everything written
            // afterwards reads the object as it stands when they return.
            SetValues(objAttendanceLogs);

            // Compliance-free values are computed only when the run is not web attendance.
            // Otherwise whatever the object already holds in those fields is written.
            if (!eTimeMate.DatabaseGlobal.IsWebAttendance)
            {
                SetComplinFreeRecords(objAttendanceLogs);
            }

            var sSql = "";
            // Month tables are named from the month and year of ProcessAttDate without zero
            // padding, so a March date gives AttendanceLogs_3_ followed by the four-digit year.
            // ProcessAttDate must convert to a DateTime here.
            var TableName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Month.ToString() + "_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Year.ToString();
            // The single-table master setting replaces the month table with one table for every
            // date. The same name is used for update, delete and insert, and is reported on
            // failure.
            if (App_MasterSettings_IsSingleAttTable == true)
            {
                TableName = "AttendanceLogs";
            }
            // An id of 0 means no stored row to update. This value decides below between updating
            // in place and deleting then inserting.
            long HdnProcessAttLogsId = 0;

            if (objCurrentDateAttendanceLogRow != null)
            {
                // DetailedStatus is lowercased so the word checks below ignore case. DBNull
                // becomes an empty string and skips them.
                var detailedStatus = objCurrentDateAttendanceLogRow["DetailedStatus"] == System.DBNull.Value ? "" : objCurrentDateAttendanceLogRow["DetailedStatus"].ToString().ToLower();
                if (!string.IsNullOrWhiteSpace(detailedStatus))
                {
                    //check if prevously present day is ded then where leave ded and need to remove that leave
                    if (detailedStatus.Contains("leave") && detailedStatus.Contains("ded") && !objAttendanceLogs.IsAutoDeductLeave)
                    {
                        // A stored status containing both "leave" and "ded" means a leave was
                        // auto-deducted for this day earlier. If this calculation does not
                        // auto-deduct, that leave entry is deleted for this single date, passed as
                        // both start and end. This happens before the attendance row is rewritten.
                        var objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                        objEmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(Convert.ToString(objAttendanceLogs.EmployeeId), objAttendanceLogs.ProcessAttDate, objAttendanceLogs.ProcessAttDate, CloudAccountName);
                    }
                }
                // A stored row whose AttendanceLogId is DBNull keeps the id at 0 and is handled
                // like a new day, through delete and insert.
                if (objCurrentDateAttendanceLogRow["AttendanceLogId"] != System.DBNull.Value)
                {
                    HdnProcessAttLogsId = Convert.ToInt64(objCurrentDateAttendanceLogRow["AttendanceLogId"]);

                }
                else
                {
                    HdnProcessAttLogsId = 0;
                }
            }

            // Setting ProcessAttLogId here is what routes the branch below: a positive id updates
            // that row, and zero deletes any row for the date and inserts a fresh one.
            objAttendanceLogs.ProcessAttLogId = HdnProcessAttLogsId;
            //To ignore '
            objAttendanceLogs.Remarks = objAttendanceLogs.Remarks.Replace("'", "''");
            // Remarks, LeaveRemarks and SpecialOffRemark have their single quotes doubled once
            // here. That is why the INSERT appends these three directly instead of through
            // EscapeSqlText. Running them through it again would double each quote a second time,
            // turning it''s into it''''s.
            objAttendanceLogs.LeaveRemarks = objAttendanceLogs.LeaveRemarks.Replace("'", "''");
            objAttendanceLogs.SpecialOffRemark = objAttendanceLogs.SpecialOffRemark.Replace("'", "''");
            // The update path writes only what differs from the stored row. The insert path writes
            // every column.
            if (objAttendanceLogs.ProcessAttLogId > 0)
            {

                #region For Pervious Status
                // GetChangedColumnsSetClause compares objCurrentDateAttendanceLogRow with the new
                // values and returns the SET list. An empty or whitespace result means nothing
                // changed, so neither the UPDATE nor the edit of the cached row happens.
                sSql = GetChangedColumnsSetClause(objCurrentDateAttendanceLogRow, objAttendanceLogs);
                if (!string.IsNullOrWhiteSpace(sSql))
                {

                    try
                    {
                        // LastUpdatedOn is written as a #...# date literal in local time,
                        // formatted yyyy-MM-dd HH:mm:ss. IsSuccessAttendanceAPI goes back to 0 on
                        // every changed row, the same value a fresh insert gets. The row is
                        // addressed only by AttendanceLogId, not by employee and date.
                        sSql = "Update " + TableName + " Set " + sSql + ",LastUpdatedOn=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,LastAttendanceCalculatedFrom='" + EscapeSqlText(LastAttendanceCalculatedFrom) + "',IsSuccessAttendanceAPI=0 Where  AttendanceLogId=" + objAttendanceLogs.ProcessAttLogId.ToString();
                        eTime_ExecuteNonQuery(sSql, CloudAccountName);

                    }
                    catch (Exception exx)
                    {
                        // On failure the SQL is logged and passed, with the table name and
                        // exception, to CheckExistenceOfTable. Execution then continues, so the
                        // cached row below is still updated.
                        WriteLog(sSql);
                        CheckExistenceOfTable(TableName, sSql, exx, CloudAccountName);
                    }

                    // The stored DataRow is refreshed between BeginEdit and EndEdit. Anything that
                    // reads objCurrentDateAttendanceLogRow afterwards then sees this calculation's
                    // values instead of the ones loaded earlier.
                    objCurrentDateAttendanceLogRow.BeginEdit();
                    objCurrentDateAttendanceLogRow["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    objCurrentDateAttendanceLogRow["Duration"] = objAttendanceLogs.WorkingHours;
                    objCurrentDateAttendanceLogRow["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    objCurrentDateAttendanceLogRow["InTime"] = objAttendanceLogs.PunchInTime;
                    objCurrentDateAttendanceLogRow["InTimeDateTime"] = objAttendanceLogs.InTimeDateTime;
                    objCurrentDateAttendanceLogRow["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    objCurrentDateAttendanceLogRow["LeaveTypeId2"] = objAttendanceLogs.LeaveTypeId2;
                    objCurrentDateAttendanceLogRow["Present"] = objAttendanceLogs.Present;
                    objCurrentDateAttendanceLogRow["CompOff"] = objAttendanceLogs.CompOff;
                    objCurrentDateAttendanceLogRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    objCurrentDateAttendanceLogRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;

                    objCurrentDateAttendanceLogRow["Absent"] = objAttendanceLogs.Absent;
                    objCurrentDateAttendanceLogRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    objCurrentDateAttendanceLogRow["OverTime"] = objAttendanceLogs.OverTime;
                    objCurrentDateAttendanceLogRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    objCurrentDateAttendanceLogRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    objCurrentDateAttendanceLogRow["Holiday"] = objAttendanceLogs.Holiday;
                    objCurrentDateAttendanceLogRow["OutTimeDateTime"] = objAttendanceLogs.OutTimeDateTime;
                    objCurrentDateAttendanceLogRow["OutTime"] = objAttendanceLogs.PunchOutTime;
                    objCurrentDateAttendanceLogRow["BeginTime"] = objAttendanceLogs.BeginTime;
                    objCurrentDateAttendanceLogRow["EndTime"] = objAttendanceLogs.EndTime;
                    objCurrentDateAttendanceLogRow["ShiftId"] = objAttendanceLogs.ShiftId;
                    objCurrentDateAttendanceLogRow["StatusCode"] = objAttendanceLogs.StatusCode;
                    objCurrentDateAttendanceLogRow["Remarks"] = objAttendanceLogs.Remarks;
                    objCurrentDateAttendanceLogRow["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    objCurrentDateAttendanceLogRow["IsOnRestrictedHoliday"] = objAttendanceLogs.IsOnRestrictedHoliday;

                    // Compliance-free columns are copied into the cached row only when that
                    // feature is available. Each is stored through ToString, so the cached values
                    // are text.
                    if (App_IsCompianceFreeLoginAvailable)
                    {
                        objCurrentDateAttendanceLogRow["ComplinFreeDuration"] = objAttendanceLogs.ComplinFreeDuration.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeTotalDuration"] = objAttendanceLogs.ComplinFreeTotalDuration.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeLateBy"] = objAttendanceLogs.ComplinFreeLateBy.ToString();
                        objCurrentDateAttendanceLogRow["WeeklyOff_ComplianceFree"] = objAttendanceLogs.WeeklyOff_ComplianceFree.ToString();
                        objCurrentDateAttendanceLogRow["Holiday_ComplianceFree"] = objAttendanceLogs.Holiday_ComplianceFree.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeEarlyBy"] = objAttendanceLogs.ComplinFreeEarlyBy.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreePunchDirections"] = objAttendanceLogs.ComplinFreePunchDirections.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreePunchRecords"] = objAttendanceLogs.ComplinFreePunchRecords.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeDetailedStatus"] = objAttendanceLogs.ComplinFreeDetailedStatus.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeStatus"] = objAttendanceLogs.ComplinFreeStatus.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeDetailedStatusCode"] = objAttendanceLogs.ComplinFreeDetailedStatusCode.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeStatusCode"] = objAttendanceLogs.ComplinFreeStatusCode.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeOverTime"] = objAttendanceLogs.ComplinFreeOverTime.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeOverTime2"] = objAttendanceLogs.ComplinFreeOverTime2.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeOverTime"] = objAttendanceLogs.ComplinFreeOverTime.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeInTimeDateTime"] = objAttendanceLogs.ComplinFreeInTimeDateTime.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeOutTimeDateTime"] = objAttendanceLogs.ComplinFreeOutTimeDateTime.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeDurationHHMM"] = objAttendanceLogs.ComplinFreeDurationHHMM.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeTotalDurationInHHMM"] = objAttendanceLogs.ComplinFreeTotalDurationInHHMM.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeOverTimeHHMM"] = objAttendanceLogs.ComplinFreeOverTimeHHMM.ToString();
                        objCurrentDateAttendanceLogRow["ComplinFreeOverTime3"] = objAttendanceLogs.ComplinFreeOverTime3.ToString();
                        objCurrentDateAttendanceLogRow["ComplinLateGoingInHHMM"] = objAttendanceLogs.ComplinLateGoingInHHMM.ToString();
                        objCurrentDateAttendanceLogRow["ComplinEarlyComingInHHMM"] = objAttendanceLogs.ComplinEarlyComingInHHMM.ToString();
                        objCurrentDateAttendanceLogRow["ComplinReportPunchRecords"] = objAttendanceLogs.ComplinReportPunchRecords.ToString();
                        objCurrentDateAttendanceLogRow["OTProductionIncentive"] = objAttendanceLogs.OTProductionIncentive.ToString();
                    }

                    objCurrentDateAttendanceLogRow.EndEdit();
                }
                #endregion



            }
            else
            {
                // Without a stored id, any row for this employee and date is removed first, so the
                // insert that follows leaves one row for the day. ProcessAttDate goes in as text
                // inside #...#, so its string form must be one the database reads as a date. A
                // failure here is reported and the insert still runs.
                sSql = "Delete from " + TableName + "  where  EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and AttendanceDate=#" + objAttendanceLogs.ProcessAttDate + "# ";
                try
                {
                    eTime_ExecuteNonQuery(sSql, CloudAccountName);
                }
                catch (Exception exx)
                {
                    CheckExistenceOfTable(TableName, sSql, exx, CloudAccountName);
                }

                // Blank compliance-free in/out datetimes are written as 1900-01-01 00:00 rather
                // than empty text. Values already present are kept as given.
                if (string.IsNullOrWhiteSpace(objAttendanceLogs.ComplinFreeInTimeDateTime))
                {
                    objAttendanceLogs.ComplinFreeInTimeDateTime = "1900-01-01 00:00";
                }
                if (string.IsNullOrWhiteSpace(objAttendanceLogs.ComplinFreeOutTimeDateTime))
                {
                    objAttendanceLogs.ComplinFreeOutTimeDateTime = "1900-01-01 00:00";
                }
                // The column list and the VALUES list match by position. A new column needs its
                // value appended at the same place, or every later value shifts into the wrong
                // column. Text values are quoted and pass through EscapeSqlText, except the three
                // remarks escaped above. Adjustments, LOP values, TotalDuration, the OverTime1-3
                // buckets, DeductedBreakDuration and the last three flags go in unquoted. Dates go
                // inside #...#. The trailing 0 and '' fill IsSuccessAttendanceAPI and
                // AttendanceAPIResponseText.
                StringBuilder sb_AttendanceLogsPercedentStatus = new StringBuilder();
                //NEW INSERT
                sb_AttendanceLogsPercedentStatus.Append("INSERT INTO ")
                .Append(TableName)
                .Append("(")
                .Append("OutDeviceId,LeaveTypeId,LeaveTypeId2,LeaveStatus2,LeaveDuration,Duration,ShiftId,OutTime,AttendanceDate,")
                .Append("P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,P1Status,Holiday,LeaveType,Present,")
                .Append("IsonSpecialOff,Remarks,Status,Absent,MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,")
                .Append("LeaveRemarks,IsOnLeave,EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,SpecialOffDuration,")
                .Append("LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,")
                .Append("LeaveStatus,CompOff,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment,DailyLateLOP,DailyEarlyLOP,")
                .Append("TotalDuration,OverTime1,OverTime2,OverTime3,BeginTime,EndTime,TotalDurationInHHMM,DeductedBreakDuration,")
                .Append("LateGoingInHHMM,EarlyComingInHHMM,ShiftDuration,InTimeDateTime,OutTimeDateTime,Penalty,DurationHHMM,OverTimeHHMM,")
                .Append("AttendanceDateStr,ProductionIncentive,ProductionIncentiveHHMM,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,")
                .Append("P2Duration,ActualHourInTime,ActualHourOutTime,ActualHourWorked,ComplinFreeInTime,ComplinFreeTotalDurationInHHMM,")
                .Append("ComplinFreeOutTime,ComplinFreeDuration,ComplinFreeTotalDuration,ComplinFreeLateBy,ComplinFreeEarlyBy,ComplinFreePunchDirections,")
                .Append("ComplinFreePunchRecords,ComplinFreeDetailedStatus,ComplinFreeStatus,ComplinFreeDetailedStatusCode,")
                .Append("ComplinFreeStatusCode,ComplinFreeOverTime,ComplinFreeOverTime2,ComplinFreeOverTime1,ComplinFreeInTimeDateTime,")
                .Append("ComplinFreeOutTimeDateTime,ComplinFreeDurationHHMM,ComplinFreeOverTimeHHMM,ComplinFreeOverTime3,")
                .Append("ComplinLateGoingInHHMM,ComplinEarlyComingInHHMM,ComplinReportPunchRecords,InTimeTemptature,OutTimeTemptature,")
                .Append("LastUpdatedOn,LastAttendanceCalculatedFrom,OTProductionIncentive,WeeklyOff_ComplianceFree,Holiday_ComplianceFree,IsSuccessAttendanceAPI,AttendanceAPIResponseText")
                .Append(") VALUES ('")
                .Append(EscapeSqlText(objAttendanceLogs.PunchOutDeviceId))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LeaveTypeId))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LeaveTypeId2))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LeaveStatus2))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LeaveDuration))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.WorkingHours))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ShiftId))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.PunchOutTime))
                .Append("',#")
                .Append(objAttendanceLogs.ProcessAttDate)
                .Append("#,'")
                .Append(EscapeSqlText(objAttendanceLogs.P3Status))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P2Status))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.PunchInDeviceId))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.OverTimeE))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.PunchRecords))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.SpecialOffType))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P1Status))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.Holiday))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LeaveType))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.Present))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.IsonSpecialOff))
                .Append("','")
                .Append(objAttendanceLogs.Remarks)
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.Status))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.Absent))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.MissedInPunch))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.MissedOutPunch))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.WeeklyOff))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.PunchDirections))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.PunchDevicesName))
                .Append("','")
                .Append(objAttendanceLogs.LeaveRemarks)
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.IsOnLeave))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.EarlyDepartureBy))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.OverTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.StatusCode))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.EmployeeId))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.PunchInTime))
                .Append("','")
                .Append(objAttendanceLogs.SpecialOffRemark)
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.SpecialOffDuration))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LateAppearBy))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.DetailedStatus))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.DetailedStatusCode))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.IsOnRestrictedHoliday))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.IsOnCompOff))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.IsPartialDay))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ReportPunchRecords))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.LeaveStatus))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.CompOff))
                .Append("',")
                .Append(objAttendanceLogs.LateByAdjustment)
                .Append(",")
                .Append(objAttendanceLogs.EarlyByAdjustment)
                .Append(",")
                .Append(objAttendanceLogs.LateComEarlygoingAdjustment)
                .Append(",")
                .Append(objAttendanceLogs.DailyLateLOP)
                .Append(",")
                .Append(objAttendanceLogs.DailyEarlyLOP)
                .Append(",")
                .Append(objAttendanceLogs.TotalDuration)
                .Append(",")
                .Append(objAttendanceLogs.OverTime1)
                .Append(",")
                .Append(objAttendanceLogs.OverTime2)
                .Append(",")
                .Append(objAttendanceLogs.OverTime3)
                .Append(",'")
                .Append(EscapeSqlText(objAttendanceLogs.BeginTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.EndTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.TotalDurationInHHMM))
                .Append("',")
                .Append(objAttendanceLogs.DeductedBreakDuration)
                .Append(",'")
                .Append(EscapeSqlText(objAttendanceLogs.LateGoingInHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.EarlyComingInHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ShiftDuration))
                .Append("',#")
                .Append(objAttendanceLogs.InTimeDateTime)
                .Append("#,#")
                .Append(objAttendanceLogs.OutTimeDateTime)
                .Append("#,'")
                .Append(EscapeSqlText(objAttendanceLogs.Penalty))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.DurationHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.OverTimeHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.AttendanceDateStr))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ProductionIncentive))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ProductionIncentiveHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P1InTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P1OutTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P1Duration))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P2InTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P2OutTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.P2Duration))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ActualHourInTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ActualHourOutTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ActualHourWorked))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeInTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeTotalDurationInHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOutTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeDuration))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeTotalDuration))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeLateBy))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeEarlyBy))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreePunchDirections))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreePunchRecords))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeDetailedStatus))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeStatus))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeDetailedStatusCode))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeStatusCode))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOverTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOverTime2))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOverTime1))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeInTimeDateTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOutTimeDateTime))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeDurationHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOverTimeHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinFreeOverTime3))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinLateGoingInHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinEarlyComingInHHMM))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.ComplinReportPunchRecords))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.InTimeTemptature))
                .Append("','")
                .Append(EscapeSqlText(objAttendanceLogs.OutTimeTemptature))
                .Append("','")
                .Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                .Append("','")
                .Append(EscapeSqlText(LastAttendanceCalculatedFrom))
                .Append("',")
                .Append(objAttendanceLogs.OTProductionIncentive)
                .Append(",")
                .Append(objAttendanceLogs.WeeklyOff_ComplianceFree)
                .Append(",")
                .Append(objAttendanceLogs.Holiday_ComplianceFree)
                .Append(",0,'')");

                // The full statement is kept in sSql so that, if it fails, CheckExistenceOfTable
                // receives the exact text.
                sSql = sb_AttendanceLogsPercedentStatus.ToString();

                try
                {

                    eTime_ExecuteNonQuery(sSql, CloudAccountName);
                }
                catch (Exception exx)
                {
                    // A failed insert is reported the same way as a failed delete, and the cached
                    // row below is added either way.
                    CheckExistenceOfTable(TableName, sSql, exx, CloudAccountName);
                }
                // A new row goes into Employee_AttendanceLogsDetails with the same base columns
                // the update path refreshes. The in-memory table then holds this date whether the
                // database row was updated or inserted. Compliance-free columns are not copied on
                // this path.
                DataRow objnewRow = Employee_AttendanceLogsDetails.NewRow();

                objnewRow["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                objnewRow["Duration"] = objAttendanceLogs.WorkingHours;
                objnewRow["TotalDuration"] = objAttendanceLogs.TotalDuration;
                objnewRow["InTime"] = objAttendanceLogs.PunchInTime;
                objnewRow["InTimeDateTime"] = objAttendanceLogs.InTimeDateTime;
                objnewRow["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                objnewRow["LeaveTypeId2"] = objAttendanceLogs.LeaveTypeId2;
                objnewRow["Present"] = objAttendanceLogs.Present;
                objnewRow["CompOff"] = objAttendanceLogs.CompOff;
                objnewRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                objnewRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                objnewRow["Absent"] = objAttendanceLogs.Absent;
                objnewRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                objnewRow["OverTime"] = objAttendanceLogs.OverTime;
                objnewRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                objnewRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                objnewRow["Holiday"] = objAttendanceLogs.Holiday;
                objnewRow["OutTimeDateTime"] = objAttendanceLogs.OutTimeDateTime;
                objnewRow["OutTime"] = objAttendanceLogs.PunchOutTime;
                objnewRow["BeginTime"] = objAttendanceLogs.BeginTime;
                objnewRow["EndTime"] = objAttendanceLogs.EndTime;
                objnewRow["ShiftId"] = objAttendanceLogs.ShiftId;
                objnewRow["StatusCode"] = objAttendanceLogs.StatusCode;
                objnewRow["Remarks"] = objAttendanceLogs.Remarks;
                objnewRow["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                objnewRow["IsOnRestrictedHoliday"] = objAttendanceLogs.IsOnRestrictedHoliday;
                Employee_AttendanceLogsDetails.Rows.Add(objnewRow);
            }

            // for continuous late
            if (IsLoadOrUpdateContinuousTable())
            {
                // Looks up this employee and date in the continuous-late table. AttendanceDate is
                // compared with ProcessAttDate as quoted text in the DataTable.Select filter, so
                // the filter matches only when the two read as the same date. FirstOrDefault
                // returns null when nothing matches.
                var checkRow = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString()).FirstOrDefault();
                // No match adds a row, and a match is overwritten with the same fields. Calling
                // this method again for the same day therefore refreshes the row instead of adding
                // a second one.
                if (checkRow == null)
                {
                    var newRow = Employee_AttendanceLogsDetailsForContinuousLate.NewRow();
                    newRow["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    newRow["AttendanceDate"] = objAttendanceLogs.ProcessAttDate;
                    newRow["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    newRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    newRow["LateBy"] = objAttendanceLogs.LateAppearBy;
                    newRow["EarlyBy"] = objAttendanceLogs.EarlyDepartureBy;
                    newRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    newRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    newRow["StatusCode"] = objAttendanceLogs.StatusCode;
                    newRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    newRow["Present"] = objAttendanceLogs.Present;
                    newRow["Absent"] = objAttendanceLogs.Absent;
                    newRow["LeaveStatus"] = objAttendanceLogs.LeaveStatus;
                    newRow["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    newRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    newRow["Holiday"] = objAttendanceLogs.Holiday;
                    Employee_AttendanceLogsDetailsForContinuousLate.Rows.Add(newRow);
                }
                else
                {
                    // The existing row is rewritten inside BeginEdit/EndEdit with the same sixteen
                    // fields as a new row. The day's latest late, early, status and presence
                    // values replace the earlier ones.
                    checkRow.BeginEdit();
                    checkRow["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    checkRow["AttendanceDate"] = objAttendanceLogs.ProcessAttDate;
                    checkRow["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    checkRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    checkRow["LateBy"] = objAttendanceLogs.LateAppearBy;
                    checkRow["EarlyBy"] = objAttendanceLogs.EarlyDepartureBy;
                    checkRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    checkRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    checkRow["StatusCode"] = objAttendanceLogs.StatusCode;
                    checkRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    checkRow["Present"] = objAttendanceLogs.Present;
                    checkRow["Absent"] = objAttendanceLogs.Absent;
                    checkRow["LeaveStatus"] = objAttendanceLogs.LeaveStatus;
                    checkRow["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    checkRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    checkRow["Holiday"] = objAttendanceLogs.Holiday;
                    checkRow.EndEdit();
                }
            }

            // For cloud apps with no night shifts, if any prefix, suffix or both setting for
            // marking weekly off and holiday absent is on, an off day returns here. It has already
            // been saved and cached above, but it is not sent to the parallel export.
            if (App_MasterSettings_IsCloudApp == 1)
            {
                if (!App_Master_IsNightShiftExists)
                {
                    if (App_Category_IsPrefixMarkWOAndHAbsent || App_Category_IsSuffixMarkWOAndHAbsent || App_Category_IsBothMarkWOAndHAbsent)
                    {
                        if (objAttendanceLogs.WeeklyOff > 0 || objAttendanceLogs.Holiday > 0)
                        {
                            return;
                        }
                    }
                }
            }

            // The parallel export gets the day with employee and shift details from the App_*
            // fields and the calculated times from the object. InTimeDateTime and OutTimeDateTime
            // go through Convert.ToDateTime, so they must parse as dates after the earlier
            // dot-to-colon change. Late, early, duration and overtime are passed as strings.
            if (Convert.ToBoolean(objParallelAttExport.IsParallelAttExport))
            {
                var objDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                objDAL.InsertParallelDatabaseAttendanceLogs(objParallelAttExport,
                    App_Employee_EmployeeCodeInDevice,
                    App_Employee_EmployeeCode,
                    objAttendanceLogs.ProcessAttDate,
                    Convert.ToDateTime(objAttendanceLogs.InTimeDateTime),
                    Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime),
                    Convert.ToString(objAttendanceLogs.LateAppearBy),
                    Convert.ToString(objAttendanceLogs.EarlyDepartureBy),
                    App_Shift_ShiftCode,
                    App_Employee_EmployeeName,
                    objAttendanceLogs.BeginTime,
                    objAttendanceLogs.EndTime,
                    Convert.ToString(objAttendanceLogs.TotalDuration),
                    Convert.ToString(objAttendanceLogs.OverTime),
                    objAttendanceLogs.StatusCode
                    );
            }
        }
        /// <summary>
        /// Passes the SQL text and the account name straight to eTime_ExecuteNonQuery, adding no
        /// error handling of its own.
        /// </summary>
        private void ExecuteQuery(string sqlQuery, string CloudAccountName)
        {
            eTime_ExecuteNonQuery(sqlQuery, CloudAccountName);
        }
        /// <summary>
        /// Turns any value into text for a quoted SQL literal. Convert.ToString formats it, giving
        /// an empty string for null, and the ?? guards a null result. Every single quote is then
        /// doubled, so it's becomes it''s. It is meant for values placed between quotes; unquoted
        /// numbers and #...# dates in the statements above do not pass through it.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
        }
    }
}
