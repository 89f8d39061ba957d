/*
 * Works out one employee's attendance status for one processed day and writes it back onto the
 * ProcessAttLogs object passed in. It first gathers its inputs: any auto-rejected leave, the
 * nearest recorded days before and after a weekly off or holiday, the month's late/early counts
 * when those rules are on, and a bracketed leave label. One long if/else-if chain then picks a
 * single outcome, so branch order is rule priority. Afterwards it may mark earlier off days
 * absent, clear late/early minutes and reformat punch times, then add Late, Early, missed-punch or
 * ME markers or override the result.
 */
using log4net;
using System;
using System.Configuration;
using System.Data;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {

        /// <summary>
        /// The logs object is both input and output. Its off-day, leave, duration and punch fields
        /// steer the branches, and the same object receives the texts, codes, present and absent
        /// fractions, penalty and missed-punch flags. CloudAccountName is only passed through to
        /// the lookup, deduction and update calls. Settings come from the class's App_Category_*,
        /// App_Shift_* and App_Global_* members. One monthly late branch reduces the
        /// LateByMonthMins field, so a later call on the same instance sees the reduced figure.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDuration(ProcessAttLogs objAttendanceLogs, string EmployeeCodeInDevice, string CloudAccountName)
        {
            // Runs before any leave field is read, so whatever it changes on the logs object is
            // what the leave label and every leave branch below work with.
            CheckForAutoRejectLeave(objAttendanceLogs, CloudAccountName);
            // The four status strings start empty. A branch can match and still assign nothing;
            // the single-punch Deduct Leave branch does this when its deduction is off or returns
            // false. The empty text is then written back at the end unless a later override
            // replaces it.
            string DetailedStatus = string.Empty, Status = string.Empty, StatusCode = string.Empty, DetailedStatusCode = string.Empty;
            // Raw neighbour records from the date-wise lookup. Each non-blank record is split on
            // '$' and fields 1 to 4 are read, so the text must have at least five fields.
            string suffixDayStatus = string.Empty, prefixDayStatus = string.Empty;
            // Prefix and suffix neighbour values for the sandwich rules. They stay 0
            // unless the day is a weekly off or holiday and a neighbour lookup returns data.
            double prefixAbsent = 0, prefixPresent = 0, prefixLeaveStatus = 0, suffixPresent = 0, suffixAbsent = 0, suffixLeaveStatus = 0;
            // True when the neighbour record says it was a full leave day. Together with an absent
            // value of exactly 1, this is one of the two ways a neighbour counts against a weekly
            // off or holiday in the sandwich branches.
            bool prefixFullLeave = false, suffixFullLeave = false;
            // The day's present and absent fractions, copied to Present and Absent at the end.
            // Leave is counted in neither, so on a leave day the two usually add up to less than
            // 1. For example, a half-day leave with half the day worked gives 0.5 present and 0
            // absent, and the leave fills the remaining half.
            double firstPresentAbsentVal = 0.0, secondAbsentDurationVal = 0.0;
            // Set only under the month-wise restriction, when a neighbour day lies outside the
            // attendance month. A set flag stops the lookup on that side, so that neighbour's
            // values stay at 0 and false. A set flag also switches off the both-sides search
            // entirely.
            bool isPrefixWeekendAholidayAbsent = false, isSuffixWeekendAholidayAbsent = false;
            // Penalty portion of the day. It stays 0 unless the matching branch has its category
            // penalty flag on, in which case it is set to 0.25, 0.5, 0.75 or 1 to match the
            // fraction that branch charged.
            double Penalty = 0;
            // Bounds of the attendance month. They are only assigned inside the month-wise
            // restriction block and are not read anywhere else.
            Nullable<DateTime> dtStart, dtEnd;

            // The calendar days on either side of the processed date, as yyyy-MM-dd text. When the
            // processed day is the 1st, the prefix day is the last day of the previous month, and
            // the month-wise check below compares exactly these two days.
            string strPrefixDate = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(-1).ToString("yyyy-MM-dd");
            string strSuffixDate = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddDays(1).ToString("yyyy-MM-dd");
            // Neighbour lookups happen only when the processed day is a weekly off or a holiday.
            // On any other day the prefix and suffix values keep their defaults, which the
            // sandwich branches further down never act on.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
            {
                // With the month-wise restriction, a neighbour that falls outside the attendance
                // month is not looked up at all. The absence of that neighbour then cannot turn
                // the off day into WOA or HOA.
                if (App_Category_IsRestrictPrefixSuffixMonthWise)
                {
                    // The month starts at a date derived from the lock-on setting for the
                    // processed date. It ends the day before the same day of the next month. For a
                    // month starting on the 26th, the end is the 25th of the following month, so a
                    // weekly off on the 26th has its prefix day outside the month.
                    dtStart = Convert.ToDateTime((GetMonthBeginDateAsPerAttendanceLockon(objAttendanceLogs.ProcessAttDate)));
                    dtEnd = dtStart.Value.AddMonths(1).AddDays(-1);
                    // A prefix day earlier than the month start blocks the prefix lookup.
                    if (Convert.ToDateTime(strPrefixDate).Date < dtStart.Value.Date)
                        isPrefixWeekendAholidayAbsent = true;
                    // A suffix day later than the month end blocks the suffix lookup.
                    if (Convert.ToDateTime(strSuffixDate).Date > dtEnd.Value.Date)
                        isSuffixWeekendAholidayAbsent = true;
                }
                // The both-sides mode only runs when neither side is blocked. If either side is
                // blocked, control falls to the else branch, which searches only the sides whose
                // own prefix or suffix setting is on. With just the both-sides setting on, that
                // branch then loads nothing.
                if (App_Category_IsBothMarkWOAndHAbsent && !isPrefixWeekendAholidayAbsent && !isSuffixWeekendAholidayAbsent)
                {
                    // Upper bound for the forward search: the day after the processed date up to
                    // the same date one month later, inclusive. The variable names are crossed
                    // over, and this one holds the suffix end.
                    DateTime startdatesuffix = Convert.ToDateTime(strSuffixDate), enddateprefix = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddMonths(1);
                    // Searches backwards from the day before, one day at a time, down to the same
                    // date one month earlier, inclusive. It stops at the first day whose lookup
                    // returns non-blank text, so days with a blank result are stepped over and the
                    // prefix is the nearest day that has a record. If none turns up within the
                    // month, the prefix values stay at 0 and false.
                    for (DateTime startdtprefix = Convert.ToDateTime(strPrefixDate), enddatesufix = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddMonths(-1); startdtprefix >= enddatesufix; startdtprefix = startdtprefix.AddDays(-1))
                    {
                        // One lookup per searched day, so a long run of blank days can cost around
                        // thirty calls for this side alone.
                        prefixDayStatus = GetEmployeeStatusDateWiseWithLeave(objAttendanceLogs.EmployeeId, startdtprefix.ToString("yyyy-MM-dd"), "Prefix", CloudAccountName);

                        if (!string.IsNullOrWhiteSpace(prefixDayStatus))
                        {
                            // Field 0 is not read. Field 1 must be text Convert.ToBoolean accepts,
                            // such as True or False, and fields 2 to 4 must parse as numbers.
                            // Fields 1 to 4 of True, 0, 0 and 1 give a full-leave neighbour with
                            // no presence, no absence and a leave of 1. Text with fewer than five
                            // fields makes the indexing throw.
                            prefixFullLeave = Convert.ToBoolean(prefixDayStatus.Split('$')[1]);
                            prefixPresent = Convert.ToDouble(prefixDayStatus.Split('$')[2]);
                            prefixAbsent = Convert.ToDouble(prefixDayStatus.Split('$')[3]);
                            prefixLeaveStatus = Convert.ToDouble(prefixDayStatus.Split('$')[4]);
                            // Stops at the nearest day that has a record.
                            break;
                        }
                    }
                    // The same search forwards, from the day after the processed date up to the
                    // same date one month later, inclusive. It stops at the first non-blank
                    // record.
                    while (startdatesuffix <= enddateprefix)
                    {
                        // Suffix-side lookup for the current candidate day.
                        suffixDayStatus = GetEmployeeStatusDateWiseWithLeave(objAttendanceLogs.EmployeeId, startdatesuffix.ToString("yyyy-MM-dd"), "Suffix", CloudAccountName);

                        if (!string.IsNullOrWhiteSpace(suffixDayStatus))
                        {
                            // Parsed exactly like the prefix record. Field 1 is the full-leave
                            // flag, field 2 the present value, field 3 the absent value and field
                            // 4 the leave amount.
                            suffixFullLeave = Convert.ToBoolean(suffixDayStatus.Split('$')[1]);
                            suffixPresent = Convert.ToDouble(suffixDayStatus.Split('$')[2]);
                            suffixAbsent = Convert.ToDouble(suffixDayStatus.Split('$')[3]);
                            suffixLeaveStatus = Convert.ToDouble(suffixDayStatus.Split('$')[4]);
                            break;
                        }
                        // The date only advances when no record was found, because a found record
                        // has already left the loop through the break.
                        startdatesuffix = startdatesuffix.AddDays(1);
                    }
                }
                else
                {
                    // The prefix side is searched only when its own setting is on and its day is
                    // inside the month. This branch runs when the both-sides mode is off or
                    // blocked.
                    if (App_Category_IsPrefixMarkWOAndHAbsent && !isPrefixWeekendAholidayAbsent)
                    {
                        // The same one-month backward search as in the both-sides mode.
                        for (DateTime startdtprefix = Convert.ToDateTime(strPrefixDate), enddatesufix = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddMonths(-1); startdtprefix >= enddatesufix; startdtprefix = startdtprefix.AddDays(-1))
                        {
                            prefixDayStatus = GetEmployeeStatusDateWiseWithLeave(objAttendanceLogs.EmployeeId, startdtprefix.ToString("yyyy-MM-dd"), "Prefix", CloudAccountName);

                            if (!string.IsNullOrWhiteSpace(prefixDayStatus))
                            {
                                prefixFullLeave = Convert.ToBoolean(prefixDayStatus.Split('$')[1]);
                                prefixPresent = Convert.ToDouble(prefixDayStatus.Split('$')[2]);
                                prefixAbsent = Convert.ToDouble(prefixDayStatus.Split('$')[3]);
                                prefixLeaveStatus = Convert.ToDouble(prefixDayStatus.Split('$')[4]);
                                break;
                            }
                        }
                    }
                    // The suffix side is searched independently of the prefix, under its own
                    // setting and block flag.
                    if (App_Category_IsSuffixMarkWOAndHAbsent && !isSuffixWeekendAholidayAbsent)
                    {
                        // The same one-month forward search, written here as a for loop.
                        for (DateTime startdatesuffix = Convert.ToDateTime(strSuffixDate), enddateprefix = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).AddMonths(1); startdatesuffix <= enddateprefix; startdatesuffix = startdatesuffix.AddDays(1))
                        {
                            suffixDayStatus = GetEmployeeStatusDateWiseWithLeave(objAttendanceLogs.EmployeeId, startdatesuffix.ToString("yyyy-MM-dd"), "Suffix", CloudAccountName);

                            if (!string.IsNullOrWhiteSpace(suffixDayStatus))
                            {
                                suffixFullLeave = Convert.ToBoolean(suffixDayStatus.Split('$')[1]);
                                suffixPresent = Convert.ToDouble(suffixDayStatus.Split('$')[2]);
                                suffixAbsent = Convert.ToDouble(suffixDayStatus.Split('$')[3]);
                                suffixLeaveStatus = Convert.ToDouble(suffixDayStatus.Split('$')[4]);
                                break;
                            }
                        }
                    }
                }
                // When leave next to an off day should not count toward a sandwich, the leave
                // flags and leave amounts from the neighbours are cleared. Only the neighbours'
                // absent and present values then decide.
                if (!App_Category_IsConLeaveInSandwitch)
                {
                    suffixFullLeave = false;
                    prefixFullLeave = false;
                    prefixLeaveStatus = suffixLeaveStatus = 0;
                }
            }

            // The month's late/early data is fetched only when at least one late or early rule is
            // enabled together with an action. Any of four pairs qualifies: daily late minutes,
            // daily early minutes, continuous early days or continuous late days, each with a mark
            // or deduct-leave option. The continuous and monthly branches further down read the
            // late/early counters and are guarded by these same kinds of settings.
            if ((App_Category_IsDeduct_Le_Ab_LateByMins && (App_Category_IsMarkHalfDay_LateBy || App_Category_IsDeductLateByLeave)) || (App_Category_IsDeduct_Le_Ab_EarlByMins && (App_Category_IsMarkHalfDay_EarlyGoing || App_Category_IsDeductEarlyByLeave)) || (App_Category_IsDeductCon_Le_Ab_EarlyByDays && (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave)) || (App_Category_IsDeductCon_Le_Ab_LateByDays && (App_Category_IsMark || App_Category_IsDeductContiLateLeave)))

            {

                GetEmployeeLateEarlyCountForMonth(objAttendanceLogs, objAttendanceLogs.EmployeeId, objAttendanceLogs.ProcessAttDate, CloudAccountName);

            }
            if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
            {
                objAttendanceLogs.LeaveStatus = "1.00";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .75)
            {
                objAttendanceLogs.LeaveStatus = ".75";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .5)
            {
                objAttendanceLogs.LeaveStatus = ".50";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25)
            {
                objAttendanceLogs.LeaveStatus = ".25";
            }

            // Total leave across both leave slots. Two halves give 1, which several branches treat
            // like a single full-day leave.
            double dLeaveStatusTotal = Convert.ToDouble(objAttendanceLogs.LeaveStatus) + Convert.ToDouble(objAttendanceLogs.LeaveStatus2);

            // Bracketed leave label appended to many status texts, such as "(½X)" for half a day
            // of leave type X. It stays empty when the day is not on leave, comp off or restricted
            // holiday. Several deduction branches later replace it with the bare LeaveType,
            // without brackets.
            string leavetype = "";

            // The label is built the same way for ordinary leave, comp off and restricted holiday,
            // from the one pair of LeaveStatus and LeaveType fields.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                double getLeaveStatus = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                // Picks a fraction prefix from LeaveStatus for leave type X: 1 gives "(X)", 0.75
                // gives "(¾X)", 0.5 gives "(½X)" and 0.25 gives "(¼X)". Any other value, including
                // 0, leaves the label empty. Each nesting level re-reads the same value, so the
                // nesting behaves as a plain if/else-if chain.
                if (getLeaveStatus.Equals(1))
                {
                    leavetype = "(" + objAttendanceLogs.LeaveType + ")";
                }
                else
                {
                    getLeaveStatus = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    if (getLeaveStatus.Equals(.75))
                    {
                        leavetype = "(¾" + objAttendanceLogs.LeaveType + ")";
                    }
                    else
                    {
                        getLeaveStatus = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                        if (getLeaveStatus.Equals(.5))
                        {
                            leavetype = "(½" + objAttendanceLogs.LeaveType + ")";
                        }
                        else
                        {
                            getLeaveStatus = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                            if (getLeaveStatus.Equals(.25))
                            {
                                leavetype = "(¼" + objAttendanceLogs.LeaveType + ")";
                            }
                        }
                    }
                }

                // With a second leave type on the day, three fraction pairs replace the label with
                // both type codes, for codes A and B: 0.5+0.5 gives "(½A½B)", 0.5+0.25 gives
                // "(½A¼B)" and 0.25+0.5 gives "(¼A½B)". Any other pair, such as 0.25+0.25, keeps
                // the single-type label built above, which shows only the first type.
                if (objAttendanceLogs.LeaveTypeId2 > 0)
                {
                    if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .5 && Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == .5)
                    {
                        string tmep = "", temp2 = "";

                        DataRow drLeaveType1;
                        // These codes come from the cached leave type table keyed by id, not from
                        // LeaveType. An id missing from the cache leaves its part empty, so a
                        // missing first type yields "(½½B)".
                        if (this.Master_DictionaryLeaveTypeDetails.TryGetValue(objAttendanceLogs.LeaveTypeId, out drLeaveType1))
                        {
                            tmep = drLeaveType1["LeaveTypeCode"].ToString();
                        }
                        DataRow drLeaveType2;
                        if (this.Master_DictionaryLeaveTypeDetails.TryGetValue(objAttendanceLogs.LeaveTypeId2, out drLeaveType2))
                        {
                            temp2 = drLeaveType2["LeaveTypeCode"].ToString();
                        }
                        leavetype = "(½" + tmep + "½" + temp2 + ")";
                    }
                    else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .5 && Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == .25)
                    {
                        string tmep = "", temp2 = "";

                        DataRow drLeaveType1;
                        if (this.Master_DictionaryLeaveTypeDetails.TryGetValue(objAttendanceLogs.LeaveTypeId, out drLeaveType1))
                        {
                            tmep = drLeaveType1["LeaveTypeCode"].ToString();
                        }
                        DataRow drLeaveType2;
                        if (this.Master_DictionaryLeaveTypeDetails.TryGetValue(objAttendanceLogs.LeaveTypeId2, out drLeaveType2))
                        {
                            temp2 = drLeaveType2["LeaveTypeCode"].ToString();
                        }
                        leavetype = "(½" + tmep + "¼" + temp2 + ")";
                    }

                    if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25 && Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == .5)
                    {
                        // This pair is tested with a separate if rather than else-if. It cannot
                        // overlap the two pairs above, because here LeaveStatus is 0.25 and there
                        // it is 0.5.
                        string tmep = "", temp2 = "";

                        DataRow drLeaveType1;
                        if (this.Master_DictionaryLeaveTypeDetails.TryGetValue(objAttendanceLogs.LeaveTypeId, out drLeaveType1))
                        {
                            tmep = drLeaveType1["LeaveTypeCode"].ToString();
                        }
                        DataRow drLeaveType2;
                        if (this.Master_DictionaryLeaveTypeDetails.TryGetValue(objAttendanceLogs.LeaveTypeId2, out drLeaveType2))
                        {
                            temp2 = drLeaveType2["LeaveTypeCode"].ToString();
                        }
                        leavetype = "(¼" + tmep + "½" + temp2 + ")";
                    }
                }
            }
            // Holds the same sum as dLeaveStatusTotal, because neither leave field changes in
            // between. The three-quarter less-duration branches for leave days compare against
            // this copy.
            double dLeaveStatus = Convert.ToDouble(objAttendanceLogs.LeaveStatus) + Convert.ToDouble(objAttendanceLogs.LeaveStatus2);

            // An out-of-station outdoor duty day skips the whole category chain. Punch data is
            // wiped and the day starts as present, whatever the recorded punches or hours say. The
            // OutDoorType text must be exactly "Out of Station", with the same case and spacing,
            // for this to apply.
            if (objAttendanceLogs.OutDoorType == "Out of Station")
            {
                // Punch times and temperatures are cleared. The HH:mm conversion near the end
                // throws on this empty text, and its catch swallows the error, so both times stay
                // empty on the saved record.
                objAttendanceLogs.PunchInTime = "";
                objAttendanceLogs.InTimeTemptature = "";
                // Both punch device ids are set to the configured outdoor-duty device id.
                objAttendanceLogs.PunchInDeviceId = App_Device_ODDevice;
                objAttendanceLogs.PunchOutTime = "";
                objAttendanceLogs.OutTimeTemptature = "";
                // In and out date-times are set to a fixed 1900 midnight value instead of empty
                // text. That value still parses with Convert.ToDateTime.
                objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
                objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00:00";
                // Every duration text is reset to "00:00", alongside the numeric resets below.
                objAttendanceLogs.TotalDurationInHHMM = "00:00";
                objAttendanceLogs.LateGoingInHHMM = "00:00";
                objAttendanceLogs.EarlyComingInHHMM = "00:00";
                objAttendanceLogs.DurationHHMM = "00:00";
                objAttendanceLogs.OverTimeHHMM = "00:00";
                objAttendanceLogs.ProductionIncentiveHHMM = "00:00";
                objAttendanceLogs.PunchOutDeviceId = App_Device_ODDevice;
                objAttendanceLogs.WorkingHours = 0;
                // Late and early minutes are zeroed, so the Late and Early status suffixes added
                // near the end cannot apply to this day.
                objAttendanceLogs.LateAppearBy = 0;
                objAttendanceLogs.EarlyDepartureBy = 0;
                // The shift is set to the configured no-shift id.
                objAttendanceLogs.ShiftId = App_Shift_NoShift;
                // The default outcome is full present: 1 present and 0 absent. A holiday keeps
                // plain Present here; only a weekly off gets its own WOP label.
                DetailedStatus = "Present";
                Status = "Present";
                DetailedStatusCode = "P";
                StatusCode = "P";
                firstPresentAbsentVal = 1;
                if (objAttendanceLogs.WeeklyOff == 1)
                {
                    DetailedStatus = "Present On WeeklyOff";
                    Status = "Present On WeeklyOff";
                    DetailedStatusCode = "WOP";
                    StatusCode = "WOP";
                    firstPresentAbsentVal = 1;
                }
                // On a weekly off, holiday or restricted holiday, CompOff is set to 1 when either
                // the no-comp-off or the half-comp-off calculation setting is on.
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
                {
                    if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                        objAttendanceLogs.CompOff = 1;
                }
                // A positive minimum punch count for outdoor duty turns the day absent when fewer
                // punches were captured. With 2 required and 1 captured, the day becomes A with 0
                // present and 1 absent. A null punch list skips the check, so the day stays
                // present.
                if (App_Category_OnOutDoorDutyPunchCountForPresent > 0 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count < App_Category_OnOutDoorDutyPunchCountForPresent)
                {
                    DetailedStatus = "Absent";
                    Status = "Absent";
                    DetailedStatusCode = "A";
                    StatusCode = "A";
                    firstPresentAbsentVal = 0;
                    secondAbsentDurationVal = 1;
                }
            }
            else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.WeeklyOff == 1 && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
            {
                // A single punch on a weekly off, in a non-flexi category set to "Mark Half Day",
                // gives half present and 0 absent. The unworked half is not charged on an off day.
                // StatusCode carries (WO) here and (H) in the holiday branch below, while the
                // detailed code is ½PS in both.
                DetailedStatus = "Half Present due to category single punch setting";
                Status = "Half Present";
                DetailedStatusCode = "½PS";
                StatusCode = "½P(WO)";
                firstPresentAbsentVal = 0.5;
                secondAbsentDurationVal = 0;
            }
            else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.Holiday == 1 && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
            {
                // Holiday counterpart of the branch above, with the same 0.5 present and 0 absent.
                DetailedStatus = "Half Present due to category single punch setting";
                Status = "Half Present";
                DetailedStatusCode = "½PS";
                StatusCode = "½P(H)";
                firstPresentAbsentVal = 0.5;
                secondAbsentDurationVal = 0;
            }
            else
            {
                #region Calculate Attendance Category Wise

                // Single-punch rules come first. The non-flexi ones read AttCalculationPunch and
                // the flexi ones read the flexi punch table. In "Mark Half Day" mode on a leave or
                // comp-off day with total leave 1, one punch makes the day Present On leave with 1
                // present and 0 absent.
                if (App_Category_FlexiShiftId == 0 && (objAttendanceLogs.IsOnLeave == 1 || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)) && dLeaveStatusTotal == 1 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    DetailedStatus = "Present On leave" + leavetype;
                    Status = "Present On leave" + leavetype;
                    DetailedStatusCode = "P" + leavetype;
                    StatusCode = "P" + leavetype;
                    firstPresentAbsentVal = 1;
                    secondAbsentDurationVal = 0;
                }
                else if (App_Category_FlexiShiftId == 0 && (objAttendanceLogs.IsOnLeave == 1 || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)) && dLeaveStatusTotal == .5 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    // A half-day leave or comp off plus a single punch gives ½P with 0.5 present
                    // and 0 absent. The punch counts as the worked half and the leave as the rest.
                    DetailedStatus = "Half Present Present On leave" + leavetype;
                    Status = "Half Present Present On leave" + leavetype;
                    DetailedStatusCode = "½P" + leavetype;
                    StatusCode = "½P" + leavetype;
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = 0;
                }
                else if (App_Category_FlexiShiftId == 0 && (objAttendanceLogs.IsOnLeave == 1 || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)) && dLeaveStatusTotal == .25 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    // A quarter-day leave or comp off plus a single punch sets 0.5 present and
                    // 0.25 absent. Together with the 0.25 leave, the day adds up to 1.
                    DetailedStatus = "Quarter Day absent On leave" + leavetype;
                    Status = "Quarter Day absent On leave" + leavetype;
                    DetailedStatusCode = "¾P" + leavetype;
                    StatusCode = "¾P" + leavetype;
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = 0.25;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    // Any other single punch in a non-flexi "Mark Half Day" category gives 0.5
                    // present and 0.5 absent. This includes a leave day whose total is none of 1,
                    // 0.5 or 0.25.
                    DetailedStatus = "Half Present due to category single punch setting";
                    Status = "Half Present";
                    DetailedStatusCode = "½PS";
                    StatusCode = "½P";
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = 0.5;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // In "No System Entry (S.E) +Present" mode a single punch counts as a full
                    // day. The checks run leave, then holiday, then weekly off, then a plain day.
                    // A day that is both on leave and a holiday is therefore labelled as leave,
                    // with 1 present.
                    DetailedStatus = "Present On leave" + leavetype;
                    Status = "Present On leave" + leavetype;
                    DetailedStatusCode = "P" + leavetype;
                    StatusCode = "P" + leavetype;
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Holiday case of the S.E rule: HOP with 1 present.
                    DetailedStatus = "Present On Holiday";
                    Status = "Present On Holiday";
                    DetailedStatusCode = "HOP";
                    StatusCode = "HOP";
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Weekly-off case of the S.E rule: WOP with 1 present.
                    DetailedStatus = "Present On WeeklyOff";
                    Status = "Present On WeeklyOff";
                    DetailedStatusCode = "WOP";
                    StatusCode = "WOP";
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Plain working day case of the S.E rule: P with 1 present.
                    DetailedStatus = "Present";
                    Status = "Present";
                    DetailedStatusCode = "P";
                    StatusCode = "P";
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // The same four S.E cases for flexi-shift categories, in the same order. Here
                    // the punch count is the flexi punch table's row count instead of
                    // AttCalculationPunch, and the table must be non-null.
                    DetailedStatus = "Present On leave" + leavetype;
                    Status = "Present On leave" + leavetype;
                    DetailedStatusCode = "P" + leavetype;
                    StatusCode = "P" + leavetype;
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    DetailedStatus = "Present On Holiday";
                    Status = "Present On Holiday";
                    DetailedStatusCode = "HOP";
                    StatusCode = "HOP";
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    DetailedStatus = "Present On WeeklyOff";
                    Status = "Present On WeeklyOff";
                    DetailedStatusCode = "WOP";
                    StatusCode = "WOP";
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    DetailedStatus = "Present";
                    Status = "Present";
                    DetailedStatusCode = "P";
                    StatusCode = "P";
                    firstPresentAbsentVal = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttendanceLogs.WeeklyOff == 1 && objAttCalculationPunchForFlexishift.Rows.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    // Flexi-shift "Mark Half Day" on a weekly off or holiday mirrors the non-flexi
                    // off-day branches above the chain: half present, nothing absent. The status
                    // code carries (WO) or (H).
                    DetailedStatus = "Half Present due to category single punch setting";
                    Status = "Half Present";
                    DetailedStatusCode = "½PS";
                    StatusCode = "½P(WO)";
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = 0;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttendanceLogs.Holiday == 1 && objAttCalculationPunchForFlexishift.Rows.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    DetailedStatus = "Half Present due to category single punch setting";
                    Status = "Half Present";
                    DetailedStatusCode = "½PS";
                    StatusCode = "½P(H)";
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = 0;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && App_Category_ForSinglePunch == "Mark Half Day")
                {
                    // A flexi-shift single punch on any other day gives 0.5 present and 0.5
                    // absent.
                    DetailedStatus = "Half Present due to category single punch setting";
                    Status = "Half Present";
                    DetailedStatusCode = "½PS";
                    StatusCode = "½P";
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = .5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.IsSinglePunch == true && App_Category_ForSinglePunch == "Deduct Leave")
                {
                    // Single punch on a plain working day in "Deduct Leave" mode, with no leave,
                    // comp off, restricted holiday or off day. The branch matches on those facts
                    // alone, so later branches are never tried. When IsDeductLeaveWhenSinglePunch
                    // is off or the deduction returns false, the status strings stay empty with 0
                    // present and 0 absent.
                    if (App_Category_IsDeductLeaveWhenSinglePunch == true)
                    {
                        // The deduction is requested with reason SinglePunch. After it returns
                        // true, the label is re-read from LeaveType as a bare name, and
                        // App_Global_IsMarkedAsLOPSinglePunch chooses between the LOP and leave
                        // outcomes below.
                        if (DeductLeaveAsPerCategorySettings("SinglePunch", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            leavetype = objAttendanceLogs.LeaveType;
                            if (App_Global_IsMarkedAsLOPSinglePunch == true)
                            {
                                // For LOP the unpaid part is counted as absence. Half Day gives
                                // 0.5 present and 0.5 absent, Quarter Day gives 0.75 and 0.25, and
                                // any other setting text gives a full absent day. The setting text
                                // must match "Half Day" or "Quarter Day" exactly.
                                if (App_Category_DeductSinglePunchLeaveDay == "Half Day")
                                {
                                    DetailedStatus = "Half Day Present for Category Single Punch for LOP Leave";
                                    Status = "½P(" + leavetype + ")";
                                    DetailedStatusCode = "½PCL(" + leavetype + ")";
                                    StatusCode = "½P(LOP)(" + leavetype + ")";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                }
                                else if (App_Category_DeductSinglePunchLeaveDay == "Quarter Day")
                                {
                                    DetailedStatus = "Quarter Day Present for Category Single Punch for LOP Leave";
                                    Status = "¾P(" + leavetype + ")";
                                    DetailedStatusCode = "¾PCL(" + leavetype + ")";
                                    StatusCode = "¾P(LOP)(" + leavetype + ")";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                }
                                else
                                {
                                    DetailedStatus = "Full Day Absent for Category Single Punch Setting";
                                    Status = "A(" + leavetype + ")";
                                    DetailedStatusCode = "ACL(" + leavetype + ")";
                                    StatusCode = "A(LOP)(" + leavetype + ")";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                }
                            }
                            else if (App_Category_DeductSinglePunchLeaveDay == "Half Day")
                            {
                                // Without LOP the deducted leave covers the missing part, so
                                // absent stays 0. Half Day gives 0.5 present, Quarter Day gives
                                // 0.75 present, and any other setting gives a full leave day with
                                // 0 present.
                                DetailedStatus = "Half Day Leave Dedution for Category Single Punch Setting";
                                Status = "½P(" + leavetype + ")";
                                DetailedStatusCode = "½PCL(" + leavetype + ")";
                                StatusCode = "½P(L)(" + leavetype + ")";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                            else if (App_Category_DeductSinglePunchLeaveDay == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Leave Dedution for Category Single Punch Setting";
                                Status = "¾P(" + leavetype + ")";
                                DetailedStatusCode = "¾PCL(" + leavetype + ")";
                                StatusCode = "¾P(L)(" + leavetype + ")";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0;
                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Category Single Punch Setting";
                                Status = "L(" + leavetype + ")SinglePunch";
                                DetailedStatusCode = "ADLConL(" + leavetype + ")";
                                StatusCode = "L(" + leavetype + ")";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }
                        }
                    }
                }

                else if (App_Category_IsDeductLeaveWhenLessDurarion == true && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.WorkingHours == 0 && App_Category_IsDeductLeaveForZeroDuration && string.IsNullOrWhiteSpace(objAttendanceLogs.ReportPunchRecords))
                {
                    // Zero-duration rule for a plain working day with no working hours and blank
                    // punch records, when both less-duration and zero-duration deduction are on.
                    // The whole day is charged. The outcome does not depend on what the deduction
                    // call returns, and LeaveType is read afterwards either way.
                    DeductLeaveAsPerCategorySettings("LessWorkDuration", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName);

                    leavetype = objAttendanceLogs.LeaveType;
                    // The less-duration LOP flag chooses between a full absent day (0 present, 1
                    // absent) and a full leave day (0 and 0).
                    if (App_Global_IsMarkedAsLOPLessWorkDuration == true)
                    {
                        DetailedStatus = "Full Day Absent for Category Less Work Duration Setting For No Punch";
                        Status = "A(" + leavetype + ")";
                        DetailedStatusCode = "ALD";
                        StatusCode = "A(LOP)(" + leavetype + ")";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 1;
                    }
                    else
                    {
                        DetailedStatus = "Full Day Leave Dedution for Category  Less Work Duration Setting For No Punch";
                        Status = "L(" + leavetype + ")LessWork";
                        DetailedStatusCode = "ALD";
                        StatusCode = "L(" + leavetype + ")";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 0;
                    }

                }
                else if (App_Category_IsDeductLeaveWhenLessDurarion && !Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan && !App_Category_IsDeductLeaveForZeroDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Less-duration thresholds for a plain, non-partial working day without short
                    // leave. They apply only when the zero-duration rule is off, are tested
                    // harshest first (absent, three-quarter, half, quarter), and each needs its
                    // own enabling flag. With thresholds 120, 240, 300 and 420 and WorkingHours
                    // 200, the absent test fails and the three-quarter one matches. Below the
                    // absent threshold the whole day is charged.
                    DeductLeaveAsPerCategorySettings("LessWorkDuration", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName);

                    leavetype = objAttendanceLogs.LeaveType;
                    if (App_Global_IsMarkedAsLOPLessWorkDuration == true)
                    {
                        DetailedStatus = "Full Day Absent for Category Less Work Duration Setting";
                        Status = "A(" + leavetype + ")";
                        DetailedStatusCode = "ALD";
                        StatusCode = "A(LOP)(" + leavetype + ")";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 1;
                    }
                    else
                    {
                        DetailedStatus = "Full Day Leave Dedution for Category  Less Work Duration Setting";
                        Status = "L(" + leavetype + ")LessWork";
                        DetailedStatusCode = "ALD";
                        StatusCode = "L(" + leavetype + ")";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 0;
                    }
                }
                else if (App_Category_IsDeductLeaveWhenLessDurarion && !Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalThreeFourForLessDuration && !App_Category_IsDeductLeaveForZeroDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                {
                    // Three-quarter deduction gives 0.25 present. Under LOP the other 0.75 is
                    // absent; otherwise the leave covers it and absent stays 0.
                    DeductLeaveAsPerCategorySettings("LessWorkDuration", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName);

                    leavetype = objAttendanceLogs.LeaveType;
                    if (App_Global_IsMarkedAsLOPLessWorkDuration == true)
                    {
                        DetailedStatus = "Three Fourth Absent for Category Less Work Duration Setting";
                        Status = "¼P¾A(" + leavetype + ")";
                        DetailedStatusCode = "ALD";
                        StatusCode = "¼P¾A(LOP)(" + leavetype + ")";
                        firstPresentAbsentVal = 0.25;
                        secondAbsentDurationVal = 0.75;
                    }
                    else
                    {
                        DetailedStatus = "Three Fourth Leave Dedution for Category  Less Work Duration Setting";
                        Status = "¼P¾L(" + leavetype + ")LessWork";
                        DetailedStatusCode = "ALD";
                        StatusCode = "¼P¾L(" + leavetype + ")";
                        firstPresentAbsentVal = 0.25;
                        secondAbsentDurationVal = 0;
                    }

                }
                else if (App_Category_IsDeductLeaveWhenLessDurarion && !Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateHalfForLessWorkDuration && !App_Category_IsDeductLeaveForZeroDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Half deduction gives 0.5 present, with 0.5 absent only under LOP.
                    DeductLeaveAsPerCategorySettings("LessWorkDuration", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName);

                    leavetype = objAttendanceLogs.LeaveType;
                    if (App_Global_IsMarkedAsLOPLessWorkDuration == true)
                    {
                        DetailedStatus = "Half Day Absent for Category Less Work Duration Setting";
                        Status = "½P½A(" + leavetype + ")";
                        DetailedStatusCode = "ALD";
                        StatusCode = "½P½A(LOP)(" + leavetype + ")";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                    }
                    else
                    {
                        DetailedStatus = "Half Day Leave Dedution for Category  Less Work Duration Setting";
                        Status = "½P(½L(" + leavetype + "))LessWork";
                        DetailedStatusCode = "ALD";
                        StatusCode = "½P(½L(" + leavetype + "))";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0;
                    }

                }
                else if (App_Category_IsDeductLeaveWhenLessDurarion && !Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateQuarterAbsentForLessWorkDuration && !App_Category_IsDeductLeaveForZeroDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateQuarterAbsentForLessWorkDurationMins)
                {
                    // Quarter deduction gives 0.75 present, with 0.25 absent only under LOP.
                    DeductLeaveAsPerCategorySettings("LessWorkDuration", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName);

                    leavetype = objAttendanceLogs.LeaveType;
                    if (App_Global_IsMarkedAsLOPLessWorkDuration == true)
                    {
                        DetailedStatus = "Quarter Day Absent for Category Less Work Duration Setting";
                        Status = "¾P¼(" + leavetype + ")";
                        DetailedStatusCode = "ALD";
                        StatusCode = "¾P¼(LOP)(" + leavetype + ")";
                        firstPresentAbsentVal = 0.75;
                        secondAbsentDurationVal = 0.25;
                    }
                    else
                    {
                        DetailedStatus = "Quarter Day Leave Dedution for Category  Less Work Duration Setting";
                        Status = "¾P(¼L(" + leavetype + "))LessWork";
                        DetailedStatusCode = "ALD";
                        StatusCode = "¾P(¼L(" + leavetype + "))";
                        firstPresentAbsentVal = 0.75;
                        secondAbsentDurationVal = 0;
                    }

                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.WorkingHours == 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave))
                {
                    // A weekly off with no hours that also carries leave keeps the WO status with
                    // the label appended after a space. Nothing is counted present or absent.
                    DetailedStatus = "On WeeklyOff " + leavetype;
                    Status = "On WeeklyOff " + leavetype;
                    DetailedStatusCode = "WO " + leavetype;
                    StatusCode = "WO " + leavetype;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && objAttendanceLogs.WorkingHours == 0)
                {
                    // A full-day leave with no hours gives status L plus the label, with 0 present
                    // and 0 absent, because the leave fills the whole day.
                    DetailedStatus = "on leave" + leavetype;
                    Status = "on leave" + leavetype;
                    DetailedStatusCode = "L" + leavetype;
                    StatusCode = "L" + leavetype;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatusTotal != 1 && objAttendanceLogs.WorkingHours == 0)
                {
                    // A partial leave with no hours, meaning any total other than 1, is charged
                    // 0.5 absent. A 0.5 leave gives 0 present, 0.5 absent and 0.5 leave. A 0.25
                    // leave is also charged exactly 0.5 absent.
                    DetailedStatus = "on leave" + leavetype;
                    Status = "on leave" + leavetype;
                    DetailedStatusCode = "L" + leavetype;
                    StatusCode = "L" + leavetype;
                    secondAbsentDurationVal = .5;
                    firstPresentAbsentVal = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Partial-day shift rules for leave days apply only when the shift is
                    // partial-day and the matching partial-day threshold is enabled. A full leave
                    // worked below the absent threshold keeps StatusCode L with 0 and 0. Only the
                    // detailed texts record the short duration.
                    DetailedStatus = "Absent for Less Work Duration for partial day on leave" + leavetype;
                    Status = "Absent on leave" + leavetype;
                    DetailedStatusCode = "APLD" + leavetype;
                    StatusCode = "L" + leavetype;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatusTotal != 1 && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial leave below the partial-day absent threshold gives 0.5 absent and
                    // 0 present.
                    DetailedStatus = "1/2Absent for Less Work Duration for partial day on leave" + leavetype;
                    Status = "1/2Absent on leave" + leavetype;
                    DetailedStatusCode = "1/2APLD" + leavetype;
                    StatusCode = "½A" + leavetype;
                    secondAbsentDurationVal = .5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatusTotal != 1 && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial leave at or above that same threshold gives 0.5 present. The two
                    // branches split on one threshold, so every partial leave on such a shift with
                    // that setting on ends in one of them.
                    DetailedStatus = "1/2 present for partial day on leave" + leavetype;
                    Status = "½P on leave" + leavetype;
                    DetailedStatusCode = "½P" + leavetype;
                    StatusCode = "½P" + leavetype;
                    firstPresentAbsentVal = .5;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // A full leave on a partial-day shift below the partial-day half threshold
                    // gives ½P with 0.5 present and 0 absent.
                    DetailedStatus = "Half Present Less Work Duration for partial day on leave" + leavetype;
                    Status = "1/2Present on leave" + leavetype;
                    DetailedStatusCode = "½PPLD" + leavetype;
                    StatusCode = "½P" + leavetype;
                    firstPresentAbsentVal = 0.5;
                    secondAbsentDurationVal = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // A full leave on an ordinary shift below the absent threshold gives code L
                    // with 0 and 0.
                    DetailedStatus = "Absent for Less Work Duration on leave" + leavetype;
                    Status = "Absent On Leave" + leavetype;
                    DetailedStatusCode = "ALD" + leavetype;
                    StatusCode = "L" + leavetype;
                }
                else
                {
                    // Everything not matched above lands in this nested chain. The order is leave,
                    // comp-off and restricted-holiday thresholds, then plain-day thresholds,
                    // sandwich, holiday, weekly off, and finally late, early and shift-time rules.
                    // A full leave or restricted holiday worked below the three-quarter threshold
                    // gives 0.25 present and 0 absent.
                    if ((Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {
                        DetailedStatus = "Quarter Day Present for Less Work Duration on leave" + leavetype;
                        Status = "Quarter Day Present On Leave" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = "L" + leavetype;
                        firstPresentAbsentVal = .25;
                        secondAbsentDurationVal = 0;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatus == .5 && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {

                        // A half-day leave below the three-quarter threshold gives 0.25 present
                        // and 0.25 absent. With the 0.5 leave that adds up to 1. This test uses
                        // dLeaveStatus, the sum of both leave slots.
                        DetailedStatus = "Quarter Day Present for Less Work Duration on half day leave" + leavetype;
                        Status = "Quarter Day Present  on half day Leave" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = "L" + leavetype;
                        firstPresentAbsentVal = .25;
                        secondAbsentDurationVal = .25;

                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatus == .25 && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {

                        // A quarter-day leave below the three-quarter threshold gives 0.25 present
                        // and 0.5 absent, again adding up to 1 with the 0.25 leave.
                        DetailedStatus = "Quarter Day Present for Less Work Duration on half day leave" + leavetype;
                        Status = "Quarter Day Present  on half day Leave" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = "L" + leavetype;
                        firstPresentAbsentVal = .25;
                        secondAbsentDurationVal = .5;

                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatusTotal != 1 && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // A partial leave below the ordinary absent threshold gives 0.5 absent and
                        // 0 present, whatever the partial amount.
                        DetailedStatus = "1/2Absent for Less Work Duration on leave" + leavetype;
                        Status = "1/2Absent On Leave" + leavetype;
                        DetailedStatusCode = "1/2ALD" + leavetype;
                        StatusCode = "½A" + leavetype;
                        secondAbsentDurationVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatusTotal != 1 && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A partial leave below the half threshold gives 0.5 present. A 0.25 leave
                        // also gets 0.25 absent, so that 0.5 + 0.25 + 0.25 = 1. A 0.5 leave keeps
                        // absent at 0.
                        DetailedStatus = "½Present on leave" + leavetype;
                        Status = "½Present On Leave" + leavetype;
                        DetailedStatusCode = "½P" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                        secondAbsentDurationVal = 0;
                        if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25)
                            secondAbsentDurationVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveTypeId2 == 0 && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .5 && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours > App_Category_CalculateAbsentWorkdurationisLessThanMins && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A single half-day leave whose hours lie above the absent threshold and
                        // below the half threshold gives 0.5 present and 0 absent.
                        DetailedStatus = "Half Present  on leave" + leavetype;
                        Status = "1/2Present On Leave" + leavetype;
                        DetailedStatusCode = "½P" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                        secondAbsentDurationVal = 0;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveTypeId2 == 0 && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A single full-day leave below the half threshold gives ½P with 0.5
                        // present and 0 absent.
                        DetailedStatus = "Half Present Less Work Duration on leave" + leavetype;
                        Status = "1/2Present On Leave" + leavetype;
                        DetailedStatusCode = "½PLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                        secondAbsentDurationVal = 0;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveTypeId2 == 0 && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && objAttendanceLogs.WorkingHours > 0)
                    {
                        // A single full-day leave with some hours worked and no threshold hit
                        // gives Present On leave with 1 present.
                        DetailedStatus = "Present On leave" + leavetype;
                        Status = "Present On leave" + leavetype;
                        DetailedStatusCode = "P" + leavetype;
                        StatusCode = "P" + leavetype;
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && dLeaveStatusTotal != 1 && App_Category_IsCalculateQuarterAbsentForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateQuarterAbsentForLessWorkDurationMins)
                    {
                        // A partial leave below the quarter threshold gives 0.75 present, with
                        // absent left at 0.
                        DetailedStatus = "Present On leave" + leavetype;
                        Status = "Present On leave" + leavetype;
                        DetailedStatusCode = "P" + leavetype;
                        StatusCode = "P" + leavetype;
                        firstPresentAbsentVal = 0.75;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.WorkingHours == 0)
                    {
                        // A plain working day with no leave of any kind and zero hours is absent
                        // for the whole day. This no-show case is tested before the duration
                        // thresholds.
                        DetailedStatus = "Did not come";
                        Status = "Absent";
                        DetailedStatusCode = "A";
                        StatusCode = "A";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A partial-day shift on a plain day below the partial-day absent
                        // threshold is fully absent. The penalty is 1 when the less-duration
                        // absent penalty flag is on.
                        DetailedStatus = "Absent for Less Work Duration for partial day";
                        Status = "Absent";
                        DetailedStatusCode = "APLD";
                        StatusCode = "A";
                        secondAbsentDurationVal = 1;
                        if (App_Category_IsAbsentLessDInPenalty)
                        {
                            Penalty = 1;
                        }
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // Below the partial-day half threshold the day gets 0.5 present and 0.5
                        // absent, with penalty 0.5 when its flag is on.
                        DetailedStatus = "Half Present Less Work Duration for partial day";
                        Status = "1/2Present";
                        DetailedStatusCode = "½PPLD";
                        StatusCode = "½P";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                        if (App_Category_IsHalfPresentLessDInPenalty)
                        {
                            Penalty = .5;
                        }
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // Ordinary-shift thresholds for a plain day, tested harshest first. Below
                        // the absent threshold the day is fully absent, with no penalty set here.
                        DetailedStatus = "Absent for Less Work Duration";
                        Status = "Absent";
                        DetailedStatusCode = "ALD";
                        StatusCode = "A";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {
                        // Below the three-quarter threshold the day gets 0.25 present and 0.75
                        // absent.
                        DetailedStatus = "Three Fourth Absent Less Work Duration";
                        Status = "3/4Absent";
                        DetailedStatusCode = "¼PLD";
                        StatusCode = "¼P";
                        secondAbsentDurationVal = .75;
                        firstPresentAbsentVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // Below the half threshold the day gets 0.5 present and 0.5 absent.
                        DetailedStatus = "Half Present Less Work Duration";
                        Status = "1/2Present";
                        DetailedStatusCode = "½PLD";
                        StatusCode = "½P";
                        firstPresentAbsentVal = .5;
                        secondAbsentDurationVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateQuarterAbsentForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateQuarterAbsentForLessWorkDurationMins)
                    {
                        // Below the quarter threshold the day gets 0.75 present and 0.25 absent. A
                        // plain day at or above every enabled threshold goes on to the late, early
                        // and shift-time rules, and ends Present if none of them matches.
                        DetailedStatus = "Qarter Absent Less Work Duration";
                        Status = "3/4Present";
                        DetailedStatusCode = "¾PLD";
                        StatusCode = "¾P";
                        firstPresentAbsentVal = .75;
                        secondAbsentDurationVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && objAttendanceLogs.WorkingHours == 0)
                    {
                        // Comp-off rules mirror the leave rules. A full comp off with no hours
                        // gives L plus the label, with 0 and 0.
                        DetailedStatus = "on leave" + leavetype;
                        Status = "on leave" + leavetype;
                        DetailedStatusCode = "L" + leavetype;
                        StatusCode = "L" + leavetype;

                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A full comp off on a partial-day shift below the partial-day absent
                        // threshold gives code L with 0 and 0.
                        DetailedStatus = "Absent for Less Work Duration for partial day on leave" + leavetype;
                        Status = "Absent on leave" + leavetype;
                        DetailedStatusCode = "APLD" + leavetype;
                        StatusCode = "L" + leavetype;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && dLeaveStatusTotal != 1 && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A partial comp off below the partial-day absent threshold gives 0
                        // present and 0.5 absent.
                        DetailedStatus = "1/2 present for partial day on leave" + leavetype;
                        Status = "½P on leave" + leavetype;
                        DetailedStatusCode = "½P" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // A full comp off below the partial-day half threshold gives 0.5 present
                        // and 0.5 absent. The leave version of this case sets 0 absent.
                        DetailedStatus = "Half Present Less Work Duration for partial day on leave" + leavetype;
                        Status = "1/2Present on leave" + leavetype;
                        DetailedStatusCode = "½PPLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && dLeaveStatusTotal == 1 && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // A full comp off below the ordinary absent threshold gives code L with 0
                        // and 0.
                        DetailedStatus = "Absent for Less Work Duration on leave" + leavetype;
                        Status = "Absent On Leave" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = "L" + leavetype;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && dLeaveStatusTotal != 1 && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // A partial comp off below the ordinary absent threshold gives 0.5 absent.
                        DetailedStatus = "1/2Absent for Less Work Duration on leave" + leavetype;
                        Status = "1/2Absent On Leave" + leavetype;
                        DetailedStatusCode = "1/2ALD" + leavetype;
                        StatusCode = "½A" + leavetype;
                        secondAbsentDurationVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && dLeaveStatusTotal != 1 && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A partial comp off below the half threshold gives 0.5 present.
                        DetailedStatus = "½Present on leave" + leavetype;
                        Status = "½Present On Leave" + leavetype;
                        DetailedStatusCode = "½P" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && dLeaveStatusTotal == 1 && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A full comp off below the half threshold gives 0.5 present and 0 absent.
                        DetailedStatus = "Half Present Less Work Duration on leave" + leavetype;
                        Status = "1/2Present On Leave" + leavetype;
                        DetailedStatusCode = "½PLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                        secondAbsentDurationVal = 0;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && dLeaveStatusTotal == 1 && objAttendanceLogs.WorkingHours > 0)
                    {
                        // A full comp off with some hours and no threshold hit gives 1 present.
                        DetailedStatus = "Present On leave" + leavetype;
                        Status = "Present On leave" + leavetype;
                        DetailedStatusCode = "P" + leavetype;
                        StatusCode = "P" + leavetype;
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.WorkingHours == 0)
                    {
                        // A restricted holiday with zero hours uses the bare label, such as "(X)",
                        // as both codes. Nothing is counted present or absent.
                        DetailedStatus = "on Restricted Holiday" + leavetype;
                        Status = "on Restricted Holiday" + leavetype;
                        DetailedStatusCode = leavetype;
                        StatusCode = leavetype;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // Restricted-holiday thresholds run partial-day first, then ordinary.
                        // Below an absent threshold the code is still the label and both values
                        // stay 0.
                        DetailedStatus = "Absent for Less Work Duration for partial day on Restricted Holiday" + leavetype;
                        Status = "Absent on Restricted Holiday" + leavetype;
                        DetailedStatusCode = "APLD" + leavetype;
                        StatusCode = leavetype;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // Below the partial-day half threshold a restricted holiday gives 0.5
                        // present.
                        DetailedStatus = "Half Present Less Work Duration for partial day on Restricted Holiday" + leavetype;
                        Status = "1/2Present on Restricted Holiday" + leavetype;
                        DetailedStatusCode = "½PPLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // Below the ordinary absent threshold the code is the label with 0 and 0.
                        DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + leavetype;
                        Status = "Absent On Restricted Holiday" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = leavetype;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // Below the ordinary half threshold a restricted holiday gives 0.5
                        // present.
                        DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + leavetype;
                        Status = "1/2Present On Restricted Holiday" + leavetype;
                        DetailedStatusCode = "½PLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.WorkingHours > 0)
                    {
                        // A restricted holiday with hours and no threshold hit gives P plus the
                        // label and 1 present.
                        DetailedStatus = "Present On Restricted Holiday" + leavetype;
                        Status = "Present On Restricted Holiday" + leavetype;
                        DetailedStatusCode = "P" + leavetype;
                        StatusCode = "P" + leavetype;
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.WorkingHours == 0)
                    {
                        // A comp off with zero hours whose LeaveStatus is not 1 reaches here,
                        // because the full ones matched earlier. The code is just the label, with
                        // 0 and 0.
                        DetailedStatus = "On Comp Off" + leavetype;
                        Status = "On Comp Off" + leavetype;
                        DetailedStatusCode = leavetype;
                        StatusCode = leavetype;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // These remaining comp-off rules catch comp offs that missed the earlier
                        // comp-off branches. Below the partial-day absent threshold the day is
                        // charged 1 absent.
                        DetailedStatus = "Absent for Less Work Duration for partial day on Comp Off" + leavetype;
                        Status = "Absent on Comp Off" + leavetype;
                        DetailedStatusCode = "APLD" + leavetype;
                        StatusCode = leavetype;
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // Below the partial-day half threshold a comp off gets 0.5 present and 0.5
                        // absent.
                        DetailedStatus = "Half Present Less Work Duration for partial day on Comp Off" + leavetype;
                        Status = "1/2Present on Comp Off" + leavetype;
                        DetailedStatusCode = "½PPLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                        secondAbsentDurationVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // Below the ordinary absent threshold a comp off gets 1 absent, with the
                        // label as its code.
                        DetailedStatus = "Absent for Less Work Duration on Comp Off" + leavetype;
                        Status = "Absent On Comp Off" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = leavetype;
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1 && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {
                        // A full comp off below the three-quarter threshold gets 0.25 present and
                        // 0 absent.
                        DetailedStatus = "Absent for Less Work Duration on Comp Off" + leavetype;
                        Status = "Absent On Comp Off" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = leavetype;
                        secondAbsentDurationVal = 0;
                        firstPresentAbsentVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .5 && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {
                        // A half comp off below the three-quarter threshold gets 0.25 present and
                        // 0.25 absent. With the 0.5 comp off that adds up to 1.
                        DetailedStatus = "Quater day Absent for Less Work Duration on Comp Off" + leavetype;
                        Status = "Absent On Comp Off" + leavetype;
                        DetailedStatusCode = "ALD" + leavetype;
                        StatusCode = leavetype;
                        secondAbsentDurationVal = .25;
                        firstPresentAbsentVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A comp off below the half threshold gets 0.5 present. A 0.5 comp off
                        // that is also below the absent threshold gets 0.5 absent as well.
                        DetailedStatus = "Half Present Less Work Duration on Comp Off" + leavetype;
                        Status = "1/2Present On Comp Off" + leavetype;
                        DetailedStatusCode = "½PLD" + leavetype;
                        StatusCode = "½P" + leavetype;
                        firstPresentAbsentVal = .5;
                        if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .5 && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                            secondAbsentDurationVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.WorkingHours > 0)
                    {
                        // A comp off with some hours and no threshold hit gets 1 present.
                        DetailedStatus = "Present On Comp Off" + leavetype;
                        Status = "Present On Comp Off" + leavetype;
                        DetailedStatusCode = "P" + leavetype;
                        StatusCode = "P" + leavetype;
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsPrefixMarkWOAndHAbsent && (prefixAbsent == 1 | prefixFullLeave))
                    {
                        // Sandwich rules for an off day use the neighbour values loaded at the
                        // top. The prefix alone decides first: a holiday whose previous recorded
                        // day had absent exactly 1, or was a full leave, becomes HOA with 1
                        // absent. A neighbour absent of 0.5 does not count. The single | evaluates
                        // both sides, which has no side effect here.
                        DetailedStatus = "Prefix Holiday Absent";
                        Status = "Absent";
                        DetailedStatusCode = "HOA";
                        StatusCode = "HOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsPrefixMarkWOAndHAbsent && (prefixAbsent == 1 | prefixFullLeave))
                    {
                        // The same prefix rule for a weekly off gives WOA. Holiday is tested
                        // first, so a day flagged as both off types is handled as a holiday.
                        DetailedStatus = "Prefix Weekly Off Absent";
                        Status = "Absent";
                        DetailedStatusCode = "WOA";
                        StatusCode = "WOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsSuffixMarkWOAndHAbsent && (suffixAbsent == 1 | suffixFullLeave))
                    {
                        // Suffix rules run only when no prefix rule matched. With both settings on
                        // and both neighbours absent, the prefix text is the one shown.
                        DetailedStatus = "Suffix Holiday Absent";
                        Status = "Absent";
                        DetailedStatusCode = "HOA";
                        StatusCode = "HOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsSuffixMarkWOAndHAbsent && (suffixAbsent == 1 | suffixFullLeave))
                    {
                        // Suffix rule for a weekly off, giving WOA with 1 absent.
                        DetailedStatus = "Suffix Weekly Off Absent";
                        Status = "Absent";
                        DetailedStatusCode = "WOA";
                        StatusCode = "WOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && ((prefixAbsent == 1 | prefixFullLeave) && (suffixAbsent == 1 | suffixFullLeave)))

                    {
                        // The both-sides rule needs each neighbour to be absent or on full leave.
                        // It comes after the single-side rules, so when those settings are also on
                        // they match first. A pair of one absent and one full-leave neighbour
                        // qualifies; an absent neighbour next to a half-present one does not.
                        DetailedStatus = "Both Suffix and Prefix Holiday Absent";
                        Status = "Absent";
                        DetailedStatusCode = "HOA";
                        StatusCode = "HOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && ((prefixAbsent == 1 | prefixFullLeave) && (suffixAbsent == 1 | suffixFullLeave)))
                    {
                        // Weekly-off form of the both-sides rule, giving WOA.
                        DetailedStatus = "Both Suffix and Prefix Weekly Off Absent";
                        Status = "Absent";
                        DetailedStatusCode = "WOA";
                        StatusCode = "WOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && suffixPresent == 0 && prefixPresent == 0 && (suffixLeaveStatus > 0 || prefixLeaveStatus > 0))
                    {
                        // Fallback both-sides rule: neither neighbour was present at all and at
                        // least one had some leave. When leave does not count in sandwiches, the
                        // leave amounts were cleared above, so this can only match with that
                        // setting on.
                        DetailedStatus = "Both Suffix and Prefix Holiday Absent";
                        Status = "Absent";
                        DetailedStatusCode = "HOA";
                        StatusCode = "HOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && suffixPresent == 0 && prefixPresent == 0 && (suffixLeaveStatus > 0 || prefixLeaveStatus > 0))
                    {
                        // Weekly-off form of the fallback rule, giving WOA with 1 absent.
                        DetailedStatus = "Both Suffix and Prefix Weekly Off Absent";
                        Status = "Absent";
                        DetailedStatusCode = "WOA";
                        StatusCode = "WOA";
                        secondAbsentDurationVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.WorkingHours == 0)
                    {
                        // A holiday with no hours and no sandwich match gives HO with 0 and 0.
                        DetailedStatus = "On Holiday";
                        Status = "On Holiday";
                        DetailedStatusCode = "HO";
                        StatusCode = "HO";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A holiday worked on a partial-day shift below the partial-day absent
                        // threshold is labelled Absent on Holiday / HOA, but absent stays 0. Near
                        // the end this is turned back into HO unless marking WOA/HOA for less
                        // duration is enabled.
                        DetailedStatus = "Absent for Less Work Duration for partial day on Holiday";
                        Status = "Absent on Holiday";
                        DetailedStatusCode = "APLD(HO)";
                        StatusCode = "HOA";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        DetailedStatus = "Half Present Less Work Duration for partial day on Holiday";
                        Status = "1/2Present on Holiday";
                        // Below the partial-day half threshold a holiday gets 0.5 present.
                        DetailedStatusCode = "½PPLD(HO)";
                        StatusCode = "½P(HO)";
                        firstPresentAbsentVal = 0.5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // Above the partial-day half threshold a holiday gives HOP with 1 present.
                        // Hours exactly equal to the threshold match neither this nor the branch
                        // above, and go on to the ordinary-shift holiday rules.
                        DetailedStatus = "Present On Holiday";
                        Status = "Present On Holiday";
                        DetailedStatusCode = "HOP";
                        StatusCode = "HOP";
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // Ordinary-shift holiday rules, harshest first. Below the absent threshold
                        // the holiday is labelled Absent On Holiday / HOA with absent left at 0,
                        // subject to the same end-of-method reset.
                        DetailedStatus = "Absent for Less Work Duration on Holiday";
                        Status = "Absent On Holiday";
                        DetailedStatusCode = "ALD(HO)";
                        StatusCode = "HOA";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {
                        // Below the three-quarter threshold a holiday gets 0.25 present.
                        DetailedStatus = "Three Fourth Absent Less Work Duration on Holiday";
                        DetailedStatusCode = "¼PLD";
                        Status = "1/4Present On Holiday";
                        StatusCode = "¼P(HO)";
                        firstPresentAbsentVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // Below the half threshold a holiday gets 0.5 present.
                        DetailedStatus = "Half Present Less Work Duration on Holiday";
                        Status = "1/2Present On Holiday";
                        DetailedStatusCode = "½PLD(HO)";
                        StatusCode = "½P(HO)";
                        firstPresentAbsentVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.WorkingHours > 0)
                    {
                        // Holiday hours clear of every enabled threshold give HOP with 1 present.
                        DetailedStatus = "Present On Holiday";
                        Status = "Present On Holiday";
                        DetailedStatusCode = "HOP";
                        StatusCode = "HOP";
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.WorkingHours == 0)

                    {
                        // Weekly-off rules mirror the holiday ones, except that below an absent
                        // threshold the day stays WO with 0 and 0 instead of being marked absent.
                        DetailedStatus = "On WeeklyOff";
                        Status = "On WeeklyOff";
                        DetailedStatusCode = "WO";
                        StatusCode = "WO";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A partial-day shift below the partial-day absent threshold also stays
                        // plain WO.
                        DetailedStatus = "On WeeklyOff";
                        Status = "On WeeklyOff";
                        DetailedStatusCode = "WO";
                        StatusCode = "WO";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // Below the partial-day half threshold a weekly off gets 0.5 present.
                        DetailedStatus = "Half Present Less Work Duration for partial day on WeeklyOff";
                        Status = "1/2Present on WeeklyOff";
                        DetailedStatusCode = "½PPLD(WO)";
                        StatusCode = "½P(WO)";
                        firstPresentAbsentVal = 0.5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.WorkingHours > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // Above the partial-day half threshold a weekly off gives WOP with 1
                        // present. Hours equal to the threshold fall through, as they do for
                        // holidays.
                        DetailedStatus = "Present On WeeklyOff";
                        Status = "Present On WeeklyOff";
                        DetailedStatusCode = "WOP";
                        StatusCode = "WOP";
                        firstPresentAbsentVal = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.WorkingHours < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // Below the ordinary absent threshold the day stays WO.
                        DetailedStatus = "On WeeklyOff";
                        Status = "On WeeklyOff";
                        DetailedStatusCode = "WO";
                        StatusCode = "WO";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalThreeFourForLessDuration && objAttendanceLogs.WorkingHours < App_Category_CalThreeFourLessDurationMins)
                    {
                        // Below the three-quarter threshold a weekly off gets 0.25 present.
                        DetailedStatus = "Three Fourth Absent Less Work Duration on WeeklyOff";
                        DetailedStatusCode = "¼PLD";
                        Status = "1/4Present On WeeklyOff";
                        StatusCode = "¼P(WO)";
                        firstPresentAbsentVal = .25;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.WorkingHours < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // Below the half threshold a weekly off gets 0.5 present.
                        DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                        Status = "1/2Present On WeeklyOff";
                        DetailedStatusCode = "½PLD(WO)";
                        StatusCode = "½P(WO)";
                        firstPresentAbsentVal = .5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.WorkingHours > 0)
                    {
                        // Weekly-off hours clear of every enabled threshold give WOP with 1
                        // present.
                        DetailedStatus = "Present On WeeklyOff";
                        Status = "Present On WeeklyOff";
                        DetailedStatusCode = "WOP";
                        StatusCode = "WOP";
                        firstPresentAbsentVal = 1;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateAppearBy >= App_Category_MarkHalfDay_LateByMins)
                    {
                        // Daily late marking needs the recurring type to be exactly "Daily Basis".
                        // Arriving late by at least the half-day threshold gives ½P with 0.5 and
                        // 0.5, and penalty 0.5 when the daily late penalty flag is on. It is
                        // tested before the early-only rule, so a day that is both late and early
                        // is decided here.
                        DetailedStatus = "Mark Half Day Late By";
                        Status = "1/2Present";
                        DetailedStatusCode = "½PL";
                        StatusCode = "½P";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                        if (App_Category_IsDailyLateByMinsInPenalty)
                        {
                            Penalty = .5;
                        }
                        // If the same day is also early by at least the half-day early threshold,
                        // the two halves combine into ½A+½A with 0 present and 1 absent. The
                        // penalty becomes 1 only when both daily penalty flags are on. With only
                        // the late flag on, it stays at the 0.5 set above.
                        if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyDepartureBy >= App_Category_MarkHalfDay_EarlyGoing)
                        {
                            DetailedStatus = "Mark Half Day Late By and  Mark Half Day Early By";
                            Status = "½Absent+½Absent";
                            DetailedStatusCode = "½A+½A";
                            StatusCode = "½A+½A";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 1;
                            if (App_Category_IsDailyLateByMinsInPenalty && App_Category_IsDailyEarlyByMinsInPenalty)
                            {
                                Penalty = 1;
                            }

                        }
                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
                    {
                        // Continuous-late marking applies once LateByCount reaches
                        // App_Category_LateDay and while IsAlreadyContinuousLatePunished is false.
                        // Half Day gives 0.5 and 0.5, with penalty 0.5 when the continuous-late
                        // penalty flag is on. Full Day is tested further down, after the
                        // continuous leave-deduction branches.
                        DetailedStatus = "Continuous Late Half Day Present";
                        Status = "1/2Present";
                        DetailedStatusCode = "½PCL";
                        StatusCode = "½P";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                        if (App_Category_IsContiLateInPenalty)
                        {
                            Penalty = .5;
                        }

                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Quarter Day")
                    {
                        // Quarter Day gives 0.75 present and 0.25 absent, with penalty 0.25 when
                        // enabled.
                        DetailedStatus = "Continuous Late Quarter Day Present";
                        Status = "3/4Present";
                        DetailedStatusCode = "¾PCL";
                        StatusCode = "¾P";
                        firstPresentAbsentVal = 0.75;
                        secondAbsentDurationVal = 0.25;
                        if (App_Category_IsContiLateInPenalty)
                        {
                            Penalty = .25;
                        }

                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_IsContiLateByWithEarlyBy && App_Category_AbsentType == "Half Day")
                    {
                        // The same outcomes apply when the late-with-early option is also on.
                        DetailedStatus = "Continuous Late Half Day Present";
                        Status = "1/2Present";
                        DetailedStatusCode = "½PCL";
                        StatusCode = "½P";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                        if (App_Category_IsContiLateInPenalty)
                        {
                            Penalty = .5;
                        }

                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_IsContiLateByWithEarlyBy && App_Category_AbsentType == "Quarter Day")
                    {
                        DetailedStatus = "Continuous Late Quarter Day Present";
                        Status = "3/4Present";
                        DetailedStatusCode = "¾PCL";
                        StatusCode = "¾P";
                        firstPresentAbsentVal = 0.75;
                        secondAbsentDurationVal = 0.25;
                        if (App_Category_IsContiLateInPenalty)
                        {
                            Penalty = .25;
                        }

                    }

                    else if (IsAlreadyContinuousLatePunished == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Continuous-late leave deduction. The deduction call sits last in the
                        // condition, so with && short-circuiting, leave is requested only when
                        // every other test passed. A false return moves the chain on to the next
                        // branch. For Half Day, LOP gives 0.5 and 0.5; otherwise the code is
                        // ½P(½L(type) with 0 absent.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Continuous Late Half Day Present for LOP Leave";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PCL";
                            StatusCode = "½P(LOP)";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                        }
                        else
                        {
                            DetailedStatus = "Continuous Late Half Day Leave Deduction";
                            Status = "1/2Present";
                            DetailedStatusCode = "L_CL";
                            StatusCode = "½P(½L(" + leavetype + ")";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0;
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Quarter Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Quarter Day version: LOP gives 0.75 and 0.25; otherwise 0.75 present,
                        // with the leave covering the rest.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Continuous Late Quarter Day Present for LOP Leave";
                            Status = "3/4Present";
                            DetailedStatusCode = "¾PCL";
                            StatusCode = "¾P(LOP)";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0.25;
                        }
                        else
                        {
                            DetailedStatus = "Continuous Late Quarter Day Leave Deduction";
                            Status = "3/4Present";
                            DetailedStatusCode = "L_CL";
                            StatusCode = "¾P(¼L(" + leavetype + ")";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Continuous-early leave deduction once EarlyByCount reaches its own
                        // threshold. The Half Day outcomes split on LOP the same way as the late
                        // version.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {

                            DetailedStatus = "Continuous Early Half Day Present for LOP Leave";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PCL";
                            StatusCode = "½P(LOP)";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                        }
                        else
                        {
                            DetailedStatus = "Continuous Early Half Day Leave Deduction";
                            Status = "1/2Present";
                            DetailedStatusCode = "L_CL";
                            StatusCode = "½P(½L(" + leavetype + ")";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0;

                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Quarter Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Quarter Day continuous-early deduction: LOP gives 0.75 and 0.25;
                        // otherwise 0.75 present and 0 absent.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Continuous Early Quarter Day Present for LOP Leave";
                            Status = "3/4Present";
                            DetailedStatusCode = "¾PCL";
                            StatusCode = "¾P(LOP)";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0.25;
                        }
                        else
                        {
                            DetailedStatus = "Continuous Early Quarter Day Leave Deduction";
                            Status = "3/4Present";
                            DetailedStatusCode = "L_CL";
                            StatusCode = "¾P(¼L(" + leavetype + ")";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0;

                        }

                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
                    {
                        // Continuous-late marking with Full Day makes the whole day absent, with
                        // penalty 1 when enabled. It follows the half and quarter continuous leave
                        // deductions, so a successful deduction of those sizes is applied before
                        // this rule is reached.
                        DetailedStatus = "Continuous Late Absent";
                        Status = "Absent";
                        DetailedStatusCode = "ACL";
                        StatusCode = "A";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 1;
                        if (App_Category_IsContiLateInPenalty)
                        {
                            Penalty = 1;
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_IsContiLateByWithEarlyBy && App_Category_AbsentType == "Full Day")
                    {
                        DetailedStatus = "Continuous Late Absent";
                        Status = "Absent";
                        DetailedStatusCode = "ACL";
                        StatusCode = "A";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 1;
                        if (App_Category_IsContiLateInPenalty)
                        {
                            Penalty = 1;
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Full-day continuous-late deduction: LOP gives A(LOP) with 1 absent;
                        // otherwise a full leave day with 0 and 0.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {

                            DetailedStatus = "Continuous Late Absent for LOP Leave";
                            Status = "Absent";
                            DetailedStatusCode = "ACL";
                            StatusCode = "A(LOP)";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 1;
                        }
                        else
                        {
                            DetailedStatus = "Continuous Late Full Day Leave Deduction";
                            Status = "ADLConL";
                            DetailedStatusCode = "L_CL";
                            StatusCode = "L(" + leavetype + ")";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 0;
                        }

                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyDepartureBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Daily early-by leave deduction when early minutes reach the deduction
                        // threshold. Half Day gives 0.5 present, with 0.5 absent only under LOP.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Mark Half Day Early By for LOP Leave";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PE";
                            StatusCode = "½P(LOP)";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                        }
                        else
                        {
                            DetailedStatus = "Half Day Leave Dedution for Early By Mins";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PE";
                            StatusCode = "½P(½L(" + leavetype + ")";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyDepartureBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Full Day early-by deduction: LOP gives code A(LOP) with 0 present and 1
                        // absent; otherwise a full leave day with 0 and 0.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Mark Full Day Absent Early By for LOP Leave";
                            Status = "1/2Present";
                            DetailedStatusCode = "AE";
                            StatusCode = "A(LOP)";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 1;
                        }
                        else
                        {
                            DetailedStatus = "Full Day Leave Dedution for Early By Mins";
                            Status = "L";
                            DetailedStatusCode = "E_MIL";
                            StatusCode = "L(" + leavetype + ")";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 0;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Full Day")
                    {
                        // Continuous-early marking once EarlyByCount reaches
                        // App_Category_ConEarlyDay, while IsAlreadyContinuousEarlyPunished is
                        // false. Unlike the late rules, Full Day is tested first here, then Half
                        // Day, then Quarter Day. Each sets its penalty when the continuous-early
                        // penalty flag is on.
                        DetailedStatus = "Continuous Early Absent";
                        Status = "Absent";
                        DetailedStatusCode = "ACL";
                        StatusCode = "A";
                        firstPresentAbsentVal = 0;
                        secondAbsentDurationVal = 1;
                        if (App_Category_IsContiEarlyInPenalty)
                        {
                            Penalty = 1;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Half Day")
                    {
                        // Half Day continuous-early marking gives 0.5 and 0.5.
                        DetailedStatus = "Continuous Early  Half Day Present";
                        Status = "1/2Present";
                        DetailedStatusCode = "½PCL";
                        StatusCode = "½P";
                        firstPresentAbsentVal = 0.5;
                        secondAbsentDurationVal = 0.5;
                        if (App_Category_IsContiEarlyInPenalty)
                        {
                            Penalty = .5;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Quarter Day")
                    {
                        // Quarter Day continuous-early marking gives 0.75 and 0.25.
                        DetailedStatus = "Continuous Early  Quarter Day Present";
                        Status = "3/4Present";
                        DetailedStatusCode = "¾PCL";
                        StatusCode = "¾P";
                        firstPresentAbsentVal = 0.75;
                        secondAbsentDurationVal = 0.25;
                        if (App_Category_IsContiEarlyInPenalty)
                        {
                            Penalty = .25;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Full-day continuous-early deduction is tested after the continuous-early
                        // marking rules, so a matching Full Day marking wins over it.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Continuous Early Absent for LOP Leave";
                            Status = "Absent";
                            DetailedStatusCode = "ACL";
                            StatusCode = "A(LOP)";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 1;
                        }
                        else
                        {
                            DetailedStatus = "Continuous Early Full Day Leave Deduction";
                            Status = "L(" + leavetype + ")ContinuousEarly";
                            DetailedStatusCode = "L_CL";
                            StatusCode = "L(" + leavetype + ")";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateAppearBy >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Daily late-by leave deduction, Half Day. If the same day also qualifies
                        // for a half-day early-by deduction, a second deduction is requested and
                        // the two halves combine into one outcome.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Mark Half Day Late By for LOP Leave";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PL";
                            StatusCode = "½P(LOP)";

                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            // The early condition repeats the early-by deduction test from the
                            // branches above. The combined outcome is set only when that test
                            // holds and the second deduction returns true.
                            // App_Global_IsMarkedAsLOP is read again after that second call.
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins &&
                                Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductEarlyByLeave &&
                                App_Category_LateEarlyRecurringType == "Daily Basis" &&
                                objAttendanceLogs.EarlyDepartureBy >= App_Category_DeductEarlyByLeaveEarlyFor &&
                                App_Category_DeductEarlyByLeaveDay == "Half Day")
                            {
                                if (DeductLeaveAsPerCategorySettings("EarlyByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                                {
                                    leavetype = objAttendanceLogs.LeaveType;
                                    if (App_Global_IsMarkedAsLOP == true)
                                    {
                                        // Both halves LOP give ½A+½A with 0 present and 1 absent.
                                        DetailedStatus = "Mark Half Day Late By and  Mark Half Day Early By";
                                        Status = "½Absent+½Absent";
                                        DetailedStatusCode = "½A+½A";
                                        StatusCode = "½A+½A";
                                        firstPresentAbsentVal = 0;
                                        secondAbsentDurationVal = 1;
                                    }
                                    else
                                    {
                                        // A late half under LOP with the early half on leave gives
                                        // 0 present and 0.5 absent.
                                        DetailedStatus = "Mark Half Day Late By and  Deduct Half Day leave Early By";
                                        Status = "½Absent+½L";
                                        DetailedStatusCode = "½A+½L";
                                        StatusCode = "½A+½L";
                                        firstPresentAbsentVal = 0;
                                        secondAbsentDurationVal = .5;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A late half covered by leave gives 0.5 present and 0 absent, unless
                            // an early half is also deducted below.
                            DetailedStatus = "Half Day Leave Dedution for Late By Mins";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PL";
                            StatusCode = "½P(L(" + leavetype + "))";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0;

                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyDepartureBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day")
                            {
                                if (DeductLeaveAsPerCategorySettings("EarlyByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                                {
                                    leavetype = objAttendanceLogs.LeaveType;
                                    if (App_Global_IsMarkedAsLOP == true)
                                    {
                                        // A late half on leave with the early half under LOP gives
                                        // 0 present and 0.5 absent.
                                        DetailedStatus = "Deduct Half Day leave Late By and  Mark Half Day Early By";
                                        Status = "½Leave+½Absent";
                                        DetailedStatusCode = "½L+½A";
                                        StatusCode = "½L+½A";
                                        firstPresentAbsentVal = 0;
                                        secondAbsentDurationVal = 0.5;
                                    }
                                    else
                                    {
                                        // Both halves on leave give 0 and 0, the two half leaves
                                        // making up the day.
                                        DetailedStatus = "Deduct Half Day leave Late By and  Deduct Half Day leave Early By";
                                        Status = "½Leave+½Leave";
                                        DetailedStatusCode = "½L+½L";
                                        StatusCode = "½L+½L";
                                        firstPresentAbsentVal = 0;
                                        secondAbsentDurationVal = 0;
                                    }

                                }
                            }
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductLateByLeave && objAttendanceLogs.LateAppearBy >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Daily Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                    {
                        // Daily late-by full-day deduction: LOP gives A(LOP) with 0 and 1;
                        // otherwise a full leave day.
                        leavetype = objAttendanceLogs.LeaveType;
                        if (App_Global_IsMarkedAsLOP == true)
                        {
                            DetailedStatus = "Full Day Late By for LOP Leave";
                            Status = "A";
                            DetailedStatusCode = "AL";
                            StatusCode = "A(LOP)";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 1;
                        }
                        else
                        {
                            DetailedStatus = "Full Day Leave Dedution for Late By Mins";
                            Status = "L";
                            DetailedStatusCode = "L_MIL";
                            StatusCode = "L(" + leavetype + ")";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 0;
                        }
                    }

                    else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                    {
                        // A single punch in S.E mode that matched none of the rules above counts
                        // as present.
                        DetailedStatus = "Present";
                        Status = "Present";
                        DetailedStatusCode = "P";
                        StatusCode = "P";
                        firstPresentAbsentVal = 1;
                        // On a plain, non-partial working day, a single punch at or after the
                        // shift's mark-half-day time cuts the day to ½P with 0.5 absent. Penalty
                        // 0.5 applies when the shift-time penalty flag is on. The punch clock time
                        // is joined to the processed date to form a full date-time before it is
                        // compared.
                        if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime && (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchInTime) >= App_Shift_MarkHalfDayTime))
                        {
                            DetailedStatus = "Half Present for come after MarkHalfDayTime";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PLD";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                    }
                    else
                    {


                        // Last group: late, early and shift-time rules. Daily early marking, with
                        // early minutes at or above the half-day early threshold, gives 0.5 and
                        // 0.5 and penalty 0.5 when enabled.
                        if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyDepartureBy >= App_Category_MarkHalfDay_EarlyGoing)
                        {
                            DetailedStatus = "Mark Half Day Early By";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PE";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsDailyEarlyByMinsInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                        else if (IsAlreadyContinuousLatePunished && !Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LateAppearBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && DeductLeaveAsPerCategorySettings("ContinuousLate", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // Recurring continuous-late leave deduction. Once
                            // IsAlreadyContinuousLatePunished is set, each further late day is
                            // deducted again. The size comes from DeductContiLateLeaveDay, and LOP
                            // charges the unpaid part as absence.
                            leavetype = objAttendanceLogs.LeaveType;

                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                // Under LOP, Half Day gives 0.5 and 0.5, Quarter Day gives 0.75
                                // and 0.25, and any other setting gives a full absent day.
                                if (App_Category_DeductContiLateLeaveDay == "Half Day")
                                {
                                    DetailedStatus = "Half Day Present for Continuous Late Recurring for LOP Leave";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P(LOP)";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                }

                                else if (App_Category_DeductContiLateLeaveDay == "Quarter Day")
                                {
                                    DetailedStatus = "Quarter Day Present for Continuous Late Recurring for LOP Leave";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P(LOP)";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                }
                                else
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Late Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A(LOP)";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                }


                            }
                            else if (App_Category_DeductContiLateLeaveDay == "Half Day")
                            {
                                // Under paid leave, Half Day gives 0.5 present, Quarter Day gives
                                // 0.75 present, and anything else a full leave day, all with 0
                                // absent.
                                DetailedStatus = "Half Day Leave Dedution for Continuous Late Recurring";
                                Status = "1/2Present";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P(L)";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                            else if (App_Category_DeductContiLateLeaveDay == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Leave Dedution for Continuous Late Recurring";
                                Status = "3/4Present";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P(L)";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0;
                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Continuous Late Recurring";
                                Status = "L";
                                DetailedStatusCode = "ADLConL";
                                StatusCode = "L";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }
                        }
                        else if (IsAlreadyContinuousLatePunished && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && ((objAttendanceLogs.LateAppearBy > 0) || (objAttendanceLogs.EarlyDepartureBy > 0)) && App_Category_IsContiLateByWithEarlyBy && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && DeductLeaveAsPerCategorySettings("ContinuousLate", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // The same recurring deduction when the late-with-early option lets
                            // either a late arrival or an early departure trigger it.
                            leavetype = objAttendanceLogs.LeaveType;
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                if (App_Category_DeductContiLateLeaveDay == "Half Day")
                                {
                                    DetailedStatus = "Half Day Present for Continuous Late Recurring for LOP Leave";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P(LOP)";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                }

                                else if (App_Category_DeductContiLateLeaveDay == "Quarter Day")
                                {
                                    DetailedStatus = "Quarter Day Present for Continuous Late Recurring for LOP Leave";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P(LOP)";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                }
                                else
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Late Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A(LOP)";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                }


                            }
                            else if (App_Category_DeductContiLateLeaveDay == "Half Day")
                            {
                                DetailedStatus = "Half Day Leave Dedution for Continuous Late Recurring";
                                Status = "1/2Present";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P(L)";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                            else if (App_Category_DeductContiLateLeaveDay == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Leave Dedution for Continuous Late Recurring";
                                Status = "3/4Present";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P(L)";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0;
                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Continuous Late Recurring";
                                Status = "L";
                                DetailedStatusCode = "ADLConL";
                                StatusCode = "L";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }
                        }
                        else if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateAppearBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark)
                        {
                            // Recurring continuous-late marking. A positive
                            // App_Category_RecurringLateAbsentValue overrides AbsentType and gives
                            // the absent part: 0.5 yields ½P, 0.25 yields ¾P with 0.25 absent, and
                            // 1 yields a full absence. A positive value other than these three
                            // matches none of them, so nothing is assigned for the day.
                            if (App_Category_RecurringLateAbsentValue > 0)
                            {
                                if (App_Category_RecurringLateAbsentValue == 0.5)
                                {
                                    DetailedStatus = "Half Day Present for Continuous Late Recurring";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                    if (App_Category_IsHalfPresentLRecInPenalty)
                                    {
                                        Penalty = .5;
                                    }
                                }
                                else if (App_Category_RecurringLateAbsentValue == 0.25)
                                {
                                    DetailedStatus = " Quarter Day Absent for Continuous Late Recurring";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                    if (App_Category_IsAbsentLRecInPenalty)
                                    {
                                        Penalty = .25;
                                    }
                                }
                                else if (App_Category_RecurringLateAbsentValue == 1)
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Late Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                    if (App_Category_IsAbsentLRecInPenalty)
                                    {
                                        Penalty = 1;
                                    }
                                }
                            }

                            else if (App_Category_AbsentType == "Half Day")
                            {
                                // Without a recurring value, App_Category_AbsentType decides: Half
                                // Day gives 0.5 and 0.5, Quarter Day gives 0.75 and 0.25, and
                                // anything else a full absence.
                                DetailedStatus = "Half Day Present for Continuous Late Recurring";
                                Status = "½P";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0.5;
                                if (App_Category_IsHalfPresentLRecInPenalty)
                                {
                                    Penalty = .5;
                                }
                            }
                            else if (App_Category_AbsentType == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Present for Continuous Late Recurring";
                                Status = "¾P";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0.25;
                                if (App_Category_IsHalfPresentLRecInPenalty)
                                {
                                    Penalty = .25;
                                }
                            }
                            else
                            {
                                DetailedStatus = "Full Day Absent for Continuous Late Recurring";
                                Status = "A";
                                DetailedStatusCode = "ACL";
                                StatusCode = "A";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 1;
                                if (App_Category_IsAbsentLRecInPenalty)
                                {
                                    Penalty = 1;
                                }
                            }
                        }
                        else if (IsAlreadyContinuousLatePunished && (objAttendanceLogs.LateAppearBy > 0 || objAttendanceLogs.EarlyDepartureBy > 0) && App_Category_IsContiLateByWithEarlyBy && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark)
                        {
                            // The same marking when late-with-early is on and the day has either
                            // late or early minutes.
                            if (App_Category_RecurringLateAbsentValue > 0)
                            {
                                if (App_Category_RecurringLateAbsentValue == 0.5)
                                {
                                    DetailedStatus = "Half Day Present for Continuous Late Recurring";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                    if (App_Category_IsHalfPresentLRecInPenalty)
                                    {
                                        Penalty = .5;
                                    }
                                }
                                else if (App_Category_RecurringLateAbsentValue == 0.25)
                                {
                                    DetailedStatus = " Quarter Day Absent for Continuous Late Recurring";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                    if (App_Category_IsAbsentLRecInPenalty)
                                    {
                                        Penalty = .25;
                                    }
                                }
                                else if (App_Category_RecurringLateAbsentValue == 1)
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Late Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                    if (App_Category_IsAbsentLRecInPenalty)
                                    {
                                        Penalty = 1;
                                    }
                                }
                            }

                            else if (App_Category_AbsentType == "Half Day")
                            {
                                DetailedStatus = "Half Day Present for Continuous Late Recurring";
                                Status = "½P";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0.5;
                                if (App_Category_IsHalfPresentLRecInPenalty)
                                {
                                    Penalty = .5;
                                }
                            }
                            else if (App_Category_AbsentType == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Present for Continuous Late Recurring";
                                Status = "¾P";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0.25;
                                if (App_Category_IsHalfPresentLRecInPenalty)
                                {
                                    Penalty = .25;
                                }
                            }
                            else
                            {
                                DetailedStatus = "Full Day Absent for Continuous Late Recurring";
                                Status = "A";
                                DetailedStatusCode = "ACL";
                                StatusCode = "A";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 1;
                                if (App_Category_IsAbsentLRecInPenalty)
                                {
                                    Penalty = 1;
                                }
                            }
                        }
                        else if (IsAlreadyContinuousEarlyPunished && !Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.EarlyDepartureBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && DeductLeaveAsPerCategorySettings("ContinuousEarly", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // Recurring continuous-early leave deduction mirrors the late one,
                            // using DeductContiEarlyLeaveDay. Here the early-recurring penalty
                            // flags also apply to the LOP outcomes.
                            leavetype = objAttendanceLogs.LeaveType;
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                                {
                                    DetailedStatus = "Half Day Present for Continuous Early Recurring for LOP Leave";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P(LOP)";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .5;
                                    }
                                }

                                else if (App_Category_DeductContiEarlyLeaveDay == "Quarter Day")
                                {
                                    DetailedStatus = "Quarter Day Present for Continuous Early Recurring for LOP Leave";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P(LOP)";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .25;
                                    }
                                }
                                else
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Early Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A(LOP)";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                    if (App_Category_IsAbsentERecInPenalty)
                                    {
                                        Penalty = 1;
                                    }
                                }


                            }
                            else if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                            {
                                // Under paid leave, Half Day gives 0.5 present, Quarter Day gives
                                // 0.75, and anything else a full leave day, all with 0 absent.
                                DetailedStatus = "Half Day Leave Dedution for Continuous Early Recurring";
                                Status = "½P";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P(½L(" + leavetype + ")";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                            else if (App_Category_DeductContiEarlyLeaveDay == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Leave Dedution for Continuous Early Recurring";
                                Status = "¾P";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P(¼L(" + leavetype + ")";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0;
                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Continuous Early Recurring";
                                Status = "L(" + leavetype + ")ContinuousEarly";
                                DetailedStatusCode = "ADLConL";
                                StatusCode = "L(" + leavetype + ")";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }

                        }
                        else if (IsAlreadyContinuousEarlyPunished && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && ((objAttendanceLogs.LateAppearBy > 0)||(objAttendanceLogs.EarlyDepartureBy > 0)) && App_Category_IsContiLateByWithEarlyBy && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && DeductLeaveAsPerCategorySettings("ContinuousEarly", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // The same deduction when late-with-early lets either kind of minutes
                            // trigger it.
                            leavetype = objAttendanceLogs.LeaveType;
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                                {
                                    DetailedStatus = "Half Day Present for Continuous Early Recurring for LOP Leave";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P(LOP)";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .5;
                                    }
                                }

                                else if (App_Category_DeductContiEarlyLeaveDay == "Quarter Day")
                                {
                                    DetailedStatus = "Quarter Day Present for Continuous Early Recurring for LOP Leave";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P(LOP)";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .25;
                                    }
                                }
                                else
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Early Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A(LOP)";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                    if (App_Category_IsAbsentERecInPenalty)
                                    {
                                        Penalty = 1;
                                    }
                                }


                            }
                            else if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                            {
                                DetailedStatus = "Half Day Leave Dedution for Continuous Early Recurring";
                                Status = "½P";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P(½L(" + leavetype + ")";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                            else if (App_Category_DeductContiEarlyLeaveDay == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Leave Dedution for Continuous Early Recurring";
                                Status = "¾P";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P(¼L(" + leavetype + ")";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0;
                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Continuous Early Recurring";
                                Status = "L(" + leavetype + ")ContinuousEarly";
                                DetailedStatusCode = "ADLConL";
                                StatusCode = "L(" + leavetype + ")";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }

                        }
                        else if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyDepartureBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly)
                        {
                            // Recurring continuous-early marking.
                            // App_Category_RecurringEarlyAbsentValue is matched against 0.5, 0.75
                            // and 1, and 0.75 selects the three-quarter-present outcome with 0.25
                            // absent. A positive value outside these three assigns nothing.
                            if (App_Category_RecurringEarlyAbsentValue > 0)
                            {
                                if (App_Category_RecurringEarlyAbsentValue == 0.5)
                                {
                                    DetailedStatus = "Half Day Present for Continuous Early Recurring";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .5;
                                    }
                                }
                                else if (App_Category_RecurringEarlyAbsentValue == 0.75)
                                {
                                    DetailedStatus = "Quarter Day Present for Continuous Early Recurring";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .25;
                                    }
                                }
                                else if (App_Category_RecurringEarlyAbsentValue == 1)
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Early Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                    if (App_Category_IsAbsentERecInPenalty)
                                    {
                                        Penalty = 1;
                                    }
                                }
                            }
                            else if (App_Category_AbsentTypeConEarly == "Half Day")
                            {
                                // Without a recurring value, App_Category_AbsentTypeConEarly
                                // decides, using the same three outcomes.
                                DetailedStatus = "Half Day Present for Continuous Early Recurring";
                                Status = "½P";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0.5;
                                if (App_Category_IsHalfPresentERecInPenalty)
                                {
                                    Penalty = .5;
                                }
                            }
                            else if (App_Category_AbsentTypeConEarly == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Present for Continuous Early Recurring";
                                Status = "¾P";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0.25;
                                if (App_Category_IsHalfPresentERecInPenalty)
                                {
                                    Penalty = .25;
                                }
                            }
                            else
                            {
                                DetailedStatus = "Full Day Absent for Continuous Early Recurring";
                                Status = "A";
                                DetailedStatusCode = "ACL";
                                StatusCode = "A";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 1;
                                if (App_Category_IsAbsentERecInPenalty)
                                {
                                    Penalty = 1;
                                }
                            }
                        }
                        else if (IsAlreadyContinuousEarlyPunished && (objAttendanceLogs.LateAppearBy > 0 || objAttendanceLogs.EarlyDepartureBy > 0) && App_Category_IsContiLateByWithEarlyBy && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly)
                        {
                            // The same marking when late-with-early is on and either kind of
                            // minutes is present.
                            if (App_Category_RecurringEarlyAbsentValue > 0)
                            {
                                if (App_Category_RecurringEarlyAbsentValue == 0.5)
                                {
                                    DetailedStatus = "Half Day Present for Continuous Early Recurring";
                                    Status = "½P";
                                    DetailedStatusCode = "½PCL";
                                    StatusCode = "½P";
                                    firstPresentAbsentVal = 0.5;
                                    secondAbsentDurationVal = 0.5;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .5;
                                    }
                                }
                                else if (App_Category_RecurringEarlyAbsentValue == 0.75)
                                {
                                    DetailedStatus = "Quarter Day Present for Continuous Early Recurring";
                                    Status = "¾P";
                                    DetailedStatusCode = "¾PCL";
                                    StatusCode = "¾P";
                                    firstPresentAbsentVal = 0.75;
                                    secondAbsentDurationVal = 0.25;
                                    if (App_Category_IsHalfPresentERecInPenalty)
                                    {
                                        Penalty = .25;
                                    }
                                }
                                else if (App_Category_RecurringEarlyAbsentValue == 1)
                                {
                                    DetailedStatus = "Full Day Absent for Continuous Early Recurring";
                                    Status = "A";
                                    DetailedStatusCode = "ACL";
                                    StatusCode = "A";
                                    firstPresentAbsentVal = 0;
                                    secondAbsentDurationVal = 1;
                                    if (App_Category_IsAbsentERecInPenalty)
                                    {
                                        Penalty = 1;
                                    }
                                }
                            }
                            else if (App_Category_AbsentTypeConEarly == "Half Day")
                            {
                                DetailedStatus = "Half Day Present for Continuous Early Recurring";
                                Status = "½P";
                                DetailedStatusCode = "½PCL";
                                StatusCode = "½P";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0.5;
                                if (App_Category_IsHalfPresentERecInPenalty)
                                {
                                    Penalty = .5;
                                }
                            }
                            else if (App_Category_AbsentTypeConEarly == "Quarter Day")
                            {
                                DetailedStatus = "Quarter Day Present for Continuous Early Recurring";
                                Status = "¾P";
                                DetailedStatusCode = "¾PCL";
                                StatusCode = "¾P";
                                firstPresentAbsentVal = 0.75;
                                secondAbsentDurationVal = 0.25;
                                if (App_Category_IsHalfPresentERecInPenalty)
                                {
                                    Penalty = .25;
                                }
                            }
                            else
                            {
                                DetailedStatus = "Full Day Absent for Continuous Early Recurring";
                                Status = "A";
                                DetailedStatusCode = "ACL";
                                StatusCode = "A";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 1;
                                if (App_Category_IsAbsentERecInPenalty)
                                {
                                    Penalty = 1;
                                }
                            }
                        }
                        else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_MarkHalfDay_LateByMins)
                        {
                            // Monthly late marking. Once the month's accumulated late minutes
                            // reach the half-day threshold, the day is ½P and the excess is
                            // carried forward. With 150 accumulated minutes and a 120 threshold,
                            // LateByAdjustment becomes 30 and LateByMonthMins drops to 30, the
                            // figure later readers of that field on this instance see.
                            objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_MarkHalfDay_LateByMins);
                            LateByMonthMins = Convert.ToInt32(LateByMonthMins - App_Category_MarkHalfDay_LateByMins);
                            DetailedStatus = "Mark Half Day Late By";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PL";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsDailyLateByMinsInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                        else if (App_Category_IsDeduct_Le_Ab_LateByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // Monthly late deduction, Half Day. LateByAdjustment is set to the
                            // excess over the deduction threshold, but LateByMonthMins itself is
                            // not reduced in this branch.
                            leavetype = objAttendanceLogs.LeaveType;
                            objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                DetailedStatus = "Mark Half Day Late By for LOP Leave";
                                Status = "1/2Present";
                                DetailedStatusCode = "½PL";
                                StatusCode = "½P(LOP)";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0.5;
                            }
                            else
                            {
                                DetailedStatus = "Half Day Leave Dedution for Late By Mins";
                                Status = "1/2Present";
                                DetailedStatusCode = "L_MIL";
                                StatusCode = "½P(½L(" + leavetype + ")";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                        }
                        else if (App_Category_IsDeduct_Le_Ab_LateByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductLateByLeave && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // Full Day monthly late deduction, with the same adjustment. LOP gives
                            // 0 and 1; otherwise a full leave day.
                            leavetype = objAttendanceLogs.LeaveType;
                            objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                DetailedStatus = "Full Day absent Late By for LOP Leave";
                                Status = "Absent";
                                DetailedStatusCode = "AL";
                                StatusCode = "A(LOP)";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 1;
                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Late By Mins";
                                Status = "L";
                                DetailedStatusCode = "L_MIL";
                                StatusCode = "L(" + leavetype + ")";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }

                        }
                        else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_MarkHalfDay_EarlyGoing)
                        {
                            // Monthly early marking. EarlyByAdjustment gets the excess over the
                            // half-day early threshold, while EarlyByMonthMins keeps its value.
                            objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_MarkHalfDay_EarlyGoing);
                            DetailedStatus = "Mark Half Day Early By";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PE";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsDailyEarlyByMinsInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                        else if (App_Category_IsDeduct_Le_Ab_EarlByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // Monthly early deduction, Half Day, setting EarlyByAdjustment to the
                            // excess over the deduction threshold.
                            leavetype = objAttendanceLogs.LeaveType;
                            objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                DetailedStatus = "Mark Half Day Early By for LOP Leave";
                                Status = "1/2Present";
                                DetailedStatusCode = "½PE";
                                StatusCode = "½P(LOP)";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0.5;
                            }
                            else
                            {
                                DetailedStatus = "Half Day Leave Dedution for Early By Mins";
                                Status = "1/2Present";
                                DetailedStatusCode = "E_MIL";
                                StatusCode = "½P(½L(" + leavetype + ")";
                                firstPresentAbsentVal = 0.5;
                                secondAbsentDurationVal = 0;
                            }
                        }
                        else if (App_Category_IsDeduct_Le_Ab_EarlByMins && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString(), CloudAccountName))
                        {
                            // Monthly early deduction, Full Day, with the same adjustment.
                            leavetype = objAttendanceLogs.LeaveType;
                            objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                            if (App_Global_IsMarkedAsLOP == true)
                            {

                                DetailedStatus = "Mark Absent Early By for LOP Leave";
                                Status = "Absent";
                                DetailedStatusCode = "AE";
                                StatusCode = "A(LOP)";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 1;

                            }
                            else
                            {
                                DetailedStatus = "Full Day Leave Dedution for Early By Mins";
                                Status = "L";
                                DetailedStatusCode = "E_MIL";
                                StatusCode = "L";
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                            }
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.InTimeDateTime) >= App_Shift_MarkHalfDayTime && App_Shift_IsMarkHalfEarlyBy && Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime) <= App_Shift_MarkHalfEarlyTime)
                        {
                            // Shift-time rules apply to a plain, non-partial working day without
                            // short leave. Arriving at or after the mark-half-day time and also
                            // leaving at or before the mark-half-early time makes the whole day
                            // absent, with penalty 1 when enabled. Both tests use the stored in
                            // and out date-times.
                            DetailedStatus = "Full Absent for come after MarkHalfDayTime and leave early before MarkHalfEarlyTime";
                            Status = "A";
                            DetailedStatusCode = "A";
                            StatusCode = "A";
                            firstPresentAbsentVal = 0;
                            secondAbsentDurationVal = 1;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = 1;
                            }
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchInTime.Replace("(SE)", "")) >= App_Shift_MarkThreeQuarterDayTime && App_Shift_MarkThreeQuarterDayTime.ToString("HH:mm") != "00:00")
                        {
                            // Arrival at or after the three-quarter time gives ¼P with 0.75
                            // absent. It needs no enabling flag, only a time other than 00:00.
                            // This later-arrival rule is tested before the half-day ones: with a
                            // half-day time of 11:00 and a three-quarter time of 13:00, an arrival
                            // at 13:30 lands here and one at 11:30 goes on. "(SE)" is stripped so
                            // the clock text parses.
                            DetailedStatus = "Quarter Present for come after MarkHalfDayTime";
                            Status = "1/4Present";
                            DetailedStatusCode = "3/4PLD";
                            StatusCode = "1/4P";
                            firstPresentAbsentVal = 0.25;
                            secondAbsentDurationVal = 0.75;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = .75;
                            }
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime && App_Shift_IsEndOnNextDay && Convert.ToDateTime(objAttendanceLogs.InTimeDateTime.Replace("(SE)", "")) >= App_Shift_MarkHalfDayTime && App_Shift_MarkHalfDayTime.ToString("HH:mm") != "00:00")
                        {
                            // Half-day arrival for a shift ending the next day. It compares the
                            // stored in date-time rather than the processed date plus clock time,
                            // so an arrival after midnight keeps its own calendar day.
                            DetailedStatus = "Half Present for come after MarkHalfDayTime";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PLD";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchInTime.Replace("(SE)", "")) >= App_Shift_MarkHalfDayTime && App_Shift_MarkHalfDayTime.ToString("HH:mm") != "00:00")
                        {
                            // Day-shift half-day arrival: at or after the mark-half-day time the
                            // day gets ½P with 0.5 and 0.5, and penalty 0.5 when enabled. A 00:00
                            // setting disables the rule.
                            DetailedStatus = "Half Present for come after MarkHalfDayTime";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PLD";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchInTime.Replace("(SE)", "")) >= App_Shift_MarkQuarterDayTime && App_Shift_MarkQuarterDayTime.ToString("HH:mm") != "00:00")
                        {
                            // Arrival at or after the quarter time, but before the half-day time
                            // when that rule is on, gives ¾P with 0.25 absent. With a quarter time
                            // of 10:00 and a half-day time of 11:00, an arrival at 10:30 lands
                            // here.
                            DetailedStatus = "Three Quarter Present for come after MarkHalfDayTime";
                            Status = "3/4Present";
                            DetailedStatusCode = "3/4PLD";
                            StatusCode = "3/4P";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0.25;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = .25;
                            }
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime && (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchInTime.Replace("(SE)", "")) >= App_Shift_MarkHalfDayTime) && (App_Shift_MarkThreeQuarterDayTime.ToString("HH:mm") != "00:00" && (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchInTime.Replace("(SE)", "")) < App_Shift_MarkThreeQuarterDayTime)))
                        {
                            DetailedStatus = "Half Present for come after MarkHalfDayTime";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PLD";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsShiftMarkAfterInPenalty)
                            {
                                Penalty = .5;
                            }
                        }

                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfEarlyBy && App_Shift_IsEndOnNextDay && objAttendanceLogs.WorkingHours > 0 && Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime.Replace("(SE)", "")) <= App_Shift_MarkHalfEarlyTime)
                        {
                            // Early leaving on a shift ending the next day: an out date-time at or
                            // before the mark-half-early time, with some hours worked, gives ½P.
                            // Penalty 0.5 applies when the leave-before penalty flag is on. This
                            // rule does not exclude short leave.
                            DetailedStatus = "Half Present for Leave Early  MarkHalfEarlyTime";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PLD";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsShiftMarkBeforeInPenalty)
                            {
                                Penalty = .5;
                            }
                        }

                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfEarlyBy && Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchOutTime.Replace("(SE)", "")) <= App_Shift_MarkHalfEarlyTime && (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date == Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime).Date))
                        {
                            // Day-shift early leaving joins the out clock time to the processed
                            // date. It applies only when the stored out date-time falls on that
                            // same date, so an out punch after midnight is not read as an early
                            // one.
                            DetailedStatus = "Half Present for Leave Early  MarkHalfEarlyTime";
                            Status = "1/2Present";
                            DetailedStatusCode = "½PLD";
                            StatusCode = "½P";
                            firstPresentAbsentVal = 0.5;
                            secondAbsentDurationVal = 0.5;
                            if (App_Category_IsShiftMarkBeforeInPenalty)
                            {
                                Penalty = .5;
                            }
                        }
                        else if ((Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true) && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfEarlyBy && objAttendanceLogs.WorkingHours > 0 && Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime.Replace("(SE)", "")) <= App_Shift_MarkHalfEarlyTime)
                        {
                            // On a leave or comp-off day, leaving at or before the mark-half-early
                            // time gives ½P with the label and 0.5 present, with absent left at 0.
                            DetailedStatus = "Half Present for Leave Early  MarkHalfEarlyTime on leave";
                            Status = "½P on leave" + leavetype;
                            DetailedStatusCode = "½P" + leavetype;
                            StatusCode = "½P" + leavetype;
                            firstPresentAbsentVal = .5;
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsThirdFourthEarlyBy && App_Shift_IsEndOnNextDay && Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime.Replace("(SE)", "")) <= App_Shift_MarkhirdFourthEarlyByDayTime)
                        {
                            // Leaving at or before the three-fourth early time gives 0.75 present
                            // and 0.25 absent. Next-day shifts compare the stored out date-time;
                            // the day-shift twin below uses the processed date plus the out clock
                            // time, on the same date only.
                            DetailedStatus = "Third Fourth Present For Leave After";
                            Status = "3/4P";
                            DetailedStatusCode = "3/4P";
                            StatusCode = "3/4P";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0.25;
                        }
                        else if (Convert.ToBoolean(objAttendanceLogs.IsOnShortLeave) == false && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsThirdFourthEarlyBy && (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate + " " + objAttendanceLogs.PunchOutTime.Replace("(SE)", "")) <= App_Shift_MarkhirdFourthEarlyByDayTime) && (Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date == Convert.ToDateTime(objAttendanceLogs.OutTimeDateTime).Date))
                        {
                            DetailedStatus = "Third Fourth Present For Leave After";
                            Status = "3/4P";
                            DetailedStatusCode = "3/4P";
                            StatusCode = "3/4P";
                            firstPresentAbsentVal = 0.75;
                            secondAbsentDurationVal = 0.25;
                        }
                        else
                        {
                            // When no rule matched, the day is Present with 1 present. If a leave
                            // label exists, it changes this below.
                            DetailedStatus = "Present";
                            Status = "Present";
                            DetailedStatusCode = "P";
                            StatusCode = "P";
                            firstPresentAbsentVal = 1;
                            if (leavetype.Trim() != "" && objAttendanceLogs.LeaveTypeId2 > 0)
                            {
                                // With two leave types the day is shown as leave, using the label
                                // without brackets as the code, such as "½A½B". Present is
                                // whatever hours remain beside the leaves when some hours were
                                // worked. 0.25+0.5 or 0.5+0.25 leaves 0.25 present, 0.25+0.25
                                // leaves 0.5, and 0.5+0.5 gives 0.
                                DetailedStatus = "On leave";
                                Status = "On leave";
                                DetailedStatusCode = leavetype.Replace("(", "").Replace(")", "");
                                StatusCode = leavetype.Replace("(", "").Replace(")", "");
                                firstPresentAbsentVal = 0;
                                secondAbsentDurationVal = 0;
                                if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25 && Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == .50 && objAttendanceLogs.WorkingHours > 0)
                                    firstPresentAbsentVal = .25;
                                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .50 && Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == .25 && objAttendanceLogs.WorkingHours > 0)
                                    firstPresentAbsentVal = .25;
                                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25 && Convert.ToDouble(objAttendanceLogs.LeaveStatus2) == .25 && objAttendanceLogs.WorkingHours > 0)
                                    firstPresentAbsentVal = .5;

                            }
                            else if (leavetype.Trim() != "")
                            {
                                // A single leave type with a non-empty label gives Present On
                                // leave plus the label, with 1 present.
                                DetailedStatus = "Present On leave" + leavetype;
                                Status = "Present On leave" + leavetype;
                                DetailedStatusCode = "P" + leavetype;
                                StatusCode = "P" + leavetype;
                                firstPresentAbsentVal = 1;
                            }
                        }
                    }

                }
                #endregion

            }

            // Suffix sandwich applied backwards. When today ends as plain absent and the
            // month-wise restriction is off, earlier days are walked from yesterday back to eight
            // days ago. "Plain absent" means a code of exactly A, so A(LOP) or ½A+½A do not
            // trigger it. Stored WO or HO days are rewritten as WOA or HOA, stopping at the first
            // other status. Present Friday, WO Saturday and Sunday, absent Monday: Sunday and
            // Saturday rewritten, Friday stops.
            if (App_Category_IsSuffixMarkWOAndHAbsent && StatusCode == "A" && !(App_Category_IsRestrictPrefixSuffixMonthWise))
            {
                // The walk starts at midnight of the day before the processed date.
                DateTime previousday = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Date.AddDays(-1);
                // Lower bound of the walk. With the loop's >= test it covers eight days in total.
                DateTime lastday = previousday.AddDays(-7);
                while (previousday >= lastday)
                {
                    // Only the stored status code is compared, exactly against WO and HO, so a day
                    // already marked WOA or HOA ends the walk.
                    string previousDayStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, previousday.ToString("yyyy-MM-dd"));
                    if (previousDayStatus == "WO")
                    {
                        // The stored off day gets the same texts and codes the suffix weekly-off
                        // branch above uses, with an absent value of "1".
                        UpdateAttendanceLogs(previousday.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1", CloudAccountName);
                    }
                    else if (previousDayStatus == "HO")
                    {
                        UpdateAttendanceLogs(previousday.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1", CloudAccountName);
                    }
                    else
                    {
                        break;
                    }
                    previousday = previousday.AddDays(-1);
                }
            }

            // Absent has not been set by this method yet at this point. It holds the value the
            // object arrived with, and the computed fraction is written further down.
            if (objAttendanceLogs.Absent == 1)
            {
                objAttendanceLogs.LateAppearBy = 0;
                objAttendanceLogs.EarlyDepartureBy = 0;
            }

            // With this exclusion on, late and early minutes are cleared on any weekly off or
            // holiday, so those days get no Late or Early suffix below.
            if (App_Category_ExcludeLateEarlyOnWOHO == true)
            {
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.LateAppearBy = 0;
                    objAttendanceLogs.EarlyDepartureBy = 0;
                }
            }
            // Unless absent-on-off-day marking for short duration is enabled, the "Absent on
            // Holiday" and "Absent On WeeklyOff" outcomes turn back into plain HO or WO. ToUpper
            // lets one test match both the "on" and "On" spellings set above.
            if (!(App_Category_IsMarkWOAHOAforLDur))
            {
                if ((Status.ToUpper() == "ABSENT ON WEEKLYOFF") || (Status.ToUpper() == "ABSENT ON HOLIDAY"))
                {
                    objAttendanceLogs.LateAppearBy = 0;
                    objAttendanceLogs.EarlyDepartureBy = 0;
                    // Working hours, overtime, present and absent are cleared on the object.
                    // Present and Absent are then overwritten below by the local fractions, which
                    // those holiday branches left at 0.
                    objAttendanceLogs.Absent = 0;
                    objAttendanceLogs.Present = 0;
                    objAttendanceLogs.WorkingHours = 0;
                    objAttendanceLogs.OverTime = 0;

                    if (objAttendanceLogs.WeeklyOff == 1)
                    {
                        DetailedStatus = "On WeeklyOff";
                        DetailedStatusCode = "WO";
                        Status = "On WeeklyOff";
                        StatusCode = "WO";
                    }
                    else if (objAttendanceLogs.Holiday == 1)
                    {
                        DetailedStatus = "On Holiday";
                        Status = "On Holiday";
                        DetailedStatusCode = "HO";
                        StatusCode = "HO";
                    }
                }
            }
            // Punch times are cut to HH:mm when seconds are not used. Both conversions share one
            // try, so when the in time cannot be parsed, such as the empty text left by an
            // outdoor-duty day, the out time is not converted either. Both keep their previous
            // text.
            if (App_Category_IsUseHHmmss == false)
            {
                try
                {
                    objAttendanceLogs.PunchInTime = Convert.ToDateTime(objAttendanceLogs.PunchInTime).ToString("HH:mm");
                    objAttendanceLogs.PunchOutTime = Convert.ToDateTime(objAttendanceLogs.PunchOutTime).ToString("HH:mm");
                }
                catch (Exception)
                {

                }
            }
            // The local results are copied onto the object here. Everything after this works on
            // the object's fields and may add suffixes or override them.
            objAttendanceLogs.Status = Status;
            objAttendanceLogs.DetailedStatus = DetailedStatus;
            objAttendanceLogs.StatusCode = StatusCode;
            objAttendanceLogs.DetailedStatusCode = DetailedStatusCode;
            objAttendanceLogs.Present = firstPresentAbsentVal;
            objAttendanceLogs.Absent = secondAbsentDurationVal;
            objAttendanceLogs.Penalty = Penalty;
            // Missed-punch flags start at 0 on every call and are set again only by the checks
            // below.
            objAttendanceLogs.MissedOutPunch = 0;
            objAttendanceLogs.MissedInPunch = 0;

            // With first-and-last or check-till-last-out on, an in punch without an out punch sets
            // MissedOutPunch and drops early-departure minutes. These tests compare against the
            // text "00:00", the HH:mm form of a midnight value.
            if (objAttendanceLogs.PunchInTime != "00:00" && (App_Category_IsConsiderFirstAndLastPunch == true || App_Category_IsCheckTillLastOut == true) && objAttendanceLogs.PunchOutTime == "00:00")
            {
                objAttendanceLogs.MissedOutPunch = 1;
                objAttendanceLogs.MissedInPunch = 0;
                objAttendanceLogs.EarlyDepartureBy = 0;
            }
            else if (objAttendanceLogs.PunchInTime == "00:00" && (App_Category_IsConsiderFirstAndLastPunch == true || App_Category_IsCheckTillLastOut == true) && objAttendanceLogs.PunchOutTime != "00:00")
            {
                // The mirror case: an out punch without an in punch sets MissedInPunch and drops
                // late minutes.
                objAttendanceLogs.MissedInPunch = 1;
                objAttendanceLogs.MissedOutPunch = 0;
                objAttendanceLogs.LateAppearBy = 0;
            }
            else if (App_Category_IsLateEarlyInStatus)
            {
                // Late and Early suffixes apply only when neither missed-punch case above matched
                // and the day has some presence. Half-present and three-quarter-present days keep
                // the plain text unless IsCalLateEarlyForHalfPresent is on.
                if ((objAttendanceLogs.Present > 0) && objAttendanceLogs.LateAppearBy > 0)
                {
                    if ((objAttendanceLogs.Present == 0.5 || objAttendanceLogs.Present == .75) && App_Category_IsCalLateEarlyForHalfPresent == false)
                    {
                        objAttendanceLogs.Status = Status;
                        objAttendanceLogs.StatusCode = StatusCode;
                    }
                    else
                    {
                        objAttendanceLogs.Status = Status + "(Late)";
                        objAttendanceLogs.StatusCode = StatusCode + "(Late)";
                    }
                }
                // Each suffix is built from the local Status, not from what was just written. A
                // day that is both late and early therefore ends as Present(Early), not
                // Present(Late)(Early).
                if ((objAttendanceLogs.Present > 0) && objAttendanceLogs.EarlyDepartureBy > 0)
                {
                    if ((objAttendanceLogs.Present == 0.5 || objAttendanceLogs.Present == .75) && App_Category_IsCalLateEarlyForHalfPresent == false)
                    {
                        objAttendanceLogs.Status = Status;
                        objAttendanceLogs.StatusCode = StatusCode;
                    }
                    else
                    {

                        objAttendanceLogs.Status = Status + "(Early)";
                        objAttendanceLogs.StatusCode = StatusCode + "(Early)";
                    }
                }
            }
            #region Missed In Punch
            // Optional scan of the punch record list for alternating in and out tags. Non-blank
            // comma-separated items must carry (in) at even positions and (out) at odd ones, and
            // the first mismatch sets the matching flag and stops the scan. Any exception is
            // swallowed, keeping whatever flags were set before it.
            try
            {
                if (App_Category_IsCheckMissPunchForAll)
                {
                    string reportPunchRecords = objAttendanceLogs.ReportPunchRecords;
                    int punchCount = 0;
                    if (!string.IsNullOrWhiteSpace(reportPunchRecords))
                    {
                        string[] PunchArray = reportPunchRecords.Split(',');
                        for (int i = 0; i < PunchArray.Length; i++)
                        {
                            string _PunchItem = PunchArray[i];
                            if (!string.IsNullOrWhiteSpace(_PunchItem))
                            {
                                // Blank items do not advance punchCount, so X(in),,Y(out) is still
                                // read as an in followed by an out.
                                if (punchCount % 2 == 0)
                                {
                                    if (_PunchItem.Contains("(in)") == false)
                                    {
                                        objAttendanceLogs.MissedInPunch = 1;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (_PunchItem.Contains("(out)") == false)
                                    {
                                        objAttendanceLogs.MissedOutPunch = 1;
                                        break;
                                    }
                                }
                                punchCount++;
                            }
                        }
                        // After a clean scan, an odd number of items means the last in has no out,
                        // so MissedOutPunch is set. Trailing commas are trimmed first so they add
                        // no empty item: X(in),Y(out),Z(in) counts 3 and sets the flag.
                        reportPunchRecords = reportPunchRecords.TrimEnd(',');
                        if (objAttendanceLogs.MissedInPunch == 0 && objAttendanceLogs.MissedOutPunch == 0 && (reportPunchRecords.Split(',').Length % 2) != 0)
                        {
                            //Odd Punch
                            objAttendanceLogs.MissedOutPunch = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            #endregion

            // Missed-punch suffixes are again built from the local Status, so they replace any
            // Late or Early suffix rather than adding to it. A missed in takes precedence over a
            // missed out, and days with 0 present get neither.
            if (App_Category_SetMissedPunchStatus)
            {
                if (objAttendanceLogs.MissedInPunch == 1 && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = Status + "(MissedIn)";
                    objAttendanceLogs.StatusCode = StatusCode + "(MissedIn)";
                }
                else if (objAttendanceLogs.MissedOutPunch == 1 && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = Status + "(Missedout)";
                    objAttendanceLogs.StatusCode = StatusCode + "(Missedout)";
                }
            }
            // When missed punches are not to count toward present or absent, any missed day
            // becomes MissedPunch with 0 present and 0 absent. This replaces the suffix just
            // added.
            if (!(App_Category_IsConMissPunchInPrAb) && App_Category_SetMissedPunchStatus)
            {
                if (objAttendanceLogs.MissedInPunch == 1)
                {
                    objAttendanceLogs.Status = "MissedPunch";
                    objAttendanceLogs.StatusCode = "MissedPunch";
                    objAttendanceLogs.Present = 0;
                    objAttendanceLogs.Absent = 0;
                }
                else if (objAttendanceLogs.MissedOutPunch == 1)
                {
                    objAttendanceLogs.Status = "MissedPunch";
                    objAttendanceLogs.StatusCode = "MissedPunch";
                    objAttendanceLogs.Present = 0;
                    objAttendanceLogs.Absent = 0;
                }
            }
            // Adds (ME) for days with presence whose punch records contain ")ME,". The trailing
            // comma is part of the match, so a marker on the last item counts only when the list
            // ends with a comma. MissedPunch days have 0 present and are skipped. Other suffixes
            // are replaced, since the text is rebuilt from the local Status.
            if ((App_Category_SetMEStatus) && objAttendanceLogs.ReportPunchRecords.Contains(")ME,") && objAttendanceLogs.Present > 0)
            {
                objAttendanceLogs.Status = Status + "(ME)";
                objAttendanceLogs.StatusCode = StatusCode + "(ME)";
            }

            // Final override: with the full-absent-as-present setting, any day whose Absent ended
            // as exactly 1 becomes plain Present with 1 present and 0 absent. Penalty, late and
            // early minutes and the missed flags keep their values.
            if (App_Category_IsMarkFullAInFullP && objAttendanceLogs.Absent == 1)
            {
                objAttendanceLogs.DetailedStatus = "Present";
                objAttendanceLogs.Status = "Present";
                objAttendanceLogs.DetailedStatusCode = "P";
                objAttendanceLogs.StatusCode = "P";
                objAttendanceLogs.Present = 1;
                objAttendanceLogs.Absent = 0;
            }

        }
    }
}
