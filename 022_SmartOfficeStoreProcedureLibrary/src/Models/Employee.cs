using System.Web.Mvc;
using eTimeMate_Library;
using System;
using System.ComponentModel.DataAnnotations;

using System.Linq;
namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Represents an employee.
    /// </summary>
    public class Employee
    {
        /// <summary>
        /// Gets or sets the employee code.
        /// </summary>
        [Required]
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Gets or sets the employee name.
        /// </summary>
        [Required]
        public string EmployeeName { get; set; }

        /// <summary>
        /// Gets or sets the version of the employee's photo.
        /// </summary>
        public string EmployeePhotoVersion { get; set; }

        /// <summary>
        /// Gets or sets the company short name.
        /// </summary>
        public string CompanySName { get; set; }

        /// <summary>
        /// Gets or sets the category short name.
        /// </summary>
        public string CategorySName { get; set; }

        /// <summary>
        /// Gets or sets the marital status.
        /// </summary>
        public string MaritialStatus { get; set; }

        /// <summary>
        /// Gets or sets the age.
        /// </summary>
        public int Age { get; set; }

        /// <summary>
        /// Gets or sets the applicable financial year setting.
        /// </summary>
        public int ApplicableFinancialYearSetting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the HRA deduction is zero.
        /// </summary>
        public bool IsZeroHRA { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the PT deduction is zero.
        /// </summary>
        public bool IsZeroPTDeduction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether not to generate payslip for the employee.
        /// </summary>
        public bool IsDoNotGeneratePayslip { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the employee should be included in Form24Q.
        /// </summary>
        public bool IsIncludeInForm24Q { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IT deduction is zero.
        /// </summary>
        public bool IsZeroITDeduction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Section 10 exemption is zero.
        /// </summary>
        public bool IsZeroSection10Exemption { get; set; }

        /// <summary>
        /// Gets or sets the expense policy ID.
        /// </summary>
        public int ExpensePolicyId { get; set; }

        /// <summary>
        /// Gets or sets the advance policy ID.
        /// </summary>
        public int AdvancePolicyId { get; set; }

        /// <summary>
        /// Gets or sets the department short name.
        /// </summary>
        public string DepartmentSName { get; set; }

        /// <summary>
        /// Gets or sets the account holder.
        /// </summary>
        public string AccountHolder { get; set; }

        /// <summary>
        /// Gets or sets the IFSC code.
        /// </summary>
        public string IFSCCode { get; set; }

        /// <summary>
        /// Gets or sets the string code.
        /// </summary>
        public string StringCode { get; set; }

        /// <summary>
        /// Gets or sets the designation.
        /// </summary>
        public string Designation { get; set; }

        /// <summary>
        /// Gets or sets the employee code in the device.
        /// </summary>
        [Required]
        public string EmployeeCodeInDevice { get; set; }

        /// <summary>
        /// Gets or sets the employee RFID number.
        /// </summary>
        public string EmployeeRFIDNumber { get; set; }

        /// <summary>
        /// Gets or sets the employee employment type.
        /// </summary>
        public string EmployementType { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the employee device password.
        /// </summary>
        public string EmployeeDevicePassword { get; set; }


        /// <summary>
        /// Gets or sets the device group.
        /// </summary>
        public string EmployeeDeviceGroup { get; set; }

        /// <summary>
        /// Gets or sets the name of the father.
        /// </summary>
        public string FatherName { get; set; }

        /// <summary>
        /// Gets or sets the name of the mother.
        /// </summary>
        public string MotherName { get; set; }

        /// <summary>
        /// Gets or sets the residential address.
        /// </summary>
        public string ResidentialAddress { get; set; }

        /// <summary>
        /// Gets or sets the permanent address.
        /// </summary>
        public string PermanentAddress { get; set; }

        /// <summary>
        /// Gets or sets the contact number.
        /// </summary>
        public string ContactNo { get; set; }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the place of birth.
        /// </summary>
        public string PlaceOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the nominee 1.
        /// </summary>
        public string Nomenee1 { get; set; }

        /// <summary>
        /// Gets or sets the nominee 2.
        /// </summary>
        public string Nomenee2 { get; set; }

        /// <summary>
        /// Gets or sets the remarks.
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Gets or sets the UAN number.
        /// </summary>
        public string UANNo { get; set; }

        /// <summary>
        /// Gets or sets the DOR date and time.
        /// </summary>
        public DateTime DORDateTime { get; set; }

        /// <summary>
        /// Gets or sets the location ID.
        /// </summary>
        public int Location { get; set; }

        /// <summary>
        /// Gets or sets the location code.
        /// </summary>
        public string LocationCode { get; set; }

        /// <summary>
        /// Gets or sets the blood group.
        /// </summary>
        public string BLOODGROUP { get; set; }

        /// <summary>
        /// Gets or sets the work place.
        /// </summary>
        public string WorkPlace { get; set; }
        /// <summary>
        /// Gets or sets the extension number.
        /// </summary>
        public string ExtensionNo { get; set; }

        /// <summary>
        /// Gets or sets the login name.
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// Gets or sets the login password.
        /// </summary>
        public string LoginPassword { get; set; }

        /// <summary>
        /// Gets or sets the grade.
        /// </summary>
        public string Grade { get; set; }

        /// <summary>
        /// Gets or sets the team.
        /// </summary>
        public string Team { get; set; }

        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        public string LastModifiedBy { get; set; }
        /// <summary>
        /// Gets or sets the 'Report to person' for employee.
        /// </summary>
        public string ReportTo { get; set; }
        /// <summary>
        /// Gets or sets the shift type for employee.
        /// </summary>
        /// <value>
        /// The shift type.
        /// </value>
        public string ShiftType { get; set; }

        /// <summary>
        /// Gets or sets the official phone number of the employee.
        /// </summary>
        public string OfficialPhone { get; set; }

        /// <summary>
        /// Gets or sets the official mobile number of the employee.
        /// </summary>
        public string OfficialMobile { get; set; }

        /// <summary>
        /// Gets or sets the personal email ID of the employee.
        /// </summary>
        public string PersonaleMailID { get; set; }

        /// <summary>
        /// Gets or sets the Unique Identification Number of Employee
        /// </summary>
        public string UIDNo { get; set; }

        /// <summary>
        /// Gets or sets the PAN Number of Employee
        /// </summary>
        public string PANNo { get; set; }

        /// <summary>
        /// Gets or sets the Voter ID Number of employee
        /// </summary>
        public string VoterIdNo { get; set; }

        /// <summary>
        /// Gets or sets the Bank Account Number of Employee.
        /// </summary>
        /// <value>
        /// The bank account number of employee.
        /// </value>
        public string BankAccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the mode of payment of the employee.
        /// </summary>
        public string ModeOfPayment { get; set; }

        /// <summary>
        /// Gets or sets the ESI number of the employee.
        /// </summary>
        public string ESINo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ESI applicability is enabled for the first half.
        /// </summary>
        public bool ESIApplicabilityFirstHalf { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ESI applicability is enabled for the second half.
        /// </summary>
        public bool ESIApplicabilitySecondHalf { get; set; }

        /// <summary>
        /// Gets or sets the ESI dispensary of the employee.
        /// </summary>
        public string ESIDispensary { get; set; }

        /// <summary>
        /// Gets or sets the PF number of the employee.
        /// </summary>
        public string PFNo { get; set; }

        /// <summary>
        /// Gets or sets the PF number department file.
        /// </summary>
        public string PFNoDeptFile { get; set; }

        /// <summary>
        /// Gets or sets the ward circle.
        /// </summary>
        public string WardCircle { get; set; }

        /// <summary>
        /// Gets or sets the name as per aadhar.
        /// </summary>
        public string NameAsPerAadhar { get; set; }
        /// <summary>
        /// Gets or sets the basic rate on daily.
        /// </summary>
        public Decimal BasicRateDaily { get; set; }

        /// <summary>
        /// Gets or sets the PAN Card status.
        /// </summary>
        public string PanStatus { get; set; }
        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// Gets or sets the Salary structure Name.
        /// </summary>
        public string SalaryStructureName { get; set; }
        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        public DateTime DOB { get; set; }

        /// <summary>
        /// Gets or sets the date of joining.
        /// </summary>
        public DateTime DOJ { get; set; }

        /// <summary>
        /// Gets or sets the date of release.
        /// </summary>
        public DateTime DOR { get; set; }
        /// <summary>
        /// Get or set string type DOJ of employee
        /// </summary>
        public string DOJStr { get; set; }

        /// <summary>
        /// Get or set string type DOR of employee
        /// </summary>
        public string DORStr { get; set; }

        /// <summary>
        /// Get or set string type ModeOfSalaryCalculation
        /// "Daily"/"Monthly"
        /// </summary>
        public string ModeOfSalaryCalculation { get; set; }

        /// <summary>
        /// Gets or sets the date of confirmation.
        /// </summary>
        public DateTime DOC { get; set; }

        /// <summary>
        /// Gets or sets the date from which the salary is calculated.
        /// </summary>
        public DateTime SalaryCalculateFrom { get; set; }

        /// <summary>
        /// Gets or sets the old salary calculation date.
        /// </summary>
        public DateTime OldSalaryCalculateFrom { get; set; }

        /// <summary>
        /// Gets or sets the effective date.
        /// </summary>
        public DateTime EffectiveFrom { get; set; }

        /// <summary>
        /// Gets or sets the resignation submitted date.
        /// </summary>
        public DateTime? ResignationSubmittedOn { get; set; }

        /// <summary>
        /// Gets or sets the tentative leaving date.
        /// </summary>
        public DateTime? TentativeLeavingDate { get; set; }

        /// <summary>
        /// Gets or sets the last working date.
        /// </summary>
        public DateTime? LWD { get; set; }

        /// <summary>
        /// Gets or sets the exit interview date.
        /// </summary>
        public DateTime? ExitInterviewDate { get; set; }

        /// <summary>
        /// Gets or sets the date from which the employee is started participating in PF,this field will be editable if IsOverridePFSetting is true.
        /// </summary>
        public DateTime? DateOfJoiningPF { get; set; }

        /// <summary>
        /// Gets or sets the date from which the employee will be exit from PF,this field will be editable if IsOverridePFSetting is true.
        /// </summary>
        public DateTime? DateOfExitPF { get; set; }

        /// <summary>
        /// Gets or sets the exit interview remarks.
        /// </summary>
        public string ExitInterviewRemarks { get; set; }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the PF contribution is restricted.
        /// </summary>
        public bool IsRestrictPFcontri { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pension is zero.
        /// </summary>
        public bool IsZeroPension { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the LWF is zero.
        /// </summary>
        public bool IsZeroLWF { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the confirmation is done.
        /// </summary>
        public bool IsConfirm { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the employee is an old employee.
        /// </summary>
        public bool IsOldEmployee { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the PF setting is overridden.
        /// </summary>
        public bool IsOverridePFSetting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the PT is zero.
        /// </summary>
        public bool IsZeroPT { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether TDS is not applicable.
        /// </summary>
        public bool IsTDSNotApplicable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the PF number is available.
        /// </summary>
        public bool ISPFNo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the ESI number is available.
        /// </summary>
        public bool ISESINo { get; set; }

        /// <summary>
        /// Gets or sets the effective date for restriction of employee PF applicability.
        /// </summary>
        public DateTime? RestrictEmployeePFEffectiveFrom { get; set; }

        /// <summary>
        /// Gets or sets the effective date for PF applicability.
        /// </summary>
        public DateTime? PFApplicabilityEffectiveFrom { get; set; }

        /// <summary>
        /// Gets or sets the effective date for restriction of employer PF applicability.
        /// </summary>
        public DateTime? RestrictEmployerPFEffectiveFrom { get; set; }

        /// <summary>
        /// Gets or sets the effective date for ESI applicability.
        /// </summary>
        public DateTime? ESIApplicabilityEffectiveFrom { get; set; }

        /// <summary>
        /// Gets or sets the effective date for zero pension applicability.
        /// </summary>
        public DateTime? ZeroPensionApplicabilityEffectiveFrom { get; set; }

        /// <summary>
        /// Gets or sets the effective date for zero PT applicability.
        /// </summary>
        public DateTime? ZeroPTApplicabilityFrom { get; set; }
        /// <summary>
        /// Gets or sets the shift rotation master identifier.
        /// </summary>
        public int ShiftRotationMasterId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the employee receives notifications.
        /// </summary>
        public int IsRecieveNotification { get; set; }
        /// <summary>
        /// Gets or sets the holiday group identifier.
        /// </summary>
        public int HolidayGroup { get; set; }
        /// <summary>
        /// Gets or sets the shift group identifier.
        /// </summary>
        public int ShiftGroupId { get; set; }

        /// <summary>
        /// Gets or sets the employee identifier.
        /// </summary>
        public int EmployeeId { get; set; }

        /// <summary>
        /// Gets or sets the account number.
        /// </summary>
        public int AccountNo { get; set; }

        /// <summary>
        /// Gets or sets the numeric code.
        /// </summary>
        public Int64 NumericCode { get; set; }

        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// Gets or sets the department identifier.
        /// </summary>
        public int DepartmentId { get; set; }

        /// <summary>
        /// Gets or sets the record status.
        /// </summary>
        public int RecordStatus { get; set; }

        /// <summary>
        /// Gets or sets the category identifier.
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// Gets or sets the salary structure identifier.
        /// </summary>
        public int SalaryStructureId { get; set; }

        /// <summary>
        /// Gets or sets the financial institution identifier.
        /// </summary>
        public int FinancialInstitutionId { get; set; }

        /// <summary>
        /// Gets or sets the old salary structure identifier.
        /// </summary>
        public int OldSalaryStructureId { get; set; }

        /// <summary>
        /// Gets or sets the number of years of service completed.
        /// </summary>
        public int NoOfYearsServicecompleted { get; set; }
        /// <summary>
        /// Gets or sets the exit policy identifier.
        /// </summary>
        public int ExitPolicyId { get; set; }

        /// <summary>
        /// Gets or sets the leave encashment balance.
        /// </summary>
        public double LeaveEncashmentBalance { get; set; }

        /// <summary>
        /// Gets or sets the name of the financial institution.
        /// </summary>
        public string FinancialInstitutionName { get; set; }
        /// <summary>
        /// Gets or sets the multi-shift group identifier.
        /// </summary>
        public int MultiShiftGroupId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the employer PF is restricted.
        /// </summary>
        public bool IsEmployerPFRestrict { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the employee is an international worker.
        /// </summary>
        public bool IsInternationalWorker { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the employee is a metro employee.
        /// </summary>
        public bool IsMetro { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the employee is a contract employee.
        /// </summary>
        public bool IsContractEmployee { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether gratuity applies to the employee.
        /// </summary>
        public bool ISGratuity { get; set; }

        /// <summary>
        /// Gets or sets the resignation code.
        /// </summary>
        public string ResignationCode { get; set; }

        /// <summary>
        /// Gets or sets the reason for leaving.
        /// </summary>
        public string ReasonForLeaving { get; set; }

        /// <summary>
        /// Gets or sets the salary hold date.
        /// </summary>
        public DateTime SalaryHoldFrom { get; set; }

        /// <summary>
        /// Gets or sets the CTC (Cost to Company).
        /// </summary>
        public decimal CTC { get; set; }

        /// <summary>
        /// Gets or sets the gross salary.
        /// </summary>
        public decimal GrossSalary { get; set; }

        /// <summary>
        /// Gets or sets the net earning.
        /// </summary>
        public decimal NetEarning { get; set; }

        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        public decimal Total { get; set; }

        /// <summary>
        /// Gets or sets the settlement date.
        /// </summary>
        public DateTime SettlementDate { get; set; }

        /// <summary>
        /// Gets or sets the final settlement salary hold date.
        /// </summary>
        public DateTime FinalSettlementSalaryHoldFrom { get; set; }

        /// <summary>
        /// Gets or sets the notice period in days.
        /// </summary>
        public int NoticePeriodDays { get; set; }

        /// <summary>
        /// Gets or sets the short fall in notice.
        /// </summary>
        public int ShortFallInNotice { get; set; }

        /// <summary>
        /// Gets or sets the spouse name.
        /// </summary>
        public string SpouseName { get; set; }

        /// <summary>
        /// Gets or sets the exit remarks.
        /// </summary>
        public string ExitRemarks { get; set; }

        /// <summary>
        /// Gets or sets the driving license number.
        /// </summary>
        public string DrivingLicenseNo { get; set; }

        /// <summary>
        /// Gets or sets the Aadhar card number.
        /// </summary>
        public string AadharCardNo { get; set; }

        /// <summary>
        /// Gets or sets the ration card number.
        /// </summary>
        public string RationCardNo { get; set; }

        /// <summary>
        /// Gets or sets the passport number.
        /// </summary>
        public string PassportNo { get; set; }
        /// <summary>
        ///Gets or sets a value indicating whether the Employe is exclude payroll.
        /// </summary>
        public bool IsExcludePayroll { get; set; }

        /// <summary>
        /// Gets or sets the daily wage 1.
        /// </summary>
        public double DailyWage1 { get; set; }

        /// <summary>
        /// Gets or sets the daily wage 2.
        /// </summary>
        public double DailyWage2 { get; set; }

        /// <summary>
        /// Gets or sets the daily wage 3.
        /// </summary>
        public double DailyWage3 { get; set; }

        /// <summary>
        /// Gets or sets the daily wage 4.
        /// </summary>
        public double DailyWage4 { get; set; }

        /// <summary>
        /// Gets or sets the daily wage 5.
        /// </summary>
        public double DailyWage5 { get; set; }

        /// <summary>
        /// Gets or sets the daily wage 6.
        /// </summary>
        public double DailyWage6 { get; set; }

        /// <summary>
        /// Gets or sets the salary head description. It has no Required attribute, unlike
        /// EmployeeCode, EmployeeName and EmployeeCodeInDevice, so model validation accepts a null
        /// or empty value here and callers reading it must allow for that.
        /// </summary>
        public string SalaryHeadDescription { get; set; }

        /// <summary>
        /// Gets or sets the employee photo converted to base64 string.
        /// </summary>
        public string PhotoBase64String { get; set; }

        /// <summary>
        /// Gets or sets the "Grade Code" column value in the database table "[HRD_Grade]".
        /// </summary>
        public string GradeCode { get; set; }

        /// <summary>
        /// Gets or sets the "Team Code" column value in the database table "[HRD_Team]".
        /// </summary>
        public string TeamCode { get; set; }

        /// <summary>
        /// Gets or sets the "Designation Code" column value in the database table "[HRD_Designation ]".
        /// </summary>
        public string DesignationCode { get; set; }

        /// <summary>
        /// Gets or sets the "EmploymentType Code" column value in the database table "[HRD_EmployeeType]".
        /// </summary>
        public string EmploymentTypeCode { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating "Applicablity of round figure for salary head amount" in the database table "[HRD_Employee]".
        /// </summary>
        public bool IsRoundFigureSalaryHeadAmount { get; set; }

    }

}
