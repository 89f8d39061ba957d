/*
 * Works out one employee's attendance for one day under a flexible shift, which applies only when
 * the fixed-shift setting is off and either the category names a flexi shift or the shift schedule
 * type is "Flexible". It reads that day's punches from the shared table
 * objAttCalculationPunchForFlexishift, with the employee's previous-day log and the flexi shift,
 * device and category settings. It writes the results into the passed AttendanceLogs object. First
 * it drops punches that belong to the previous day's overnight shift, then gives alternating
 * in/out directions to punches from alternate devices and builds the punch record string. It then
 * totals worked minutes and derives early going, overtime, in/out times, break deduction and
 * comp-off from that total, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
        private void CalculationforFlexiShift(eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Outside flexible scheduling the method changes nothing, so the log keeps whatever
            // the other calculations set.
            if (!App_MasterSettings_IsFixedShift && (App_Category_FlexiShiftId > 0 || App_Shift_ShiftScheduleType == "Flexible"))
            {
                objAttendanceLogs.ReportPunchRecords = "";
                double TotalMinutes = 0;
                App_Shift_IsMarkHalfDayTime = false;
                App_Shift_IsMarkHalfEarlyBy = false;

                // These defaults stay in place when no punch row sets the in/out time and device
                // below, including the early return for an overnight carry-over.
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00");
                objAttendanceLogs.InTime = "00:00";
                objAttendanceLogs.InDeviceId = 3;
                objAttendanceLogs.OutTime = "00:00";
                objAttendanceLogs.OutDeviceId = 3;
                
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // Looks up the employee's log for the day before, so that day's shift can show
                    // whether it runs past midnight into this date.
                    DataRow drPunch = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
                    if (drPunch != null)
                    {
                        DataRow drFlexiShiftDetails = Master_FlexibleShiftDetails.Select("ShiftId=" + drPunch["ShiftId"]).FirstOrDefault();
                        if (drFlexiShiftDetails != null && drFlexiShiftDetails["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(drFlexiShiftDetails["IsFlexiShiftEndNextDay"]))
                        {
                            // Keeps only punches later than one minute after the previous shift's
                            // next-day end time on this date, sorted by LogDate. With an end time
                            // of 06:00, only punches after 06:01:00 count for today. The earlier
                            // ones belong to yesterday's shift.
                            DataRow[] Drow = objAttCalculationPunchForFlexishift.Select("LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drFlexiShiftDetails["FlexiShiftNextDayEndTime"]).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                            if (Drow.Length > 0)
                            {
                                objAttCalculationPunchForFlexishift = Drow.CopyToDataTable();
                            }
                            else
                            {
                                // If every punch belonged to yesterday's shift, the table is
                                // emptied and the method returns with the midnight defaults set
                                // above.
                                objAttCalculationPunchForFlexishift = new DataTable();
                                return;
                            }
                        }
                    }

                    DataTable objAttCalculationNewPunch = new DataTable();
                    // This assignment makes both variables refer to the same table, so setting
                    // directions on its rows below edits objAttCalculationPunchForFlexishift
                    // directly.
                    objAttCalculationNewPunch = objAttCalculationPunchForFlexishift;
                    DataRow[] drarrAlternateInOutDevice = Master_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                    string strAlternateInOutDevice = "";
                    foreach (DataRow drAlternateInOutDevice in drarrAlternateInOutDevice)
                    {
                        strAlternateInOutDevice += drAlternateInOutDevice["DeviceId"].ToString() + ",";
                    }
                    // The trailing 0 keeps the IN list well formed even with no alternate devices.
                    // Devices 4 and 7 give "4,7,0", and no devices give "0".
                    strAlternateInOutDevice += "0";
                    DataRow[] drarrNewPunch = objAttCalculationNewPunch.Select("DeviceId in(" + strAlternateInOutDevice + ")", "LogDate asc", DataViewRowState.CurrentRows);

                    for (int i = 0; i < drarrNewPunch.Length; i++)
                    {
                        DataRow dr = drarrNewPunch[i];
                        dr.BeginEdit();
                        // Directions are set by position in LogDate order: punches at 08:00,
                        // 12:00, 13:00 and 17:00 become in, out, in, out. Punches from other
                        // devices keep the direction they already had.
                        if (i % 2 == 0)
                        {
                            dr["AttDirection"] = "in";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + "(in)");
                        }
                        else
                        {
                            dr["AttDirection"] = "out";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + "(out)");
                        }
                        dr.EndEdit();
                    }
                    objAttCalculationPunchForFlexishift = objAttCalculationNewPunch;
                }

                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    string tempPunchRecords = "";
                    foreach (DataRow drelement in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // Builds entries of the form "HH:mm(direction)," in the table's row order,
                        // such as "08:00(in),17:00(out),". The pairing loop below parses this same
                        // string from PunchRecords.
                        tempPunchRecords = tempPunchRecords + Convert.ToDateTime(drelement["LogDate"]).ToString("HH:mm") + "(" + drelement["AttDirection"].ToString().Trim() + "),";
                    }
                    objAttendanceLogs.ReportPunchRecords = tempPunchRecords;
                    objAttendanceLogs.PunchRecords = tempPunchRecords;
                }

                DateTime mincheckin = DateTime.MinValue;
                DateTime maxcheckout = DateTime.MinValue;

                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // Starts with the span from the first row to the last row. Later checks and
                    // pair summing may replace it.
                    TotalMinutes = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));

                    foreach (DataRow drelement in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // mincheckin is the first punch marked "in". It stays DateTime.MinValue
                        // when there is none.
                        if (drelement["AttDirection"].ToString() == "in")
                        {
                            mincheckin = Convert.ToDateTime(drelement["LogDate"]);
                            break;
                        }
                    }
                }

                if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                {
                    // maxcheckout is set only when there are at least two punches, so a single
                    // punch leaves it at DateTime.MinValue.
                    maxcheckout = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]);
                }

                // With no "in" punch there is no start, so worked time is zero.
                if (mincheckin.Equals(DateTime.MinValue))
                {
                    TotalMinutes = 0;
                }
                else if (mincheckin.Equals(DateTime.MinValue))
                {
                    TotalMinutes = 0;
                }
                else if (mincheckin > maxcheckout)
                {
                    TotalMinutes = 0;
                }
                {
                    // Calculate total in out consider all
                    if (!App_Category_IsConsiderFirstAndLastPunch)
                    {
                        TotalMinutes = 0;
                        List<DateTime> inouts = new List<DateTime>();
                        string punchrecord = objAttendanceLogs.PunchRecords;
                        for (int i = 0; i < punchrecord.Split(',').Length; i++)
                        {
                            if (punchrecord.Split(',')[i].ToString().Contains("out"))
                            {
                                for (int j = i; j >= 0; j--)
                                {
                                    // Searching back from i finds the nearest entry containing
                                    // "in". "(out)" does not contain "in", so out entries are
                                    // passed over.
                                    if (punchrecord.Split(',')[j].ToString().Contains("in"))
                                    {
                                        string intimecal = punchrecord.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                        string outtimecal = punchrecord.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                        DateTime dtintimecal = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + intimecal);
                                        DateTime dtouttimecal = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outtimecal);

                                        // An out time earlier than its in time is taken as the
                                        // next day. In 22:00 and out 06:00 gives 480 minutes
                                        // rather than a negative span.
                                        if (dtintimecal > dtouttimecal)
                                        {
                                            dtouttimecal = dtouttimecal.AddDays(1);
                                        }

                                        // Removing through the matched in and then the matched out
                                        // leaves a string that starts with a comma. For
                                        // "08:00(in),12:00(out),13:00(in),17:00(out)," the first
                                        // pass leaves ",13:00(in),17:00(out),".
                                        punchrecord = punchrecord.Remove(0, punchrecord.IndexOf(intimecal + "(in)") + (intimecal + "(in)").Length);
                                        punchrecord = punchrecord.Remove(0, punchrecord.IndexOf(outtimecal + "(out)") + (outtimecal + "(out)").Length);
                                        inouts.Add(dtintimecal);
                                        inouts.Add(dtouttimecal);
                                        // After the loop's increment, scanning restarts at index
                                        // 1. Index 0 is now the empty entry before the leading
                                        // comma. The example above yields the pairs 08:00–12:00
                                        // and 13:00–17:00.
                                        i = 0;
                                        break;
                                    }
                                }
                            }
                        }
                        // inouts holds in/out pairs in order. The example sums 240 + 240 = 480
                        // minutes.
                        for (int inoutindex = 1; inoutindex < inouts.Count; inoutindex += 2)
                        {
                            TotalMinutes = TotalMinutes + CommonFunction.DateDiff(DateInterval.Minute, inouts[inoutindex - 1], inouts[inoutindex]);
                        }
                    }

                    // Flexi Shift calculation
                    {
                        DataRow drFlexiShiftDetails;
                        // A category flexi shift takes precedence and also overwrites the log's
                        // ShiftId. Otherwise the log's own shift is looked up.
                        if (App_Category_FlexiShiftId > 0)
                        {
                            drFlexiShiftDetails = Master_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                            objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
                        }
                        else
                        {
                            drFlexiShiftDetails = Master_FlexibleShiftDetails.Select("ShiftId=" + objAttendanceLogs.ShiftId).FirstOrDefault();
                        }

                        if (drFlexiShiftDetails != null)
                        {
                            // EarlyBy is the shortfall against the flexi duration. With a duration
                            // of 540 and 480 worked, it is 60. If it is negative or below the
                            // early-going grace, it becomes zero: with a grace of 15, 530 worked
                            // gives 10, which becomes 0.
                            double EarlyBy = Convert.ToInt16(drFlexiShiftDetails["FlexiShiftDuration"]) - TotalMinutes;
                            if (EarlyBy < 0 || EarlyBy < App_Category_GracetimeForEarlyGoing)
                            {
                                EarlyBy = 0;
                            }

                            double OverTime = 0;
                            // Overtime is computed only under this exact formula text. With a
                            // duration of 540 and 600 worked, overtime is 60.
                            if (TotalMinutes > 0 && App_Category_OTFormula == "TotalDuration-ShiftDuration(Flexi Shift Only)")
                            {
                                OverTime = TotalMinutes - Convert.ToInt16(drFlexiShiftDetails["FlexiShiftDuration"]);
                                if (OverTime < 0)
                                {
                                    OverTime = 0;
                                }
                            }

                            // A positive total under one minute is raised to 1, so it is not
                            // rounded away to zero.
                            if (TotalMinutes > 0 && TotalMinutes < 1)
                            {
                                TotalMinutes = 1;
                            }

                            // When there is overtime, Duration is capped at the flexi duration and
                            // the excess is reported as overtime. Otherwise Duration is the worked
                            // total.
                            objAttendanceLogs.Duration = OverTime > 0 ? Convert.ToInt16(drFlexiShiftDetails["FlexiShiftDuration"]) : Convert.ToInt16(TotalMinutes);
                            // OverTimeE keeps the raw overtime. Only OverTime goes through the
                            // minimum, maximum and rounding steps below.
                            objAttendanceLogs.OverTimeE = Convert.ToInt16(OverTime);
                            objAttendanceLogs.OverTime = Convert.ToInt16(OverTime);

                            // Overtime under the category minimum is dropped. When no minimum is
                            // set, the lifted comparison is false and nothing changes.
                            if (objAttendanceLogs.OverTime < App_Category_MinOT && App_Category_MinOT.HasValue)
                            {
                                objAttendanceLogs.OverTime = 0;
                            }

                            if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT)
                            {
                                objAttendanceLogs.OverTime = App_Category_MaxOT;
                            }

                            // Rounds to the nearest hour, with 30 minutes rounding up. 95 becomes
                            // 120, and 80 becomes 60.
                            if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
                            {
                                int mins1 = objAttendanceLogs.OverTime % 60;
                                if (mins1 > 0)
                                {
                                    if (mins1 < 30)
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - mins1;
                                    }
                                    else
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - mins1);
                                    }
                                }
                            }

                            // A flexible shift has no fixed start, so late-coming values are
                            // zeroed. Only early going is reported.
                            objAttendanceLogs.LateBy = 0;
                            objAttendanceLogs.LateByAdjustment = 0;
                            objAttendanceLogs.LateComEarlygoingAdjustment = 0;
                            objAttendanceLogs.EarlyBy = Convert.ToInt16(EarlyBy);

                            foreach (DataRow dritem in objAttCalculationPunchForFlexishift.Rows)
                            {
                                // InTime is the first punch marked "in" or left without a
                                // direction.
                                if (dritem["AttDirection"].ToString() == "in" || dritem["AttDirection"].ToString().Trim() == "")
                                {
                                    objAttendanceLogs.InTime = Convert.ToDateTime(dritem["LogDate"]).ToString("HH:mm:ss");
                                    objAttendanceLogs.InDeviceId = Convert.ToInt16(dritem["DeviceId"]);
                                    break;
                                }
                            }

                            if (!App_Category_IsConsiderFirstAndLastPunch)
                            {
                                // The loop does not break, so the last punch marked "out" gives
                                // OutTime.
                                foreach (DataRow dritem in objAttCalculationPunchForFlexishift.Rows)
                                {
                                    if (dritem["AttDirection"].ToString() == "out")
                                    {
                                        objAttendanceLogs.OutTime = Convert.ToDateTime(dritem["LogDate"]).ToString("HH:mm:ss");
                                        objAttendanceLogs.OutDeviceId = Convert.ToInt16(dritem["DeviceId"]);
                                    }
                                }
                            }
                            else if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                            {
                                // In first/last mode, the last punch is the out time when there
                                // are at least two punches.
                                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.OutDeviceId = Convert.ToInt16(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["DeviceId"]);
                            }

                            // The flexi shift's own break duration is the default. The steps below
                            // may replace it.
                            int BreakTime = Convert.ToInt16(drFlexiShiftDetails["FlexiShiftBreakDuration"]);

                            // When a break-1 punch window is configured, break time becomes the
                            // span between the first and last punches inside it. With a
                            // 13:00–14:00 break and 15 minutes on each side, the window is
                            // 12:45–14:15, and punches at 12:58 and 13:50 give 52.
                            if (App_Shift_Break1PunchBeginBefore > 0 && App_Shift_Break1PunchEndAfter > 0)
                            {
                                DateTime InRangeFrom = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore);
                                DateTime InRangeTo = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter);
                                DataRow[] Drow = objAttCalculationPunchForFlexishift.Select("LogDate>='" + InRangeFrom.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate<='" + InRangeTo.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                                if (Drow.Length > 1)
                                {
                                    DateTime ConsiderBegin = Convert.ToDateTime(Drow[0]["LogDate"]);
                                    DateTime ConsiderEnd = Convert.ToDateTime(Drow[Drow.Length - 1]["LogDate"]);
                                    BreakTime = CommonFunction.DateDiff_int(DateInterval.Minute, ConsiderBegin.ToString("yyyy-MM-dd HH:mm:ss"), ConsiderEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                            }

                            if (App_Category_IsConIntrPunchInBreak)
                            {
                                BreakTime = 0;
                                // Only punches strictly between the first in and the last punch
                                // are taken. They are paired 0–1, 2–3 and so on. For 08:00, 12:00,
                                // 12:45 and 17:00, that gives 45.
                                DataRow[] Drow = objAttCalculationPunchForFlexishift.Select("LogDate>'" + mincheckin.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate<'" + maxcheckout.ToString("yyyy-MM-dd HH:mm:ss")+"'");
                                if (Drow.Length > 0)
                                {
                                    for (int i = 0; i < Drow.Length; i = i + 2)
                                    {
                                        try
                                        {
                                            // With an odd number of inner punches, Drow[i + 1]
                                            // runs past the end on the last pass. The empty catch
                                            // skips that lone punch.
                                            int IntervalDiff = CommonFunction.DateDiff_int(DateInterval.Minute, Convert.ToDateTime(Drow[i]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(Drow[i + 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                                            BreakTime = BreakTime + IntervalDiff;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }

                            // The break is never counted below the configured minimum break-1
                            // duration, including when no break was punched.
                            if (App_Shift_MinBreak1Duration > 0 && BreakTime <= App_Shift_MinBreak1Duration)
                            {
                                BreakTime = App_Shift_MinBreak1Duration;
                            }

                            // TotalDuration is assigned only here, when the break is deducted from
                            // Duration.
                            if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration)
                            {
                                objAttendanceLogs.Duration = (objAttendanceLogs.Duration - BreakTime);
                                objAttendanceLogs.TotalDuration = objAttendanceLogs.Duration;
                            }
                        }

                        // On a weekly off, holiday or restricted holiday, time worked earns
                        // comp-off by duration thresholds. With limits of 120 and 240 minutes, 100
                        // gives 0, 200 gives 0.5 and 300 gives 1. If no flag applies, CompOff is
                        // left unchanged.
                        if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
                        {
                            if (objAttendanceLogs.Duration > 0)
                            {
                                if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                                {
                                    if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                                    {
                                        objAttendanceLogs.CompOff = 0;
                                        return;
                                    }
                                    else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                                    {
                                        objAttendanceLogs.CompOff = 0.5;
                                        return;
                                    }
                                    else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins)
                                    {
                                        objAttendanceLogs.CompOff = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
