/*
 * Gathers license state, usage counts, feature and report switches, memo texts, backup,
 * notification and request settings into one object. Every member is an auto-property with no
 * logic, so values only arrive by assignment, and any member left unset reads as null, 0, false or
 * DateTime.MinValue. Switch-like members are int in some places and bool in others, so each must
 * be tested in its own type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The attribute lets runtime serializers such as BinaryFormatter store the object. They write
    /// the hidden backing field of each auto-property, so renaming, removing or retyping a property
    /// changes the stored shape, and earlier stored copies may no longer deserialize.
    /// </summary>
    [Serializable]
    public class MasterDetail
    {
        /// <summary>
        /// IsAlphaNumericEmployeeCode is a string, unlike the int and bool switches around it, so a
        /// reader has to compare its text rather than test it as a flag.
        /// </summary>
        public string IsAlphaNumericEmployeeCode { get; set; }
        /// <summary>
        /// IsFixedShift and IsDeviceCodeSame are ints, while IsFixedShiftBool and
        /// IsDeviceCodeSameBool further down are separate bools with their own storage. Unlike
        /// SystemUserModel.IsAdminBool they are not mapped, so setting IsFixedShift to 1 leaves
        /// IsFixedShiftBool false until it is set too.
        /// </summary>
        public int IsFixedShift { get; set; }
        public int RestrictedHolidayLimit { get; set; }
        public int IsvisitsAutoApproval { get; set; }
        /// <summary>
        /// The shift times and durations here are strings. MasterDetail.PunchBeginDuration is a
        /// string while Shift.PunchBeginDuration is an int, so copying a value between the two
        /// needs an explicit conversion.
        /// </summary>
        public string ShiftBeginTime { get; set; }
        public string ShiftEndTime { get; set; }
        public int IsDeviceCodeSame { get; set; }
        public string AttendanceYearStartOn { get; set; }
        public string ExtraHourShiftExpires { get; set; }
        public string PunchBeginDuration { get; set; }
        public string TrialStartDate { get; set; }
        public string CustomerId { get; set; }
        public string APIKey { get; set; }
        public string MailApprovalURL { get; set; }
        public int IsShowPayroll { get; set; }
        public string HeadCompanyName { get; set; }
        public bool IsTrialVersion { get; set; }
        /// <summary>
        /// The IsValid flags are plain bools and are not computed from the Licensed and Total
        /// counts further down. A new instance reports every one as false, so each must be assigned
        /// once the counts are known.
        /// </summary>
        public bool IsValidLicenseKey { get; set; }
        public bool IsValidPayrollLicenseKey { get; set; }
        public string LicenseValidUpTo { get; set; }
        /// <summary>
        /// ExpiredOnDateTime and ExpiredDate are two independent DateTime values. Either one left
        /// unset holds DateTime.MinValue, which sorts before any real date, so a test like
        /// ExpiredDate &lt; DateTime.Now is true for an unset instance.
        /// </summary>
        public DateTime ExpiredOnDateTime { get; set; }
        public bool IsValidEmployeeCount { get; set; }
        public bool IsValidESSEmployeeCount { get; set; }
        public bool IsValidMobilePunchGPSEmployeeCount { get; set; }
        public bool IsValidMobileFacePunchEmployeeCount { get; set; }
        public bool IsValidDeviceCount { get; set; }
        public bool IsValidPayrollEmployeeCount { get; set; }
        public bool IsValidPayrollDeviceCount { get; set; }
        public bool IsAttendanceLicenseExpired { get; set; }
        public bool IsInternationalLicenseError { get; set; }
        public bool IsFacePunhEnable { get; set; }
        public bool IsPayrollLicenseExpired { get; set; }
        public bool IsRemarksApplicable { get; set; }
        public DateTime ExpiredDate { get; set; }
        public bool IsUsePushDataCollectorService { get; set; }
        public bool IsCustomerAutoApproval { get; set; }
        public bool IsShowRestAPIColumn { get; set; }
        public bool IsShowLatitudeLongitudeColumn { get; set; }
        public bool IsShowMatchingLivenessColumn { get; set; }
        public bool IsHighPreciseLocation { get; set; }
        public bool IsAutoGenerateEmpCode { get; set; }
        public bool IsShowComplianceFreeOption { get; set; }
        public bool IsLoginWithMasterPassword { get; set; }
        public string LiecenceKey { get; set; }
        public string EncryptedLiecenceKey { get; set; }
        public string EmpCodePrefix { get; set; }
        public string PyrollLicenseKey { get; set; }
        /// <summary>
        /// Report names and their show switches pair by number. DailyCustomizeReport1Name to 3Name
        /// go with IsShowDailyCustomReport1 to 3, and MonthlyCustomizeReport1Name to 5Name go with
        /// IsShowMonthlyCustomReport1 to 5. The switches are ints that default to 0.
        /// </summary>
        public string DailyCustomizeReport1Name { get; set; }
        public string DailyCustomizeReport2Name { get; set; }
        public string DailyCustomizeReport3Name { get; set; }
        public string MonthlyCustomizeReport1Name { get; set; }
        public string MonthlyCustomizeReport2Name { get; set; }
        public string MonthlyCustomizeReport3Name { get; set; }
        public string MonthlyCustomizeReport4Name { get; set; }
        public string MonthlyCustomizeReport5Name { get; set; }
        public string Prefix { get; set; }
        /// <summary>
        /// Length is a string, so a numeric length must be parsed before use. Prefix is stored
        /// apart from EmpCodePrefix, and nothing links the two.
        /// </summary>
        public string Length { get; set; }
        public int IsShowDailyCustomReport1 { get; set; }
        public int IsShowDailyCustomReport2 { get; set; }
        public int IsShowDailyCustomReport3 { get; set; }
        public int IsShowMonthlyCustomReport1 { get; set; }
        public int IsShowMonthlyCustomReport2 { get; set; }
        public int IsShowMonthlyCustomReport3 { get; set; }
        public int IsShowMonthlyCustomReport4 { get; set; }
        public int IsShowMonthlyCustomReport5 { get; set; }
        public int IsCreditLeaveAtLogin { get; set; }
        public int IsAutoRejectLeave { get; set; }
        public int IsSingleDataFP { get; set; }
        public int IsSetStatusAsP1P2 { get; set; }
        /// <summary>
        /// IsIncludeWOAInAbsent is a bool amid int switches, so it cannot be compared with 1 like
        /// its neighbours.
        /// </summary>
        public bool IsIncludeWOAInAbsent { get; set; }
        public int IsNotCreateDefaultEmployee { get; set; }
        public string Activationcode { get; set; }
        public string PayrollActivationcode { get; set; }
        public string Version { get; set; }
        public bool IsLastMonthPaymentDone { get; set; }
        public string CalcAutoShiftAsPer { get; set; }
        public string CloudCompanyName { get; set; }
        public string CloudURL { get; set; }
        /// <summary>
        /// IsAutoBackUp is an int, while BackupDays and LastBackUpDate are strings, so any day or
        /// date arithmetic needs parsing first.
        /// </summary>
        public int IsAutoBackUp { get; set; }
        public string AutoBackuppath { get; set; }
        public string BackupDays { get; set; }
        public string LastBackUpDate { get; set; }
        public string MinDiffBetweenTwoPunch { get; set; }
        public int IsAutoShift { get; set; }
        /// <summary>
        /// Memo subjects and texts come in pairs for each case: Absent, LateEarly, MissedPunch,
        /// HalfDayForLateEarly and, further down, AllEmp. MemoSignature is a single string, while
        /// the AllEmp pair has its own MemoAllEmpSignature.
        /// </summary>
        public string MemoAbsentSubject { get; set; }
        public string MemoLateEarlySubject { get; set; }
        public string MemoMissedPunchSubject { get; set; }
        public string MemoSignature { get; set; }
        public string MemoAbsentText { get; set; }
        public string MemoLateEarlyText { get; set; }
        public string MemoMissedPunchText { get; set; }
        public string EmployeePhotoPath { get; set; }
        public string MemoHalfDayForLateEarlySubject { get; set; }
        public string MemoHalfDayForLateEarlyText { get; set; }
        public string EmployeePhotoRepository { get; set; }
        public string EmployeeDocumentRepository { get; set; }
        public string DeviceType { get; set; }
        public string EmployeePhotoRepositoryESS { get; set; }
        public string MemoAllEmpSubject { get; set; }
        public string MemoAllEmpText { get; set; }
        public string MemoAllEmpSignature { get; set; }
        /// <summary>
        /// Counts are long. Licensed and Total members pair by kind: device, employee, ESS, mobile
        /// GPS punch and mobile face punch. The two payroll licensed counts have no Total partner
        /// in this class.
        /// </summary>
        public long LicensedDeviceCount { get; set; }
        public long LicensedEmployeeCount { get; set; }
        public long LicensedESSUserCount { get; set; }
        public bool IsEnterpriseLicense { get; set; }
        public long LicensedMobilePunchGPSUserCount { get; set; }
        public long LicensedMobileFacePunchUserCount { get; set; }
        public long PayrollLicensedDeviceCount { get; set; }
        public long PayrollLicensedEmployeeCount { get; set; }
        public long TotalEmployeeCount { get; set; }
        public long TotalDeviceCount { get; set; }
        public long TotalESSEmployeeCount { get; set; }
        public long TotalMobilePunchEmployeeCount { get; set; }
        public long TotalMobileFacePunchEmployeeCount { get; set; }
        /// <summary>
        /// These day counts and limits are ints with no unit in their type, and they default to 0
        /// when not assigned.
        /// </summary>
        public int ODAppliedBeforeDays { get; set; }
        public int AttendanceLockOn { get; set; }
        public int QuarterDayLeaveDuration { get; set; }
        public string OptionalHolidayType { get; set; }
        public string AppPhysicalPath { get; set; }
        public string PayrollWebPhysicalDirectory { get; set; }
        /// <summary>
        /// Each of the two push notifications is stored as text plus a time string. The time is not
        /// a TimeSpan, so scheduling code must parse it.
        /// </summary>
        public string PushNotification1 { get; set; }
        public string PushNotification2 { get; set; }
        public string PushNotification1Time { get; set; }
        public string PushNotification2Time { get; set; }
        /// <summary>
        /// The provision and module switches that follow are plain bools, so a freshly built
        /// instance has every one false until assigned.
        /// </summary>
        public bool SMSprovision { get; set; }
        public bool RestrictedHolidayprovision { get; set; }
        public bool CompOffprovision { get; set; }
        public bool LabourWelfarFundProvision { get; set; }
        public bool EmployeeLoan { get; set; }
        public bool EmployeeAdvance { get; set; }
        public bool EmployeeBonus { get; set; }
        public bool EmployeeVOLPF { get; set; }
        public bool EmployeeReimbrusment { get; set; }
        public bool EmployeeArrear { get; set; }
        public bool EmployeeLeaveEncashment { get; set; }
        public bool EmployeeGratuity { get; set; }
        public bool ProfessionalTax { get; set; }
        public bool MultiShift { get; set; }
        public bool ShiftRoster { get; set; }
        public bool IsDeluserMaAsDeorResi { get; set; }
        /// <summary>
        /// IsAutoRecalculateAttendance and IsSendDeviceStatusOnMail are bools, each followed by an
        /// int interval. The interval is kept even when its switch is false.
        /// </summary>
        public bool IsAutoRecalculateAttendance { get; set; }
        public int AutoRecalculateAttendanceInterval { get; set; }
        public int BackDaysRecalculation { get; set; }
        public bool IsSendDeviceStatusOnMail { get; set; }
        public int DeviceStatusOnMailInterval { get; set; }
        public bool IsNewUserInDefault { get; set; }
        public bool IsAddUserInDevice { get; set; }
        public bool IsResignEmpNotPFor { get; set; }
        public bool IsShowGeoDistanceColumn { get; set; }
        public bool IsSyncOfflinePunch { get; set; }
        public bool IsSendPushNotificatoToManager { get; set; }
        public bool DeleteFromAllMachine { get; set; }
        public int NotPresentDays { get; set; }
        public bool IsIncludeManagerInCC { get; set; }
        /// <summary>
        /// CCMailId is one string, IsIncludeManagerInCC is a separate bool, and nothing here merges
        /// the two.
        /// </summary>
        public string CCMailId { get; set; }
        public int LeaveCreditDay { get; set; }
        public int IsGenerateCompanyWise { get; set; }
        public int IsAttRegulFutureDays { get; set; }
        public bool IsStrongPasswordPolicy { get; set; }
        public int PasswordAge { get; set; }
        public bool IsSaveAttendancePhoto { get; set; }
        public bool IsSaveUnauthorizeLogs { get; set; }
        public int PostLeaveDays { get; set; }
        /// <summary>
        /// From here to ManagerDetailsPendingApprovals, each report and screen has one bool, all
        /// false on a new instance. Any check of them therefore treats an unassigned object as
        /// having every one turned off.
        /// </summary>
        public bool WeeklyAttendance { get; set; }
        public bool YearlySummaryReport { get; set; }
        public bool RestrictedHolidayReport { get; set; }
        public bool LeaveEntryReport { get; set; }
        public bool CompOffEntryReport { get; set; }
        public bool WeeklyOffHolidayPresentReport { get; set; }
        public bool OutDoorEntryReport { get; set; }
        public bool LeaveSummaryReport { get; set; }
        public bool GenerateMemo { get; set; }
        public bool RandomCheckReport { get; set; }
        public bool FlatFileFormat { get; set; }
        public bool AbnormalityReport { get; set; }
        public bool EmployeeDetailsReport { get; set; }
        public bool CustomizeReport { get; set; }
        public bool ExportToExcel { get; set; }
        public bool AdvanceCategory { get; set; }
        public bool WorkCode { get; set; }
        public bool HolidayGroup { get; set; }
        public bool EmployeeLeaveManualEntry { get; set; }
        public bool CarryForwardEmployeeLeave { get; set; }
        public bool DeviceLogsWithAttPhoto { get; set; }
        public bool EmployeeAnnualLeaveAccrual { get; set; }
        public bool OverrideLeaveBalance { get; set; }
        public bool CustomHeaderText { get; set; }
        public bool GraphicReport { get; set; }
        public bool DeviceLogReportMatrix { get; set; }
        public bool ReminderForReportingManager { get; set; }
        public bool ClassifiedAggreate { get; set; }
        public bool DailyCustomize { get; set; }
        public bool ApplyLeave { get; set; }
        public bool ApplyCompOffGrant { get; set; }
        public bool ApplyCompOff { get; set; }
        public bool EmployeeLeaveEntries { get; set; }
        public bool EmployeeLeaveCreditHistory { get; set; }
        public bool CancelEmployeeLeaveEntries { get; set; }
        public bool EmployeeDocumentManager { get; set; }
        public bool ApplyEmployeeLeave { get; set; }
        public bool ApplyOutDoor { get; set; }
        public bool EmployeeOutDoorEntries { get; set; }
        public bool CancelEmployeeOutDoorEntries { get; set; }
        public bool PublicHolidayList { get; set; }
        public bool ApplyAttendanceRegularization { get; set; }
        public bool AttendanceInfo { get; set; }
        public bool SwipeDetails { get; set; }
        public bool AssignDelegate { get; set; }
        public bool ManagerDetailsEmployeeAttendanceDetails { get; set; }
        public bool ManagerDetailsEmployeeWeeklyAttendance { get; set; }
        public bool ManagerDetailsEmployeeDeviceLogs { get; set; }
        public bool ManagerDetailsEmployeeOutDoorEntries { get; set; }
        public bool ManagerDetailsEmployeeLeaveEntries { get; set; }
        public bool ManagerDetailsEmployeeCompOffAccrual { get; set; }
        public bool ManagerDetailsPendingApprovals { get; set; }
        public bool IsAddUserInDeviceByLocation { get; set; }
        public bool IsClockInClockOutAutoApproved { get; set; }
        public bool IsRejectBlankLocation { get; set; }
        public bool IsValidateIMEI { get; set; }
        public bool IsValidateLoginName { get; set; }
        public bool IsMasterClient { get; set; }
        public bool IsSyncBWDeviceGrpBy { get; set; }
        public bool IsSDNameInPRecords { get; set; }
        public bool IsUploadDBFrmCmd { get; set; }
        public bool IsValidateWoHoExists { get; set; }
        public bool IsShowSupervisor { get; set; }
        public bool IsShowBckandClrLogRecord { get; set; }
        public bool IsShowRestoreLogRecords { get; set; }
        public bool IsAutoCreditLeave { get; set; }
        public bool IsValidateGeoFencing { get; set; }
        /// <summary>
        /// The switches from here to IsWorkerProcess are ints, not bools like the run above, so
        /// they are tested against a number.
        /// </summary>
        public int IsCheckEmployeeBlow18 { get; set; }
        public int IsValidateUIDNo { get; set; }
        public int IsValidatePANNo { get; set; }
        public int IsValidateUANNo { get; set; }
        public int IsValidatePFNO { get; set; }
        public int IsValidateESINO { get; set; }
        public int IsCheckDBLicenseOnly { get; set; }
        public int IsCheckTransferPromotion { get; set; }
        public int IsConvertToHex { get; set; }
        public int IsWorkerProcess { get; set; }
        /// <summary>
        /// ClutureTimeZoneId is an int and ClutureTimeZoneName is a string. They are stored
        /// separately, so changing one does not update the other.
        /// </summary>
        public int ClutureTimeZoneId { get; set; }
        /// <summary>
        /// These bools are stored apart from the int IsDeviceCodeSame and IsFixedShift above.
        /// </summary>
        public bool IsDeviceCodeSameBool { get; set; }
        public bool IsFixedShiftBool { get; set; }
        public string OnBoardingTemplate { get; set; }
        public string ClutureTimeZoneName { get; set; }
        public bool IsRejectBlankSelfie { get; set; }
        public bool IsEnableEmployeeScreenCapture { get; set; }
        /// <summary>
        /// AdvanceHoursLeave, AllowedAttRegInMonth, GPAttReg and TrackingDuration are ints that
        /// default to 0, and nothing here bounds them.
        /// </summary>
        public int AdvanceHoursLeave { get; set; }
        public int AllowedAttRegInMonth { get; set; }
        public int GPAttReg { get; set; }
        public int TrackingDuration { get; set; }
        public bool IsSaveLivePunchOnly { get; set; }
        public bool IsSaveAntiPassLog { get; set; }
        /// <summary>
        /// These request settings are all strings, including SuccessResponseCode, so an int status
        /// code must be turned into text, or the code parsed, before they are compared.
        /// BodyCustomText1Key/Value and BodyCustomText2Key/Value form two separate key and value
        /// pairs.
        /// </summary>
        public string APIURL { get; set; }
        public string MethodType { get; set; }
        public string BodyText { get; set; }
        public string SuccessResponseCode { get; set; }
        public string SpeedFaceComKey { get; set; }
        public string APIAuthorizationHeaderName { get; set; }
        public string APIAuthorizationHeaderKey { get; set; }
        public string BodyCustomText1Key { get; set; }
        public string BodyCustomText1Value { get; set; }
        public string BodyCustomText2Key { get; set; }
        public string BodyCustomText2Value { get; set; }
        /// <summary>
        /// ESSVersion is kept apart from Version above. Both are strings, so comparing them as
        /// versions needs parsing, since text order puts "10" before "9".
        /// </summary>
        public string ESSVersion { get; set; }
    }
}
