/*
 * Mutable property bags that carry records for document templates, biometric devices, device
 * commands and punch logs, visitors, screen captures, attendance, shifts, salary history,
 * overtime, leave entries and leave types. They share no state and need no call order. Nearly
 * every member is an auto-property whose default is zero, null or DateTime.MinValue, and the
 * classes enforce no ranges or formats. Behaviour exists in only two places: EmployeeLeaveEntry
 * parses its date strings into DateTime when read, and LeaveType exposes read-only aliases of its
 * own fields. Every class except EmployeeBio is public.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// SelctedEmployeeIds packs every selected id into one string, so the class sets no rule on
    /// separators, duplicates or an empty selection; the consumer decides all of that.
    /// </summary>
    public class GenerateDocumentTemplate
    {
        public string SelctedEmployeeIds { get; set; }
        public string FileName { get; set; }
    }
    /// <summary>
    /// LastModifiedOn and ModifiedDate are separate non-nullable DateTime values, so an unset one
    /// reads as DateTime.MinValue rather than null, and nothing here keeps the two in step.
    /// </summary>
    public class EditorDocumentTemplate
    {
        public int DocumentTemplateId { get; set; }
        public string DocumentTemplateName { get; set; }
        public string DocumentTemplateType { get; set; }
        public string DocumentTemplateMailHeader { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public string LastModifiedBy { get; set; }
        public string FileName { get; set; }
        public string Feedback { get; set; }
        public string UploadedFeedbackFile { get; set; }        
        public DateTime ModifiedDate { get; set; }       
        /// <summary>
        /// AllowHtml makes ASP.NET MVC request validation skip this property during model binding,
        /// so a posted template can carry markup; without it a post containing tags would be
        /// rejected before the action runs. Only this property is exempt, so markup in any other
        /// field here is still refused. The fully qualified attribute also means this library must
        /// reference the MVC assembly.
        /// </summary>
        [System.Web.Mvc.AllowHtml]
        public string DocumentTemplate { get; set; }
        public string TestMailId { get; set; }
        public string CandidateIds { get; set; }
        /// <summary>
        /// The four margins and Islandscape are plain ints that default to zero; no range is
        /// checked here, so negative or very large values pass through unchanged to whatever lays
        /// out the document.
        /// </summary>
        public int bottommargin { get; set; }
        public int leftmargin { get; set; }
        public int rightmargin { get; set; }
        public int topmargin { get; set; }
        public int Islandscape { get; set; }
    }

    /// <summary>
    /// FromDate and ToDate travel as strings, not DateTime, so their format is whatever the sender
    /// used and parsing falls to the consumer; BiometricIds likewise holds several ids in one
    /// string.
    /// </summary>
    public class DeviceAction
    {
        public string BiometricIds { get; set; }
        public string ActionName { get; set; }
        public string FromDate { get; set; }
        public string Value { get; set; }
        public string ToDate { get; set; }
        public string oldPass { get; set; }
        public string newPass { get; set; }
    }
    public class DeviceOperationLogs
    {
        /// <summary>
        /// DeviceOperationLogExecutedOn is non-nullable, so a log built without it reads as
        /// DateTime.MinValue rather than as missing.
        /// </summary>
        public string DeviceOperationLogCode { get; set; }
        public DateTime DeviceOperationLogExecutedOn { get; set; }
        public string SerialNumber { get; set; }
        public string SLogDescription { get; set; }
        public string UserId { get; set; }
        public string EnrollUserId { get; set; }
        public string DeviceSName { get; set; }
        public string OperationLogTypeName { get; set; }
    }
    /// <summary>
    /// UserCount, FPCount and AttLogsCount are strings, so totals or sorting need parsing first;
    /// sorted as text, "10" comes before "9".
    /// </summary>
    public class BiometricCheck
    {
        public int DeviceId { get; set; }
        public int MasterDeviceId { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceModel { get; set; }
        public string UserCount { get; set; }
        public string FPCount { get; set; }
        public string AttLogsCount { get; set; }
        public string LastPing { get; set; }
        public string ServerURL { get; set; }
        public string BiometricDirection { get; set; }
        /// <summary>
        /// IsBListed is an int flag with default zero; this class does not limit the values it may
        /// hold.
        /// </summary>
        public int IsBListed { get; set; }
    }

    public class BiometricAPI
	{
		public string BiometricSName { get; set; }
		public string BiometricSerialNumber { get; set; }
	}
	/// <summary>
	/// Every property is a string, including FPCount and IsPassword, so counts and flags arrive as
	/// text and must be parsed before any numeric or boolean test.
	/// </summary>
	public class DeviceUsersModel
    {
        public string EmployeeCodeInDevice { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string DetailedPrivilege { get; set; }
        public string FPCount { get; set; }
        public string IsPassword { get; set; }
        public string CardNumber { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// DeviceId is a string here while BiometricCheck uses an int, so matching the two needs a
    /// conversion. EmployeeCodeInDevices and EmployeeCodes each hold several values in a single
    /// string.
    /// </summary>
    public class ViewDeviceUsersAction
    {
        public string EmployeeCodeInDevices { get; set; }
        public string EmployeeCodes { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceId { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceSeries { get; set; }
        public string ActionName { get; set; }
    }

    /// <summary>
    /// Some facts are stored twice in different types, and nothing in the class keeps the copies in
    /// step: LastPing as text beside LastPingDateTime, and LastLogDownloadDate as text beside
    /// LastLogDownloadDate_DateTime. Setting one leaves its twin unchanged.
    /// </summary>
    public class Biometric
    {
        public int BiometricId { get; set; }
        public int DeviceGroupId { get; set; }
        public string BiometricFName { get; set; }
        public string BiometricSName { get; set; }
        public string BiometricDirection { get; set; }
        public string BiometricSerialNumber { get; set; }
        public string BiometricConnectionType { get; set; }
        public string BiometricIpAddress { get; set; }
        public int CompanyId { get; set; }
        public string CategoryIds { get; set; }
        public string BaudRate { get; set; }
        public string ComPort { get; set; }
        public string LastLogDownloadDate { get; set; }
        public string CommKey { get; set; }
        public string TransactionStamp { get; set; }
        public string LastPing { get; set; }
        public DateTime LastPingDateTime { get; set; }
        public DateTime LastLogDownloadDate_DateTime { get; set; }
        public string DeviceType { get; set; }
        public string OpStamp { get; set; }
        public string DownLoadType { get; set; }
        public string Timezone { get; set; }
        public int DeviceLocation { get; set; }
        public string TimeOut { get; set; }
        /// <summary>
        /// IsRealTime and the later Is… members are ints rather than bools, so a test must compare
        /// against a number; the class accepts any int.
        /// </summary>
        public int IsRealTime { get; set; }
        public string TransTimes { get; set; }
        public string TransInterval { get; set; }
        public string DeviceVendor { get; set; }
        public string TransFlag { get; set; }
        public int MasterDeviceId { get; set; }
        public int AdminId { get; set; }
        public string operationStamp { get; set; }
        public int IsFaceDevice { get; set; }
        public int IsAIDevice { get; set; }
        public int IsUploadVisitor { get; set; }
        public int IsBListed { get; set; }
        public int MajorVer { get; set; }
        public int MinorVer { get; set; }
        public string DeviceInfo { get; set; }
        public string email { get; set; }
        public string MachineId { get; set; }
        public int DepartmentId { get; set; }
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// As in BiometricCheck, the device counts here are strings and need parsing before
        /// arithmetic or numeric sorting.
        /// </summary>
        public string UserCount { get; set; }
        public string FPCount { get; set; }
        public string FaceCount { get; set; }
        public string AttLogsCount { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceSeries { get; set; }
        public string ServerURL { get; set; }
        /// <summary>
        /// AttLog through ChgFP are ten independent ints, each defaulting to zero, with no bounds
        /// applied here.
        /// </summary>
        public int AttLog { get; set; }
        public int OpLog { get; set; }
        public int AttPhoto { get; set; }
        public int EnrollFP { get; set; }
        public int EnrollUser { get; set; }
        public int FACE { get; set; }
        public int UserPic { get; set; }
        public int FPImag { get; set; }
        public int ChgUser { get; set; }
        public int ChgFP { get; set; }
        public string LocationCode { get; set; }
        public string CompanySName { get; set; }
        public string DeviceConnectivityStatus { get; set; }
        public string DeviceModelManufacturer { get; set; }
    }
	/// <summary>
	/// DeviceGroupId has the same name and int type as Biometric.DeviceGroupId, so the two can be
	/// compared directly.
	/// </summary>
	public class DeviceDetailsGroup
	{
		public int DeviceGroupId { get; set; }
		public string DeviceGroupName { get; set; }
        public string Description { get; set; }
	}
	/// <summary>
	/// DeviceCommandId is a long, unlike the int ids elsewhere in this file; a value above
	/// int.MaxValue (2,147,483,647) does not fit any int field it is copied into. CreationDate,
	/// ExecutionDate and LastPing are non-nullable, so a command not yet run shows
	/// DateTime.MinValue unless set.
	/// </summary>
	public class DeviceBioCommand
    {
        public long DeviceCommandId { get; set; }
        public string Title { get; set; }
        public string DeviceCommand { get; set; }
        public string SerialNumber { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ExecutionDate { get; set; }
        public string ReturnValue { get; set; }
        public string HDeviceCommand { get; set; }
        public string CmdParmStr { get; set; }
        public string CommandFrom { get; set; }
        public string DeviceSName { get; set; }
        public string DeviceConnectivityStatus { get; set; }
        public DateTime LastPing { get; set; }
    }
    /// <summary>
    /// GrossSalary and CTC are decimal, which keeps base-ten amounts exact where double would
    /// round, for example 0.1 + 0.2 adds to exactly 0.3.
    /// </summary>
    public class EmployeeDocumentTemplate
    {
        public int EmployeeId { get; set; }
        public int EmployeeCTCId { get; set; }
            public decimal GrossSalary { get; set; }
            public decimal CTC { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string CategorySName { get; set; }
        public string Gender { get; set; }
        public string Location { get; set; }
        public string CompanyAddress { get; set; }
        public string EmployeePhotoVersion { get; set; }
    }
    /// <summary>
    /// Every property of BiometricLogs_Grid also appears here with the same name and type, so
    /// copying grid values by name into this class loses nothing. The reverse copy drops many
    /// members.
    /// </summary>
    public class BiometricLogs
    {
        public int BiometricLogId { get; set; }
        public int BiometricId { get; set; }
        public int IsApproved { get; set; }
        public int StaffId { get; set; }
        public string DBInsertionDate { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string SwipeDate { get; set; }
        /// <summary>
        /// SwipeDate, SwipeDateTime and SwipeDateTimeStr are three independent members; setting one
        /// does not update the others.
        /// </summary>
        public DateTime SwipeDateTime { get; set; }
        public string SwipeDateTimeStr { get; set; }
        public string PunchDirection { get; set; }
        public string PunchAttDirection { get; set; }
        public string WorkCode { get; set; }
        public string LogRecordLocation { get; set; }
        public string DeviceSName { get; set; }
        public string SerialNumber { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
        public string VerifyModeText { get; set; }
        public int IsAttPhotoExists { get; set; }
        /// <summary>
        /// EmployeeId is a string here, while the employee classes below use int, so joining across
        /// them needs a conversion.
        /// </summary>
        public string EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string EmployeeName { get; set; }
        public string ManagerId { get; set; }
        public string Remarks { get; set; }
        public string ManagerRemarks { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime LogsApproveDeclineDateTime { get; set; }
        public string ToDate { get; set; }
        public string Time { get; set; }
        public string SelctedEmployeeIds { get; set; }
        public string SelctedUserIds { get; set; }
        public string UserId { get; set; }
        public string VerificationMode { get; set; }
        /// <summary>
        /// Longitude, Temperature, Lattitude and the score fields are strings, so any numeric
        /// comparison needs parsing; Lattitude must be used with its spelling as written by
        /// anything that maps by name.
        /// </summary>
        public string Longitude { get; set; }
        public string Temperature { get; set; }
        public string TemperatureState { get; set; }
        public string Lattitude { get; set; }
        public string EmployeeAttendancePhotoUrl { get; set; }
        public string GeoFenceLocationName { get; set; }
        public int IsSuccessAPI { get; set; }
        public int IsFTPUpload { get; set; }
        public DateTime FTPUploadOn { get; set; }
        public string APIResponseText { get; set; }
        public DateTime DownloadDate { get; set; }
        public string AttenndanceMarkingType { get; set; }
        public int GeoFenceDistancePunch { get; set; }
        public string LivenessScore { get; set; }
        public string MatchingScore { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceSeries { get; set; }
    }
    /// <summary>
    /// This is a strict subset of BiometricLogs with matching names and types. A field added here
    /// without the same name and type there breaks that one-to-one correspondence.
    /// </summary>
    public class BiometricLogs_Grid
    {
        public int BiometricLogId { get; set; }
        public int BiometricId { get; set; }
        public DateTime DownloadDate { get; set; }
        public string SwipeDateTimeStr { get; set; }
        public string DeviceSName { get; set; }
        public string SerialNumber { get; set; }
        public string PunchAttDirection { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string VerificationMode { get; set; }
        public int IsApproved { get; set; }
        public string ApprovedBy { get; set; }
        public string Remarks { get; set; }
        public string ManagerRemarks { get; set; }
        public string Longitude { get; set; }
        public string Lattitude { get; set; }
        public int IsSuccessAPI { get; set; }
        public string EmployeeAttendancePhotoUrl { get; set; }
        public string GeoFenceLocationName { get; set; }
        public string APIResponseText { get; set; }
        public DateTime SwipeDateTime { get; set; }
        public string LogRecordLocation { get; set; }
        public int StaffId { get; set; }
        public int IsAttPhotoExists { get; set; }
        public string Gender { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public int GeoFenceDistancePunch { get; set; }
        public string LivenessScore { get; set; }
        public string MatchingScore { get; set; }
        public string AttenndanceMarkingType { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceSeries { get; set; }
    }
    /// <summary>
    /// CheckIn and CheckOut are non-nullable, so a visitor who has not checked out shows
    /// DateTime.MinValue rather than null unless the value is set.
    /// </summary>
    public class VisitorBiometricLogs
    {
        public string DeviceSName { get; set; }
        public DateTime LogDate { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string VisitorName { get; set; }
        public string VisitorMobileNumber { get; set; }
        public string VisitorCompanyName { get; set; }
        public string Gender { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string EmployeeAttendancePhotoUrl { get; set; }
        public string VisitorDeviceCode { get; set; }
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }
    }
    /// <summary>
    /// FileSize is a long, so sizes above int.MaxValue bytes fit; IntervalDuration is text and
    /// needs parsing before any arithmetic.
    /// </summary>
    public class EmployeeCaptureScreen
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCaptureScreenUrl { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime AttendanceDate { get; set; }
        public string IntervalDuration { get; set; }
        public long FileSize { get; set; }
    }
    /// <summary>
    /// HiberNateTime, WorkingHours and TotalDuration are ints, each with a string twin; nothing
    /// here derives one from the other, so both must be set together.
    /// </summary>
    public class EmployeeIdealTime
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string LocationName { get; set; }
        public string DayName { get; set; }
        public string AttendanceStatus { get; set; }
        public int LocationId { get; set; }
        public int DepartmentId { get; set; }
        public int CompanyId { get; set; }
        public DateTime AttendanceDate { get; set; }
        public string AttendanceDateStr { get; set; }
        public int HiberNateTime { get; set; }
        public int WorkingHours { get; set; }
        public int TotalDuration { get; set; }
        public string HiberNateTimeStr { get; set; }
        public string WorkingHoursStr { get; set; }
        public string TotalDurationStr { get; set; }
        public string FirstScreenShotTime { get; set; }
        public string LastScreenShotTime { get; set; }
    }
    /// <summary>
    /// StausCode is spelled this way here but StatusCode in EmployeeAttLogs, so a name-based copy
    /// between the two classes leaves it unset.
    /// </summary>
    public class EmployeePenalize
    {
        public int EmployeeId { get; set; }
        public DateTime AttendanceDate { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Shift { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string TotalDurationInHHMM { get; set; }
        public string LateGoingInHHMM { get; set; }
        public string EarlyComingInHHMM { get; set; }
        public string StausCode { get; set; }
        public string DetailedStatus { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
        public string CompanySName { get; set; }
    }
    /// <summary>
    /// No access modifier makes this class internal, so only code in this assembly can use it,
    /// unlike every other class in this file.
    /// </summary>
    class EmployeeBio
    {
        public int EmployeeBioId { get; set; }
        public int EmployeeId { get; set; }
        public int BioId { get; set; }
        public string BioType { get; set; }
        public string BioVersion { get; set; }
        public string Bio { get; set; }
    }
    /// <summary>
    /// Employees can arrive three ways: a single EmployeeId, the EmployeeIds list, or the
    /// SelctedEmployeeIds string. The class does not say which one wins.
    /// </summary>
    public class EmployeeShift
    {
        public int EmployeeShiftId { get; set; }
        public int ShiftId { get; set; }
        public int EmployeeId { get; set; }
        public string Shiftdate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// ArrayList is untyped and null by default, so readers must null-check it and cast each
        /// element from object; a wrong cast fails only at run time.
        /// </summary>
        public ArrayList EmployeeIds { get; set; }
        public string ShiftType { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string ShiftCode { get; set; }
        public string LastModifiedBy { get; set; }
        public string LastModifiedDate { get; set; }
        public string SelctedEmployeeIds { get; set; }
        /// <summary>
        /// LastModifiedDate as text and LastModifiedDate_DateTime are independent copies; nothing
        /// syncs them.
        /// </summary>
        public DateTime LastModifiedDate_DateTime { get; set; }
    }
    /// <summary>
    /// Durations such as LateGoingInHHMM are preformatted text, so summing them needs parsing.
    /// LastSyncWithHRMS and LastUpdatedOn default to DateTime.MinValue when unset.
    /// </summary>
    public class EmployeeAttLogs
    {
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public DateTime AttendanceDate { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string LateGoingInHHMM { get; set; }
        public string EarlyComingInHHMM { get; set; }
        public string TotalDurationInHHMM { get; set; }
        public string Status { get; set; }
        public string DetailedStatus { get; set; }
        public string StatusCode { get; set; }
        public string OverTimeHHMM { get; set; }
        public string AttendanceAPIResponseText { get; set; }
        public int IsSuccessAttendanceAPI { get; set; }
        public DateTime LastSyncWithHRMS { get; set; }
        public DateTime LastUpdatedOn { get; set; }
    }
    /// <summary>
    /// EffectiveFromChart is a separate string and is not computed from EffectiveFrom, so the two
    /// must be set together.
    /// </summary>
    public class EmployeeSalaryRevisionHistory
    {
        public DateTime EffectiveFrom { get; set; }
        public decimal CTC { get; set; }
        public decimal GrossSalary { get; set; }
        public string EffectiveFromChart { get; set; }
    }
    public class EmployeeLeaveEntry
    {
        public int EmployeeLeaveEntryId { get; set; }
        public int LeaveTypeId { get; set; }
        public int EmployeeId { get; set; }
        public int HolidayId { get; set; }
        /// <summary>
        /// LeaveDate and ToDate are the source strings parsed by the DateTime accessors below,
        /// whenever those hold no value of their own.
        /// </summary>
        public string LeaveDate { get; set; }
        public string ToDate { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
        public string PresentDay { get; set; }
        public int IsApproved { get; set; }
        public int IsAutoDeduct { get; set; }
        public string LeaveStatus { get; set; }
        /// <summary>
        /// TotalLeaveCount and BetweenDaysCount are doubles, so fractional counts such as 1.5 fit.
        /// TotalLeaveDays is a separate string and BetweenDaysCountArray a separate list; neither
        /// is derived from these.
        /// </summary>
        public double TotalLeaveCount { get; set; }
        public int LeaveDuration { get; set; }
        /// <summary>
        /// These three ArrayLists are null until assigned and hold untyped objects, so readers must
        /// null-check them and cast each item.
        /// </summary>
        public ArrayList EmployeeIds { get; set; }
        public ArrayList EmployeeCodes { get; set; }
        public ArrayList BetweenDaysCountArray { get; set; }
        public string ApprovedBy { get; set; }
        public string Remarks { get; set; }
        public string Reason { get; set; }
        public string LeaveAppliedBy { get; set; }
        public bool IsApplyingLeave { get; set; }
        public string WOP_HPDate { get; set; }
        public string LastModifiedBy { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string SelctedEmployeeIds { get; set; }
        public string ContactNumber { get; set; }
        public string ApplicableSession { get; set; }
        public string LastModifiedDate { get; set; }
        public string LeaveApplicationStatus { get; set; }
        public string LeaveSubCategory { get; set; }
        public string AppliedDate { get; set; }
        public string ApprovedDeclinedDate { get; set; }
        public string ManagerRemarks { get; set; }
        public string OlderFromDate { get; set; }
        public string OlderToDate { get; set; }
        public int LastModifiedByEmployeeId { get; set; }
        public string LeaveTypeCode { get; set; }
        public string ActualAppliedDate { get; set; }
        public double BetweenDaysCount { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string CategorySName { get; set; }
        public string Designation { get; set; }
        public string Location { get; set; }
        public string Status { get; set; }
        public string EmployementType { get; set; }
        public string TotalLeaveDays { get; set; }
        public bool IsCameFromAttendanceCalculation { get; set; }
        // read by the self-service grids (021): the dates as dates, the approval as Yes/No, the attached file
        private DateTime? _LeaveDateDateTime, _ToDateDateTime;
        /// <summary>
        /// With nothing set, each read parses LeaveDate afresh through Convert.ToDateTime: a null
        /// LeaveDate yields DateTime.MinValue, and text that will not parse throws FormatException
        /// at the read, not at assignment. Parsing uses the current culture, so a day-first string
        /// can read as a different date under a month-first culture. Once the setter runs, its
        /// value is held and returned from then on, even if LeaveDate changes later; nothing clears
        /// it back to null.
        /// </summary>
        public DateTime LeaveDateDateTime { get => _LeaveDateDateTime ?? Convert.ToDateTime(LeaveDate); set => _LeaveDateDateTime = value; }
        /// <summary>
        /// This works like LeaveDateDateTime but parses ToDate; the two stored values are
        /// independent, so a stored ToDateDateTime is not checked against LeaveDateDateTime.
        /// </summary>
        public DateTime ToDateDateTime { get => _ToDateDateTime ?? Convert.ToDateTime(ToDate); set => _ToDateDateTime = value; }
        /// <summary>
        /// IsApprovedStr is its own string, not computed from the int IsApproved, so whoever fills
        /// the object must set both.
        /// </summary>
        public string IsApprovedStr { get; set; }
        public string AttachmentFileName { get; set; }
    }
    public class EmployeeOTApproved
    {
        public int EmployeeOTApprovedId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int OverTime { get; set; }
        public int ActualOverTime { get; set; }
        /// <summary>
        /// AppliedDate, AttendanceDate and ApprovedDate are non-nullable, so an entry that is not
        /// yet approved reads DateTime.MinValue for ApprovedDate unless it is set.
        /// </summary>
        public DateTime AppliedDate { get; set; }
        public DateTime AttendanceDate { get; set; }
        public int IsApproved { get; set; }
        public DateTime ApprovedDate { get; set; }
        public string ApprovedBy { get; set; }
        public string Remarks { get; set; }
        public string ManagerRemarks { get; set; }
    }
	/// <summary>
	/// Most flags here are ints, but IsAutoCredit_Leave and IsCheckforPreviousYear are bools.
	/// YearlyLimit and CarryForwardLimit are strings while LeaveCarryMaxLimit is an int, so limits
	/// must be parsed before they are compared.
	/// </summary>
	public class LeaveType
	{
		public int LeaveTypeId { get; set; }
		public int CategoryId { get; set; }
		public int LeaveCarryMaxLimit { get; set; }
		public int IsNegativeBalanceApplicable { get; set; }
		public int RecordStatus { get; set; }
		public string FullLeaveName { get; set; }
		public string ShortLeaveName { get; set; }
        public string ClubLeaveTypesId { get; set; }
		public string Gender { get; set; }
		public string YearlyLimit { get; set; }
		public string Description { get; set; }
		public string CarryForwardLimit { get; set; }
		public string AllotFrom { get; set; }
		public string AvailFrom { get; set; }
		public int AllotAfterDaysEmployment { get; set; }
		public int EmploymentCompleted { get; set; }
		public int AvailAfterDaysEmployment { get; set; }
		/// <summary>
		/// These are doubles, so half-day values such as 0.5 can be stored; no range is checked
		/// here, and negatives are accepted.
		/// </summary>
		public double IncreaseLeaveBy { get; set; }
		public double MaxTakePerMonth { get; set; }
		public double MaxNegativeBalance { get; set; }
		public int PreLeaveAppliedWithIn_Days { get; set; }
		public int PostLeaveAppliedWithIn_Days { get; set; }
		public int MedicalAttachedMoreThen_Leave { get; set; }
		public string AllotOnMonthDay { get; set; }
		public string AllotmentType { get; set; }
		public int IsLeaveEncashment { get; set; }
		public int IsEncashmentonExcessBalance { get; set; }
		public double LeaveEncashmentMinBalance { get; set; }
		public double LeaveEncashmentMaxEncash { get; set; }
		public int IsLossOfPay { get; set; }
        public string LeaveTypeEffFrom { get; set; }
        // the names the self-service controllers (021) read them under
        public string LeaveTypeName => FullLeaveName;
        public string LeaveTypeCode => ShortLeaveName;
        public int IsAllowNegativeBalance => IsNegativeBalanceApplicable;
        public DateTime LastLeaveCreditedOn { get; set; }
        public int GraceDaysForConfirmation { get; set; }
        public int GraceDaysEmploymentCompleted{ get; set; }
        public int IsProrated { get; set; }
        public int IsEarnedLeave { get; set; }
        public bool IsAutoCredit_Leave { get; set; }
        public int IsShortLeave { get; set; }
        public double MinLeaveAvailPerInst { get; set; }
        public double MaxLeaveAvailPerInst { get; set; }
        public double MinGapBwTwoInst { get; set; }
        public double MaxAllowInstYear { get; set; }
        public string ApplicableLeaveStatus { get; set; }
        /// <summary>
        /// LeaveTypeEffFromUpdated is independent of LeaveTypeEffFrom; nothing copies one into the
        /// other.
        /// </summary>
        public string LeaveTypeEffFromUpdated { get; set; }
        public int LeavetAllotment { get; set; }
        /// <summary>
        /// Both lists are null until assigned. They sit beside the single-string ClubLeaveTypesId
        /// and ApplicableLeaveStatus, and nothing keeps each list and its string in agreement.
        /// </summary>
        public List<string> LeaveTypeClubbedWithList { get; set; }
        public List<string> LeaveTypeApplocableLeaveStatusList { get; set; }
        public int IsRestrictFutureDate { get; set; }
        public bool IsCheckforPreviousYear { get; set; }
    }
}
