/*
 * Holds one attendance policy category's configuration as a single mutable bag of properties with
 * no behaviour of its own. Switches are stored as int, most durations, minutes and day choices as
 * strings, and a few lists and a nested PrePostOption object sit alongside them. Nothing here
 * validates, parses or links values, so the meaning of each setting, and keeping paired string and
 * list forms in step, rests with the code that fills and reads it. A new instance holds 0 in every
 * int and double, and null in every string, list and PrePostOption.
 */
namespace eTimeMate_Library.ClassObj
{
    using System.Collections.Generic;

    /// <summary>
    /// The switch-style members named Is... are int rather than bool, so they can carry values
    /// other than 0 and 1. This class does not restrict them to any range.
    /// </summary>
    public class AttSettings
    {
        /// <summary>
        /// CategoryId is an int that reads 0 until it is set, so this class alone cannot tell an
        /// unassigned category from one whose id is 0. CategoryName and CategorySName are separate
        /// strings with nothing tying them together.
        /// </summary>
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CategorySName { get; set; }
        /// <summary>
        /// OverTimeFormula, TotalDurationFormula and WorkDurationFormula are free text, and this
        /// class neither parses nor checks them.
        /// </summary>
        public string OverTimeFormula { get; set; }
        /// <summary>
        /// MinOverTime and MaximumOvertime are strings, while IsMaximumOverTime is an int switch.
        /// The limit string stays stored whatever the switch holds, so readers must consult the
        /// switch before using the limit.
        /// </summary>
        public string MinOverTime { get; set; }
        public int IsMaximumOverTime { get; set; }
        public string MaximumOvertime { get; set; }
        public int IsCalculateDayFirstLastPunch { get; set; }
        /// <summary>
        /// ApplicableGraceLateBy and ApplicableGraceEarlyBy are strings, so a grace value must be
        /// converted by the reader before any arithmetic.
        /// </summary>
        public string ApplicableGraceLateBy { get; set; }
        public string ApplicableGraceEarlyBy { get; set; }
        public int IsDiscardLastInPunch { get; set; }
        /// <summary>
        /// WO1 and WO2 are each a pair of an int switch and a string day value. WO2 also has
        /// WO2Days and the five WO2Days_1 to WO2Days_5 strings, and all of these are independent
        /// properties.
        /// </summary>
        public int IsWO1 { get; set; }
        public string WO1Day { get; set; }
        public int IsWO2 { get; set; }
        public string WO2Day { get; set; }
        public string WO2Days { get; set; }
        /// <summary>
        /// The Is_ComplainceFree... members follow the same switch-plus-day-string layout as WO1
        /// and WO2, with their own values. Changing one group does not affect the other.
        /// </summary>
        public int Is_ComplainceFreeWO1 { get; set; }
        public string WO_ComplainceFree1Day { get; set; }
        public int Is_ComplainceFreeWO2 { get; set; }
        public string WO_ComplainceFree2Day { get; set; }
        public string WO_ComplainceFree2Days { get; set; }
        public int IsEarlyComingPunchApplicable { get; set; }
        public int IsLateGoingPunchApplicable { get; set; }
        public int IsDeductBreakHourFromD { get; set; }
        public int IsRoundOTtoNearestHour { get; set; }
        public int IsConMissPunchInPrAb { get; set; }
        public int IsCheckMissPunchForAll { get; set; }
        public int IsSetMissedPunchStatus { get; set; }
        public int IsSetMEStatus { get; set; }
        public int IsCheckTillLastOut { get; set; }
        public int IsOnOutDoorDutyFourPunchAttCal { get; set; }
        public int MaxComplianceFreeOT { get; set; }
        /// <summary>
        /// Less-duration rules come as pairs of a switch and a minutes string, for example
        /// IsCHalfForLessD with CHalfForLessDMins. The minutes are text, so a threshold of 240
        /// arrives as "240" and must be converted by the reader.
        /// </summary>
        public int IsCHalfForLessD { get; set; }
        public int IsCaleQuarterLessDuration { get; set; }
        public string CalQuarterForLessDurMins { get; set; }
        public int IsClockInClockOutAutoApproved { get; set; }
        public int IsSyncThirdPartyAPI { get; set; }
        public int IsCalThreeFourForLessDuration { get; set; }
        public string CalThreeFourLessDurationMins { get; set; }
        public string CHalfForLessDMins { get; set; }
        public int IsCAbsentDisLessThan { get; set; }
        public string CAbsentDisLessThanMins { get; set; }
        /// <summary>
        /// These _P members repeat the four less-duration settings above with values of their own.
        /// Setting ISCHALFFORLESSD_P does not change IsCHalfForLessD, or the reverse. Property
        /// names are case-sensitive, so callers must use this all-caps spelling exactly.
        /// </summary>
        public int ISCHALFFORLESSD_P { get; set; }
        public string CHalfForLessDMins_P { get; set; }
        public int IsCAbsentDisLessThan_P { get; set; }
        public string CAbsentDisLessThanMins_P { get; set; }
        public int IsPrefixMarkWOAndHAbsent { get; set; }
        public int IsSuffixMarkWOAndHAbsent { get; set; }
        public int IsBothMarkWOAndHAbsent { get; set; }
        public int IsWOP_HOPApprovalRequired { get; set; }
        public int IsConLeaveInSandwitch { get; set; }
        public int IsConIntrPunchInBreak { get; set; }
        public int IsMark { get; set; }
        public string AbsentType { get; set; }
        public string ForSinglePunch { get; set; }
        public string LateDay { get; set; }
        /// <summary>
        /// Half-day marking for late arrival and early going each pair a switch with a string
        /// threshold. Here MarkHalfDay_EarlyGoing is the threshold string, and
        /// IsMarkHalfDay_EarlyGoing is the switch.
        /// </summary>
        public int IsMarkHalfDay_LateBy { get; set; }
        public string MarkHalfDay_LateByMins { get; set; }
        public int IsMarkHalfDay_EarlyGoing { get; set; }
        public string MarkHalfDay_EarlyGoing { get; set; }
        public string RecurringLateAbsentValue { get; set; }
        public string RecurringEarlyAbsentValue { get; set; }
        public int ConsiderWP_HPInOT { get; set; }
        public string TotalDurationFormula { get; set; }
        public string WorkDurationFormula { get; set; }
        public int IsCalculateHalfCompOff { get; set; }
        public int IsRoundFigureSalaryHeadAmount { get; set; }
        public int IsRoundFigureAmount_Earned { get; set; }
        public int IsOTApprovalRequired { get; set; }
        /// <summary>
        /// The comp-off minute thresholds, here and in CalHalfCompOffNormalOTMins and
        /// CalNoCompOffNormalOTMins, are strings. Each is independent of the int switch that sits
        /// beside it.
        /// </summary>
        public string CalculateHalfCompOffMins { get; set; }
        public int IsCalculateNoCompOff { get; set; }
        public string CalculateNoCompOffMins { get; set; }
        /// <summary>
        /// The leave-deduction groups share one shape: a switch, a day string, three int leave-type
        /// slots Type1 to Type3, and for late and early an int LateFor or EarlyFor value. Slots
        /// that are not assigned stay at 0.
        /// </summary>
        public int IsDeductCon_Le_Ab_LateByDays { get; set; }
        public int IsDeductContiLateLeave { get; set; }
        public string DeductContiLateLeaveDay { get; set; }
        public int DeductContiLateLeaveType1 { get; set; }
        public int DeductContiLateLeaveType2 { get; set; }
        public int DeductContiLateLeaveType3 { get; set; }
        public int DeductContiLateLeaveLateFor { get; set; }
        public string LateEarlyRecurringType { get; set; }
        public int IsPerformSameConsecutiveLate { get; set; }
        public int IsPerformSameConsecutiveLateInMins { get; set; }
        public int IsPerformSameConsecutiveEarlyInMins { get; set; }
        public int IsDeduct_Le_Ab_LateByMins { get; set; }
        public int IsDeductLateByLeave { get; set; }
        public int IsDeductLeaveWhenSinglePunch { get; set; }       
        public int IsDeductLeaveWhenLessDurarion { get; set; }
        public int DeductLessDurationLeaveType1 { get; set; }
        public int DeductLessDurationLeaveType2 { get; set; }
        public int DeductLessDurationLeaveType3 { get; set; }
        public int IsDeductLeaveForZeroDuration { get; set; }        
        public string DeductSinglePunchLeaveDay { get; set; }
        public int DeductSinglePunchLeaveType1 { get; set; }
        public int DeductSinglePunchLeaveType2 { get; set; }
        public int DeductSinglePunchLeaveType3 { get; set; }
        public string DeductLateByLeaveDay { get; set; }
        public int DeductLateByLeaveType1 { get; set; }
        public int DeductLateByLeaveType2 { get; set; }
        public int DeductLateByLeaveType3 { get; set; }
        public int DeductLateByLeaveLateFor { get; set; }
        public int IsCalLateEarlyForAbsent { get; set; }
        public int IsCalLateEarlyForHalfPresent { get; set; }
        public int IsMarkLateEarlyOnWo { get; set; }
        public int IsMarkWOPHOP { get; set; }
        public int IsDeduct_Le_Ab_EarlByMins { get; set; }
        public int IsDeductEarlyByLeave { get; set; }
        public string DeductEarlyByLeaveDay { get; set; }
        public int DeductEarlyByLeaveType1 { get; set; }
        public int DeductEarlyByLeaveType2 { get; set; }
        public int DeductEarlyByLeaveType3 { get; set; }
        public int DeductEarlyByLeaveEarlyFor { get; set; }
        /// <summary>
        /// AdjustLateComWithEarlyDays holds only the day count. Whether the adjustment applies is
        /// held separately in IsAdjustLateComWithEarly.
        /// </summary>
        public int IsAdjustLateComWithEarly { get; set; }
        public int AdjustLateComWithEarlyDays { get; set; }
        /// <summary>
        /// FlexiShiftId and ShiftId are plain ints. Because 0 is also the value of an unassigned
        /// property, this class cannot distinguish an unset shift from a real id of 0.
        /// </summary>
        public int FlexiShiftId { get; set; }
        public int IsContiLateByWithEarlyBy { get; set; }
        public int IsDSameDayForCLate { get; set; }
        public int IsDeductCon_Le_Ab_EarlyByDays { get; set; }
        public int IsMarkConEarly { get; set; }
        public string AbsentTypeConEarly { get; set; }
        public int ConEarlyDay { get; set; }
        public int IsPerformSameConsecutiveEarly { get; set; }
        public int IsDeductContiEarlyLeave { get; set; }
        public string DeductContiEarlyLeaveDay { get; set; }
        public int DeductContiEarlyLeaveType1 { get; set; }
        public int DeductContiEarlyLeaveType2 { get; set; }
        public int DeductContiEarlyLeaveType3 { get; set; }
        public int DeductContiEarlyLeaveEarlyFor { get; set; }
        public int IsDeductBreakDuInOTWOHP { get; set; }
        public int IsMarkWOAHOAforLDur { get; set; }
        public int IsUseHHmmss { get; set; }
        public int IsMarkFullAInFullP { get; set; }
        public int IsLateEarlyInStatus { get; set; }
        /// <summary>
        /// ApplicableLeaves, ApplicableLeavesforEncash and ApplicableODType each have a
        /// List&lt;string&gt; counterpart at the end of the class. They are independent properties,
        /// so a caller that updates one form must update the other itself.
        /// </summary>
        public string ApplicableLeaves { get; set; }
        public string ApplicableLeavesforEncash { get; set; }
        public string ApplicableODType { get; set; }
        public int IsCalHalfCompOffNormalOT { get; set; }
        public int IsCalNoCompOffNormalOT { get; set; }
        public string CalHalfCompOffNormalOTMins { get; set; }
        public string CalNoCompOffNormalOTMins { get; set; }
        public int IsAutoGrantCompOff { get; set; }
        public int ShiftId { get; set; }
        public string MinAllowedOutDuration { get; set; }
        /// <summary>
        /// The ...InPenalty switches are independent ints, one per source. Nothing in this class
        /// combines them or requires any of them to be set.
        /// </summary>
        public int IsDailyLateByMinsInPenalty { get; set; }
        public int IsDailyEarlyByMinsInPenalty { get; set; }
        public int IsContiLateInPenalty { get; set; }
        public int IsContiEarlyInPenalty { get; set; }
        public int IsShiftMarkAfterInPenalty { get; set; }
        public int IsShiftMarkBeforeInPenalty { get; set; }
        public int IsHalfPresentLessDInPenalty { get; set; }
        public int IsHalfPresentLRecInPenalty { get; set; }
        public int IsAbsentLRecInPenalty { get; set; }
        public int IsHalfPresentERecInPenalty { get; set; }
        public int IsAbsentERecInPenalty { get; set; }
        public int IsAbsentLessDInPenalty { get; set; }
        public int IsConPenaltyDaysInPayDays { get; set; }
        public int KeepTotMonHrsToMaxMonHrs { get; set; }
        public int IsConsiderWOHODuration { get; set; }
        /// <summary>
        /// DailyHrsDuration and ShortLeaveDuration are the only double members, and each reads 0.0
        /// until assigned.
        /// </summary>
        public double DailyHrsDuration { get; set; }
        /// <summary>
        /// RoundOffToNearest is a string even though it sits beside int rounding switches, so the
        /// reader must parse it before rounding with it.
        /// </summary>
        public string RoundOffToNearest { get; set; }
        public int IsRoundDownOTtoNearestHour { get; set; }
        public double ShortLeaveDuration { get; set; }
        /// <summary>
        /// LapseCompOffDays, LapseCompOffDays_WeekOff and LapseCompOffDays_Holiday are separate
        /// ints. Each defaults to 0 when not set.
        /// </summary>
        public int LapseCompOffDays { get; set; }
        public int LapseCompOffDays_WeekOff { get; set; }
        public int LapseCompOffDays_Holiday { get; set; }
        public int CheckInCheckOutRadius { get; set; }
        public int DiffBetweenCheckInCheckOut { get; set; }
        /// <summary>
        /// The SalesForce template id and the MinVisitForHalf_SalesForce and
        /// MinVisitForFull_SalesForce thresholds are independent ints. This class does not require
        /// the half threshold to be below the full one.
        /// </summary>
        public int SalesForceVisitTemplateId { get; set; }
        public int MinVisitForHalf_SalesForce { get; set; }
        public int MinVisitForFull_SalesForce { get; set; }
        /// <summary>
        /// These five numbered strings, and the five CompFree_WO2Days strings after them, are null
        /// when unset rather than empty. Readers should test for null before comparing or splitting
        /// them.
        /// </summary>
        public string WO2Days_1 { get; set; }
        public string WO2Days_2 { get; set; }
        public string WO2Days_3 { get; set; }
        public string WO2Days_4 { get; set; }
        public string WO2Days_5 { get; set; }
        public string CompFree_WO2Days_1 { get; set; }
        public string CompFree_WO2Days_2 { get; set; }
        public string CompFree_WO2Days_3 { get; set; }
        public string CompFree_WO2Days_4 { get; set; }
        public string CompFree_WO2Days_5 { get; set; }
        /// <summary>
        /// The absent-deduction group keeps its type and For values as strings and its three slots
        /// as ints. Its members use the spelling Duduction, which callers must match.
        /// </summary>
        public int IsDeductLeaveWhenAbsent { get; set; }
        public string AbsentLeaveDuductionType { get; set; }
        public int AbsentLeaveDuduction1 { get; set; }
        public int AbsentLeaveDuduction2 { get; set; }
        public int AbsentLeaveDuduction3 { get; set; }
        public string AbsentLeaveDuductionFor { get; set; }
        public int ExcludeLateEarlyOnWOHO { get; set; }
        public int MonthlyGraceTime { get; set; }
        public int IsWeeklyOff_HO_MaxOT { get; set; }
        public int Weekly_HO_OffMaxOT { get; set; }
        /// <summary>
        /// The ...WithIn_Days, ...ApprovedWithIn and Max... limits are ints that default to 0.
        /// Whether 0 means no limit or zero days is decided by the code that reads them.
        /// </summary>
        public int OTAppliedWithIn_Days { get; set; }
        public int PreLeaveAppliedWithIn_Days { get; set; }
        public int PostLeaveAppliedWithIn_Days { get; set; }
        public int PostAttRegularizeAppliedWithIn_Days { get; set; }
        public int PostOutDoorAppliedWithIn_Days { get; set; }
        public int MaxAloweAttRegularizeInMonth_Days { get; set; }
        public int ODLimitMaxMinsInMonth { get; set; }
        public int PersonalODMaxLimitInMonthMins { get; set; }
        public int PersonalODMaxInstanceInMonth { get; set; }
        public int ManagerLeaveApprovedWithIn { get; set; }
        public int ManagerOutDoorApprovedWithIn { get; set; }
        public int ManagerAttRegApprovedWithIn { get; set; }
        public int ODLimitMaxInstanceInMonth { get; set; }
        public int PreCompOffAppliedWithIn_Days { get; set; }
        public int PostCompOffAppliedWithIn_Days { get; set; }
        /// <summary>
        /// The location, device, selfie, geofence and Wi-Fi switches are separate ints. Nothing
        /// here enforces any combination of them.
        /// </summary>
        public int IsRejectBlankLocation { get; set; }
        public int IsValidateIMEI { get; set; }
        public int IsValidateGeoFencing { get; set; }
        public int IsRejectBlankSelfie { get; set; }
        public int IsAutoRejectLeave { get; set; }
        public int IsClockInOutRemarksApplicable { get; set; }
        public int IsAllowOutSideGeofencePunch { get; set; }
        public int IsValidateWifiMobilePunch { get; set; }
        /// <summary>
        /// WifiMacAddress and WifiName are stored exactly as given, with no format check in this
        /// class.
        /// </summary>
        public string WifiMacAddress { get; set; }
        public string WifiName { get; set; }
        public int AllowAdhocVisit_SalesForce { get; set; }
        public int AllowAddCustomer_SalesForce { get; set; }
        public int IsCustomerAutoApproval { get; set; }
        public int IsvisitsAutoApproval { get; set; }
        /// <summary>
        /// The three lists are never created by this class, so each is null until assigned. Code
        /// that adds items must create the list first.
        /// </summary>
        public List<string> ApplicableLeavesforEncashList { get; set; }
        public List<string> ApplicableLeavesTypeList { get; set; }
        public List<string> ApplicableODTypeList { get; set; }
        /// <summary>
        /// Pre Post Option Values for Leave.
        /// </summary>
        public PrePostOption PrePostLeaveValue { get; set; }
        /// <summary>
        /// Pre Post Option Values for Compoff.
        /// </summary>
        public PrePostOption PrePostCompoffValue { get; set; }
        /// <summary>
        /// Keeps count of Employees assigned with the Policy.
        /// </summary>
        public int TotalAssignedEmployeeCount { get; set; }
        /// <summary>
        /// Nested holder for PrePostLeaveValue and PrePostCompoffValue. Both of those start null,
        /// so a PrePostOption must be created and assigned before SelectedOption or Days can be set
        /// through them.
        /// </summary>
        public class PrePostOption
        {
            /// <summary>
            /// Selected Pre Post option.
            /// </summary>
            public string SelectedOption { get; set; }
            /// <summary>
            /// Day in Pre Post option.
            /// </summary>
            public int Days { get; set; }
        }
    }
}
