/*
 * Computes one employee day's work duration, total duration, break time, late and early minutes,
 * overtime and comp-off, and writes each result onto the attendance-log object passed in. Its
 * inputs are the punch list AttCalculationPunch, the comma-separated PunchRecords string, the
 * shared objAttCalculationPunchDataView and the class's App_Shift_*, App_Category_* and
 * App_MasterSettings_* settings. The steps run in a fixed order: breaks, late and early minutes,
 * pair-based durations, break deduction, grace, missed punches, late adjustment, overtime formula,
 * limits and rounding, approval lookup, then comp-off. Later steps read fields that earlier steps
 * wrote, such as WorkingHours, TotalDuration and OverTime, so changing the order changes the
 * results.
 */
using eTimeMate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Fills WorkingHours, TotalDuration, BreakHourDuration, LateAppearBy, EarlyDepartureBy,
        /// OverTime and its buckets, and CompOff on objAttendanceLogs in place, and returns
        /// nothing. AttCalculationPunch must hold at least one punch, because its first and last
        /// entries are read without a count check; index 0 is treated as the earliest punch and the
        /// last index as the latest. PunchRecords entries are expected as a time followed by an
        /// (in) or (out) marker, such as 09:02(in). CloudAccountName is only passed to the
        /// approved-overtime query.
        /// </summary>
        public void GetEmployeeWorkDuration_TotalDuration_OverTime_LateBy_EarlyBy(eTimeMate_Library.ClassObj.ProcessAttLogs objAttendanceLogs, string CloudAccountName)
        {
            // Holds the work duration in minutes. It starts as the span from first to last punch
            // clipped to the shift window. It may then be replaced by the sum of in/out pairs or
            // by the Shift Duration formula, and it is reduced by break time. The final value is
            // written to WorkingHours.
            double InportDuration = 0;
            // Holds the total duration in minutes: either the unclipped span from first to last
            // punch or the unclipped sum of in/out pairs. The final value is written to
            // TotalDuration.
            double OutportDuration = 0;
            // Minute-precision text forms of shift start and end, used where DateDiff compares
            // them with LogDate strings read from the punch view in the overtime formulas.
            string App_Shift_BeginTime1 = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string App_Shift_EndTime1 = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");

            // Example: punches at 08:45 and 18:20 on a 09:00 to 18:00 shift give a total of 575
            // minutes here, while the clipped span computed below gives 540.
            OutportDuration = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0], objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            DateTime FirstPunchForWorkDuration = objAttendanceLogs.AttCalculationPunch[0];
            DateTime LastPunchForWorkDuration = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1];
            // Arriving early or leaving late adds no work time: the first punch is raised to shift
            // start and the last punch is lowered to shift end.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                FirstPunchForWorkDuration = App_Shift_BeginTime;
            }
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                LastPunchForWorkDuration = App_Shift_EndTime;
            }
            InportDuration = CommonFunction.DateDiff(DateInterval.Minute, FirstPunchForWorkDuration, LastPunchForWorkDuration);

            // BreakDuration is the break time deducted from work and shift duration.
            // BreakDurationD keeps the measured value from before the minimum-break floor and is
            // deducted from total duration instead.
            int BreakDuration = 0;
            int BreakDurationD = 0;
            if (App_Shift_Break1)
            {
                // The configured break length is the default and is kept when no break punches are
                // found.
                BreakDuration += App_Shift_Break1Duration;
                // Both margins must be positive for a break to be measured from punches. The
                // search window is widened on each side: a 13:00 to 14:00 break with 15 minutes
                // before and after looks for punches strictly between 12:45 and 14:15.
                if (App_Shift_Break1PunchBeginBefore > 0 && App_Shift_Break1PunchEndAfter > 0)
                {
                    DateTime ActualBreakBeginTime = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore);
                    DateTime ActualBreakEndTime = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter);
                    List<DateTime> AttCalculationPunch = objAttendanceLogs.AttCalculationPunch.Where(a => (a > ActualBreakBeginTime && a < ActualBreakEndTime)).ToList();
                    // At least two punches are needed. The measured break is then the span from
                    // the first to the last punch in the window, and it replaces the configured
                    // length rather than adding to it. A single punch keeps the configured length.
                    if (AttCalculationPunch.Count > 1)
                    {
                        DateTime FirstPunch = AttCalculationPunch[0];
                        DateTime LastPunch = AttCalculationPunch[AttCalculationPunch.Count - 1];
                        objAttendanceLogs.Break1InTime = AttCalculationPunch[0].ToString("HH:mm:ss");
                        objAttendanceLogs.Break1OutTime = AttCalculationPunch[AttCalculationPunch.Count - 1].ToString("HH:mm:ss");
                        BreakDuration = CommonFunction.DateDiff_int(DateInterval.Minute, FirstPunch.ToString("yyyy-MM-dd HH:mm:ss"), LastPunch.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }
                // When intermediate break punches are considered, the configured and measured
                // values are discarded. Break time is rebuilt from every in/out pair that falls
                // inside the unwidened break window.
                if (App_Category_IsConIntrPunchInBreak)
                {
                    BreakDuration = 0;
                    List<DateTime> PunchRecords = new List<DateTime>();
                    foreach (string Punch in objAttendanceLogs.PunchRecords.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(Punch))
                        {
                            // Strips the direction markers so only the time of day remains for
                            // parsing.
                            string PunchA = Punch.Replace("(in)", "").Replace("(out)", "").Replace("()", "");
                            // Each time is placed on the processing date. A time earlier than the
                            // previous punch is moved to the next day, so 23:50 followed by 00:10
                            // becomes a 20-minute step across midnight.
                            DateTime Punch1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + PunchA);
                            if (PunchRecords.Count > 0)
                            {
                                if (PunchRecords[PunchRecords.Count - 1] > Punch1)
                                {
                                    Punch1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(1).ToString("yyyy-MM-dd") + " " + PunchA);
                                }
                            }
                            PunchRecords.Add(Punch1);
                        }
                    }
                    List<DateTime> AttCalculationPunch = PunchRecords.Where(a => (a > App_Shift_Break1BeginTime && a < App_Shift_Break1EndTime)).ToList();
                    // Punches inside the window are taken two at a time as pairs. With an odd
                    // count the last punch has no partner: the i + 1 read throws, and the catch
                    // leaves that punch uncounted. Break1InTime and Break1OutTime end up holding
                    // the last complete pair.
                    for (int i = 0; i < AttCalculationPunch.Count; i += 2)
                    {
                        try
                        {
                            int DateDiff1 = CommonFunction.DateDiff_int(DateInterval.Minute, Convert.ToDateTime(AttCalculationPunch[i]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(AttCalculationPunch[i + 1]).ToString("yyyy-MM-dd HH:mm:ss"));
                            BreakDuration += DateDiff1;
                            objAttendanceLogs.Break1InTime = Convert.ToDateTime(AttCalculationPunch[i]).ToString("HH:mm:ss");
                            objAttendanceLogs.Break1OutTime = Convert.ToDateTime(AttCalculationPunch[i + 1]).ToString("HH:mm:ss");
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                // The second break adds its configured length without measurement. Because this
                // check sits inside the first-break block, it runs only when the first break is
                // enabled.
                if (App_Shift_Break2)
                {
                    BreakDuration += App_Shift_Break2Duration;
                }
                BreakDurationD = BreakDuration;
                // A positive minimum acts as a floor. A measured 20 minutes against a 30-minute
                // minimum is deducted as 30, while BreakDurationD stays at 20.
                if (App_Shift_MinBreak1Duration > 0)
                {
                    if (BreakDuration <= App_Shift_MinBreak1Duration)
                    {
                        BreakDuration = App_Shift_MinBreak1Duration;
                    }
                }
                objAttendanceLogs.BreakHourDuration = BreakDuration;
            }
            // Shift length in minutes from settings. It is reduced by break time below when breaks
            // are deducted, and it is used by the Shift Duration work formula and the Total
            // Duration - Shift Hours overtime formula.
            int ShiftDuration = 0;
            ShiftDuration = App_Shift_ShiftDuration;
            double LatePunchInMins = 0;
            double EarlyPunchOutMins = 0;
            double TotalDurationMins = 0;
            // Late arrival is counted on ordinary days only. A leave, comp-off or restricted
            // holiday suppresses it unless the quarter-day case below applies.
            if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                if (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                {
                    LatePunchInMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                }
            }
            // With a LeaveStatus of 0.25, lateness is counted even though a leave, comp-off or
            // restricted-holiday flag is set.
            if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
                {
                    if (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                    {
                        LatePunchInMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                    }
                }
            }
            // Early departure is counted when the last punch is before shift end, either on a
            // half-day leave or on a day with no leave, comp-off or restricted holiday.
            if ((Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.50 && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime) ||
                    (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime))
            {
                // If the last punch is even before shift start, the whole shift length counts as
                // early departure: a 09:00 to 18:00 shift with a last punch at 08:30 gives 540.
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    EarlyPunchOutMins = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                }
                else
                {
                    EarlyPunchOutMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
                }
            }

            // Short leave recomputes lateness regardless of the leave flags above. Convert.ToInt16
            // throws for values outside the Int16 range, and the catch then sets the value to 0.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                if (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                {
                    LatePunchInMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                    try
                    {
                        if (Convert.ToInt16(LatePunchInMins) < 0)
                            LatePunchInMins = 0;
                    }
                    catch (Exception)
                    {
                        LatePunchInMins = 0;
                    }
                }
            }
            // Same recomputation for early departure under short leave, with the same Int16 range
            // guard.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime)
                {
                    EarlyPunchOutMins = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                    try
                    {
                        if (Convert.ToInt16(EarlyPunchOutMins) < 0)
                            EarlyPunchOutMins = 0;
                    }
                    catch (Exception)
                    {
                        EarlyPunchOutMins = 0;
                    }
                }
            }
            // Set when the day is a half-day leave and the shift defines separate half-day timing.
            // It later switches the late-coming grace to the half-day grace.
            bool IsHalfDayTimingDifferent = false;
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.50)
            {
                // Looks up the shift row by id in Master_ShiftDetails. A HalfDayStartFrom of 00:00
                // means the shift has no separate half-day timing, and the full-shift values above
                // stand.
                DataRow ltDrShift = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId).FirstOrDefault();
                if (ltDrShift != null && ltDrShift["HalfDayStartFrom"].ToString() != "00:00")
                {
                    IsHalfDayTimingDifferent = true;
                    // Lateness is measured from the half-day start. DateTime.MinValue marks that
                    // start as unset, and in that case lateness becomes 0.
                    if (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTimeHalfDayLeave && App_Shift_BeginTimeHalfDayLeave != DateTime.MinValue)
                    {
                        LatePunchInMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTimeHalfDayLeave, objAttendanceLogs.AttCalculationPunch[0]);
                    }
                    else
                    {
                        LatePunchInMins = 0;
                    }
                    // Early departure uses the half-day end. A last punch before the half-day
                    // start counts the whole half-day span; a last punch at or after the half-day
                    // end counts nothing.
                    if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTimeHalfDayLeave)
                    {
                        if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTimeHalfDayLeave)
                        {
                            EarlyPunchOutMins = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTimeHalfDayLeave);
                        }
                        else
                        {
                            EarlyPunchOutMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTimeHalfDayLeave, App_Shift_EndTimeHalfDayLeave);
                        }
                    }
                    else
                    {
                        EarlyPunchOutMins = 0;
                    }
                    try
                    {
                        // Converting through Int16 rounds each value to a whole minute. Values
                        // outside the Int16 range throw, and both figures become 0.
                        LatePunchInMins = Convert.ToInt16(LatePunchInMins);
                        EarlyPunchOutMins = Convert.ToInt16(EarlyPunchOutMins);
                    }
                    catch (Exception)
                    {
                        LatePunchInMins = 0;
                        EarlyPunchOutMins = 0;
                    }
                }
            }

            // When neither first-and-last punch nor check-till-last-out is set, both durations are
            // rebuilt from in/out pairs in PunchRecords. The first pass clips pairs to the shift
            // to give work duration; the second pass uses the raw pairs to give total duration.
            if (!App_Category_IsConsiderFirstAndLastPunch && !App_Category_IsCheckTillLastOut)
            {
                InportDuration = 0;
                // Collects accepted pairs in a flat list as in, out, in, out, so each odd index
                // closes the pair before it.
                List<DateTime> Inports = new List<DateTime>();
                string PunchRecords = objAttendanceLogs.PunchRecords;
                // Hold the times of the last accepted pair. They start at DateTime.MinValue so the
                // first pair is never moved forward a day. A later time earlier than these is
                // taken as past midnight.
                DateTime InportD = DateTime.MinValue;
                DateTime OutportD = DateTime.MinValue;
                // For each out entry, the loop scans backwards to the nearest in entry and reads
                // the first five characters of each as HH:mm. It then removes both entries from
                // the string and restarts the scan. After the Remove calls the remaining text
                // begins with a comma, so element 0 is empty and restarting from index 1 skips no
                // entry.
                for (int i = 0; i < PunchRecords.Split(',').Length; i++)
                {
                    if (PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string InportS = PunchRecords.Split(',')[j].ToString();
                                string OutportS = PunchRecords.Split(',')[i].ToString();
                                string Inport = InportS.Substring(0, 5);
                                string Outport = OutportS.Substring(0, 5);
                                // Both times are placed on the processing date. They are moved
                                // forward a day when they fall before the previous pair, or when
                                // the out is before the in, as on a night shift that crosses
                                // midnight.
                                DateTime Inport1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + Inport);
                                DateTime Outport1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + Outport);
                                if (InportD > Inport1)
                                {
                                    Inport1 = Inport1.AddDays(1);
                                }
                                if (OutportD > Outport1)
                                {
                                    Outport1 = Outport1.AddDays(1);
                                }
                                if (Inport1 > Outport1)
                                {
                                    Outport1 = Outport1.AddDays(1);
                                }
                                // Clips a pair that straddles shift start or shift end so only
                                // minutes inside the shift count: 08:30 to 12:00 with a 09:00
                                // start counts 180 minutes, not 210.
                                if (Inport1 < App_Shift_BeginTime && Outport1 > App_Shift_BeginTime)
                                {
                                    Inport1 = App_Shift_BeginTime;
                                }
                                if (Inport1 < App_Shift_EndTime && Outport1 > App_Shift_EndTime)
                                {
                                    Outport1 = App_Shift_EndTime;
                                }
                                if (Inport1 > Outport1)
                                {
                                    Outport1 = Outport1.AddDays(1);
                                }
                                if (Inport1 > Outport1)
                                {
                                    Outport1 = Outport1.AddDays(1);
                                }
                                // Removes everything up to and including the matched in entry,
                                // then everything up to and including the out entry, so the next
                                // scan starts after this pair.
                                PunchRecords = PunchRecords.Remove(0, PunchRecords.IndexOf(InportS) + InportS.Length);
                                PunchRecords = PunchRecords.Remove(0, PunchRecords.IndexOf(OutportS) + OutportS.Length);
                                // A pair that starts outside the shift is removed from the string
                                // but not recorded, so its minutes add nothing to work duration.
                                if (Inport1 > App_Shift_EndTime || Inport1 < App_Shift_BeginTime)
                                {
                                    i = 0;
                                    break;
                                }
                                // Caps the out time at shift end. The pair is then recorded, and
                                // its times become the reference for midnight roll-over.
                                if (Outport1 > App_Shift_EndTime)
                                {
                                    Outport1 = App_Shift_EndTime;
                                }
                                InportD = Inport1;
                                OutportD = Outport1;
                                Inports.Add(Inport1);
                                Inports.Add(Outport1);
                                i = 0;
                                break;
                            }
                        }
                    }
                }
                // Sums each pair: 09:00 to 13:00 and 14:00 to 18:00 give 240 + 240 = 480 minutes
                // of work.
                for (int i = 1; i < Inports.Count; i += 2)
                {
                    InportDuration = InportDuration + CommonFunction.DateDiff(DateInterval.Minute, Inports[i - 1], Inports[i]);
                }
                // Second pass over a fresh copy of PunchRecords. It pairs and removes entries the
                // same way but does not clip to the shift, and it moves an out forward a day only
                // when it falls before its in; the result is total duration.
                OutportDuration = 0;
                Inports = new List<DateTime>();
                PunchRecords = objAttendanceLogs.PunchRecords;
                for (int i = 0; i < PunchRecords.Split(',').Length; i++)
                {
                    if (PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string InportS = PunchRecords.Split(',')[j].ToString();
                                string OutportS = PunchRecords.Split(',')[i].ToString();
                                string Inport = InportS.Substring(0, 5);
                                string Outport = OutportS.Substring(0, 5);
                                PunchRecords = PunchRecords.Remove(0, PunchRecords.IndexOf(InportS) + InportS.Length);
                                PunchRecords = PunchRecords.Remove(0, PunchRecords.IndexOf(OutportS) + OutportS.Length);
                                DateTime Inport1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + Inport);
                                DateTime Outport1 = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + Outport);
                                if (Inport1 > Outport1)
                                {
                                    Outport1 = Outport1.AddDays(1);
                                }

                                Inports.Add(Inport1);
                                Inports.Add(Outport1);
                                i = 0;
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < Inports.Count; i += 2)
                {
                    OutportDuration = OutportDuration + CommonFunction.DateDiff(DateInterval.Minute, Inports[i - 1], Inports[i]);
                }
            }
            // This formula sets work duration to total duration capped at shift length: a total of
            // 600 against a 540-minute shift gives 540, and a total of 500 gives 500.
            if (App_Category_WorkDurationFormula == "Shift Duration")
            {
                if (OutportDuration > ShiftDuration)
                {
                    InportDuration = ShiftDuration;
                }
                else
                {
                    InportDuration = OutportDuration;
                }
            }
            // For a shift that ends the next day, an in time after the break start moves the break
            // start forward a day. This assigns the class member, so later code in this object
            // sees the shifted time.
            if (App_Shift_IsEndOnNextDay)
            {
                if (Convert.ToDateTime(objAttendanceLogs.InTimeDateTime) > App_Shift_Break1BeginTime)
                {
                    App_Shift_Break1BeginTime = App_Shift_Break1BeginTime.AddDays(1);
                }
            }
            bool IsDeductBH = false;
            // Break time is deducted only on full-day shifts, only when the setting is on, and
            // only when the in and out times span the whole break. Example: 540 work minutes, a
            // 540-minute shift and a 60-minute break give 480 and 480, and total duration loses
            // the measured break. IsDeductBH records the deduction so the weekly-off overtime path
            // does not deduct it again.
            if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration && Convert.ToDateTime(objAttendanceLogs.InTimeDateTime) < App_Shift_Break1BeginTime && Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime) > App_Shift_Break1EndTime)
            {
                InportDuration = InportDuration - BreakDuration;
                ShiftDuration = ShiftDuration - BreakDuration;
                OutportDuration = OutportDuration - BreakDurationD;
                IsDeductBH = true;
            }
            // Work on a weekly off or holiday counts only if an approved "Work on Weekoff/Holiday"
            // entry covers the day. Otherwise both durations become zero.
            if (App_Category_IsWOP_HOPApprovalRequired)
            {
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                {
                    if (InportDuration > 0)
                    {
                        // Only rows with a ToDate can match. The processing date must fall between
                        // SpecialEntryDate and ToDate inclusive, compared by date alone.
                        if (Employee_EmployeeSpecialDetailsWeekOffHoliday.Where(a => a["ToDate"] != DBNull.Value && Convert.ToDateTime(a["SpecialEntryDate"]).Date <= Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date && Convert.ToDateTime(a["ToDate"]).Date >= Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date).ToArray().Length == 0)
                        {
                            InportDuration = OutportDuration = 0;
                        }
                    }
                }
            }
            // Minutes are rounded to whole numbers. Any positive amount under one minute is
            // reported as 1 rather than 0. A negative work duration, as after a break deduction
            // larger than the time worked, is raised to 0; TotalDuration gets no such floor.
            objAttendanceLogs.WorkingHours = Convert.ToInt32(Math.Round(InportDuration));
            objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(OutportDuration));
            if (InportDuration > 0 && InportDuration < 1)
            {
                objAttendanceLogs.WorkingHours = 1;
            }
            if (OutportDuration > 0 && OutportDuration < 1)
            {
                objAttendanceLogs.TotalDuration = 1;
            }
            if (objAttendanceLogs.WorkingHours < 0)
            {
                objAttendanceLogs.WorkingHours = 0;
            }

            // Category grace times are the default. A shift-level grace replaces both of them, and
            // a half-day grace replaces only the late-coming one when half-day timing applies.
            int AppCatEarlyGoingGrace = App_Category_GracetimeForEarlyGoing;
            int AppCatLateComingGrace = App_Category_GraceTimeForLateComing;
            if (App_Shift_IsGraceTimeApplicable)
            {

                AppCatEarlyGoingGrace = AppCatLateComingGrace = App_Shift_GraceTime;
            }
            if (IsHalfDayTimingDifferent)
            {
                if (App_Shift_HalfDayGraceTime > 0)
                {
                    AppCatLateComingGrace = App_Shift_HalfDayGraceTime;
                }
            }
            // Grace works as a threshold, not a deduction: with 10 minutes' grace, 9 minutes late
            // becomes 0, but 12 minutes late stays 12.
            if (LatePunchInMins < AppCatLateComingGrace)
            {
                LatePunchInMins = 0;
            }
            if (EarlyPunchOutMins < AppCatEarlyGoingGrace)
            {
                EarlyPunchOutMins = 0;
            }

            // In pair mode, missed punches are judged by the direction of the first and last rows
            // of the punch view. Otherwise they are judged by whether any in or out appears in
            // PunchDirections. The out check needs at least two rows, so a lone punch is checked
            // only as the in.
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    if (objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
                    {
                        objAttendanceLogs.MissedInPunch = 1;
                    }
                }
                if (objAttCalculationPunchDataView.Count > 1)
                {
                    if (objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
                    {
                        objAttendanceLogs.MissedOutPunch = 1;
                    }
                }
            }
            else
            {
                if (!objAttendanceLogs.PunchDirections.Contains("in"))
                {
                    objAttendanceLogs.MissedInPunch = 1;
                }
                if (!objAttendanceLogs.PunchDirections.Contains("out"))
                {
                    objAttendanceLogs.MissedOutPunch = 1;
                }
            }
            // This setting can clear late and early minutes on a weekly off or holiday; it runs
            // after grace has been applied.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
            {
                if (App_Category_ExcludeLateEarlyOnWOHO)
                {
                    LatePunchInMins = 0;
                    EarlyPunchOutMins = 0;
                }
            }
            objAttendanceLogs.LateAppearBy = Convert.ToInt32(LatePunchInMins);
            objAttendanceLogs.EarlyDepartureBy = Convert.ToInt32(EarlyPunchOutMins);
            // Short leave absorbs lateness and early departure together, up to its allowance. With
            // a 60-minute allowance, 20 minutes late plus 15 minutes early clears both, while 50
            // plus 15 keeps both in full.
            if (objAttendanceLogs.IsOnShortLeave == 1)
            {
                if (objAttendanceLogs.LateAppearBy + objAttendanceLogs.EarlyDepartureBy <= App_Category_ShortLeaveDurationMins)
                {
                    objAttendanceLogs.LateAppearBy = objAttendanceLogs.EarlyDepartureBy = 0;
                }
            }
            // Minutes the last punch lies past shift end, negative when the employee left before
            // shift end. This value is the credit used to offset lateness.
            if (objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                TotalDurationMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            }
            // Works out the attendance lock day and month. When the processing date's day is
            // before the lock day, the month steps back by one; Attendance_Day is set to the lock
            // day in both cases.
            int Attendence_Month = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Month;
            int Attendance_Day = 1;
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Day)
            {
                Attendance_Day = App_MasterSettings_AttendanceLockOn;
                Attendence_Month -= 1;
            }
            else
            {
                Attendance_Day = App_MasterSettings_AttendanceLockOn;
            }
            // Lateness can be offset by time stayed past shift end, limited to a set number of
            // adjusted days. Example: 20 minutes late and 15 minutes extra give LateAppearBy 5 and
            // an adjustment of 15; 10 late and 30 extra give 0 and record 30.
            if (Convert.ToBoolean(App_Category_IsAdjustLateComWithEarly) && App_Category_AdjustLateComWithEarlyDays > 0)
            {
                if (objAttendanceLogs.LateAppearBy > 0 && TotalDurationMins > 0)
                {
                    if (Employee_AttendanceLogsDetailsForContinuousLate != null)
                    {
                        string FirstDay = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(-1).Year.ToString() + "-" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(-1).Month.ToString() + "-01";
                        if (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("MM-dd") == "01-01")
                        {
                            if (Attendence_Month != 0)
                            {
                                FirstDay = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Year + "-" + Attendence_Month + "-" + Attendance_Day;
                            }
                        }
                        // DataTable.Select filters the employee's earlier rows from FirstDay to
                        // the previous day by date text and counts those already adjusted. The
                        // offset applies only while that count is below the allowed number of
                        // days.
                        if (Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDay + "' and AttendanceDate<='" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(-1).ToString("yyyy-MM-dd")
                            + "' and LateComEarlygoingAdjustment>0", "AttendanceDate desc", DataViewRowState.CurrentRows).Length < App_Category_AdjustLateComWithEarlyDays)
                        {
                            if (objAttendanceLogs.LateAppearBy > TotalDurationMins)
                            {
                                objAttendanceLogs.LateAppearBy = Convert.ToInt32(objAttendanceLogs.LateAppearBy - TotalDurationMins);
                            }
                            else
                            {
                                objAttendanceLogs.LateAppearBy = 0;
                            }
                            objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt32(TotalDurationMins);
                        }
                    }
                }
            }
            try
            {
                // Failures in the total out-duration calculation are caught and ignored so the
                // overtime steps still run.
                CalculateTotalOutDuration(objAttendanceLogs);
            }
            catch (Exception ex)
            {
            }
            // Exactly one formula branch runs, chosen by the category's OT formula text. A value
            // that matches none of the branches leaves OverTime unchanged by this chain.
            string OtFormula = App_Category_OTFormula;
            if (OtFormula == " OT Not Applicable")
            {
                objAttendanceLogs.OverTime = 0;
                objAttendanceLogs.OverTime1 = 0;
                objAttendanceLogs.OverTime2 = 0;
                objAttendanceLogs.OverTime3 = 0;
            }
            else if (objAttCalculationPunchDataView.Count > 1 && OtFormula == "Out Punch - Shift End Time")
            {
                // Overtime is the minutes from shift end to the last row's LogDate. A last punch
                // before shift end leaves OverTime unchanged here. Example: with a shift end of
                // 18:00, a last punch at 19:10 gives 70.
                double OTMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime1, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (OTMins > 0)
                {
                    objAttendanceLogs.OverTime = Convert.ToInt32(OTMins);
                }
                // No work duration means no overtime, so all overtime buckets are cleared.
                if (objAttendanceLogs.WorkingHours == 0)
                {
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = 0;
                    objAttendanceLogs.OverTime3 = 0;
                }
                // In pair mode, the last punch marked out in PunchRecords is used instead of the
                // view's last row, so a trailing in punch is ignored. The processing date text is
                // joined to the time as it stands, and a positive difference overwrites OverTime.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    foreach (string Punch in Enumerable.Reverse(objAttendanceLogs.PunchRecords.Split(',')).ToArray())
                    {
                        if (Punch.Contains("out"))
                        {
                            string PunchOut = Punch.Replace("(out)", "");
                            string PunchOut1 = objAttendanceLogs.ProcessAttDate + " " + PunchOut;
                            OTMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime1, PunchOut1);
                            if (OTMins > 0)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt32(OTMins);
                            }
                            break;
                        }
                    }
                }
            }
            else if (OtFormula == "Total Duration - Shift Hours")
            {
                // Total duration minus shift length, both in minutes. A result below
                // App_Category_MinOT, such as a negative one when that minimum is zero or more, is
                // zeroed by the check after this chain.
                objAttendanceLogs.OverTime = Convert.ToInt32(OutportDuration) - ShiftDuration;
            }
            else if (!App_Category_IsConsiderFirstAndLastPunch && objAttCalculationPunchDataView != null && objAttCalculationPunchDataView.Count > 1 && OtFormula == "Early Coming + Late Going")
            {
                double OTMins = 0;
                double OTMinsD = 0;
                List<DateTime> Inports = new List<DateTime>();
                List<DateTime> Inports1 = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        // Each out is paired with the nearest preceding in. Unlike the duration
                        // passes, entries are not removed, so one in can pair with more than one
                        // out.
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string InportS = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string OutportS = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                DateTime Inport = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + InportS);
                                DateTime Outport = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + OutportS);
                                // The out is capped at shift start first. A pair whose in is after
                                // shift start is skipped, so only time before the shift counts.
                                if (Outport > App_Shift_BeginTime)
                                {
                                    Outport = App_Shift_BeginTime;
                                }
                                if (Inport > App_Shift_BeginTime)
                                {
                                    break;
                                }
                                Inports.Add(Inport);
                                Inports.Add(Outport);
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < Inports.Count; i += 2)
                {
                    OTMins += CommonFunction.DateDiff(DateInterval.Minute, Inports[i - 1], Inports[i]);
                }
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string InportS = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string OutportS = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                DateTime Inport = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + InportS);
                                DateTime Outport = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + " " + OutportS);
                                // A pair crossing shift end counts only from shift end onward. A
                                // pair entirely after shift end counts in full. Any other pair,
                                // with either end before shift end, is skipped.
                                if (Inport < App_Shift_EndTime && Outport > App_Shift_EndTime)
                                {
                                    Inport = App_Shift_EndTime;
                                }
                                else if (Inport < App_Shift_EndTime || Outport < App_Shift_EndTime)
                                {
                                    break;
                                }
                                Inports1.Add(Inport);
                                Inports1.Add(Outport);
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < Inports1.Count; i += 2)
                {
                    OTMinsD += CommonFunction.DateDiff(DateInterval.Minute, Inports1[i - 1], Inports1[i]);
                }
                // Each part is floored at zero before the two are added, and OverTime is set only
                // when the sum is positive.
                if (OTMins < 0)
                {
                    OTMins = 0;
                }
                if (OTMinsD < 0)
                {
                    OTMinsD = 0;
                }
                int OTEGLG = Convert.ToInt32(OTMins + OTMinsD);
                if (OTEGLG > 0)
                {
                    objAttendanceLogs.OverTime = OTEGLG;
                }
            }
            else if (objAttCalculationPunchDataView.Count > 1 && OtFormula == "Early Coming + Late Going")
            {
                // First-and-last mode: early coming is shift start minus the first punch, and late
                // going is the last punch minus shift end, each floored at zero. Example: punches
                // at 08:40 and 18:30 against a 09:00 to 18:00 shift give 20 + 30 = 50.
                double EarlyComingM = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), App_Shift_BeginTime1);
                double LateOutGoingM = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime1, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (EarlyComingM < 0)
                {
                    EarlyComingM = 0;
                }
                if (LateOutGoingM < 0)
                {
                    LateOutGoingM = 0;
                }
                int OTEGLG = Convert.ToInt32(EarlyComingM + LateOutGoingM);
                // When both the first and last punches are before shift start, overtime becomes
                // the whole span between them instead.
                if (Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(App_Shift_BeginTime1)
                    && Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(App_Shift_BeginTime1))
                {
                    OTEGLG = (short)CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                }
                if (OTEGLG > 0)
                {
                    objAttendanceLogs.OverTime = OTEGLG;
                }
            }
            // OverTimeE keeps the figure from before the minimum, caps and approval. It feeds
            // approval-mode rounding and ProductionIncentive.
            objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTime;
            // Overtime below the category minimum is dropped entirely, not reduced.
            if (objAttendanceLogs.OverTime < App_Category_MinOT)
            {
                objAttendanceLogs.OverTime = 0;
            }
            // On a weekly off or holiday, overtime is capped by its own maximum when that cap is
            // enabled. Ordinary days use the general maximum.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
            {
                if (App_Category_IsWeeklyOff_HO_MaxOT)
                {
                    if (objAttendanceLogs.OverTime > App_Category_Weekly_HO_OffMaxOT)
                    {
                        objAttendanceLogs.OverTime = App_Category_Weekly_HO_OffMaxOT;
                    }
                }
                else if (App_Category_IsMaxOT)
                {
                    if (objAttendanceLogs.OverTime > App_Category_MaxOT)
                    {
                        if (objAttendanceLogs.WeeklyOff != 1 && objAttendanceLogs.Holiday != 1)
                        {
                            objAttendanceLogs.OverTime = App_Category_MaxOT;
                        }
                    }
                }
            }
            else if (App_Category_IsMaxOT)
            {
                if (objAttendanceLogs.OverTime > App_Category_MaxOT)
                {
                    if (objAttendanceLogs.WeeklyOff != 1 && objAttendanceLogs.Holiday != 1)
                    {
                        objAttendanceLogs.OverTime = App_Category_MaxOT;
                    }
                }
            }

            // Rounds the live OverTime to the nearest hour, but only when approval is not
            // required. 95 minutes has a remainder of 35 and becomes 120; 80 minutes has a
            // remainder of 20 and becomes 60.
            if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
            {
                if (!App_Category_IsOTApprovalRequired)
                {
                    int OTMinutes = objAttendanceLogs.OverTime % 60;
                    if (OTMinutes > 0)
                    {
                        if (OTMinutes < 30)
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutes;
                        }
                        else
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - OTMinutes);
                        }
                    }
                }
            }
            // This nearest rounding repeats the hour step in 60-minute units. It is skipped for
            // the 15 and 30 minute steps, which the rounding below handles.
            if (App_Category_IsRoundOTtoNearest && objAttendanceLogs.OverTime > 0 && App_Category_RoundOTtoNearestMins != 15 && App_Category_RoundOTtoNearestMins != 30)
            {
                if (!App_Category_IsOTApprovalRequired)
                {
                    int OTMinutes = objAttendanceLogs.OverTime % 60;
                    if (OTMinutes > 0)
                    {
                        if (OTMinutes < 30)
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutes;
                        }
                        else
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - OTMinutes);
                        }
                    }
                }
            }
            // When approval is required, the same hour rounding is applied to OverTimeE instead,
            // because OverTime is replaced by the approved value later.
            if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTimeE > 0)
            {
                if (App_Category_IsOTApprovalRequired)
                {
                    int OTMinutes = objAttendanceLogs.OverTimeE % 60;
                    if (OTMinutes > 0)
                    {
                        if (OTMinutes < 30)
                        {
                            objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - OTMinutes;
                        }
                        else
                        {
                            objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE + (60 - OTMinutes);
                        }
                    }
                }
            }

            // Rounds down to a half-hour step. A remainder under 30 is dropped and a remainder of
            // 31 to 59 becomes half past, so 100 becomes 90 and 75 becomes 60. A remainder of
            // exactly 30 is already on the step and stays.
            if (App_Category_IsRoundDownOTtoNearestHour && objAttendanceLogs.OverTime > 0)
            {
                if (!App_Category_IsOTApprovalRequired)
                {
                    int OTHourD = objAttendanceLogs.OverTime / 60;
                    int OTMinutesD = objAttendanceLogs.OverTime % 60;
                    if (OTMinutesD > 0)
                    {
                        if (OTMinutesD < 30)
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutesD;
                        }
                        else if (OTMinutesD > 30 && OTMinutesD < 60)
                        {
                            objAttendanceLogs.OverTime = (OTHourD * 60) + 30;
                        }
                    }
                }
            }
            // Applies the configured 15- or 30-minute step. A remainder below half the step is
            // dropped, so 67 with a 15-minute step becomes 60, and 44 with a 30-minute step
            // becomes 30.
            if (App_Category_IsRoundOTtoNearest && objAttendanceLogs.OverTime > 0)
            {
                if (!App_Category_IsOTApprovalRequired)
                {
                    if (App_Category_RoundOTtoNearestMins == 15)
                    {
                        int OTHourD = objAttendanceLogs.OverTime / 15;
                        int OTMinutesD = objAttendanceLogs.OverTime % 15;
                        if (OTMinutesD > 0)
                        {
                            if (OTMinutesD < 8)
                            {
                                objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutesD;
                            }
                            else if (OTMinutesD > 8 && OTMinutesD < 15)
                            {
                                objAttendanceLogs.OverTime = (OTHourD * 15) + 8;
                            }
                        }
                    }
                    if (App_Category_RoundOTtoNearestMins == 30)
                    {
                        int OTHourD = objAttendanceLogs.OverTime / 30;
                        int OTMinutesD = objAttendanceLogs.OverTime % 30;
                        if (OTMinutesD > 0)
                        {
                            if (OTMinutesD < 15)
                            {
                                objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutesD;
                            }
                            else if (OTMinutesD > 15 && OTMinutesD < 30)
                            {
                                objAttendanceLogs.OverTime = (OTHourD * 30) + 15;
                            }
                        }
                    }
                }
            }
            // Half-hour round-down applied to OverTimeE when approval is required, using the same
            // rule as for the live value above.
            if (App_Category_IsRoundDownOTtoNearestHour && objAttendanceLogs.OverTimeE > 0)
            {
                if (App_Category_IsOTApprovalRequired)
                {
                    int OTHourD = objAttendanceLogs.OverTimeE / 60;
                    int OTMinutesD = objAttendanceLogs.OverTimeE % 60;
                    if (OTMinutesD > 0)
                    {
                        if (OTMinutesD < 30)
                        {
                            objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - OTMinutesD;
                        }
                        else if (OTMinutesD > 30 && OTMinutesD < 60)
                        {
                            objAttendanceLogs.OverTimeE = (OTHourD * 60) + 30;
                        }
                    }
                }
            }

            // Total duration can be redefined as work plus overtime. OutportDuration is
            // overwritten here, so the weekly-off path below reads this sum.
            if (App_Category_TotalDurationFormula == "WorkDuration+OT")
            {
                OutportDuration = Convert.ToInt32(objAttendanceLogs.OverTime) + Convert.ToInt32(objAttendanceLogs.WorkingHours);
                objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(OutportDuration));
            }

            // When work on a weekly off, holiday or restricted holiday is treated as overtime,
            // work duration is cleared and all of OutportDuration becomes OverTime and OverTimeE.
            // Break deduction, rounding, the minimum and the caps are then applied again to that
            // value.
            if (App_Category_ConsiderWP_HPInOT)
            {
                if (objAttendanceLogs.WorkingHours > 0)
                {
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                    {
                        objAttendanceLogs.WorkingHours = 0;
                        objAttendanceLogs.OverTime = Convert.ToInt32(OutportDuration);
                        objAttendanceLogs.OverTimeE = Convert.ToInt32(OutportDuration);

                        // Break time is taken from this overtime only if it was not already
                        // deducted from the durations, so it is never removed twice.
                        if (App_Category_IsDeductBreakDuInOTWOHP && !IsDeductBH)
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - BreakDuration;
                            objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - BreakDuration;
                        }
                        // The rounding here runs in a different order from the main path: the
                        // half-hour round-down comes first, then the hour rounding.
                        if (App_Category_IsRoundDownOTtoNearestHour && objAttendanceLogs.OverTime > 0)
                        {
                            if (!App_Category_IsOTApprovalRequired)
                            {
                                int OTHourD = objAttendanceLogs.OverTime / 60;
                                int OTMinutesD = objAttendanceLogs.OverTime % 60;
                                if (OTMinutesD > 0)
                                {
                                    if (OTMinutesD < 30)
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutesD;
                                    }
                                    else if (OTMinutesD > 30 && OTMinutesD < 60)
                                    {
                                        objAttendanceLogs.OverTime = (OTHourD * 60) + 30;
                                    }
                                }
                            }
                        }
                        if (App_Category_IsRoundDownOTtoNearestHour && objAttendanceLogs.OverTimeE > 0)
                        {
                            if (App_Category_IsOTApprovalRequired)
                            {
                                int OTHourD = objAttendanceLogs.OverTimeE / 60;
                                int OTMinutesD = objAttendanceLogs.OverTimeE % 60;
                                if (OTMinutesD > 0)
                                {
                                    if (OTMinutesD < 30)
                                    {
                                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - OTMinutesD;
                                    }
                                    else if (OTMinutesD > 30 && OTMinutesD < 60)
                                    {
                                        objAttendanceLogs.OverTimeE = (OTHourD * 60) + 30;
                                    }
                                }
                            }
                        }
                        if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
                        {
                            if (!App_Category_IsOTApprovalRequired)
                            {
                                int OTMinutes = objAttendanceLogs.OverTime % 60;
                                if (OTMinutes > 0)
                                {
                                    if (OTMinutes < 30)
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutes;
                                    }
                                    else
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - OTMinutes);
                                    }
                                }
                            }
                        }
                        // This copy rounds in 60-minute units, whatever
                        // App_Category_RoundOTtoNearestMins holds.
                        if (App_Category_IsRoundOTtoNearest && objAttendanceLogs.OverTime > 0)
                        {
                            if (!App_Category_IsOTApprovalRequired)
                            {
                                int OTMinutes = objAttendanceLogs.OverTime % 60;
                                if (OTMinutes > 0)
                                {
                                    if (OTMinutes < 30)
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMinutes;
                                    }
                                    else
                                    {
                                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - OTMinutes);
                                    }
                                }
                            }
                        }
                        if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTimeE > 0)
                        {
                            if (App_Category_IsOTApprovalRequired)
                            {
                                int OTMinutes = objAttendanceLogs.OverTimeE % 60;
                                if (OTMinutes > 0)
                                {
                                    if (OTMinutes < 30)
                                    {
                                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - OTMinutes;
                                    }
                                    else
                                    {
                                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE + (60 - OTMinutes);
                                    }
                                }
                            }
                        }
                        // The minimum and caps are applied again because overtime was recomputed
                        // from total duration.
                        if (objAttendanceLogs.OverTime < App_Category_MinOT)
                        {
                            objAttendanceLogs.OverTime = 0;
                        }
                        if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                        {
                            if (App_Category_IsWeeklyOff_HO_MaxOT)
                            {
                                if (objAttendanceLogs.OverTime > App_Category_Weekly_HO_OffMaxOT)
                                {
                                    objAttendanceLogs.OverTime = App_Category_Weekly_HO_OffMaxOT;
                                }
                            }
                            else if (App_Category_IsMaxOT)
                            {
                                if (objAttendanceLogs.OverTime > App_Category_MaxOT)
                                {
                                    if (objAttendanceLogs.WeeklyOff != 1 && objAttendanceLogs.Holiday != 1)
                                    {
                                        objAttendanceLogs.OverTime = App_Category_MaxOT;
                                    }
                                }
                            }
                        }
                        else if (App_Category_IsMaxOT)
                        {
                            if (objAttendanceLogs.OverTime > App_Category_MaxOT)
                            {
                                if (objAttendanceLogs.WeeklyOff != 1 && objAttendanceLogs.Holiday != 1)
                                {
                                    objAttendanceLogs.OverTime = App_Category_MaxOT;
                                }
                            }
                        }
                    }
                }
            }

            // Comp-off for work on a weekly off, holiday or restricted holiday is graded by
            // TotalDuration. With the no-comp-off limit at 120 and the half limit at 240, 100
            // gives 0, 300 gives 1 and 200 gives 0.5. If only the no-comp-off rule is on and the
            // total exceeds its limit, CompOff is left as it was.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
            {
                if (objAttendanceLogs.WorkingHours > 0)
                {
                    if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                    {
                        Message("objAttendanceLogs.WeeklyOff=" + objAttendanceLogs.WeeklyOff + " and EmployeeId=" + objAttendanceLogs.EmployeeId);
                        Message("half compoff App_Category_IsCalculateHalfCompOff=" + App_Category_IsCalculateHalfCompOff + " and objAttendanceLogs.TotalDuration=" + objAttendanceLogs.TotalDuration + " and App_Category_CalculateHalfCompOffMins=" + App_Category_CalculateHalfCompOffMins);
                        if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.TotalDuration <= App_Category_CalculateNoCompOffMins)
                        {
                            objAttendanceLogs.CompOff = 0;
                        }
                        else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.TotalDuration >= App_Category_CalculateHalfCompOffMins)
                        {
                            Message("half compoff App_Category_IsCalculateHalfCompOff=" + App_Category_IsCalculateHalfCompOff + " and objAttendanceLogs.TotalDuration=" + objAttendanceLogs.TotalDuration + " and App_Category_CalculateHalfCompOffMins=" + App_Category_CalculateHalfCompOffMins);
                            objAttendanceLogs.CompOff = 1;
                        }
                        else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.TotalDuration < App_Category_CalculateHalfCompOffMins)
                        {
                            Message("half compoff App_Category_IsCalculateHalfCompOff=" + App_Category_IsCalculateHalfCompOff + " and objAttendanceLogs.TotalDuration=" + objAttendanceLogs.TotalDuration + " and App_Category_CalculateHalfCompOffMins=" + App_Category_CalculateHalfCompOffMins);
                            objAttendanceLogs.CompOff = 0.5;
                        }
                    }
                }
            }

            // When approval is required, computed overtime is discarded and replaced by the
            // approved minutes stored for this employee and date. No approved row, or a value of
            // zero or less, clears all overtime buckets.
            if (App_Category_IsOTApprovalRequired)
            {
                objAttendanceLogs.OverTime = 0;
                // The date is placed between # delimiters. For the other database type, the query
                // limits rows with ROWNUM instead of top 1.
                string Query = "Select top 1 OverTime from EmployeeOTApproved where AttendanceDate=#" + objAttendanceLogs.ProcessAttDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId + " and IsApproved=1";

                if (DatabaseType == "Oracle")
                {
                    Query = "Select OverTime from EmployeeOTApproved where AttendanceDate=#" + objAttendanceLogs.ProcessAttDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId + " and IsApproved=1 and ROWNUM <= 1";
                }
                int OTA = eTime_ExecuteScalarInt(Query, CloudAccountName);
                if (OTA > 0)
                {
                    objAttendanceLogs.OverTime = OTA;
                }
                else
                {
                    objAttendanceLogs.OverTime = 0;
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = 0;
                    objAttendanceLogs.OverTime3 = 0;
                }
            }
            // Overtime goes into one bucket by day type: OverTime1 for a weekly off, OverTime3 for
            // a holiday and OverTime2 otherwise. A day flagged as both weekly off and holiday goes
            // to OverTime1.
            if (objAttendanceLogs.OverTime > 0)
            {
                if (objAttendanceLogs.WeeklyOff == 1)
                {
                    objAttendanceLogs.OverTime1 = objAttendanceLogs.OverTime;
                    objAttendanceLogs.OverTime2 = 0;
                    objAttendanceLogs.OverTime3 = 0;
                }
                else if (objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.OverTime3 = objAttendanceLogs.OverTime;
                    objAttendanceLogs.OverTime2 = 0;
                    objAttendanceLogs.OverTime1 = 0;
                }
                else
                {
                    objAttendanceLogs.OverTime2 = objAttendanceLogs.OverTime;
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime3 = 0;
                }
                if (App_Category_MaxProductionIncentive > 0)
                {
                    // ProductionIncentive is the difference between the kept figure and the paid
                    // overtime: 150 kept against 120 paid gives 30.
                    objAttendanceLogs.ProductionIncentive = objAttendanceLogs.OverTimeE - objAttendanceLogs.OverTime;
                }
            }
            // Comp-off for ordinary-day overtime. It also runs on any day when weekly-off work is
            // counted as overtime, and there it can replace the CompOff set above. The checks run
            // in order and stop at the first match: with the no-comp-off limit at 60 and the half
            // limit at 180, overtime of 45 gives 0, 120 gives 0.5 and 200 gives 1.
            if ((objAttendanceLogs.OverTime > 0 && objAttendanceLogs.WeeklyOff == 0 && objAttendanceLogs.Holiday == 0) || App_Category_ConsiderWP_HPInOT)
            {
                if (App_Category_IsCalNoCompOffNormalOT)
                {
                    if (objAttendanceLogs.OverTime <= App_Category_CalNoCompOffNormalOTMins)
                    {
                        objAttendanceLogs.CompOff = 0;
                        return;
                    }
                }
                if (App_Category_IsCalHalfCompOffNormalOT)
                {
                    if (objAttendanceLogs.OverTime <= App_Category_CalHalfCompOffNormalOTMins)
                    {
                        objAttendanceLogs.CompOff = 0.5;
                        return;
                    }
                }
                if (App_Category_IsCalHalfCompOffNormalOT)
                {
                    if (objAttendanceLogs.OverTime > App_Category_CalHalfCompOffNormalOTMins)
                    {
                        objAttendanceLogs.CompOff = 1;
                        return;
                    }
                }
            }
        }
    }
}
