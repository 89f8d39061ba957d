/*
 * Holds the single company-settings row as one flat set of get/set properties with no behaviour,
 * grouped by blank lines into blocks of related settings. Most switches are bool, while references
 * to salary heads, formulas and shifts are int ids whose default of 0 looks the same as a value
 * that was never filled.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// The one row of PRoll_MasterCompany: the employer's statutory details and payroll-wide options.
    /// </summary>
    public class MasterCompany
    {
        public int MasterCompanyId { get; set; }
        public string MasterCompanyName { get; set; }
        public string MasterCompanyCode { get; set; }
        public string MasterCompanyGroupCode { get; set; }
        public string MasterCompanyType { get; set; }
        public string MasterCompanyAddress { get; set; }
        public string MasterCompanyPhoneNo { get; set; }
        public string Email { get; set; }
        public string ResponsiblePerosnName { get; set; }
        public string AccountNo { get; set; }
        public string Panno { get; set; }
        public string TANStatus { get; set; }
        public string PictureUrl { get; set; }
        public string PayslipName { get; set; }
        public string Form16RDLCName { get; set; }

        /// <summary>
        /// IsPFApplicable and the PF number, file code and extension beside it are independent
        /// fields; nothing here clears the number when the switch is false.
        /// </summary>
        public bool IsPFApplicable { get; set; }
        public string MasterCompanyPFNo { get; set; }
        public string DBFFilecode { get; set; }
        public string Exten { get; set; }
        public bool IsPFVol { get; set; }
        /// <summary>
        /// IsMultipleGroup here and MultipleGroup in the next block are two separate bools; setting
        /// one does not change the other.
        /// </summary>
        public bool IsMultipleGroup { get; set; }

        public bool IsESIApplicable { get; set; }
        public string MasterCompanyESINo { get; set; }
        public string ESILocalOffice { get; set; }
        public bool IndividuallyCaluculateESI { get; set; }
        public bool LimitESIGross { get; set; }
        public bool MultipleGroup { get; set; }
        public bool IsCalculateESIRoundOff { get; set; }
        public bool IsCalculateEmployerESIRoundOff { get; set; }

        public bool IsTDSApplicable { get; set; }
        public bool IsBonusApplicable { get; set; }
        public bool IsITRApplicable { get; set; }
        public bool IsPTApplicable { get; set; }
        public bool IsSUPSalary { get; set; }
        public bool IsGratuity { get; set; }
        public bool IsCalculateHRAMonthly { get; set; }
        public bool IsCalculateEarnedGross { get; set; }
        public bool isConsiderasmastercoinpayslip { get; set; }
        public bool IsOneTimeTaxapplicable { get; set; }
        public bool IsOTApprovalRequired { get; set; }
        public bool IsIndiCompanyForm16 { get; set; }
        public bool IsSpinningMillClient { get; set; }
        public bool IsCarryForwardLastYearSettings { get; set; }
        public bool IsShowHindi { get; set; }
        public bool IsValidateMonthEmployee { get; set; }
        public bool IsValidateMonthManager { get; set; }
        public bool IsCheckerMaker { get; set; }
        public bool IsShowSingleExpensePayslip { get; set; }

        /// <summary>
        /// FinalSettlementRunOn is an int, while TaxCalculationMonth and FBPCheckMonth are strings
        /// whose format this class does not fix.
        /// </summary>
        public int FinalSettlementRunOn { get; set; }
        public string TaxCalculationMonth { get; set; }
        public string FBPType { get; set; }
        public string FBPCheckMonth { get; set; }
        /// <summary>
        /// The salary-head, shift and formula references are int ids; when not filled they stay 0,
        /// so 0 is what an unset reference looks like.
        /// </summary>
        public int GratuitySalaryHeadId { get; set; }
        public int GratuityDedutionSalaryHeadId { get; set; }
        public int BonusSalaryHeadId { get; set; }
        public int BonusDedutionSalaryHeadId { get; set; }
        public int FullPayMultiShiftId { get; set; }
        public int AccumulatedBonusFormulaId { get; set; }
        public int AccumulatedGratuityFormulaId { get; set; }
        /// <summary>
        /// Max80EEAmount and MaxLossOnPropertyAmount are decimal, unlike the bool and int settings
        /// around them, so fractional caps are kept exactly.
        /// </summary>
        public decimal Max80EEAmount { get; set; }
        public decimal MaxLossOnPropertyAmount { get; set; }

        public string PFLoginName { get; set; }
        public string PFPassword { get; set; }
        public string ESILoginName { get; set; }
        public string ESIPassword { get; set; }
        public string TracesLoginName { get; set; }
        public string TracesPassword { get; set; }

        /// <summary>
        /// This responsible-person block is separate from ResponsiblePerosnName above; the two are
        /// not linked here.
        /// </summary>
        public string ResPersonName { get; set; }
        public string ResPersonFatherName { get; set; }
        public string ResPersonDesignation { get; set; }
        public string Place { get; set; }
        public string DSCPIN { get; set; }

        /// <summary>
        /// The account numbers are strings, so leading zeros and any separators survive as entered,
        /// which an int or long field would drop.
        /// </summary>
        public string EDLIPanIndiaAccountNumber { get; set; }
        public string EPSPanIndiaAccountNumber { get; set; }
        public string EstablishmentPayAccountNumber { get; set; }
        public string EPFAccountNumber { get; set; }
        public string EPSAccountNumber { get; set; }
        public string PFAminChargeAccountNumber { get; set; }
        public string PTPanIndiaAccountNumber { get; set; }
        public string PFAminPanIndiaAccountNumber { get; set; }
        public string StaffITPanIndiaAccountNumber { get; set; }
        public string StaffInsurancePanIndiaAccountNumber { get; set; }
        public string StaffPanIndiaAccountNumber { get; set; }
    }
}
