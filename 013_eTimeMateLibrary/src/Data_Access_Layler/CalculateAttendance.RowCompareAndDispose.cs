/*
 * Builds the text of an SQL SET list for one attendance row by comparing the values already stored
 * in a DataRow with a freshly computed attendance object, and writes out only the columns that
 * differ. It also releases the many data objects the class holds through the standard dispose
 * pattern, and decides which break window a punch time falls in. The set-list builder reads only
 * its two arguments and the compliance-free flag. The two break tests read shift timing values
 * from this instance, so those values must be loaded for the current shift before either test is
 * called.
 */
using System;
using log4net;
using System.Web;
using System.Data;
using MySql.Data.MySqlClient;
using System.Text;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// One static logger, fetched once by the name "SOApplicationLogs", is shared by every
        /// instance of this partial class. log4net returns the same logger for the same name, so
        /// every part of the class logs to one place.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");

        #region Function
        /// <summary>
        /// Returns a string of "Column=value," pieces, one for each compared column whose stored
        /// text differs from the new value's text. Every piece ends in a comma, so a non-empty
        /// result always ends with one. If nothing differs, the result is an empty string. Numeric
        /// and flag values are written bare, while times, statuses and other text are wrapped in
        /// single quotes. The values are joined straight into the text, so the caller gets a
        /// fragment to append, not parameters.
        /// </summary>
        string BuildChangedColumnsSetClause(DataRow objNewDataRow, ClassObj.ProcessAttLogs objAttendanceLogs)
        {
            StringBuilder cmdSQL = new StringBuilder();
            // Most checks compare the two values through ToString() text. A row value of 1 and a
            // new value of 1 are equal as "1" == "1". Any difference in text form counts as a
            // change, even when the values mean the same thing.
            if (objNewDataRow["IsPartialDay"].ToString() != objAttendanceLogs.IsPartialDay.ToString())
            {
                cmdSQL.Append("IsPartialDay=" + objAttendanceLogs.IsPartialDay.ToString() + ",");
            }
            if (objNewDataRow["EarlyByAdjustment"].ToString() != objAttendanceLogs.EarlyByAdjustment.ToString())
            {
                cmdSQL.Append("EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment.ToString() + ",");
            }
            if (objNewDataRow["LateByAdjustment"].ToString() != objAttendanceLogs.LateByAdjustment.ToString())
            {
                cmdSQL.Append("LateByAdjustment=" + objAttendanceLogs.LateByAdjustment.ToString() + ",");
            }
            if (objNewDataRow["LateComEarlygoingAdjustment"].ToString() != objAttendanceLogs.LateComEarlygoingAdjustment.ToString())
            {
                cmdSQL.Append("LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment.ToString() + ",");
            }

            // The stored Duration is matched against WorkingHours. When they differ, DurationHHMM
            // is written as well, so the number and its hours-and-minutes text stay in step. For
            // example, stored "8" and new 9 append "Duration=9,DurationHHMM='…',".
            if (objNewDataRow["Duration"].ToString() != objAttendanceLogs.WorkingHours.ToString())
            {
                cmdSQL.Append("Duration=" + objAttendanceLogs.WorkingHours.ToString() + ",DurationHHMM='" + objAttendanceLogs.DurationHHMM + "',");
            }

            // TotalDuration and TotalDurationInHHMM are written together. Only the numeric column
            // is compared, so a change in the text column alone is never written.
            if (objNewDataRow["TotalDuration"].ToString() != objAttendanceLogs.TotalDuration.ToString())
            {
                cmdSQL.Append("TotalDuration=" + objAttendanceLogs.TotalDuration.ToString() + ",TotalDurationInHHMM='" + objAttendanceLogs.TotalDurationInHHMM + "',");
            }

            // From here on, time-of-day columns are quoted. Each one is compared and written on
            // its own, so a changed InTime does not pull OutTime or the P1/P2 columns into the
            // clause.
            if (objNewDataRow["InTime"].ToString() != objAttendanceLogs.PunchInTime.ToString())
            {
                cmdSQL.Append("InTime='" + objAttendanceLogs.PunchInTime.ToString() + "',");
            }
            if (objNewDataRow["OutTime"].ToString() != objAttendanceLogs.PunchOutTime.ToString())
            {
                cmdSQL.Append("OutTime='" + objAttendanceLogs.PunchOutTime.ToString() + "',");
            }

            if (objNewDataRow["P1InTime"].ToString() != objAttendanceLogs.P1InTime.ToString())
            {
                cmdSQL.Append("P1InTime='" + objAttendanceLogs.P1InTime.ToString() + "',");
            }

            if (objNewDataRow["P1OutTime"].ToString() != objAttendanceLogs.P1OutTime.ToString())
            {
                cmdSQL.Append("P1OutTime='" + objAttendanceLogs.P1OutTime.ToString() + "',");
            }

            if (objNewDataRow["P1Duration"].ToString() != objAttendanceLogs.P1Duration.ToString())
            {
                cmdSQL.Append("P1Duration='" + objAttendanceLogs.P1Duration.ToString() + "',");
            }

            if (objNewDataRow["P2InTime"].ToString() != objAttendanceLogs.P2InTime.ToString())
            {
                cmdSQL.Append("P2InTime='" + objAttendanceLogs.P2InTime.ToString() + "',");
            }

            if (objNewDataRow["P2OutTime"].ToString() != objAttendanceLogs.P2OutTime.ToString())
            {
                cmdSQL.Append("P2OutTime='" + objAttendanceLogs.P2OutTime.ToString() + "',");
            }

            if (objNewDataRow["P2Duration"].ToString() != objAttendanceLogs.P2Duration.ToString())
            {
                cmdSQL.Append("P2Duration='" + objAttendanceLogs.P2Duration.ToString() + "',");
            }

            if (objNewDataRow["BeginTime"].ToString() != objAttendanceLogs.BeginTime.ToString())
            {
                cmdSQL.Append("BeginTime='" + objAttendanceLogs.BeginTime.ToString() + "',");
            }

            if (objNewDataRow["EndTime"].ToString() != objAttendanceLogs.EndTime.ToString())
            {
                cmdSQL.Append("EndTime='" + objAttendanceLogs.EndTime.ToString() + "',");
            }

            // A change in IsonSpecialOff also writes SpecialOffRemark and SpecialOffDuration.
            // Those two are never compared on their own, so a new remark or duration is saved only
            // when the flag itself changes.
            if (objNewDataRow["IsonSpecialOff"].ToString() != objAttendanceLogs.IsonSpecialOff.ToString())
            {
                cmdSQL.Append("IsonSpecialOff=" + objAttendanceLogs.IsonSpecialOff.ToString() + ",SpecialOffRemark='" + objAttendanceLogs.SpecialOffRemark + "',SpecialOffDuration=" + objAttendanceLogs.SpecialOffDuration.ToString() + ",");
            }

            // Both sides go through Convert.ToBoolean, so the flag is compared by value, not by
            // text form. A DBNull in the row makes Convert.ToBoolean throw an
            // InvalidCastException, which ends the whole build.
            if (Convert.ToBoolean(objNewDataRow["IsOnLeave"]) != Convert.ToBoolean(objAttendanceLogs.IsOnLeave))
            {
                cmdSQL.Append("IsOnLeave=" + objAttendanceLogs.IsOnLeave.ToString() + ",");
            }

            if (objNewDataRow["LeaveTypeId"].ToString() != objAttendanceLogs.LeaveTypeId.ToString())
            {
                cmdSQL.Append("LeaveTypeId=" + objAttendanceLogs.LeaveTypeId.ToString() + ",");
            }
            if (objNewDataRow["LeaveTypeId2"].ToString() != objAttendanceLogs.LeaveTypeId2.ToString())
            {
                cmdSQL.Append("LeaveTypeId2=" + objAttendanceLogs.LeaveTypeId2.ToString() + ",");
            }
            if (objNewDataRow["LeaveType"].ToString() != objAttendanceLogs.LeaveType.ToString())
            {
                cmdSQL.Append("LeaveType='" + objAttendanceLogs.LeaveType.ToString() + "',");
            }

            // Leave status is compared as doubles. A stored "0.50" and a new 0.5 count as equal
            // and produce no piece, while a text compare would have seen them as different. A
            // DBNull here throws, just as with IsOnLeave.
            if (Convert.ToDouble(objNewDataRow["LeaveStatus"]) != Convert.ToDouble(objAttendanceLogs.LeaveStatus))
            {
                cmdSQL.Append("LeaveStatus=" + objAttendanceLogs.LeaveStatus.ToString() + ",");
            }

            if (Convert.ToDouble(objNewDataRow["LeaveStatus2"]) != Convert.ToDouble(objAttendanceLogs.LeaveStatus2))
            {
                cmdSQL.Append("LeaveStatus2=" + objAttendanceLogs.LeaveStatus2.ToString() + ",");
            }
            if (objNewDataRow["CompOff"].ToString() != objAttendanceLogs.CompOff.ToString())
            {
                cmdSQL.Append("CompOff=" + objAttendanceLogs.CompOff.ToString() + ",");
            }

            if (objNewDataRow["IsOnCompOff"].ToString() != objAttendanceLogs.IsOnCompOff.ToString())
            {
                cmdSQL.Append("IsOnCompOff=" + objAttendanceLogs.IsOnCompOff.ToString() + ",");
            }

            if (objNewDataRow["IsOnRestrictedHoliday"].ToString() != objAttendanceLogs.IsOnRestrictedHoliday.ToString())
            {
                cmdSQL.Append("IsOnRestrictedHoliday=" + objAttendanceLogs.IsOnRestrictedHoliday.ToString() + ",");
            }

            if (objNewDataRow["Present"].ToString() != objAttendanceLogs.Present.ToString())
            {
                cmdSQL.Append("Present=" + objAttendanceLogs.Present.ToString() + ",");
            }

            if (objNewDataRow["P1Status"].ToString() != objAttendanceLogs.P1Status.ToString())
            {
                cmdSQL.Append("P1Status='" + objAttendanceLogs.P1Status.ToString() + "',");
            }

            if (objNewDataRow["P2Status"].ToString() != objAttendanceLogs.P2Status.ToString())
            {
                cmdSQL.Append("P2Status='" + objAttendanceLogs.P2Status.ToString() + "',");
            }

            if (objNewDataRow["P3Status"].ToString() != objAttendanceLogs.P3Status.ToString())
            {
                cmdSQL.Append("P3Status='" + objAttendanceLogs.P3Status.ToString() + "',");
            }

            // The row's EarlyBy is matched against EarlyDepartureBy. DailyEarlyLOP and
            // EarlyComingInHHMM go along with it and are never compared on their own.
            if (objNewDataRow["EarlyBy"].ToString() != objAttendanceLogs.EarlyDepartureBy.ToString())
            {
                cmdSQL.Append("EarlyBy=" + objAttendanceLogs.EarlyDepartureBy.ToString() + ",DailyEarlyLOP=" + objAttendanceLogs.DailyEarlyLOP.ToString() + ",EarlyComingInHHMM='" + objAttendanceLogs.EarlyComingInHHMM + "',");
            }

            // The five overtime columns are treated as one group. If any single one differs, all
            // five are rewritten together with OverTimeHHMM. For example, only OverTime2 changing
            // from "0" to "1.5" still appends OverTime, OverTimeE, OverTime1, OverTime2, OverTime3
            // and OverTimeHHMM.
            if (objNewDataRow["OverTime"].ToString() != objAttendanceLogs.OverTime.ToString() || objNewDataRow["OverTimeE"].ToString() != objAttendanceLogs.OverTimeE.ToString() || objNewDataRow["OverTime1"].ToString() != objAttendanceLogs.OverTime1.ToString() || objNewDataRow["OverTime2"].ToString() != objAttendanceLogs.OverTime2.ToString() || objNewDataRow["OverTime3"].ToString() != objAttendanceLogs.OverTime3.ToString())
            {
                cmdSQL.Append("OverTime=" + objAttendanceLogs.OverTime.ToString() + ",OverTimeE=" + objAttendanceLogs.OverTimeE.ToString() + ",OverTime1=" + objAttendanceLogs.OverTime1.ToString() + ",OverTime2=" + objAttendanceLogs.OverTime2.ToString() + ",OverTime3=" + objAttendanceLogs.OverTime3.ToString() + ",OverTimeHHMM='" + objAttendanceLogs.OverTimeHHMM + "',");
            }
            if (objNewDataRow["Absent"].ToString() != objAttendanceLogs.Absent.ToString())
            {
                cmdSQL.Append("Absent=" + objAttendanceLogs.Absent.ToString() + ",");
            }

            if (objNewDataRow["ShiftId"].ToString() != objAttendanceLogs.ShiftId.ToString())
            {
                cmdSQL.Append("ShiftId=" + objAttendanceLogs.ShiftId.ToString() + ",");
            }

            if (objNewDataRow["Holiday"].ToString() != objAttendanceLogs.Holiday.ToString())
            {
                cmdSQL.Append("Holiday=" + objAttendanceLogs.Holiday.ToString() + ",");
            }

            if (objNewDataRow["WeeklyOff"].ToString() != objAttendanceLogs.WeeklyOff.ToString())
            {
                cmdSQL.Append("WeeklyOff=" + objAttendanceLogs.WeeklyOff.ToString() + ",");
            }

            if (objNewDataRow["MissedInPunch"].ToString() != objAttendanceLogs.MissedInPunch.ToString())
            {
                cmdSQL.Append("MissedInPunch=" + objAttendanceLogs.MissedInPunch.ToString() + ",");
            }

            if (objNewDataRow["MissedOutPunch"].ToString() != objAttendanceLogs.MissedOutPunch.ToString())
            {
                cmdSQL.Append("MissedOutPunch=" + objAttendanceLogs.MissedOutPunch.ToString() + ",");
            }

            if (objNewDataRow["DetailedStatus"].ToString() != objAttendanceLogs.DetailedStatus.ToString())
            {
                cmdSQL.Append("DetailedStatus='" + objAttendanceLogs.DetailedStatus.ToString() + "',");
            }

            if (objNewDataRow["DetailedStatusCode"].ToString() != objAttendanceLogs.DetailedStatusCode.ToString())
            {
                cmdSQL.Append("DetailedStatusCode='" + objAttendanceLogs.DetailedStatusCode.ToString() + "',");
            }

            if (objNewDataRow["StatusCode"].ToString() != objAttendanceLogs.StatusCode.ToString())
            {
                cmdSQL.Append("StatusCode='" + objAttendanceLogs.StatusCode.ToString() + "',");
            }

            // LateBy is compared with LateAppearBy, and DailyLateLOP is written alongside it.
            // LateGoingInHHMM is checked separately just below, so it can change on its own.
            if (objNewDataRow["LateBy"].ToString() != objAttendanceLogs.LateAppearBy.ToString())
            {
                cmdSQL.Append("LateBy=" + objAttendanceLogs.LateAppearBy.ToString() + ",DailyLateLOP=" + objAttendanceLogs.DailyLateLOP.ToString() + ",");
            }

            if (objNewDataRow["LateGoingInHHMM"].ToString() != objAttendanceLogs.LateGoingInHHMM.ToString())
            {
                cmdSQL.Append("LateGoingInHHMM='" + objAttendanceLogs.LateGoingInHHMM + "',");
            }

            if (objNewDataRow["ShiftDuration"].ToString() != objAttendanceLogs.ShiftDuration.ToString())
            {
                cmdSQL.Append("ShiftDuration=" + objAttendanceLogs.ShiftDuration.ToString() + ",");
            }

            // ReportPunchRecords is the only column tested here. When it differs, the in and out
            // device ids and the device names are rewritten with it. If the device values change
            // while the records text stays the same, no piece is appended.
            if (objNewDataRow["ReportPunchRecords"].ToString() != objAttendanceLogs.ReportPunchRecords.ToString())
            {
                cmdSQL.Append("InDeviceId=" + objAttendanceLogs.PunchInDeviceId.ToString() + ",OutDeviceId=" + objAttendanceLogs.PunchOutDeviceId.ToString() + ",PunchDevicesName='" + objAttendanceLogs.PunchDevicesName + "',ReportPunchRecords='" + objAttendanceLogs.ReportPunchRecords + "',");
            }


            if (objNewDataRow["Status"].ToString() != objAttendanceLogs.Status.ToString())
            {
                cmdSQL.Append("Status='" + objAttendanceLogs.Status.ToString() + "',");
            }

            if (objNewDataRow["DeductedBreakDuration"].ToString() != objAttendanceLogs.DeductedBreakDuration.ToString())
            {
                // DeductedBreakDuration is written quoted and BreakHourDuration bare.
                // BreakHourDuration follows the deducted value and is never compared by itself.
                cmdSQL.Append("DeductedBreakDuration='" + objAttendanceLogs.DeductedBreakDuration.ToString() + "',BreakHourDuration=" + objAttendanceLogs.BreakHourDuration.ToString() + ",");
            }


            // The stored remark has each single quote doubled before it is compared. For example,
            // O'Neil becomes O''Neil. The texts therefore match only when the new Remarks already
            // holds its quotes doubled, and that same text is then placed between quotes
            // unchanged.
            if (objNewDataRow["Remarks"].ToString().Replace("'", "''") != objAttendanceLogs.Remarks.ToString())
            {
                cmdSQL.Append("Remarks='" + objAttendanceLogs.Remarks.ToString() + "',");
            }

            // Both sides are turned into DateTime and formatted to the second as yyyy-MM-dd
            // HH:mm:ss. A difference only in milliseconds or in the source text's format is
            // therefore ignored. The value written, however, uses the object's default ToString().
            if (Convert.ToDateTime(objNewDataRow["OutTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss") != Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                cmdSQL.Append("OutTimeDateTime='" + objAttendanceLogs.OutTimeDateTime.ToString() + "',");
            }

            if (Convert.ToDateTime(objNewDataRow["InTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss") != Convert.ToDateTime(objAttendanceLogs.InTimeDateTime).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                cmdSQL.Append("InTimeDateTime='" + objAttendanceLogs.InTimeDateTime.ToString() + "',");
            }

            // The compliance-free columns, and OTProductionIncentive with them, are compared only
            // when this flag is set. When it is off, none of these columns can appear in the
            // result, whatever their values.
            if (App_IsCompianceFreeLoginAvailable)
            {
                if (objNewDataRow["ComplinFreeInTime"].ToString() != objAttendanceLogs.ComplinFreeInTime.ToString())
                {
                    cmdSQL.Append("ComplinFreeInTime='" + objAttendanceLogs.ComplinFreeInTime.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeTotalDurationInHHMM"].ToString() != objAttendanceLogs.ComplinFreeTotalDurationInHHMM.ToString())
                {
                    cmdSQL.Append("ComplinFreeTotalDurationInHHMM='" + objAttendanceLogs.ComplinFreeTotalDurationInHHMM.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeOutTime"].ToString() != objAttendanceLogs.ComplinFreeOutTime.ToString())
                {
                    cmdSQL.Append("ComplinFreeOutTime='" + objAttendanceLogs.ComplinFreeOutTime.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeDuration"].ToString() != objAttendanceLogs.ComplinFreeDuration.ToString())
                {
                    cmdSQL.Append("ComplinFreeDuration='" + objAttendanceLogs.ComplinFreeDuration.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeTotalDuration"].ToString() != objAttendanceLogs.ComplinFreeTotalDuration.ToString())
                {
                    cmdSQL.Append("ComplinFreeTotalDuration='" + objAttendanceLogs.ComplinFreeTotalDuration.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeLateBy"].ToString() != objAttendanceLogs.ComplinFreeLateBy.ToString())
                {
                    cmdSQL.Append("ComplinFreeLateBy='" + objAttendanceLogs.ComplinFreeLateBy.ToString() + "',");
                }

                if (objNewDataRow["WeeklyOff_ComplianceFree"].ToString() != objAttendanceLogs.WeeklyOff_ComplianceFree.ToString())
                {
                    cmdSQL.Append("WeeklyOff_ComplianceFree='" + objAttendanceLogs.WeeklyOff_ComplianceFree.ToString() + "',");
                }

                if (objNewDataRow["Holiday_ComplianceFree"].ToString() != objAttendanceLogs.Holiday_ComplianceFree.ToString())
                {
                    cmdSQL.Append("Holiday_ComplianceFree='" + objAttendanceLogs.Holiday_ComplianceFree.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeEarlyBy"].ToString() != objAttendanceLogs.ComplinFreeEarlyBy.ToString())
                {
                    cmdSQL.Append("ComplinFreeEarlyBy='" + objAttendanceLogs.ComplinFreeEarlyBy.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreePunchDirections"].ToString() != objAttendanceLogs.ComplinFreePunchDirections.ToString())
                {
                    cmdSQL.Append("ComplinFreePunchDirections='" + objAttendanceLogs.ComplinFreePunchDirections.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreePunchRecords"].ToString() != objAttendanceLogs.ComplinFreePunchRecords.ToString())
                {
                    cmdSQL.Append("ComplinFreePunchRecords='" + objAttendanceLogs.ComplinFreePunchRecords.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeDetailedStatus"].ToString() != objAttendanceLogs.ComplinFreeDetailedStatus.ToString())
                {
                    cmdSQL.Append("ComplinFreeDetailedStatus='" + objAttendanceLogs.ComplinFreeDetailedStatus.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeStatus"].ToString() != objAttendanceLogs.ComplinFreeStatus.ToString())
                {
                    cmdSQL.Append("ComplinFreeStatus='" + objAttendanceLogs.ComplinFreeStatus.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeDetailedStatusCode"].ToString() != objAttendanceLogs.ComplinFreeDetailedStatusCode.ToString())
                {
                    cmdSQL.Append("ComplinFreeDetailedStatusCode='" + objAttendanceLogs.ComplinFreeDetailedStatusCode.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeStatusCode"].ToString() != objAttendanceLogs.ComplinFreeStatusCode.ToString())
                {
                    cmdSQL.Append("ComplinFreeStatusCode='" + objAttendanceLogs.ComplinFreeStatusCode.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeOverTime"].ToString() != objAttendanceLogs.ComplinFreeOverTime.ToString())
                {
                    cmdSQL.Append("ComplinFreeOverTime='" + objAttendanceLogs.ComplinFreeOverTime.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeOverTime2"].ToString() != objAttendanceLogs.ComplinFreeOverTime2.ToString())
                {
                    cmdSQL.Append("ComplinFreeOverTime2='" + objAttendanceLogs.ComplinFreeOverTime2.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeOverTime1"].ToString() != objAttendanceLogs.ComplinFreeOverTime1.ToString())
                {
                    cmdSQL.Append("ComplinFreeOverTime1='" + objAttendanceLogs.ComplinFreeOverTime1.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeDurationHHMM"].ToString() != objAttendanceLogs.ComplinFreeDurationHHMM.ToString())
                {
                    cmdSQL.Append("ComplinFreeDurationHHMM='" + objAttendanceLogs.ComplinFreeDurationHHMM.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeOverTimeHHMM"].ToString() != objAttendanceLogs.ComplinFreeOverTimeHHMM.ToString())
                {
                    cmdSQL.Append("ComplinFreeOverTimeHHMM='" + objAttendanceLogs.ComplinFreeOverTimeHHMM.ToString() + "',");
                }

                if (objNewDataRow["ComplinFreeOverTime3"].ToString() != objAttendanceLogs.ComplinFreeOverTime3.ToString())
                {
                    cmdSQL.Append("ComplinFreeOverTime3='" + objAttendanceLogs.ComplinFreeOverTime3.ToString() + "',");
                }

                if (objNewDataRow["ComplinLateGoingInHHMM"].ToString() != objAttendanceLogs.ComplinLateGoingInHHMM.ToString())
                {
                    cmdSQL.Append("ComplinLateGoingInHHMM='" + objAttendanceLogs.ComplinLateGoingInHHMM.ToString() + "',");
                }

                if (objNewDataRow["ComplinEarlyComingInHHMM"].ToString() != objAttendanceLogs.ComplinEarlyComingInHHMM.ToString())
                {
                    cmdSQL.Append("ComplinEarlyComingInHHMM='" + objAttendanceLogs.ComplinEarlyComingInHHMM.ToString() + "',");
                }

                if (objNewDataRow["ComplinReportPunchRecords"].ToString() != objAttendanceLogs.ComplinReportPunchRecords.ToString())
                {
                    cmdSQL.Append("ComplinReportPunchRecords='" + objAttendanceLogs.ComplinReportPunchRecords.ToString() + "',");
                }

                if (objNewDataRow["OTProductionIncentive"].ToString() != objAttendanceLogs.OTProductionIncentive.ToString())
                {
                    cmdSQL.Append("OTProductionIncentive='" + objAttendanceLogs.OTProductionIncentive.ToString() + "',");
                }

                // Only the row side is formatted as yyyy-MM-dd HH:mm:ss. The new side is compared
                // through its own ToString() text, so the two are equal only when that text has
                // the same layout.
                if (Convert.ToDateTime(objNewDataRow["ComplinFreeInTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss") != objAttendanceLogs.ComplinFreeInTimeDateTime.ToString())
                {
                    cmdSQL.Append("ComplinFreeInTimeDateTime='" + objAttendanceLogs.ComplinFreeInTimeDateTime.ToString() + "',");
                }

                if (Convert.ToDateTime(objNewDataRow["ComplinFreeOutTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss") != objAttendanceLogs.ComplinFreeOutTimeDateTime.ToString())
                {
                    cmdSQL.Append("ComplinFreeOutTimeDateTime='" + objAttendanceLogs.ComplinFreeOutTimeDateTime.ToString() + "',");
                }
            }

            // The clause is returned as built, including the trailing comma. The caller must place
            // it into its UPDATE statement and deal with that comma.
            return cmdSQL.ToString();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// This follows the standard pattern. Dispose() passes true, so the held objects are
        /// released. A call with false releases nothing, since these are managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The fields are disposed one after another in a fixed order. Each must be non-null at
            // this point: a null field throws a NullReferenceException, and every field after it
            // is left undisposed.
            if (disposing)
            {
                Master_CategoryDetails.Dispose();
                Master_DepartmentShiftDetails.Dispose();
                Master_ShiftRosterDetails.Dispose();
                Master_DeviceDetails.Dispose();
                Master_HolidayDetails.Dispose();
                Master_LeaveTypeDetails.Dispose();
                Master_MasterSettingsDetails.Dispose();
                Master_ShiftDetails.Dispose();
                Master_FlexibleShiftDetails.Dispose();
                Master_ShiftGroupDetails.Dispose();
                Master_ShiftRotationMasterShiftDetails.Dispose();
                Master_DailyLOPSettings.Dispose();
                objCustomizeStatusCodeDataTable.Dispose();
                Employee_DepartmentShiftDetails.Dispose();
                Local_DeviceLogsDetails.Dispose();
                Employee_EmployeeShift.Dispose();
                Employee_EmployeeLeaveDetails.Dispose();
                Employee_AttendanceLogsDetails.Dispose();
                Employee_AttendanceLogsDetailsForContinuousLate.Dispose();
                Employee_HolidayDetails.Dispose();
                Employee_EmployeeCompOffRequest.Dispose();
                Employee_EmployeeCompOffAutoGrant.Dispose();
                objAttCalculationPunchDataView.Dispose();
                objAttCalculationPunchForFlexishift.Dispose();//Added 08-May-2020 for Calculation
            }
        }
        public void Dispose()
        {
            // The held objects are released first. Finalization is then suppressed, because
            // nothing is left for a finalizer to clean up.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region++ Added 08-May-2020 for Calculation
        bool IsBreak1Punch_(DateTime PunchDate)
        {
            // A punch counts as break 1 when it falls from BeginTime minus PunchBeginDuration
            // minutes up to Break1BeginTime, both ends included. For example, with a 09:00 begin,
            // 60 minutes and a 13:00 break: 07:59 gives false, 08:00 gives true and 13:00 gives
            // true.
            if (PunchDate >= App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration) && PunchDate <= App_Shift_Break1BeginTime)
                return true;
            else
                return false;
        }
        bool IsBreak2Punch_(DateTime PunchDate)
        {
            // A punch counts as break 2 when it is strictly later than Break1BeginTime plus
            // Break1PunchEndAfter minutes. The shift end test accepts punches on either side of
            // EndTime. For example, with a 13:00 break and 30 minutes, 13:31 is true and 13:30 is
            // false. That means a punch between 13:00 and 13:30 (13:00 excluded) matches neither
            // break 1 nor break 2.
            if (PunchDate > App_Shift_Break1BeginTime.AddMinutes(App_Shift_Break1PunchEndAfter) && (PunchDate <= App_Shift_EndTime || PunchDate > App_Shift_EndTime))
                return true;
            else
                return false;
        }
        #endregion
    }
}
