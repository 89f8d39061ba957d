/*
 * Declares the instance state of a partial attendance-calculation class that derives from
 * DatabaseGlobal and implements IDisposable. The fields fall into layers: Master_ tables and
 * dictionaries keyed by int or string ids, Employee_ tables and row lists, App_Shift_,
 * App_Category_ and App_MasterSettings_ scalars for the settings in force, and a few counters and
 * flags. Every member of the class shares these fields, so a method can read values another method
 * left behind. None is initialised here, so references start as null, bools as false, numbers as
 * zero and DateTime fields as DateTime.MinValue until assigned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Not readonly, so it can be reassigned after construction, and it stays null until
        /// something assigns it.
        /// </summary>
        private LoggingDAL objLoggingManagement;
        /// <summary>
        /// Readonly, so it can be set only in a field initializer or a constructor and keeps the
        /// same reference for the object's whole life.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// Also readonly, so the session user reference is fixed once the constructor finishes.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;

        #region Master Datatable
        /// <summary>
        /// Public fields, so code outside the class can read or replace any of these tables at any
        /// time; each is null until assigned, so a reader must run after the table is filled.
        /// </summary>
        public DataTable Master_CategoryDetails;
        public DataTable Master_ShiftRosterDetails;
        public DataTable Master_DeviceDetails;
        public DataTable Master_LeaveTypeDetails;
        public DataTable Master_DeviceLogsDetails;
        public DataTable Master_AttendanceLogsDetails;
        public DataTable Master_AttendanceLogsDetailsForContinuousLate;
        public DataTable Master_EmployeeDetails;
        public DataTable Master_DepartmentShiftDetails;
        public DataTable Master_HolidayDetails;
        public DataTable Master_MasterSettingsDetails;
        public DataTable Master_ShiftDetails;
        /// <summary>
        /// Typed as a DataRow array rather than a DataTable, so it holds selected rows that still
        /// belong to their source table; null and an empty array are distinct states here.
        /// </summary>
        public DataRow[] Master_StaticShiftDetails;
        public DataTable Master_FlexibleShiftDetails;
        public DataTable Master_ShiftGroupDetails;
        public DataTable Master_ShiftRotationMasterShiftDetails;
        public DataTable Master_DailyLOPSettings;
        public DataTable Master_EmployeeShift;
        public DataTable Master_EmployeeSpecialDetails;
        public DataTable Master_EmployeeSpecialDetailsOnWeekOffHoliday;
        public DataTable Master_EmployeeLeaveDetails;
        public DataTable Master_EmployeeCompOffRequest;
        public DataTable Master_EmployeeCompOffAutoGrant;
        public DataTable Master_EmployeeOverrideAttendance;
        #endregion

        #region Master Dictionary
        /// <summary>
        /// Array-valued dictionaries let one int key map to many rows; the indexer throws
        /// KeyNotFoundException for a missing key, TryGetValue returns false instead, and Add
        /// throws ArgumentException on a duplicate key.
        /// </summary>
        public Dictionary<int, DataRow[]> Master_DictionaryDepartmentShiftDetails;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeSpecialDetails;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeSpecialDetailsWeekOffHoliday;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeOverrideAttendance;
        /// <summary>
        /// The only master dictionary keyed by string, so lookups must build the key in exactly the
        /// same form; the default string comparer is case-sensitive and ordinal.
        /// </summary>
        public Dictionary<string, DataRow[]> Master_DictionaryDeviceLogsDetails;
        /// <summary>
        /// Maps each key to a single DataRow rather than an array, so a second row for the same key
        /// cannot be added with Add and would have to overwrite the first through the indexer.
        /// </summary>
        public Dictionary<int, DataRow> Master_DictionaryEmployeeDetails;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeShift;
        /// <summary>
        /// Single-row map like the employee one, so each key holds at most one row.
        /// </summary>
        public Dictionary<int, DataRow> Master_DictionaryDeviceDetails;
        public Dictionary<int, DataRow> Master_DictionaryLeaveTypeDetails;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeLeaveDetails;
        /// <summary>
        /// Two array-valued maps over attendance logs: one built from the general log table and one
        /// from the continuous-late table.
        /// </summary>
        public Dictionary<int, DataRow[]> Master_DictionaryAttendanceLogsDetails;
        public Dictionary<int, DataRow[]> Master_DictionaryAttendanceLogsDetailsForContinuousLate;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeCompOffRequest;
        public Dictionary<int, DataRow[]> Master_DictionaryEmployeeCompOffAutoGrant;
        #endregion

        /// <summary>
        /// Public and null until assigned.
        /// </summary>
        public DataTable objCustomizeStatusCodeDataTable;

        #region Employee Datatable
        /// <summary>
        /// Lists grow as rows are added and keep insertion order; they hold references to rows
        /// owned by other tables, so editing a row here changes it in its source table too.
        /// </summary>
        public List<DataRow> Employee_EmployeeSpecialDetails;
        public List<DataRow> Employee_EmployeeSpecialDetailsWeekOffHoliday;
        public List<DataRow> Employee_EmployeeOverrideAttendance;

        public List<DataRow> Employee_DeviceLogsDetails;
        /// <summary>
        /// Unlike the three lists above, these per-employee sets are whole DataTables, so they
        /// carry their own schema and can be filtered with Select or wrapped in a DataView.
        /// </summary>
        public DataTable Employee_DepartmentShiftDetails;
        /// <summary>
        /// Prefixed Local_ rather than Employee_ and typed as a DataTable, while the employee
        /// device logs above are a List of rows.
        /// </summary>
        public DataTable Local_DeviceLogsDetails;
        public DataTable Employee_EmployeeShift;
        public DataTable Employee_EmployeeLeaveDetails;
        public DataTable Employee_AttendanceLogsDetails;
        public DataTable Employee_AttendanceLogsDetailsForContinuousLate;
        public DataTable Employee_HolidayDetails;
        public DataTable Employee_EmployeeCompOffRequest;
        public DataTable Employee_EmployeeCompOffAutoGrant;
        /// <summary>
        /// Both hold a single row reference; assigning a field only moves the reference, while
        /// setting a column changes the row inside its owning table.
        /// </summary>
        public DataRow objCurrentDateAttendanceLogRow;
        public DataRow objPreviousDateAttendanceLogRow;
        /// <summary>
        /// A DataView applies RowFilter and Sort over its table without copying rows and reflects
        /// later changes to that table; with no modifier this field is private.
        /// </summary>
        DataView objAttCalculationPunchDataView;
        DataTable objAttCalculationPunchForFlexishift; // Flexishift Employee Punch for next day variable
        #endregion

        #region App_Shift
        /// <summary>
        /// Flags the shift values below as taken from an auto shift; starts false.
        /// </summary>
        private bool IsShiftCalculatedFromAutoShift;
        /// <summary>
        /// DateTime fields carry a date as well as a time, so an end on the following day can be
        /// stored as a later date than the begin; unset values read as DateTime.MinValue.
        /// </summary>
        private DateTime App_Shift_BeginTime;
        private DateTime App_Shift_EndTime;
        private DateTime App_Shift_BeginTimeHalfDayLeave;
        private DateTime App_Shift_EndTimeHalfDayLeave;
        /// <summary>
        /// Each break is enabled by its own bool and bounded by its own begin and end pair, so a
        /// break's times are only meaningful when its flag is true.
        /// </summary>
        private bool App_Shift_Break1;
        private DateTime App_Shift_Break1BeginTime;
        private DateTime App_Shift_Break1EndTime;
        private bool App_Shift_Break2;
        private DateTime App_Shift_Break2BeginTime;
        private DateTime App_Shift_Break2EndTime;
        /// <summary>
        /// Duration and window values are plain ints starting at zero, so a zero here cannot be
        /// told apart from a value that was never set.
        /// </summary>
        private int App_Shift_ShiftDuration;
        private int App_Shift_Break1Duration;
        private int App_Shift_FlexiShiftBreakDuration;
        /// <summary>
        /// Works with the next field: the flag tells whether the flexi shift ends on the next day,
        /// and the DateTime holds that end.
        /// </summary>
        private bool App_Shift_IsFlexiShiftEndNextDay;
        private DateTime App_Shift_FlexiShiftNextDayEndTime;
        private int App_Shift_Break2Duration;
        private int App_Shift_PunchBeginDuration;
        private int App_Shift_PunchEndDuration;
        /// <summary>
        /// Each IsPunch flag pairs with the matching PunchBeginDuration or PunchEndDuration int
        /// above.
        /// </summary>
        private bool App_Shift_IsPunchBeginDuration;
        private bool App_Shift_IsPunchEndDuration;
        /// <summary>
        /// Pairs the grace flag with the GraceTime int below; with the flag false the int keeps its
        /// last value or zero.
        /// </summary>
        private bool App_Shift_IsGraceTimeApplicable;
        private int App_Shift_GraceTime;
        private bool App_Shift_IsPartialDay;
        private bool App_IsCompianceFreeLoginAvailable;
        private bool App_Shift_IsPartialDayApplicable;
        private bool App_Shift_IsPartialDay2Applicable;
        private bool App_Shift_IsMarkHalfDayTime;
        private bool App_Shift_IsMarkHalfEarlyBy;
        private bool App_Shift_IsThirdFourthEarlyBy;
        private DateTime App_Shift_MarkhirdFourthEarlyByDayTime;
        private bool App_Shift_IsFoundFromAutoShift;
        /// <summary>
        /// Threshold times for the half, quarter and three-quarter marks, each a DateTime
        /// defaulting to DateTime.MinValue.
        /// </summary>
        private DateTime App_Shift_MarkHalfDayTime;
        private DateTime App_Shift_MarkHalfEarlyTime;
        private DateTime App_Shift_MarkQuarterDayTime;
        private DateTime App_Shift_MarkThreeQuarterDayTime;
        private DateTime App_Shift_HalfDayStartFrom;
        private int App_Shift_HalfDayGraceTime;
        private int App_Shift_Break1PunchBeginBefore;
        private int App_Shift_Break1PunchEndAfter;
        private int App_Shift_MinBreak1Duration;
        private DateTime App_Shift_PartialDayBeginTime;
        private DateTime App_Shift_PartialDayEndTime;
        /// <summary>
        /// Starts false, meaning the shift is treated as ending on its own date until set.
        /// </summary>
        private bool App_Shift_IsEndOnNextDay;
        #endregion

        #region App_Global
        /// <summary>
        /// Shared LOP flags start false and keep whatever value was last written until reassigned.
        /// </summary>
        private bool App_Global_IsMarkedAsLOP;
        private bool App_Global_IsMarkedAsLOPSinglePunch;
        private bool App_Global_IsMarkedAsLOPLessWorkDuration;
        #endregion

        #region App_Category
        /// <summary>
        /// Three leave-type ids per deduction rule, kept as separate fields; 0 is the default for
        /// any slot not assigned.
        /// </summary>
        private int App_Category_DeductSinglePunchLeaveType1;
        private int App_Category_DeductSinglePunchLeaveType2;
        private int App_Category_DeductSinglePunchLeaveType3;
        private int App_Category_DeductLessDurationLeaveType1;
        private int App_Category_DeductLessDurationLeaveType2;
        private int App_Category_DeductLessDurationLeaveType3;
        private bool App_Category_IsDeductLeaveWhenLessDurarion;
        private bool App_Category_IsDeductLeaveForZeroDuration;
        private bool App_Category_IsDeductLeaveWhenSinglePunch;
        /// <summary>
        /// Pairs with the IsMaxOT flag further down; MaxOT starts at zero until a value is
        /// assigned.
        /// </summary>
        private int App_Category_MaxOT;
        private int App_Category_MaxComplianceFreeOT;
        private int App_Category_MaxProductionIncentive;
        private int App_Category_GraceTimeForLateComing;
        private int App_Category_GracetimeForEarlyGoing;
        /// <summary>
        /// Minute thresholds for the full-day and partial-day work-duration rules, each matched by
        /// a bool switch further down.
        /// </summary>
        private int App_Category_CalculateHalfForLessWorkDurationMins;
        private int App_Category_CalculateAbsentWorkdurationisLessThanMins;
        private int App_Category_CalThreeFourLessDurationMins;
        private int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay;
        private int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay;
        private int App_Category_CalculateQuarterAbsentForLessWorkDurationMins;
        private bool App_Category_IsCalculateQuarterAbsentForLessWorkDuration;
        private int App_Category_ShortLeaveDurationMins;
        private int App_Category_LateDay;
        private int App_Category_MarkHalfDay_LateByMins;
        private int App_Category_MarkHalfDay_EarlyGoing;
        private int App_Category_CalculateHalfCompOffMins;
        private int App_Category_CalculateNoCompOffMins;
        private int App_Category_CalHalfCompOffNormalOTMins;
        private int App_Category_CalNoCompOffNormalOTMins;
        private int App_Category_DeductContiLateLeaveType1;
        private int App_Category_DeductContiLateLeaveType2;
        private int App_Category_DeductContiLateLeaveType3;
        private int App_Category_DeductContiLateLeaveLateFor;
        private int App_Category_DeductLateByLeaveType1;
        private int App_Category_DeductLateByLeaveType2;
        private int App_Category_DeductLateByLeaveType3;
        private int App_Category_DeductLateByLeaveLateFor;
        private int App_Category_DeductEarlyByLeaveType1;
        private int App_Category_FlexiShiftId;
        private int App_Category_AbsentLeaveDuduction1;
        private int App_Category_AbsentLeaveDuduction2;
        private int App_Category_AbsentLeaveDuduction3;
        private int App_Category_DeductEarlyByLeaveType2;
        private int App_Category_DeductEarlyByLeaveType3;
        private int App_Category_DeductEarlyByLeaveEarlyFor;
        private int App_Category_AdjustLateComWithEarlyDays;
        /// <summary>
        /// Switch for the MaxOT cap above, starting false.
        /// </summary>
        private bool App_Category_IsMaxOT;
        private bool App_Category_IsWeeklyOff_HO_MaxOT;
        private int App_Category_Weekly_HO_OffMaxOT;
        private bool App_Category_SetMissedPunchStatus;
        private bool App_Category_SetMEStatus;
        private bool App_Category_IsConMissPunchInPrAb;
        private bool App_Category_IsCheckTillLastOut;
        private bool App_Category_IsConLeaveInSandwitch;
        private bool App_Category_IsConIntrPunchInBreak;
        private bool App_Category_IsMarkFullAInFullP;
        private bool App_Category_IsConsiderFirstAndLastPunch;
        private int App_Category_OnOutDoorDutyPunchCountForPresent;
        private bool App_Category_IsCheckMissPunchForAll;
        private bool App_Category_IsNeglectLastInPunch;
        private bool App_Category_IsWeeklyOff1;
        private bool App_Category_IsWeeklyOff1_ComplainceFree;
        private bool App_Holiday_IsRestrictCompOffGrant;
        private bool App_Category_IsWeeklyOff2;
        private bool App_Category_IsWeeklyOff2_ComplainceFree;
        private bool App_Category_IsConsiderEarlyComingPunch;
        private bool App_Category_IsConsiderLateGoingPunch;
        private bool App_Category_IsDeductBreakHourFromWorkDuration;
        private bool App_Category_IsCalculateHalfForLessWorkDuration;
        private bool App_Category_IsCalculateAbsentWorkdurationisLessThan;
        private bool App_Category_IsCalculateHalfForLessWorkDuration_PartialDay;
        private bool App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay;
        private bool App_Category_IsCalThreeFourForLessDuration;
        private bool App_Category_IsPrefixMarkWOAndHAbsent;
        private bool App_Category_IsSuffixMarkWOAndHAbsent;
        private bool App_Category_IsBothMarkWOAndHAbsent;
        private bool App_Category_IsMark;
        private bool App_Category_IsMarkHalfDay_LateBy;
        private bool App_Category_IsMarkHalfDay_EarlyGoing;
        private bool App_Category_ConsiderWP_HPInOT;
        private bool App_Category_IsDeductBreakDuInOTWOHP;
        private bool App_Category_IsCalLateEarlyForAbsent;
        private bool App_Category_IsCalLateEarlyForHalfPresent;
        private bool App_Category_IsMarkWOPHOP;
        private bool App_Category_IsMarkLaEaInWOHO;
        private bool App_Category_IsCalculateHalfCompOff;
        private bool App_Category_IsCalculateNoCompOff;
        /// <summary>
        /// Three rounding switches share one interval field, RoundOTtoNearestMins, which starts at
        /// zero.
        /// </summary>
        private bool App_Category_IsRoundOTtoNearestHour;
        private bool App_Category_IsRoundDownOTtoNearestHour;
        private bool App_Category_IsRoundOTtoNearest;
        private int App_Category_RoundOTtoNearestMins;
        private bool App_Category_IsCalHalfCompOffNormalOT;
        private bool App_Category_IsCalNoCompOffNormalOT;
        private bool App_Category_IsAutoGrantCompOff;
        private bool App_Category_IsDeductCon_Le_Ab_LateByDays;
        private bool App_Category_IsDeduct_Le_Ab_LateByMins;
        private bool App_Category_IsDeduct_Le_Ab_EarlByMins;
        private bool App_Category_IsPerformSameConsecutiveLate;
        private bool App_Category_IsPerformSameConsecutiveLateInMins;
        private bool App_Category_IsPerformSameConsecutiveEarlyInMins;
        /// <summary>
        /// Typed as double, unlike the int settings around it, so these recurring values can hold
        /// fractions such as 0.5.
        /// </summary>
        private double App_Category_RecurringLateAbsentValue;
        private double App_Category_RecurringEarlyAbsentValue;
        private bool App_Category_IsPerformSameConsecutiveEarly;
        private bool App_Category_IsDeductContiLateLeave;
        private bool App_Category_IsDeductLateByLeave;
        private bool App_Category_IsDeductEarlyByLeave;
        private bool App_Category_IsAdjustLateComWithEarly;
        private bool App_Category_IsContiLateByWithEarlyBy;
        private bool App_Category_IsLateEarlyInStatus;
        private bool IsAlreadyContinuousLatePunished;// Added for escape the month to find consecutive Days
        private bool IsAlreadyContinuousEarlyPunished;// Added for escape the month to find consecutive Days
        /// <summary>
        /// Minute-based counterparts of the two punished flags above; all four start false.
        /// </summary>
        private bool IsAlreadyContinuousLatePunishedMins;
        private bool IsAlreadyContinuousEarlyPunishedMins;
        private bool IsCheckAttRecalculation;// Added for Check Weather App is inside the Attendance Recalculation process or not or it is a normal attendance process
        /// <summary>
        /// Starts false until a value is assigned.
        /// </summary>
        private bool App_Category_IsForwardContiLateNextMonth;
        private bool App_Category_IsDSameDayForCLate; // Added for if enabled continuous late then late should be count for the same day based on this setting
        private bool App_Category_IsDailyLateByMinsInPenalty;
        private bool App_Category_IsDailyEarlyByMinsInPenalty;
        private bool App_Category_IsContiLateInPenalty;
        private bool App_Category_IsContiEarlyInPenalty;
        private bool App_Category_IsShiftMarkAfterInPenalty;
        private bool App_Category_IsShiftMarkBeforeInPenalty;
        private bool App_Category_IsHalfPresentLessDInPenalty;
        private bool App_Category_IsAbsentLessDInPenalty;
        private bool App_Category_IsHalfPresentLRecInPenalty;
        private bool App_Category_IsAbsentLRecInPenalty;
        private bool App_Category_IsHalfPresentERecInPenalty;
        private bool App_Category_IsAbsentERecInPenalty;
        private bool App_Category_IsRestrictPrefixSuffixMonthWise;  // - Restrict W.O - A - W.O as suffix & W.O - A - W.O as Prefix apply the rule on Month wise not on entire Records
        private bool App_Category_ExcludeLateEarlyOnWOHO;  // Added to exclude Late coming count and Early going count on Weekly offs and Holidays
        /// <summary>
        /// Minute thresholds for the P1P2 half-day and full-day marks, both zero until set.
        /// </summary>
        private int App_Category_P1P2_HalfDayMins;
        private int App_Category_P1P2_FullDayMins;
        private int App_Category_ConEarlyDay;
        /// <summary>
        /// Category-level shift id, separate from the FlexiShiftId above.
        /// </summary>
        private int App_Category_ShiftId;
        private int App_Category_DeductContiEarlyLeaveType1;
        private int App_Category_DeductContiEarlyLeaveType2;
        private int App_Category_DeductContiEarlyLeaveType3;
        private int App_Category_DeductContiEarlyLeaveEarlyFor;
        private bool App_Category_IsDeductCon_Le_Ab_EarlyByDays;
        private bool App_Category_IsMarkConEarly;
        private bool App_Category_IsDeductContiEarlyLeave;
        // Auto Reject Leave Setting is to Automatically Reject a leave pending for approval Based on the User Defined setting
        private bool App_Category_IsAutoRejectLeave; // this setting gives whether the leave should get rejected automatically or not
        private bool App_Category_IsMoreThan24Hours; // this setting gives whether to process the leave based on OUT punch offline or consider the emergency punch as Current Date shift Out Status
        private int App_Category_MinAllowedOutDuration; // this setting gives minimum duration to process leave
        /// <summary>
        /// Month accumulators: minute totals are doubles and occurrence counts are ints; all start
        /// at zero and keep their totals until reset.
        /// </summary>
        private double LateByMonthMins;
        private double EarlyByMonthMins;
        private int LateByCount;
        private int EarlyByCount;
        #endregion

        #region MasterSetting
        /// <summary>
        /// Declared as int although the other Is settings are bool, so it can hold values other
        /// than 0 and 1.
        /// </summary>
        private int App_MasterSettings_IsCloudApp;
        private bool App_MasterSettings_AutoGrantAutoForwardCOff;
        private bool App_MasterSettings_IsFixedShift;
        private bool App_MasterSettings_IsDeviceCodeSame;
        private bool App_MasterSettings_IsAutoShift;
        private bool App_MasterSettings_ChpredayshiftForNS;
        private bool App_Category_IsOTApprovalRequired;
        private bool App_Category_IsWOP_HOPApprovalRequired;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool App_MasterSettings_IsSetStatusAsP1P2;
        
        // Attendance Export parameters
        private bool App_MasterSettings_IsSingleAttTable; // Usally Attendance will be saved in following tables naming convention HrValidatedAttendance or _x (x-> Year)
        private bool App_MasterSettings_IsSDNameInPRecords; // HR Export options - Change PMonth->Trasaction No , PYear->	Shift Date and Cutomized Status Code to Status Name
        private bool App_MasterSettings_IsValidateWoHoExists; // This setting is to validate either Every employee has to mark W.O,H else the Attendance calculation will be Failed
        // Administration > Company master > General settings > Organization 1->Settings->Check with machine If the value is 1, on mapping the Device, Device code must be same as Employee code of Particular category in devicemanagement If the value is 0 No need to check
        private bool App_MasterSettings_IsCheckCateroryWiseDevice;
        // Flexishift settings
        private int App_Employee_ShiftRotationMasterId;
        private int App_Employee_HolidayGroup;
        private int App_Employee_ShiftGroupId;
        /// <summary>
        /// Device ids, so a device id stored here can be compared against ids held in the device
        /// tables.
        /// </summary>
        private int App_Device_LeaveDevice;
        private int App_Device_ODDevice;
        private int App_Device_AbsentDevice;
        private int App_Device_SystemEntryDevice;
        /// <summary>
        /// Shift ids for the no-shift, week-off, holiday and fixed cases, all zero until set.
        /// </summary>
        private int App_Shift_NoShift;
        private int App_Shift_WeekOffShift;
        private int App_Shift_HolidayShift;
        private int App_Shift_FixedShift;
        /// <summary>
        /// Defaults to DateTime.MinValue until a pattern assignment date is stored.
        /// </summary>
        private DateTime App_Employee_ShiftPatternAssignedOn;
        #endregion

        #region General
        private bool App_Master_IsNightShiftExists; // Variable to know night shift is exists in the defined shifts or not
        private string LastAttendanceCalculatedFrom;// to know from where this attendance has been initiated
        private ParallelAttExport objParallelAttExport;// For Parallel Export 

        /// <summary>
        /// A Tuple is immutable, so its five ints are read as Item1 to Item5 and replaced only by
        /// assigning a new tuple; it is null until assigned, and reading an Item before then throws
        /// NullReferenceException.
        /// </summary>
        private Tuple<int, int, int, int, int> objSystemDefinedLeaveTypes_Tuple;
        #endregion

        
    }
}
