/*
 * Recomputes one employee's daily-wage payroll for each calendar day in a date range and writes
 * the results back to daily payroll tables. RecalculatePayroll opens the connection, clears the
 * instance's per-run state through ResetAllDataTable and hands off to ProcessEmployeePayroll. For
 * every day, ProcessEmployeePayroll reloads the employee and company settings, works out pay days
 * from the attendance log and prorates the effective theoretical earning and deduction heads. It
 * then runs the overtime, PF, ESI and fixed-deduction steps in that order. These steps share their
 * inputs and intermediate results through instance fields such as PayDays, the prorated earning
 * table and the loaded attendance rows, so they depend on the day's setup and on this sequence.
 * Each day's earned, deduction, statutory and present-days rows are deleted before being
 * rewritten, so rerunning a range replaces earlier figures, and each day ends with its net earning
 * stored on the present-days row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using MoreLinq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Calls such as OpenConnection and the SmartOfficePayroll_* query helpers are unqualified and
    /// not declared in this class, so they come from the DatabaseGlobal base. Per-employee and
    /// per-day state lives in instance fields rather than locals, so two recalculations running at
    /// once on the same instance would overwrite each other's values.
    /// </summary>
    public class RecalculateDailyWagesPayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so each run can build EmployeeManagement, PRoll_MonthManagement and DataGridDAL
        /// against the same tenant the base class was given.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user handed to every helper object created here, together with the tenant
        /// context.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        DataTable objPRoll_MonthDataTable = new DataTable();
        /// <summary>
        /// Holds the employee row, which is reloaded at the start of every day in
        /// ProcessEmployeePayroll. Only Rows[0] is ever read.
        /// </summary>
        DataTable objEmployeeDataTable = new DataTable();
        DataTable objPRoll_SalaryStructureDataTable = new DataTable();
        /// <summary>
        /// Attendance rows for the current day. CalculatePayDays fills this table and
        /// CalculateOverTime reads it later for the same day, so pay days must be calculated before
        /// overtime.
        /// </summary>
        DataTable Local_AttendanceLogsDetails = new DataTable();
        /// <summary>
        /// Earning heads for the current day, with amounts already prorated by PayDays where the
        /// head's CalcBasis is PayDays. CalculatePFAndVolPF and CalculateESI build their gross
        /// figures from this table, and ProcessEmployeePayroll inserts its rows into
        /// Proll_EmployeeDailyEarnedSalary.
        /// </summary>
        DataTable tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = new DataTable();
        DataTable objtmpPRoll_SalaryStructureHeadsForFBP = new DataTable();
        DataTable objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = new DataTable();
        DataTable objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP = new DataTable();
        DataTable objtmpTheoriticalSalaryCurrentMonthWithoutFBP = new DataTable();
        DataTable objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = new DataTable();
        DataTable objFBPSalaryHeadDataTable = new DataTable();
        DataTable objPRoll_EmployeeFBPYearlyDataTable = new DataTable();
        /// <summary>
        /// Deduction heads for the current day, built the same way as the earning table and written
        /// out by CalculateFixedAcutalDeduction.
        /// </summary>
        DataTable objtmpPRoll_EmployeeActualDeductionSalaryHeads = new DataTable();
        DataTable objcte_PRoll_EmployeeTheoriticalFixedDeductionRates = new DataTable();
        /// <summary>
        /// Latest PF/ESIC rate row effective on the day. CalculatePFAndVolPF and CalculateESI both
        /// load it, and each reads only Rows[0].
        /// </summary>
        DataTable objPRoll_PF_ESICRatesDataTable = new DataTable();
        DataTable objtmpPRoll_EmployeesVolPF = new DataTable();
        DataTable objVolPFGrossDataTable = new DataTable();
        DataTable objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable = new DataTable();
        DataTable cte_ESIDependedSalaryHeads1DataTable = new DataTable();
        DataTable objtmpPRoll_SalaryStructureHeadsDataTable = new DataTable();
        DataTable cte_ESIDependedSalaryHeadsDataTable = new DataTable();
        DataTable objPRoll_EmployeeESIApplicabilityDataTable = new DataTable();
        DataTable cte_GratuityDependedSalaryHeadsDataTable = new DataTable();
        DataTable cte_PTDependedSalaryHeadsDataTable = new DataTable();
        DataTable objPRoll_EmployeeArrearDataTable = new DataTable();
        DataTable objPRoll_EmployeeActualPresentDaysDataTable = new DataTable();
        DataTable PRoll_EmployeesVolPFDataTable = new DataTable();
        DataTable objBonusDataTable = new DataTable();
        /// <summary>
        /// GrossSalary and CTC row that CalculateOverTime substitutes into the overtime formula.
        /// </summary>
        DataTable objEmployeesGrossCTCDataTable = new DataTable();
        DataTable objPRoll_EmployeeOTAndLOPReversalDetailsDataTable = new DataTable();
        DataTable objtmpPRoll_SalaryStructureHeadsLOP = new DataTable();
        DataTable objtmpPRoll_SalaryStructureHeadsLOP2 = new DataTable();
        DataTable objtmpPRoll_EmployeeActualEarningSalaryAsOf = new DataTable();
        DataTable objtmpPRoll_EmployeeArrearEarningSalaryAsOf = new DataTable();
        DataTable tmpPRoll_SalaryStructureHeads2 = new DataTable();
        DataTable objPRoll_EmployeeActualEarningSalaryHeads2 = new DataTable();
        DataTable objtmpPRoll_SalaryHeads = new DataTable();
        DataTable objPRoll_EmployeeActualEarningSalaryHeadsDataTable3 = new DataTable();
        DataTable objPRoll_EmployeeActualEarningSalaryHeadsDataTable4 = new DataTable();
        DataTable objtmpPRoll_LTASalaryHeadsDataTable = new DataTable();
        DataTable objPRoll_PreviousEmploymentIncomes = new DataTable();
        DataTable objPRoll_TDSExemption = new DataTable();
        DataTable objtmpEmployeeTDSExemptionDataTable = new DataTable();
        DataTable objPreviousEmploymentDataTable = new DataTable();
        DataTable objPRoll_TDSExemptionDataTable = new DataTable();
        DataTable objPRoll_ITSlab = new DataTable();
        DataTable objPRoll_TaxRebate = new DataTable();
        DataTable objtmpIndependentEmployeeAdditionalEarnings = new DataTable();
        DataTable objtmpIndependentSalaryHeads = new DataTable();
        DataTable objtmpPRoll_FBPEmployeeProfSubmissionDetails = new DataTable();



        Decimal PFGross = 0;
        Decimal VolPFGross = 0;
        /// <summary>
        /// CalculateESI declares locals with this name and with the two ESI amount names, so the
        /// ESI step leaves these fields unchanged.
        /// </summary>
        Decimal ESIGross = 0;
        Decimal PTGross = 0;
        int EmployeeAge = 0;
        Decimal PFEmployeerPensionFundAmount = 0;
        Decimal PF_EmployeePFAmount = 0;
        Decimal PF_EmployeeVolPFAmount = 0;
        Decimal PFEmployeerPFAmount = 0;
        Decimal AccNo2Amount = 0;
        Decimal AccNo21EDLIAmount = 0;
        Decimal GrossSalaryChallan = 0;
        Decimal EmprPFContri = 0;
        Decimal EPF_EPS_DiffContri = 0;
        Decimal AccNo22Amount = 0;
        Decimal EmployeeESIAmount = 0;
        Decimal EmployerESIAmount = 0;
        Decimal PTAmount = 0;
        Decimal TheoriticalPTAmount = 0;
        int PTGroupRateId = 0;
        int SalaryStructureId = 0;
        /// <summary>
        /// Fraction of the current day that is paid. CalculatePayDays sets it to 1 minus the absent
        /// count, or to the worked-hours ratio in DailyHour mode. The earning and deduction queries
        /// then multiply PayDays-based heads by it.
        /// </summary>
        Decimal PayDays = 0;
        Decimal DBPayDays = 0;
        Boolean IsDayWiseIncrementExists = false;
        Decimal EmployeePFGross = 0;
        Decimal EmployerPFGross = 0;
        Decimal EmployerAcc1PFGrossAmount = 0;
        Boolean IsPFApplicable = false;
        Decimal PF_EmployeeCutOff = 0;
        bool IsRestrictEmployeeShare = false;
        Decimal PF_EmployeePercentage = 0;
        bool IsRestrictEmployeerShare = false;
        Decimal PF_Employeer_PensionfundPercentage = 0;
        Decimal PF_Employeer_RemainingPercentage = 0;
        Decimal EDLIPercentage = 0;
        Decimal ESIC_CutOff = 0;
        Decimal ESIC_EmployeePercentage = 0;
        Decimal ESIC_EmployeerPercentage = 0;
        Decimal Gratuity_CutOff = 0;
        Decimal GratuityPercentage = 0;
        Decimal VolPFPercentage = 0;
        Decimal TotalExemptedAmount = 0;
        /// <summary>
        /// Overtime hours as text, produced by CalculateOverTime from the minute counts and then
        /// spliced into the formula expression.
        /// </summary>
        String HourMins = "0";
        String HourMinsOT1 = "0";
        String HourMinsOT2 = "0";
        String HourMinsOT3 = "0";
        int ComplinFreeOverTime = 0;
        int OTProductionIncentive = 0;
        Decimal MaxEPSContri = 1250;
        Decimal MaxEDLIContri = 100000;
        Decimal MaxLossOnPropertyAmount = 200000;
        Decimal Max80EEAmount = 50000;
        Boolean IsRestrictPFcontri = false;
        Boolean IsEmployerPFRestrict = false;
        Boolean IsInternationalWorker = false;
        Boolean IsZeroPension = false;
        Boolean IsZeroPT = false;
        Boolean IsZeroLWF = false;
        Boolean IsEmpMetro = false;

        /// <summary>
        /// Read from the employee row each day. Together with PFGroupId and ESIGroupId, these flags
        /// decide whether the PF step and the ESI step run at all.
        /// </summary>
        Boolean IsPFNo = false;
        Boolean IsESINo = false;
        Boolean ISGratuity = false;

        /// <summary>
        /// Company-level settings looked up through the employee's CompanyId each day. PFGroupId
        /// and ESIGroupId must be positive for the PF and ESI steps to run.
        /// </summary>
        int IsMetro = 0;
        int ESIGroupId = 0;
        int PFGroupId = 0;
        int PTGroupId = 0;
        string Gender = "Male";
        decimal PFPercentage = 12;


        int FinancialYear = 0;
        int SalaryCalculateMonth = 0;
        int SalaryCalculateYear = 0;


        DateTime SalaryMonthDateTime = DateTime.MinValue;
        decimal PTGrossHalfYearly = 0;

        decimal TheoriticalPTGross = 0;


        decimal GratuityGross = 0;
        decimal GratuityDeducted = 0;

        decimal EmployeeContribution = 0;
        decimal EmployerContribution = 0;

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


        Int32 IsShowPrint = 0;
        bool IsActualDaysPerMonth = false;
        bool IsOnlyWorkingDays = false;
        bool IsFixed30DaysInMonth = false;
        bool IsEditableDaysInMonth = false;
        bool IsMidOfMonth = false;
        bool IsOverrideValue = false;
        decimal SalaryCalendarDaysEditableDaysInMonth = 0;
        decimal DaysInMonth = 0;
        Boolean IsArrearApplicable = false;
        Boolean IsGratuityApplicable = false;
        Boolean IsLOPReversal1Applicable = false;
        Boolean IsLOPReversal2Applicable = false;
        Boolean IsLeaveEncashmentApplicable = false;
        Boolean IsOTApplicable = false;
        Boolean IsLateApplicable = false;
        Boolean IsEarlyApplicable = false;
        Boolean IsFullPresentBonusApplicable = false;
        Boolean IsCalculateHRAMonthly = true;

        DateTime PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// 3000-01-01 is the value given to a date when the employee column is null, both here and
        /// in ProcessEmployeePayroll.
        /// </summary>
        DateTime DOR = Convert.ToDateTime("3000-01-01");
        DateTime TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
        /// <summary>
        /// Log buffer. writelog appends to it, and ResetAllDataTable empties it at the start of
        /// each run.
        /// </summary>
        String ITCalculation = "";
        String SalaryMonthEndDay = "";
        /// <summary>
        /// The initialiser gives 3000-01-01, but ProcessEmployeePayroll substitutes 1900-01-01 when
        /// the employee's DOJ column is null.
        /// </summary>
        DateTime DOJ = Convert.ToDateTime("3000-01-01");
        DateTime DOB = Convert.ToDateTime("3000-01-01");
        DateTime ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
        DateTime FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
        bool IsAttendanceLocked = false;
        /// <summary>
        /// Set to 1 for every day in ProcessEmployeePayroll, so dividing a head by it and
        /// multiplying by PayDays amounts to taking that fraction of the daily amount. It also
        /// fills the {Salary Calendar Days} token in the overtime formula.
        /// </summary>
        decimal SalaryCalendayDays = 0;
        int RoundLength = 0;
        int LTAId = 0;
        Boolean IsCalculateEarnedGross = false;
        string EmployeeCode = "";
        string PANNo = "";
        int CategoryId = 0;
        int EmployeeCompanyId = 0;
        string Status = "Working";
        bool IsFinalSettlementDone = false;
        bool CheckPANForITCalculation = false;
        String FromDate = "";
        String ToDate = "";
        decimal TotalBonusAmount = 0;

        int BonusId = 0;
        bool IsBonusTaxable = false;
        decimal TotalBonusTaxableAmount = 0;
        decimal BonusPercentage = 1;
        bool IsBonusPercentageApplicable = false;


        decimal TotalOTRate = 0;
        int TotalOTHours = 0;
        /// <summary>
        /// Formula of salary head 2 and its expression text. CalculateOverTime rewrites the text as
        /// it substitutes values into it.
        /// </summary>
        int FormulaId = 0;
        string Expression = "";




        decimal TotalPresentCount = 0;
        decimal TotalAbsentCount = 0;
        decimal TotalLOPLeaveCount = 0;
        decimal TotalLeaveCount = 0;
        /// <summary>
        /// Overtime counts summed from the attendance row. CalculateOverTime divides them by 60 to
        /// get the hour values used in the formula.
        /// </summary>
        int TotalOTCount = 0;
        int TotalOT1Count = 0;
        int TotalOT2Count = 0;
        int TotalOT3Count = 0;

        int TaxableFBPAmountAtEnd = 0;
        int TaxableFBPEntitlement = 0;
        int TaxableFBPProffSubmission = 0;
        int FullPresentBonusSalaryHeadId = 0;
        String FBPCheckMonth = ",3,";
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
        decimal TotalTaxRefundableAmount = 0;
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
        decimal RawTax = 0;
        decimal EducationCess = 0;
        decimal SurCharge = 0;
        decimal ProvidentFund = 0;
        decimal ProfessionalTax = 0;
        decimal PreviousIncomeTax = 0;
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
        /// Taken from the employee row, with Daily used when the column is null. Only the value
        /// DailyHour changes behaviour: it makes CalculatePayDays derive PayDays from worked hours
        /// instead of the absent count.
        /// </summary>
        string ModeOfSalaryCalculation = "";
        /// <summary>
        /// Standard hours in a day, loaded once per run before the day loop. It is the divisor for
        /// the worked-hours ratio in DailyHour mode and the hour value given to weekly offs and
        /// holidays.
        /// </summary>
        decimal DailyHours = 0;
        /// <summary>
        /// Stores the tenant and user so later helper objects use the same context. The audit log
        /// helper is also built here from the same tenant and user.
        /// </summary>
        public RecalculateDailyWagesPayrollManagement(TenantDbContext tenant, SystemUser objSystemUser) :
            base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;

            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Public entry point. Both return paths of ProcessEmployeePayroll return an empty string,
        /// so this method always returns "". Results reach the caller only through the rows it
        /// writes.
        /// </summary>
        public String RecalculatePayroll(string EmployeeId, String AttFromDate, String AttToDate, Int32 IsShowLogPrint = 0)

        {

            // The connection is opened before the per-run state is reset and before any query
            // runs.
            OpenConnection();
            // Clears every table and scalar left from a previous run on the same instance,
            // including the writelog buffer, so one employee's values cannot carry over to the
            // next.
            ResetAllDataTable();
            IsShowPrint = IsShowLogPrint;

            String ReturnMessage = ProcessEmployeePayroll(EmployeeId, AttFromDate, AttToDate, IsShowPrint);


            return ReturnMessage;
        }

        /// <summary>
        /// Recreates each work table and restores each scalar field to its declared initial value,
        /// so the first day of a run starts from the same defaults as a fresh instance. DailyHours
        /// is not touched here because ProcessEmployeePayroll reloads it before its loop.
        /// </summary>
        void ResetAllDataTable()
        {
            objPRoll_MonthDataTable = new DataTable();
            objEmployeeDataTable = new DataTable();
            objPRoll_SalaryStructureDataTable = new DataTable();

            Local_AttendanceLogsDetails = new DataTable();
            tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = new DataTable();
            objtmpPRoll_SalaryStructureHeadsForFBP = new DataTable();
            objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = new DataTable();
            objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP = new DataTable();
            objtmpTheoriticalSalaryCurrentMonthWithoutFBP = new DataTable();
            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = new DataTable();
            objFBPSalaryHeadDataTable = new DataTable();
            objPRoll_EmployeeFBPYearlyDataTable = new DataTable();
            objtmpPRoll_EmployeeActualDeductionSalaryHeads = new DataTable();
            objcte_PRoll_EmployeeTheoriticalFixedDeductionRates = new DataTable();
            objPRoll_PF_ESICRatesDataTable = new DataTable();
            objtmpPRoll_EmployeesVolPF = new DataTable();
            objVolPFGrossDataTable = new DataTable();
            objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable = new DataTable();
            cte_ESIDependedSalaryHeads1DataTable = new DataTable();
            objtmpPRoll_SalaryStructureHeadsDataTable = new DataTable();
            cte_ESIDependedSalaryHeadsDataTable = new DataTable();
            objPRoll_EmployeeESIApplicabilityDataTable = new DataTable();
            cte_GratuityDependedSalaryHeadsDataTable = new DataTable();
            cte_PTDependedSalaryHeadsDataTable = new DataTable();
            objPRoll_EmployeeArrearDataTable = new DataTable();
            objPRoll_EmployeeActualPresentDaysDataTable = new DataTable();
            PRoll_EmployeesVolPFDataTable = new DataTable();
            objBonusDataTable = new DataTable();
            objEmployeesGrossCTCDataTable = new DataTable();
            objPRoll_EmployeeOTAndLOPReversalDetailsDataTable = new DataTable();
            objtmpPRoll_SalaryStructureHeadsLOP = new DataTable();
            objtmpPRoll_SalaryStructureHeadsLOP2 = new DataTable();
            objtmpPRoll_EmployeeActualEarningSalaryAsOf = new DataTable();
            objtmpPRoll_EmployeeArrearEarningSalaryAsOf = new DataTable();
            tmpPRoll_SalaryStructureHeads2 = new DataTable();
            objPRoll_EmployeeActualEarningSalaryHeads2 = new DataTable();
            objtmpPRoll_SalaryHeads = new DataTable();
            objPRoll_EmployeeActualEarningSalaryHeadsDataTable3 = new DataTable();
            objPRoll_EmployeeActualEarningSalaryHeadsDataTable4 = new DataTable();
            objtmpPRoll_LTASalaryHeadsDataTable = new DataTable();
            objPRoll_PreviousEmploymentIncomes = new DataTable();
            objPRoll_TDSExemption = new DataTable();
            objtmpEmployeeTDSExemptionDataTable = new DataTable();
            objPreviousEmploymentDataTable = new DataTable();
            objPRoll_TDSExemptionDataTable = new DataTable();
            objPRoll_ITSlab = new DataTable();
            objPRoll_TaxRebate = new DataTable();
            objtmpIndependentEmployeeAdditionalEarnings = new DataTable();
            objtmpIndependentSalaryHeads = new DataTable();
            objtmpPRoll_FBPEmployeeProfSubmissionDetails = new DataTable();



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
            AccNo21EDLIAmount = 0;
            GrossSalaryChallan = 0;
            EmprPFContri = 0;
            EPF_EPS_DiffContri = 0;
            AccNo22Amount = 0;
            EmployeeESIAmount = 0;
            EmployerESIAmount = 0;
            PTAmount = 0;
            PTGroupRateId = 0;
            SalaryStructureId = 0;
            PayDays = 0;
            DBPayDays = 0;
            TheoriticalPTAmount = 0;
            IsDayWiseIncrementExists = false;
            EmployeePFGross = 0;
            EmployerPFGross = 0;
            EmployerAcc1PFGrossAmount = 0;
            IsPFApplicable = false;
            PF_EmployeeCutOff = 0;

            PF_EmployeePercentage = 0;
            IsRestrictEmployeerShare = false;
            PF_Employeer_PensionfundPercentage = 0;
            PF_Employeer_RemainingPercentage = 0;
            EDLIPercentage = 0;
            ESIC_CutOff = 0;
            ESIC_EmployeePercentage = 0;
            ESIC_EmployeerPercentage = 0;
            Gratuity_CutOff = 0;
            GratuityPercentage = 0;
            VolPFPercentage = 0;
            MaxEPSContri = 1250;

            IsRestrictPFcontri = false;
            IsEmployerPFRestrict = false;
            IsInternationalWorker = false;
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
            Gender = "Male";
            PFPercentage = 12;


            FinancialYear = 0;
            SalaryCalculateMonth = 0;
            SalaryCalculateYear = 0;


            SalaryMonthDateTime = DateTime.MinValue;
            PTGrossHalfYearly = 0;

            TheoriticalPTGross = 0;


            GratuityGross = 0;
            GratuityDeducted = 0;

            EmployeeContribution = 0;
            EmployerContribution = 0;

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
            IsOverrideValue = false;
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
            // SalaryMonthDateTime was set to DateTime.MinValue just above, so this evaluates to
            // year 1, month 1 with its 31 days, giving "0001-01-31".
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" +
                DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);
            DOJ = Convert.ToDateTime("3000-01-01");
            DOB = Convert.ToDateTime("3000-01-01");
            ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
            IsAttendanceLocked = false;

            RoundLength = 0;
            LTAId = 0;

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
            TotalOT3Count = 0;



            TaxableFBPAmountAtEnd = 0;
            TaxableFBPEntitlement = 0;
            TaxableFBPProffSubmission = 0;

            FBPCheckMonth = ",3,";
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
            TotalTaxRefundableAmount = 0;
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
            OtherIncomeTotal = 0;
            IncomeAfterExemptionDLessEPlusF = 0;


            TotalPTDeduction = 0;
            TotalIncomePreviousEmployment = 0;
            TotalPFPreviousEmployment = 0;
            TotalPTPreviousEmployment = 0;
            TotalExemptedAmount = 0;


            IsCalculateHRAMonthly = true;

            HourMins = "0";
            HourMinsOT1 = "0";
            HourMinsOT2 = "0";
            HourMinsOT3 = "0";

            ComplinFreeOverTime = 0;
            OTProductionIncentive = 0;
            FullPresentBonusSalaryHeadId = 0;
            ModeOfSalaryCalculation = "";

        }

        /// <summary>
        /// Runs the whole daily calculation for each date from AttFromDate to AttToDate inclusive.
        /// Per day, the order is: load settings, compute pay days, clear the day's earned and
        /// deduction rows, build the prorated head tables, run overtime, PF, ESI and fixed
        /// deductions, insert earnings, and store net earning. Later steps read rows and fields
        /// that earlier steps wrote.
        /// </summary>
        private string ProcessEmployeePayroll(string EmployeeId, string AttFromDate, string AttToDate, int IsShowPrint)
        {
            int numericEmployeeId;
            // A non-numeric id ends the run before any query. Writing the parsed value back gives
            // the canonical integer text used in every later query, so " 042" becomes "42".
            if (!int.TryParse(EmployeeId, out numericEmployeeId))
                return "";
            EmployeeId = numericEmployeeId.ToString();

            // Convert.ToDateTime throws FormatException if either date string cannot be parsed. No
            // day is processed if the from date is after the to date.
            DateTime dtFromDate = Convert.ToDateTime(AttFromDate);
            DateTime dtToDate = Convert.ToDateTime(AttToDate);
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);

            // Loaded once for the whole range, so all days use the same standard hours.
            DailyHours = objPRoll_MonthManagement.GetLatestDailyHours();

            // Steps one calendar day at a time with both ends included. A range that covers three
            // dates runs the full sequence three times.
            for (; dtFromDate <= dtToDate; dtFromDate = dtFromDate.AddDays(1))
            {
                // The employee and company settings are reloaded on every day. If the row is
                // missing, the fields keep their values from the reset or from the previous day.
                String sqlCommand = "select * from employees where EmployeeId=" + EmployeeId;
                SmartOfficePayroll_FillDataTable(sqlCommand, "", objEmployeeDataTable);
                if (objEmployeeDataTable.Rows.Count > 0)
                {
                    // These five lookups all key on the employee's CompanyId and each reads only
                    // the first matching row.
                    StateId = SmartOfficePayroll_ExecuteScalarInt(
                        "select top 1 StateId from Companies where CompanyId=" +
                        objEmployeeDataTable.Rows[0]["CompanyId"].ToString(), "");
                    IsMetro = SmartOfficePayroll_ExecuteScalarInt(
                        "select top 1 IsMetro from Companies where CompanyId=" +
                        objEmployeeDataTable.Rows[0]["CompanyId"].ToString(), "");
                    ESIGroupId = SmartOfficePayroll_ExecuteScalarInt(
                        "select top 1 ESIGroupId from Companies where CompanyId=" +
                        objEmployeeDataTable.Rows[0]["CompanyId"].ToString(), "");
                    PFGroupId = SmartOfficePayroll_ExecuteScalarInt(
                        "select top 1 PFGroupId from Companies where CompanyId=" +
                        objEmployeeDataTable.Rows[0]["CompanyId"].ToString(), "");
                    PTGroupId = SmartOfficePayroll_ExecuteScalarInt(
                        "select top 1 PTGroupId from Companies where CompanyId=" +
                        objEmployeeDataTable.Rows[0]["CompanyId"].ToString(), "");
                    Gender = objEmployeeDataTable.Rows[0]["Gender"].ToString();
                }

                if (objEmployeeDataTable.Rows.Count > 0)
                {
                    // SalaryStructureId, CategoryId and CompanyId are converted with
                    // Convert.ToInt16, so values outside -32768..32767 throw OverflowException.
                    SalaryStructureId = objEmployeeDataTable.Rows[0]["SalaryStructureId"] != DBNull.Value
                        ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["SalaryStructureId"])
                        : 0;



                    // Each flag is true only when its column is non-null and converts to true. A
                    // null column reads as false.
                    IsEmployerPFRestrict = objEmployeeDataTable.Rows[0]["IsEmployerPFRestrict"] != DBNull.Value &&
                                           Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsEmployerPFRestrict"]);

                    IsInternationalWorker = objEmployeeDataTable.Rows[0]["IsInternationalWorker"] != DBNull.Value &&
                                            Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsInternationalWorker"]);

                    IsZeroPension = objEmployeeDataTable.Rows[0]["IsZeroPension"] != DBNull.Value &&
                                    Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroPension"]);

                    IsZeroLWF = objEmployeeDataTable.Rows[0]["IsZeroLWF"] != DBNull.Value &&
                                Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroLWF"]);

                    IsEmpMetro = objEmployeeDataTable.Rows[0]["IsMetro"] != DBNull.Value &&
                                 Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsMetro"]);
                    ModeOfSalaryCalculation = objEmployeeDataTable.Rows[0]["ModeOfSalaryCalculation"] == DBNull.Value ? "Daily" : Convert.ToString(objEmployeeDataTable.Rows[0]["ModeOfSalaryCalculation"]);

                    IsZeroPT = objEmployeeDataTable.Rows[0]["IsZeroPT"] != DBNull.Value &&
                               Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroPT"]);

                    EmployeeCode =
                        objEmployeeDataTable.Rows[0]["EmployeeCode"] == DBNull.Value ? "" :
                            Convert.ToString(objEmployeeDataTable.Rows[0]["EmployeeCode"]);
                    PANNo =
                        objEmployeeDataTable.Rows[0]["PANNo"] == DBNull.Value ? "" :
                            Convert.ToString(objEmployeeDataTable.Rows[0]["PANNo"]);
                    // This replaces the raw Gender value read above and uses Male when the column
                    // is null.
                    Gender =
                        objEmployeeDataTable.Rows[0]["Gender"] == DBNull.Value ? "Male" :
                            Convert.ToString(objEmployeeDataTable.Rows[0]["Gender"]);

                    CategoryId = objEmployeeDataTable.Rows[0]["CategoryId"] != DBNull.Value
                        ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["CategoryId"])
                        : 0;

                    // Null dates fall back to 3000-01-01, the same default the field initialisers
                    // use.
                    ResignationSubmittedOn =
                        objEmployeeDataTable.Rows[0]["ResignationSubmittedOn"] == DBNull.Value ?
                            Convert.ToDateTime("3000-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["ResignationSubmittedOn"]);
                    FinalSettlementSalaryHoldFrom =
                        objEmployeeDataTable.Rows[0]["FinalSettlementSalaryHoldFrom"] == DBNull.Value ?
                            Convert.ToDateTime("3000-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["FinalSettlementSalaryHoldFrom"]);

                    IsFinalSettlementDone = objEmployeeDataTable.Rows[0]["IsFinalSettlementDone"] != DBNull.Value &&
                                            Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsFinalSettlementDone"]);

                    SalaryCalculateFrom =
                        objEmployeeDataTable.Rows[0]["SalaryCalculateFrom"] == DBNull.Value ?
                            Convert.ToDateTime("3000-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["SalaryCalculateFrom"]);


                    DOR =
                        objEmployeeDataTable.Rows[0]["DOR"] == DBNull.Value ?
                            Convert.ToDateTime("3000-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOR"]);
                    TentativeLeavingDate =
                        objEmployeeDataTable.Rows[0]["TentativeLeavingDate"] == DBNull.Value ?
                            Convert.ToDateTime("3000-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["TentativeLeavingDate"]);
                    // SalaryCalculateTo mirrors DOR, so an employee without a DOR gets 3000-01-01
                    // here as well.
                    SalaryCalculateTo = DOR;

                    // DOJ and DOB use their own null defaults, 1900-01-01 and 1987-01-01, unlike
                    // the other dates.
                    DOJ =
                        objEmployeeDataTable.Rows[0]["DOJ"] == DBNull.Value ?
                            Convert.ToDateTime("1900-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOJ"]);
                    DOB =
                        objEmployeeDataTable.Rows[0]["DOB"] == DBNull.Value ?
                            Convert.ToDateTime("1987-01-01") :
                            Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOB"]);

                    IsPFNo =
                        objEmployeeDataTable.Rows[0]["IsPFNo"] != DBNull.Value &&
                        Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsPFNo"]);

                    IsESINo =
                        objEmployeeDataTable.Rows[0]["IsESINo"] != DBNull.Value &&
                        Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsESINo"]);

                    ISGratuity =
                        objEmployeeDataTable.Rows[0]["ISGratuity"] != DBNull.Value &&
                        Convert.ToBoolean(objEmployeeDataTable.Rows[0]["ISGratuity"]);
                    EmployeeCompanyId = objEmployeeDataTable.Rows[0]["CompanyId"] != DBNull.Value
                        ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["CompanyId"])
                        : 0;
                }

                // The structure heads are looked up for the first day of the day's month. Every
                // day in a month therefore uses the same head list, its CalcBasis values and its
                // dependency flags.
                DataTable objPRoll_SalaryStructureHeadsDataTable = objEmployeeManagement.GetSalaryStructureHeadsDataTable(
                    SalaryStructureId, dtFromDate.ToString("yyyy-MM") + "-01", true);

                // Picks the most recent salary revision dated on or before the current day. A
                // revision effective mid-month therefore applies from its own date onward, and
                // earlier days keep the previous revision.
                sqlCommand =
                    "Select top 1 EffectiveFrom from Proll_EmployeeDailyTheoriticalSalary where EffectiveFrom<=#" +
                    dtFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId +
                    " order by EffectiveFrom desc";
                DateTime dtTheoriticalEffectiveFrom = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");

                sqlCommand =
                    "Select top 1 EffectiveFrom from Proll_EmployeeDailyTheoriticalDeduction where EffectiveFrom<=#" +
                    dtFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId +
                    " order by EffectiveFrom desc";
                DateTime dtDeductionEffectiveFrom = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");





                // Sets PayDays and TotalAbsentCount, fills Local_AttendanceLogsDetails and
                // rewrites the day's present-days row. All of this must happen before the head
                // tables are prorated and before overtime reads the attendance rows.
                CalculatePayDays(EmployeeId, dtFromDate.ToString("yyyy-MM-dd"), IsShowPrint);
                // With this set to 1, a PayDays head of 600 on a day with PayDays 0.75 is computed
                // as 600 / 1 × 0.75 = 450.
                SalaryCalendayDays = 1;


                // Clears the day's earned rows so the inserts that follow replace the previous
                // figures. The range starts and ends on the same date, so exactly one day is
                // cleared.
                sqlCommand = " delete from Proll_EmployeeDailyEarnedSalary where EmployeeId=" + EmployeeId +
                             " and  AttendanceDate between #" + dtFromDate.ToString("yyyy-MM-dd") + "# and #" +
                             dtFromDate.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");


                sqlCommand = " delete from Proll_EmpActualDailyTheoriticalDeduction where EmployeeId=" + EmployeeId +
                             " and  AttendanceDate between #" + dtFromDate.ToString("yyyy-MM-dd") + "# and #" +
                             dtFromDate.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");






                // Loads only the rows dated exactly at the chosen revision, so the day uses the
                // complete head set of that revision. Rows with a negative amount are excluded.
                sqlCommand =
                    "SELECT     *  FROM         Proll_EmployeeDailyTheoriticalSalary    where EmployeeId=" +
                    EmployeeId + " and EffectiveFrom=#" + dtTheoriticalEffectiveFrom.ToString("yyyy-MM-dd") + "# and SalaryHeadAmount>=0";

                var table = new DataTable();
                SmartOfficePayroll_FillDataTable(sqlCommand, "", table);

                // The inner join keeps only heads present both in the revision and in the salary
                // structure. PayDays-based heads are scaled by PayDays. Any other head keeps its
                // full daily amount whatever the attendance. A null IsPayInSalaryPayslip counts as
                // true, and the other null flags count as false.
                var query =
                    from table2 in table.AsEnumerable()
                    join table1 in objPRoll_SalaryStructureHeadsDataTable.AsEnumerable()
                        on table2["SalaryHeadId"]
                        equals table1["SalaryHeadId"]
                    select new
                    {
                        EmployeeID = Convert.ToInt32(table2["EmployeeId"]),
                        EffectiveFrom = Convert.ToDateTime(table2["EffectiveFrom"]),
                        SalaryHeadId = table2["SalaryHeadId"],
                        ActualEarningAmount = table1["CalcBasis"].ToString() == "PayDays" ? (Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays : table2["SalaryHeadAmount"],
                        IsPayInSalaryPayslip = table1["IsPayInSalaryPayslip"] == DBNull.Value || Convert.ToBoolean(table1["IsPayInSalaryPayslip"]),
                        IsShowInNetEarningOnly = table1["IsShowInNetEarningOnly"] != DBNull.Value && Convert.ToBoolean(table1["IsShowInNetEarningOnly"]),
                        IsFBP = table1["IsFBP"] != DBNull.Value && Convert.ToBoolean(table1["IsFBP"]),
                        IsPFDependOn = table1["IsPFDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsPFDependOn"]),
                        IsESICDependOn = table1["IsESICDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsESICDependOn"]),
                        IsPTDependOn = table1["IsPTDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsPTDependOn"])
                    };
                // MoreLinq's ToDataTable turns the projection into a table whose columns are named
                // after the anonymous properties. Those names, such as ActualEarningAmount and
                // IsESICDependOn, are what the PF, ESI and insert steps read.
                tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = query.ToDataTable();




                // Deductions follow the same path as earnings, using the most recent deduction
                // revision and the same PayDays proration.
                sqlCommand =
                    "SELECT     *  FROM         Proll_EmployeeDailyTheoriticalDeduction    where EmployeeId=" +
                    EmployeeId + " and EffectiveFrom=#" + dtDeductionEffectiveFrom.ToString("yyyy-MM-dd") + "# and SalaryHeadAmount>=0";

                var deductionTable = new DataTable();
                SmartOfficePayroll_FillDataTable(sqlCommand, "", deductionTable);

                var query1 =
                    from table2 in deductionTable.AsEnumerable()
                    join table1D in objPRoll_SalaryStructureHeadsDataTable.AsEnumerable()
                        on table2["SalaryHeadId"]
                        equals table1D["SalaryHeadId"]
                    select new
                    {
                        EmployeeID = Convert.ToInt32(table2["EmployeeId"]),
                        EffectiveFrom = Convert.ToDateTime(table2["EffectiveFrom"]),
                        SalaryHeadId = table2["SalaryHeadId"],
                        ActualDeductionAmount = table1D["CalcBasis"].ToString() == "PayDays" ? (Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays : table2["SalaryHeadAmount"],
                        IsPayInSalaryPayslip = table1D["IsPayInSalaryPayslip"] == DBNull.Value || Convert.ToBoolean(table1D["IsPayInSalaryPayslip"]),
                        IsShowInNetEarningOnly = table1D["IsShowInNetEarningOnly"] != DBNull.Value && Convert.ToBoolean(table1D["IsShowInNetEarningOnly"]),
                        IsFBP = table1D["IsFBP"] != DBNull.Value && Convert.ToBoolean(table1D["IsFBP"]),
                        IsPFDependOn = table1D["IsPFDependOn"] != DBNull.Value && Convert.ToBoolean(table1D["IsPFDependOn"]),
                        IsESICDependOn = table1D["IsESICDependOn"] != DBNull.Value && Convert.ToBoolean(table1D["IsESICDependOn"]),
                        IsPTDependOn = table1D["IsPTDependOn"] != DBNull.Value && Convert.ToBoolean(table1D["IsPTDependOn"])
                    };
                objtmpPRoll_EmployeeActualDeductionSalaryHeads = query1.ToDataTable();


                // Overtime runs first because it deletes all of the day's earned rows before
                // writing head 2. Earning heads are inserted only afterwards, so they are not
                // wiped. PF must run before ESI: PF deletes and recreates the day's statutory row,
                // and ESI then updates it or creates it.
                CalculateOverTime(dtFromDate.ToString("yyyy-MM-dd"), EmployeeId, objPRoll_SalaryStructureHeadsDataTable);


                CalculatePFAndVolPF(dtFromDate.ToString("yyyy-MM-dd"), EmployeeId,
                    objPRoll_SalaryStructureHeadsDataTable);

                CalculateESI(dtFromDate.ToString("yyyy-MM-dd"), EmployeeId, objPRoll_SalaryStructureHeadsDataTable);

                // The fixed deductions are inserted after the day's deduction rows were deleted
                // above, so a rerun does not duplicate them.
                CalculateFixedAcutalDeduction(dtFromDate.ToString("yyyy-MM-dd"), EmployeeId,
                    objtmpPRoll_EmployeeActualDeductionSalaryHeads);


                if (IsPFNo == false)
                {
                    SupplementaryEmployeePF = 0;
                    SupplementaryEmployerPF = 0;
                    SupplementaryEmployerPensionFundPFAmount = 0;
                }

                if (IsESINo == false)
                {
                    SupplementaryEmployeeESI = 0;
                    SupplementaryEmployerESI = 0;
                }

                // At this point the day's earned rows contain at most the overtime row for head 2,
                // so the starting total is the overtime amount. Each earning head is then inserted
                // and added to it.
                sqlCommand = "Select sum(SalaryHeadAmount) from Proll_EmployeeDailyEarnedSalary where EmployeeId=" + EmployeeId +
                             " and AttendanceDate=#" + dtFromDate.ToString("yyyy-MM-dd") + "#";
                Decimal? totalEarning = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");
                foreach (DataRow row in tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Rows)
                {
                    var SalaryHeadId = row["SalaryHeadId"].ToString();
                    var Amount = row["ActualEarningAmount"].ToString();
                    // Convert.ToInt32 on a decimal rounds to the nearest whole number and sends
                    // halves to the even neighbour: 450.5 is stored as 450 and 451.5 as 452. The
                    // rounded value is also the one added to the total.
                    int TotalEarning = Convert.ToInt32(Convert.ToDecimal(Amount));
                    sqlCommand =
                        "Insert into Proll_EmployeeDailyEarnedSalary(EmployeeId,AttendanceDate,SalaryHeadId,SalaryHeadAmount)  values('" +
                        EmployeeId + "',#" + dtFromDate.ToString("yyyy-MM-dd") + "#,'" + SalaryHeadId + "'," +
                        TotalEarning.ToString() + ")";


                    SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                    totalEarning += TotalEarning;
                }


                Decimal? PFEmployeeAmount = 0;
                Decimal? EmployeeESIAmount = 0;
                Decimal? TotalDeduction = 0;


                // The employee PF and ESI shares are read back from the statutory row that the PF
                // and ESI steps just wrote, rather than from the fields.
                sqlCommand = "Select PFEmployeeAmount from Proll_EmployeeDailyStatuory where EmployeeId=" + EmployeeId +
                             " and AttendanceDate=#" + dtFromDate.ToString("yyyy-MM-dd") + "#";
                PFEmployeeAmount = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");
                sqlCommand = "Select EmployeeESIAmount from Proll_EmployeeDailyStatuory where EmployeeId=" + EmployeeId +
                             " and AttendanceDate=#" + dtFromDate.ToString("yyyy-MM-dd") + "#";
                EmployeeESIAmount = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");

                sqlCommand = "Select sum(SalaryHeadAmount) from Proll_EmpActualDailyTheoriticalDeduction where EmployeeId=" + EmployeeId +
                             " and AttendanceDate=#" + dtFromDate.ToString("yyyy-MM-dd") + "#";
                TotalDeduction = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");

                // Net earning is total earnings minus employee PF, employee ESI and the fixed
                // deductions. For example, 450 in heads plus 120 overtime, less PF 54, ESI 3.375
                // and deductions 10, gives 502.625.
                Decimal? totalDeduction = PFEmployeeAmount + EmployeeESIAmount + TotalDeduction;
                totalEarning -= totalDeduction;




                // Updates the present-days row that CalculatePayDays inserted earlier in this same
                // iteration. Running this update before that insert would leave nothing to update.
                sqlCommand = "Update PRoll_EmployeeDailyActualPresentDays set NetEarning=" + totalEarning.ToString() + " where EmployeeId=" + EmployeeId +
                             " and AttendanceDate=#" + dtFromDate.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

            }
            // A single end marker is written after all days, closing the Begin lines that
            // CalculatePayDays logs for each day.
            writelog("End------------------------------------------------------------------------------------------");


            return "";
        }



        /// <summary>
        /// Works out the day's absent count and PayDays from the attendance log, then rewrites the
        /// day's present-days row. Both dates come from the same AttendanceDate, so the logs are
        /// read for that one day only.
        /// </summary>
        void CalculatePayDays(string EmployeeId, string AttendanceDate, Int32 IsShowPrint)
        {

            string strSql = "";


            writelog("Begin---------------------------------------------------------------------");


            // These defaults mean a day with no attendance row counts as fully absent (1) and
            // unpaid (0 pay days).
            TotalAbsentCount = 1;
            PayDays = 0;
            Local_AttendanceLogsDetails = new DataTable();
            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);




            DateTime datetimeFrom = Convert.ToDateTime(AttendanceDate).Date;
            DateTime datetimeTo = Convert.ToDateTime(AttendanceDate).Date;

            int fromMonth = datetimeFrom.Month;
            int fromYear = datetimeFrom.Year;
            int toMonth = datetimeTo.Month;
            int toYear = datetimeTo.Year;
            decimal TotalDuration = 0;
            // The month number is not zero-padded, so a day in month 7 reads from
            // "AttendanceLogs_7_" followed by the year.
            string tableName = "AttendanceLogs_" + fromMonth + "_" + fromYear;
            string tableName1 = "AttendanceLogs_" + toMonth + "_" + toYear;

            // The master setting chooses between month-partitioned log tables (0) and one shared
            // AttendanceLogs table. The shared-table query does not select ComplinFreeOverTime or
            // OTProductionIncentive. CalculateOverTime checks for those columns and uses 0 when
            // they are absent.
            int IsSingleAttTable = SmartOfficePayroll_ExecuteScalarInt("select IsSingleAttTable from mastersettings ", "");

            if (IsSingleAttTable == 0)
            {
                strSql = "Select ComplinFreeOverTime,OTProductionIncentive,absent,present,OverTime1,OverTime2,OverTime3,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveTypeId,TotalDuration,WeeklyOff,Holiday from " + tableName + " where EmployeeId=" +
                        EmployeeId + " and AttendanceDate between #" + AttendanceDate + "# and #" + AttendanceDate + "#";
                objDataGridDAL.getDataGridRecordsWithSQL(strSql, ref Local_AttendanceLogsDetails);


                if (tableName != tableName1)
                {
                    DataTable Local_AttendanceLogsDetails1 = new DataTable();
                    strSql = "Select absent,present,OverTime1,OverTime2,OverTime3,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveTypeId,TotalDuration,WeeklyOff,Holiday from " + tableName1 + " where EmployeeId=" +
                             EmployeeId + " and AttendanceDate between #" + AttendanceDate + "# and #" + AttendanceDate + "#";
                    objDataGridDAL.getDataGridRecordsWithSQL(strSql, ref Local_AttendanceLogsDetails1);
                    Local_AttendanceLogsDetails.Merge(Local_AttendanceLogsDetails1);
                }
            }
            else
            {
                strSql = "Select absent,present,OverTime1,OverTime2,OverTime3,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveTypeId,TotalDuration,WeeklyOff,Holiday from AttendanceLogs where EmployeeId=" +
                        EmployeeId + " and AttendanceDate between #" + AttendanceDate + "# and #" + AttendanceDate + "#";
                objDataGridDAL.getDataGridRecordsWithSQL(strSql, ref Local_AttendanceLogsDetails);
            }

            if (Local_AttendanceLogsDetails.Rows.Count > 0)
            {
                TotalAbsentCount = Convert.ToDecimal(Local_AttendanceLogsDetails.Compute("sum(absent)", ""));

                // For example, an absent value of 0.5 gives 0.5 pay days, and 0 gives a full day.
                PayDays = 1 - TotalAbsentCount;



            }



            // In DailyHour mode PayDays is recomputed from worked time. The AbsentDays value
            // stored below still comes from the absent column.
            if (ModeOfSalaryCalculation == "DailyHour")
            {
                PayDays = 0;
                if (Local_AttendanceLogsDetails.Rows.Count > 0)
                {
                    DataRow dr = Local_AttendanceLogsDetails.Rows[0];
                    if (dr != null)
                    {
                        TotalDuration = Convert.ToDecimal(dr["TotalDuration"]);
                        // TotalDuration is stored in minutes, so 300 becomes 5 hours.
                        TotalDuration = TotalDuration / Convert.ToDecimal(60);
                        // On a weekly off or holiday, TotalDuration is set to DailyHours and a
                        // full day is paid.
                        if (Convert.ToInt16(dr["WeeklyOff"]) == 1)
                        {
                            TotalDuration = DailyHours; // Adjust weekly off
                            PayDays = 1;
                        }
                        else if (Convert.ToInt16(dr["Holiday"]) == 1)
                        {
                            TotalDuration = DailyHours;  // Adjust holidays
                            PayDays = 1;
                        }
                        else
                        {
                            // More hours than DailyHours are capped at one day. Otherwise the
                            // ratio is rounded to two places with Math.Round's default to-even
                            // rule. With DailyHours 8, 300 minutes gives 5 / 8 = 0.625, which
                            // rounds to 0.62. Exactly 8 hours gives 1.
                            if (TotalDuration > DailyHours)
                                PayDays = 1;
                            else
                            {
                                PayDays = Convert.ToDecimal(TotalDuration) / Convert.ToDecimal(DailyHours);
                                PayDays = Math.Round(PayDays, 2);
                            }
                        }


                    }
                }









            }


            // The day's present-days row is deleted and reinserted, so a rerun leaves exactly one
            // row per day. NetEarning is filled in later by ProcessEmployeePayroll.
            strSql = "delete from PRoll_EmployeeDailyActualPresentDays where EmployeeId=" + EmployeeId +
                        " and AttendanceDate between  #" + AttendanceDate + "# and #" + AttendanceDate + "#";
            SmartOfficePayroll_ExecuteNonQuery(strSql, "");


            strSql = "Insert into PRoll_EmployeeDailyActualPresentDays(EmployeeId,AttendanceDate,AbsentDays)values(" +
                        EmployeeId + ",#" + AttendanceDate + "#," + TotalAbsentCount + ")";
            SmartOfficePayroll_ExecuteNonQuery(strSql, "");





        }



        /// <summary>
        /// Computes the day's PF shares and the challan gross from the prorated earning table and
        /// stores them in the statutory row. The row is removed at the start whether or not PF
        /// applies.
        /// </summary>
        void CalculatePFAndVolPF(string AttendanceDate, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            String strSql = "";



            // This delete runs before the applicability check. When PF does not apply, the day has
            // no statutory row until CalculateESI inserts one.
            strSql = "Delete from Proll_EmployeeDailyStatuory where EmployeeId=" + EmployeeId +
                        " and AttendanceDate=#" + AttendanceDate + "#";
            SmartOfficePayroll_ExecuteNonQuery(strSql, "");




            if (IsPFNo && PFGroupId > 0)
            {


                // Takes the most recent rate row effective on or before the day. The PF amounts
                // are computed only when such a row exists.
                strSql = "select top 1 *  from PRoll_PF_ESICRates where #" + AttendanceDate +
                            "#>=EffectiveFrom order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(strSql, "", objPRoll_PF_ESICRatesDataTable);

                if (objPRoll_PF_ESICRatesDataTable.Rows.Count > 0)
                {


                    // GrossSalaryChallan sums every earning head, while pfGross sums only
                    // PF-dependent heads. The overtime amount exists only as a database row and
                    // not in this table, so it is in neither total.
                    GrossSalaryChallan = 0;

                    IsPFApplicable = false;

                    PF_EmployeePercentage =
                        Convert.ToDecimal(
                            objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeePercentage"]);


                    PF_Employeer_PensionfundPercentage =
                        Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0][
                            "PF_Employeer_PensionfundPercentage"]);
                    PF_Employeer_RemainingPercentage =
                        Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0][
                            "PF_Employeer_RemainingPercentage"]);





                    Decimal? pfGross = 0;
                    foreach (DataRow row in tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Rows)
                    {
                        // DataTable column lookup falls back to a case-insensitive match, so
                        // "IsPFDependon" finds the IsPFDependOn column created by the projection.
                        var IsPFDependon = row["IsPFDependon"] != DBNull.Value && Convert.ToBoolean(row["IsPFDependon"]) ;
                        Decimal Amount = row["ActualEarningAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["ActualEarningAmount"]);
                        GrossSalaryChallan += Amount;
                        if (IsPFDependon)
                        {
                         
                            pfGross += Amount;


                        }
                    }
                    // Each share is a plain percentage of pfGross with no ceiling or rounding
                    // here. A pfGross of 450 at 12 percent gives 54, stored as decimal text.
                    PF_EmployeePFAmount = Convert.ToDecimal(pfGross * (PF_EmployeePercentage / 100));
                    PFEmployeerPensionFundAmount = Convert.ToDecimal(pfGross * (PF_Employeer_PensionfundPercentage / 100));
                    PFEmployeerPFAmount = Convert.ToDecimal(pfGross * (PF_Employeer_RemainingPercentage / 100));

                    int isExists = 0;
                    strSql = "Select count(*) from Proll_EmployeeDailyStatuory where EmployeeId=" + EmployeeId +
                                " and AttendanceDate=#" + AttendanceDate + "#";
                    isExists = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                    if (isExists == 0)
                    {


                        // The ESI columns are written as 0. CalculateESI runs next and fills them
                        // on this same row.
                        strSql =
                            "Insert into Proll_EmployeeDailyStatuory(EmployeeId,AttendanceDate,PFEmployeeAmount,PFEmployerAmount,PFPensionFundAmount,EmployeeESIAmount,EmployerESI,ESIGrossAmount,GrossSalaryChallan)  values('" +
                            EmployeeId + "',#" + AttendanceDate + "#,'" + PF_EmployeePFAmount.ToString() + "','" +
                            PFEmployeerPFAmount.ToString() + "','" + PFEmployeerPensionFundAmount.ToString() + "','" + 0 +
                            "','" + 0 + "','" + 0 + "','" + GrossSalaryChallan.ToString() + "')";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                    }
                    else
                    {

                        strSql = "Update Proll_EmployeeDailyStatuory set PFEmployeeAmount='" +
                                    PF_EmployeePFAmount.ToString() + "',PFEmployerAmount='" +
                                    PF_EmployeePFAmount.ToString() + "',PFPensionFundAmount='" +
                                    PFEmployeerPensionFundAmount.ToString() + "',GrossSalaryChallan=" +
                                    GrossSalaryChallan.ToString() + " where EmployeeId=" + EmployeeId +
                                    " and AttendanceDate=#" + AttendanceDate + "#";

                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                }
            }



        }

        /// <summary>
        /// Computes the employee and employer ESI from ESIC-dependent earning heads and writes them
        /// into the day's statutory row. It creates that row if the PF step did not.
        /// </summary>
        void CalculateESI(string AttendanceDate, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            String strSql = "";

            Decimal ESIGross = 0;
            Decimal EmployeeESIAmount = 0;
            Decimal EmployerESIAmount = 0;


            // ESI is computed only when the employee has IsESINo set and the company has a
            // positive ESIGroupId.
            if (IsESINo && ESIGroupId > 0)
            {

                strSql = "select top 1 *  from PRoll_PF_ESICRates where #" + AttendanceDate +
                            "#>=EffectiveFrom order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(strSql, "", objPRoll_PF_ESICRatesDataTable);
                // If no rate row is found, the percentages keep whatever values the fields already
                // hold, either from an earlier day or 0 after the reset.
                if (objPRoll_PF_ESICRatesDataTable.Rows.Count > 0)
                {
                    ESIC_EmployeePercentage =
                        Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_EmployeePercentage"]);
                    ESIC_EmployeerPercentage =
                        Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_EmployeerPercentage"]);
                }


                // Only heads flagged as ESIC-dependent count towards the ESI gross, using the same
                // prorated amounts as the PF step.
                foreach (DataRow row in tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Rows)
                {
                    var IsESICDependOn = row["IsESICDependOn"] != DBNull.Value && Convert.ToBoolean(row["IsESICDependOn"]);
                    if (IsESICDependOn)
                    {
                        Decimal Amount = row["ActualEarningAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["ActualEarningAmount"]);
                        ESIGross += Amount;
                    }
                }

                // The amounts are not rounded. An ESI gross of 450 at 0.75 percent gives 3.375.
                EmployeeESIAmount = Convert.ToDecimal(ESIGross * (ESIC_EmployeePercentage / 100));
                EmployerESIAmount = Convert.ToDecimal(ESIGross * (ESIC_EmployeerPercentage / 100));





                // If the PF step already wrote the day's row, only the ESI columns are updated.
                // Otherwise a new row is inserted with the PF columns at 0.
                strSql = "Select count(*) from Proll_EmployeeDailyStatuory where EmployeeId=" + EmployeeId +
                            " and AttendanceDate=#" + AttendanceDate + "#";
                int isExists = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                if (isExists == 0)
                {


                    strSql =
                        "Insert into Proll_EmployeeDailyStatuory(EmployeeId,AttendanceDate,PFEmployeeAmount,PFEmployerAmount,PFPensionFundAmount,EmployeeESIAmount,EmployerESI,ESIGrossAmount,GrossSalaryChallan)  values('" +
                        EmployeeId + "',#" + AttendanceDate + "#,'" + 0 + "','" + 0 + "','" + 0 + "','" +
                        EmployeeESIAmount.ToString() + "','" + EmployerESIAmount.ToString() + "','" +
                        ESIGross.ToString() + "','" + 0 + "')";
                    SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                }
                else
                {
                    strSql = "Update Proll_EmployeeDailyStatuory set EmployeeESIAmount='" +
                                EmployeeESIAmount.ToString() + "',EmployerESI='" + EmployerESIAmount.ToString() +
                                "',ESIGrossAmount=" + ESIGross.ToString() + " where EmployeeId=" + EmployeeId +
                                " and AttendanceDate=#" + AttendanceDate + "#";
                    SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                }
            }
        }

        /// <summary>
        /// Writes each deduction head for the day into Proll_EmpActualDailyTheoriticalDeduction. It
        /// depends on ProcessEmployeePayroll having deleted the day's rows first.
        /// </summary>
        void CalculateFixedAcutalDeduction(string AttendanceDate, string EmployeeId, DataTable objtmpPRoll_EmployeeActualDeductionSalaryHeads)
        {






            foreach (DataRow row in objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows)
            {
                var SalaryHeadId = row["SalaryHeadId"].ToString();
                var Amount = row["ActualDeductionAmount"].ToString();
                // Rounds to a whole number with halves going to the even neighbour, the same rule
                // used for the earning rows.
                int TotalEarning = Convert.ToInt32(Convert.ToDecimal(Amount));
                var strSql = "Insert into Proll_EmpActualDailyTheoriticalDeduction(EmployeeId,AttendanceDate,SalaryHeadId,SalaryHeadAmount)  values('" +
                    EmployeeId + "',#" + AttendanceDate + "#,'" + SalaryHeadId + "'," +
                    TotalEarning.ToString() + ")";


                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

            }



        }

        /// <summary>
        /// Evaluates the overtime formula of salary head 2 for one day and stores the result as
        /// that day's head 2 earned amount. The formula's placeholders are replaced with head
        /// amounts, gross and CTC, and overtime hours before NCalc evaluates it.
        /// </summary>
        void CalculateOverTime(string AttendanceDate, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            FormulaId = 0;
            // Overtime is calculated only when the salary structure contains head 2. Without it,
            // nothing is written and the day has no overtime row.
            if (objSalaryStructureHeadsDataTable.Select("SalaryHeadId=2").Length > 0)
            {
                FormulaId = Convert.ToInt16(
                    objSalaryStructureHeadsDataTable.Select("SalaryHeadId=2")[0]["FormulaId"]);

                TotalOTRate = 0;
                TotalOTHours = 0;
                Expression = "";

                Expression =
                        SmartOfficePayroll_ExecuteScalarString(
                            "select Expression from PRoll_Formula where FormulaId=" + FormulaId.ToString(), "");


                // With no formula text, the method returns before deleting or inserting anything.
                if (String.IsNullOrWhiteSpace(Expression))
                    return;

                // Each token of the form Component{Name} is replaced with the head's latest daily
                // theoretical amount dated on or before the day. These are unprorated amounts and
                // can come from a different revision than the one used for earnings.
                foreach (DataRow row in objSalaryStructureHeadsDataTable.Rows)
                {

                    int SalaryHeadId = 0;
                    string Component = "";
                    SalaryHeadId = Convert.ToInt16(row["SalaryHeadId"]);

                    var strSql = "SELECT     top 1   SalaryHeadAmount FROM         Proll_EmployeeDailyTheoriticalSalary    where EmployeeId=" +
                        EmployeeId + " " + string.Format(
                            "and SalaryHeadId={0} and EffectiveFrom<=#{1}# order by EffectiveFrom desc",
                            SalaryHeadId, AttendanceDate);



                    Decimal SalaryHeadAmount = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");

                    Component = SmartOfficePayroll_ExecuteScalarString(

                        "select SalaryHeadName from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString(),
                        "");
                    Component = "Component{" + Component + "}";
                    Expression = Expression.Replace(Component, SalaryHeadAmount.ToString());



                }

                Decimal? GrossSalary = 0;
                Decimal? CTC = 0;
                // Uses the most recent GrossSalary and CTC row effective on or before the first of
                // the month. If no row exists, both stay 0 and are substituted as 0.
                string strSql1 = "select top 1 GrossSalary,CTC from EmployeesGrossCTC where #" +
                                    Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM") + "-01#>=EffectiveFrom and EmployeeId=" +
                                    EmployeeId + " order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(strSql1, "", objEmployeesGrossCTCDataTable);
                if (objEmployeesGrossCTCDataTable.Rows.Count > 0)
                {
                    GrossSalary =
                        Convert.ToDecimal(objEmployeesGrossCTCDataTable.Rows[0]["GrossSalary"]);
                    CTC =
                        Convert.ToDecimal(objEmployeesGrossCTCDataTable.Rows[0]["CTC"]);
                }


                // SalaryCalendayDays is always 1 by this point, so the token becomes 1.
                Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());



                Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
                Expression = Expression.Replace("{CTC}", CTC.ToString());



                // The overtime counts are read from attendance rows when they exist. Otherwise
                // they are set to 0.
                TotalOT1Count = 0;
                TotalOT2Count = 0;
                TotalOT3Count = 0;
                ComplinFreeOverTime = 0;
                OTProductionIncentive = 0;
                if (Local_AttendanceLogsDetails.Rows.Count > 0)
                {
                    TotalAbsentCount = Convert.ToDecimal(Local_AttendanceLogsDetails.Compute("sum(absent)", ""));

                    TotalOT1Count =
                        Local_AttendanceLogsDetails.Compute("sum(OverTime1)", "") != DBNull.Value
                            ? Convert.ToInt16(Local_AttendanceLogsDetails.Compute("sum(OverTime1)", ""))
                            : 0;
                    TotalOT2Count =
                        Local_AttendanceLogsDetails.Compute("sum(OverTime2)", "") != DBNull.Value
                            ? Convert.ToInt16(Local_AttendanceLogsDetails.Compute("sum(OverTime2)", ""))
                            : 0;
                    TotalOT3Count =
                        Local_AttendanceLogsDetails.Compute("sum(OverTime3)", "") != DBNull.Value
                            ? Convert.ToInt16(Local_AttendanceLogsDetails.Compute("sum(OverTime3)", ""))
                            : 0;
                    ComplinFreeOverTime = Local_AttendanceLogsDetails.Columns.Contains("ComplinFreeOverTime") &&
                                          Local_AttendanceLogsDetails.Compute("SUM(ComplinFreeOverTime)", "") != DBNull.Value
                        ? Convert.ToInt32(Local_AttendanceLogsDetails.Compute("SUM(ComplinFreeOverTime)", ""))
                        : 0;
                    OTProductionIncentive = Local_AttendanceLogsDetails.Columns.Contains("OTProductionIncentive") &&
                                            Local_AttendanceLogsDetails.Compute("SUM(OTProductionIncentive)", "") != DBNull.Value
                        ? Convert.ToInt32(Local_AttendanceLogsDetails.Compute("SUM(OTProductionIncentive)", ""))
                        : 0;
                }




                // The three bands are summed and each count is divided by 60. For example, OT1 60
                // plus OT2 30 gives 90, which becomes 1.5 hours overall, with 1 hour for OT1 and
                // 0.5 for OT2.
                TotalOTCount = TotalOT1Count + TotalOT2Count + TotalOT3Count;
                HourMins = Math.Round(Convert.ToDouble(TotalOTCount) / Convert.ToDouble(60), 2)
                    .ToString();
                HourMinsOT1 = Math.Round(Convert.ToDouble(TotalOT1Count) / Convert.ToDouble(60), 2)
                    .ToString();
                HourMinsOT2 = Math.Round(Convert.ToDouble(TotalOT2Count) / Convert.ToDouble(60), 2)
                    .ToString();
                HourMinsOT3 = Math.Round(Convert.ToDouble(TotalOT3Count) / Convert.ToDouble(60), 2)
                    .ToString();

                // A formula without any {OverTime token is treated as an hourly rate and
                // multiplied by the total hours. "800/8" with 1.5 hours becomes "(800/8)*1.5",
                // which is 150.
                if (!Expression.Contains("{OverTime"))

                    Expression = "(" + Expression + ")*" + HourMins;
                else
                {

                    // A formula that names overtime tokens receives each band's hours separately,
                    // together with the complementary-free and incentive values, so each band can
                    // have its own rate.
                    Expression = Expression.Replace("{OverTime1}", HourMinsOT1)
                                .Replace("{OverTime2}", HourMinsOT2)
                                .Replace("{OverTime3}", HourMinsOT3)
                                .Replace("{ComplinFreeOverTime}", ComplinFreeOverTime.ToString())
                                .Replace("{OTProductionIncentive}", OTProductionIncentive.ToString())
                                .Replace("{OverTime}", HourMins);
                }



                writelog("Expresion-" + Expression);

                // NCalc parses and evaluates the fully substituted text. Any placeholder left
                // unreplaced reaches the evaluator as it stands.
                var x = new NCalc.Expression(Expression);


                var value = x.Evaluate();
                TotalOTRate = Convert.ToDecimal(value);

                // Deletes every earned row for the day, not only head 2. This is harmless here
                // only because the caller has not yet inserted the day's earning heads.
                strSql1 = "Delete from Proll_EmployeeDailyEarnedSalary where EmployeeId=" + EmployeeId +
                                " and AttendanceDate=#" + AttendanceDate + "#";
                SmartOfficePayroll_ExecuteNonQuery(strSql1, "");



                // The overtime amount is stored as a whole number under head 2, and the caller's
                // earning total then starts from this row.
                strSql1 =
                    "Insert into Proll_EmployeeDailyEarnedSalary(EmployeeId,AttendanceDate,SalaryHeadId,SalaryHeadAmount)  values('" +
                    EmployeeId + "',#" + AttendanceDate + "#,'" + 2 + "'," + Convert.ToInt32(TotalOTRate) + ")";
                SmartOfficePayroll_ExecuteNonQuery(strSql1, "");


            }



        }



        /// <summary>
        /// Appends a line to ITCalculation. The buffer is cleared only by ResetAllDataTable, so
        /// lines from every day of a run build up together.
        /// </summary>
        void writelog(string strMessage)
        {

            ITCalculation = ITCalculation + strMessage + Environment.NewLine;

        }
        /// <summary>
        /// Substitutes the default only for a C# null. DBNull.Value is a non-null object, so it is
        /// returned unchanged.
        /// </summary>
        Object ISNULL(Object objval, Object defaultvalue)
        {
            if (objval == null)
                return defaultvalue;

            return objval;
        }

    }
}
