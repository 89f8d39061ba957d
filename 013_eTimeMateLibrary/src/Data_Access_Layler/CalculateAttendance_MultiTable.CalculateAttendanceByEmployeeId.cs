/*
 * Builds one employee's attendance record for one date from raw device punches and saves it. For
 * an inactive, departed or not-yet-joined employee it deletes any stored record for that date and
 * stops. Otherwise it picks a punch window from Employee_DeviceLogsDetails, narrows it by shift
 * timings and category flags, and writes punch strings onto an AttendanceLogs object. It then
 * passes that object through helper steps that end in AddEditEmployeeAttendanceLogs. The steps
 * share state through instance fields: the App_Shift_* values that GetEmployeeShiftId fills, the
 * working view objAttCalculationPunchDataView, the flexi punch table and Local_DeviceLogsDetails.
 * Because of that shared state, the order of calls inside the method matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Expects objEmployeeDataRow, Employee_DeviceLogsDetails and
        /// Employee_AttendanceLogsDetails to be loaded for this employee beforehand. AttendanceDate
        /// is both parsed with Convert.ToDateTime and pasted into DataView filter text, so it must
        /// be a date-only string that both accept. EmployeeId must parse as an Int32, or
        /// Convert.ToInt32 throws.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            //Reset shift variables
            IsShiftCalculatedFromAutoShift = false;
            // The App_Shift_* fields live on the instance and are shared with the helper methods,
            // so each one is reset here. Any field the shift lookup does not set for this date
            // then holds midnight of AttendanceDate, zero, false or an empty string, rather than a
            // value left over from the previous employee or date.
            App_Shift_ShiftId = 3;
            App_Shift_BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1 = false;
            App_Shift_Break2 = false;
            App_Shift_Break1BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PunchEndDuration = 0;
            App_Global_IsMarkedAsLOP = false;
            App_Shift_PunchBeginDuration = 0;
            App_Shift_ShiftDuration = 0;
            App_Shift_Break1Duration = 0;
            App_Shift_FlexiShiftBreakDuration = 0;
            App_Shift_Break2Duration = 0;
            App_Shift_IsPunchBeginDuration = false;
            App_Shift_IsPunchEndDuration = false;
            App_Shift_IsGraceTimeApplicable = false;
            App_Shift_GraceTime = 0;
            App_Shift_IsPartialDay = false;
            App_Shift_IsPartialDayApplicable = false;
            App_Shift_PartialDay = "";
            App_Shift_HalfDayDays = "";
            App_Shift_IsPartialDay2Applicable = false;
            App_Shift_PartialDay2 = "";
            App_Shift_HalfDay2Days = "";
            App_Shift_PartialDayBeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PartialDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsEndOnNextDay = false;
            App_Shift_IsMarkHalfDayTime = false;
            App_Shift_IsMarkHalfEarlyBy = false;
            App_Shift_MarkHalfDayTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_MarkHalfEarlyTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsFoundFromAutoShift = false;
            App_Shift_HalfDayGraceTime = 0;
            // "Static" is the default schedule type. It changes to "Flexible" only when the
            // category has a flexi shift id, and later steps branch on this exact string.
            App_Shift_ShiftScheduleType = "Static";
            #region Break1
            App_Shift_Break1PunchBeginBefore = 0;
            App_Shift_Break1PunchEndAfter = 0;
            App_Shift_MinBreak1Duration = 0;
            #endregion


            App_Shift_IsFlexiShiftEndNextDay = false;

            //Create Information for AttendanceLogs Record
            AttendanceLogs objAttendacneLogs = new AttendanceLogs();
            // The record starts with shift id 3 and zero adjustments. Later helpers fill in times,
            // durations and status before it is saved.
            objAttendacneLogs.AttendanceDate = AttendanceDate;
            objAttendacneLogs.EmployeeId = Convert.ToInt32(EmployeeId);
            objAttendacneLogs.ShiftId = 3;
            objAttendacneLogs.LateByAdjustment = 0;
            objAttendacneLogs.EarlyByAdjustment = 0;
            objAttendacneLogs.LateComEarlygoingAdjustment = 0;

            //Get Employee info
            DataRow objEmployeeInfo = objEmployeeDataRow;
            // The inactive, left and not-yet-joined checks run for every employee row. The left
            // and joined tests apply only when DOR and DOJ have values.
            if (objEmployeeInfo != null)
            {
                // DOR and DOJ are compared as full DateTime values against midnight of
                // AttendanceDate. A DOR falling on that day still counts as active, while any DOJ
                // later than that midnight counts as not yet joined. A RecordStatus of 0 always
                // stops the calculation.
                if (Convert.ToInt32(objEmployeeInfo["RecordStatus"]) == 0 || (objEmployeeInfo["DOR"] != DBNull.Value && Convert.ToDateTime(objEmployeeInfo["DOR"]) < Convert.ToDateTime(AttendanceDate)) || (objEmployeeInfo["DOJ"] != DBNull.Value && Convert.ToDateTime(objEmployeeInfo["DOJ"]) > Convert.ToDateTime(AttendanceDate)))
                {
                    // The stored record is looked up by date alone. When one exists, it is deleted
                    // from AttendanceLogs and from the month table, so no attendance remains for a
                    // day the employee should not have. Without a stored record nothing is
                    // deleted, and the method still returns.
                    DataRow objAttendanceDate = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendacneLogs.AttendanceDate + "'").FirstOrDefault();
                    long AttendanceLogId = 0;
                    if (objAttendanceDate != null)
                    {
                        AttendanceLogId = Convert.ToInt64(objAttendanceDate["AttendanceLogId"]);
                        string strDelete = "Delete from AttendanceLogs where AttendanceLogId=" + AttendanceLogId.ToString();
                        this.eTime_ExecuteNonQuery(strDelete, "");
                        //Multi Table Concept--------
                        try
                        {
                            // The month table name joins the month without a leading zero and the
                            // four-digit year, so a March date gives AttendanceLogs_3_ followed by
                            // the year. Any exception from this second delete is caught and
                            // ignored, so the method returns normally either way.
                            string AttendanceLogs_TableName = "AttendanceLogs_" + Convert.ToDateTime(objAttendacneLogs.AttendanceDate).ToString("M_yyyy");
                            strDelete = "Delete from " + AttendanceLogs_TableName + " where AttendanceLogId=" + AttendanceLogId.ToString();
                            this.eTime_ExecuteNonQuery(strDelete, "");
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // Returning here skips all calculation and saving for this date.
                    return;
                }
            }

            //Get Employee Punch Data
            if (App_Category_FlexiShiftId > 0) //If FlexiShift FlexiplePunch applicable  
            {
                App_Shift_ShiftScheduleType = "Flexible";
            }

            // The first window holds punches stamped from midnight up to 23:59 of AttendanceDate,
            // earliest first. IsHoliday, IsWeeklyOff and IsOnSpecialOff run against this view
            // before device ids 1 and 3 are filtered out on the next line, so they still see those
            // rows. Every later window rebuild repeats that device exclusion.
            this.objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + AttendanceDate + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
            objAttCalculationPunchDataView.AllowDelete = true;
            IsHoliday(objAttendacneLogs);
            IsWeeklyOff(objAttendacneLogs);
            IsOnSpecialOff(objAttendacneLogs);

            //Exclude out of range punch
            this.objAttCalculationPunchDataView = new DataView(this.objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

            // This call must come before the window logic below, because every later filter reads
            // the App_Shift_* begin, end and duration values it leaves behind. IsOnLeave follows
            // with the shift already known.
            GetEmployeeShiftId(objAttendacneLogs);

            IsOnLeave(objAttendacneLogs);
            // A static schedule never uses the flexi next-day rule, so the flag is cleared. The
            // next-day branch below then depends only on App_Shift_IsEndOnNextDay.
            if (App_Shift_ShiftScheduleType == "Static")
            {
                App_Shift_IsFlexiShiftEndNextDay = false;
            }
            if (!App_Shift_IsFlexiShiftEndNextDay)
            {
                if (App_Shift_IsEndOnNextDay)
                {
                    //Note: get yesterday shift and if yesterday shift endtime and moring shift endtime comes in IsEndOnNextDay then meed to consider today morning punch in current attendance date
                    var objPreviousDayDataRow = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendacneLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendacneLogs.EmployeeId).FirstOrDefault();
                    // Taken when the shift came from auto shift and yesterday's stored row has a
                    // begin time later than its end time, meaning yesterday's shift crossed
                    // midnight. In that case today's window must start after yesterday's shift
                    // end, so this morning's punches are not counted twice.
                    if (App_Shift_IsFoundFromAutoShift && objPreviousDayDataRow != null && objPreviousDayDataRow["BeginTime"] != DBNull.Value && objPreviousDayDataRow["EndTime"] != DBNull.Value && Convert.ToDateTime(objPreviousDayDataRow["Begintime"]) > Convert.ToDateTime(objPreviousDayDataRow["Endtime"]))
                    {
                        ///--------------------------Yesterday Shift OutPunch to Today Shift OutTime-----------------


                        if (objPreviousDayDataRow["OutTime"] != DBNull.Value)
                        {
                            string PreviousDayShiftOutTime = objPreviousDayDataRow["OutTime"].ToString();
                            string PreviousDayShiftInTime = objPreviousDayDataRow["InTime"].ToString();
                            // Yesterday's shift can differ from today's, so its own punch end
                            // duration is looked up by its shift id instead of reusing today's
                            // App_Shift_PunchEndDuration.
                            int yesterdayShiftId = Convert.ToInt32(objPreviousDayDataRow["ShiftId"]);
                            ShiftDAL objShiftDAL = new ShiftDAL(null, null);
                            int shiftPunchEndDuration = objShiftDAL.GetPunchEndDurationByShiftId(yesterdayShiftId);
                            // The window starts at yesterday's end time plus that shift's punch
                            // end duration, placed on today's date, plus the minimum gap between
                            // punches, and it runs to 23:59 tomorrow. Example: end 06:00, duration
                            // 60 and gap 5 keep punches after 07:05 today. When yesterday has no
                            // OutTime, the earlier same-day view stays.
                            string PreviousDayShiftEndTime = Convert.ToDateTime(objPreviousDayDataRow["EndTime"]).AddMinutes(shiftPunchEndDuration).ToString("HH:mm");

                            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate > '" + Convert.ToDateTime(objAttendacneLogs.AttendanceDate + " " + PreviousDayShiftEndTime).AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttendacneLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);

                        }
                    }
                    else
                    {
                        // Without a crossing yesterday, the window runs from midnight today to the
                        // shift end plus its punch end duration. For a next-day shift, that
                        // reaches into tomorrow morning.
                        objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                    }
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                }
            }

            // With check-till-last-out on, the window becomes shift begin minus the punch begin
            // duration through shift end plus the punch end duration. This replaces any window
            // chosen above.
            if (App_Category_IsCheckTillLastOut)
            {
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration)).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                //Code to block already calculted out time OT ignore RL
                DataRow PreviousAtt = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendacneLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendacneLogs.EmployeeId).FirstOrDefault();
                // This applies only when yesterday's row has a begin, an end and a real out time,
                // where "00:00" counts as none. The "(SE)" marker is stripped before OutTime is
                // joined to yesterday's AttendanceDate, and punches up to one minute after that
                // moment are dropped. For example, "07:30(SE)" keeps punches after 07:31:00 of
                // that date.
                if (PreviousAtt != null && PreviousAtt["BeginTime"] != DBNull.Value && PreviousAtt["EndTime"] != DBNull.Value && PreviousAtt["OutTime"] != DBNull.Value && PreviousAtt["OutTime"].ToString() != "00:00")
                {
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate > '" + Convert.ToDateTime(Convert.ToDateTime(PreviousAtt["AttendanceDate"]).ToString("yyyy-MM-dd") + " " + PreviousAtt["OutTime"].ToString().Replace("(SE)", "")).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                }
            }
            //Calculation of PartialDay

            isAttPartialDay(objAttendacneLogs);

            // These strings collect comma-terminated entries, one per punch. When the view has no
            // punches they stay empty and the record fields they feed are not set here.
            string strPunchRecords = "";
            string PunchDirections = "";
            string PunchDevicesName = "";
            string strReportPunch = "";
            //For flexishift calculation
            objAttCalculationPunchForFlexishift = new DataTable();
            if (objAttCalculationPunchDataView.Count > 0)
            {
                foreach (DataRowView drView in objAttCalculationPunchDataView)
                {
                    PunchDirections = PunchDirections + drView["AttDirection"].ToString().Trim() + ",";
                    PunchDevicesName = PunchDevicesName + drView["DeviceSName"].ToString() + ",";

                    // Each report entry is the time, then the direction in parentheses, then a
                    // suffix: "ME" for device 5, "OD" for device 2, nothing otherwise. For
                    // example, a device 5 in punch at 09:02:10 becomes "09:02:10(in)ME,".
                    strReportPunch = strReportPunch + Convert.ToDateTime(drView["LogDate"]).ToString("HH:mm:ss(") + drView["AttDirection"].ToString().Trim() + ")" + (drView["DeviceId"].ToString() == "5" ? "ME" : drView["DeviceId"].ToString() == "2" ? "OD" : "") + ",";
                }
                objAttendacneLogs.PunchDirections = PunchDirections;
                objAttendacneLogs.PunchDevicesName = PunchDevicesName;

                objAttendacneLogs.ReportPunchRecords = strReportPunch;

                // The flexi table is copied here, before near-duplicate punches are removed below,
                // so the flexi calculation sees every punch in the window.
                objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchDataView.ToTable()).ToTable();
                if (App_Shift_IsFlexiShiftEndNextDay)
                {
                    // For a flexi shift ending the next day, the flexi table instead spans
                    // midnight today through the next-day end time plus one day, again without
                    // devices 1 and 3.
                    objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                    objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                }

                // Removes any punch that comes within App_MasterSettings_MinDiffBetweenTwoPunch
                // minutes of the previous kept punch, unless it is a mobile punch. After a delete,
                // i steps back so the next punch is compared with the same kept predecessor.
                // Example with a 2-minute gap and punches 09:00, 09:01, 09:02: 09:01 goes, then
                // 09:02 is 2 minutes after 09:00 and goes too.
                for (int i = 1; i < objAttCalculationPunchDataView.Count; i++)
                {
                    double TotalMinityDiff = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView[i]["LogDate"].ToString());
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= TotalMinityDiff)
                    {
                        int PrevDeviceId = Convert.ToInt16(objAttCalculationPunchDataView[i]["DeviceId"]);
                        if (PrevDeviceId != (int)DeviceTypes.Mobile_Punch)
                        {
                            objAttCalculationPunchDataView[i]["DeviceSName"].ToString();
                            string PrevPunchTime = Convert.ToDateTime(objAttCalculationPunchDataView[i]["LogDate"]).ToString("HH:mm:ss");
                            // The removed punch's time stays in the report string, but its
                            // direction marker is stripped.
                            strReportPunch = strReportPunch.Replace(PrevPunchTime + "(in)", PrevPunchTime);
                            strReportPunch = strReportPunch.Replace(PrevPunchTime + "(out)", PrevPunchTime);
                            strReportPunch = strReportPunch.Replace(PrevPunchTime + "()", PrevPunchTime);
                            objAttCalculationPunchDataView.Delete(i);
                            i--;
                        }
                    }
                }
                objAttendacneLogs.ReportPunchRecords = strReportPunch;

                //Extract LastOutPunch
                DateTime LastOutPunch = Convert.ToDateTime("1900-01-01");
                bool IsOutPunchFound = false;
                int punchIndex = 0;
                // Picks a cutoff punch and drops everything after it. The first device 5 out punch
                // wins. Failing that, the first punch marked out wins, with a blank direction on
                // the second punch treated as out. Failing both, the last punch is used. Example
                // without device 5: 09:00(in), 13:00(blank), 14:00(in), 18:00(out) cut off at
                // 13:00.
                if (App_Category_IsCheckTillLastOut && objAttCalculationPunchDataView.Count > 0)
                {
                    //find for biomatic out punch
                    var drBioOutPunch = objAttCalculationPunchDataView.ToTable().Select("DeviceId=5 and AttDirection='out'").FirstOrDefault();
                    // The copied table keeps the view's LogDate order, so FirstOrDefault above
                    // returned the earliest device 5 out punch.
                    if (drBioOutPunch != null)
                    {
                        LastOutPunch = Convert.ToDateTime(drBioOutPunch["LogDate"]);
                        IsOutPunchFound = true;
                    }
                    else //Not found bio out punch then consider biomatric(tick box) mobile or web
                    {
                        foreach (DataRowView drView in objAttCalculationPunchDataView)
                        {
                            int DeviceId2 = Convert.ToInt16(drView["DeviceId"]);
                            string AttDir2 = drView["AttDirection"].ToString();
                            // punchIndex counts the punches already passed, so index 1 is the
                            // second punch. Since the loop breaks at the first out, it only
                            // advances past punches not taken as out.
                            if (punchIndex == 1 && AttDir2 == "")
                            {
                                AttDir2 = "out";
                            }
                            if (AttDir2 == "out")
                            {
                                LastOutPunch = Convert.ToDateTime(drView["LogDate"]);
                                IsOutPunchFound = true;
                                break;
                            }

                            punchIndex++;
                        }
                    }
                    //Block not found out punch
                    if (!IsOutPunchFound)
                    {
                        LastOutPunch = Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]);
                    }
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate<='" + LastOutPunch.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                }

                //Extract EndOnNextday punch as today punch
                if (!App_Shift_IsFlexiShiftEndNextDay)
                {
                    if (App_Shift_IsEndOnNextDay)
                    {
                        // For a shift ending on the next day without check-till-last-out,
                        // LastOutPunch becomes the shift end plus the punch end duration.
                        if (!App_Category_IsCheckTillLastOut)
                        {
                            LastOutPunch = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);
                        }
                        Employee_DeviceLogsDetails.Select("LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + LastOutPunch.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                    }
                }


                // Static schedules get two more filters, which drop punches too early before shift
                // begin and too late after shift end. An emptied result becomes a table-less
                // DataView whose Count is 0, so the later Count checks fall through.
                if (App_Shift_ShiftScheduleType == "Static")
                {
                    //In-out Punch
                    if (App_Shift_IsPunchBeginDuration)
                    {
                        // Taking DateDiff as the minutes from its first time to its second, a
                        // punch is kept when it lies no more than App_Shift_PunchBeginDuration
                        // minutes before shift begin. Later punches give negative values and stay.
                        // Example: begin 09:00 with 60 minutes keeps 08:15 (45) and drops 07:30
                        // (90).
                        var punchBeginFilter = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_Shift_PunchBeginDuration);
                        if (punchBeginFilter.Count() > 0)
                        {
                            objAttCalculationPunchDataView = punchBeginFilter.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }
                    }
                    else
                    {
                        // Without a shift-level begin duration, the master setting applies when it
                        // is zero or more. A negative master value leaves the early side
                        // unfiltered.
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        {
                            var punchBeginFilter = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_MasterSettings_PunchBeginDuration);
                            if (punchBeginFilter.Count() > 0)
                            {
                                objAttCalculationPunchDataView = punchBeginFilter.CopyToDataTable().DefaultView;
                            }
                            else
                            {
                                objAttCalculationPunchDataView = new DataView();
                            }
                        }
                    }
                    // Without a shift-level end duration, the end allowance is derived as the gap
                    // from shift end to the next day's shift begin, minus the begin allowance. The
                    // begin allowance is the shift's value when non-zero, else the master's.
                    // Example: a 09:00 to 18:00 shift gives 900 minutes, and minus 60 that leaves
                    // 840, accepting punches up to 08:00 the next day.
                    if (!App_Shift_IsPunchEndDuration)
                    {
                        string s1 = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                        string s2 = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");
                        double D = CommonFunction.DateDiff(DateInterval.Minute, s1, s2);
                        int pbd = 0;
                        if (App_Shift_PunchBeginDuration != 0)
                        {
                            pbd = App_Shift_PunchBeginDuration;
                        }
                        else
                        {
                            pbd = App_MasterSettings_PunchBeginDuration;
                        }
                        App_Shift_PunchEndDuration = Convert.ToInt32(D) - pbd;
                    }
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // A punch is kept when it falls at most App_Shift_PunchEndDuration minutes
                        // after shift end. Earlier punches give negative values and stay.
                        var punchEndFilter = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime.ToString(), objDataRow["LogDate"].ToString()) <= App_Shift_PunchEndDuration);
                        if (punchEndFilter.Count() > 0)
                        {
                            objAttCalculationPunchDataView = punchEndFilter.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }
                    }
                }

                //Update ReportPunchRecords
                strReportPunch = "";
                // The report string is rebuilt from the filtered view, replacing the earlier one,
                // so punches dropped above no longer appear in it. Devices 5 and 2 keep their
                // fixed suffixes. Other devices get their short name from Master_DeviceDetails
                // only when App_MasterSettings_IsSDNameInPRecords is on.
                foreach (DataRowView drView in objAttCalculationPunchDataView)
                {
                    string DeviceId = drView["DeviceId"].ToString();
                    string DeviceName = "";
                    if (App_MasterSettings_IsSDNameInPRecords)
                    {
                        var dr = Master_DeviceDetails.Select("DeviceId=" + DeviceId).FirstOrDefault();
                        if (dr != null)
                        {
                            DeviceName = dr["DeviceSName"].ToString();
                        }
                    }
                    strReportPunch = strReportPunch + Convert.ToDateTime(drView["LogDate"]).ToString("HH:mm:ss(") + drView["AttDirection"].ToString().Trim() + ")" + (drView["DeviceId"].ToString() == "5" ? "ME" : drView["DeviceId"].ToString() == "2" ? "OD" : DeviceName) + ",";
                }
                objAttendacneLogs.ReportPunchRecords = strReportPunch;

                //Check Early Coming Punch and Remove it 
                if (!App_Category_IsConsiderEarlyComingPunch)
                {
                    // When early punches are not counted, every punch before shift begin is
                    // removed. If any existed, one synthetic in punch at exactly shift begin
                    // replaces them, carrying the device id and name of the latest early punch.
                    // Example: begin 09:00 with 08:40(in) and 18:05(out) leaves 09:00(in) and
                    // 18:05(out).
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        bool IsEarlyPuchFound = false;
                        int EDeviceId = 0;
                        string EDeviceSName = "";
                        var EarlyComingFilter = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) < App_Shift_BeginTime);
                        if (EarlyComingFilter.Count() > 0)
                        {
                            IsEarlyPuchFound = true;
                            EDeviceId = Convert.ToInt32(EarlyComingFilter.Last()["DeviceId"]);
                            EDeviceSName = Convert.ToString(EarlyComingFilter.Last()["DeviceSName"]);
                        }
                        //Get correct punch for the day
                        var GetCorrectPunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_BeginTime);
                        if (GetCorrectPunch.Count() > 0)
                        {
                            objAttCalculationPunchDataView = GetCorrectPunch.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }

                        if (IsEarlyPuchFound)
                        {
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                // When nothing at or after shift begin remains, there is no table
                                // to add to. A new table with the twelve punch columns is built to
                                // hold the synthetic punch alone.
                                DataTable newPunchRow = new DataTable();
                                newPunchRow.Columns.Add("DeviceLogId", typeof(System.Int16));
                                newPunchRow.Columns.Add("DownloadDate", typeof(DateTime));
                                newPunchRow.Columns.Add("UserId", typeof(string));
                                newPunchRow.Columns.Add("LogDate", typeof(DateTime));
                                newPunchRow.Columns.Add("Direction", typeof(string));
                                newPunchRow.Columns.Add("AlternateAttDirection", typeof(string));
                                newPunchRow.Columns.Add("AttDirection", typeof(string));
                                newPunchRow.Columns.Add("StatusCode", typeof(string));
                                newPunchRow.Columns.Add("WorkCode", typeof(string));
                                newPunchRow.Columns.Add("DeviceSName", typeof(string));
                                newPunchRow.Columns.Add("DeviceId", typeof(System.Int16));
                                newPunchRow.Columns.Add("SerialNumber", typeof(string));
                                newPunchRow.Rows.Add(1, DateTime.Now, objEmployeeDataRow["EmployeeCodeInDevice"].ToString(), App_Shift_BeginTime, "in", "in", "in", "0", "0", EDeviceSName, EDeviceId, "");
                                //create dataview with add blank row
                                objAttCalculationPunchDataView = new DataView(newPunchRow);
                            }
                            else
                            {
                                // AddNew appends to the view's table, so the synthetic punch sits
                                // last until the view is re-sorted by LogDate below. Columns are
                                // set by position 0 to 11, which relies on the punch table having
                                // the same column order as the table built above.
                                DataRowView newRow = objAttCalculationPunchDataView.AddNew();
                                newRow[0] = 1;
                                newRow[1] = DateTime.Now;
                                newRow[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                                newRow[3] = App_Shift_BeginTime;
                                newRow[4] = "in";
                                newRow[5] = "in";
                                newRow[6] = "in";
                                newRow[7] = "0";
                                newRow[8] = "0";
                                newRow[9] = EDeviceSName;
                                newRow[10] = EDeviceId;
                                newRow[11] = "";
                                newRow.EndEdit();
                                // This one-entry list is replaced when the punch list is rebuilt
                                // from the view further down, because the view now has rows.
                                objAttendacneLogs.AttCalculationPunch = new List<DateTime>();
                                objAttendacneLogs.AttCalculationPunch.Add(App_Shift_BeginTime);
                            }
                        }
                    }
                }

                //Check LateGoing Punch and Remove it
                if (!App_Category_IsConsiderLateGoingPunch)
                {
                    // This mirrors the early-coming step. Punches after shift end are removed, and
                    // if any existed, one synthetic out punch at exactly shift end is added with
                    // the device id and name of the latest late punch. Example: end 18:00 with
                    // 09:00(in) and 18:40(out) leaves 09:00(in) and 18:00(out).
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        bool IsMissedPuchFound = false;
                        int EDeviceId = 0;
                        string EDeviceSName = "";
                        var LateGoingFilter = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) > App_Shift_EndTime);
                        if (LateGoingFilter.Count() > 0)
                        {
                            IsMissedPuchFound = true;
                            EDeviceId = Convert.ToInt32(LateGoingFilter.Last()["DeviceId"]);
                            EDeviceSName = Convert.ToString(LateGoingFilter.Last()["DeviceSName"]);
                        }
                        //Get correct punch for the day
                        var GetCorrectPunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(objDataRow => Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_EndTime);
                        if (GetCorrectPunch.Count() > 0)
                        {
                            objAttCalculationPunchDataView = new DataView();
                            objAttCalculationPunchDataView = GetCorrectPunch.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }

                        if (IsMissedPuchFound)
                        {
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                DataTable newPunchRow = new DataTable();
                                newPunchRow.Columns.Add("DeviceLogId", typeof(System.Int16));
                                newPunchRow.Columns.Add("DownloadDate", typeof(DateTime));
                                newPunchRow.Columns.Add("UserId", typeof(string));
                                newPunchRow.Columns.Add("LogDate", typeof(DateTime));
                                newPunchRow.Columns.Add("Direction", typeof(string));
                                newPunchRow.Columns.Add("AlternateAttDirection", typeof(string));
                                newPunchRow.Columns.Add("AttDirection", typeof(string));
                                newPunchRow.Columns.Add("StatusCode", typeof(string));
                                newPunchRow.Columns.Add("WorkCode", typeof(string));
                                newPunchRow.Columns.Add("DeviceSName", typeof(string));
                                newPunchRow.Columns.Add("DeviceId", typeof(System.Int16));
                                newPunchRow.Columns.Add("SerialNumber", typeof(string));
                                newPunchRow.Rows.Add(1, DateTime.Now, objEmployeeDataRow["EmployeeCodeInDevice"].ToString(), App_Shift_EndTime, "out", "out", "out", "0", "0", EDeviceSName, EDeviceId, "");
                                //create dataview with add blank row
                                objAttCalculationPunchDataView = new DataView(newPunchRow);
                            }
                            else
                            {
                                DataRowView newRow = objAttCalculationPunchDataView.AddNew();
                                newRow.BeginEdit();
                                newRow[0] = 1;
                                newRow[1] = DateTime.Now;
                                newRow[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                                newRow[3] = App_Shift_EndTime;
                                newRow[4] = "out";
                                newRow[5] = "out";
                                newRow[6] = "out";
                                newRow[7] = "0";
                                newRow[8] = "0";
                                newRow[9] = EDeviceSName;
                                newRow[10] = EDeviceId;
                                newRow[11] = "";
                                newRow.EndEdit();
                                objAttendacneLogs.AttCalculationPunch = new List<DateTime>();
                                objAttendacneLogs.AttCalculationPunch.Add(App_Shift_EndTime);
                            }
                        }
                    }
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // Sorting puts any appended synthetic punch back into time order before
                    // directions are assigned by position.
                    objAttCalculationPunchDataView.Sort = "LogDate";
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                    // Blank directions are filled by position among the rows from the devices
                    // listed in DeviceIds: even positions become in, odd positions become out. The
                    // report string gets the same marker. Positions count every selected row, not
                    // only blank ones, so 09:00(in), 13:00(), 14:00(), 18:00() become in, out, in,
                    // out. The edited rows belong to Local_DeviceLogsDetails, which then becomes
                    // the working view.
                    DataRow[] drUpdatedDeviceLogs = Local_DeviceLogsDetails.Select("DeviceId in(" + DeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (int i = 0; i < drUpdatedDeviceLogs.Length; i++)
                    {
                        DataRow dr1 = drUpdatedDeviceLogs[i];
                        if (string.IsNullOrWhiteSpace(dr1["AttDirection"].ToString()))
                        {
                            dr1.BeginEdit();
                            if (i % 2 == 0)
                            {
                                dr1["AttDirection"] = "in";
                                objAttendacneLogs.ReportPunchRecords = objAttendacneLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dr1["LogDate"]).ToString("HH:mm:ss") + "()", (Convert.ToDateTime(dr1["LogDate"]).ToString("HH:mm:ss") + "(in)"));
                            }
                            else
                            {
                                dr1["AttDirection"] = "out";
                                objAttendacneLogs.ReportPunchRecords = objAttendacneLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dr1["LogDate"]).ToString("HH:mm:ss") + "()", (Convert.ToDateTime(dr1["LogDate"]).ToString("HH:mm:ss") + "(out)"));
                            }
                            dr1.EndEdit();
                        }
                    }
                    objAttCalculationPunchDataView = Local_DeviceLogsDetails.AsDataView();
                }
                PunchDirections = "";
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView drView in objAttCalculationPunchDataView)
                    {
                        PunchDirections = PunchDirections + drView["AttDirection"].ToString().Trim() + ",";
                    }
                    objAttendacneLogs.PunchDirections = PunchDirections;
                }

                //find missedpunch ("")
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // A last punch still marked in flags a missed out punch.
                    int cnt = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[cnt]["AttDirection"]).Equals("in"))
                    {
                        objAttendacneLogs.MissedOutPunch = 1;
                    }
                }

                //Neglect Last In Punch
                if (App_Category_IsNeglectLastInPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    // This runs after the missed-out flag, so MissedOutPunch stays 1 even when the
                    // trailing in punch is removed here.
                    int cnt = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[cnt]["AttDirection"]).Equals("in"))
                    {
                        objAttCalculationPunchDataView.Delete(cnt);
                    }
                }

                //Get PunchRecords
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView drView in objAttCalculationPunchDataView)
                    {
                        // PunchRecords holds time and direction only, without the device suffix
                        // that ReportPunchRecords carries, for example
                        // "09:00:00(in),18:00:00(out),".
                        strPunchRecords = strPunchRecords + Convert.ToDateTime(drView["LogDate"]).ToString("HH:mm:ss(") + drView["AttDirection"].ToString().Trim() + ")" + ",";
                    }
                    objAttendacneLogs.PunchRecords = strPunchRecords;
                }

                //Update List of Punches
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // AttCalculationPunch holds the final punch times in view order. The
                    // work-duration step reads it.
                    objAttendacneLogs.AttCalculationPunch = new List<DateTime>();
                    foreach (DataRowView dv in objAttCalculationPunchDataView)
                    {
                        objAttendacneLogs.AttCalculationPunch.Add(Convert.ToDateTime(dv["LogDate"]));
                    }
                }

                //Consider first in and last out only
                if (App_Category_IsConsiderFirstAndLastPunch && objAttendacneLogs.AttCalculationPunch != null && objAttendacneLogs.AttCalculationPunch.Count > 1)
                {
                    // Keeps only the first and last punch, both in the list and in the view. The
                    // view's middle rows are deleted one at a time. Example: 09:00, 13:00, 14:00,
                    // 18:00 reduce to 09:00 and 18:00.
                    List<DateTime> FirstAndLastPunch = new List<DateTime>();
                    FirstAndLastPunch.Add(objAttendacneLogs.AttCalculationPunch[0]);
                    FirstAndLastPunch.Add(objAttendacneLogs.AttCalculationPunch[objAttendacneLogs.AttCalculationPunch.Count - 1]);
                    objAttendacneLogs.AttCalculationPunch = new List<DateTime>();
                    objAttendacneLogs.AttCalculationPunch = FirstAndLastPunch;

                    while (objAttCalculationPunchDataView.Count > 2)
                    {
                        objAttCalculationPunchDataView.Delete(1);
                    }
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttendacneLogs);
                }

                // Work duration needs at least two punches, so with a single punch this step is
                // skipped.
                if (objAttendacneLogs.AttCalculationPunch != null && objAttendacneLogs.AttCalculationPunch.Count > 1)
                {
                    GetEmployeeWorkDuration(objAttendacneLogs);
                }

                // With no in punch in PunchRecords and missed-punch status off, the record is
                // reset to no attendance. InTime becomes "00:00", the in-device becomes 3, and
                // duration, overtime and lateness are zeroed. A shift taken from auto shift falls
                // back to shift id 3.
                if (!(objAttendacneLogs.PunchRecords.Contains("in")) && !App_Category_SetMissedPunchStatus)
                {

                    if (IsShiftCalculatedFromAutoShift)
                    {
                        objAttendacneLogs.ShiftId = 3;
                    }
                    objAttendacneLogs.InDeviceId = 3;
                    objAttendacneLogs.InTime = "00:00";
                    objAttendacneLogs.Duration = 0;
                    objAttendacneLogs.OverTime = 0;
                    objAttendacneLogs.OverTimeE = 0;
                    objAttendacneLogs.LateBy = 0;
                    objAttendacneLogs.EarlyBy = 0;
                }
            }

            //Flexi shiht overrite
            {
                // This block sits outside the punch block, so it runs whether or not any punches
                // were found. Every date that passes the inactive check ends with a status and a
                // save.
                if (App_Category_FlexiShiftId > 0)
                {
                    DataRow FlexiShift = Master_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                    if (FlexiShift != null && Convert.ToBoolean(FlexiShift["IsFlexiShiftEndNextDay"])==true)
                    {

                        // A flexi shift marked to end the next day refetches the flexi table from
                        // the raw device logs. This happens even when the punch view was empty and
                        // the block above was skipped.
                        objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }
                }

                // The flexi table was reset to an empty table before the punch block.
                // CalculationforFlexiShift therefore runs only when punches were found today or
                // the next-day refetch found some.
                if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    CalculationforFlexiShift(objAttendacneLogs);
                }

                //Further proceed calculation of In time,OutTime,shift,Attstatus
                SetStatusAccordingEmployeeWorkDuration(objAttendacneLogs);
                // Status from work duration is set for every record. SetP1P2P3Status runs only
                // when the working view still holds punches after all the filtering above.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    SetP1P2P3Status(objAttendacneLogs);
                }
                //Add Data In AttendacneLogs Under Transaction 
                AddEditEmployeeAttendanceLogs(objAttendacneLogs);
            }
        }
    }
}
