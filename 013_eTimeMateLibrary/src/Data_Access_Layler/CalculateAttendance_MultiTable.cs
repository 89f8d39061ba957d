/*
 * Loads the reference and settings tables an attendance calculation reads, and turns a date range
 * plus comma-separated department and employee id lists into DataTable filter strings. The
 * constructor normalises the id lists through ToIdList and builds filters, the date-overlap ones
 * through DatewiseFilterExpressionwithFromDateAndTodate. It then fetches each table from
 * DataGridDAL by name and keys several of them so rows can be found by key. Next it deletes
 * automatically deducted leave entries in the range, copies the first master-settings row into
 * private fields, and collects device ids into DeviceIds. Some loads sit in try blocks that only
 * log through WriteLog3; the rest, and the final device scan, let exceptions escape the
 * constructor.
 */
using System;
using System.Data;
using System.Globalization;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : DatabaseGlobal
    {
        #region Declarations

        #region Datatables Declaration

        /// <summary>
        /// Shared reference and settings tables. The constructor keys some of them (shift rotation,
        /// device, holiday, leave type, shift, flexible shift) so rows can be looked up with
        /// Rows.Find on the key columns.
        /// </summary>
        public DataTable Master_EmployeeOverrideAttendance;
        public DataTable Master_CompanyDetails;
        public DataTable Master_CompanyDepartmentDetails;
        public DataTable Master_CategoryDetails;
        public DataTable Master_DepartmentShiftDetails;
        public DataTable Master_ShiftRosterDetails;
        public DataTable Master_DeviceDetails;
        public DataTable Master_HolidayDetails;
        public DataTable Master_LeaveTypeDetails;
        public DataTable Master_MasterSettingsDetails;
        public DataTable Master_ShiftDetails;
        public DataTable Master_FlexibleShiftDetails;
        public DataTable Master_ShiftGroupDetails;
        public DataTable Master_ShiftRotationMasterShiftDetails;
        public DataTable Master_DailyLOPSettings;
        public DataTable Master_EmployeeAttendanceEntry;

        public DataTable Employee_DailyLOPSettings;
        public DataTable Employee_EmployeeSpecialDetails;
        public DataTable Employee_EmployeeOverrideAttendance;
        public DataTable Employee_DeviceLogsDetails;
        public DataTable Employee_DepartmentShiftDetails;
        public DataTable Local_DeviceLogsDetails;
        public DataTable Employee_EmployeeShift;
        public DataTable Employee_EmployeeLeaveDetails;
        public DataTable Employee_AttendanceLogsDetails;

        public DataTable Employee_AttendanceLogsDetailsForContinuousLate;

        #endregion Datatables Declaration

        private DataRow objEmployeeDataRow;
        private DataView objAttCalculationPunchDataView;
        private DataTable objAttCalculationPunchForFlexishift;
        bool IsShiftCalculatedFromAutoShift = false;

        #region Declaration of Shift Details

        private DateTime
            App_Shift_BeginTime;

        private DateTime
            App_Shift_EndTime;

        private DateTime
            App_Shift_BeginTimeHalfDayLeave;

        private DateTime
            App_Shift_EndTimeHalfDayLeave;

        private bool
            App_Shift_Break1;

        private DateTime
            App_Shift_Break1BeginTime;

        private DateTime
            App_Shift_Break1EndTime;

        private bool
            App_Shift_Break2;

        private DateTime
            App_Shift_Break2BeginTime;

        private DateTime
            App_Shift_Break2EndTime;

        private int
            App_Shift_ShiftId = 3;

        private int
            App_Shift_ShiftDuration;

        private int
            App_Shift_Break1Duration;

        private int
            App_Shift_FlexiShiftBreakDuration;

        private bool
            App_Shift_IsFlexiShiftEndNextDay;

        private DateTime
            App_Shift_FlexiShiftNextDayEndTime;

        private int
            App_Shift_Break2Duration;

        private int
            App_Shift_PunchBeginDuration;

        private int
            App_Shift_PunchEndDuration;

        private bool
            App_Shift_IsPunchBeginDuration;

        private bool
            App_Shift_IsPunchEndDuration;

        private bool
            App_Shift_IsGraceTimeApplicable;

        private int
            App_Shift_GraceTime;

        private bool
            App_Shift_IsPartialDay;

        private bool
            App_Shift_IsPartialDayApplicable;

        private bool
            App_Shift_IsPartialDay2Applicable;

        private string
            App_Shift_ShiftScheduleType = "Static";

        private string
            App_Shift_PartialDay = "";

        private string
            App_Shift_HalfDayDays = "";

        private string
            App_Shift_PartialDay2 = "";

        private string
            App_Shift_HalfDay2Days = "";
        private bool
            App_Shift_IsMarkHalfDayTime;

        private bool
            App_Shift_IsMarkHalfEarlyBy;

        private bool
            App_Shift_IsFoundFromAutoShift;

        private DateTime
            App_Shift_MarkHalfDayTime;

        private DateTime
            App_Shift_MarkHalfEarlyTime;

        private DateTime
            App_Shift_HalfDayStartFrom;

        private int
            App_Shift_HalfDayGraceTime;

        private int
            App_Shift_Break1PunchBeginBefore;

        private int
            App_Shift_Break1PunchEndAfter;

        private int
            App_Shift_MinBreak1Duration;

        private DateTime
            App_Shift_PartialDayBeginTime;

        private DateTime
            App_Shift_PartialDayEndTime;

        private bool
            App_Shift_IsEndOnNextDay;

        #endregion Declaration of Shift Details

        #region Declaration of Global Settings

        private bool
            App_Global_IsMarkedAsLOP;

        #endregion Declaration of Global Settings

        #region Declaration of Category Details

        /// <summary>
        /// Nullable, unlike the other category limits, and it starts at 0 rather than null.
        /// </summary>
        private int?
            App_Category_MinOT=0;

        private int
            App_Category_MaxOT;

        private int
            App_Category_GraceTimeForLateComing;

        private int
            App_Category_GracetimeForEarlyGoing;

        private int
            App_Category_CalculateHalfForLessWorkDurationMins;

        private int
            App_Category_CalculateAbsentWorkdurationisLessThanMins;

        private int
            App_Category_CalculateHalfForLessWorkDurationMins_PartialDay;

        private int
            App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay;

        private int
            App_Category_LateDay;

        private int
            App_Category_MarkHalfDay_LateByMins;

        private int
            App_Category_MarkHalfDay_EarlyGoing;

        private int
            App_Category_CalculateHalfCompOffMins;

        private int
            App_Category_CalculateNoCompOffMins;

        private int
            App_Category_DeductContiLateLeaveType1;

        private int
            App_Category_DeductContiLateLeaveType2;

        private int
            App_Category_DeductContiLateLeaveType3;

        private int
            App_Category_DeductContiLateLeaveLateFor;

        private int
            App_Category_DeductLateByLeaveType1;

        private int
            App_Category_DeductLateByLeaveType2;

        private int
            App_Category_DeductLateByLeaveType3;

        private int
            App_Category_DeductLateByLeaveLateFor;

        private int
            App_Category_DeductEarlyByLeaveType1;

        private int
            App_Category_FlexiShiftId;

        private int
            App_Category_DeductEarlyByLeaveType2;

        private int
            App_Category_DeductEarlyByLeaveType3;

        private int
            App_Category_DeductEarlyByLeaveEarlyFor;

        private int
            App_Category_AdjustLateComWithEarlyDays;

        private bool
            App_Category_IsMaxOT;

        private bool
            App_Category_IsMarkWOAHOAforLDur = true;

        private bool
            App_Category_SetMissedPunchStatus = false;

        private bool
            App_Category_SetMEStatus = false;

        private bool
            App_Category_IsConMissPunchInPrAb;

        private bool
            App_Category_IsCheckTillLastOut;

        private bool
            App_Category_IsConLeaveInSandwitch;

        private bool
            App_Category_IsConIntrPunchInBreak;

        private bool
            App_Category_IsConsiderFirstAndLastPunch;

        private bool
            App_Category_IsCheckMissPunchForAll;

        private bool
            App_Category_IsNeglectLastInPunch;

        private bool
            App_Category_IsWeeklyOff1;

        private bool
            App_Category_IsWeeklyOff2;

        private bool
            App_Category_IsConsiderEarlyComingPunch;

        private bool
            App_Category_IsConsiderLateGoingPunch;

        private bool
            App_Category_IsDeductBreakHourFromWorkDuration;

        private bool
            App_Category_IsCalculateHalfForLessWorkDuration;

        private bool
            App_Category_IsCalculateAbsentWorkdurationisLessThan;

        private bool
            App_Category_IsCalculateHalfForLessWorkDuration_PartialDay;

        private bool
            App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay;

        private bool
            App_Category_IsPrefixMarkWOAndHAbsent;

        private bool
            App_Category_IsSuffixMarkWOAndHAbsent;

        private bool
            App_Category_IsBothMarkWOAndHAbsent;

        private bool
            App_Category_IsMark;

        private bool
            App_Category_IsMarkHalfDay_LateBy;

        private bool
            App_Category_IsMarkHalfDay_EarlyGoing;

        private bool
            App_Category_ConsiderWP_HPInOT;

        private bool
            App_Category_IsDeductBreakDuInOTWOHP;

        private bool
            App_Category_IsCalLateEarlyForAbsent;

        private bool
            App_Category_IsMarkWOPHOP;

        private bool
            App_Category_IsCalculateHalfCompOff;

        private bool
            App_Category_IsCalculateNoCompOff;

        private bool
            App_Category_IsRoundOTtoNearestHour;

        private bool
            App_Category_IsDeductCon_Le_Ab_LateByDays;

        private bool
            App_Category_IsDeduct_Le_Ab_LateByMins;

        private bool
            App_Category_IsDeduct_Le_Ab_EarlByMins;

        private bool
            App_Category_IsPerformSameConsecutiveLate;

        private bool
            App_Category_IsPerformSameConsecutiveEarly;

        private bool
            App_Category_IsDeductContiLateLeave;

        private bool
            App_Category_IsDeductLateByLeave;

        private bool
            App_Category_IsDeductEarlyByLeave;

        private bool
            App_Category_IsAdjustLateComWithEarly;

        private bool
            App_Category_IsContiLateByWithEarlyBy;

        private bool
            App_Category_IsLateEarlyInStatus;

        private bool
            App_Category_IsUseHHmmss = true;

        private string
            App_Category_OTFormula = "";

        private string
            App_Category_WorkDurationFormula = "";

        private string
            App_Category_TotalDurationFormula = "";

        private string
            App_Category_WeeklyOff1Day = "";
        private string
            App_Category_WeeklyOff2Day = "";

        private string
            App_Category_WeeklyOff2days = "";

        private string
            App_Category_AbsentType = "";

        private string
            App_Category_ForSinglePunch = "";

        private string
            App_Category_DeductContiLateLeaveDay = "";

        private string
            App_Category_LateEarlyRecurringType = "";

        private string
            App_Category_DeductLateByLeaveDay = "";

        private string
            App_Category_DeductEarlyByLeaveDay = "";

        #endregion Declaration of Category Details

        #region Declaration of Master Settings Details

        /// <summary>
        /// These two defaults of 1 survive only if the settings block in the constructor fails
        /// before reaching them; a settings row with null in these columns gives 0 instead.
        /// </summary>
        private int
            App_MasterSettings_PunchBeginDuration = 1;

        private int
            App_MasterSettings_MinDiffBetweenTwoPunch = 1;

        private string
            App_MasterSettings_ShiftBeginTime = "";
        private string
            App_MasterSettings_ShiftEndTime = "";

        private string
            App_MasterSettings_AttendanceYearStartMonth = "";

        private string
            App_MasterSettings_AttendanceYearStartDate = "";

        /// <summary>
        /// The default 31 survives only a failed settings read; a null AttendanceLockOn column
        /// gives 1.
        /// </summary>
        private int
            App_MasterSettings_AttendanceLockOn = 31;

        /// <summary>
        /// The default 120 survives only a failed settings read; a null QuarterDayLeaveDuration
        /// column gives 0.
        /// </summary>
        private int
            App_MasterSettings_QuarterDayLeaveDuration = 120;

        /// <summary>
        /// This default equals the constructor's fallback for a null column, so the value is the
        /// same whether the settings read fails or the column is null.
        /// </summary>
        private string
            App_MasterSettings_OptionalHolidayType = "RestrictedHoliday";

        /// <summary>
        /// This default also equals the constructor's null fallback.
        /// </summary>
        private string
            App_MasterSettings_CalcAutoShiftAsPer = "ShiftBeginTime";
        private bool
            App_MasterSettings_IsFixedShift;

        private bool
            App_MasterSettings_IsDeviceCodeSame;

        private bool
            App_MasterSettings_IsAutoShift;

        private bool
            App_MasterSettings_ChpredayshiftForNS;

        /// <summary>
        /// Declared false, but the constructor turns a null IsSingleAttTable column into true.
        /// </summary>
        private bool
            App_MasterSettings_IsSingleAttTable;

        private bool
            App_MasterSettings_IsSDNameInPRecords;

        /// <summary>
        /// Comma-separated device ids built at the end of the constructor. After construction it
        /// ends with the fixed id 5, e.g. "2,7,5".
        /// </summary>
        private string
            DeviceIds = "";

        #endregion Declaration of Master Settings Details

        #region Declaration of Employee Details

        private int
            App_Employee_ShiftRotationMasterId;

        private int
            App_Employee_HolidayGroup;

        private int
            App_Employee_ShiftGroupId;

        private DateTime
            App_Employee_ShiftPatternAssignedOn;

        /// <summary>
        /// These three ids start at 1.
        /// </summary>
        private int
            App_Employee_CategoryId = 1;

        private int
            App_Employee_CompanyId = 1;

        private int
            App_Employee_DepartmentId = 1;

        #endregion Declaration of Employee Details

        #region Temporary Declarations

        private int
            App_Category_ConEarlyDay;

        private int
            App_Category_DeductContiEarlyLeaveType1;

        private int
            App_Category_DeductContiEarlyLeaveType2;

        private int
            App_Category_DeductContiEarlyLeaveType3;

        private int
            App_Category_DeductContiEarlyLeaveEarlyFor;

        private bool
            App_Category_IsDeductCon_Le_Ab_EarlyByDays;

        private bool
            App_Category_IsMarkConEarly;

        private bool
            App_Category_IsDeductContiEarlyLeave;

        private string
            App_Category_DeductContiEarlyLeaveDay = "";

        private string
            App_Category_AbsentTypeConEarly = "";

        private bool
            IsAlreadyContinuousLatePunished = false;

        private bool
            IsAlreadyContinuousEarlyPunished = false;

        private bool
            IsCheckAttRecalculation = false;

        private double
            LateByMonthMins;

        private double
            EarlyByMonthMins;

        private int
            LateByCount;

        private int
            EarlyByCount;

        /// <summary>
        /// Seventeen status codes in a fixed order. As a public array field, callers can read it
        /// and can also replace its elements.
        /// </summary>
        public string[]
            AttendanceCalculationStatus =
                                        {
                                        "P",
                                        "A",
                                        "½P",
                                        "HP",
                                        "WOP",
                                        "WOA",
                                        "HOA",
                                        "H",
                                        "WO",
                                        "½PLD",
                                        "½PPLD",
                                        "ALD",
                                        "APLD",
                                        "½PCL",
                                        "½PL",
                                        "½PE",
                                        "ACL"
                                        };
        #endregion Temporary Declarations

        #endregion Declarations

        #region DataTable Methods

        #region Custom Methods

        /// <summary>
        /// Builds the calculation context for FromDate to ToDate. Both dates are strings inserted
        /// verbatim between # delimiters in the filters, so they must parse with Convert.ToDateTime
        /// and also suit the filter syntax. DepartmentsIds and EmployeesIds are comma-separated
        /// numbers. An empty list drops the id condition in every filter that checks for one.
        /// EmployeeCodeInDevices only has a trailing comma trimmed.
        /// </summary>
        public CalculateAttendance_MultiTable(string FromDate, string ToDate, string DepartmentsIds,
            string EmployeesIds, string EmployeeCodeInDevices = "")
        {
            // The results are discarded. These calls only make construction throw FormatException,
            // before any table is read, when either date string cannot be parsed under the current
            // culture.
            Convert.ToDateTime(FromDate);
            Convert.ToDateTime(ToDate);
            // One DataGridDAL, built with two nulls, serves every table load below.
            DataGridDAL dataGridDAL = new DataGridDAL(null, null);
            // The device, holiday, leave-type and shift filter strings are never filled in, so
            // those loads receive empty filters.
            string MasterDepartmentShiftDetailsFilter = string.Empty;
            string MasterDeviceDetailsFilter = string.Empty;
            string MasterHolidayDetailsFilter = string.Empty;
            string MasterLeaveTypeDetailsFilter = string.Empty;
            string MasterShiftDetailsFilter = string.Empty;
            string MasterShiftRotationMasterDetails = string.Empty;
            string EmployeeLeaveEntryFilterExpression = string.Empty;
            string EmployeeSpecialEntryFilterExpression = string.Empty;
            // Remove(LastIndexOf(',')) cuts from the last comma to the end, which here is only the
            // trailing comma. Just one comma goes, so "1,2,," becomes "1,2," and ToIdList then
            // throws FormatException on the empty last part.
            if (EmployeesIds.EndsWith(","))
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));
            if (DepartmentsIds.EndsWith(","))
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));
            if (EmployeeCodeInDevices.EndsWith(","))
                EmployeeCodeInDevices = EmployeeCodeInDevices.Remove(EmployeeCodeInDevices.LastIndexOf(','));
            // Each id is reparsed as a long and written back, so " 12,007" becomes "12,7". A
            // non-numeric part throws out of the constructor, which keeps the text pasted into the
            // in (...) lists below to plain numbers.
            EmployeesIds = ToIdList(EmployeesIds);
            DepartmentsIds = ToIdList(DepartmentsIds);
            string EmployeesFilterExpression = (EmployeesIds != "")
                                                   ? string.Format(" EmployeeId in ({0})", EmployeesIds)
                                                   : "";

            // The date-overlap test uses LeaveDate as the start column and the fixed ToDate column
            // as the end.
            EmployeeLeaveEntryFilterExpression =
              DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate",
                                                           FromDate, ToDate);
            // The employee and IsApproved conditions are added only when an employee list was
            // given. With an empty list the filter matches entries of any employee and any
            // approval state.
            if (EmployeesIds != "")
                EmployeeLeaveEntryFilterExpression = EmployeeLeaveEntryFilterExpression + " and EmployeeId in (" + EmployeesIds + ")  and IsApproved=true";
            // This is appended unconditionally and excludes rows whose EmployeeLeaveEntryId is not
            // positive.
            EmployeeLeaveEntryFilterExpression = EmployeeLeaveEntryFilterExpression + " and EmployeeLeaveEntryId>0";
            EmployeeSpecialEntryFilterExpression =
             DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate",
                                                          FromDate, ToDate);
            // EmployeeId is qualified with Employees. here, unlike the leave filter above; it is
            // likewise added only for a non-empty list.
            if (EmployeesIds != "")
                EmployeeSpecialEntryFilterExpression = EmployeeSpecialEntryFilterExpression + " and Employees.EmployeeId in (" + EmployeesIds + ")  and IsApproved=true";
            EmployeeSpecialEntryFilterExpression = EmployeeSpecialEntryFilterExpression + " and EmployeeSpecialEntryId>0";

            // The trailing and is always closed by the DepartmentShiftId>0 term appended below,
            // with or without a department list. With ids 4 and 9 the result is " ShiftDate
            // between #F# and #T# and  DepartmentId in (4,9) and  DepartmentShiftId>0".
            MasterDepartmentShiftDetailsFilter =
                    string.Format(" ShiftDate between #{0}# and #{1}# and ", FromDate, ToDate);
            if (DepartmentsIds != "")
                MasterDepartmentShiftDetailsFilter = MasterDepartmentShiftDetailsFilter + " DepartmentId in (" + DepartmentsIds + ") and ";
            MasterDepartmentShiftDetailsFilter = MasterDepartmentShiftDetailsFilter + " DepartmentShiftId>0";
            // Only the date range restricts this load, so every rotation's days in the range are
            // fetched.
            MasterShiftRotationMasterDetails =
                    string.Format(" ShiftDate between #{0}# and #{1}# ", FromDate, ToDate);

            // A failed load is logged and Master_DepartmentShiftDetails stays unassigned;
            // construction continues.
            try
            {
                Master_DepartmentShiftDetails =
                    dataGridDAL.getDataGridRecords("AttCalculation_DepartmentShiftDetails", MasterDepartmentShiftDetailsFilter, "", "");
                WriteLog3("AttCalculation_DepartmentShiftDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_DepartmentShiftDetails " + e.Message);
            }

            // This load has no try block, so a failure here escapes the constructor.
            Master_ShiftRosterDetails =
                    dataGridDAL.getDataGridRecords("ShiftRoster", "", "", "");
            WriteLog3("ShiftRoster ");
            try
            {
                Master_ShiftRotationMasterShiftDetails =
                    dataGridDAL.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", MasterShiftRotationMasterDetails, "", "");

                // The composite key lets a rotation's entry for one day be found by
                // (ShiftRotationMasterId, ShiftDate). If the loaded rows repeat a pair, setting
                // the key throws; the catch only logs it and the table stays loaded without a key.
                Master_ShiftRotationMasterShiftDetails.PrimaryKey = new[]
                      {
                            Master_ShiftRotationMasterShiftDetails.Columns["ShiftRotationMasterId"],
                            Master_ShiftRotationMasterShiftDetails.Columns["ShiftDate"]
                      };
                WriteLog3("AttCalculation_ShiftRotationMasterShiftDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_ShiftRotationMasterShiftDetails " + e.Message);
            }

            // This load is not wrapped, so a failure ends construction.
            Master_EmployeeOverrideAttendance =
                  dataGridDAL.getDataGridRecords("PreserveEmployeeAttendance", "", "", "");
            WriteLog3("PreserveEmployeeAttendance ");
            try
            {
                // The device scan at the end of the constructor reads this table outside any try.
                // If this load throws, that later Select throws NullReferenceException.
                Master_DeviceDetails =
                    dataGridDAL.getDataGridRecords("AttCalculation_DeviceDetails", MasterDeviceDetailsFilter, "", "");
                // Keyed by DeviceId. Duplicate ids make this assignment throw; the throw is
                // logged, and the table keeps its rows but has no key.
                Master_DeviceDetails.PrimaryKey = new[]
                      {
                            Master_DeviceDetails.Columns["DeviceId"]
                      };
                WriteLog3("AttCalculation_DeviceDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_DeviceDetails " + e.Message);
            }
            try
            {
                Master_HolidayDetails =
                    dataGridDAL.getDataGridRecords("AttCalculation_HolidayDetails", MasterHolidayDetailsFilter, "", "");
                // The composite key allows a holiday to be looked up per company and date.
                Master_HolidayDetails.PrimaryKey = new[]
                      {
                            Master_HolidayDetails.Columns["CompanyId"],
                            Master_HolidayDetails.Columns["HolidayDate"]
                      };
                WriteLog3("Master_DepartmentShiftDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_HolidayDetails " + e.Message);
            }
            try
            {
                Master_LeaveTypeDetails =
                    dataGridDAL.getDataGridRecords("AttCalculation_LeaveTypeDetails", MasterLeaveTypeDetailsFilter, "", "");
                // Keyed by LeaveTypeId for direct lookup by id.
                Master_LeaveTypeDetails.PrimaryKey = new[]
                      {
                            Master_LeaveTypeDetails.Columns["LeaveTypeId"]
                      };
                WriteLog3("Master_DepartmentShiftDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_LeaveTypeDetails " + e.Message);
            }
            // Only row 0 of this table is read, in the settings block below. The load itself is
            // not wrapped, so a failure ends construction.
            Master_MasterSettingsDetails =
                dataGridDAL.getDataGridRecords("AttCalculation_MasterSettingsDetails", "", "", "");
            WriteLog3("Master_DepartmentShiftDetails ");
            try
            {
                Master_ShiftDetails =
                    dataGridDAL.getDataGridRecords("AttCalculation_ShiftDetails", MasterShiftDetailsFilter, "", "");
                // Keyed by ShiftId; the flexible shift table below uses the same key column, so
                // one shift id can be looked up in both.
                Master_ShiftDetails.PrimaryKey = new[]
                      {
                            Master_ShiftDetails.Columns["ShiftId"]
                      };
                WriteLog3("Master_DepartmentShiftDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_ShiftDetails " + e.Message);
            }
            // This load is not wrapped, so a failure ends construction.
            Master_ShiftGroupDetails =
              dataGridDAL.getDataGridRecords("AttCalculation_ShiftGroup", "", "", "");
            WriteLog3("Master_DepartmentShiftDetails ");
            try
            {
                Master_FlexibleShiftDetails =
                   dataGridDAL.getDataGridRecords("AttCalculation_FlexibleShiftDetails", "", "", "");
                Master_FlexibleShiftDetails.PrimaryKey = new[]
                      {
                            Master_FlexibleShiftDetails.Columns["ShiftId"]
                      };
                WriteLog3("Master_DepartmentShiftDetails ");
            }
            catch (Exception e)
            {
                WriteLog3("Master_FlexibleShiftDetails " + e.Message);
            }

            // These three loads and the daily LOP load below take no filter and have no try block,
            // so any failure ends construction.
            Master_CompanyDetails = dataGridDAL.getDataGridRecords("AttCalculation_Companies", "", "", "");
            Master_CompanyDepartmentDetails = dataGridDAL.getDataGridRecords("AttCalculation_Departments", "", "", "");
            Master_CategoryDetails = dataGridDAL.getDataGridRecords("AttCalculation_Categories", "", "", "");
            WriteLog3("Master_DepartmentShiftDetails ");
            Master_DailyLOPSettings =
               dataGridDAL.getDataGridRecords("DailyLOPSettings", "", "", "");
            WriteLog3("Master_DepartmentShiftDetails ");


            try
            {
                // This runs after every table load and before the settings are read. A failure is
                // only logged, and the context is still built.
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();

                // EmployeesIds has already been normalised here and may be empty.
                objEmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(
                                                                EmployeesIds, FromDate, ToDate);
            }
            catch (Exception e)
            {
                WriteLog3("DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates " + e.Message);
            }

            try
            {
                #region Master_MasterSettings

                // Only the first settings row is used. An empty table throws here, and the catch
                // leaves every settings field at its declared default.
                DataRow drMasterSettings =
                    Master_MasterSettingsDetails.Rows[0];
                // The assignments run in order. An exception partway through, such as a null
                // IsFixedShift, which Convert.ToBoolean rejects, leaves the earlier fields read
                // and the later ones at their defaults.
                App_MasterSettings_PunchBeginDuration =
                    drMasterSettings["PunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(drMasterSettings["PunchBeginDuration"]);
                // For this flag and others written with "!= DBNull.Value &&", a null column reads
                // as false.
                IsCheckAttRecalculation = drMasterSettings["IsCheckAttRecalculation"] != DBNull.Value && Convert.ToBoolean(drMasterSettings["IsCheckAttRecalculation"]);
                App_MasterSettings_MinDiffBetweenTwoPunch = drMasterSettings["MinDiffBetweenTwoPunch"] == DBNull.Value ? 0 : Convert.ToInt32(drMasterSettings["MinDiffBetweenTwoPunch"]);
                App_MasterSettings_ShiftBeginTime = Convert.ToString(drMasterSettings["ShiftBeginTime"]);
                App_MasterSettings_ShiftEndTime = Convert.ToString(drMasterSettings["ShiftEndTime"]);
                // AttendanceYearStartOn is split on '-': the first part goes to the start date and
                // the second to the start month. A value with no '-' has no second part, so the
                // month line throws and the remaining settings keep their defaults.
                App_MasterSettings_AttendanceYearStartDate = Convert.ToString(drMasterSettings["AttendanceYearStartOn"]).Split('-')[0];
                App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(drMasterSettings["AttendanceYearStartOn"]).Split('-')[1];
                // No DBNull check: a null IsFixedShift, IsDeviceCodeSame or IsAutoShift throws
                // InvalidCastException, which the catch logs.
                App_MasterSettings_IsFixedShift = Convert.ToBoolean(drMasterSettings["IsFixedShift"]);
                App_MasterSettings_IsSDNameInPRecords = drMasterSettings["IsSDNameInPRecords"] != DBNull.Value && Convert.ToBoolean(drMasterSettings["IsSDNameInPRecords"]);
                // A null column reads as true here, the opposite of the neighbouring flags.
                App_MasterSettings_IsSingleAttTable = drMasterSettings["IsSingleAttTable"] == DBNull.Value || Convert.ToBoolean(drMasterSettings["IsSingleAttTable"]);
                App_MasterSettings_ChpredayshiftForNS = drMasterSettings["ChpredayshiftForNS"] != DBNull.Value && Convert.ToBoolean(drMasterSettings["ChpredayshiftForNS"]);
                App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(drMasterSettings["IsDeviceCodeSame"]);
                App_MasterSettings_IsAutoShift = Convert.ToBoolean(drMasterSettings["IsAutoShift"]);
                // A null column gives 1 here, not the field's declared 31.
                App_MasterSettings_AttendanceLockOn =
                  drMasterSettings["AttendanceLockOn"] == DBNull.Value ? 1 : Convert.ToInt32(drMasterSettings["AttendanceLockOn"]);
                App_MasterSettings_QuarterDayLeaveDuration = drMasterSettings["QuarterDayLeaveDuration"] == DBNull.Value ? 0 : Convert.ToInt32(drMasterSettings["QuarterDayLeaveDuration"]);
                // These null fallbacks match the fields' declared defaults.
                App_MasterSettings_OptionalHolidayType = drMasterSettings["OptionalHolidayType"] == DBNull.Value ? "RestrictedHoliday" : Convert.ToString(drMasterSettings["OptionalHolidayType"]);
                App_MasterSettings_CalcAutoShiftAsPer = drMasterSettings["CalcAutoShiftAsPer"] == DBNull.Value ? "ShiftBeginTime" : Convert.ToString(drMasterSettings["CalcAutoShiftAsPer"]);


                #endregion Master_MasterSettings
            }
            catch (Exception e)
            {
                WriteLog3("App_MasterSettings_CalcAutoShiftAsPer " + e.Message);
            }

            // The C# literal \\ puts a single backslash into the filter text, so this matches rows
            // whose DeviceDirection is exactly that text.
            DataRow[] drDeviceDetails = Master_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
            foreach (DataRow drDevice in drDeviceDetails)
            {
                // Each id is followed by a comma, so the 5 appended next closes the list. Devices
                // 2 and 7 give "2,7,5", and no matching devices give "5".
                DeviceIds = DeviceIds + drDevice["DeviceId"].ToString() + ",";
            }
            DeviceIds += "5";
        }

        #endregion Custom Methods


        #region CalculatePunchesDataTable Methods

        #region Custom Methods

        /// <summary>
        /// Builds an overlap test between the range FromDate..ToDate and each row's span. The span
        /// runs from the FromDateName column to a column literally named ToDate. Rows match if they
        /// start inside the range, end inside it, or cover it entirely. A non-empty
        /// FilterExpression is kept and joined with and. Dates are inserted unchecked between #
        /// delimiters.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression,
                                                                           string FromDateName,
                                                                           string FromDate, string ToDate)
        {
            if (FilterExpression != "")
            {
                // The three alternatives share one outer pair of parentheses, so an existing
                // filter is and-ed with the whole overlap test, not just its first alternative.
                FilterExpression = FilterExpression + " and ((" +
                    FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression = "  ((" +
                    FromDateName + " >= #" + FromDate + "# and ";
            }

            // First alternative: the row starts within the range.
            FilterExpression = FilterExpression + FromDateName + " <= #" + ToDate + "#) or ";
            // Second alternative: the row ends within the range. The end column is always ToDate,
            // whatever FromDateName is.
            FilterExpression = FilterExpression + " (ToDate >= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate <= #" + ToDate + "# ) or ";
            // Third alternative: the row starts on or before FromDate and ends on or after ToDate,
            // spanning the whole range.
            FilterExpression = FilterExpression + " (" +
                              FromDateName + " <= #" + FromDate + "# and ";

            FilterExpression = FilterExpression + " ToDate >= #" + ToDate + "# ))";
            // With an empty input and LeaveDate this returns "  ((LeaveDate >= #F# and LeaveDate
            // <= #T#) or  (ToDate >= #F# and  ToDate <= #T# ) or  (LeaveDate <= #F# and  ToDate >=
            // #T# ))".
            return (FilterExpression);
        }

        /// <summary>
        /// Normalises a comma-separated id list by parsing each part as a long under the invariant
        /// culture and writing it back. This drops leading zeros, surrounding whitespace and a
        /// leading plus sign. An empty, non-numeric or out-of-range part throws FormatException or
        /// OverflowException.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Without this early return, Split would yield one empty part and long.Parse would
            // throw.
            if (ids == "")
                return ids;
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = long.Parse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture)
                               .ToString(CultureInfo.InvariantCulture);
            // Parts keep their order and any duplicates, so "3, 03,+4" becomes "3,3,4".
            return string.Join(",", parts);
        }
        #endregion Custom Methods

        #endregion CalculatePunchesDataTable Methods
        #endregion DataTable Methods

    }

}
