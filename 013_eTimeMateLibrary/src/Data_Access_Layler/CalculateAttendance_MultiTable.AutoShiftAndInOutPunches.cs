/*
 * Picks a shift for the attendance date and derives in and out times from an employee's punches.
 * Results go into the class's App_Shift_ fields and onto the AttendanceLogs object passed in.
 * GetEmployeeAutoShiftOnWeeklyOff_Holiday matches the first punch to the shift whose begin time is
 * nearest and copies that shift's settings into the fields. isAttPartialDay may then replace
 * begin, end and duration with partial-day values.
 * GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId reads the same punch view, and its single-punch
 * rules use App_Shift_BeginTime and App_Shift_EndTime, so the shift fields must be set before it
 * runs.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using eTimeMate;
#endregion

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : DatabaseGlobal
    {
        /// <summary>
        /// Chooses the shift whose begin time on the attendance date is nearest, in absolute
        /// minutes, to the first punch in the view, then loads that shift's settings into the
        /// App_Shift_ fields. Does nothing when the view has no punches. Master_ShiftDetails must
        /// hold at least one row, because Min on an empty list throws.
        /// </summary>
        private void GetEmployeeAutoShiftOnWeeklyOff_Holiday(AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                List<Double> lstDate = new List<Double>();
                Double minDate = 0;
                // Only the first row of the view is used, so the view's sort order decides which
                // punch counts as the first.
                string InTimeo = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                String Shiftstr;
                Double res;

                // lstDate keeps the same order as Master_ShiftDetails.Rows, so an index in the
                // list is also a row index. Example: a first punch at 08:50 against shifts
                // beginning 09:00 and 14:00 gives 10 and 310, so the 09:00 shift is chosen.
                foreach (DataRow row in Master_ShiftDetails.Rows)
                {
                    Shiftstr = objAttendanceLogs.AttendanceDate + " " + row["BeginTime"];
                    res = CommonFunction.DateDiff(DateInterval.Minute, InTimeo, Shiftstr);
                    lstDate.Add(Math.Abs(res));
                   
                }
                minDate = lstDate.Min();
                // IndexOf returns the first match, so on a tie the earlier shift row wins.
                int index = lstDate.IndexOf(minDate);
                DataRow objShiftDataRow = Master_ShiftDetails.Rows[index];


                App_Shift_ShiftId = Convert.ToInt32(objShiftDataRow["ShiftId"]);
                // Each time is the attendance date joined with the stored time text, so all begin,
                // end, break and partial-day times set here fall on that one date.
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(objShiftDataRow["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(objShiftDataRow["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(objShiftDataRow["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt32(objShiftDataRow["GraceTime"]);
                App_Shift_ShiftDuration = Convert.ToInt32(objShiftDataRow["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt32(objShiftDataRow["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt32(objShiftDataRow["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt32(objShiftDataRow["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt32(objShiftDataRow["PunchEndDuration"]);
                App_Shift_IsPunchBeginDuration = Convert.ToBoolean(objShiftDataRow["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = Convert.ToBoolean(objShiftDataRow["IsPunchEndDuration"]);

                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(objShiftDataRow["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(objShiftDataRow["PartialDay"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["PartialDayEndTime"]);

                // The chosen shift is recorded on the log as well as in the fields.
                objAttendanceLogs.ShiftId = App_Shift_ShiftId;

                App_Shift_HalfDayDays = Convert.ToString(objShiftDataRow["HalfDayDays"]);

                App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(objShiftDataRow["IsMarkHalfDayTime"]);
                App_Shift_IsMarkHalfEarlyBy = Convert.ToBoolean(objShiftDataRow["IsMarkHalfEarlyBy"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShiftDataRow["MarkHalfDayTime"].ToString());
            }
        }
        /// <summary>
        /// When the attendance date falls on a configured partial day, swaps the shift's begin and
        /// end for the partial-day times and recomputes the duration. The weekday test compares
        /// DayOfWeek.ToString(), an English day name such as "Saturday", with the stored text. The
        /// second test is a substring check on the day-list string. Run it after the shift fields
        /// are loaded.
        /// </summary>
        public void isAttPartialDay(AttendanceLogs objAttendanceLogs)
        {
            if (App_Shift_IsPartialDayApplicable)
            {
                if (System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Shift_PartialDay && App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    App_Shift_IsPartialDay = true;
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    // Duration is the gap between the new begin and end in minutes; for example,
                    // 09:00 to 13:00 gives 240.
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;
                    // Returning here means the second partial-day setting is not checked once the
                    // first has matched.
                    return;
                }
            }
            // The second partial-day setting is tested with its own day name and day list; on a
            // match it sets the same fields and flag as the first.
            if (App_Shift_IsPartialDay2Applicable)
            {
                if (System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Shift_PartialDay2 && App_Shift_HalfDay2Days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    App_Shift_IsPartialDay = true;
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;
                }
            }
        }
        /// <summary>
        /// Fills in and out times, as HH:mm:ss text, and their device ids from the punch view. When
        /// the view holds only one punch, it then applies the category's single-punch rule.
        /// </summary>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                // Scans in view order and stops at the first punch that is "in" or has a blank
                // direction. If an "out" punch comes first and missed-punch status is on, that
                // punch becomes the out time instead and the scan stops, leaving InTime unset.
                foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                {
                    // "in" is compared exactly, while a blank direction is checked after trimming.
                    if (objDataRow["AttDirection"].ToString() == "in" || objDataRow["AttDirection"].ToString().Trim() == "")
                    {
                        objAttendanceLogs.InTime = Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.InDeviceId = Convert.ToInt32(objDataRow["DeviceId"]);
                        break;
                    }
                    else if (App_Category_SetMissedPunchStatus == true && objDataRow["AttDirection"].ToString() == "out")
                    {
                        objAttendanceLogs.OutTime = Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.OutDeviceId = Convert.ToInt32(objDataRow["DeviceId"]);
                        break;
                    }
                }
            }

            // With two or more punches, the last punch is the default out time.
            if (objAttCalculationPunchDataView.Count > 1)
            {
                Int32 Count = objAttCalculationPunchDataView.Count;
                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchDataView[Count - 1]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutDeviceId = Convert.ToInt32(objAttCalculationPunchDataView[Count - 1]["DeviceId"]);

                // When first-and-last is off, the out time becomes the last punch marked "out",
                // since each match overwrites the one before. If no punch is "out", OutTime stays
                // empty while OutDeviceId keeps the last punch's device.
                if(App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    objAttendanceLogs.OutTime = string.Empty;
                    foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                    {
                        if (objDataRow["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt32(objDataRow["DeviceId"]);
                        }
                    }
                }
            }
            
            // A single punch gets a rule only when it is an in or blank-direction punch; a lone
            // "out" punch is left as set above.
            if (objAttCalculationPunchDataView.Count == 1)
            {
                if (objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "in" || objAttCalculationPunchDataView[0]["AttDirection"].ToString().Trim() == "")
                {
                    DateTime dtOutTime = new DateTime();
                    // Adds a system-entry out punch one minute after the in punch, to the view, to
                    // AttCalculationPunch and to PunchRecords. Example: an in punch at 09:05:30
                    // gives OutTime "09:06:30(SE)" and device 4.
                    if (App_Category_ForSinglePunch == "In punch + 1 mins")
                    {
                        dtOutTime = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).AddMinutes(1);
                        // AddNew followed by BeginEdit and EndEdit commits the new row to the
                        // view's table. Columns are set by position, so their order must match the
                        // table's columns.
                        DataRowView drNewOutPunch = objAttCalculationPunchDataView.AddNew();
                        drNewOutPunch.BeginEdit();
                        drNewOutPunch[0] = 1;
                        drNewOutPunch[1] = DateTime.Now;
                        drNewOutPunch[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                        drNewOutPunch[3] = dtOutTime;
                        drNewOutPunch[4] = "out";
                        drNewOutPunch[5] = "out";
                        drNewOutPunch[6] = "out";
                        drNewOutPunch[7] = "0";
                        drNewOutPunch[8] = "0";
                        drNewOutPunch[9] = "System Entry";
                        drNewOutPunch[10] = 4;
                        drNewOutPunch[11] = "";
                        drNewOutPunch.EndEdit();
                        objAttendanceLogs.AttCalculationPunch.Add(dtOutTime);
                        objAttendanceLogs.OutTime = dtOutTime.ToString("HH:mm:ss") + "(SE)";
                        objAttendanceLogs.OutDeviceId = 4;
                        objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + dtOutTime.ToString("HH:mm:ss") + "(out)";
                        return;
                    }
                    else if (App_Category_ForSinglePunch == "Shift End Time")
                    {
                        // Uses App_Shift_EndTime, so the out punch follows whichever shift, and
                        // any partial-day change, was loaded before this call.
                        dtOutTime = App_Shift_EndTime;
                        DataRowView drNewOutPunch = objAttCalculationPunchDataView.AddNew();
                        drNewOutPunch.BeginEdit();
                        drNewOutPunch[0] = 1;
                        drNewOutPunch[1] = DateTime.Now;
                        drNewOutPunch[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                        drNewOutPunch[3] = dtOutTime;
                        drNewOutPunch[4] = "out";
                        drNewOutPunch[5] = "out";
                        drNewOutPunch[6] = "out";
                        drNewOutPunch[7] = "0";
                        drNewOutPunch[8] = "0";
                        drNewOutPunch[9] = "System Entry";
                        drNewOutPunch[10] = 4;
                        drNewOutPunch[11] = "";
                        drNewOutPunch.EndEdit();
                        objAttendanceLogs.AttCalculationPunch.Add(dtOutTime);
                        objAttendanceLogs.OutTime = dtOutTime.ToString("HH:mm:ss") + "(SE)";
                        objAttendanceLogs.OutDeviceId = 4;
                        objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + dtOutTime.ToString("HH:mm:ss") + "(out)";
                        return;
                    }
                    else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                    {
                        // Leaves the day without an out punch: OutTime is the text "00:00" and
                        // nothing is added to the view.
                        objAttendanceLogs.OutTime = "00:00";
                        return;
                    }
                    else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                    {
                        // Late minutes are set only on a normal working day, with no leave, weekly
                        // off, comp off, restricted holiday or holiday, and only when the first
                        // punch is after the shift begin. AttCalculationPunch must hold at least
                        // one time.
                        if (
                            System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false &&
                            System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                            System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false
                            &&
                            objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime
                            )
                        {
                            Double LateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                            // Lateness under the grace time is dropped to zero. Example: with a
                            // 09:00 begin and a 09:12 punch, a grace of 15 gives 0 and a grace of
                            // 10 gives 12; lateness equal to the grace is kept.
                            if (LateBy < App_Category_GraceTimeForLateComing)
                            {
                                LateBy = 0;
                            }
                            objAttendanceLogs.LateBy = Convert.ToInt32(LateBy);
                        }
                        objAttendanceLogs.OutTime = "00:00";
                        return;
                    }
                    else if(App_Category_ForSinglePunch == "No Shift +Absent")
                    {
                        // On a normal working day the lone punch is discarded: both times become
                        // "00:00", ShiftId and both device ids become 3, and the punch list is
                        // emptied. On any other day nothing is changed.
                        if (System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false &&
                            System.Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                            System.Convert.ToBoolean(objAttendanceLogs.Holiday) == false)
                        {
                            objAttendanceLogs.OutTime = "00:00";
                            objAttendanceLogs.InTime = "00:00";
                            objAttendanceLogs.ShiftId = 3;
                            objAttendanceLogs.InDeviceId = 3;
                            objAttendanceLogs.OutDeviceId = 3;
                            objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        }
                    }
                }
            }
        }
    }
}
