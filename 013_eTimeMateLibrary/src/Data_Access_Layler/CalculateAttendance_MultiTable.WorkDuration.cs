/*
 * Computes one employee-day's attendance figures from punch times and the shift and category
 * settings held in this class's App_ fields, and writes them onto the AttendanceLogs object passed
 * in. Work and total duration come first, either from the first and last punch clamped to the
 * shift or from paired in/out entries in PunchRecords, and then lose the break minutes. Late and
 * early minutes, grace, missed-punch flags, quarter-day leave and the late-coming adjustment
 * follow, then overtime by the configured formula, its limits and rounding, holiday overtime,
 * comp-off and the overtime split. The class fields objAttCalculationPunchDataView and
 * Employee_AttendanceLogsDetailsForContinuousLate, and all App_ settings, must be loaded for the
 * day before the call. Later steps read values set by earlier ones, so the order of steps matters.
 */
#region References
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
#endregion
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Expects AttCalculationPunch to hold at least one punch in time order, because its first
        /// and last entries are read without a count check; a single punch gives zero total and
        /// work duration.
        /// </summary>
        public void GetEmployeeWorkDuration(eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Both values are minutes; the work figure is limited to the shift, while the total
            // figure counts every punched minute.
            double EmployeeWorkDuration = 0, EmployeeTotalDuration = 0;

            // Minute-precision text forms of the shift bounds, used only by the overtime formulas
            // that pass strings to CommonFunction.DateDiff; the seconds are dropped.
            string App_Shift_BeginTimeForLateEarly = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string App_Shift_EndTimeForLateEarly = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");

            //Calculate TotalDuration
            EmployeeTotalDuration = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0], objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);

            //Get First and Last Punch for WorkDuration
            DateTime FirstPunchForWorkDuration = objAttendanceLogs.AttCalculationPunch[0], LastPunchForWorkDuration = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1];

            // Clamps the work span to the shift, e.g. shift 09:00-18:00 with punches 08:50 and
            // 18:10 gives work 540 and total 560 minutes.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                FirstPunchForWorkDuration = App_Shift_BeginTime;
            }
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                LastPunchForWorkDuration = App_Shift_EndTime;
            }
            EmployeeWorkDuration = CommonFunction.DateDiff(DateInterval.Minute, FirstPunchForWorkDuration, LastPunchForWorkDuration);

            // Break1Duration collects every break minute deducted from work duration, break 2
            // included; Actual_Break1Duration keeps the break 1 value before the minimum break
            // rule and is what total duration loses.
            int Break1Duration = 0;
            int Actual_Break1Duration = 0;
            if (App_Shift_Break1)
            {
                // Starts from the configured break length, which the two punch-based blocks below
                // may replace.
                Break1Duration += App_Shift_Break1Duration;

                #region Consider Punch Between In Break If Enabled

                //Calculating Break Duration
                if ((App_Shift_Break1PunchBeginBefore > 0 && App_Shift_Break1PunchEndAfter > 0))
                {
                    // The break window is widened by both tolerances, and only when both are
                    // positive, e.g. break 13:00-13:30 with 15 and 15 gives 12:45-13:45.
                    DateTime ActualBreakBeginTime = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore);
                    DateTime ActualBreakEndTime = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter);

                    List<DateTime> Punches = objAttendanceLogs.AttCalculationPunch.Where(obj => (obj >= ActualBreakBeginTime && obj <= ActualBreakEndTime)).ToList();
                    // At least two punches inside the widened window replace the configured length
                    // with their first-to-last span, e.g. 12:55 and 13:40 give 45; with fewer, the
                    // configured length stays.
                    if (Punches.Count > 1)
                    {
                        DateTime FirstPunch = Punches[0];
                        DateTime LastPunch = Punches[Punches.Count - 1];

                        Break1Duration = CommonFunction.DateDiff_int(DateInterval.Minute, FirstPunch.ToString("yyyy-MM-dd HH:mm:ss"), LastPunch.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }
                #endregion


                // When punches between the work bounds count as break, any earlier break value is
                // discarded and rebuilt from the raw PunchRecords text.
                if (App_Category_IsConIntrPunchInBreak) //Add Punches between Defined Break Time
                {
                    Break1Duration = 0;
                    List<DateTime> lst_ActualPunches = new List<DateTime>();

                    foreach (string Punch in objAttendanceLogs.PunchRecords.Split(','))
                    {
                        // Entries are comma-separated times tagged "(in)" or "(out)"; the tag is
                        // stripped and the time is placed on the attendance date, so a time past
                        // midnight is not moved to the next day here.
                        string PunchTime = Punch.Replace("(in)", "").Replace("(out)", "");

                        DateTime PunchDate = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchTime);
                        lst_ActualPunches.Add(PunchDate);
                    }

                    // Only punches strictly inside the clamped work window count, so the punches
                    // that bound the working day are left out.
                    var ActualPunches = lst_ActualPunches.Where(obj => obj > FirstPunchForWorkDuration && obj < LastPunchForWorkDuration).ToList();

                    // Consecutive punches are paired (0,1), (2,3)... and each pair's span is
                    // added, e.g. 13:02 and 13:31 add 29; an unpaired last punch makes Index + 1
                    // go past the end, and the empty catch skips it.
                    for (int Index = 0; Index < ActualPunches.Count; Index += 2)
                    {
                        try
                        {
                            Break1Duration += CommonFunction.DateDiff_int(DateInterval.Minute, Convert.ToDateTime(ActualPunches[Index]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(ActualPunches[Index + 1]).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // Snapshot taken before the minimum rule so total duration later loses only the
                // break actually taken.
                Actual_Break1Duration = Break1Duration;

                // A positive minimum raises a shorter break, e.g. minimum 30 and actual 20 means
                // 30 leaves work duration while 20 leaves total duration.
                if (App_Shift_MinBreak1Duration > 0 && Break1Duration <= App_Shift_MinBreak1Duration)
                {
                    Break1Duration = App_Shift_MinBreak1Duration;
                }
            }

            // Break 2 is added at its configured length whether or not break 1 is enabled, and no
            // punch logic applies to it.
            if (App_Shift_Break2)
            {
                Break1Duration += App_Shift_Break2Duration;
            }

            int Duration = 0;

            // Shift length in minutes; it caps work under the "Shift Duration" formula, loses the
            // breaks when they are deducted, and is the base for tmpOT1 overtime.
            Duration = App_Shift_ShiftDuration;

            double LateByDeviation = 0, EarlyByDeviation = 0;
            // Minutes the last punch falls after shift end (negative when leaving early), used
            // only for the late-coming adjustment.
            double EarlyCominByDeviation = 0;

            //Calculating Late & Early Mins
            if (objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime || (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime))
            {
                // Late minutes are taken when the first punch is after shift begin and the day is
                // either a half-day leave (LeaveStatus ".50") or a plain working day with no
                // leave, weekly off, comp-off, restricted holiday or holiday; && binds tighter
                // than ||, so each side carries its own punch test. Example: 09:00 begin, 09:12
                // punch gives 12.
                LateByDeviation = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }

            if (objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime || (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime))
            {
                // A last punch at or before shift begin counts the whole shift as early going,
                // e.g. last punch 08:30 on a 09:00-18:00 shift gives 540.
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    EarlyByDeviation = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                }
                else
                {
                    EarlyByDeviation = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime); ;
                }
            }

            // On half-day leave the half-day window replaces the full shift bounds, e.g. half-day
            // begin 13:30 and first punch 13:40 give 10; when the punch is not later than that
            // begin, the value from the full-shift test above stays.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTimeHalfDayLeave)
            {
                LateByDeviation = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTimeHalfDayLeave, objAttendanceLogs.AttCalculationPunch[0]);
            }

            // Same override for early going against the half-day end, with the whole half-day
            // window counted when the last punch is at or before the half-day begin.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTimeHalfDayLeave)
            {
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTimeHalfDayLeave)
                {
                    EarlyByDeviation = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTimeHalfDayLeave);
                }
                else
                {
                    EarlyByDeviation = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTimeHalfDayLeave, App_Shift_EndTimeHalfDayLeave);
                }
            }

            // In paired-punch mode both durations are rebuilt from PunchRecords by matching each
            // "out" entry with the nearest earlier "in" entry, replacing the first-and-last values
            // above.
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                EmployeeWorkDuration = 0;

                // Holds alternating in and out times, so entries 2k and 2k+1 form one pair.
                List<DateTime> lst_ActualPunches = new List<DateTime>();

                string Punches = objAttendanceLogs.PunchRecords;

                // Times of the last kept pair, used to move later times past midnight; MinValue
                // means the first pair is never moved.
                DateTime Punch_In_Time = DateTime.MinValue;
                DateTime Punch_Out_Time = DateTime.MinValue;

                // Punches is re-split on every pass because consumed pairs are cut from its front,
                // and a pair left outside the matched in/out pattern is never added.
                for (int Index = 0; Index < Punches.Split(',').Length; Index++)
                {
                    if (Punches.Split(',')[Index].ToString().Contains("out"))
                    {
                        // Scans back from the out entry to the closest entry tagged "in"; an out
                        // with no in before it is skipped and the scan moves to the next index.
                        for (int INIndex = Index; INIndex >= 0; INIndex--)
                        {
                            if (Punches.Split(',')[INIndex].ToString().Contains("in"))
                            {
                                string PunchIn = Punches.Split(',')[INIndex].ToString().Replace("(in)", "").Replace("(out)", "");
                                string PunchOut = Punches.Split(',')[Index].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime Actual_PunchIn_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchIn);
                                DateTime Actual_PunchOut_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchOut);

                                // An in or out earlier than the previous kept pair's is taken as
                                // the next day, e.g. previous out 23:50 and this in 00:20 puts the
                                // in on the next day.
                                if (Punch_In_Time > Actual_PunchIn_Time)
                                {
                                    Actual_PunchIn_Time = Actual_PunchIn_Time.AddDays(1);
                                }

                                if (Punch_Out_Time > Actual_PunchOut_Time)
                                {
                                    Actual_PunchOut_Time = Actual_PunchOut_Time.AddDays(1);
                                }

                                // An out earlier than its in crosses midnight, e.g. in 22:00 and
                                // out 06:00 moves the out to the next day.
                                if (Actual_PunchIn_Time > Actual_PunchOut_Time)
                                {
                                    Actual_PunchOut_Time = Actual_PunchOut_Time.AddDays(1);
                                }

                                // A pair that straddles shift begin or shift end is cut at that
                                // bound, so only in-shift minutes count.
                                if (Actual_PunchIn_Time < App_Shift_BeginTime && Actual_PunchOut_Time > App_Shift_BeginTime)
                                {
                                    Actual_PunchIn_Time = App_Shift_BeginTime;
                                }
                                if (Actual_PunchIn_Time < App_Shift_EndTime && Actual_PunchOut_Time > App_Shift_EndTime)
                                {
                                    Actual_PunchOut_Time = App_Shift_EndTime;
                                }

                                if (Actual_PunchIn_Time > Actual_PunchOut_Time)
                                {
                                    Actual_PunchOut_Time = Actual_PunchOut_Time.AddDays(1);
                                }

                                if (Actual_PunchIn_Time > Actual_PunchOut_Time)
                                {
                                    Actual_PunchOut_Time = Actual_PunchOut_Time.AddDays(1);
                                }

                                // The pair is cut from the front of Punches before the range test,
                                // so a rejected pair is consumed too; the remainder starts with
                                // the comma after the out entry, giving an empty first split
                                // element, so the reset to 0 and the loop's increment resume at
                                // the first unconsumed entry.
                                Punches = Punches.Remove(0, Punches.IndexOf(PunchIn + "(in)") + (PunchIn + "(in)").Length);
                                Punches = Punches.Remove(0, Punches.IndexOf(PunchOut + "(out)") + (PunchOut + "(out)").Length);

                                // A pair whose in time still lies before shift begin or after
                                // shift end lies wholly outside the shift and is dropped without
                                // updating the previous-pair times, e.g. 07:00-08:30 on a 09:00
                                // shift.
                                if (Actual_PunchIn_Time > App_Shift_EndTime || Actual_PunchIn_Time < App_Shift_BeginTime)
                                {
                                    Index = 0;
                                    break;
                                }

                                if (Actual_PunchOut_Time > App_Shift_EndTime)
                                {
                                    Actual_PunchOut_Time = App_Shift_EndTime;
                                }

                                // Remembered only for kept pairs, as the reference for the
                                // midnight moves of the next pair.
                                Punch_In_Time = Actual_PunchIn_Time;
                                Punch_Out_Time = Actual_PunchOut_Time;

                                lst_ActualPunches.Add(Actual_PunchIn_Time);
                                lst_ActualPunches.Add(Actual_PunchOut_Time);
                                Index = 0;
                                break;
                            }
                        }
                    }
                }

                // Sums each pair, e.g. 09:00-13:00 and 13:30-18:00 give 240 + 270 = 510 minutes.
                for (int Index = 1; Index < lst_ActualPunches.Count; Index += 2)
                {
                    EmployeeWorkDuration += CommonFunction.DateDiff(DateInterval.Minute, lst_ActualPunches[Index - 1], lst_ActualPunches[Index]);
                }

                // Total duration is rebuilt with the same pairing but without shift clipping or
                // range rejection, and only the out-before-in midnight move, e.g. 08:50-13:00 and
                // 13:30-18:20 give 540.
                EmployeeTotalDuration = 0;

                lst_ActualPunches = new List<DateTime>();

                Punches = objAttendanceLogs.PunchRecords;

                for (int Index = 0; Index < Punches.Split(',').Length; Index++)
                {
                    if (Punches.Split(',')[Index].ToString().Contains("out"))
                    {
                        for (int INIndex = Index; INIndex >= 0; INIndex--)
                        {
                            if (Punches.Split(',')[INIndex].ToString().Contains("in"))
                            {
                                string PunchIn = Punches.Split(',')[INIndex].ToString().Replace("(in)", "").Replace("(out)", "");
                                string PunchOut = Punches.Split(',')[Index].ToString().Replace("(in)", "").Replace("(out)", "");

                                Punches = Punches.Remove(0, Punches.IndexOf(PunchIn + "(in)") + (PunchIn + "(in)").Length);
                                Punches = Punches.Remove(0, Punches.IndexOf(PunchOut + "(out)") + (PunchOut + "(out)").Length);

                                DateTime Actual_PunchIn_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchIn);
                                DateTime Actual_PunchOut_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchOut);

                                if (Actual_PunchIn_Time > Actual_PunchOut_Time)
                                {
                                    Actual_PunchOut_Time = Actual_PunchOut_Time.AddDays(1);
                                }

                                lst_ActualPunches.Add(Actual_PunchIn_Time);
                                lst_ActualPunches.Add(Actual_PunchOut_Time);

                                Index = 0;
                                break;
                            }
                        }
                    }
                }

                for (int Index = 1; Index < lst_ActualPunches.Count; Index += 2)
                {
                    EmployeeTotalDuration += CommonFunction.DateDiff(DateInterval.Minute, lst_ActualPunches[Index - 1], lst_ActualPunches[Index]);
                }
            }

            // Under the "Shift Duration" formula work duration becomes the total duration limited
            // to the full shift length before breaks, e.g. total 560 on a 540 shift gives 540.
            if (App_Category_WorkDurationFormula == "Shift Duration")
            {
                if (EmployeeTotalDuration > Duration)
                {
                    EmployeeWorkDuration = Duration;
                }
                else
                {
                    EmployeeWorkDuration = EmployeeTotalDuration;
                }
            }

            // Work duration and Duration lose every counted break minute (minimum and break 2
            // included), while total duration loses only the raw break 1 time, e.g. work 540 with
            // breaks 30 + 15 gives 495, total 560 with raw 20 gives 540.
            if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration)
            {
                EmployeeWorkDuration -= Break1Duration;
                Duration -= Break1Duration;
                EmployeeTotalDuration -= Actual_Break1Duration;
            }

            // Math.Round rounds halves to even; any positive value below one minute is then
            // reported as 1, and only the work duration is floored at 0.
            objAttendanceLogs.Duration = Convert.ToInt32(Math.Round(EmployeeWorkDuration));
            objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(EmployeeTotalDuration));

            if (EmployeeWorkDuration > 0 && EmployeeWorkDuration < 1)
            {
                objAttendanceLogs.Duration = 1;
            }
            if (EmployeeTotalDuration > 0 && EmployeeTotalDuration < 1)
            {
                objAttendanceLogs.TotalDuration = 1;
            }

            if (objAttendanceLogs.Duration < 0)
            {
                objAttendanceLogs.Duration = 0;
            }

            int App_Category_FinalGraceTimeForLateComing = App_Category_GracetimeForEarlyGoing, App_Category_FinalGracetimeForEarlyGoing = App_Category_GraceTimeForLateComing;

            #region GraceTime
            // A shift-level grace, when applicable, replaces both category graces.
            if (App_Shift_IsGraceTimeApplicable) { App_Category_FinalGraceTimeForLateComing = App_Category_FinalGracetimeForEarlyGoing = App_Shift_GraceTime; }

            // Deviations under the grace are cleared and deviations at or above it stay whole,
            // e.g. grace 10 clears 9 but keeps 12.
            if (LateByDeviation < App_Category_FinalGracetimeForEarlyGoing) { LateByDeviation = 0; }

            if (EarlyByDeviation < App_Category_FinalGraceTimeForLateComing) { EarlyByDeviation = 0; }

            #endregion

            #region MissedPunch

            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                // In paired mode the flags come from the direction of the first and last data view
                // rows; the out check needs at least two rows, and flags are only set here, never
                // cleared.
                if (objAttCalculationPunchDataView.Count > 0 && objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
                {
                    objAttendanceLogs.MissedInPunch = 1;
                }
                if (objAttCalculationPunchDataView.Count > 1 && objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
                {
                    objAttendanceLogs.MissedOutPunch = 1;
                }
            }
            else
            {
                // In first-and-last mode a flag is set only when no punch of that direction exists
                // at all.
                if (!objAttendanceLogs.PunchDirections.Contains("in"))
                {
                    objAttendanceLogs.MissedInPunch = 1;
                }
                if (!objAttendanceLogs.PunchDirections.Contains("out"))
                {
                    objAttendanceLogs.MissedOutPunch = 1;
                }
            }

            #endregion

            // Quarter-day leave first reduces late minutes by the quarter-day length, e.g. 130
            // late with a 120 quarter gives 10; early minutes are reduced only when late is zero,
            // and the remainder is not tested against the grace again.
            if (LateByDeviation > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25)
            {
                LateByDeviation = LateByDeviation - App_MasterSettings_QuarterDayLeaveDuration;

                if (LateByDeviation < 0)
                {
                    LateByDeviation = 0;
                }
            }
            else if (EarlyByDeviation > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25)
            {
                EarlyByDeviation = EarlyByDeviation - App_MasterSettings_QuarterDayLeaveDuration;

                if (EarlyByDeviation < 0)
                {
                    EarlyByDeviation = 0;
                }
            }

            // Convert.ToInt32 on a double rounds to the nearest integer, halves to even.
            objAttendanceLogs.LateBy = Convert.ToInt32(LateByDeviation);
            objAttendanceLogs.EarlyBy = Convert.ToInt32(EarlyByDeviation);

            if (objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                EarlyCominByDeviation = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            }

            int AttendanceMonth = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month;

            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Day)
            {
                AttendanceMonth--;
            }

            //Adjust Late Coming and Early Going Days Balance
            if (Convert.ToBoolean(App_Category_IsAdjustLateComWithEarly))
            {
                // Adjustment needs a positive day allowance, late minutes left after grace, a last
                // punch after shift end and the continuous-late table to be loaded.
                if (App_Category_AdjustLateComWithEarlyDays > 0 && objAttendanceLogs.LateBy > 0 && EarlyCominByDeviation > 0 && Employee_AttendanceLogsDetailsForContinuousLate != null)
                {
                    // The look-back window runs from the first of the previous day's month up to
                    // the previous day.
                    DateTime PreviousLockDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1);
                    string PreviousMonthLockStartDate = PreviousLockDate.Year + "-" + PreviousLockDate.Month + "-01";

                    //Previous Lock Days Continuous Late Coming
                    DataRow[] drAttLogsForContinuousLateComIsOccoured = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + PreviousMonthLockStartDate + "' and AttendanceDate<='" + PreviousLockDate.ToString("yyyy-MM-dd") + "' and LateComEarlygoingAdjustment>0", "AttendanceDate desc", DataViewRowState.CurrentRows);

                    // Stayed-late minutes offset late minutes only while fewer earlier days in
                    // that window already carry an adjustment than the allowance.
                    if (drAttLogsForContinuousLateComIsOccoured.Length < App_Category_AdjustLateComWithEarlyDays)
                    {
                        // Late minutes drop by the stayed-late minutes with a floor of 0, but the
                        // full stayed-late value is recorded, e.g. late 20 and stayed 35 give
                        // LateBy 0 and adjustment 35.
                        if (objAttendanceLogs.LateBy > EarlyCominByDeviation)
                        {
                            objAttendanceLogs.LateBy = Convert.ToInt32(objAttendanceLogs.LateBy - EarlyCominByDeviation);
                        }
                        else
                        {
                            objAttendanceLogs.LateBy = 0;
                        }
                        objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt32(EarlyCominByDeviation);
                    }
                }
            }

            // OverTimeE
            int tmpOT1 = Convert.ToInt32(EmployeeTotalDuration) - Duration;
            // tmpOT1 is total duration minus Duration, which already lost the breaks when they are
            // deducted, e.g. 540 - 495 = 45; OverTimeE is set only when it is positive.
            if (tmpOT1 > 0)
            {
                objAttendanceLogs.OverTimeE = tmpOT1;
            }

            string strOvertimeForumla = App_Category_OTFormula;

            // The formula text is matched exactly as written here, including its leading space.
            if (strOvertimeForumla == " OT Not Applicable")
            {
                objAttendanceLogs.OverTime = 0;
            }
            else if (objAttCalculationPunchDataView.Count > 1 && strOvertimeForumla == "Out Punch - Shift End Time")
            {
                // Overtime is the minutes from shift end to the last data view row's LogDate, set
                // only when positive, e.g. end 18:00 and last punch 19:20 give 80.
                double tmpOT = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTimeForLateEarly, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (tmpOT > 0)
                {
                    objAttendanceLogs.OverTime = Convert.ToInt32(tmpOT);
                }

                // In paired mode the latest "out" entry in PunchRecords decides instead, dated
                // with the raw AttendanceDate text; when it is not past shift end, the value above
                // is kept.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    foreach (string Punch in Enumerable.Reverse(objAttendanceLogs.PunchRecords.Split(',')).ToArray())
                    {
                        if (Punch.Contains("out"))
                        {
                            string PunchTime = Punch.Replace("(out)", "");
                            string PunchDate = objAttendanceLogs.AttendanceDate + " " + PunchTime;

                            tmpOT = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTimeForLateEarly, PunchDate);

                            if (tmpOT <= 0)
                            {
                                break;
                            }

                            objAttendanceLogs.OverTime = Convert.ToInt32(tmpOT);
                            break;
                        }
                    }
                }


            }
            else if (strOvertimeForumla == "Total Duration - Shift Hours")
            {
                // Uses tmpOT1 as it stands, even when it is zero or negative.
                objAttendanceLogs.OverTime = tmpOT1;
            }
            else if (!App_Category_IsConsiderFirstAndLastPunch && objAttCalculationPunchDataView.Count > 1 && strOvertimeForumla == "Early Coming + Late Going")
            {
                // Paired-mode early-coming plus late-going overtime; each out is matched with its
                // nearest earlier in without consuming entries.
                double tmpOT = 0, tmpOT2 = 0;

                List<DateTime> lst_ActualPunches = new List<DateTime>();
                List<DateTime> lst_ActualPunches_OT2 = new List<DateTime>();

                for (int Index = 0; Index < objAttendanceLogs.PunchRecords.Split(',').Length; Index++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[Index].ToString().Contains("out"))
                    {
                        for (int INIndex = Index; INIndex >= 0; INIndex--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[INIndex].ToString().Contains("in"))
                            {
                                string PunchIn = objAttendanceLogs.PunchRecords.Split(',')[INIndex].ToString().Replace("(in)", "").Replace("(out)", "");
                                string PunchOut = objAttendanceLogs.PunchRecords.Split(',')[Index].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime Actual_PunchIn_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchIn);
                                DateTime Actual_PunchOut_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchOut);

                                // For the early part, each out is cut at shift begin and a pair
                                // whose in is after shift begin is skipped, e.g. 07:30-09:20 on a
                                // 09:00 shift adds 90.
                                if (Actual_PunchOut_Time > App_Shift_BeginTime)
                                {
                                    Actual_PunchOut_Time = App_Shift_BeginTime;
                                }

                                if (Actual_PunchIn_Time > App_Shift_BeginTime)//If Punch In time is more than ShiftBeginTime dont consider That Punch
                                {
                                    break;
                                }
                                else
                                {
                                    lst_ActualPunches.Add(Actual_PunchIn_Time);
                                    lst_ActualPunches.Add(Actual_PunchOut_Time);
                                    break;
                                }
                            }
                        }
                    }
                }

                //Calculating Early Coming OT
                for (int Index = 1; Index < lst_ActualPunches.Count; Index += 2)
                {
                    tmpOT += CommonFunction.DateDiff(DateInterval.Minute, lst_ActualPunches[Index - 1], lst_ActualPunches[Index]);
                }

                for (int Index = 0; Index < objAttendanceLogs.PunchRecords.Split(',').Length; Index++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[Index].ToString().Contains("out"))
                    {
                        for (int INIndex = Index; INIndex >= 0; INIndex--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[INIndex].ToString().Contains("in"))
                            {
                                string PunchIn = objAttendanceLogs.PunchRecords.Split(',')[INIndex].ToString().Replace("(in)", "").Replace("(out)", "");
                                string PunchOut = objAttendanceLogs.PunchRecords.Split(',')[Index].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime Actual_PunchIn_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchIn);
                                DateTime Actual_PunchOut_Time = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchOut);

                                // For the late part, a pair straddling shift end starts at shift
                                // end, e.g. 17:00-19:00 gives 60, and a pair wholly at or after
                                // the end counts in full; every other pair is skipped.
                                if (Actual_PunchIn_Time < App_Shift_EndTime && Actual_PunchOut_Time > App_Shift_EndTime)
                                {
                                    Actual_PunchIn_Time = App_Shift_EndTime;
                                }
                                else if (Actual_PunchIn_Time < App_Shift_EndTime || Actual_PunchOut_Time < App_Shift_EndTime)//If Shift End Time is between OutPunch don't consider this punch
                                {
                                    break;
                                }

                                lst_ActualPunches_OT2.Add(Actual_PunchIn_Time);
                                lst_ActualPunches_OT2.Add(Actual_PunchOut_Time);
                                break;
                            }
                        }
                    }
                }

                //Calculating Late Going OT
                for (int Index = 1; Index < lst_ActualPunches_OT2.Count; Index += 2)
                {
                    tmpOT2 += CommonFunction.DateDiff(DateInterval.Minute, lst_ActualPunches_OT2[Index - 1], lst_ActualPunches_OT2[Index]);
                }

                // Negative parts are floored at 0 and overtime is written only when the sum is
                // positive.
                if (tmpOT < 0)
                {
                    tmpOT = 0;
                }
                if (tmpOT2 < 0)
                {
                    tmpOT2 = 0;
                }

                //Sum of Early Coming OT & Late going OT
                int SumOfOTs = Convert.ToInt32(tmpOT + tmpOT2);
                if (SumOfOTs > 0)
                {
                    objAttendanceLogs.OverTime = SumOfOTs;
                }
            }
            else if (objAttCalculationPunchDataView.Count > 1 && strOvertimeForumla == "Early Coming + Late Going")
            {
                // First-and-last mode takes minutes from the first punch to shift begin plus
                // minutes from shift end to the last punch, e.g. 08:40 and 18:30 on 09:00-18:00
                // give 20 + 30 = 50.
                double tmpOT = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), App_Shift_BeginTimeForLateEarly);
                double tmpOT2 = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTimeForLateEarly, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
               
                if (tmpOT < 0)
                {
                    tmpOT = 0;
                }
                if (tmpOT2 < 0)
                {
                    tmpOT2 = 0;
                }

                //Sum of Early Coming OT & Late going OT
                Int32 SumOfOTs = Convert.ToInt32(tmpOT + tmpOT2);


                // When both the first and last punch fall before shift begin, the whole
                // first-to-last span counts instead, e.g. 06:00 to 08:00 gives 120.
                if (Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(App_Shift_BeginTimeForLateEarly) && Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(App_Shift_BeginTimeForLateEarly))
                {
                    SumOfOTs = (Int16)CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                }
                
                if (SumOfOTs > 0)
                {
                    objAttendanceLogs.OverTime = SumOfOTs;
                }
            }

            // Overtime below the category minimum is cleared, then limited to the maximum when
            // that limit is enabled.
            if (objAttendanceLogs.OverTime < App_Category_MinOT)
            {
                objAttendanceLogs.OverTime = 0;
                
            }
           

            if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT)
            {
                objAttendanceLogs.OverTime = App_Category_MaxOT;
            }

            // Rounds to the nearest hour with 30 minutes rounding up, e.g. 95 becomes 120 and 80
            // becomes 60.
            if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
            {
                int Hours = objAttendanceLogs.OverTime / 60;
                int Mins = objAttendanceLogs.OverTime % 60;

                if (Mins > 0)
                {
                    if (Mins < 30)
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - Mins;
                    }
                    else
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - Mins);
                    }
                }
            }

            #region TotalDuration Calculation

            // This formula replaces total duration with work duration plus the final overtime,
            // e.g. 495 + 60 = 555, and also updates EmployeeTotalDuration, which the holiday block
            // below reads.
            if (App_Category_TotalDurationFormula == "WorkDuration+OT")
            {
                EmployeeTotalDuration = Convert.ToInt32(objAttendanceLogs.OverTime) + Convert.ToInt32(objAttendanceLogs.Duration);
                objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(EmployeeTotalDuration));
            }

            #endregion

            // On a holiday, restricted holiday or weekly off with this setting, all worked time
            // moves to overtime: Duration becomes 0 and both overtime fields take the total
            // duration, after the minimum, maximum and rounding steps, so those limits do not
            // apply to it.
            if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.Duration > 0)
            {

                if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                {
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = Convert.ToInt32(EmployeeTotalDuration);
                    objAttendanceLogs.OverTimeE = Convert.ToInt32(EmployeeTotalDuration);

                    if (App_Category_IsDeductBreakDuInOTWOHP)
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - Break1Duration;
                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - Break1Duration;
                    }
                }
            }

           

            // Comp-off is judged on Duration, so a day whose Duration the block above set to 0
            // gets no comp-off value here.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
            {
                if (objAttendanceLogs.Duration > 0)
                {
                    if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                    {
                        // Example with a no-comp-off limit of 120 and a half limit of 240: 100
                        // gives 0, 200 gives .50 and 300 gives 1; a full day needs half comp-off
                        // enabled, otherwise CompOff is left unchanged.
                        if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                        {
                            objAttendanceLogs.CompOff = 0;//No CompOff
                        }
                        else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                        {
                            objAttendanceLogs.CompOff = .50;//Half CompOff
                        }
                        else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins)
                        {
                            objAttendanceLogs.CompOff = 1;//Full CompOff
                        }
                    }
                }
            }

            // Overtime on a weekly off or holiday goes to OverTime1 and all other overtime,
            // restricted holidays included, to OverTime2; with no overtime both fields keep their
            // previous values.
            if (objAttendanceLogs.OverTime > 0)
            {
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.OverTime1 = objAttendanceLogs.OverTime;
                    objAttendanceLogs.OverTime2 = 0;
                }
                else
                {
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = objAttendanceLogs.OverTime;
                }
            }
        }
    }
}
