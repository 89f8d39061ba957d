/*
 * Works out and saves one employee's attendance for one date. It resets the shared App_Shift_*
 * fields and builds a ProcessAttLogs record. The off-day, holiday, weekly-off, shift and leave
 * methods then fill that record and the shift fields. Next it takes the employee's punches from
 * Employee_DeviceLogsDetails into objAttCalculationPunchDataView, cuts them to the shift window,
 * can replace early or late punches with punches at the shift's begin or end, fills blank
 * directions and hands the list to the in/out and duration methods. A flexible-shift category then
 * runs its own calculation, and the comp-off, status and save steps close the day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{

    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {

        /// <summary>
        /// AttendanceDate is parsed with Convert.ToDateTime and also joined with " 00:00" before
        /// parsing, so it must hold a date with no time part. EmployeeId must parse as an int.
        /// CloudAccountName is only passed on to the leave, duration, comp-off, status and save
        /// calls.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string EmployeeCodeInDevice, string AttendanceDate, string CloudAccountName = "")
        {
            DateTime AttendanceDateDateTime = Convert.ToDateTime(AttendanceDate);
            // Set back to false on every call, because the missing-in-punch step near the end
            // reads it to decide whether the shift id is cleared.
            IsShiftCalculatedFromAutoShift = false;

            // The App_Shift_* values are instance fields shared with the other methods of this
            // partial class. Resetting them here keeps one employee's or date's shift from leaking
            // into the next call. Every time defaults to midnight of the attendance date and every
            // duration defaults to zero.
            App_Shift_ShiftId = App_Shift_NoShift;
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
            App_Global_IsMarkedAsLOPSinglePunch = false;
            App_Global_IsMarkedAsLOPLessWorkDuration = false;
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
            App_Shift_MarkQuarterDayTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_MarkThreeQuarterDayTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_MarkHalfEarlyTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsFoundFromAutoShift = false;
            App_Shift_HalfDayGraceTime = 0;
            // Starts as "Static" and becomes "Flexible" only when the category has a flexible
            // shift id. The punch window steps below branch on this string.
            App_Shift_ShiftScheduleType = "Static";
            App_Shift_ShiftCode = "";
            App_Shift_Break1PunchBeginBefore = 0;
            App_Shift_Break1PunchEndAfter = 0;
            App_Shift_MinBreak1Duration = 0;
            App_Shift_IsFlexiShiftEndNextDay = false;

            // The record starts as an absent day with no shift. The status and punch methods below
            // overwrite only the parts they find.
            eTimeMate_Library.ClassObj.ProcessAttLogs objclsProcLogs = new ClassObj.ProcessAttLogs();
            objclsProcLogs.ProcessAttDate = AttendanceDate;
            objclsProcLogs.EmployeeId = Convert.ToInt32(EmployeeId);
            objclsProcLogs.ShiftId = App_Shift_NoShift;
            objclsProcLogs.PunchInDeviceId = App_Device_AbsentDevice;
            objclsProcLogs.PunchOutDeviceId = App_Device_AbsentDevice;

            objclsProcLogs.LateByAdjustment = 0;
            objclsProcLogs.EarlyByAdjustment = 0;

            objclsProcLogs.LateComEarlygoingAdjustment = 0;

            // A year of 1900 marks "no time" throughout this method, as the Year != 1900 test on
            // the previous day's out time shows.
            objclsProcLogs.InTimeDateTime = "1900-01-01 00:00:00";
            objclsProcLogs.OutTimeDateTime = "1900-01-01 00:00:00";
            objclsProcLogs.InTimeTemptature = "";
            objclsProcLogs.OutTimeTemptature = "";
            objclsProcLogs.AttendanceDate = AttendanceDateDateTime;

            AutoShift_FirstPunch = Convert.ToDateTime("1900-01-01");
            OutDoor_FirstPunch = Convert.ToDateTime("1900-01-01");
            // An empty view means the punch steps further down are skipped, unless one of the
            // shift branches below refills it.
            objAttCalculationPunchDataView = new DataView();

            DateTime PreviousDayInTimeDateTime = Convert.ToDateTime("1900-01-01");
            DateTime PreviousDayOutTimeDateTime = Convert.ToDateTime("1900-01-01");

            // The previous day's row may be missing, or its times may be DBNull. Both cases fall
            // back to the 1900 sentinel.
            if (objPreviousDateAttendanceLogRow != null)
            {
                PreviousDayInTimeDateTime = objPreviousDateAttendanceLogRow["InTimeDateTime"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objPreviousDateAttendanceLogRow["InTimeDateTime"]);
                PreviousDayOutTimeDateTime = objPreviousDateAttendanceLogRow["OutTimeDateTime"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objPreviousDateAttendanceLogRow["OutTimeDateTime"]);
            }

            // Moves the previous day's out time later by the minimum gap between punches before it
            // goes to GetEmployeeShiftId. For example, an out time of 18:05 with a gap of 5
            // becomes 18:10. A sentinel out time and a gap of zero are left alone.
            if (PreviousDayOutTimeDateTime.Year != 1900 && App_MasterSettings_MinDiffBetweenTwoPunch > 0)
            {
                PreviousDayOutTimeDateTime = PreviousDayOutTimeDateTime.AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch);
            }

            if (App_Category_FlexiShiftId > 0)
                App_Shift_ShiftScheduleType = "Flexible";

            // These status checks run before GetEmployeeShiftId, and leave is checked after it,
            // each writing into objclsProcLogs. Everything after this point reads the shift begin
            // and end these calls leave in the App_Shift_* fields.
            IsOnSpecialOff(objclsProcLogs);
            IsHoliday(objclsProcLogs);
            IsWeeklyOff(objclsProcLogs);

            if (App_IsCompianceFreeLoginAvailable)
            {
                IsWeeklyOff_ComplianceFree(objclsProcLogs);
            }
            GetEmployeeShiftId(objclsProcLogs, AttendanceDateDateTime, PreviousDayInTimeDateTime, PreviousDayOutTimeDateTime);
            IsOnLeave(objclsProcLogs, CloudAccountName);

            // Whatever the status calls set, a static schedule never keeps the next-day flexi
            // flag.
            if (App_Shift_ShiftScheduleType == "Static")
            {
                App_Shift_IsFlexiShiftEndNextDay = false;
            }

            // Punches are gathered here only for a non-flexible category with a real shift id
            // other than 3. In every other case the view stays empty from the reset above.
            if (App_Category_FlexiShiftId == 0 && (App_Shift_ShiftId > 0) && App_Shift_ShiftId != 3)
            {
                // In check-till-last-out mode, the punches are rebuilt only when at least one log
                // lies at or before the shift begin. With no such log the view stays empty and no
                // punch is counted.
                if (App_Category_IsCheckTillLastOut)
                {
                    DataRow drPunch = Employee_DeviceLogsDetails.FirstOrDefault(q => q.Field<DateTime>("LogDate") <= App_Shift_BeginTime);
                    if (drPunch != null)
                    {
                        DataTable dttt = Employee_DeviceLogsDetails.Where(q => q.Field<DateTime>("LogDate") >= App_Shift_BeginTime)
                            .OrderBy(q => q.Field<DateTime>("LogDate")).ToList().CopyToDataTableOrEmpty(Master_DeviceLogsDetails);
                        objAttCalculationPunchDataView = new DataView(dttt);
                        DeletePunchesMinDifferenceBetween2Punches();
                        // With more than two punches left, only those up to the second one's time
                        // are kept. For example, 09:02, 13:00 and 18:10 become 09:02 and 13:00.
                        if (objAttCalculationPunchDataView.Count > 2)
                        {
                            DateTime LogDate = Convert.ToDateTime(objAttCalculationPunchDataView[1]["LogDate"]);
                            var EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") <= LogDate);

                            if (EmployeePunch.Count() > 0)
                            {
                                objAttCalculationPunchDataView = EmployeePunch.CopyToDataTable().DefaultView;
                            }
                            else
                            {
                                objAttCalculationPunchDataView = new DataView();
                            }
                            objAttCalculationPunchDataView.AllowDelete = true;
                        }

                        // A leading "out" punch is dropped first. The next check then looks at the
                        // row that is now second, and drops it if it is an "in".
                        if (objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 0 && objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "out")
                        {
                            objAttCalculationPunchDataView.Delete(0);
                        }

                        if (objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 1 && objAttCalculationPunchDataView[1]["AttDirection"].ToString() == "in")
                        {
                            objAttCalculationPunchDataView.Delete(1);
                        }
                    }
                }
                else
                {
                    // In the normal mode, a static shift takes the logs from its begin minus the
                    // begin allowance on (the static window below cuts their end), any other shift
                    // the logs inside its begin and end, sorted by time. Then punches that are too
                    // close together are removed.
                    DataTable dt = Employee_DeviceLogsDetails.Where(q => App_Shift_ShiftScheduleType == "Static" ? q.Field<DateTime>("LogDate") >= App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration)
                                    : q.Field<DateTime>("LogDate") >= App_Shift_BeginTime && q.Field<DateTime>("LogDate") <= App_Shift_EndTime)
                                    .OrderBy(q => q.Field<DateTime>("LogDate")).ToList().CopyToDataTableOrEmpty(Master_DeviceLogsDetails);
                    objAttCalculationPunchDataView = new DataView(dt);
                    objAttCalculationPunchDataView.AllowDelete = true;
                    DeletePunchesMinDifferenceBetween2Punches();
                }
            }

            isAttPartialDay(objclsProcLogs);

            // Replaced by a fresh empty table on every call. In the flexible path it is refilled
            // only when the flexi shift row is found.
            objAttCalculationPunchForFlexishift = new DataTable();

            if (objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 0)
            {
                // The allowance before the shift begin comes from the master settings, unless the
                // shift carries its own.
                int PunchBeginDuration = App_MasterSettings_PunchBeginDuration;
                if (App_Shift_IsPunchBeginDuration)
                {
                    PunchBeginDuration = App_Shift_PunchBeginDuration;
                }

                if (App_Shift_ShiftScheduleType == "Static")
                {
                    // This keeps only punches from begin minus PunchBeginDuration on; they are cut
                    // below at end plus PunchEndDuration, worked out there when the shift sets none.
                    // When no punch qualifies, the result is an empty view, not a null one.
                    var EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") >= App_Shift_BeginTime.AddMinutes(-PunchBeginDuration));
                    if (EmployeePunch.Count() > 0)
                    {
                        objAttCalculationPunchDataView = EmployeePunch.CopyToDataTable().DefaultView;
                    }
                    else
                    {
                        objAttCalculationPunchDataView = new DataView();
                    }

                    // When the shift sets no end allowance, one is derived from the gap to the
                    // next day's shift. By default the next begin is the same begin time one day
                    // later.
                    if (!App_Shift_IsPunchEndDuration)
                    {
                        string ShiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                        string NextDayShfitBeginTime = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");

                        // If an employee shift row covers the next day and is not marked
                        // non-usable, the next day's begin comes from that shift's BeginTime in
                        // Master_ShiftDetails.
                        var dr = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objclsProcLogs.ProcessAttDate).AddDays(1).ToString()
                                  + "' and ToDate>='" + Convert.ToDateTime(objclsProcLogs.ProcessAttDate).AddDays(1).ToString()
                                  + "'  and IsNonUsableShift=0").FirstOrDefault();

                        if (dr != null)
                        {
                            DataRow drShift = Master_ShiftDetails.Select("ShiftId=" + dr["ShiftId"].ToString()).FirstOrDefault();

                            if (drShift != null)
                            {
                                NextDayShfitBeginTime = Convert.ToDateTime(objclsProcLogs.ProcessAttDate).AddDays(1).ToString("yyyy-MM-dd") + " " + drShift["BeginTime"].ToString();
                            }
                        }
                        
                        // Example: the shift ends at 18:00 and the next begins at 09:00 the
                        // following day, a gap of 900 minutes. With a begin allowance of 60 the
                        // end allowance is 840, so punches before 08:00 the next day stay with
                        // this date.
                        double minut = CommonFunction.DateDiff(DateInterval.Minute, ShiftEndTime, NextDayShfitBeginTime);
                        App_Shift_PunchEndDuration = Convert.ToInt32(minut) - PunchBeginDuration;
                    }

                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // The punches are then kept from the shift begin minus the begin allowance
                        // up to the shift end plus the end allowance worked out above, that is up
                        // to where the next day's window starts. On a partial day isAttPartialDay
                        // has already put the partial times into the shift begin and end.
                        EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") >= App_Shift_BeginTime.AddMinutes(-PunchBeginDuration) && q.Field<DateTime>("LogDate") < App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration));
                        if (EmployeePunch.Count() > 0)
                        {
                            objAttCalculationPunchDataView = EmployeePunch.CopyToDataTable().DefaultView;
                        }
                        else
                        {
                            objAttCalculationPunchDataView = new DataView();
                        }
                    }
                }

                // When early-coming punches are not counted, every punch before the shift begin is
                // removed. If any existed, a single "in" punch at exactly the shift begin takes
                // their place.
                if (!App_Category_IsConsiderEarlyComingPunch && objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 0)
                {
                    bool IsFirstPunch = false;
                    int Devideid = 0;
                    string DeviceSName = "";

                    var EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") < App_Shift_BeginTime);

                    if (EmployeePunch.Count() > 0)
                    {
                        IsFirstPunch = true;
                        // The inserted punch borrows the device of the latest punch that was
                        // before the begin.
                        Devideid = Convert.ToInt32(EmployeePunch.Last()["DeviceId"]);
                        DeviceSName = Convert.ToString(EmployeePunch.Last()["DeviceSName"]);
                    }

                    EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") >= App_Shift_BeginTime);

                    if (EmployeePunch.Count() > 0)
                    {
                        objAttCalculationPunchDataView = EmployeePunch.CopyToDataTable().DefaultView;
                    }
                    else
                    {
                        objAttCalculationPunchDataView = new DataView();
                    }

                    if (IsFirstPunch)
                    {
                        // If every punch was early, the view is rebuilt from a one-row table with
                        // the log columns. It holds only the synthetic "in" at the shift begin,
                        // for example 09:00 when the punch was 08:40.
                        if (objAttCalculationPunchDataView.Count == 0)
                        {
                            DataTable dtInsert = new DataTable();
                            dtInsert.Columns.Add("DeviceLogId", typeof(short));
                            dtInsert.Columns.Add("DownloadDate", typeof(DateTime));
                            dtInsert.Columns.Add("UserId", typeof(string));
                            dtInsert.Columns.Add("LogDate", typeof(DateTime));
                            dtInsert.Columns.Add("Direction", typeof(string));
                            dtInsert.Columns.Add("AlternateAttDirection", typeof(string));
                            dtInsert.Columns.Add("AttDirection", typeof(string));
                            dtInsert.Columns.Add("StatusCode", typeof(string));
                            dtInsert.Columns.Add("WorkCode", typeof(string));
                            dtInsert.Columns.Add("DeviceSName", typeof(string));
                            dtInsert.Columns.Add("DeviceId", typeof(short));
                            dtInsert.Columns.Add("SerialNumber", typeof(string));
                            dtInsert.Columns.Add("AttenndanceMarkingType", typeof(string));
                            dtInsert.Columns.Add("Temperature", typeof(string));

                            dtInsert.Rows.Add(1, DateTime.Now, EmployeeCodeInDevice, App_Shift_BeginTime, "in", "in", "in", "0", "0", DeviceSName, Devideid, "", "");

                            objAttCalculationPunchDataView = new DataView(dtInsert);
                            dtInsert.Dispose();
                        }
                        else
                        {
                            // Values are written by column position, so this relies on the view's
                            // table having the same column order as the table built just above.
                            DataRowView drv = objAttCalculationPunchDataView.AddNew();
                            drv[0] = 1;
                            drv[1] = DateTime.Now;
                            drv[2] = EmployeeCodeInDevice;
                            drv[3] = App_Shift_BeginTime;
                            drv[4] = "in";
                            drv[5] = "in";
                            drv[6] = "in";
                            drv[7] = "0";
                            drv[8] = "0";
                            drv[9] = DeviceSName;
                            drv[10] = Devideid;
                            drv[11] = "";
                            drv[12] = "";
                            drv.EndEdit();
                            
                            objclsProcLogs.AttCalculationPunch = new List<DateTime>();
                            objclsProcLogs.AttCalculationPunch.Add(App_Shift_BeginTime);
                        }
                    }
                }

                // This mirrors the early-coming step for late going. Punches after the shift end
                // are removed and one "out" punch at exactly the shift end replaces them. For
                // example, with an end of 18:00, punches at 09:05 and 19:30 become 09:05 and
                // 18:00.
                if (!App_Category_IsConsiderLateGoingPunch && objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 0)
                {
                    bool IsLastPunch = false;
                    int Devideid = 0;
                    string DeviceSName = "";

                    var EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") > App_Shift_EndTime);

                    if (EmployeePunch.Count() > 0)
                    {
                        IsLastPunch = true;
                        // The "out" punch takes the device of the latest punch after the end.
                        Devideid = Convert.ToInt32(EmployeePunch.Last()["DeviceId"]);
                        DeviceSName = Convert.ToString(EmployeePunch.Last()["DeviceSName"]);
                    }

                    EmployeePunch = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where(q => q.Field<DateTime>("LogDate") <= App_Shift_EndTime);

                    if (EmployeePunch.Count() > 0)
                    {
                        objAttCalculationPunchDataView = new DataView();
                        objAttCalculationPunchDataView = EmployeePunch.CopyToDataTable().DefaultView;
                    }
                    else
                    {
                        objAttCalculationPunchDataView = new DataView();
                    }

                    if (IsLastPunch)
                    {
                        if (objAttCalculationPunchDataView.Count == 0)
                        {
                            DataTable dtInsert = new DataTable();
                            dtInsert.Columns.Add("DeviceLogId", typeof(short));
                            dtInsert.Columns.Add("DownloadDate", typeof(DateTime));
                            dtInsert.Columns.Add("UserId", typeof(string));
                            dtInsert.Columns.Add("LogDate", typeof(DateTime));
                            dtInsert.Columns.Add("Direction", typeof(string));
                            dtInsert.Columns.Add("AlternateAttDirection", typeof(string));
                            dtInsert.Columns.Add("AttDirection", typeof(string));
                            dtInsert.Columns.Add("StatusCode", typeof(string));
                            dtInsert.Columns.Add("WorkCode", typeof(string));
                            dtInsert.Columns.Add("DeviceSName", typeof(string));
                            dtInsert.Columns.Add("DeviceId", typeof(short));
                            dtInsert.Columns.Add("SerialNumber", typeof(string));
                            dtInsert.Columns.Add("AttenndanceMarkingType", typeof(string));
                            dtInsert.Columns.Add("Temperature", typeof(string));

                            dtInsert.Rows.Add(1, DateTime.Now, EmployeeCodeInDevice, App_Shift_EndTime, "out", "out", "out", "0", "0", DeviceSName, Devideid, "", "");

                            objAttCalculationPunchDataView = new DataView(dtInsert);
                            dtInsert.Dispose();
                        }
                        else
                        {
                            DataRowView drv = objAttCalculationPunchDataView.AddNew();
                            drv.BeginEdit();
                            drv[0] = 1;
                            drv[1] = DateTime.Now;
                            drv[2] = EmployeeCodeInDevice;
                            drv[3] = App_Shift_EndTime;
                            drv[4] = "out";
                            drv[5] = "out";
                            drv[6] = "out";
                            drv[7] = "0";
                            drv[8] = "0";
                            drv[9] = DeviceSName;
                            drv[10] = Devideid;
                            drv[11] = "";
                            drv[12] = "";
                            drv.EndEdit();

                            objclsProcLogs.AttCalculationPunch = new List<DateTime>();
                            objclsProcLogs.AttCalculationPunch.Add(App_Shift_EndTime);
                        }
                    }
                }

                // Sorting puts the added begin or end punch into time order with the real ones.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    objAttCalculationPunchDataView.Sort = "LogDate";
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // Only rows whose device is in DeviceIds take part in filling directions.
                    // ToTable keeps the sorted order, so positions follow time.
                    Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                    DataRow[] drs = Local_DeviceLogsDetails.Select("DeviceId in(" + DeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow dr = drs[i];
                        // Blank directions are filled by position among the selected rows, even
                        // indexes "in" and odd ones "out", counting rows that already have a
                        // direction. For example, three blank rows become in, out, in.
                        if (String.IsNullOrWhiteSpace(dr["AttDirection"].ToString()))
                        {
                            dr.BeginEdit();
                            if (i % 2 == 0)
                            {
                                dr["AttDirection"] = "in";
                            }
                            else
                            {
                                dr["AttDirection"] = "out";
                            }

                            dr.EndEdit();
                        }
                    }
                    objAttCalculationPunchDataView = Local_DeviceLogsDetails.AsDataView();
                }

                // This flag is set before the neglect-last-in step, so it stays set even when that
                // "in" punch is removed next.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    int LastIndex = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[LastIndex]["AttDirection"]).Equals("in"))
                    {
                        objclsProcLogs.MissedOutPunch = 1;
                    }
                }

                // At most one trailing "in" punch is removed.
                if (App_Category_IsNeglectLastInPunch)
                {
                    if (objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 0)
                    {
                        int LastIndex = objAttCalculationPunchDataView.Count - 1;
                        if (Convert.ToString(objAttCalculationPunchDataView[LastIndex]["AttDirection"]).Equals("in"))
                        {
                            objAttCalculationPunchDataView.Delete(LastIndex);
                        }
                    }
                }

                System.Text.StringBuilder sbPunchRecords = new System.Text.StringBuilder();
                System.Text.StringBuilder sbPunchDirections = new System.Text.StringBuilder();
                System.Text.StringBuilder sbPunchDevicesName = new System.Text.StringBuilder();
                System.Text.StringBuilder sbPunchesWith_PunchType = new System.Text.StringBuilder();

                // Each punch adds text to four strings. PunchRecords gets "HH:mm:ss(direction),"
                // and the report string adds the punch type after the bracket, for example
                // "09:00:00(in)OD,".
                foreach (DataRowView drv in objAttCalculationPunchDataView)
                {

                    int DeviceId = Convert.ToInt32(drv["DeviceId"]);
                    string PunchType = drv["AttenndanceMarkingType"] == DBNull.Value ? "" : drv["AttenndanceMarkingType"].ToString();
                    string PunchDevicesName = "";
                    // The name from the device dictionary is looked up only under this setting.
                    // Without it, the fallback punch type below is an empty string.
                    if (App_MasterSettings_IsSDNameInPRecords)
                    {
                        DataRow DR_DeviceDetails;
                        if (Master_DictionaryDeviceDetails.TryGetValue(DeviceId, out DR_DeviceDetails))
                        {
                            PunchDevicesName = DR_DeviceDetails["DeviceSName"].ToString();
                        }

                        sbPunchDevicesName.AppendLine(PunchDevicesName);
                    }

                    string _PunchType = "";
                    // Punches from MEDeviceId are labelled by their marking type. Devices 5 and 2
                    // get fixed labels, and any other device gets the looked-up device name.
                    if (drv["DeviceId"].ToString() == MEDeviceId.ToString() && PunchType == "AttRegularize")
                    {
                        _PunchType = "AttRegularize";
                    }
                    else if (drv["DeviceId"].ToString() == MEDeviceId.ToString() && PunchType == "Android")
                    {
                        _PunchType = "Android";
                    }
                    else if (drv["DeviceId"].ToString() == "5")
                    {
                        _PunchType = "ME";
                    }
                    else if (drv["DeviceId"].ToString() == "2")
                    {
                        _PunchType = "OD";
                    }
                    else
                    {
                        _PunchType = PunchDevicesName;
                    }

                    string AttDirection = drv["AttDirection"].ToString().Trim();

                    sbPunchRecords.Append(Convert.ToDateTime(drv["LogDate"]).ToString("HH:mm:ss") + "(" + AttDirection + "),");
                    sbPunchDirections.Append(drv["AttDirection"].ToString().Trim() + ",");
                    sbPunchDevicesName.Append(drv["DeviceSName"].ToString() + ",");

                    sbPunchesWith_PunchType.Append(Convert.ToDateTime(drv["LogDate"]).ToString("HH:mm:ss") + "(" + AttDirection + ")" + _PunchType + ",");
                }

                // Trim removes only whitespace, so each string keeps its trailing comma, for
                // example "09:00:00(in),18:00:00(out),".
                objclsProcLogs.PunchDirections = sbPunchDirections.ToString().Trim();
                objclsProcLogs.PunchDevicesName = sbPunchDevicesName.ToString().Trim();
                objclsProcLogs.ReportPunchRecords = sbPunchesWith_PunchType.ToString().Trim();
                objclsProcLogs.PunchRecords = sbPunchRecords.ToString().Trim();

                // The calculation list is rebuilt from the final view in time order. It replaces
                // any one-item list set while inserting a begin or end punch.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    objclsProcLogs.AttCalculationPunch = new List<DateTime>();
                    foreach (DataRowView drv in objAttCalculationPunchDataView)
                    {
                        objclsProcLogs.AttCalculationPunch.Add(Convert.ToDateTime(drv["LogDate"]));
                    }
                }

                // The P1P2 list keeps every punch. The first-and-last setting below assigns a new
                // two-item list instead of changing this one, so the full list survives.
                objclsProcLogs.AttCalculationP1P2Punch = objclsProcLogs.AttCalculationPunch;
                if (App_Category_IsConsiderFirstAndLastPunch && objclsProcLogs.AttCalculationPunch != null && objclsProcLogs.AttCalculationPunch.Count > 1)
                {
                    List<DateTime> drs = new List<DateTime>();
                    drs.Add(objclsProcLogs.AttCalculationPunch[0]);
                    drs.Add(objclsProcLogs.AttCalculationPunch[(objclsProcLogs.AttCalculationPunch.Count - 1)]);
                    objclsProcLogs.AttCalculationPunch = new List<DateTime>();
                    objclsProcLogs.AttCalculationPunch = drs;
                }
                // In and out times are set only when at least one punch remains.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objclsProcLogs, EmployeeCodeInDevice);
                }

                // Two or more punches go to the duration, overtime and late/early calculation. A
                // single punch can only give a late-by value. No list leaves these fields as they
                // are.
                if (objclsProcLogs.AttCalculationPunch != null && objclsProcLogs.AttCalculationPunch.Count > 1)
                {
                    GetEmployeeWorkDuration_TotalDuration_OverTime_LateBy_EarlyBy(objclsProcLogs, CloudAccountName);
                }
                else if (objclsProcLogs.AttCalculationPunch != null && objclsProcLogs.AttCalculationPunch.Count == 1)
                {
                    // A single punch after the shift begin counts as late on a half-day leave, or
                    // on a day with no leave, weekly off, comp off, restricted holiday or holiday.
                    if (
                        ((Convert.ToDouble(objclsProcLogs.LeaveStatus) == 0.5) && objclsProcLogs.AttCalculationPunch[0] > App_Shift_BeginTime) ||
                        (!Convert.ToBoolean(objclsProcLogs.IsOnLeave) &&
                        !Convert.ToBoolean(objclsProcLogs.WeeklyOff) &&
                        !Convert.ToBoolean(objclsProcLogs.IsOnCompOff) &&
                        !Convert.ToBoolean(objclsProcLogs.IsOnRestrictedHoliday) &&
                        !Convert.ToBoolean(objclsProcLogs.Holiday) &&
                        objclsProcLogs.AttCalculationPunch[0] > App_Shift_BeginTime
                        ))
                    {
                        // Example: the shift begins at 09:00 and the punch is at 09:20, giving 20
                        // minutes. With a grace time of 30 this becomes 0, while with 15 it stays
                        // 20.
                        double LateByTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objclsProcLogs.AttCalculationPunch[0]);
                        if (LateByTime < App_Category_GraceTimeForLateComing)
                        {
                            LateByTime = 0;
                        }
                        objclsProcLogs.LateAppearBy = Convert.ToInt32(LateByTime);
                    }
                }

                // The test looks for the text "in" anywhere in PunchRecords. When none is found
                // and missed-punch status is off, the in side, hours, overtime and late/early
                // values are cleared. The shift is cleared only if it came from auto shift.
                if (!objclsProcLogs.PunchRecords.Contains("in") && !App_Category_SetMissedPunchStatus)
                {
                    if (IsShiftCalculatedFromAutoShift)
                    {
                        objclsProcLogs.ShiftId = App_Shift_NoShift;
                    }
                    objclsProcLogs.PunchInDeviceId = App_Device_AbsentDevice;
                    objclsProcLogs.PunchInTime = "00:00";
                    objclsProcLogs.InTimeTemptature = "";
                    objclsProcLogs.WorkingHours = 0;
                    objclsProcLogs.OverTime = 0;
                    objclsProcLogs.OverTimeE = 0;
                    objclsProcLogs.LateAppearBy = 0;
                    objclsProcLogs.EarlyDepartureBy = 0;
                }
            }

            // A flexible-shift category takes all of the employee's logs, not the shift-window
            // punches above, for CalculationforFlexiShift.
            if (App_Category_FlexiShiftId > 0)
            {
                DataTable dt = Employee_DeviceLogsDetails.CopyToDataTableOrEmpty(Master_DeviceLogsDetails);
                DataRow Dr_FlexShift = Master_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                if (Dr_FlexShift != null)
                {
                    // For a flexi shift that ends the next day, the window runs from midnight of
                    // the attendance date to FlexiShiftNextDayEndTime plus one day. That field is
                    // reset to midnight of the attendance date, so the window ends at the next
                    // midnight unless an earlier call changed it.
                    if (Dr_FlexShift["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(Dr_FlexShift["IsFlexiShiftEndNextDay"]))
                    {
                        objAttCalculationPunchForFlexishift = new DataView(dt, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }
                    else
                    {
                        // Otherwise the window is the attendance date from 00:00 to 23:59. In both
                        // cases devices 1 and 3 are left out.
                        objAttCalculationPunchForFlexishift = new DataView(dt, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + AttendanceDate + " 23:59' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }
                }
                // Runs even when the flexi shift row is not found, in which case it gets the empty
                // table set earlier.
                CalculationforFlexiShift(objclsProcLogs, EmployeeCodeInDevice, CloudAccountName);
            }

            // These steps run in order on the finished record. AddEditEmployeeAttendanceLogs comes
            // last, so it receives every value set before it.
            AutoGrantCompOffCalculate(objclsProcLogs, CloudAccountName);
            SetStatusAccordingEmployeeWorkDuration(objclsProcLogs, EmployeeCodeInDevice, CloudAccountName);
            SetP1P2P3Status(objclsProcLogs);
            AddEditEmployeeAttendanceLogs(objclsProcLogs, CloudAccountName);
        }
        
    }
}
