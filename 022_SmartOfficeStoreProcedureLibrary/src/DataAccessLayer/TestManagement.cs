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
        /// Kept so this part of the class can reach the tenant database context directly, alongside
        /// the copy passed to the DatabaseGlobal base constructor.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The signed-in user this instance acts for. The same user is handed to the audit logger,
        /// so logged changes are attributed to them.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Created once in the constructor and never replaced, so every audit entry from this
        /// instance goes through the same tenant and user.
        /// </summary>
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// These DataTables are scratch state for one employee's payroll computation.
        /// ResetAllDataTable replaces each of them with a fresh empty table rather than clearing
        /// it. Because they are instance fields, one TestManagement object must not run two
        /// employees at the same time.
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
        /// Scalar working values for the current employee. Each default declared here is repeated
        /// in ResetAllDataTable, and the two lists must be kept in step.
        /// </summary>
        decimal PFGross = Convert.ToDecimal(0);
        decimal VolPFGross = Convert.ToDecimal(0);
        decimal ESIGross = Convert.ToDecimal(0);
        decimal PTGross = Convert.ToDecimal(0);
        int EmployeeAge = Convert.ToInt32(0);
        decimal PFEmployeerPensionFundAmount = Convert.ToDecimal(0);
        decimal PF_EmployeePFAmount = Convert.ToDecimal(0);
        decimal PF_EmployeeVolPFAmount = Convert.ToDecimal(0);
        decimal PFEmployeerPFAmount = Convert.ToDecimal(0);
        decimal AccNo2Amount = Convert.ToDecimal(0);
        decimal AccNo21Amount = Convert.ToDecimal(0);
        decimal AccNo22Amount = Convert.ToDecimal(0);
        decimal EmployeeESIAmount = Convert.ToDecimal(0);
        decimal EmployerESIAmount = Convert.ToDecimal(0);
        decimal PTAmount = Convert.ToDecimal(0);
        int PTGroupRateId = 0;
        int SalaryStructureId = 0;
        decimal PayDays = Convert.ToDecimal(0);
        decimal DBPayDays = Convert.ToDecimal(0);
        decimal EmployeePFGross = Convert.ToDecimal(0);
        decimal EmployerPFGross = Convert.ToDecimal(0);
        decimal EmployerAcc1PFGrossAmount = Convert.ToDecimal(0);
        bool IsPFApplicable = false;
        decimal PF_EmployeeCutOff = Convert.ToDecimal(0);
        bool IsRestrictEmployerShare = false;
        bool IsRestrictEmployeeShare = false;
        decimal PF_EmployeePercentage = Convert.ToDecimal(0);
        bool IsRestrictEmployeerShare = false;
        decimal PF_Employeer_PensionfundPercentage = Convert.ToDecimal(0);
        decimal PF_Employeer_RemainingPercentage = Convert.ToDecimal(0);
        decimal AccNo2Percentage = Convert.ToDecimal(0);
        decimal AccNo21Percentage = Convert.ToDecimal(0);
        decimal AccNo22Percentage = Convert.ToDecimal(0);
        decimal ESIC_CutOff = Convert.ToDecimal(0);
        decimal ESIC_EmployeePercentage = Convert.ToDecimal(0);
        decimal ESIC_EmployeerPercentage = Convert.ToDecimal(0);
        decimal Gratuity_CutOff = Convert.ToDecimal(0);
        decimal GratuityPercentage = Convert.ToDecimal(0);
        decimal VolPFPercentage = Convert.ToDecimal(0);
        decimal TotalExemptedAmount = Convert.ToDecimal(0);
        /// <summary>
        /// The default is 1250, not zero, and ResetAllDataTable restores 1250. A zero here would
        /// remove the ceiling this value represents rather than leave it unset.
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
        int IsMetro = Convert.ToInt32(0);
        int ESIGroupId = 0;
        int PFGroupId = 0;
        int PTGroupId = 0;
        /// <summary>
        /// The defaults are non-empty values, "Male" here and "Working" for Status. A newly reset
        /// employee therefore reads as male and working until real data overwrites these fields, so
        /// code must not treat an empty string as "not loaded".
        /// </summary>
        string Gender = "Male";
        /// <summary>
        /// The default is 12, not zero. ResetAllDataTable puts 12 back for every employee.
        /// </summary>
        decimal PFPercentage = 12;       //It is fixed 12 percent
        int FinancialYear = 0;
        int SalaryCalculateMonth = 0;
        int SalaryCalculateYear = 0;
        /// <summary>
        /// DateTime.MinValue marks "no salary month yet". SalaryMonthEndDay is derived from it
        /// during reset.
        /// </summary>
        DateTime SalaryMonthDateTime = System.DateTime.MinValue;
        decimal PTGrossHalfYearly = Convert.ToDecimal(0);
        decimal GratuityGross = Convert.ToDecimal(0);
        decimal GratuityDeducted = Convert.ToDecimal(0);
        decimal EmployeeContribution = Convert.ToDecimal(0);
        decimal EmployerContribution = Convert.ToDecimal(0);
        /// <summary>
        /// 1900-01-01 is the "not set" marker for period and start dates. It sits before any real
        /// date, so a comparison against a real date always finds it earlier.
        /// </summary>
        DateTime ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
        int StateId = 0;
        decimal SupplementaryEmployeePF = Convert.ToDecimal(0);
        decimal SupplementaryEmployerPF = Convert.ToDecimal(0);
        decimal SupplementaryEmployerPensionFundPFAmount = 0;
        decimal SupplementaryVOLPF = Convert.ToDecimal(0);
        decimal SupplementaryEmployeeESI = Convert.ToDecimal(0);
        decimal SupplementaryEmployerESI = Convert.ToDecimal(0);
        decimal TotalArrearAmount = Convert.ToDecimal(0);
        decimal TotalArrearPFGrossAmountForAllmonth = Convert.ToDecimal(0);
        decimal TotalArrearESIGrossAmountForAllmonth = Convert.ToDecimal(0);
        int IsShowPrint = Convert.ToInt32(0);
        bool IsActualDaysPerMonth = false;
        bool IsOnlyWorkingDays = false;
        bool IsFixed30DaysInMonth = false;
        bool IsEditableDaysInMonth = false;
        bool IsMidOfMonth = false;
        decimal SalaryCalendarDaysEditableDaysInMonth = Convert.ToDecimal(0);
        decimal DaysInMonth = Convert.ToDecimal(0);
        bool IsArrearApplicable = false;
        bool IsGratuityApplicable = false;
        bool IsLOPReversal1Applicable = false;
        bool IsLOPReversal2Applicable = false;
        bool IsLeaveEncashmentApplicable = false;
        bool IsOTApplicable = false;
        bool IsLateApplicable = false;
        bool IsEarlyApplicable = false;
        bool IsFullPresentBonusApplicable = false;
        /// <summary>
        /// This also defaults to true, and ResetAllDataTable sets it back to true near the end of
        /// its list.
        /// </summary>
        bool IsCalculateHRAMonthly = true;
        decimal SalaryCalendayDays = Convert.ToDecimal(0);
        /// <summary>
        /// The salary window dates use the same 1900-01-01 "not set" marker.
        /// </summary>
        DateTime PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// 3000-01-01 is the "not set" marker for dates that may lie in the future: relieving,
        /// leaving, joining, birth, resignation and hold-from. It sits after any real payroll date,
        /// so a check such as "month end before DOR" stays false until a real date is loaded. Do
        /// not change these to DateTime.MinValue, because that would reverse such comparisons.
        /// </summary>
        DateTime DOR = Convert.ToDateTime("3000-01-01");
        DateTime TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
        string ITCalculation = "";
        string SalaryMonthEndDay = "";
        /// <summary>
        /// DOJ and DOB also default to the far-future marker rather than 1900-01-01. An age or
        /// service length computed before real data is loaded therefore comes out negative, not
        /// large.
        /// </summary>
        DateTime DOJ = Convert.ToDateTime("3000-01-01");
        DateTime DOB = Convert.ToDateTime("3000-01-01");
        DateTime ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
        DateTime FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
        bool IsAttendanceLocked = false;
        int RoundLength = Convert.ToInt32(0);
        int LTAId = Convert.ToInt32(0);
        bool IsCalculateEarnedGross = false;
        string EmployeeCode = "";
        string PANNo = "";
        int CategoryId = Convert.ToInt32(0);
        int EmployeeCompanyId = Convert.ToInt32(0);
        string Status = "Working";
        bool IsFinalSettlementDone = false;
        bool CheckPANForITCalculation = false;
        string FromDate = "";
        string ToDate = "";
        decimal TotalBonusAmount = Convert.ToDecimal(0);
        int BonusId = 0;
        bool IsBonusTaxable = false;
        decimal TotalBonusTaxableAmount = Convert.ToDecimal(0);
        /// <summary>
        /// The default is 1, not zero, and ResetAllDataTable restores 1. Code that multiplies by
        /// this value must not rely on an unset state giving zero.
        /// </summary>
        decimal BonusPercentage = 1;
        bool IsBonusPercentageApplicable = false;
        decimal TotalOTRate = Convert.ToDecimal(0);
        int TotalOTHours = Convert.ToInt32(0);
        int FormulaId = Convert.ToInt32(0);
        string Expression = "";
        decimal TotalPresentCount = Convert.ToDecimal(0);
        decimal TotalAbsentCount = Convert.ToDecimal(0);
        decimal TotalLOPLeaveCount = Convert.ToDecimal(0);
        int TotalOTCount = Convert.ToInt32(0);
        int TotalOT1Count = Convert.ToInt32(0);
        int TotalOT2Count = Convert.ToInt32(0);
        int TaxableFBPAmountAtEnd = 0;
        int TaxableFBPEntitlement = 0;
        int TaxableFBPProffSubmission = 0;
        /// <summary>
        /// The month number is wrapped in commas, which is the format this string keeps. Any other
        /// months added must follow the same ",m," pattern; the default holds only month 3.
        /// </summary>
        string FBPCheckMonth = ",3,";       //Default as March
        string SalaryMonthVarchar = "";
        string FinalcialYearBeginMonth = "";
        string FinalcialYearEndMonth = "";
        decimal TotalannualIncomeas = Convert.ToDecimal(0);
        decimal TotalTaxableIncome = Convert.ToDecimal(0);
        int RemainingMonth = Convert.ToInt32(0);
        decimal EligibleHRAExemption = Convert.ToDecimal(0);
        decimal AllchapterITExemptionExceptHRA = Convert.ToDecimal(0);
        decimal TDS = Convert.ToDecimal(0);
        decimal TotalTaxDeductedAsofITComputation = Convert.ToDecimal(0);
        decimal TotalTaxDeductedAsof = Convert.ToDecimal(0);
        decimal TotalRawTaxDeductedAsof = Convert.ToDecimal(0);
        decimal TotalEducationCessDeductedAsof = Convert.ToDecimal(0);
        decimal TaxToBePaidRawTax = Convert.ToDecimal(0);
        decimal TaxToBeDeducted = Convert.ToDecimal(0);
        decimal RawTaxToBeDeducted = Convert.ToDecimal(0);
        decimal EducationCessTaxToBeDeducted = Convert.ToDecimal(0);
        decimal RebateAmount = Convert.ToDecimal(0);
        decimal RebateMinTaxableAmount = Convert.ToDecimal(0);
        decimal RebateMaxTaxableAmount = Convert.ToDecimal(0);
        decimal EducationCessPercentage = Convert.ToDecimal(0);
        /// <summary>
        /// This defaults to true, unlike most flags in the class, and the reset restores true.
        /// </summary>
        bool IsPanAvailable = true;
        decimal EducationCessAmount = Convert.ToDecimal(0);
        decimal CurrentMonthTax = Convert.ToDecimal(0);
        decimal CurrentMonthRawTax = Convert.ToDecimal(0);
        decimal CurrentMonthEducationCess = Convert.ToDecimal(0);
        decimal CalculatedRawTax = Convert.ToDecimal(0);
        decimal OneTimeTax = Convert.ToDecimal(0);
        decimal PreviousEmploymentRawTax = Convert.ToDecimal(0);
        decimal PreviousEmploymentEducationCess = Convert.ToDecimal(0);
        decimal PreviousEmploymentSurCharge = Convert.ToDecimal(0);
        decimal PreviousIncomeTax = Convert.ToDecimal(0);
        decimal RawTax = Convert.ToDecimal(0);
        decimal EducationCess = Convert.ToDecimal(0);
        decimal SurCharge = Convert.ToDecimal(0);
        decimal ProvidentFund = Convert.ToDecimal(0);
        decimal ProfessionalTax = Convert.ToDecimal(0);
        decimal GrossSalaryAandC = Convert.ToDecimal(0);
        bool IsTaxable = false;
        bool IsOnetimeTax = false;
        bool IsFullyExempted = false;
        decimal NonTaxableUpperLimit = Convert.ToDecimal(0);
        int SalaryStructureHeadsId = 0;
        int SalaryHeadIdForAnnualIncome = 0;
        int TDSExemptionReferenceId = 0;
        decimal OneTimeTaxableAmount = Convert.ToDecimal(0);
        bool NonTaxableUpperLimitYearly = false;
        bool IsCalculateTax = false;
        decimal IncomeAfterGLessH = Convert.ToDecimal(0);
        decimal IncomeAfterIPlusJ = Convert.ToDecimal(0);
        decimal PFWithVOLPFAmountDeductedAsOf = Convert.ToDecimal(0);
        decimal VolPFGrossAmountForFuture = Convert.ToDecimal(0);
        decimal OtherIncomeTotal = Convert.ToDecimal(0);
        decimal IncomeAfterExemptionDLessEPlusF = Convert.ToDecimal(0);
        decimal TotalPTDeduction = Convert.ToDecimal(0);
        decimal TotalIncomePreviousEmployment = Convert.ToDecimal(0);
        decimal TotalPFPreviousEmployment = Convert.ToDecimal(0);
        decimal TotalPTPreviousEmployment = Convert.ToDecimal(0);
        /// <summary>
        /// This builder is replaced with a new instance on each reset, so text gathered for one
        /// employee is not appended to the next.
        /// </summary>
        StringBuilder objStringBuilder = new StringBuilder();
        #endregion DECLARATION

        /// <summary>
        /// The tenant context goes both to the base class and into _tenantDbContext. The audit
        /// logger is built from the same tenant and user, so this class and its audit trail always
        /// point at one database.
        /// </summary>
        public TestManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Gives every per-employee working table a new empty instance and puts every scalar back
        /// to its declared default, so nothing computed for one employee carries into the next.
        /// Call it before loading each employee's data. Any field added to the DECLARATION region
        /// with a non-trivial default must also be reset here, with the same value, or it will keep
        /// the previous employee's figure.
        /// </summary>
        private void ResetAllDataTable()
        {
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
            // These DataTables have no columns until a later load fills them. Code reading them
            // straight after a reset must handle an empty table.
            objPRoll_TaxRebate = new System.Data.DataTable();
            objtmpIndependentEmployeeAdditionalEarnings = new System.Data.DataTable();
            objtmpIndependentSalaryHeads = new System.Data.DataTable();
            objtmpPRoll_FBPEmployeeProfSubmissionDetails = new System.Data.DataTable();
            // Each scalar is put back to the exact value in its declaration, including the
            // non-zero defaults restored further down.
            PFGross = Convert.ToDecimal(0);
            VolPFGross = Convert.ToDecimal(0);
            ESIGross = Convert.ToDecimal(0);
            PTGross = Convert.ToDecimal(0);
            EmployeeAge = Convert.ToInt32(0);
            PFEmployeerPensionFundAmount = Convert.ToDecimal(0);
            PF_EmployeePFAmount = Convert.ToDecimal(0);
            PF_EmployeeVolPFAmount = Convert.ToDecimal(0);
            PFEmployeerPFAmount = Convert.ToDecimal(0);
            AccNo2Amount = Convert.ToDecimal(0);
            AccNo21Amount = Convert.ToDecimal(0);
            AccNo22Amount = Convert.ToDecimal(0);
            EmployeeESIAmount = Convert.ToDecimal(0);
            EmployerESIAmount = Convert.ToDecimal(0);
            PTAmount = Convert.ToDecimal(0);
            PTGroupRateId = 0;
            SalaryStructureId = 0;
            PayDays = Convert.ToDecimal(0);
            DBPayDays = Convert.ToDecimal(0);
            EmployeePFGross = Convert.ToDecimal(0);
            EmployerPFGross = Convert.ToDecimal(0);
            EmployerAcc1PFGrossAmount = Convert.ToDecimal(0);
            IsPFApplicable = false;
            PF_EmployeeCutOff = Convert.ToDecimal(0);
            IsRestrictEmployerShare = false;
            IsRestrictEmployeeShare = false;
            PF_EmployeePercentage = Convert.ToDecimal(0);
            IsRestrictEmployeerShare = false;
            PF_Employeer_PensionfundPercentage = Convert.ToDecimal(0);
            PF_Employeer_RemainingPercentage = Convert.ToDecimal(0);
            AccNo2Percentage = Convert.ToDecimal(0);
            AccNo21Percentage = Convert.ToDecimal(0);
            AccNo22Percentage = Convert.ToDecimal(0);
            ESIC_CutOff = Convert.ToDecimal(0);
            ESIC_EmployeePercentage = Convert.ToDecimal(0);
            ESIC_EmployeerPercentage = Convert.ToDecimal(0);
            Gratuity_CutOff = Convert.ToDecimal(0);
            GratuityPercentage = Convert.ToDecimal(0);
            VolPFPercentage = Convert.ToDecimal(0);
            // 1250 is restored here to match the declaration; do not reset it to zero with the
            // other amounts.
            MaxEPSContri = 1250;
            IsRestrictPFcontri = false;
            IsEmployerPFRestrict = false;
            IsZeroPension = false;
            IsZeroLWF = false;
            IsZeroPT = false;
            IsPFNo = false;
            IsESINo = false;
            ISGratuity = false;
            IsMetro = Convert.ToInt32(0);
            ESIGroupId = 0;
            PFGroupId = 0;
            PTGroupId = 0;
            Gender = "Male";
            // 12 is restored here to match the declaration.
            PFPercentage = 12;       //It is fixed 12 percent
            FinancialYear = 0;
            SalaryCalculateMonth = 0;
            SalaryCalculateYear = 0;
            // Set before SalaryMonthEndDay is rebuilt below, which depends on it.
            SalaryMonthDateTime = System.DateTime.MinValue;
            PTGrossHalfYearly = Convert.ToDecimal(0);
            GratuityGross = Convert.ToDecimal(0);
            GratuityDeducted = Convert.ToDecimal(0);
            EmployeeContribution = Convert.ToDecimal(0);
            EmployerContribution = Convert.ToDecimal(0);
            ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
            StateId = 0;
            SupplementaryEmployeePF = Convert.ToDecimal(0);
            SupplementaryEmployerPF = Convert.ToDecimal(0);
            SupplementaryEmployerPensionFundPFAmount = 0;
            SupplementaryVOLPF = Convert.ToDecimal(0);
            SupplementaryEmployeeESI = Convert.ToDecimal(0);
            SupplementaryEmployerESI = Convert.ToDecimal(0);
            TotalArrearAmount = Convert.ToDecimal(0);
            TotalArrearPFGrossAmountForAllmonth = Convert.ToDecimal(0);
            TotalArrearESIGrossAmountForAllmonth = Convert.ToDecimal(0);
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;
            SalaryCalendarDaysEditableDaysInMonth = Convert.ToDecimal(0);
            DaysInMonth = Convert.ToDecimal(0);
            IsArrearApplicable = false;
            IsGratuityApplicable = false;
            IsLOPReversal1Applicable = false;
            IsLOPReversal2Applicable = false;
            IsLeaveEncashmentApplicable = false;
            IsOTApplicable = false;
            IsLateApplicable = false;
            IsEarlyApplicable = false;
            IsFullPresentBonusApplicable = false;
            SalaryCalendayDays = Convert.ToDecimal(0);
            PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
            // The far-future marker is restored for each date that may not have happened yet, so
            // that date comparisons behave as described at the declarations.
            DOR = Convert.ToDateTime("3000-01-01");
            TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
            ITCalculation = "";
            // This must stay after the SalaryMonthDateTime reset above, because it is built from
            // that value. With SalaryMonthDateTime at DateTime.MinValue (0001-01-01) the result is
            // "0001-01-31": "yyyy-MM" gives "0001-01", and DaysInMonth(1, 1) gives 31. Moving it
            // above the reset would build the string from the previous employee's salary month.
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString();
            DOJ = Convert.ToDateTime("3000-01-01");
            DOB = Convert.ToDateTime("3000-01-01");
            ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
            IsAttendanceLocked = false;
            RoundLength = Convert.ToInt32(0);
            LTAId = Convert.ToInt32(0);
            IsCalculateEarnedGross = false;
            EmployeeCode = "";
            PANNo = "";
            CategoryId = Convert.ToInt32(0);
            EmployeeCompanyId = Convert.ToInt32(0);
            Status = "Working";
            IsFinalSettlementDone = false;
            CheckPANForITCalculation = false;
            FromDate = "";
            ToDate = "";
            TotalBonusAmount = Convert.ToDecimal(0);
            BonusId = 0;
            IsBonusTaxable = false;
            TotalBonusTaxableAmount = Convert.ToDecimal(0);
            // Restored to 1, as declared, not to zero.
            BonusPercentage = 1;
            IsBonusPercentageApplicable = false;
            TotalOTRate = Convert.ToDecimal(0);
            TotalOTHours = Convert.ToInt32(0);
            FormulaId = Convert.ToInt32(0);
            Expression = "";
            TotalPresentCount = Convert.ToDecimal(0);
            TotalAbsentCount = Convert.ToDecimal(0);
            TotalLOPLeaveCount = Convert.ToDecimal(0);
            TotalOTCount = Convert.ToInt32(0);
            TotalOT1Count = Convert.ToInt32(0);
            TotalOT2Count = Convert.ToInt32(0);
            TaxableFBPAmountAtEnd = 0;
            TaxableFBPEntitlement = 0;
            TaxableFBPProffSubmission = 0;
            // The comma-wrapped month default is restored as declared.
            FBPCheckMonth = ",3,";       //Default as March
            SalaryMonthVarchar = "";
            FinalcialYearBeginMonth = "";
            FinalcialYearEndMonth = "";
            TotalannualIncomeas = Convert.ToDecimal(0);
            TotalTaxableIncome = Convert.ToDecimal(0);
            RemainingMonth = Convert.ToInt32(0);
            EligibleHRAExemption = Convert.ToDecimal(0);
            AllchapterITExemptionExceptHRA = Convert.ToDecimal(0);
            TDS = Convert.ToDecimal(0);
            TotalTaxDeductedAsofITComputation = Convert.ToDecimal(0);
            TotalTaxDeductedAsof = Convert.ToDecimal(0);
            TotalRawTaxDeductedAsof = Convert.ToDecimal(0);
            TotalEducationCessDeductedAsof = Convert.ToDecimal(0);
            TaxToBePaidRawTax = Convert.ToDecimal(0);
            TaxToBeDeducted = Convert.ToDecimal(0);
            RawTaxToBeDeducted = Convert.ToDecimal(0);
            EducationCessTaxToBeDeducted = Convert.ToDecimal(0);
            RebateAmount = Convert.ToDecimal(0);
            RebateMinTaxableAmount = Convert.ToDecimal(0);
            RebateMaxTaxableAmount = Convert.ToDecimal(0);
            EducationCessPercentage = Convert.ToDecimal(0);
            // Restored to true, as declared.
            IsPanAvailable = true;
            EducationCessAmount = Convert.ToDecimal(0);
            CurrentMonthTax = Convert.ToDecimal(0);
            CurrentMonthRawTax = Convert.ToDecimal(0);
            CurrentMonthEducationCess = Convert.ToDecimal(0);
            CalculatedRawTax = Convert.ToDecimal(0);
            OneTimeTax = Convert.ToDecimal(0);
            PreviousEmploymentRawTax = Convert.ToDecimal(0);
            PreviousEmploymentEducationCess = Convert.ToDecimal(0);
            PreviousEmploymentSurCharge = Convert.ToDecimal(0);
            PreviousIncomeTax = Convert.ToDecimal(0);
            RawTax = Convert.ToDecimal(0);
            EducationCess = Convert.ToDecimal(0);
            SurCharge = Convert.ToDecimal(0);
            ProvidentFund = Convert.ToDecimal(0);
            ProfessionalTax = Convert.ToDecimal(0);
            GrossSalaryAandC = Convert.ToDecimal(0);
            IsTaxable = false;
            IsOnetimeTax = false;
            IsFullyExempted = false;
            NonTaxableUpperLimit = Convert.ToDecimal(0);
            SalaryStructureHeadsId = 0;
            SalaryHeadIdForAnnualIncome = 0;
            TDSExemptionReferenceId = 0;
            OneTimeTaxableAmount = Convert.ToDecimal(0);
            NonTaxableUpperLimitYearly = false;
            IsCalculateTax = false;
            IncomeAfterGLessH = Convert.ToDecimal(0);
            IncomeAfterIPlusJ = Convert.ToDecimal(0);
            PFWithVOLPFAmountDeductedAsOf = Convert.ToDecimal(0);
            VolPFGrossAmountForFuture = Convert.ToDecimal(0);
            // Restored to true, as declared.
            IsCalculateHRAMonthly = true;
            OtherIncomeTotal = Convert.ToDecimal(0);
            IncomeAfterExemptionDLessEPlusF = Convert.ToDecimal(0);
            TotalPTDeduction = Convert.ToDecimal(0);
            TotalIncomePreviousEmployment = Convert.ToDecimal(0);
            TotalPFPreviousEmployment = Convert.ToDecimal(0);
            TotalPTPreviousEmployment = Convert.ToDecimal(0);
            TotalExemptedAmount = Convert.ToDecimal(0);
            // A new builder is created rather than calling Clear on the old one, so any reference
            // still held to the previous builder keeps its old text.
            objStringBuilder = new StringBuilder();
        }
    }
}
