/*
 * Works out one day's attendance for an employee on a flexible shift. It reads the instance punch
 * table objAttCalculationPunchForFlexishift and writes its results into the passed ProcessAttLogs
 * object. The steps are: reset the day's fields, trim punches that belong to the previous day's
 * next-day flexi shift, drop punches that come too soon after another, fill in missing in/out
 * directions, and build the punch text. Work minutes come from either the first-to-last span or
 * summed in/out pairs, and the flexi shift's configured duration then drives early going, working
 * hours, overtime rounding, break deduction and total duration. Comp-off, the approved-overtime
 * lookup and the overtime bucket assignment come last, using App_* settings already loaded on the
 * instance.
 */
using DocumentFormat.OpenXml.InkML;
using DocumentFormat.OpenXml.Spreadsheet;
using eTimeMate;
using eTimeMate_Library.Data_Access_Layler;
using MySqlX.XDevAPI.Relational;
using NCalc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using static System.Collections.Specialized.BitVector32;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {

        /// <summary>
        /// Does nothing unless fixed-shift mode is off and either a category flexi shift id is set
        /// or the shift schedule type is "Flexible". The caller must load the day's punches into
        /// objAttCalculationPunchForFlexishift first, because this method filters that field and
        /// replaces it. EmployeeCodeInDevice is used only when a system out-entry row is added, and
        /// CloudAccountName only for the approved-overtime query.
        /// </summary>
        private void CalculationforFlexiShift(ClassObj.ProcessAttLogs objAttendanceLogs, string EmployeeCodeInDevice, string CloudAccountName)
        {
            if (App_MasterSettings_IsFixedShift == false)
            {
                if (App_Category_FlexiShiftId > 0 || App_Shift_ShiftScheduleType == "Flexible")
                {

                    #region First Step Attendance Calculation

                    // Punch text, in/out times, temperatures and device ids start as the absent
                    // placeholders: "00:00", the 1900 date and the absent device id. A day whose
                    // punches are all filtered out keeps these values.
                    objAttendanceLogs.ReportPunchRecords = "";
                    objAttendanceLogs.PunchRecords = "";
                    objAttendanceLogs.PunchDirections = "";
                    double TotWorkDur = 0;
                    // The half-day flags are cleared, and the half, quarter and three-quarter mark
                    // times are set to midnight of the process date. Nothing later in this method
                    // sets them again.
                    App_Shift_IsMarkHalfDayTime = false;
                    App_Shift_IsMarkHalfEarlyBy = false;
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00");
                    App_Shift_MarkQuarterDayTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00");
                    App_Shift_MarkThreeQuarterDayTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " 00:00");

                    objAttendanceLogs.PunchInTime = "00:00";
                    objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00:00";
                    objAttendanceLogs.InTimeTemptature = "";
                    objAttendanceLogs.PunchInDeviceId = App_Device_AbsentDevice;
                    objAttendanceLogs.PunchOutTime = "00:00";
                    objAttendanceLogs.OutTimeTemptature = "";
                    objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
                    objAttendanceLogs.PunchOutDeviceId = App_Device_AbsentDevice;
                    // DateTime.MinValue means no matching punch was found; the checks that zero
                    // the work duration further down test for it.
                    DateTime PunchInTime = DateTime.MinValue;
                    DateTime PunchOutTime = DateTime.MinValue;
                    DataView dv;
                    if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        // When yesterday's record used a flexi shift marked to end next day, the
                        // punches up to that shift's end belong to yesterday, so only the punches
                        // after them are kept for today.
                        if (objPreviousDateAttendanceLogRow != null)
                        {
                            DataRow row = Master_FlexibleShiftDetails
                                   .Select("ShiftId=" + objPreviousDateAttendanceLogRow["ShiftId"]?.ToString()).FirstOrDefault();

                            if (row != null && row["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(row["IsFlexiShiftEndNextDay"]))
                            {
                                // The window starts at yesterday's out time. If that is the 1900
                                // placeholder (no out punch), the shift's next-day end time on
                                // today's date is used instead. Otherwise the minimum punch gap is
                                // added, so a punch just after yesterday's out is not counted
                                // again. Example: out 06:10 with a 5-minute gap keeps only punches
                                // after 06:15.
                                DateTime FirstPunchTime = Convert.ToDateTime(objPreviousDateAttendanceLogRow["OuttimeDatetime"]);
                                if (FirstPunchTime.Year == 1900)
                                {
                                    FirstPunchTime = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + row["FlexiShiftNextDayEndTime"]?.ToString());
                                }
                                else if (FirstPunchTime.Year != 1900 && App_MasterSettings_MinDiffBetweenTwoPunch > 0)
                                {
                                    FirstPunchTime = FirstPunchTime.AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch);
                                }

                                // The window ends at today's flexi next-day end time, moved one
                                // day later when the current shift also ends next day.
                                DateTime FlexiEndTime = App_Shift_IsFlexiShiftEndNextDay ? App_Shift_FlexiShiftNextDayEndTime.AddDays(1) : App_Shift_FlexiShiftNextDayEndTime;
                                string NextDayFilter = "LogDate>'" + FirstPunchTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <= '" + FlexiEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                // The lower bound is strict and the upper bound inclusive. With no
                                // punch inside the window, the table is emptied and the method
                                // returns with only the reset values from the top.
                                DataRow[] drs1 = objAttCalculationPunchForFlexishift.Select(NextDayFilter, "LogDate asc", DataViewRowState.CurrentRows);
                                if (drs1.Length > 0)
                                {
                                    objAttCalculationPunchForFlexishift = drs1.CopyToDataTable();
                                }
                                else
                                {
                                    objAttCalculationPunchForFlexishift = new DataTable();
                                    return;
                                }
                            }
                        }


                        // Cloning gives an empty table with the same columns, so dt stays usable
                        // when no row passes the device filter below.
                        DataTable dt = objAttCalculationPunchForFlexishift.Clone();
                        // Rows from DeviceId 1 and 3 are left out of every later step, and the
                        // rest are sorted by LogDate.
                        DataRow[] drs = objAttCalculationPunchForFlexishift.Select("DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                        if (drs != null && drs.Length > 0)
                        {


                            dt = drs.CopyToDataTable();
                            dv = new DataView(dt);
                            // Each punch is compared with the punch kept before it. If the gap is
                            // at or under the minimum, the punch is deleted unless it is a mobile
                            // punch. The i-- re-checks the row that moves into the same index
                            // against the same earlier punch. With a 5-minute gap, 09:00, 09:02
                            // and 09:04 leave only 09:00, and a gap of exactly 5 is also removed.
                            for (int i = 1; i < dv.Count; i++)
                            {
                                var DifferenceInMinutes = CommonFunction.DateDiff(DateInterval.Minute, dv[i - 1]["LogDate"].ToString(), dv[i]["LogDate"].ToString());
                                if (App_MasterSettings_MinDiffBetweenTwoPunch >= DifferenceInMinutes && Convert.ToInt16(dv[i]["DeviceId"]) != (int)DeviceTypes.Mobile_Punch)
                                {
                                    dv.Delete(i);
                                    i--;
                                    continue;
                                }
                            }
                            // ToTable copies only the rows still in the view, so the deleted
                            // punches are gone from dt.
                            dt = dv.ToTable();
                            drs = dt.Select();
                        }

                        // For devices in the DeviceIds list, a blank direction is filled in from
                        // the row's position among that device set's punches: even positions
                        // become "in" and odd positions "out". Position counts every row in the
                        // set, including rows that already have a direction, so for 09:00, 13:00
                        // and 14:00 all blank the directions become in, out, in.
                        if (!string.IsNullOrWhiteSpace(DeviceIds))
                        {
                            DataRow[] drs2 = dt.Select("DeviceId in(" + DeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                            for (int i = 0; i < drs2.Length; i++)
                            {
                                DataRow item = drs2[i];
                                if (string.IsNullOrWhiteSpace(item["AttDirection"].ToString()))
                                {
                                    item.BeginEdit();
                                    if (i % 2 == 0)
                                    {
                                        item["AttDirection"] = "in";

                                        objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(
                                           Convert.ToDateTime(item["LogDate"]).ToString("HH:mm:ss") + "()",
                                           Convert.ToDateTime(item["LogDate"]).ToString("HH:mm:ss") + "(in)");
                                    }
                                    else
                                    {
                                        item["AttDirection"] = "out";
                                        objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(
                                        Convert.ToDateTime(item["LogDate"]).ToString("HH:mm:ss") + "()",
                                        Convert.ToDateTime(item["LogDate"]).ToString("HH:mm:ss") + "(out)");
                                    }

                                    item.EndEdit();
                                }
                            }
                        }
                        // Later steps read only this field, so from here on it holds the
                        // gap-filtered punches with their directions filled in.
                        objAttCalculationPunchForFlexishift = dt;
                        dt.Dispose();
                    }

                    if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        // Each punch becomes "HH:mm(direction)label", joined with commas, for
                        // example "09:05(in)ME,18:10(out)OD". ReportPunchRecords and PunchRecords
                        // get the same text, and PunchDirections keeps only the directions, such
                        // as "in,out".
                        StringBuilder punchRecords = new StringBuilder();
                        StringBuilder PunchDirections = new StringBuilder();
                        foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                        {
                            string AttenndanceMarkingType = dr["AttenndanceMarkingType"] == DBNull.Value ? "" : dr["AttenndanceMarkingType"].ToString();
                            string DeviceSName = "";
                            string RecordName;
                            // The device short name is looked up only when the setting is on.
                            // Otherwise punches from devices without a fixed label get an empty
                            // label.
                            if (App_MasterSettings_IsSDNameInPRecords)
                            {
                                string DeviceId1 = dr["DeviceId"].ToString();
                                if (Master_DictionaryDeviceDetails.TryGetValue(Convert.ToInt32(DeviceId1), out DataRow row3))
                                {
                                    DeviceSName = row3["DeviceSName"].ToString();
                                }
                            }
                            // DeviceId 5 is labelled from its marking type, falling back to "ME",
                            // and DeviceId 2 is always "OD". Every other device uses its short
                            // name.
                            if (dr["DeviceId"].ToString() == "5" && AttenndanceMarkingType == "AttRegularize")
                            {
                                RecordName = "AttRegularize";
                            }
                            else if (dr["DeviceId"].ToString() == "5" && AttenndanceMarkingType == "Android")
                            {
                                RecordName = "Android";
                            }
                            else if (dr["DeviceId"].ToString() == "5")
                            {
                                RecordName = "ME";
                            }
                            else if (dr["DeviceId"].ToString() == "2")
                            {
                                RecordName = "OD";
                            }
                            else
                            {
                                RecordName = DeviceSName;
                            }
                            string Inout = dr["AttDirection"].ToString().Trim();
                            // Times here are written without seconds. The pair parser further down
                            // reads exactly these first five characters.
                            punchRecords.Append(Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm")).Append("(").Append(Inout).Append(")").Append(RecordName).Append(",");
                            PunchDirections.Append(Inout).Append(",");
                        }
                        objAttendanceLogs.ReportPunchRecords = punchRecords.ToString().TrimEnd(',');
                        objAttendanceLogs.PunchRecords = punchRecords.ToString().TrimEnd(',');
                        objAttendanceLogs.PunchDirections = PunchDirections.ToString().TrimEnd(',');
                    }

                    if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        // The default work duration is the span from the first to the last
                        // remaining punch, for example 09:05 to 18:10 gives 545 minutes. The
                        // checks below can still zero it.
                        TotWorkDur = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                        // The in time is the first row marked "in". Rows with a blank direction
                        // are not taken here.
                        foreach (DataRow item in objAttCalculationPunchForFlexishift.Rows)
                        {
                            if (item["AttDirection"].ToString() == "in")
                            {
                                PunchInTime = Convert.ToDateTime(item["LogDate"]);
                                break;
                            }
                        }
                    }
                    // The out time needs at least two rows and is the last row, whatever its
                    // direction.
                    if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 1)
                    {
                        PunchOutTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]);
                    }
                    // Duration is zeroed when no "in" row exists or the in time is after the out
                    // time. A lone "in" punch is caught by the second test, because PunchOutTime
                    // stays at MinValue.
                    if (PunchInTime.Equals(DateTime.MinValue))
                    {
                        TotWorkDur = 0;
                    }
                    else if (PunchInTime.Equals(DateTime.MinValue))
                    {
                        TotWorkDur = 0;
                    }
                    else if (PunchInTime > PunchOutTime)
                    {
                        TotWorkDur = 0;
                    }

                    // When first and last punch are not to be used, duration becomes the sum of
                    // matched in/out pairs, parsed back out of the PunchRecords text.
                    if (App_Category_IsConsiderFirstAndLastPunch == false)
                    {
                        TotWorkDur = 0;
                        List<DateTime> listOfPunchDate = new List<DateTime>();
                        string punchrecod = objAttendanceLogs.PunchRecords;
                        // For each "(out)" entry it searches back for the nearest "(in)" entry.
                        // Both times are taken from the HH:mm prefix on the process date, and an
                        // out earlier than its in is moved to the next day, so 22:00 to 06:00
                        // gives 480. Example: "09:00(in),13:00(out),14:00(in),18:30(out)" gives
                        // 240 + 270 = 510.
                        for (int t = 0; t < punchrecod.Split(',').Length; t++)
                        {
                            if (punchrecod.Split(',')[t].ToString().Contains("(out)"))
                            {
                                for (int w = t; w >= 0; w--)
                                {
                                    if (punchrecod.Split(',')[w].ToString().Contains("(in)"))
                                    {
                                        string PunchRCodePuIn = punchrecod.Split(',')[w].ToString();
                                        string PunchRCodePunOut = punchrecod.Split(',')[t].ToString();
                                        string hhmm1 = PunchRCodePuIn.Substring(0, 5);
                                        string hhmm2 = PunchRCodePunOut.Substring(0, 5);
                                        DateTime d1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + hhmm1);
                                        DateTime d2 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + hhmm2);
                                        if (d1 > d2)
                                        {
                                            d2 = d2.AddDays(1);
                                        }
                                        // The text is cut up to and including the in entry, then
                                        // through the out entry if it is still present. Each pair
                                        // is therefore counted once, and the scan restarts on the
                                        // shortened text.
                                        punchrecod = punchrecod.Remove(0, punchrecod.IndexOf(PunchRCodePuIn) + PunchRCodePuIn.Length);
                                        int index = punchrecod.IndexOf(PunchRCodePunOut) + PunchRCodePunOut.Length;
                                        if (punchrecod.Length >= index)
                                        {
                                            punchrecod = punchrecod.Remove(0, index);
                                        }

                                        listOfPunchDate.Add(d1);
                                        listOfPunchDate.Add(d2);
                                        t = 0;
                                        break;
                                    }
                                }
                            }
                        }
                        // The list holds in/out times in adjacent pairs, so each odd index is an
                        // out compared with the in just before it.
                        for (int f = 1; f < listOfPunchDate.Count; f += 2)
                        {
                            var minute = CommonFunction.DateDiff(DateInterval.Minute, listOfPunchDate[f - 1], listOfPunchDate[f]);
                            TotWorkDur = TotWorkDur + minute;
                        }
                    }

                    // Only the "No Shift +Absent" lone-punch rule sets this flag. When it is set,
                    // the flexi duration and overtime block is skipped.
                    bool IsSinglePunchNoShift = false;
                    // An empty view has Count 0, so with no punches the lone-punch handling below
                    // is skipped.
                    dv = new DataView();
                    if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                    {
                        dv = objAttCalculationPunchForFlexishift.DefaultView;
                    }

                    // A single punch that is "in" or blank is handled by the category's
                    // single-punch setting. A lone "out" punch skips all four options.
                    if (dv.Count == 1)
                    {
                        if (dv[0]["AttDirection"].ToString() == "in" || dv[0]["AttDirection"].ToString().Trim() == "")
                        {
                            DateTime att = new DateTime();
                            if (App_Category_ForSinglePunch == "In punch + 1 mins")
                            {
                                // A system "out" row one minute after the in punch is added, for
                                // example 09:05 gives 09:06. Columns are set by position, so this
                                // depends on the punch table's column order. TotWorkDur was
                                // computed before this row exists, so the extra minute adds no
                                // work time, but the new row does become the last row used for the
                                // out time later.
                                att = Convert.ToDateTime(dv[0]["LogDate"]).AddMinutes(1);
                                DataRowView row = dv.AddNew();
                                row.BeginEdit();
                                row[0] = 1;
                                row[1] = DateTime.Now;
                                row[2] = EmployeeCodeInDevice;
                                row[3] = att;
                                row[4] = "out";
                                row[5] = "out";
                                row[6] = "out";
                                row[7] = "0";
                                row[8] = "0";
                                row[9] = "System Entry";
                                row[10] = 4;
                                row[11] = "";
                                row.EndEdit();
                                if (objAttendanceLogs.AttCalculationPunch == null)
                                {
                                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                                }
                                objAttendanceLogs.AttCalculationPunch.Add(att);
                                objAttendanceLogs.PunchOutTime = att.ToString("HH:mm:ss") + "(SE)";
                                objAttendanceLogs.OutTimeTemptature = "";
                                objAttendanceLogs.PunchOutDeviceId = App_Device_SystemEntryDevice;
                                // The system entry is appended to PunchRecords only;
                                // ReportPunchRecords keeps the original single punch.
                                objAttendanceLogs.PunchRecords = string.Format("{0},{1:HH:mm:ss}(out)", objAttendanceLogs.PunchRecords, att);
                            }
                            else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                            {
                                objAttendanceLogs.PunchOutTime = "00:00";
                            }
                            else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                            {
                                // Lateness is measured only on an ordinary working day, against
                                // the shift begin time. Anything under the grace time counts as 0:
                                // begin 09:00 and punch 09:12 give 0 with 15 minutes of grace, or
                                // 12 with 10. A short leave long enough to cover it also clears
                                // it. The flexi block below sets LateAppearBy back to 0 whenever
                                // it runs.
                                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false)
                                {
                                    if (Convert.ToDateTime(dv[0]["LogDate"]) > App_Shift_BeginTime)
                                    {
                                        double LateComingBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, Convert.ToDateTime(dv[0]["LogDate"]));
                                        if (LateComingBy < App_Category_GraceTimeForLateComing)
                                        {
                                            LateComingBy = 0;
                                        }
                                        objAttendanceLogs.LateAppearBy = Convert.ToInt32(LateComingBy);

                                        if (objAttendanceLogs.IsOnShortLeave == 1 && objAttendanceLogs.LateAppearBy <= App_Category_ShortLeaveDurationMins)
                                        {
                                            objAttendanceLogs.LateAppearBy = 0;
                                        }

                                    }
                                }
                                objAttendanceLogs.PunchOutTime = "00:00";
                                objAttendanceLogs.OutTimeTemptature = "";
                                objAttendanceLogs.OutTimeDateTime = "1900-01-01";
                            }
                            else if (App_Category_ForSinglePunch == "No Shift +Absent")
                            {
                                // On an ordinary working day the lone punch is discarded
                                // completely: in/out times, temperatures and devices go back to
                                // the absent placeholders, and the shift becomes the no-shift id.
                                // On leave, weekly off, comp-off or holiday days this option
                                // changes nothing.
                                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false)
                                {
                                    objAttendanceLogs.PunchOutTime = "00:00";
                                    objAttendanceLogs.OutTimeTemptature = "";
                                    objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
                                    objAttendanceLogs.PunchInTime = "00:00";
                                    objAttendanceLogs.InTimeTemptature = "";
                                    objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00:00";
                                    objAttendanceLogs.ShiftId = App_Shift_NoShift;
                                    IsSinglePunchNoShift = true;
                                    objAttendanceLogs.PunchInDeviceId = App_Device_AbsentDevice;
                                    objAttendanceLogs.PunchOutDeviceId = App_Device_AbsentDevice;
                                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                                }
                            }
                        }
                    }
                    
                    DataRow drFlextime;
                    // A category flexi shift overrides the shift on the record unless a lone punch
                    // set no shift; otherwise that shift's flexi settings are looked up.
                    if (App_Category_FlexiShiftId > 0 && !IsSinglePunchNoShift)
                    {
                        drFlextime = Master_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId.ToString()).FirstOrDefault();
                        objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
                    }
                    else
                    {
                        // Only the first matching master row is used. If no flexi details exist
                        // for the shift id, drFlextime stays null and the duration, overtime and
                        // punch-time block below is skipped.
                        drFlextime = Master_FlexibleShiftDetails.Select("ShiftId=" + objAttendanceLogs.ShiftId.ToString()).FirstOrDefault();
                    }
                    // All duration, overtime and break figures below run only when flexi settings
                    // exist for the chosen shift and a lone punch did not set no shift.
                    if (drFlextime != null && !IsSinglePunchNoShift)
                    {
                        // Early going is the configured flexi duration minus the minutes worked,
                        // for example 540 − 500 = 40. It becomes 0 when nothing was worked, when
                        // the employee worked more than the duration, or when the shortfall is
                        // under the early-going grace; with 60 minutes of grace, 40 becomes 0.
                        double EarlyGoingMinutes = Convert.ToInt16(drFlextime["FlexiShiftDuration"]) - TotWorkDur;
                        if (TotWorkDur == 0)
                        {
                            EarlyGoingMinutes = 0;
                        }
                        if (EarlyGoingMinutes < 0 || EarlyGoingMinutes < App_Category_GracetimeForEarlyGoing)
                        {
                            EarlyGoingMinutes = 0;
                        }
                        // Overtime comes only from the flexi-only formula: minutes worked minus
                        // flexi duration, floored at 0, so 600 − 540 = 60. Any other formula
                        // leaves it at 0 here.
                        double payableDurationOniflexi = 0;
                        if (TotWorkDur > 0 && App_Category_OTFormula == "TotalDuration-ShiftDuration(Flexi Shift Only)")
                        {
                            payableDurationOniflexi = TotWorkDur - Convert.ToInt16(drFlextime["FlexiShiftDuration"]);

                            if (payableDurationOniflexi < 0) { payableDurationOniflexi = 0; }
                        }
                        // A positive duration under one minute is raised to 1, so a very short
                        // span still counts as worked time.
                        if (TotWorkDur > 0 && TotWorkDur < 1)
                        {
                            TotWorkDur = 1;
                        }


                        // With overtime not applicable, working hours are capped at the flexi
                        // duration, so 600 worked gives 540. Otherwise working hours are the flexi
                        // duration when overtime was found, and the uncapped minutes worked when
                        // it was not.
                        if (App_Category_OTFormula == "OT Not Applicable")
                        {
                            int FlexiShiftDuration1 = Convert.ToInt16(drFlextime["FlexiShiftDuration"]);
                            if (TotWorkDur > FlexiShiftDuration1)
                            {
                                objAttendanceLogs.WorkingHours = FlexiShiftDuration1;
                            }
                            else
                            {
                                objAttendanceLogs.WorkingHours = Convert.ToInt16(TotWorkDur);
                            }
                        }
                        else
                        {
                            objAttendanceLogs.WorkingHours = payableDurationOniflexi > 0 ? Convert.ToInt16(drFlextime["FlexiShiftDuration"]) : Convert.ToInt16(TotWorkDur);
                        }
                        // OverTimeE keeps the raw figure. OverTime then gets the minimum and
                        // maximum limits and, when approval is not required, the rounding steps.
                        // OverTimeE is rounded only when approval is required.
                        objAttendanceLogs.OverTimeE = Convert.ToInt16(payableDurationOniflexi);
                        objAttendanceLogs.OverTime = Convert.ToInt16(payableDurationOniflexi);
                        // Overtime under the category minimum is dropped to 0. When the cap is
                        // enabled, anything above the maximum is cut to it.
                        if ((objAttendanceLogs.OverTime) < App_Category_MinOT)
                        {
                            objAttendanceLogs.OverTime = 0;
                        }

                        if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT)
                        {
                            objAttendanceLogs.OverTime = App_Category_MaxOT;
                        }


                        // Nearest-hour rounding: a remainder under 30 minutes is dropped and 30 or
                        // more goes up to the next hour. So 85 becomes 60 and 90 becomes 120.
                        if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0 && App_Category_IsOTApprovalRequired == false)
                        {
                            int hr = objAttendanceLogs.OverTime / 60;
                            int min = objAttendanceLogs.OverTime % 60;
                            if (min > 0)
                            {
                                if (min < 30)
                                {
                                    objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - min;
                                }
                                else
                                {
                                    objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - min);
                                }
                            }
                        }
                        // The same nearest-hour rounding runs again under the nearest-minutes
                        // setting when its step is neither 15 nor 30 minutes.
                        if (App_Category_IsRoundOTtoNearest && App_Category_RoundOTtoNearestMins != 15 && App_Category_RoundOTtoNearestMins != 30 && objAttendanceLogs.OverTime > 0 && App_Category_IsOTApprovalRequired == false)
                        {
                            int hr = objAttendanceLogs.OverTime / 60;
                            int min = objAttendanceLogs.OverTime % 60;
                            if (min > 0)
                            {
                                if (min < 30)
                                {
                                    objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - min;
                                }
                                else
                                {
                                    objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - min);
                                }
                            }
                        }
                        // The same nearest-hour rounding is applied to OverTimeE, but only when
                        // overtime needs approval.
                        if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTimeE > 0 && App_Category_IsOTApprovalRequired == true)
                        {
                            int hr = objAttendanceLogs.OverTimeE / 60;
                            int min = objAttendanceLogs.OverTimeE % 60;
                            if (min > 0)
                            {
                                if (min < 30)
                                {
                                    objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - min;
                                }
                                else
                                {
                                    objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE + (60 - min);
                                }
                            }
                        }

                        //Round Down OT to Nearest Hour
                        if (App_Category_IsRoundDownOTtoNearestHour && objAttendanceLogs.OverTime > 0 && App_Category_IsOTApprovalRequired == false)
                        {
                            // A remainder under 30 rounds down to the hour, and 31 to 59 becomes
                            // half past, so 75 gives 60 and 100 gives 90. A remainder of exactly
                            // 30 is left as it is.
                            int hr = objAttendanceLogs.OverTime / 60;
                            int min = objAttendanceLogs.OverTime % 60;
                            if (min > 0)
                            {
                                if (min < 30)
                                {
                                    objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - min;
                                }
                                else if (min > 30 && min < 60)
                                {
                                    objAttendanceLogs.OverTime = (hr * 60) + 30;
                                }
                            }
                        }

                        // For 15-minute steps, a remainder of 1 to 7 is dropped and 9 to 14
                        // becomes 8 past the step, so 52 gives 45 and 58 gives 53. For 30-minute
                        // steps, 1 to 14 is dropped and 16 to 29 becomes 15 past, so 50 gives 45.
                        // A remainder of exactly 8 or 15 is left unchanged.
                        if (App_Category_IsRoundOTtoNearest && objAttendanceLogs.OverTime > 0 && App_Category_IsOTApprovalRequired == false)
                        {

                            if (App_Category_RoundOTtoNearestMins == 15)
                            {
                                int hr = objAttendanceLogs.OverTime / 15;
                                int min = objAttendanceLogs.OverTime % 15;
                                if (min > 0)
                                {
                                    if (min < 8)
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - min;
                                    }
                                    else if (min > 8 && min < 15)
                                    {
                                        objAttendanceLogs.OverTime = (hr * 15) + 8;
                                    }
                                }
                            }
                            if (App_Category_RoundOTtoNearestMins == 30)
                            {
                                int hr = objAttendanceLogs.OverTime / 30;
                                int min = objAttendanceLogs.OverTime % 30;
                                if (min > 0)
                                {
                                    if (min < 15)
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - min;
                                    }
                                    else if (min > 15 && min < 30)
                                    {
                                        objAttendanceLogs.OverTime = (hr * 30) + 15;
                                    }
                                }
                            }
                        }

                        // The round-down-to-hour rule is repeated for OverTimeE when approval is
                        // required, with the same bands as for OverTime.
                        if (App_Category_IsRoundDownOTtoNearestHour && objAttendanceLogs.OverTimeE > 0 && App_Category_IsOTApprovalRequired == true)
                        {
                            int hr = objAttendanceLogs.OverTimeE / 60;
                            int min = objAttendanceLogs.OverTimeE % 60;
                            if (min > 0)
                            {
                                if (min < 30)
                                {
                                    objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - min;
                                }
                                else if (min > 30 && min < 60)
                                {
                                    objAttendanceLogs.OverTimeE = (hr * 60) + 30;
                                }
                            }
                        }
                        // Lateness and its adjustments are always cleared on this path, so flexi
                        // shifts are judged only by the early-going shortfall.
                        objAttendanceLogs.LateAppearBy = 0;
                        objAttendanceLogs.LateByAdjustment = 0;
                        objAttendanceLogs.LateComEarlygoingAdjustment = 0;
                        objAttendanceLogs.EarlyDepartureBy = Convert.ToInt16(EarlyGoingMinutes);
                        // Early departure is cleared when a short leave covers the shortfall or
                        // when the day is a leave day.
                        if (objAttendanceLogs.IsOnShortLeave == 1 && objAttendanceLogs.EarlyDepartureBy <= App_Category_ShortLeaveDurationMins)
                        {
                            objAttendanceLogs.EarlyDepartureBy = 0;
                        }

                        if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true)
                        {
                            objAttendanceLogs.EarlyDepartureBy = 0;
                        }
                        // On a weekly off, holiday or restricted holiday with this setting on, all
                        // minutes worked become overtime and working hours drop to 0. The break
                        // can optionally be deducted, so 480 worked with a 60-minute break gives
                        // 420. TotalDuration is recalculated further down.
                        if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.WorkingHours > 0)
                        {
                            if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true || Convert.ToBoolean(objAttendanceLogs.Holiday) == true || Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt32(TotWorkDur);
                                objAttendanceLogs.OverTimeE = Convert.ToInt32(TotWorkDur);
                                objAttendanceLogs.TotalDuration = 0;
                                objAttendanceLogs.WorkingHours = 0;

                                if (App_Category_IsDeductBreakDuInOTWOHP == true)
                                {
                                    objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - Convert.ToInt16(drFlextime["FlexiShiftBreakDuration"]);
                                    objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - Convert.ToInt16(drFlextime["FlexiShiftBreakDuration"]);
                                }
                            }
                        }

                        // In-time fields come from the first row that is "in" or blank. If there
                        // is none, the absent placeholders from the top remain.
                        foreach (DataRow item in objAttCalculationPunchForFlexishift.Rows)
                        {
                            if (item["AttDirection"].ToString() == "in" || item["AttDirection"].ToString().Trim() == "")
                            {
                                objAttendanceLogs.PunchInTime = Convert.ToDateTime(item["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.InTimeDateTime = Convert.ToDateTime(item["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                                objAttendanceLogs.PunchInDeviceId = Convert.ToInt16(item["DeviceId"]);
                                objAttendanceLogs.InTimeTemptature = item["Temperature"] == DBNull.Value ? "" : Convert.ToString(item["Temperature"]);
                                
                                break;
                            }
                        }

                        // When first and last punch are not used, the loop does not stop early, so
                        // the out fields end up from the last "out" row. Otherwise they come from
                        // the last row whenever there are two or more rows, or from a lone "out"
                        // row.
                        if (App_Category_IsConsiderFirstAndLastPunch == false)
                        {
                            foreach (DataRow item in objAttCalculationPunchForFlexishift.Rows)
                            {
                                if (item["AttDirection"].ToString() == "out")
                                {
                                    objAttendanceLogs.PunchOutTime = Convert.ToDateTime(item["LogDate"]).ToString("HH:mm:ss");
                                    objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(item["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                                    objAttendanceLogs.OutTimeTemptature = item["Temperature"] == DBNull.Value ? "" : Convert.ToString(item["Temperature"]);
                                    objAttendanceLogs.PunchOutDeviceId = Convert.ToInt16(item["DeviceId"]);
                                    
                                }
                            }
                        }
                        else
                        {
                            if (objAttCalculationPunchForFlexishift.Rows.Count > 1 || (objAttCalculationPunchForFlexishift.Rows.Count == 1 && objAttCalculationPunchForFlexishift.Rows[0]["AttDirection"].ToString() == "out"))
                            {
                                objAttendanceLogs.PunchOutTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                                objAttendanceLogs.PunchOutDeviceId = Convert.ToInt16(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["DeviceId"]);
                                objAttendanceLogs.OutTimeTemptature = objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["Temperature"] == DBNull.Value ? "" : Convert.ToString(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["Temperature"]);

                            }
                        }
                        //NET WORKING HOUR STARTS]
                        int Duration = Convert.ToInt16(drFlextime["FlexiShiftBreakDuration"]);
                        // The break starts at the flexi shift's configured break duration. When
                        // break punch margins are set, the break window is widened by them, and
                        // the span from the first to the last punch inside it replaces that value.
                        // Example: a 13:00–14:00 break with 15-minute margins covers 12:45–14:15,
                        // and punches at 12:58 and 13:40 give 42. At least two punches must fall
                        // in the window.
                        if (App_Shift_Break1PunchBeginBefore > 0 && App_Shift_Break1PunchEndAfter > 0)
                        {
                            DateTime BreakBeginTime = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore);
                            DateTime BreakEndTime = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter);

                            DataRow[] drBreak = objAttCalculationPunchForFlexishift.Select("LogDate>='" + BreakBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate<='" + BreakEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                            if (drBreak.Length > 1)
                            {
                                DateTime inTime = Convert.ToDateTime(drBreak[0]["LogDate"]);
                                DateTime outTime = Convert.ToDateTime(drBreak[(drBreak.Length - 1)]["LogDate"]);

                                Duration = CommonFunction.DateDiff_int(DateInterval.Minute, inTime.ToString("yyyy-MM-dd HH:mm:ss"), outTime.ToString("yyyy-MM-dd HH:mm:ss"));

                            }
                        }

                        // With interruption punches counted as break, the break restarts at 0 and
                        // sums each pair of punches strictly between the in and out times. Punches
                        // at 13:00, 13:30, 16:00 and 16:10 give 30 + 10 = 40. An unpaired last
                        // punch adds nothing, because the failed read of its partner is caught.
                        if (App_Category_IsConIntrPunchInBreak)
                        {
                            Duration = 0;
                            DataRow[] drBreaks = objAttCalculationPunchForFlexishift.Select("LogDate>'" + PunchInTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate<'" + PunchOutTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                            if (drBreaks.Length > 0)
                            {
                                for (int i = 0; i < drBreaks.Length; i += 2)
                                {
                                    try
                                    {
                                        int d = CommonFunction.DateDiff_int(DateInterval.Minute, Convert.ToDateTime(drBreaks[i]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(drBreaks[i + 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                                        Duration = Duration + d;
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                            }
                        }

                        // The shift's flexi break acts as a minimum: with 60 configured, a
                        // measured 42 becomes 60 while 75 stays 75.
                        if (App_Shift_FlexiShiftBreakDuration > 0 && Duration <= App_Shift_FlexiShiftBreakDuration)
                        {
                            Duration = App_Shift_FlexiShiftBreakDuration;
                        }
                        // The break is taken off working hours only on shifts that are not partial
                        // days, only when the setting is on, and only when there are working
                        // hours, for example 540 − 60 = 480.
                        if (App_Shift_IsPartialDay == false)
                        {
                            if (App_Category_IsDeductBreakHourFromWorkDuration && objAttendanceLogs.WorkingHours > 0)
                            {
                                objAttendanceLogs.WorkingHours = objAttendanceLogs.WorkingHours - Duration;
                            }
                        }
                        // Total duration is working hours plus overtime under that formula.
                        // Otherwise it is the raw minutes worked, before any break deduction.
                        if (App_Category_TotalDurationFormula == "WorkDuration+OT")
                        {
                            objAttendanceLogs.TotalDuration = objAttendanceLogs.WorkingHours + objAttendanceLogs.OverTime;
                        }
                        else
                        {
                            objAttendanceLogs.TotalDuration = Convert.ToInt32(TotWorkDur);
                        }
                    }

                    // Comp-off on a weekly off, holiday or restricted holiday is graded by working
                    // hours, with the no-comp-off limit checked first. With limits of 120 and 240,
                    // 100 gives 0, 200 gives 0.5 and 300 gives 1. When no rule matches, CompOff is
                    // left as it was.
                    if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
                    {
                        if (objAttendanceLogs.WorkingHours > 0)
                        {
                            if (App_Category_IsCalculateNoCompOff == true || (App_Category_IsCalculateHalfCompOff == true))
                            {
                                if (App_Category_IsCalculateNoCompOff == true && (objAttendanceLogs.WorkingHours) <= App_Category_CalculateNoCompOffMins)
                                {
                                    objAttendanceLogs.CompOff = 0;
                                }
                                else if (App_Category_IsCalculateHalfCompOff == true && (objAttendanceLogs.WorkingHours) < App_Category_CalculateHalfCompOffMins)
                                {
                                    objAttendanceLogs.CompOff = 0.50;
                                }
                                else if (App_Category_IsCalculateHalfCompOff == true && (objAttendanceLogs.WorkingHours) >= App_Category_CalculateHalfCompOffMins)
                                {
                                    objAttendanceLogs.CompOff = 1;
                                }
                            }
                        }
                    }

                    // When approval is required, overtime comes only from an approved
                    // EmployeeOTApproved row for this date and employee. Oracle uses ROWNUM
                    // instead of TOP 1. A result of 0 or less clears all four overtime fields.
                    if (App_Category_IsOTApprovalRequired)
                    {
                        objAttendanceLogs.OverTime = 0;
                        var selct = "Select top 1 OverTime from EmployeeOTApproved where AttendanceDate=#" + objAttendanceLogs.ProcessAttDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and IsApproved=1";
                        if (DatabaseType == "Oracle")
                        {
                            selct = "Select OverTime from EmployeeOTApproved where AttendanceDate=#" + objAttendanceLogs.ProcessAttDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and IsApproved=1 and ROWNUM <= 1";
                        }
                        int OverTime = eTime_ExecuteScalarInt(selct, CloudAccountName);
                        if (OverTime > 0)
                        {
                            objAttendanceLogs.OverTime = OverTime;
                        }
                        else
                        {
                            objAttendanceLogs.OverTime = 0;
                            objAttendanceLogs.OverTime1 = 0;
                            objAttendanceLogs.OverTime2 = 0;
                            objAttendanceLogs.OverTime3 = 0;
                        }
                    }

                    // Overtime comp-off on a normal day is skipped on weekly offs and holidays,
                    // but restricted holidays are not excluded. With limits of 60 and 240, 45
                    // gives 0, 180 gives 0.5 and 300 gives 1.
                    if (objAttendanceLogs.OverTime > 0 && objAttendanceLogs.WeeklyOff == 0 && objAttendanceLogs.Holiday == 0)
                    {
                        if (App_Category_IsCalNoCompOffNormalOT == true && objAttendanceLogs.OverTime <= App_Category_CalNoCompOffNormalOTMins)
                        {
                            objAttendanceLogs.CompOff = 0;
                        }
                        else if (App_Category_IsCalHalfCompOffNormalOT == true && objAttendanceLogs.OverTime <= App_Category_CalHalfCompOffNormalOTMins)
                        {
                            objAttendanceLogs.CompOff = 0.50;
                        }
                        else if (App_Category_IsCalHalfCompOffNormalOT == true && objAttendanceLogs.OverTime > App_Category_CalHalfCompOffNormalOTMins)
                        {
                            objAttendanceLogs.CompOff = 1;
                        }
                    }

                    // Overtime is copied into bucket 1 on a weekly off, bucket 3 on a holiday and
                    // bucket 2 otherwise. A weekly off wins when both flags are set.
                    if (objAttendanceLogs.WeeklyOff == 1)
                    {
                        objAttendanceLogs.OverTime1 = objAttendanceLogs.OverTime;
                        return;
                    }
                    else if (objAttendanceLogs.Holiday == 1)
                    {
                        objAttendanceLogs.OverTime3 = objAttendanceLogs.OverTime;
                        return;
                    }
                    else
                    {
                        objAttendanceLogs.OverTime2 = objAttendanceLogs.OverTime;
                    }

                    #endregion
                }
            }
        }
    }
}
