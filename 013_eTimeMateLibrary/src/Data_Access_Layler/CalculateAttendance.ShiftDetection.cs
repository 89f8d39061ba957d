/*
 * Works out which shift applies to one employee on one processing date, and loads that shift's
 * timings into the class's shared App_Shift_* fields for later attendance steps.
 * GetEmployeeShiftId picks the shift from one of these sources: the fixed setting, the employee's
 * own assignment, a rotation, the department, the category default, or else the static shift whose
 * begin time is nearest the day's first in-punch. SetShiftParameterValue copies the chosen row
 * into the fields. IsOnSpecialOff adds synthetic in/out punches and OutDoor_FirstPunch, and
 * GetAutoShiftFirstPunch reads both, so it sees special-off punches only once IsOnSpecialOff has
 * run for the date. isAttPartialDay can then replace the begin and end times with a partial-day
 * window.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace eTimeMate_Library.Data_Access_Layler
{

    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {

        /// <summary>
        /// Marks the log as special-off when any special-detail row covers the processing date. It
        /// copies duration, remark and outdoor type from the first matching row, and for approved
        /// rows adds an in and an out punch built from the row's BeginTime and EndTime. The punches
        /// are added to Master_DeviceLogsDetails and to the employee's own punch list, so later
        /// scans of that list treat them like device logs.
        /// </summary>
        public void IsOnSpecialOff(eTimeMate_Library.ClassObj.ProcessAttLogs objAttendanceLogs)
        {

            // The rows whose SpecialEntryDate..ToDate covers the processing date.
            DataRow[] objDataRows = Employee_EmployeeSpecialDetails.Where(x => x["ToDate"] != DBNull.Value && Convert.ToDateTime(x["SpecialEntryDate"]).Date <= Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date && Convert.ToDateTime(x["ToDate"]).Date >= Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date).ToArray();

            // An empty match leaves every field of the log untouched.
            if (objDataRows != null && objDataRows.Length > 0)
            {

                objAttendanceLogs.IsonSpecialOff = 1;

                // Duration is parsed only when the column is non-empty, and DBNull prints as
                // empty, so a null or blank value keeps the previous SpecialOffDuration.
                if (objDataRows[0]["Duration"] != null && objDataRows[0]["Duration"].ToString() != "")
                    objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(objDataRows[0]["Duration"].ToString());

                objAttendanceLogs.SpecialOffRemark = objDataRows[0]["Remarks"].ToString();
                objAttendanceLogs.OutDoorType = objDataRows[0]["OutDoorType"].ToString();
                // Remarks is overwritten with the special-off remark, replacing any remark already
                // on the log.
                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;

                // A blank outdoor type becomes "Official", which differs from "Out of Station" and
                // so lets approved rows below generate punches.
                if (string.IsNullOrWhiteSpace(objAttendanceLogs.OutDoorType))
                    objAttendanceLogs.OutDoorType = "Official";

                foreach (DataRow objRow in objDataRows)
                {

                    // OutDoorType comes from the first row only, so an "Out of Station" first row
                    // stops punches for every row; unapproved rows never produce punches.
                    if (Convert.ToBoolean(objRow["IsApproved"]) && objAttendanceLogs.OutDoorType != "Out of Station")
                    {

                        // Stored times use "." as separator: "09.30" becomes "09:30", and a
                        // doubled dot "09..30" goes to "09::30" and then "09:30". The processing
                        // date is prefixed to give a parseable date-time string.
                        string InTime = objAttendanceLogs.ProcessAttDate + " " + objRow["BeginTime"].ToString().Replace(".", ":").Replace("::", ":");
                        string OutTime = objAttendanceLogs.ProcessAttDate + " " + objRow["EndTime"].ToString().Replace(".", ":").Replace("::", ":");

                        // When several approved rows match, the last one's begin time is kept;
                        // GetAutoShiftFirstPunch uses it as an alternative first punch.
                        OutDoor_FirstPunch = Convert.ToDateTime(InTime);

                        // The new row gets a placeholder id of 0 and date 1900-01-01. The DataRow
                        // returned by Rows.Add is the same object placed in the employee list.
                        Employee_DeviceLogsDetails.Add(Master_DeviceLogsDetails.Rows.Add(0, "1900-01-01", App_Employee_EmployeeCodeInDevice, InTime, "in", "in", "in", "", "", "Special Off Device", SpecialOffDeviceId, "", "", 0));
                        // The paired out punch is at EndTime on the same processing date and
                        // carries the same special-off device id.
                        Employee_DeviceLogsDetails.Add(Master_DeviceLogsDetails.Rows.Add(0, "1900-01-01", App_Employee_EmployeeCodeInDevice, OutTime, "out", "out", "out", "", "", "Special Off Device", SpecialOffDeviceId, "", "", 0));

                    }

                }
            }

        }

        /// <summary>
        /// Copies one shift definition row into the App_Shift_* fields. Every time column is joined
        /// to the processing date, so all times land on that date; rolling overnight ends and
        /// breaks to the next day is left to GetEmployeeShiftId. Rows from the shift master,
        /// rotation and department tables are all passed here, so each must carry every column read
        /// below.
        /// </summary>
        public void SetShiftParameterValue(System.Data.DataRow objDataRow, eTimeMate_Library.ClassObj.ProcessAttLogs objAttendanceLogs)
        {

            App_Shift_ShiftId = Convert.ToInt16(objDataRow["ShiftId"]);
            // Replacing "." with ":" turns a stored "18.30" into "18:30" before parsing; unlike
            // IsOnSpecialOff, no "::" clean-up is done.
            App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["BeginTime"].ToString().Replace(".", ":"));
            App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["EndTime"].ToString().Replace(".", ":"));
            App_Shift_Break1 = Convert.ToBoolean(objDataRow["Break1"]);
            App_Shift_Break2 = Convert.ToBoolean(objDataRow["Break2"]);
            App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break1BeginTime"].ToString().Replace(".", ":"));
            App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break1EndTime"].ToString().Replace(".", ":"));
            App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break2BeginTime"].ToString().Replace(".", ":"));
            App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break2EndTime"].ToString().Replace(".", ":"));
            App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(objDataRow["IsGraceTimeApplicable"]);
            // GraceTime is blank-checked through its string form, which also covers DBNull because
            // it prints as empty: "" gives 0 and "10" gives 10 minutes.
            App_Shift_GraceTime = (objDataRow["GraceTime"].ToString().Trim() == "") ? 0 : Convert.ToInt16(objDataRow["GraceTime"]);
            App_Shift_ShiftCode = (objDataRow["ShiftCode"].ToString().Trim() == "") ? "" : Convert.ToString(objDataRow["ShiftCode"]);
            // This and the following nullable minute counts default to 0 when the column is
            // DBNull.
            App_Shift_ShiftDuration = (objDataRow["ShiftDuration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["ShiftDuration"]) : 0;
            App_Shift_Break1Duration = (objDataRow["Break1Duration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["Break1Duration"]) : 0;
            App_Shift_Break2Duration = (objDataRow["Break2Duration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["Break2Duration"]) : 0;
            App_Shift_PunchBeginDuration = (objDataRow["PunchBeginDuration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["PunchBeginDuration"]) : 0;
            App_Shift_PunchEndDuration = (objDataRow["PunchEndDuration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["PunchEndDuration"]) : 0;
            // Nullable flags default to false because the && stops before Convert.ToBoolean can
            // see a DBNull.
            App_Shift_IsPunchBeginDuration = (objDataRow["IsPunchBeginDuration"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsPunchBeginDuration"]);
            App_Shift_IsPunchEndDuration = (objDataRow["IsPunchEndDuration"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsPunchEndDuration"]);
            App_Shift_IsPartialDayApplicable = (objDataRow["IsPartialDayApplicable"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsPartialDayApplicable"]);
            // Convert.ToString of DBNull yields an empty string, so a missing PartialDay never
            // equals a weekday name in isAttPartialDay.
            App_Shift_PartialDay = Convert.ToString(objDataRow["PartialDay"]);
            App_Shift_HalfDayDays = Convert.ToString(objDataRow["HalfDayDays"]);
            App_Shift_IsPartialDay2Applicable = (objDataRow["IsPartialDay2Applicable"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsPartialDay2Applicable"]);
            App_Shift_PartialDay2 = Convert.ToString(objDataRow["PartialDay2"]);
            App_Shift_HalfDay2Days = Convert.ToString(objDataRow["HalfDay2Days"]);
            App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["PartialDayBeginTime"].ToString().Replace(".", ":"));
            App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["PartialDayEndTime"].ToString().Replace(".", ":"));
            App_Shift_IsMarkHalfDayTime = (objDataRow["IsMarkHalfDayTime"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsMarkHalfDayTime"]);
            App_Shift_IsMarkHalfEarlyBy = (objDataRow["IsMarkHalfEarlyBy"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsMarkHalfEarlyBy"]);
            App_Shift_IsThirdFourthEarlyBy = (objDataRow["IsThirdFourthEarlyBy"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsThirdFourthEarlyBy"]);
            // A null mark time becomes midnight at the start of the processing date. For an
            // overnight shift GetEmployeeShiftId moves it to the next day, because midnight falls
            // before the shift end.
            App_Shift_MarkHalfDayTime = (objDataRow["MarkHalfDayTime"] == System.DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00") : Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["MarkHalfDayTime"].ToString().Replace(".", ":"));
            App_Shift_MarkHalfEarlyTime = (objDataRow["MarkHalfEarlyTime"] == System.DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00") : Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["MarkHalfEarlyTime"].ToString().Replace(".", ":"));
            App_Shift_MarkhirdFourthEarlyByDayTime = (objDataRow["MarkhirdFourthEarlyByDayTime"] == System.DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00") : Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["MarkhirdFourthEarlyByDayTime"].ToString().Replace(".", ":"));
            // The quarter and three-quarter day marks are not among the times GetEmployeeShiftId
            // rolls forward for overnight shifts.
            App_Shift_MarkQuarterDayTime = (objDataRow["MarkQuarterDayTime"] == System.DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00") : Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["MarkQuarterDayTime"].ToString().Replace(".", ":"));
            App_Shift_MarkThreeQuarterDayTime = (objDataRow["MarkThreeQuarterDayTime"] == System.DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00") : Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["MarkThreeQuarterDayTime"].ToString().Replace(".", ":"));
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["HalfDayStartFrom"].ToString().Replace(".", ":"));
             App_Shift_HalfDayGraceTime = (objDataRow["HalfDayGraceTime"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["HalfDayGraceTime"]) : 0;
            // A missing schedule type is treated as "Static".
            App_Shift_ShiftScheduleType = (objDataRow["ShiftScheduleType"] == System.DBNull.Value) ? "Static" : Convert.ToString(objDataRow["ShiftScheduleType"]);
            App_Shift_IsFlexiShiftEndNextDay = (objDataRow["IsFlexiShiftEndNextDay"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsFlexiShiftEndNextDay"]);
            App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["FlexiShiftNextDayEndTime"].ToString().Replace(".", ":"));
            App_Shift_Break1PunchBeginBefore = (objDataRow["Break1PunchBeginBefore"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["Break1PunchBeginBefore"]) : 0;
            App_Shift_Break1PunchEndAfter = (objDataRow["Break1PunchEndAfter"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["Break1PunchEndAfter"]) : 0;
            App_Shift_MinBreak1Duration = (objDataRow["MinBreak1Duration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["MinBreak1Duration"]) : 0;
            // PunchEndDuration is kept only when the shift flags it. Otherwise it is forced to 0,
            // so EndTimePunchTime in GetEmployeeShiftId equals the shift end.
            if (!App_Shift_IsPunchEndDuration)
                App_Shift_PunchEndDuration = 0;
        }

        /// <summary>
        /// Chooses the shift for the processing date and finishes its timings. Without a category
        /// flexi shift, the first source that yields a shift wins, in this order: the fixed-shift
        /// setting, the employee's date range, the rotation (when an id is set), the department's
        /// shift for that date, the category default, and finally the auto-shift match by first
        /// punch. Times are then rolled past midnight where needed and the log's ShiftId is set,
        /// possibly replaced by the week-off or holiday shift. With a category flexi shift, only
        /// break and flexi fields are loaded, and the log takes the flexi id.
        /// </summary>
        public void GetEmployeeShiftId(eTimeMate_Library.ClassObj.ProcessAttLogs objAttendanceLogs, DateTime AttendanceDateDateTime, DateTime PreviousDayInTimeDateTime, DateTime PreviousDayOutTimeDateTime)
        {

            #region "Find Out Shift"
            if (App_Category_FlexiShiftId == 0)
            {

                // All three lookups run before the fixed-shift check, which ignores them. Employee
                // shifts match a date range, while department and rotation rows must match the
                // date exactly; rows flagged IsNonUsableShift are excluded from each.
                System.Data.DataRow[] EmployeeShiftRows = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and IsNonUsableShift=0");
                System.Data.DataRow[] ShiftDepartmentDetails = Employee_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and IsNonUsableShift=0");
                System.Data.DataRow[] objShiftRotation = Master_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString() + "'  and IsNonUsableShift =0  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId.ToString());

                if (App_MasterSettings_IsFixedShift)
                {

                    App_Shift_ShiftId = App_Shift_FixedShift;
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + App_MasterSettings_ShiftBeginTime);
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + App_MasterSettings_ShiftEndTime);
                    // Duration is in minutes, with a day added to the end when it precedes the
                    // begin: 22:00–06:00 gives 480 and 09:00–18:00 gives 540.
                    App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_BeginTime > App_Shift_EndTime ? App_Shift_EndTime.AddDays(1) : App_Shift_EndTime));
                    // Fixed shifts get a 500-minute punch-end window and skip
                    // SetShiftParameterValue, so the other App_Shift_* fields keep the values they
                    // already held.
                    App_Shift_PunchEndDuration = 500;

                }
                else if (EmployeeShiftRows.Length != 0)
                {
                    // The id is set even when no master row matches below, and in that case it is
                    // the only field that changes.
                    App_Shift_ShiftId = Convert.ToInt16(EmployeeShiftRows[0]["ShiftId"]);
                    System.Data.DataRow objDataRow = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId.ToString()).FirstOrDefault();
                    if (objDataRow != null)
                    {
                        SetShiftParameterValue(objDataRow, objAttendanceLogs);
                    }

                }
                else if (App_Employee_ShiftRotationMasterId > 0 && objShiftRotation.Length != 0)
                {

                    // Rotation and department rows are passed in directly, so their own ShiftId
                    // column supplies the id.
                    SetShiftParameterValue(objShiftRotation[0], objAttendanceLogs);
                }
                else if (ShiftDepartmentDetails.Length != 0)
                {

                    SetShiftParameterValue(ShiftDepartmentDetails[0], objAttendanceLogs);

                }
                else if (App_Category_ShiftId > 0 && App_Category_FlexiShiftId == 0)
                {

                    // App_Category_FlexiShiftId is already 0 inside this block, so only the
                    // category shift id decides this branch.
                    System.Data.DataRow objDataRow = Master_ShiftDetails.Select("ShiftId=" + App_Category_ShiftId.ToString()).FirstOrDefault();
                    if (objDataRow != null)
                    {
                        SetShiftParameterValue(objDataRow, objAttendanceLogs);
                    }

                }
                else
                {
                    
                    // Both flags are raised before the search, so they stay true even when no
                    // punch is found and no shift is loaded.
                    App_Shift_IsFoundFromAutoShift = true;
                    IsShiftCalculatedFromAutoShift = true;
                    GetAutoShiftFirstPunch(PreviousDayInTimeDateTime, PreviousDayOutTimeDateTime, objAttendanceLogs, AttendanceDateDateTime);

                    // Year 1900 marks "no punch"; in that case the shift fields keep whatever they
                    // held.
                    if (AutoShift_FirstPunch.Year != 1900) // Auto Shift Found
                    {

                        // Times gets exactly one entry per static shift row, in row order, so an
                        // index into it also indexes Master_StaticShiftDetails.
                        System.Collections.Generic.List<double> Times = new System.Collections.Generic.List<double>();
                        string AtFirstPunch = AutoShift_FirstPunch.ToString("yyyy-MM-dd HH:mm:ss");

                        
                        foreach (DataRow objDataRow in Master_StaticShiftDetails)
                        {
                            // When the employee's shift group has a non-empty ShiftIds list,
                            // shifts outside it score 50000 minutes, more than any gap in the
                            // punch window. So they lose to every listed shift, and if all are
                            // excluded the first row wins the tie.
                            if (App_Employee_ShiftGroupId > 0 && Master_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId.ToString()).Count(x => x != null) > 0)
                            {
                                string objTemp = Master_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId.ToString())[0]["ShiftIds"].ToString().Trim();
                                if (!string.IsNullOrWhiteSpace(objTemp))
                                {
                                    // Ids match as whole comma-delimited tokens: with ShiftIds
                                    // "2,12," the text ",2,12," contains ",12,", but shift 1 looks
                                    // for ",1," and is excluded.
                                    if (!("," + objTemp).Contains("," + objDataRow["ShiftId"]?.ToString() + ","))
                                    {
                                        Times.Add(50000);
                                        continue;
                                    }
                                }
                                
                            }

                            // Begin times are placed on the processing date, while the first punch
                            // can fall on the day before or after, so the gap includes that
                            // offset. A punch at 23:30 the previous day is 30 minutes from a 00:00
                            // shift but 1350 from a 22:00 shift.
                            string TempStartTime = (objAttendanceLogs.ProcessAttDate + " " + objDataRow["BeginTime"]?.ToString().Replace(".", ":"));
                            double Diff = 0;
                            // Math.Abs makes early and late punches count alike. A punch at 08:50
                            // scores 10 against a 09:00 shift and 310 against a 14:00 shift, so
                            // 09:00 is chosen.
                            Diff = CommonFunction.DateDiff(DateInterval.Minute, AtFirstPunch, TempStartTime);
                            Times.Add(Math.Abs(Diff));
                        }

                        if (Times.Count > 0)
                        {
                            //Check Auto Shift

                           
                            if (App_Category_FlexiShiftId == 0)
                            {
                                var Index = 0;
                                var MinTime = Times.Min();
                                // IndexOf returns the first position of the minimum, so on a tie
                                // the earlier static shift row wins.
                                Index = Times.IndexOf(MinTime);

                                //Search Perfect DataRow
                                var objRow = Master_StaticShiftDetails[Index];

                                SetShiftParameterValue(objRow, objAttendanceLogs);
                            }
                        }
                    }
                }


                objAttendanceLogs.ShiftId = App_Shift_ShiftId;

                // A begin later than the end marks an overnight shift. The half-day, half-early
                // and three-quarter marks are compared with the still same-day end, and those
                // before it move to the next day. For 22:00–06:00 with MarkHalfDayTime 02:00, the
                // mark becomes 02:00 next day and the end 06:00 next day.
                if (App_Shift_BeginTime > App_Shift_EndTime)
                {
                    App_Shift_IsEndOnNextDay = true;
                    if (App_Shift_MarkHalfEarlyTime < App_Shift_EndTime) App_Shift_MarkHalfEarlyTime = App_Shift_MarkHalfEarlyTime.AddDays(1);
                    if (App_Shift_MarkHalfDayTime < App_Shift_EndTime) App_Shift_MarkHalfDayTime = App_Shift_MarkHalfDayTime.AddDays(1);
                    if (App_Shift_MarkhirdFourthEarlyByDayTime < App_Shift_EndTime) App_Shift_MarkhirdFourthEarlyByDayTime = App_Shift_MarkhirdFourthEarlyByDayTime.AddDays(1);
                    App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
                }

                // Shifts without their own punch-begin window take the master setting.
                if (!App_Shift_IsPunchBeginDuration)
                {
                    App_Shift_PunchBeginDuration = App_MasterSettings_PunchBeginDuration;
                }

                // A break crossing midnight, such as 23:30–00:30, gets a next-day end; its begin
                // stays on the processing date.
                if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime)
                {
                    App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
                }

                if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime)
                {
                    App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);
                }
                // EndTime is now at or after BeginTime, so this test can pass only when
                // PunchEndDuration is negative enough to pull EndTimePunchTime before BeginTime.
                DateTime EndTimePunchTime = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);
                if (App_Shift_BeginTime > EndTimePunchTime && App_Shift_BeginTime < App_Shift_EndTime)
                {
                    App_Shift_IsEndOnNextDay = true;
                    App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
                }

                // Only the log's ShiftId is swapped, and App_Shift_ShiftId stays NoShift. Week-off
                // is checked first, so it wins over a holiday on the same date.
                if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_ShiftId == App_Shift_NoShift)
                {
                    objAttendanceLogs.ShiftId = App_Shift_WeekOffShift;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
                {
                    if (App_Shift_ShiftId == App_Shift_NoShift)
                        objAttendanceLogs.ShiftId = App_Shift_HolidayShift;
                }




            }
            // A positive flexi id skips the whole block above and comes straight here.
            if (App_Category_FlexiShiftId > 0)
            {
                // Only break, flexi-end and three-quarter fields are loaded; begin, end and
                // duration are left as they were. Times are joined without the "." to ":"
                // conversion used in SetShiftParameterValue.
                System.Data.DataRow objDataRow = Master_ShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId.ToString()).FirstOrDefault();
                if (objDataRow != null)
                {
                    App_Shift_IsFlexiShiftEndNextDay = (objDataRow["IsFlexiShiftEndNextDay"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsFlexiShiftEndNextDay"]);
                    App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["FlexiShiftNextDayEndTime"].ToString());
                    App_Shift_Break1PunchBeginBefore = (objDataRow["Break1PunchBeginBefore"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["Break1PunchBeginBefore"]) : 0;
                    App_Shift_Break1PunchEndAfter = (objDataRow["Break1PunchEndAfter"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["Break1PunchEndAfter"]) : 0;
                    App_Shift_MinBreak1Duration = (objDataRow["MinBreak1Duration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["MinBreak1Duration"]) : 0;
                    App_Shift_Break1 = Convert.ToBoolean(objDataRow["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(objDataRow["Break2"]);
                    App_Shift_FlexiShiftBreakDuration = (objDataRow["FlexiShiftBreakDuration"] != System.DBNull.Value) ? Convert.ToInt16(objDataRow["FlexiShiftBreakDuration"]) : 0;
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["Break2EndTime"].ToString());
                    App_Shift_IsThirdFourthEarlyBy = (objDataRow["IsThirdFourthEarlyBy"] != System.DBNull.Value) && Convert.ToBoolean(objDataRow["IsThirdFourthEarlyBy"]);
                    // A null mark here defaults to 23:59 of the processing date, not midnight as
                    // in SetShiftParameterValue.
                    App_Shift_MarkhirdFourthEarlyByDayTime = (objDataRow["MarkhirdFourthEarlyByDayTime"] == System.DBNull.Value) ? Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objDataRow["MarkhirdFourthEarlyByDayTime"].ToString());
                }
                // The log gets the flexi id even when no master row was found.
                objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
            }
            #endregion

        }

        /// <summary>
        /// Finds the earliest punch whose AttDirection reads "in" inside a window around the
        /// processing date and stores it in AutoShift_FirstPunch. An earlier OutDoor_FirstPunch can
        /// take its place. Year 1900 is the no-value marker for every date input and for both
        /// stored punches.
        /// </summary>
        public void GetAutoShiftFirstPunch(DateTime PreviousDayInTimeDateTime, DateTime PreviousDayOutTimeDateTime, eTimeMate_Library.ClassObj.ProcessAttLogs objAttendanceLogs, DateTime AttendanceDateDateTime)
        {
            DateTime startTime;
            DateTime endTime;
            // With no previous-day punches, the window runs from 23:00 the day before to 02:00 the
            // day after, 27 hours in all.
            if (PreviousDayInTimeDateTime.Year == 1900 && PreviousDayOutTimeDateTime.Year == 1900)
            {
                startTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 23:00").AddDays(-1);
                endTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 02:00").AddDays(1);
            }
            else
            {
                DateTime n1 = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00").AddDays(-1);
                DateTime n2 = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 02:00").AddDays(1);
                // With previous-day punches, the window starts at the latest of the previous in,
                // the previous out and the previous midnight, so earlier punches are left out. For
                // example, a previous out at 18:00 the day before moves the start to that 18:00.
                startTime = (new DateTime[] { PreviousDayInTimeDateTime, PreviousDayOutTimeDateTime, n1 }).Max();
                endTime = n2;
            }

            // AttDirection is compared case-insensitively, so the synthetic "in" rows from
            // IsOnSpecialOff are included.
            DataRow FirstPunchOfTheDayRow = Employee_DeviceLogsDetails.Where(x => x["AttDirection"].ToString().ToLower() == "in" && (x.Field<DateTime>("LogDate") >= startTime && x.Field<DateTime>("LogDate") <= endTime)).OrderBy(x => x.Field<DateTime>("LogDate")).FirstOrDefault();
            // When nothing matches, AutoShift_FirstPunch is not reset and keeps its existing
            // value.
            if (FirstPunchOfTheDayRow != null)
            {
                AutoShift_FirstPunch = FirstPunchOfTheDayRow.Field<DateTime>("LogDate");
            }
            // With no device punch, the outdoor first punch is used and the method returns.
            if (AutoShift_FirstPunch.Year == 1900 && OutDoor_FirstPunch.Year != 1900)
            {
                AutoShift_FirstPunch = OutDoor_FirstPunch;
                return;
            }
            // Otherwise the outdoor punch replaces the device punch only when it is earlier.
            if (AutoShift_FirstPunch.Year != 1900 && OutDoor_FirstPunch.Year != 1900 && OutDoor_FirstPunch < AutoShift_FirstPunch)
            {
                AutoShift_FirstPunch = OutDoor_FirstPunch;
            }

        }
        /// <summary>
        /// Switches to the partial-day window when the date's weekday name, as DayOfWeek prints it
        /// (e.g. "Saturday"), equals the configured day and the day list contains
        /// GetDateForWeekDay's result for that date. Both checks use the same PartialDayBeginTime
        /// and PartialDayEndTime and differ only in their day and day-list fields. A match
        /// overwrites BeginTime, EndTime and ShiftDuration, replacing the values GetEmployeeShiftId
        /// left.
        /// </summary>
        public void isAttPartialDay(eTimeMate_Library.ClassObj.ProcessAttLogs objAttendanceLogs)
        {

            if (App_Shift_IsPartialDayApplicable)
            {
                //Partial Day Checking

                if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).DayOfWeek.ToString() == App_Shift_PartialDay && App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate))))
                {

                    // The flag is only ever set here, never cleared, when the date does not match.
                    App_Shift_IsPartialDay = true;
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    // A window crossing midnight gets a next-day end: 20:00–01:00 ends at 01:00
                    // next day, giving 300 minutes.
                    if (App_Shift_PartialDayBeginTime > App_Shift_PartialDayEndTime)
                    {
                        App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
                    }
                    // Duration is recomputed from the new window, e.g. 09:00–13:00 gives 240.
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;
                    // The return skips the second check, so the first configuration wins when both
                    // match.
                    return;

                }


            }
            // Reached only when the first configuration is off or did not match the date.
            if (App_Shift_IsPartialDay2Applicable)
            {
                //Partial Day Checking 2

                if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).DayOfWeek.ToString() == App_Shift_PartialDay2 && App_Shift_HalfDay2Days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate))))
                {

                    App_Shift_IsPartialDay = true;
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    if (App_Shift_PartialDayBeginTime > App_Shift_PartialDayEndTime)
                    {
                        App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
                    }
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;

                }


            }
        }
    }
}
