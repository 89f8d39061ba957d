/*
 * Holds the shared working state of a calculation class built on DatabaseGlobal. It keeps the
 * tenant context and session user given at construction, plus an audit helper built from the same
 * pair. Large sets of DataTable and scalar fields live on the instance, so every method of the
 * class sees the same values rather than passing them as parameters. The constructor wires the
 * tenant into the base class and the audit helper, and ResetAllDataTable puts the listed working
 * fields back to fresh empty tables and their declared defaults. Because the state is shared and
 * mutable, the reset has to run before each new calculation, or values from an earlier run leak
 * into the next. One instance should also not run two calculations at the same time.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Text;
using System.Web.UI;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class TestManagement : DatabaseGlobal
    {
        #region DECLARATION
        /// <summary>
        /// Kept alongside the copy handed to the base constructor; readonly, so it cannot change
        /// for the life of the instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user given at construction; the same object is passed to the audit helper,
        /// so both work for the same user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Created in the constructor from the same tenant context and user as this instance.
        /// </summary>
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// These tables start as null because none of the declarations has an initializer. Reading
        /// one before ResetAllDataTable or another assignment gives a null reference, not an empty
        /// table.
        /// </summary>
        System.Data.DataTable objPRoll_MonthDataTable;
        System.Data.DataTable objEmployeeDataTable;
        System.Data.DataTable objPRoll_SalaryStructureDataTable;
        System.Data.DataTable Local_AttendanceLogsDetails;
        System.Data.DataTable tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent;
        System.Data.DataTable objtmpPRoll_SalaryStructureHeadsForFBP;
        System.Data.DataTable objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;
        System.Data.DataTable objPRoll_EmployeeEarnedGrossTheoriticalDataTable;
        System.Data.DataTable objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP;
        System.Data.DataTable objtmpTheoriticalSalaryCurrentMonthWithoutFBP;
        System.Data.DataTable objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP;
        System.Data.DataTable objFBPSalaryHeadDataTable;
        System.Data.DataTable objPRoll_EmployeeFBPYearlyDataTable;
        System.Data.DataTable objtmpPRoll_EmployeeActualDeductionSalaryHeads;
        System.Data.DataTable objPRoll_EmployeeLoanPaymentDetailsDataTable;
        System.Data.DataTable objcte_PRoll_EmployeeTheoriticalFixedDeductionRates;
        System.Data.DataTable objPRoll_PF_ESICRatesDataTable;
        System.Data.DataTable objtmpPRoll_EmployeesVolPF;
        System.Data.DataTable objVolPFGrossDataTable;
        System.Data.DataTable objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable;
        System.Data.DataTable cte_ESIDependedSalaryHeads1DataTable;
        System.Data.DataTable objtmpPRoll_SalaryStructureHeadsDataTable;
        System.Data.DataTable cte_ESIDependedSalaryHeadsDataTable;
        System.Data.DataTable objPRoll_EmployeeESIApplicabilityDataTable;
        System.Data.DataTable cte_GratuityDependedSalaryHeadsDataTable;
        System.Data.DataTable cte_PTDependedSalaryHeadsDataTable;
        System.Data.DataTable objPRoll_EmployeeArrearDataTable;
        System.Data.DataTable objPRoll_EmployeeActualPresentDaysDataTable;
        System.Data.DataTable PRoll_EmployeesVolPFDataTable;
        System.Data.DataTable objBonusDataTable;
        System.Data.DataTable objEmployeesGrossCTCDataTable;
        System.Data.DataTable objPRoll_EmployeeOTAndLOPReversalDetailsDataTable;
        System.Data.DataTable objtmpPRoll_SalaryStructureHeadsLOP;
        System.Data.DataTable objtmpPRoll_SalaryStructureHeadsLOP2;
        System.Data.DataTable objtmpPRoll_EmployeeActualEarningSalaryAsOf;
        System.Data.DataTable objtmpPRoll_EmployeeArrearEarningSalaryAsOf;
        System.Data.DataTable tmpPRoll_SalaryStructureHeads2;
        System.Data.DataTable objPRoll_EmployeeActualEarningSalaryHeads2;
        System.Data.DataTable objtmpPRoll_SalaryHeads;
        System.Data.DataTable objPRoll_EmployeeActualEarningSalaryHeadsDataTable3;
        System.Data.DataTable objPRoll_EmployeeActualEarningSalaryHeadsDataTable4;
        System.Data.DataTable objtmpPRoll_LTASalaryHeadsDataTable;
        System.Data.DataTable objPRoll_PreviousEmploymentIncomes;
        System.Data.DataTable objPRoll_TDSExemption;
        System.Data.DataTable objtmpEmployeeTDSExemptionDataTable;
        System.Data.DataTable objPreviousEmploymentDataTable;
        System.Data.DataTable objPRoll_TDSExemptionDataTable;
        System.Data.DataTable objPRoll_ITSlab;
        System.Data.DataTable objPRoll_TaxRebate;
        System.Data.DataTable objtmpIndependentEmployeeAdditionalEarnings;
        System.Data.DataTable objtmpIndependentSalaryHeads;
        System.Data.DataTable objtmpPRoll_FBPEmployeeProfSubmissionDetails;
        /// <summary>
        /// Scalar working values. For each scalar that ResetAllDataTable touches, the reset writes
        /// the same value as the initializer here, except SalaryMonthEndDay. A new instance and a
        /// reset instance therefore start from the same numbers.
        /// </summary>
        decimal PFGross = 0;
        decimal VolPFGross = 0;
        decimal ESIGross = 0;
        decimal PTGross = 0;
        int EmployeeAge = 0;
        decimal PFEmployeerPensionFundAmount = 0;
        decimal PF_EmployeePFAmount = 0;
        decimal PF_EmployeeVolPFAmount = 0;
        decimal PFEmployeerPFAmount = 0;
        decimal AccNo2Amount = 0;
        decimal AccNo21Amount = 0;
        decimal AccNo22Amount = 0;
        decimal EmployeeESIAmount = 0;
        decimal EmployerESIAmount = 0;
        decimal PTAmount = 0;
        int PTGroupRateId = 0;
        int SalaryStructureId = 0;
        decimal PayDays = 0;
        decimal DBPayDays = 0;
        decimal EmployeePFGross = 0;
        decimal EmployerPFGross = 0;
        decimal EmployerAcc1PFGrossAmount = 0;
        bool IsPFApplicable = false;
        decimal PF_EmployeeCutOff = 0;
        bool IsRestrictEmployerShare = false;
        bool IsRestrictEmployeeShare = false;
        decimal PF_EmployeePercentage = 0;
        bool IsRestrictEmployeerShare = false;
        decimal PF_Employeer_PensionfundPercentage = 0;
        decimal PF_Employeer_RemainingPercentage = 0;
        decimal AccNo2Percentage = 0;
        decimal AccNo21Percentage = 0;
        decimal AccNo22Percentage = 0;
        decimal ESIC_CutOff = 0;
        decimal ESIC_EmployeePercentage = 0;
        decimal ESIC_EmployeerPercentage = 0;
        decimal Gratuity_CutOff = 0;
        decimal GratuityPercentage = 0;
        decimal VolPFPercentage = 0;
        decimal TotalExemptedAmount = 0;
        /// <summary>
        /// Starts at a non-zero value, unlike the amounts around it, and the reset restores the
        /// same number rather than zero.
        /// </summary>
        decimal MaxEPSContri = 1250;
        bool IsRestrictPFcontri = false;
        bool IsEmployerPFRestrict = false;
        bool IsZeroPension = false;
        bool IsZeroPT = false;
        bool IsZeroLWF = false;
        bool IsPFNo = false;
        bool IsESINo = false;
        bool ISGratuity = false;
        int IsMetro = 0;
        int ESIGroupId = 0;
        int PFGroupId = 0;
        int PTGroupId = 0;
        /// <summary>
        /// Text fields such as Gender and Status start with concrete values rather than empty
        /// strings. A comparison against them sees a definite value even before anything is loaded.
        /// </summary>
        string Gender = "Male";
        decimal PFPercentage = 12;       //It is fixed 12 percent
        int FinancialYear = 0;
        int SalaryCalculateMonth = 0;
        int SalaryCalculateYear = 0;
        /// <summary>
        /// DateTime.MinValue, the earliest value DateTime can hold; the end-of-month string built
        /// in ResetAllDataTable is derived from it.
        /// </summary>
        DateTime SalaryMonthDateTime = System.DateTime.MinValue;
        decimal PTGrossHalfYearly = 0;
        decimal GratuityGross = 0;
        decimal GratuityDeducted = 0;
        decimal EmployeeContribution = 0;
        decimal EmployerContribution = 0;
        /// <summary>
        /// Period and window dates start at an early fixed date, while DOR, DOJ, DOB and the other
        /// leaving-related dates start far in the future. Convert.ToDateTime parses these ISO-style
        /// strings on every construction.
        /// </summary>
        DateTime ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
        int StateId = 0;
        decimal SupplementaryEmployeePF = 0;
        decimal SupplementaryEmployerPF = 0;
        decimal SupplementaryEmployerPensionFundPFAmount = 0;
        decimal SupplementaryVOLPF = 0;
        decimal SupplementaryEmployeeESI = 0;
        decimal SupplementaryEmployerESI = 0;
        decimal TotalArrearAmount = 0;
        decimal TotalArrearPFGrossAmountForAllmonth = 0;
        decimal TotalArrearESIGrossAmountForAllmonth = 0;
        int IsShowPrint = 0;
        bool IsActualDaysPerMonth = false;
        bool IsOnlyWorkingDays = false;
        bool IsFixed30DaysInMonth = false;
        bool IsEditableDaysInMonth = false;
        bool IsMidOfMonth = false;
        decimal SalaryCalendarDaysEditableDaysInMonth = 0;
        decimal DaysInMonth = 0;
        bool IsArrearApplicable = false;
        bool IsGratuityApplicable = false;
        bool IsLOPReversal1Applicable = false;
        bool IsLOPReversal2Applicable = false;
        bool IsLeaveEncashmentApplicable = false;
        bool IsOTApplicable = false;
        bool IsLateApplicable = false;
        bool IsEarlyApplicable = false;
        bool IsFullPresentBonusApplicable = false;
        bool IsCalculateHRAMonthly = true;
        decimal SalaryCalendayDays = 0;
        DateTime PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// With a far-future default, a check such as whether this date falls on or before a real
        /// month end is false until a real value is assigned.
        /// </summary>
        DateTime DOR = Convert.ToDateTime("3000-01-01");
        DateTime TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
        string ITCalculation = "";
        /// <summary>
        /// Empty at construction, but ResetAllDataTable fills it from SalaryMonthDateTime, so its
        /// value differs before and after the first reset.
        /// </summary>
        string SalaryMonthEndDay = "";
        DateTime DOJ = Convert.ToDateTime("3000-01-01");
        DateTime DOB = Convert.ToDateTime("3000-01-01");
        DateTime ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
        DateTime FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
        bool IsAttendanceLocked = false;
        int RoundLength = 0;
        int LTAId = 0;
        bool IsCalculateEarnedGross = false;
        string EmployeeCode = "";
        string PANNo = "";
        int CategoryId = 0;
        int EmployeeCompanyId = 0;
        string Status = "Working";
        bool IsFinalSettlementDone = false;
        bool CheckPANForITCalculation = false;
        string FromDate = "";
        string ToDate = "";
        decimal TotalBonusAmount = 0;
        int BonusId = 0;
        bool IsBonusTaxable = false;
        decimal TotalBonusTaxableAmount = 0;
        /// <summary>
        /// Defaults to 1 rather than 0, so multiplying an amount by it leaves the amount unchanged
        /// until another value is set. The reset keeps the same default.
        /// </summary>
        decimal BonusPercentage = 1;
        bool IsBonusPercentageApplicable = false;
        decimal TotalOTRate = 0;
        int TotalOTHours = 0;
        int FormulaId = 0;
        string Expression = "";
        decimal TotalPresentCount = 0;
        decimal TotalAbsentCount = 0;
        decimal TotalLOPLeaveCount = 0;
        int TotalOTCount = 0;
        int TotalOT1Count = 0;
        int TotalOT2Count = 0;
        /// <summary>
        /// Declared as int, unlike the decimal amounts around them. Assigning a decimal to one
        /// needs an explicit conversion, which drops the fraction.
        /// </summary>
        int TaxableFBPAmountAtEnd = 0;
        int TaxableFBPEntitlement = 0;
        int TaxableFBPProffSubmission = 0;
        string FBPCheckMonth = ",3,";       //Default as March
        string SalaryMonthVarchar = "";
        string FinalcialYearBeginMonth = "";
        string FinalcialYearEndMonth = "";
        decimal TotalannualIncomeas = 0;
        decimal TotalTaxableIncome = 0;
        int RemainingMonth = 0;
        decimal EligibleHRAExemption = 0;
        decimal AllchapterITExemptionExceptHRA = 0;
        decimal TDS = 0;
        decimal TotalTaxDeductedAsofITComputation = 0;
        decimal TotalTaxDeductedAsof = 0;
        decimal TotalRawTaxDeductedAsof = 0;
        decimal TotalEducationCessDeductedAsof = 0;
        decimal TaxToBePaidRawTax = 0;
        decimal TaxToBeDeducted = 0;
        decimal RawTaxToBeDeducted = 0;
        decimal EducationCessTaxToBeDeducted = 0;
        decimal RebateAmount = 0;
        decimal RebateMinTaxableAmount = 0;
        decimal RebateMaxTaxableAmount = 0;
        decimal EducationCessPercentage = 0;
        /// <summary>
        /// Starts true, unlike the other flags nearby, and the reset keeps it true.
        /// </summary>
        bool IsPanAvailable = true;
        decimal EducationCessAmount = 0;
        decimal CurrentMonthTax = 0;
        decimal CurrentMonthRawTax = 0;
        decimal CurrentMonthEducationCess = 0;
        decimal CalculatedRawTax = 0;
        decimal OneTimeTax = 0;
        decimal PreviousEmploymentRawTax = 0;
        decimal PreviousEmploymentEducationCess = 0;
        decimal PreviousEmploymentSurCharge = 0;
        decimal PreviousIncomeTax = 0;
        decimal RawTax = 0;
        decimal EducationCess = 0;
        decimal SurCharge = 0;
        decimal ProvidentFund = 0;
        decimal ProfessionalTax = 0;
        decimal GrossSalaryAandC = 0;
        bool IsTaxable = false;
        bool IsOnetimeTax = false;
        bool IsFullyExempted = false;
        decimal NonTaxableUpperLimit = 0;
        int SalaryStructureHeadsId = 0;
        int SalaryHeadIdForAnnualIncome = 0;
        int TDSExemptionReferenceId = 0;
        decimal OneTimeTaxableAmount = 0;
        bool NonTaxableUpperLimitYearly = false;
        bool IsCalculateTax = false;
        decimal IncomeAfterGLessH = 0;
        decimal IncomeAfterIPlusJ = 0;
        decimal PFWithVOLPFAmountDeductedAsOf = 0;
        decimal VolPFGrossAmountForFuture = 0;
        decimal OtherIncomeTotal = 0;
        decimal IncomeAfterExemptionDLessEPlusF = 0;
        decimal TotalPTDeduction = 0;
        decimal TotalIncomePreviousEmployment = 0;
        decimal TotalPFPreviousEmployment = 0;
        decimal TotalPTPreviousEmployment = 0;
        /// <summary>
        /// Collects text across calls. ResetAllDataTable swaps in a new builder rather than
        /// clearing this one, so anything still holding the old builder keeps its text.
        /// </summary>
        StringBuilder objStringBuilder = new StringBuilder();
        #endregion DECLARATION

        /// <summary>
        /// base(tenant) runs before this body, so the base class is set up before these fields are
        /// stored. Apart from the field initializers, only the context, user and audit helper are
        /// set here. The working tables stay null until ResetAllDataTable runs, because the
        /// constructor does not call it.
        /// </summary>
        public TestManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // Built last, after both fields are stored, from the same tenant and user passed in.
            // The helper therefore works against the same context and user as this instance.
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Puts the working state back to a starting point. Each table assigned here becomes a new
        /// DataTable with no columns or rows, and each scalar assigned goes back to its declared
        /// default. New tables replace the old ones instead of clearing them, so a DataTable
        /// obtained earlier from one of these fields still holds its old rows. It does not touch
        /// the tenant context, session user or audit helper. Call it before each fresh calculation.
        /// </summary>
        private void ResetAllDataTable()
        {
            // A new DataTable has no schema. Whatever fills it next defines its columns, so code
            // that reads a column by name must run after that load.
            objPRoll_MonthDataTable = new System.Data.DataTable();
            objEmployeeDataTable = new System.Data.DataTable();
            objPRoll_SalaryStructureDataTable = new System.Data.DataTable();
            Local_AttendanceLogsDetails = new System.Data.DataTable();
            tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = new System.Data.DataTable();
            objtmpPRoll_SalaryStructureHeadsForFBP = new System.Data.DataTable();
            objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = new System.Data.DataTable();
            objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP = new System.Data.DataTable();
            objtmpTheoriticalSalaryCurrentMonthWithoutFBP = new System.Data.DataTable();
            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = new System.Data.DataTable();
            objFBPSalaryHeadDataTable = new System.Data.DataTable();
            objPRoll_EmployeeFBPYearlyDataTable = new System.Data.DataTable();
            objtmpPRoll_EmployeeActualDeductionSalaryHeads = new System.Data.DataTable();
            objPRoll_EmployeeLoanPaymentDetailsDataTable = new System.Data.DataTable();
            objcte_PRoll_EmployeeTheoriticalFixedDeductionRates = new System.Data.DataTable();
            objPRoll_PF_ESICRatesDataTable = new System.Data.DataTable();
            objtmpPRoll_EmployeesVolPF = new System.Data.DataTable();
            objVolPFGrossDataTable = new System.Data.DataTable();
            objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable = new System.Data.DataTable();
            cte_ESIDependedSalaryHeads1DataTable = new System.Data.DataTable();
            objtmpPRoll_SalaryStructureHeadsDataTable = new System.Data.DataTable();
            cte_ESIDependedSalaryHeadsDataTable = new System.Data.DataTable();
            objPRoll_EmployeeESIApplicabilityDataTable = new System.Data.DataTable();
            cte_GratuityDependedSalaryHeadsDataTable = new System.Data.DataTable();
            cte_PTDependedSalaryHeadsDataTable = new System.Data.DataTable();
            objPRoll_EmployeeArrearDataTable = new System.Data.DataTable();
            objPRoll_EmployeeActualPresentDaysDataTable = new System.Data.DataTable();
            PRoll_EmployeesVolPFDataTable = new System.Data.DataTable();
            objBonusDataTable = new System.Data.DataTable();
            objEmployeesGrossCTCDataTable = new System.Data.DataTable();
            objPRoll_EmployeeOTAndLOPReversalDetailsDataTable = new System.Data.DataTable();
            objtmpPRoll_SalaryStructureHeadsLOP = new System.Data.DataTable();
            objtmpPRoll_SalaryStructureHeadsLOP2 = new System.Data.DataTable();
            objtmpPRoll_EmployeeActualEarningSalaryAsOf = new System.Data.DataTable();
            objtmpPRoll_EmployeeArrearEarningSalaryAsOf = new System.Data.DataTable();
            tmpPRoll_SalaryStructureHeads2 = new System.Data.DataTable();
            objPRoll_EmployeeActualEarningSalaryHeads2 = new System.Data.DataTable();
            objtmpPRoll_SalaryHeads = new System.Data.DataTable();
            objPRoll_EmployeeActualEarningSalaryHeadsDataTable3 = new System.Data.DataTable();
            objPRoll_EmployeeActualEarningSalaryHeadsDataTable4 = new System.Data.DataTable();
            objtmpPRoll_LTASalaryHeadsDataTable = new System.Data.DataTable();
            objPRoll_PreviousEmploymentIncomes = new System.Data.DataTable();
            objPRoll_TDSExemption = new System.Data.DataTable();
            objtmpEmployeeTDSExemptionDataTable = new System.Data.DataTable();
            objPreviousEmploymentDataTable = new System.Data.DataTable();
            objPRoll_TDSExemptionDataTable = new System.Data.DataTable();
            objPRoll_ITSlab = new System.Data.DataTable();
            objPRoll_TaxRebate = new System.Data.DataTable();
            objtmpIndependentEmployeeAdditionalEarnings = new System.Data.DataTable();
            objtmpIndependentSalaryHeads = new System.Data.DataTable();
            objtmpPRoll_FBPEmployeeProfSubmissionDetails = new System.Data.DataTable();
            // Scalar resets follow. They mirror the field initializers, so changing a default
            // means changing it in both places or a reset instance will differ from a new one.
            PFGross = 0;
            VolPFGross = 0;
            ESIGross = 0;
            PTGross = 0;
            EmployeeAge = 0;
            PFEmployeerPensionFundAmount = 0;
            PF_EmployeePFAmount = 0;
            PF_EmployeeVolPFAmount = 0;
            PFEmployeerPFAmount = 0;
            AccNo2Amount = 0;
            AccNo21Amount = 0;
            AccNo22Amount = 0;
            EmployeeESIAmount = 0;
            EmployerESIAmount = 0;
            PTAmount = 0;
            PTGroupRateId = 0;
            SalaryStructureId = 0;
            PayDays = 0;
            DBPayDays = 0;
            EmployeePFGross = 0;
            EmployerPFGross = 0;
            EmployerAcc1PFGrossAmount = 0;
            IsPFApplicable = false;
            PF_EmployeeCutOff = 0;
            IsRestrictEmployerShare = false;
            IsRestrictEmployeeShare = false;
            PF_EmployeePercentage = 0;
            IsRestrictEmployeerShare = false;
            PF_Employeer_PensionfundPercentage = 0;
            PF_Employeer_RemainingPercentage = 0;
            AccNo2Percentage = 0;
            AccNo21Percentage = 0;
            AccNo22Percentage = 0;
            ESIC_CutOff = 0;
            ESIC_EmployeePercentage = 0;
            ESIC_EmployeerPercentage = 0;
            Gratuity_CutOff = 0;
            GratuityPercentage = 0;
            VolPFPercentage = 0;
            // Restored to the same non-zero starting value as its initializer, not to zero like
            // the amounts around it.
            MaxEPSContri = 1250;
            IsRestrictPFcontri = false;
            IsEmployerPFRestrict = false;
            IsZeroPension = false;
            IsZeroLWF = false;
            IsZeroPT = false;
            IsPFNo = false;
            IsESINo = false;
            ISGratuity = false;
            IsMetro = 0;
            ESIGroupId = 0;
            PFGroupId = 0;
            PTGroupId = 0;
            // String defaults are written back as literal values, not cleared to empty.
            Gender = "Male";
            PFPercentage = 12;       //It is fixed 12 percent
            FinancialYear = 0;
            SalaryCalculateMonth = 0;
            SalaryCalculateYear = 0;
            // Must come before the SalaryMonthEndDay assignment further down, which reads this
            // field.
            SalaryMonthDateTime = System.DateTime.MinValue;
            PTGrossHalfYearly = 0;
            GratuityGross = 0;
            GratuityDeducted = 0;
            EmployeeContribution = 0;
            EmployerContribution = 0;
            // Parses the same strings as the initializers. Period and window dates get the early
            // default, and the leaving and birth-related dates further down get the far-future
            // one.
            ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
            StateId = 0;
            SupplementaryEmployeePF = 0;
            SupplementaryEmployerPF = 0;
            SupplementaryEmployerPensionFundPFAmount = 0;
            SupplementaryVOLPF = 0;
            SupplementaryEmployeeESI = 0;
            SupplementaryEmployerESI = 0;
            TotalArrearAmount = 0;
            TotalArrearPFGrossAmountForAllmonth = 0;
            TotalArrearESIGrossAmountForAllmonth = 0;
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;
            SalaryCalendarDaysEditableDaysInMonth = 0;
            DaysInMonth = 0;
            IsArrearApplicable = false;
            IsGratuityApplicable = false;
            IsLOPReversal1Applicable = false;
            IsLOPReversal2Applicable = false;
            IsLeaveEncashmentApplicable = false;
            IsOTApplicable = false;
            IsLateApplicable = false;
            IsEarlyApplicable = false;
            IsFullPresentBonusApplicable = false;
            SalaryCalendayDays = 0;
            PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
            DOR = Convert.ToDateTime("3000-01-01");
            TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
            ITCalculation = "";
            // Built from the just-reset SalaryMonthDateTime, so after a reset it describes year 1,
            // month 1. Under a Gregorian-calendar culture, MinValue formats as 0001-01, and
            // DateTime.DaysInMonth(1, 1) returns 31, so "-31" is appended. Moving this line above
            // the SalaryMonthDateTime reset would build the string from whatever month the
            // previous run left behind.
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString();
            DOJ = Convert.ToDateTime("3000-01-01");
            DOB = Convert.ToDateTime("3000-01-01");
            ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
            IsAttendanceLocked = false;
            RoundLength = 0;
            LTAId = 0;
            IsCalculateEarnedGross = false;
            EmployeeCode = "";
            PANNo = "";
            CategoryId = 0;
            EmployeeCompanyId = 0;
            Status = "Working";
            IsFinalSettlementDone = false;
            CheckPANForITCalculation = false;
            FromDate = "";
            ToDate = "";
            TotalBonusAmount = 0;
            BonusId = 0;
            IsBonusTaxable = false;
            TotalBonusTaxableAmount = 0;
            // Reset to 1, the same neutral multiplier as its initializer.
            BonusPercentage = 1;
            IsBonusPercentageApplicable = false;
            TotalOTRate = 0;
            TotalOTHours = 0;
            FormulaId = 0;
            Expression = "";
            TotalPresentCount = 0;
            TotalAbsentCount = 0;
            TotalLOPLeaveCount = 0;
            TotalOTCount = 0;
            TotalOT1Count = 0;
            TotalOT2Count = 0;
            TaxableFBPAmountAtEnd = 0;
            TaxableFBPEntitlement = 0;
            TaxableFBPProffSubmission = 0;
            FBPCheckMonth = ",3,";       //Default as March
            SalaryMonthVarchar = "";
            FinalcialYearBeginMonth = "";
            FinalcialYearEndMonth = "";
            TotalannualIncomeas = 0;
            TotalTaxableIncome = 0;
            RemainingMonth = 0;
            EligibleHRAExemption = 0;
            AllchapterITExemptionExceptHRA = 0;
            TDS = 0;
            TotalTaxDeductedAsofITComputation = 0;
            TotalTaxDeductedAsof = 0;
            TotalRawTaxDeductedAsof = 0;
            TotalEducationCessDeductedAsof = 0;
            TaxToBePaidRawTax = 0;
            TaxToBeDeducted = 0;
            RawTaxToBeDeducted = 0;
            EducationCessTaxToBeDeducted = 0;
            RebateAmount = 0;
            RebateMinTaxableAmount = 0;
            RebateMaxTaxableAmount = 0;
            EducationCessPercentage = 0;
            // Restored to true. IsCalculateHRAMonthly is the only other flag in this list that
            // goes back to true; the rest go back to false.
            IsPanAvailable = true;
            EducationCessAmount = 0;
            CurrentMonthTax = 0;
            CurrentMonthRawTax = 0;
            CurrentMonthEducationCess = 0;
            CalculatedRawTax = 0;
            OneTimeTax = 0;
            PreviousEmploymentRawTax = 0;
            PreviousEmploymentEducationCess = 0;
            PreviousEmploymentSurCharge = 0;
            PreviousIncomeTax = 0;
            RawTax = 0;
            EducationCess = 0;
            SurCharge = 0;
            ProvidentFund = 0;
            ProfessionalTax = 0;
            GrossSalaryAandC = 0;
            IsTaxable = false;
            IsOnetimeTax = false;
            IsFullyExempted = false;
            NonTaxableUpperLimit = 0;
            SalaryStructureHeadsId = 0;
            SalaryHeadIdForAnnualIncome = 0;
            TDSExemptionReferenceId = 0;
            OneTimeTaxableAmount = 0;
            NonTaxableUpperLimitYearly = false;
            IsCalculateTax = false;
            IncomeAfterGLessH = 0;
            IncomeAfterIPlusJ = 0;
            PFWithVOLPFAmountDeductedAsOf = 0;
            VolPFGrossAmountForFuture = 0;
            // Set to true here, late in the list, matching its initializer.
            IsCalculateHRAMonthly = true;
            OtherIncomeTotal = 0;
            IncomeAfterExemptionDLessEPlusF = 0;
            TotalPTDeduction = 0;
            TotalIncomePreviousEmployment = 0;
            TotalPFPreviousEmployment = 0;
            TotalPTPreviousEmployment = 0;
            TotalExemptedAmount = 0;
            // A new builder replaces the old one, so text appended during an earlier run no longer
            // appears through this field.
            objStringBuilder = new StringBuilder();
        }
    }
}
