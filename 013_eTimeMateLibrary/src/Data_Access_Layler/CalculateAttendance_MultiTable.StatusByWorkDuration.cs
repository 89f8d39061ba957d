/*
 * Decides the final attendance status of one employee-day record and writes it back onto the
 * ClassObj.AttendanceLogs object passed in. It first flags missed in or out punches from the punch
 * list, then fetches the previous and next day's status for the weekly-off and holiday sandwich
 * rules, refreshes the month's late and early counters, and normalises the leave fraction. A long
 * if/else-if chain follows in which only the first matching branch sets the status texts, codes
 * and present/absent fractions, so branch order is the priority order. Afterwards it may back-mark
 * earlier off days, reset some off-day absences, reformat times, copy the results onto the record
 * and append tag suffixes. All other inputs are shared class fields (App_Category_*, App_Shift_*,
 * the late/early counters, the continuous-punishment flags and App_Global_IsMarkedAsLOP), so they
 * must already hold this employee's settings when it is called.
 */
using System;
using System.Collections.Generic;
using eTimeMate;
using System.Linq;
using System.Data.OleDb;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : DatabaseGlobal
    {
        #region SetStatusAccordingEmployeeWorkDuration

        /// <summary>
        /// Changes objAttendanceLogs in place and returns nothing. The outcome is left in Status,
        /// StatusCode, DetailedStatus, DetailedStatusCode, Present, Absent and the two missed-punch
        /// flags, and some branches also change LateBy, EarlyBy, InTime, OutTime, CompOff or the
        /// late/early adjustment fields. It can also call DeductLeaveAsPerCategorySettings, which
        /// takes the record by ref, and UpdateAttendanceLogs for earlier dates, so its effects
        /// reach beyond this one object.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDuration(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Both flags are reset on every call so that a value left from an earlier calculation
            // of the same record cannot carry over. The first-and-last-punch test below and the
            // per-punch check can then raise one of them.
            objAttendanceLogs.MissedOutPunch = 0;
            objAttendanceLogs.MissedInPunch = 0;
            // In first-and-last-punch mode the text "00:00" stands for an absent time. An in time
            // with no out time flags a missed out punch, and an out time with no in time flags a
            // missed in punch. If both times are "00:00", or both are real times, the flags stay
            // at zero.
            if (objAttendanceLogs.InTime != "00:00" && App_Category_IsConsiderFirstAndLastPunch && objAttendanceLogs.OutTime == "00:00")
            {
                objAttendanceLogs.MissedOutPunch = 1;
                objAttendanceLogs.MissedInPunch = 0;
            }
            else if (objAttendanceLogs.InTime == "00:00" && App_Category_IsConsiderFirstAndLastPunch && objAttendanceLogs.OutTime != "00:00")
            {
                objAttendanceLogs.MissedOutPunch = 0;
                objAttendanceLogs.MissedInPunch = 1;
            }
            // Any exception raised while checking the punch list is swallowed. The flags then keep
            // whatever this block had already set before the exception, and status calculation
            // carries on normally.
            try
            {
                // When this setting is on, the check runs for every record regardless of
                // first-and-last-punch mode. It can only raise flags and never clears the ones set
                // just above.
                if (App_Category_IsCheckMissPunchForAll)
                {
                    string ReportPunchRec = objAttendanceLogs.ReportPunchRecords;
                    // i counts only non-empty entries, so it gives each real punch its position in
                    // the in/out alternation.
                    int i = 0;
                    if (!string.IsNullOrWhiteSpace(ReportPunchRec))
                    {
                        // ReportPunchRecords is split on commas, and each entry is expected to
                        // carry an "(in)" or "(out)" marker. Empty pieces, such as the one after a
                        // trailing comma, are skipped and do not advance i.
                        string[] PunchRecord = ReportPunchRec.Split(',');
                        foreach (string punchdata in PunchRecord)
                        {
                            if (!string.IsNullOrWhiteSpace(punchdata))
                            {
                                // Entries must alternate, starting with an in punch: even
                                // positions (0, 2, 4, …) need "(in)" and odd positions need
                                // "(out)". For "09:00(in),13:00(out),14:00(out)," the entry at
                                // position 2 lacks "(in)", so MissedInPunch becomes 1 and the loop
                                // stops at that first mismatch.
                                if (i % 2 == 0)
                                {
                                    // String.Contains is case-sensitive, so only the exact
                                    // lower-case "(in)" marker passes this check.
                                    if (punchdata.Contains("(in)")) { }
                                    else
                                    {
                                        objAttendanceLogs.MissedInPunch = 1;
                                        break;
                                    }
                                }
                                else
                                {
                                    // An odd position without "(out)" means an out punch was
                                    // expected but another in punch came. This is reported as a
                                    // missed out punch, and break stops the scan so that at most
                                    // one flag is raised by the loop.
                                    if (punchdata.Contains("(out)")) { }
                                    else
                                    {
                                        objAttendanceLogs.MissedOutPunch = 1;
                                        break;
                                    }
                                }
                                // The counter advances only after a matching entry, because any
                                // mismatch has already left the loop through break.
                                i++;
                            }
                        }
                        // Cutting the string at its last comma drops the trailing comma and
                        // anything after it. For example "09:00(in),13:00(out),14:00(in)," becomes
                        // three entries. If the list has no comma at all, LastIndexOf returns -1
                        // and Remove throws, so the catch below skips the count check.
                        ReportPunchRec = ReportPunchRec.Remove(ReportPunchRec.LastIndexOf(','));
                        // The count check runs only when no flag is set yet, whether by the loop
                        // or by the first-and-last-punch rule, so it never adds a second flag.
                        if (objAttendanceLogs.MissedInPunch == 0 && objAttendanceLogs.MissedOutPunch == 0)
                        {
                            // When the order is correct but the count is odd, the last in punch
                            // has no matching out punch. In the three-entry example above, 3 % 2
                            // is 1, so MissedOutPunch is set.
                            if (ReportPunchRec.Split(',').Length % 2 != 0)
                            {
                                objAttendanceLogs.MissedOutPunch = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            // Working values for the status decision. The two text/code pairs start empty and the
            // present/absent fractions start at zero, so a branch that leaves them alone, such as
            // full-day leave, reports zero present and zero absent. The prefix and suffix values
            // describe the previous and next day for the sandwich rules.
            string App_Category_Status = string.Empty; string App_Category_StatusCode = string.Empty; string App_Category_DetailedStatus = string.Empty; string App_Category_DetailedStatusCode = string.Empty; string App_Employee_StatusPrefix = string.Empty; string App_Employee_StatusSuffix = string.Empty; bool App_Employee_PrefixIsOnLeave = false; bool App_Employee_SuffixIsOnLeave = false; double App_Category_Present = 0.0; double App_Category_Absent = 0.0;
            {
                // Neighbouring dates are formatted as yyyy-MM-dd, both for the status helpers and
                // for the #…# date literals in the queries below. AttendanceDate must parse with
                // Convert.ToDateTime, or the method throws at this point.
                DateTime myDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate); string strPreviousDay = myDate.AddDays(-1).ToString("yyyy-MM-dd"); string strNextDay = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd");

                // The both-sides sandwich rule needs the previous and the next day. The
                // prefix-only and suffix-only rules in the else part fetch just the side they use.
                // Leave on a neighbouring day is fetched as well, because leave can count like an
                // absence in the sandwich tests.
                if (App_Category_IsBothMarkWOAndHAbsent)
                {
                    // The returned code is compared further down with A, WOA and HOA to decide
                    // whether the previous day counts as absent.
                    App_Employee_StatusPrefix = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strPreviousDay);
                    App_Employee_PrefixIsOnLeave = GetEmployeeLeaveStatusDateWise(objAttendanceLogs.EmployeeId, strPreviousDay);

                    DateTime NextDate = Convert.ToDateTime(strNextDay);
                    // The next day is looked up only when it falls in the same month. On the last
                    // day of a month the next date is day 1, so the suffix status stays an empty
                    // string, the suffix leave flag stays false, and no suffix rule can match.
                    if (NextDate.Day != 1)
                    {
                        string TableName = "AttendanceLogs";
                        // With per-month tables the name is built from the next day's month and
                        // year without zero padding, so April gives AttendanceLogs_4_ followed by
                        // the year. With a single table, the fixed name AttendanceLogs is used.
                        if (!App_MasterSettings_IsSingleAttTable)
                        {
                            TableName = "AttendanceLogs_" + NextDate.Month + "_" + NextDate.Year;
                        }
                        // Reads the next day's stored status code straight from the attendance
                        // table, filtering on employee id and on the date written as a
                        // #yyyy-MM-dd# literal.
                        string strQuery = "Select StatusCode from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + strNextDay + "#";
                        App_Employee_StatusSuffix = eTime_ExecuteScalarStr(strQuery, "");
                        // A second query on the same row fetches IsOnLeave. That value lets leave
                        // on the next day count in the suffix and both-sides rules.
                        strQuery = "Select IsOnLeave from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + strNextDay + "#";
                        App_Employee_SuffixIsOnLeave = eTime_ExecuteScalarbool(strQuery, "");
                    }
                    App_Employee_StatusPrefix = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strPreviousDay);
                }
                else
                {
                    // Here the prefix and suffix settings are independent. Either side, both sides
                    // or neither side is fetched, depending on the two flags.
                    if (App_Category_IsPrefixMarkWOAndHAbsent)
                    {
                        App_Employee_StatusPrefix = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strPreviousDay);
                        App_Employee_PrefixIsOnLeave = GetEmployeeLeaveStatusDateWise(objAttendanceLogs.EmployeeId, strPreviousDay);
                    }
                    // The suffix side follows the same same-month restriction and the same table
                    // naming as in the both-sides case above.
                    if (App_Category_IsSuffixMarkWOAndHAbsent)
                    {
                        DateTime NextDate = Convert.ToDateTime(strNextDay);
                        if (NextDate.Day != 1)
                        {
                            string TableName = "AttendanceLogs";
                            if (!App_MasterSettings_IsSingleAttTable)
                            {
                                TableName = "AttendanceLogs_" + NextDate.Month + "_" + NextDate.Year;
                            }
                            string strQuery = "Select StatusCode from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + strNextDay + "#";
                            App_Employee_StatusSuffix = eTime_ExecuteScalarStr(strQuery, "");
                            strQuery = "Select IsOnLeave from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + strNextDay + "#";
                            App_Employee_SuffixIsOnLeave = eTime_ExecuteScalarbool(strQuery, "");
                        }
                    }
                }
                // When leave is not to be treated as part of a sandwich, both leave flags are
                // cleared after the lookups. Only the neighbouring status codes can then trigger
                // the prefix, suffix and both-sides rules.
                if (!App_Category_IsConLeaveInSandwitch)
                {
                    App_Employee_SuffixIsOnLeave = false; App_Employee_PrefixIsOnLeave = false;
                }

                // Month-level late/early figures are refreshed only when a continuous-late rule, a
                // continuous-early rule or monthly recurring mode is active. Later branches read
                // LateByCount, EarlyByCount, LateByMonthMins and EarlyByMonthMins, so this call
                // has to run before the chain.
                if ((App_Category_IsDeductCon_Le_Ab_EarlyByDays && (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave)) || ((App_Category_IsDeductCon_Le_Ab_LateByDays && (App_Category_IsMark || App_Category_IsDeductContiLateLeave)) || App_Category_LateEarlyRecurringType == "Monthly Basis"))
                {
                    GetEmployeeLateEarlyCountForMonth(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                    // In monthly mode, today's late minutes are added to LateByMonthMins after the
                    // refresh, so the limits tested later include today. For example, 95 minutes
                    // from earlier days plus 30 today gives 125, which is then compared with the
                    // half-day or deduction limit.
                    if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_LateEarlyRecurringType == "Monthly Basis")
                    {
                        if (objAttendanceLogs.LateBy > 0)
                        {
                            LateByMonthMins += objAttendanceLogs.LateBy;
                        }
                    }
                    // Early minutes are added to EarlyByMonthMins in the same way, and only when
                    // EarlyBy is positive.
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_LateEarlyRecurringType == "Monthly Basis")
                    {
                        if (objAttendanceLogs.EarlyBy > 0)
                        {
                            EarlyByMonthMins += objAttendanceLogs.EarlyBy;
                        }
                    }
                }

                if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
                {
                    objAttendanceLogs.LeaveStatus = "1.00";
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.75)
                {
                    objAttendanceLogs.LeaveStatus = ".75";
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.50)
                {
                    objAttendanceLogs.LeaveStatus = ".50";
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
                {
                    objAttendanceLogs.LeaveStatus = ".25";
                }

                // App_Category_ForOnLeave becomes a bracketed suffix with an optional fraction
                // mark and the leave type. For LeaveType X, a full day gives "(X)" and a half day
                // gives "(½X)". It stays empty when the day has no leave, comp-off or restricted
                // holiday, or when LeaveStatus is not one of the four normalised values. Many
                // codes below are built by appending it.
                string App_Category_ForOnLeave = "";
                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
                {
                    if (objAttendanceLogs.LeaveStatus.Equals("1.00"))
                    {
                        App_Category_ForOnLeave = "(" + objAttendanceLogs.LeaveType + ")";
                    }
                    else if (objAttendanceLogs.LeaveStatus.Equals(".75"))
                    {
                        App_Category_ForOnLeave = "(¾" + objAttendanceLogs.LeaveType + ")";
                    }
                    else if (objAttendanceLogs.LeaveStatus.Equals(".50"))
                    {
                        App_Category_ForOnLeave = "(½" + objAttendanceLogs.LeaveType + ")";
                    }
                    else if (objAttendanceLogs.LeaveStatus.Equals(".25"))
                    {
                        App_Category_ForOnLeave = "(¼" + objAttendanceLogs.LeaveType + ")";
                    }
                }

                // Out-of-station duty is the first branch, so it overrides every other rule. The
                // leave, off-day, duration and late/early rules below are never evaluated for such
                // a record, and the day counts as fully present.
                if (objAttendanceLogs.OutDoorType == "Out of Station")
                {
                    // Punch times are cleared, and both device ids and the shift id are set to
                    // fixed values. Duration, LateBy and EarlyBy are zeroed, so the late/early
                    // tags at the end cannot apply.
                    objAttendanceLogs.InTime = ""; objAttendanceLogs.InDeviceId = 2;
                    objAttendanceLogs.OutTime = ""; objAttendanceLogs.OutDeviceId = 2;
                    objAttendanceLogs.Duration = 0; objAttendanceLogs.LateBy = 0; objAttendanceLogs.EarlyBy = 0;
                    objAttendanceLogs.ShiftId = 3;
                    App_Category_Status = "Present"; App_Category_DetailedStatus = "Present"; App_Category_StatusCode = "P";
                    App_Category_DetailedStatusCode = "P";
                    App_Category_Present = 1;
                    // On a weekly off, the out-of-station day is reported as present on the off
                    // day (WOP) instead, with the same full present count.
                    if (objAttendanceLogs.WeeklyOff == 1)
                    {
                        App_Category_Status = "Present On WeeklyOff"; App_Category_DetailedStatus = "Present On WeeklyOff"; App_Category_StatusCode = "WOP"; App_Category_DetailedStatusCode = "WOP"; App_Category_Present = 1;
                    }
                    // Out-of-station work on any off day (weekly off, holiday or restricted
                    // holiday) sets CompOff to 1 when either comp-off calculation setting is on.
                    if ((objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1) && (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff))
                    {
                        objAttendanceLogs.CompOff = 1;
                    }
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Single-punch leave day: when there is exactly one calculation punch and the
                    // single-punch setting holds the quoted "No System Entry (S.E) +Present" text,
                    // the day counts as fully present and keeps the leave suffix, for example
                    // "P(½X)". The next three branches repeat the same single-punch test for
                    // holiday, weekly off and an ordinary day, in that order. A null punch list
                    // skips all four.
                    App_Category_Status = "Present On leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Present On leave" + App_Category_ForOnLeave; App_Category_StatusCode = "P" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "P" + App_Category_ForOnLeave; App_Category_Present = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Holiday is tested before weekly off, so a single-punch day that is both gets
                    // HOP.
                    App_Category_Status = "Present On Holiday"; App_Category_DetailedStatus = "Present On Holiday"; App_Category_StatusCode = "HOP"; App_Category_DetailedStatusCode = "HOP"; App_Category_Present = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    App_Category_Status = "Present On WeeklyOff"; App_Category_DetailedStatus = "Present On WeeklyOff"; App_Category_StatusCode = "WOP"; App_Category_DetailedStatusCode = "WOP"; App_Category_Present = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Any other single-punch day is fully present even though only one punch
                    // exists. These single-punch branches come before every duration and
                    // late/early rule.
                    App_Category_Status = "Present"; App_Category_DetailedStatus = "Present"; App_Category_StatusCode = "P"; App_Category_DetailedStatusCode = "P"; App_Category_Present = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
                {
                    // From here the workday rules require a day that is not leave, weekly off,
                    // comp-off, restricted holiday or holiday. If such a day has no recorded work
                    // duration, it is a plain absence with Absent 1, and none of the late/early
                    // rules further down are reached.
                    App_Category_Status = "Did not come"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "A"; App_Category_DetailedStatusCode = "A"; App_Category_Absent = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Partial-day shifts use their own minute thresholds. A duration below the
                    // absent threshold gives a full absence with detailed code APLD. The absent
                    // test runs before the half-day test, so with thresholds of 120 and 240
                    // minutes a 100-minute day is absent, while a 200-minute day reaches the next
                    // branch and is half present.
                    App_Category_Status = "Absent for Less Work Duration for partial day"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "APLD"; App_Category_StatusCode = "A"; App_Category_Absent = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Half present on a partial-day shift splits the day into 0.5 present and 0.5
                    // absent, with detailed code ½PPLD. This branch is reached only when the
                    // duration is at or above the partial-day absent threshold, or when that rule
                    // is off.
                    App_Category_Status = "Half Present Less Work Duration for partial day"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PPLD"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // These normal-threshold rules exclude records whose own IsPartialDay flag is
                    // set, whereas the two branches above test the shift setting
                    // App_Shift_IsPartialDay. As before, the absent test comes before the half
                    // test.
                    App_Category_Status = "Absent for Less Work Duration"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "ALD"; App_Category_StatusCode = "A"; App_Category_Absent = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // A short duration on a normal day gives half present: 0.5 present and 0.5
                    // absent, with detailed code ½PLD.
                    App_Category_Status = "Half Present Less Work Duration"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PLD"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;

                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + ' ' + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime && App_Shift_IsMarkHalfEarlyBy && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + ' ' + objAttendanceLogs.OutTime) <= App_Shift_MarkHalfEarlyTime)
                {
                    // Arriving at or after the shift's half-day time and also leaving at or before
                    // its half-day early time gives a full absence instead of two halves. Only one
                    // of the two conditions gives a half present in the next two branches. Both
                    // times are parsed from AttendanceDate, a space and InTime or OutTime, so an
                    // unparseable time makes Convert.ToDateTime throw, and "00:00" parses as the
                    // start of that date.
                    App_Category_Status = "Full Absent for come after MarkHalfDayTime"; App_Category_DetailedStatus = "A"; App_Category_DetailedStatusCode = "A"; App_Category_StatusCode = "A"; App_Category_Present = 0; App_Category_Absent = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + ' ' + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                {

                    //Half present for come after markhalfdaytime
                    App_Category_Status = "Half Present for come after MarkHalfDayTime"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PLD"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfEarlyBy && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + ' ' + objAttendanceLogs.OutTime) <= App_Shift_MarkHalfEarlyTime)
                {

                    //Half present for leave after markhalfdaytime
                    App_Category_Status = "Half Present for Leave after MarkHalfDayTime"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PLD"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // Comp-off days with a full-day leave fraction come next. With no duration,
                    // the day is shown as leave, for example "L(X)", and both counts stay at zero,
                    // so it is neither present nor absent. These tests read LeaveStatus, so they
                    // depend on the normalisation above.
                    App_Category_Status = "on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "on leave" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // On a partial-day shift, a full-day fraction with work below the partial-day
                    // absent threshold shows code L with detailed code APLD, and both counts stay
                    // at zero.
                    App_Category_Status = "Absent for Less Work Duration for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "APLD" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // With a partial fraction such as ".50" and work below the partial-day absent
                    // threshold, the texts say half absent, but no count is set here, so Present
                    // and Absent both stay at zero.
                    App_Category_Status = "1/2Absent for Less Work Duration for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Absent on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "1/2APLD" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial fraction with at least the partial-day absent threshold worked
                    // gives 0.5 present. The other half is covered by the comp-off itself, so
                    // Absent stays at zero.
                    App_Category_Status = "1/2 present for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "½P on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½P" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // A full-day fraction with work below the partial-day half threshold gives 0.5
                    // present and 0.5 absent, with code ½P plus the suffix.
                    App_Category_Status = "Half Present Less Work Duration for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PPLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // The next comp-off branches use the normal thresholds and do not check the
                    // shift's partial-day flag. Again the absent test runs before the half test,
                    // and a full-day fraction with short work shows code L with both counts at
                    // zero.
                    App_Category_Status = "Absent for Less Work Duration on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "ALD" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // A partial fraction with a short duration records half an absence (Absent
                    // 0.5) next to the half day of comp-off. The code is ½A plus the suffix, for
                    // example "½A(½X)".
                    App_Category_Status = "1/2Absent for Less Work Duration on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Absent On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "1/2ALD" + App_Category_ForOnLeave; App_Category_StatusCode = "½A" + App_Category_ForOnLeave; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // This branch is switched on by the half-duration setting but compares the
                    // duration with the absent threshold. Any partial-fraction comp-off day that
                    // reaches it with at least that many minutes counts as 0.5 present.
                    App_Category_Status = "½Present on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "½Present On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½P" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // A full-day fraction with a duration below the half threshold gives half
                    // present and half absent.
                    App_Category_Status = "Half Present Less Work Duration on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
                {
                    // A full-day fraction with any positive duration that passed all the tests
                    // above counts as fully present, for example "P(X)".
                    App_Category_Status = "Present On leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Present On leave" + App_Category_ForOnLeave; App_Category_StatusCode = "P" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "P" + App_Category_ForOnLeave; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // The leave rules mirror the comp-off rules above and are reached only by
                    // records that matched none of those. A full-day leave with no work is shown
                    // as leave, with both counts at zero.
                    App_Category_Status = "on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "on leave" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // A partial leave with no work is still shown as leave, but the remainder adds
                    // Absent 0.5. For ".50" that gives code "L(½X)" with Present 0 and Absent 0.5.
                    // The fractions ".75" and ".25" also get exactly 0.5.
                    App_Category_Status = "on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "on leave" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "L" + App_Category_ForOnLeave; App_Category_Absent = 0.5; App_Category_Present = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // On a partial-day shift, a full-day leave with work below the partial-day
                    // absent threshold is shown as leave with both counts at zero, and detailed
                    // code APLD plus the suffix.
                    App_Category_Status = "Absent for Less Work Duration for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "APLD" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial leave with too little work on a partial-day shift gives ½A plus
                    // the suffix and Absent 0.5.
                    App_Category_Status = "1/2Absent for Less Work Duration for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Absent on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "1/2APLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½A" + App_Category_ForOnLeave; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial leave with at least the partial-day absent threshold worked gives
                    // 0.5 present and no absence.
                    App_Category_Status = "1/2 present for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "½P on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½P" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // A full-day leave with work below the partial-day half threshold gives half
                    // present and half absent.
                    App_Category_Status = "Half Present Less Work Duration for partial day on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present on leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PPLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Leave days on the normal thresholds: the absent test runs before the half
                    // test. A full-day leave with short work keeps code L and zero counts.
                    App_Category_Status = "Absent for Less Work Duration on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "ALD" + App_Category_ForOnLeave; App_Category_StatusCode = "L" + App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // A partial leave with short work records Absent 0.5 and code ½A plus the
                    // suffix.
                    App_Category_Status = "1/2Absent for Less Work Duration on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Absent On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "1/2ALD" + App_Category_ForOnLeave; App_Category_StatusCode = "½A" + App_Category_ForOnLeave; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // As in the comp-off case, this branch is switched on by the half-duration
                    // setting but tests the duration against the absent threshold. A partial leave
                    // with at least that much work gives 0.5 present.
                    App_Category_Status = "½Present on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "½Present On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½P" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // A full-day leave with work below the half threshold gives half present and
                    // half absent, with detailed code ½PLD plus the suffix.
                    App_Category_Status = "Half Present Less Work Duration on leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present On Leave" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
                {
                    // A full-day leave with positive duration that none of the tests above caught
                    // counts as fully present on leave.
                    App_Category_Status = "Present On leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Present On leave" + App_Category_ForOnLeave; App_Category_StatusCode = "P" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "P" + App_Category_ForOnLeave; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration == 0)
                {
                    // Restricted-holiday rules come after the leave and comp-off rules, so they
                    // apply only when neither of those matched. With no duration, the status code
                    // is just the bracketed suffix, for example "(X)". That code is empty when
                    // LeaveStatus is not one of the four normalised values, and both counts stay
                    // at zero.
                    App_Category_Status = "on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatus = "on Restricted Holiday" + App_Category_ForOnLeave; App_Category_StatusCode = App_Category_ForOnLeave; App_Category_DetailedStatusCode = App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Unlike leave, a short duration on a restricted holiday counts as a full
                    // absence (Absent 1), while the code is still the suffix alone.
                    App_Category_Status = "Absent for Less Work Duration for partial day on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "APLD" + App_Category_ForOnLeave; App_Category_StatusCode = App_Category_ForOnLeave; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // A restricted holiday with work below the partial-day half threshold gives
                    // 0.5 present and 0.5 absent.
                    App_Category_Status = "Half Present Less Work Duration for partial day on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PPLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // On the normal thresholds, a restricted holiday with too little work is a
                    // full absence and keeps the suffix-only code.
                    App_Category_Status = "Absent for Less Work Duration on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent On Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "ALD" + App_Category_ForOnLeave; App_Category_StatusCode = App_Category_ForOnLeave; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Work below the normal half threshold on a restricted holiday splits the day
                    // evenly between present and absent.
                    App_Category_Status = "Half Present Less Work Duration on Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present On Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration > 0)
                {
                    // Any remaining positive duration on a restricted holiday counts as fully
                    // present, for example "P(X)".
                    App_Category_Status = "Present On Restricted Holiday" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Present On Restricted Holiday" + App_Category_ForOnLeave; App_Category_StatusCode = "P" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "P" + App_Category_ForOnLeave; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration == 0)
                {
                    // Comp-off days that reach this point matched neither the full-day-fraction
                    // comp-off rules nor any leave or restricted-holiday rule. For example, a
                    // comp-off with LeaveStatus ".50", not on leave, with no duration and with the
                    // less-duration settings off, is shown as "On Comp Off(½X)", with a code of
                    // just the suffix and zero counts.
                    App_Category_Status = "On Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatus = "On Comp Off" + App_Category_ForOnLeave; App_Category_StatusCode = App_Category_ForOnLeave; App_Category_DetailedStatusCode = App_Category_ForOnLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A short partial-day duration on such a comp-off is a full absence (Absent
                    // 1), and the code is the suffix alone.
                    App_Category_Status = "Absent for Less Work Duration for partial day on Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent on Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "APLD" + App_Category_ForOnLeave; App_Category_StatusCode = App_Category_ForOnLeave; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Work below the partial-day half threshold gives 0.5 present and 0.5 absent
                    // on the comp-off.
                    App_Category_Status = "Half Present Less Work Duration for partial day on Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present on Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PPLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // The normal-threshold absent rule for these comp-off days also sets Absent 1.
                    App_Category_Status = "Absent for Less Work Duration on Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Absent On Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "ALD" + App_Category_ForOnLeave; App_Category_StatusCode = App_Category_ForOnLeave; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Work below the normal half threshold splits the comp-off day into 0.5
                    // present and 0.5 absent.
                    App_Category_Status = "Half Present Less Work Duration on Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatus = "1/2Present On Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "½PLD" + App_Category_ForOnLeave; App_Category_StatusCode = "½P" + App_Category_ForOnLeave; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration > 0)
                {
                    // Any other positive duration on the comp-off is fully present, with code P
                    // plus the suffix.
                    App_Category_Status = "Present On Comp Off" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Present On Comp Off" + App_Category_ForOnLeave; App_Category_StatusCode = "P" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "P" + App_Category_ForOnLeave; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsPrefixMarkWOAndHAbsent && (App_Employee_StatusPrefix == "A" || App_Employee_StatusPrefix == "WOA" || App_Employee_StatusPrefix == "HOA" || App_Employee_PrefixIsOnLeave))
                {
                    // Sandwich rules for off days start here, after every leave-type rule. A
                    // holiday whose previous day has code A, WOA or HOA, or was on leave when
                    // leave counts, becomes HOA with Absent 1. Work duration is not tested, so
                    // this applies even when the employee punched on the holiday.
                    App_Category_Status = "Prefix Holiday Absent"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "HOA"; App_Category_DetailedStatusCode = "HOA"; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsPrefixMarkWOAndHAbsent && (App_Employee_StatusPrefix == "A" || App_Employee_StatusPrefix == "WOA" || App_Employee_StatusPrefix == "HOA" || App_Employee_PrefixIsOnLeave))
                {
                    // The same prefix test for a weekly off gives WOA. A day that is both a
                    // holiday and a weekly off is decided by the holiday branch above.
                    App_Category_Status = "Prefix Weekly Off Absent"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "WOA"; App_Category_DetailedStatusCode = "WOA"; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsSuffixMarkWOAndHAbsent && (App_Employee_StatusSuffix == "A" || App_Employee_StatusSuffix == "WOA" || App_Employee_StatusSuffix == "HOA" || App_Employee_SuffixIsOnLeave))
                {
                    // Suffix rules use the next day's code read by the query above. On the last
                    // day of a month that code is empty, so these two branches cannot match.
                    App_Category_Status = "Suffix Holiday Absent"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "HOA"; App_Category_DetailedStatusCode = "HOA"; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsSuffixMarkWOAndHAbsent && (App_Employee_StatusSuffix == "A" || App_Employee_StatusSuffix == "WOA" || App_Employee_StatusSuffix == "HOA" || App_Employee_SuffixIsOnLeave))
                {
                    App_Category_Status = "Suffix Weekly Off Absent"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "WOA"; App_Category_DetailedStatusCode = "WOA"; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && (((App_Employee_StatusPrefix == "A" && App_Employee_StatusSuffix == "A") || ((App_Employee_StatusPrefix == "A" && App_Employee_SuffixIsOnLeave != false) || ((App_Employee_StatusSuffix == "A" && App_Employee_PrefixIsOnLeave != false) || (App_Employee_SuffixIsOnLeave != false && App_Employee_PrefixIsOnLeave != false))))))
                {
                    // The both-sides rule needs an absence on each side: A before and A after, A
                    // on one side and leave on the other, or leave on both. With A before and WO
                    // after, nothing matches here, and the holiday is decided by the duration
                    // rules below.
                    App_Category_Status = "Both Suffix and Prefix Holiday Absent"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "HOA"; App_Category_DetailedStatusCode = "HOA"; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && (((App_Employee_StatusPrefix == "A" && App_Employee_StatusSuffix == "A") || ((App_Employee_StatusPrefix == "A" && App_Employee_SuffixIsOnLeave != false) || ((App_Employee_StatusSuffix == "A" && App_Employee_PrefixIsOnLeave != false) || (App_Employee_SuffixIsOnLeave != false && App_Employee_PrefixIsOnLeave != false))))))
                {
                    App_Category_Status = "Both Suffix and Prefix Weekly Off Absent"; App_Category_DetailedStatus = "Absent"; App_Category_StatusCode = "WOA"; App_Category_DetailedStatusCode = "WOA"; App_Category_Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
                {
                    // A holiday with no sandwich match and no work is a plain holiday: code HO
                    // with both counts at zero.
                    App_Category_Status = "On Holiday"; App_Category_DetailedStatus = "On Holiday"; App_Category_StatusCode = "HO"; App_Category_DetailedStatusCode = "HO";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Short work on a partial-day shift holiday shows code HOA but sets no Absent
                    // count, so the holiday is not counted as an absence. Its detailed text
                    // "Absent on Holiday" is what the reset step after the chain looks for.
                    App_Category_Status = "Absent for Less Work Duration for partial day on Holiday"; App_Category_DetailedStatus = "Absent on Holiday"; App_Category_DetailedStatusCode = "APLD(HO)"; App_Category_StatusCode = "HOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Half credit on a holiday sets only Present 0.5. No absence is recorded for
                    // the other half.
                    App_Category_Status = "Half Present Less Work Duration for partial day on Holiday"; App_Category_DetailedStatus = "1/2Present on Holiday"; App_Category_DetailedStatusCode = "½PPLD(HO)"; App_Category_StatusCode = "½P(HO)"; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // A duration strictly above the partial-day half threshold counts as fully
                    // present on the holiday. A duration exactly equal to that threshold matches
                    // neither this branch nor the previous one, and goes on to the
                    // normal-threshold holiday rules.
                    App_Category_Status = "Present On Holiday"; App_Category_DetailedStatus = "Present On Holiday"; App_Category_DetailedStatusCode = "HOP"; App_Category_StatusCode = "HOP"; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // On the normal thresholds, too little work on a holiday again gives HOA
                    // without an Absent count. Its text uses a capital O in "On", unlike the
                    // partial-day text above.
                    App_Category_Status = "Absent for Less Work Duration on Holiday"; App_Category_DetailedStatus = "Absent On Holiday"; App_Category_DetailedStatusCode = "ALD(HO)"; App_Category_StatusCode = "HOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    App_Category_Status = "Half Present Less Work Duration on Holiday"; App_Category_DetailedStatus = "1/2Present On Holiday"; App_Category_DetailedStatusCode = "½PLD(HO)"; App_Category_StatusCode = "½P(HO)"; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration > 0)
                {
                    // Any remaining positive duration on a holiday is present on the holiday, with
                    // code HOP and Present 1.
                    App_Category_Status = "Present On Holiday"; App_Category_DetailedStatus = "Present On Holiday"; App_Category_DetailedStatusCode = "HOP"; App_Category_StatusCode = "HOP"; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration == 0)
                {
                    // The weekly-off rules follow the same pattern as the holiday rules, with WO
                    // codes, and are reached only by days that are not holidays. With no work the
                    // day is a plain WO with zero counts.
                    App_Category_Status = "On WeeklyOff"; App_Category_DetailedStatus = "On WeeklyOff"; App_Category_StatusCode = "WO"; App_Category_DetailedStatusCode = "WO";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Short work on a partial-day shift weekly off gives code WOA with no Absent
                    // count. The text "Absent on WeeklyOff" is matched by the reset step after the
                    // chain.
                    App_Category_Status = "Absent for Less Work Duration for partial day on WeeklyOff"; App_Category_DetailedStatus = "Absent on WeeklyOff"; App_Category_DetailedStatusCode = "APLD(WO)"; App_Category_StatusCode = "WOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Half credit on a weekly off sets only Present 0.5.
                    App_Category_Status = "Half Present Less Work Duration for partial day on WeeklyOff"; App_Category_DetailedStatus = "1/2Present on WeeklyOff"; App_Category_DetailedStatusCode = "½PPLD(WO)"; App_Category_StatusCode = "½P(WO)"; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // As with holidays, a duration exactly equal to the partial-day half threshold
                    // falls through this branch.
                    App_Category_Status = "Present On WeeklyOff"; App_Category_DetailedStatus = "Present On WeeklyOff"; App_Category_DetailedStatusCode = "WOP"; App_Category_StatusCode = "WOP"; App_Category_Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // On the normal thresholds, short work on a weekly off gives WOA with no
                    // Absent count, and the text uses "On" with a capital O.
                    App_Category_Status = "Absent for Less Work Duration on WeeklyOff"; App_Category_DetailedStatus = "Absent On WeeklyOff"; App_Category_DetailedStatusCode = "ALD(WO)"; App_Category_StatusCode = "WOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    App_Category_Status = "Half Present Less Work Duration on WeeklyOff"; App_Category_DetailedStatus = "1/2Present On WeeklyOff"; App_Category_DetailedStatusCode = "½PLD(WO)"; App_Category_StatusCode = "½P(WO)"; App_Category_Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration > 0)
                {
                    // Any remaining positive duration on a weekly off is WOP with Present 1.
                    App_Category_Status = "Present On WeeklyOff"; App_Category_DetailedStatus = "Present On WeeklyOff"; App_Category_DetailedStatusCode = "WOP"; App_Category_StatusCode = "WOP"; App_Category_Present = 1;
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Daily Basis" && (!(objAttendanceLogs.LateBy < App_Category_MarkHalfDay_LateByMins)))
                {
                    // Ordinary working days reach the late/early rules. Daily half-day marking
                    // applies when LateBy is at least the configured minutes, written as
                    // not-less-than, so a limit of 60 with LateBy 60 matches. This test runs
                    // before every continuous-late and leave-deduction rule, so none of those are
                    // reached for such a day.
                    App_Category_Status = "Mark Half Day Late By"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PL"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    // If the same day is also early by at least the early limit, the two halves
                    // combine into a full absence ½A+½A, with Present 0 and Absent 1.
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && (!(objAttendanceLogs.EarlyBy < App_Category_MarkHalfDay_EarlyGoing)))
                    {
                        App_Category_Status = "Mark Half Day Late By and  Mark Half Day Early By"; App_Category_DetailedStatus = "½Absent+½Absent"; App_Category_DetailedStatusCode = "½A+½A"; App_Category_StatusCode = "½A+½A"; App_Category_Present = 0; App_Category_Absent = 1;
                    }
                }
                else if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
                {
                    // Continuous-late marking applies once LateByCount reaches the configured day
                    // count. These first-time branches require IsAlreadyContinuousLatePunished to
                    // be false; when it is true, the repeat branches in the final else part apply
                    // instead. AbsentType "Half Day" leads here, and "Full Day" leads to a branch
                    // further down.
                    App_Category_Status = "Continuous Late Half Day Present"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // DeductLeaveAsPerCategorySettings runs only after every other term of the
                    // condition has held, because && short-circuits. If it returns false, the
                    // chain moves on, and a later branch may call it again with a different
                    // reason. App_Global_IsMarkedAsLOP is read straight after the call to choose
                    // between the LOP outcome and the leave outcome.
                    if (App_Global_IsMarkedAsLOP)
                    {
                        // The LOP outcome gives half present and half absent, with code ½P(LOP).
                        App_Category_Status = "Continuous Late Half Day Present for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    }
                    else
                    {
                        // The leave outcome gives half present and no absence, because the other
                        // half is charged to leave; the code is ½P(L).
                        App_Category_Status = "Continuous Late Half Day Leave Deduction"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "L_CL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                    }
                }
                else if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Continuous-early leave deduction with a half day mirrors the late case,
                    // using EarlyByCount and the early-specific settings.
                    if (App_Global_IsMarkedAsLOP)
                    {
                        App_Category_Status = "Continuous Early Half Day Present for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    }
                    else
                    {
                        App_Category_Status = "Continuous Early Half Day Leave Deduction"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "L_CL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                    }
                }
                else if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
                {
                    // Full-day continuous-late marking is tested after both half-day continuous
                    // rules. The order of these branches therefore decides which setting wins when
                    // several are on.
                    App_Category_Status = "Continuous Late Absent"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A"; App_Category_Absent = 1;
                }
                else if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // For a full-day continuous-late deduction, the LOP outcome is a full absence
                    // with code A(LOP).
                    if (App_Global_IsMarkedAsLOP)
                    {
                        App_Category_Status = "Continuous Late Absent for LOP Leave"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                    }
                    else
                    {
                        // The leave outcome charges the whole day to leave: Present and Absent are
                        // both 0 and the code is L.
                        App_Category_Status = "Continuous Late Full Day Leave Deduction"; App_Category_DetailedStatus = "ADLConL"; App_Category_DetailedStatusCode = "L_CL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                    }
                }
                else if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Full Day")
                {
                    // Continuous-early marking tests "Full Day" before "Half Day". Each branch
                    // checks AbsentTypeConEarly for one exact value, so at most one of the two can
                    // match.
                    App_Category_Status = "Continuous Early Absent"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A"; App_Category_Absent = 1;
                }
                else if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Half Day")
                {
                    App_Category_Status = "Continuous Early  Half Day Present"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                }
                else if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // A full-day continuous-early deduction follows the same LOP/leave split as
                    // the late case.
                    if (App_Global_IsMarkedAsLOP)
                    {
                        App_Category_Status = "Continuous Early Absent for LOP Leave"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                    }
                    else
                    {
                        App_Category_Status = "Continuous Early Full Day Leave Deduction"; App_Category_DetailedStatus = "ADLConE"; App_Category_DetailedStatusCode = "L_CL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && (!(objAttendanceLogs.LateBy < App_Category_DeductLateByLeaveLateFor)) && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // The late deduction's LOP result is copied here because
                    // App_Global_IsMarkedAsLOP is read again after the optional early deduction
                    // call below. The combined status needs both results.
                    bool IsLateByMarkedAsLOP = App_Global_IsMarkedAsLOP;
                    if (IsLateByMarkedAsLOP)
                    {
                        App_Category_Status = "Mark Half Day Late By for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PL"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    }
                    else
                    {
                        App_Category_Status = "Half Day Leave Dedution for Late By Mins"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                    }
                    // Daily early deduction is checked only inside the half-day late-deduction
                    // branch. When it also applies, one of four combined statuses replaces the
                    // late-only status.
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && (!(objAttendanceLogs.EarlyBy < App_Category_DeductEarlyByLeaveEarlyFor)) && App_Category_DeductEarlyByLeaveDay == "Half Day")
                    {
                        if (DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                            // The combinations are: LOP for both gives ½A+½A (Absent 1); leave for
                            // late and LOP for early gives ½L+½A (Absent 0.5); LOP for late and
                            // leave for early gives ½A+½L (Absent 0.5); leave for both gives ½L+½L
                            // with both counts at zero. If the early deduction call returns false,
                            // the late-only status from above stays.
                            if (App_Global_IsMarkedAsLOP)
                            {
                                if (IsLateByMarkedAsLOP)
                                {
                                    App_Category_Status = "Mark Half Day Late By and  Mark Half Day Early By"; App_Category_DetailedStatus = "½Absent+½Absent"; App_Category_DetailedStatusCode = "½A+½A"; App_Category_StatusCode = "½A+½A"; App_Category_Present = 0; App_Category_Absent = 1;
                                }
                                else
                                {
                                    App_Category_Status = "Deduct Half Day leave Late By and  Mark Half Day Early By"; App_Category_DetailedStatus = "½Leave+½Absent"; App_Category_DetailedStatusCode = "½L+½A"; App_Category_StatusCode = "½L+½A"; App_Category_Present = 0; App_Category_Absent = 0.5;
                                }
                            }
                            else
                            {
                                if (IsLateByMarkedAsLOP)
                                {
                                    App_Category_Status = "Mark Half Day Late By and  Deduct Half Day leave Early By"; App_Category_DetailedStatus = "½Absent+½L"; App_Category_DetailedStatusCode = "½A+½L"; App_Category_StatusCode = "½A+½L"; App_Category_Present = 0; App_Category_Absent = 0.5;
                                }
                                else
                                {
                                    App_Category_Status = "Deduct Half Day leave Late By and  Deduct Half Day leave Early By"; App_Category_DetailedStatus = "½Leave+½Leave"; App_Category_DetailedStatusCode = "½L+½L"; App_Category_StatusCode = "½L+½L"; App_Category_Present = 0; App_Category_Absent = 0;
                                }
                            }
                        }
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Daily Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Full-day daily late deduction tests LateBy with >= directly. The LOP outcome
                    // is a full absence A(LOP), and the leave outcome gives code L with both
                    // counts at zero.
                    if (App_Global_IsMarkedAsLOP)
                    {
                        App_Category_Status = "Full Day Late By for LOP Leave"; App_Category_DetailedStatus = "A"; App_Category_DetailedStatusCode = "AL"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                    }
                    else
                    {
                        App_Category_Status = "Full Day Leave Dedution for Late By Mins"; App_Category_DetailedStatus = "L"; App_Category_DetailedStatusCode = "L_MIL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                    }
                }
                else
                {
                    if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                    {
                        App_Category_Status = "Present"; App_Category_DetailedStatus = "Present"; App_Category_StatusCode = "P"; App_Category_DetailedStatusCode = "P"; App_Category_Present = 1;
                        //Half present for come after markhalfdaytime
                        if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + ' ' + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                        {
                            App_Category_Status = "Half Present for come after MarkHalfDayTime"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PLD"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Daily Basis" && (!(objAttendanceLogs.EarlyBy < App_Category_MarkHalfDay_EarlyGoing)))
                    {
                        // The remaining branches run only for workdays that matched nothing above.
                        // Daily half-day marking for leaving early gives ½P with detailed code
                        // ½PE. A day that is also half-day late was already decided by the late
                        // branch earlier in the chain.
                        App_Category_Status = "Mark Half Day Early By"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PE"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Half-day early leave deduction uses the same LOP/leave split: ½P(LOP)
                        // with Absent 0.5, or ½P(L) with Absent 0.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            App_Category_Status = "Mark Half Day Early By for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PE"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                        }
                        else
                        {
                            App_Category_Status = "Half Day Leave Dedution for Early By Mins"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PE"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // For full-day early leave deduction, the LOP outcome gives code A(LOP)
                        // with Present 0 and Absent 1, and the leave outcome gives code L with
                        // zero counts.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            App_Category_Status = "Mark Full Day Absent Early By for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "AE"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                        }
                        else
                        {
                            App_Category_Status = "Full Day Leave Dedution for Early By Mins"; App_Category_DetailedStatus = "L"; App_Category_DetailedStatusCode = "E_MIL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Repeat continuous-late punishment: when IsAlreadyContinuousLatePunished
                        // is true and the day is late at all (LateBy > 0), the configured
                        // deduction is applied again. It is a half day when
                        // DeductContiLateLeaveDay is "Half Day"; any other value is treated as a
                        // full day.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            if (App_Category_DeductContiLateLeaveDay == "Half Day")
                            {
                                App_Category_Status = "Half Day Present for Cotinuous Late Recurring for LOP Leave"; App_Category_DetailedStatus = "½P"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                            }
                            else
                            {
                                App_Category_Status = "Full Day Absent for Cotinuous Late Recurring"; App_Category_DetailedStatus = "A"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                            }
                        }
                        else
                        {
                            if (App_Category_DeductContiLateLeaveDay == "Half Day")
                            {
                                App_Category_Status = "Half Day Leave Dedution for Cotinuous Late Recurring"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                            }
                            else
                            {
                                App_Category_Status = "Full Day Leave Dedution for Cotinuous Late Recurring"; App_Category_DetailedStatus = "L"; App_Category_DetailedStatusCode = "ADLConL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                            }
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark)
                    {
                        // The marking variant of the repeat rule gives ½P when AbsentType is "Half
                        // Day", and a full absence for any other value.
                        if (App_Category_AbsentType == "Half Day")
                        {
                            App_Category_Status = "Half Day Present for Cotinuous Late Recurring"; App_Category_DetailedStatus = "½P"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                        }
                        else
                        {
                            App_Category_Status = "Full Day Absent for Cotinuous Late Recurring"; App_Category_DetailedStatus = "A"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A"; App_Category_Present = 0; App_Category_Absent = 1;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Repeat continuous-early punishment mirrors the late case, using EarlyBy
                        // > 0 and the early deduction settings.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                            {
                                App_Category_Status = "Half Day Present for Cotinuous Early Recurring for LOP Leave"; App_Category_DetailedStatus = "½P"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                            }
                            else
                            {
                                App_Category_Status = "Full Day Absent for Cotinuous Early Recurring"; App_Category_DetailedStatus = "A"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                            }
                        }
                        else
                        {

                            if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                            {
                                App_Category_Status = "Half Day Leave Dedution for Cotinuous Early Recurring"; App_Category_DetailedStatus = "½P"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                            }
                            else
                            {
                                App_Category_Status = "Full Day Leave Dedution for Cotinuous Early Recurring"; App_Category_DetailedStatus = "ADLConE"; App_Category_DetailedStatusCode = "ADLConL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                            }
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly)
                    {
                        // The marking variant for repeat early punishment gives ½P for "Half Day"
                        // and a full absence otherwise.
                        if (App_Category_AbsentTypeConEarly == "Half Day")
                        {
                            App_Category_Status = "Half Day Present for Cotinuous Early Recurring"; App_Category_DetailedStatus = "½P"; App_Category_DetailedStatusCode = "½PCL"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                        }
                        else
                        {
                            App_Category_Status = "Full Day Absent for Cotinuous Early Recurring"; App_Category_DetailedStatus = "A"; App_Category_DetailedStatusCode = "ACL"; App_Category_StatusCode = "A"; App_Category_Present = 0; App_Category_Absent = 1;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Monthly Basis" && (!(LateByMonthMins < App_Category_MarkHalfDay_LateByMins)))
                    {
                        // Monthly half-day late marking compares the month total, including
                        // today's minutes, with the limit, and stores the excess in
                        // LateByAdjustment. For a total of 130 and a limit of 120, the adjustment
                        // is 10.
                        objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_MarkHalfDay_LateByMins);
                        App_Category_Status = "Mark Half Day Late By"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PL"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && (!(LateByMonthMins < App_Category_DeductLateByLeaveLateFor)) && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Monthly leave deduction for lateness records the excess over the
                        // deduction limit in the same way, then chooses the LOP or leave outcome.
                        objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            App_Category_Status = "Mark Half Day Late By for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PL"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                        }
                        else
                        {
                            App_Category_Status = "Half Day Leave Dedution for Late By Mins"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "L_MIL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && (!(LateByMonthMins < App_Category_DeductLateByLeaveLateFor)) && App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day monthly late deduction also stores the excess first. The LOP
                        // outcome is a full absence, and the leave outcome gives code L with zero
                        // counts.
                        objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            App_Category_Status = "Full Day absent Late By for LOP Leave"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "AL"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                        }
                        else
                        {
                            App_Category_Status = "Full Day Leave Dedution for Late By Mins"; App_Category_DetailedStatus = "L"; App_Category_DetailedStatusCode = "L_MIL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Monthly Basis" && (!(EarlyByMonthMins < App_Category_MarkHalfDay_EarlyGoing)))
                    {
                        // Monthly early marking mirrors the late case. With EarlyByMonthMins 75
                        // and a limit of 60, EarlyByAdjustment becomes 15.
                        objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_MarkHalfDay_EarlyGoing);
                        App_Category_Status = "Mark Half Day Early By"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PE"; App_Category_StatusCode = "½P"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && (!(EarlyByMonthMins < App_Category_DeductEarlyByLeaveEarlyFor)) && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Half-day monthly early deduction stores the excess over its own limit
                        // before the LOP/leave split.
                        objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            App_Category_Status = "Mark Half Day Early By for LOP Leave"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "½PE"; App_Category_StatusCode = "½P(LOP)"; App_Category_Present = 0.5; App_Category_Absent = 0.5;
                        }
                        else
                        {
                            App_Category_Status = "Half Day Leave Dedution for Early By Mins"; App_Category_DetailedStatus = "1/2Present"; App_Category_DetailedStatusCode = "E_MIL"; App_Category_StatusCode = "½P(L)"; App_Category_Present = 0.5; App_Category_Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && (!(EarlyByMonthMins < App_Category_DeductEarlyByLeaveEarlyFor)) && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day monthly early deduction follows the same pattern, ending as
                        // A(LOP) or as L with zero counts.
                        objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            App_Category_Status = "Mark Absent Early By for LOP Leave"; App_Category_DetailedStatus = "Absent"; App_Category_DetailedStatusCode = "AE"; App_Category_StatusCode = "A(LOP)"; App_Category_Present = 0; App_Category_Absent = 1;
                        }
                        else
                        {
                            App_Category_Status = "Full Day Leave Dedution for Early By Mins"; App_Category_DetailedStatus = "L"; App_Category_DetailedStatusCode = "E_MIL"; App_Category_StatusCode = "L"; App_Category_Present = 0; App_Category_Absent = 0;
                        }
                    }
                    else
                    {
                        //Default Attendance
                        App_Category_Status = "Present"; App_Category_DetailedStatus = "Present"; App_Category_StatusCode = "P"; App_Category_DetailedStatusCode = "P"; App_Category_Present = 1;
                        // This is the default for a workday that matched no rule: fully present.
                        // If the day carries a leave suffix, the texts and codes get it appended,
                        // for example "P(½X)". This happens, for instance, with a partial leave
                        // that had work but where the less-duration settings are off.
                        if (App_Category_ForOnLeave.Trim() != "")
                        {
                            App_Category_Status = "Present On leave" + App_Category_ForOnLeave; App_Category_DetailedStatus = "Present On leave" + App_Category_ForOnLeave; App_Category_StatusCode = "P" + App_Category_ForOnLeave; App_Category_DetailedStatusCode = "P" + App_Category_ForOnLeave; App_Category_Present = 1;
                        }
                    }
                }
            }

            // When today ends as a plain absence (StatusCode exactly "A") and the suffix rule is
            // on, earlier off days just before it are turned into absences, because today is their
            // next day. Codes such as "A(LOP)" or "½A" do not trigger this.
            if (App_Category_IsSuffixMarkWOAndHAbsent && App_Category_StatusCode == "A")
            {
                DateTime myDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                DateTime Preday = myDate.Date.AddDays(-1);
                DateTime cntDate = Preday.AddDays(-7);
                // cntDate is fixed at yesterday minus 7, and only Preday moves. The loop walks
                // back from yesterday over at most 8 days, rewriting a stored WO as WOA and an HO
                // as HOA, and stops at the first day with any other status. For example, WO, WO,
                // then P going backwards rewrites two days.
                for (; cntDate <= Preday; Preday = Preday.AddDays(-1))
                {
                    string Emp_DateStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, Preday.ToString("yyyy-MM-dd"));
                    if (Emp_DateStatus == "WO")
                    {
                        // UpdateAttendanceLogs receives the date as yyyy-MM-dd, the employee id as
                        // text, the same four status fields this method sets on today's record,
                        // and an absent value of "1".
                        UpdateAttendanceLogs(Preday.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1");
                    }
                    else if (Emp_DateStatus == "HO")
                    {
                        UpdateAttendanceLogs(Preday.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1");
                    }
                    else
                        break;
                }

            }

            // This reads the Absent value the record already had on entry, because the newly
            // decided Absent is copied onto the record further down. A record that came in with
            // Absent 1 has LateBy and EarlyBy cleared.
            if (objAttendanceLogs.Absent == 1)
            {
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
            }
            // When this setting is off, off days that came out absent for short work revert to
            // plain WO or HO, with late, early, duration and overtime zeroed. The match is on the
            // exact DetailedStatus text, so it catches the partial-day texts "Absent on WeeklyOff"
            // and "Absent on Holiday".
            if (!App_Category_IsMarkWOAHOAforLDur)
            {
                if (App_Category_DetailedStatus == "Absent on WeeklyOff" || App_Category_DetailedStatus == "Absent on Holiday")
                {
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                    objAttendanceLogs.Absent = 0;
                    objAttendanceLogs.Present = 0;
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = 0;
                    // Weekly off is checked first, so a day that is both a weekly off and a
                    // holiday becomes WO.
                    if (objAttendanceLogs.WeeklyOff == 1)
                    {
                        App_Category_Status = "On WeeklyOff"; App_Category_DetailedStatusCode = "WO"; App_Category_DetailedStatus = "On WeeklyOff"; App_Category_StatusCode = "WO";
                    }
                    else if (objAttendanceLogs.Holiday == 1)
                    {
                        App_Category_Status = "On Holiday"; App_Category_DetailedStatus = "On Holiday"; App_Category_DetailedStatusCode = "HO"; App_Category_StatusCode = "HO";
                    }
                }
            }

            // Unless seconds are kept, times are reduced to HH:mm. A time that cannot be parsed,
            // such as the empty strings set for out-of-station days, throws, and the catch leaves
            // the values as they are. If InTime fails, OutTime is not reformatted either.
            if (!App_Category_IsUseHHmmss)
            {
                try
                {
                    objAttendanceLogs.InTime = Convert.ToDateTime(objAttendanceLogs.InTime).ToString("HH:mm");
                    objAttendanceLogs.OutTime = Convert.ToDateTime(objAttendanceLogs.OutTime).ToString("HH:mm");
                }
                catch (Exception) { }
            }

            // The fields cross over: the record's Status receives the short text
            // (App_Category_DetailedStatus, for example "Absent"), and DetailedStatus receives the
            // long description (App_Category_Status, for example "Did not come"). Present and
            // Absent here replace any values written to the record earlier in the method.
            objAttendanceLogs.Status = App_Category_DetailedStatus;
            objAttendanceLogs.DetailedStatus = App_Category_Status;
            objAttendanceLogs.StatusCode = App_Category_StatusCode;
            objAttendanceLogs.DetailedStatusCode = App_Category_DetailedStatusCode;
            objAttendanceLogs.Present = App_Category_Present;
            objAttendanceLogs.Absent = App_Category_Absent;
            // Tag suffixes are appended to the short status and code. Each block builds from the
            // untagged App_Category values, so a later block replaces an earlier tag instead of
            // adding to it. Missed-punch tags need a present count above zero, and a missed in
            // punch takes priority over a missed out punch.
            if (App_Category_SetMissedPunchStatus)
            {
                if (objAttendanceLogs.MissedInPunch == 1 && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = App_Category_DetailedStatus + "(MissedIn)";
                    objAttendanceLogs.StatusCode = App_Category_StatusCode + "(MissedIn)";
                }
                else if (objAttendanceLogs.MissedOutPunch == 1 && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = App_Category_DetailedStatus + "(Missedout)";
                    objAttendanceLogs.StatusCode = App_Category_StatusCode + "(Missedout)";
                }
            }

            // When missed punches are not to be counted as present or absent, either flag
            // overrides the whole status with MissedPunch and zeroes both counts. The ME and
            // late/early tags below need Present > 0, so they cannot replace it.
            if (!App_Category_IsConMissPunchInPrAb && App_Category_SetMissedPunchStatus)
            {
                if (objAttendanceLogs.MissedInPunch == 1)
                {
                    objAttendanceLogs.Status = "MissedPunch";
                    objAttendanceLogs.StatusCode = "MissedPunch";
                    objAttendanceLogs.Present = 0; objAttendanceLogs.Absent = 0;
                }
                else if (objAttendanceLogs.MissedOutPunch == 1)
                {
                    objAttendanceLogs.Status = "MissedPunch";
                    objAttendanceLogs.StatusCode = "MissedPunch";
                    objAttendanceLogs.Present = 0; objAttendanceLogs.Absent = 0;
                }
            }

            // The ME tag is added when the punch list contains the text ")ME," and the day has a
            // present count. It replaces any missed-in or missed-out tag set above.
            if (App_Category_SetMEStatus && objAttendanceLogs.ReportPunchRecords.Contains(")ME,") && objAttendanceLogs.Present > 0)
            {
                objAttendanceLogs.Status = App_Category_DetailedStatus + "(ME)";
                objAttendanceLogs.StatusCode = App_Category_StatusCode + "(ME)";
            }

            // The late tag is applied first and the early tag second, each built from the untagged
            // values. With Present 0.5 and a positive LateBy, Status becomes "1/2Present(Late)";
            // if EarlyBy is also positive, it ends as "1/2Present(Early)" instead.
            if (App_Category_IsLateEarlyInStatus)
            {
                if (objAttendanceLogs.Present > 0 && objAttendanceLogs.LateBy > 0)
                {
                    objAttendanceLogs.Status = App_Category_DetailedStatus + "(Late)";
                    objAttendanceLogs.StatusCode = App_Category_StatusCode + "(Late)";
                }
                if (objAttendanceLogs.Present > 0 && objAttendanceLogs.EarlyBy > 0)
                {
                    objAttendanceLogs.Status = App_Category_DetailedStatus + "(Early)";
                    objAttendanceLogs.StatusCode = App_Category_StatusCode + "(Early)";
                }
            }
        }

        #endregion

    }
}
