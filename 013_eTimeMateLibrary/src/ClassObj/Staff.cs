/*
 * Holds one employee as a flat set of settable properties, filled column by column from a query
 * row and read back by the screens, the API and payroll. CommonFunction.ConvertDataTable fills it
 * by matching column names to writable properties, ignoring case and skipping DBNull. An absent or
 * null column leaves the default in place: null for text, 0 for ints, false for bools. The closing
 * aliases only forward to the primary properties and have no setters of their own.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employee as the employee screens, the API and the attendance code read it from the
    /// Employees row. Ids of the linked masters are ints; dates are yyyy-MM-dd strings; the
    /// Is... role and feature switches are bools, the Is... columns stored as numbers are ints.
    /// </summary>
    public class Staff
    {
        public int StaffId { get; set; }
        public string StaffCode { get; set; }
        public string StaffName { get; set; }
        public string EmployeeInitial { get; set; }
        /// <summary>
        /// When this code is handed to CommonFunction's device buffers, the newer-firmware form
        /// keeps only its first 14 UTF-16 characters. The older form parses it with
        /// Convert.ToUInt64, so codes for older firmware must be plain digits that fit in five
        /// bytes.
        /// </summary>
        public string EmployeeCodeInDevice { get; set; }
        public string EmployeeDeviceGroup { get; set; }
        /// <summary>
        /// A password given to setEmployee goes through Convert.ToInt32 and has its digit count
        /// kept in a nibble, so it must be digits only.
        /// </summary>
        public string EmployeeDevicePassword { get; set; }
        public string EmployeeDeviceToken { get; set; }

        /// <summary>
        /// AttSettingId is the category, BranchId the company and DivisionId the department.
        /// </summary>
        public int AttSettingId { get; set; }
        public int BranchId { get; set; }
        public int DivisionId { get; set; }
        public string CategorySName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string Designation { get; set; }
        public string EmployementType { get; set; }
        public string Grade { get; set; }
        public string Team { get; set; }
        public string Location { get; set; }
        public string LocationName { get; set; }
        public int LocationGroupId { get; set; }
        public string WorkPlace { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Comma-wrapped list of reporting manager ids, for example ",0,".
        /// </summary>
        public string ReportTo { get; set; }

        public int ShiftGroupId { get; set; }
        public string ShiftGroupCode { get; set; }
        public int MultiShiftGroupId { get; set; }
        public int ShiftRotationMasterId { get; set; }
        public string ShiftType { get; set; }
        public int HolidayGroup { get; set; }
        public string HolidayGroupCode { get; set; }
        public int ExitPolicyId { get; set; }
        public int HelpDeskReviewDepartmentId { get; set; }
        public int ResignationReasonId { get; set; }
        public int MobilePunchTimeZoneId { get; set; }

        /// <summary>
        /// Because these dates are text, an unset one is null or empty rather than
        /// DateTime.MinValue, and each must be parsed before any arithmetic. In yyyy-MM-dd form
        /// they still compare correctly as plain strings: 2024-03-09 sorts before 2024-10-01.
        /// </summary>
        public string DOB { get; set; }
        public string DOC { get; set; }
        public string DOJ { get; set; }
        public string DOR { get; set; }
        public string LWD { get; set; }
        public string EffectiveFrom { get; set; }
        public string LeaveCreditFromDate { get; set; }
        public string DurationOfEmpFromDate { get; set; }
        public string DurationOfEmpToDate { get; set; }
        public string PassportExpireOn { get; set; }
        public string FRINExpireOn { get; set; }

        public string Gender { get; set; }
        public string BloodGroup { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string SpouseName { get; set; }
        public string PlaceOfBirth { get; set; }
        public string Nationality { get; set; }
        public string Nomenee1 { get; set; }
        public string Nomenee2 { get; set; }
        public string PermanentAddress { get; set; }
        public string ResidentialAddress { get; set; }
        /// <summary>
        /// These coordinates are text. CommonFunction.ConvertDegreeAngleToDouble turns decimal,
        /// degree-minute or degree-minute-second forms into signed decimal degrees, negative for S
        /// or W.
        /// </summary>
        public string HomeLattitude { get; set; }
        public string HomeLongitude { get; set; }
        public string Remarks { get; set; }
        public string DutiesAndResponsibilities { get; set; }

        public string ContactNo { get; set; }
        public string Email { get; set; }
        public string OfficialPhone { get; set; }
        public string ExtensionNo { get; set; }
        public string OfficialMobile { get; set; }
        public string PersonaleMailID { get; set; }

        /// <summary>
        /// AadharNumber, PANNumber and VoterIdCardNo hold the UIDNo, PANNo and VoterIdNo columns;
        /// UIDNo and PANNo are the same values under their column names.
        /// </summary>
        public string AadharNumber { get; set; }
        public string PANNumber { get; set; }
        public string VoterIdCardNo { get; set; }
        public string UIDNo { get; set; }
        public string PANNo { get; set; }
        public string UANNo { get; set; }
        public string PFNo { get; set; }
        public string ESINo { get; set; }
        public string FinancialInstitutionName { get; set; }

        public string LoginName { get; set; }
        public string LoginPassword { get; set; }
        public string AndroidDeviceIMEINo { get; set; }
        public string AndroidDeviceIMEINo_NewApp { get; set; }
        public string myAppVersion { get; set; }
        public string BiometricQRCode { get; set; }
        public string BiometricCardNumber { get; set; }

        /// <summary>
        /// If ConvertDataTable fills these from a bit column, Convert.ChangeType turns true and
        /// false into 1 and 0. A text column must hold digits, as any other text throws.
        /// </summary>
        public int IsRecieveNotification { get; set; }
        public int IsMarkAndroidWebAttendance { get; set; }
        public int IsMarkWebAttendance { get; set; }
        public int IsSendApproveDeclineSMS { get; set; }
        public int CTakeUnlimitedLe { get; set; }
        public int IsContractEmployeeAtt { get; set; }
        public int IsNavigateGMap { get; set; }
        public int IsFingerPrintIssue { get; set; }

        /// <summary>
        /// ConvertDataTable sets these from a bit column directly, from the text "1"/"0" or
        /// "true"/"false", or from a number through Convert.ChangeType, where any nonzero value
        /// gives true.
        /// </summary>
        public bool IsIgnoreIMEIValidation { get; set; }
        public bool IsCompnayHead { get; set; }
        public bool IsDepartmentHead { get; set; }
        public bool IsHRManager { get; set; }
        public bool IsFinanceManager { get; set; }
        public bool IsInsuranceManager { get; set; }
        public bool IsAdminManager { get; set; }
        public bool IsOperationManager { get; set; }
        public bool IsEnableBG_GeoLocation { get; set; }
        public bool IsEnableAutoGeoFence { get; set; }
        public bool IsEnableAutoLocationFetch { get; set; }
        public bool IsEnableEmployeeMonitoring { get; set; }
        public bool IsEnableSalesForce { get; set; }
        public bool IsEmpFaceAvailable { get; set; }
        public bool IsLivenessdetected { get; set; }
        public bool IsEnableFacePunch { get; set; }

        // the names the payroll controllers (021) read them under
        public int EmployeeId => StaffId;
        /// <summary>
        /// These aliases, and EmployeeId above, have no setter, so ConvertDataTable never maps a
        /// column to them. A query must return StaffId, StaffCode and StaffName under those names,
        /// or the aliases read null and 0.
        /// </summary>
        public string EmployeeCode => StaffCode;
        public string EmployeeName => StaffName;
        public int CategoryId => AttSettingId;
        public int CompanyId => BranchId;
        /// <summary>
        /// Each alias reads its backing property on every call, so a later change to DivisionId
        /// shows at once in DepartmentId.
        /// </summary>
        public int DepartmentId => DivisionId;
    }
}
