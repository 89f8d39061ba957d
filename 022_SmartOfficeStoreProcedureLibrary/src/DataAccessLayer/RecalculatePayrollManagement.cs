/*
 * Holds the working state for recalculating one employee's payroll for one salary month: dozens of
 * DataTables plus scalar totals, rates, flags and dates, all kept as instance fields so the
 * partial class's other methods share them rather than passing values around. The constructor runs
 * once and resolves fixed lookups, namely the system-defined leave type ids and the arrear and
 * leave-encashment salary head ids. RecalculatePayroll is the entry point. It opens the
 * connection, calls ResetAllDataTable, records the log-print flag and hands the employee and month
 * to ProcessEmployeePayroll, whose string result goes back to the caller. Because the state lives
 * on the instance, two calls on one object must not run at the same time.
 */
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Wordprocessing;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.CodeDom;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Reflection.Emit;
using MoreLinq;
using System.IO.Ports;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept from the constructor so the tenant context stays available to the rest of the
        /// partial class after base(tenant) has run.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user passed to every helper DAL created in the constructor, so audit and
        /// lookup work runs as the same user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built once per instance with the same tenant and user; it is the only field the
        /// constructor assigns that is not readonly.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Not initialised here, so it stays null until a table is assigned to it during a run.
        /// </summary>
        DataTable objPRoll_MonthDataTable;

        /// <summary>
        /// Gross bases for the statutory deductions (PF, voluntary PF, ESI, PT, LWF). All start at
        /// zero and are filled during a run.
        /// </summary>
        decimal PFGross = 0;
        decimal VolPFGross = 0;
        decimal ESIGross = 0;
        decimal PTGross = 0;
        decimal LWFGross = 0;

        /// <summary>
        /// Age is held both as a whole number and as a double, so code can use either the truncated
        /// or the fractional form.
        /// </summary>
        int EmployeeAge = 0;
        double dbl_EmployeeAge = 0;

        /// <summary>
        /// None of these working tables is created at declaration, so each one is null until
        /// assigned. RecalculatePayroll calls ResetAllDataTable before every run.
        /// </summary>
        DataTable objEmployeeDataTable;
        DataTable objPRoll_SalaryStructureDataTable;
        DataTable Local_AttendanceLogsDetails;
        DataTable Local_NoPayDaysDetails;
        DataTable tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent;
        DataTable objtmpPRoll_SalaryStructureHeadsForFBP;
        DataTable objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;
        DataTable objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable;
        DataTable objPRoll_EmployeeEarnedGrossTheoriticalDataTable;
        DataTable objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP;
        DataTable objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP;
        DataTable objFBPSalaryHeadDataTable;
        DataTable objPRoll_EmployeeFBPYearlyDataTable;
        DataTable objtmpPRoll_EmployeeActualDeductionSalaryHeads;
        DataTable objcte_PRoll_EmployeeTheoriticalFixedDeductionRates;
        DataTable objPRoll_PF_ESICRatesDataTable;
        DataTable objtmpPRoll_EmployeesVolPF;
        DataTable objVolPFGrossDataTable;
        DataTable objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable;
        DataTable cte_ESIDependedSalaryHeads1DataTable;
        DataTable objtmpPRoll_SalaryStructureHeadsDataTable;
        DataTable cte_ESIDependedSalaryHeadsDataTable;
        DataTable objPRoll_EmployeeESIApplicabilityDataTable;
        DataTable cte_GratuityDependedSalaryHeadsDataTable;
        DataTable cte_PTDependedSalaryHeadsDataTable;
        DataTable objPRoll_EmployeeArrearDataTable;
        DataTable objPRoll_EmployeeActualPresentDaysDataTable;
        DataTable PRoll_EmployeesVolPFDataTable;
        DataTable objBonusDataTable;
        DataTable objEmployeesGrossCTCDataTable;
        DataTable objPRoll_EmployeeOTAndLOPReversalDetailsDataTable;
        DataTable objtmpPRoll_SalaryStructureHeadsLOP;
        DataTable objtmpPRoll_SalaryStructureHeadsLOP2;
        DataTable objtmpPRoll_EmployeeActualEarningSalaryAsOf;
        DataTable objtmpPRoll_EmployeeArrearEarningSalaryAsOf;
        DataTable tmpPRoll_SalaryStructureHeads2;
        DataTable objPRoll_EmployeeActualEarningSalaryHeads2;
        DataTable objtmpPRoll_SalaryHeads;
        DataTable objPRoll_EmployeeActualEarningSalaryHeadsDataTable3;
        DataTable objPRoll_EmployeeActualEarningSalaryHeadsDataTable4;
        DataTable objtmpPRoll_LTASalaryHeadsDataTable;
        DataTable objPRoll_PreviousEmploymentIncomes;
        DataTable objPRoll_TDSExemption;
        DataTable objtmpEmployeeTDSExemptionDataTable;
        DataTable objPreviousEmploymentDataTable;
        DataTable objPRoll_TDSExemptionDataTable;
        DataTable objPRoll_ITSlab;
        DataTable objPRoll_TaxRebate;
        DataTable objtmpIndependentEmployeeAdditionalEarnings;
        DataTable objtmpIndependentSalaryHeads;
        DataTable objtmpPRoll_FBPEmployeeProfSubmissionDetails;
        DataTable objProcessedCalOnPayrollProcess;

        /// <summary>
        /// Left at the bool default of false until a run sets it.
        /// </summary>
        bool IsFinalSettlementDone;

        /// <summary>
        /// Starts at 12 as a percentage value rather than a fraction, so a calculation must divide
        /// by 100 before multiplying by a wage.
        /// </summary>
        decimal PFPercentage = 12;

        /// <summary>
        /// The financial year and the month and year of the salary period start at zero and are
        /// assigned per run.
        /// </summary>
        int FinancialYear = 0;
        int SalaryCalculateMonth = 0;
        int SalaryCalculateYear = 0;
        /// <summary>
        /// Starts at DateTime.MinValue, while most other date fields here start at 1900-01-01 or
        /// 3000-01-01. Code that compares it against those defaults needs to allow for the
        /// difference.
        /// </summary>
        DateTime SalaryMonthDateTime = DateTime.MinValue;
        decimal PTGrossHalfYearly = 0;

        decimal TheoriticalPTGross = 0;

        decimal GratuityGross = 0;
        decimal GratuityDeducted = 0;
        decimal EmployeeContribution = 0;
        decimal EmployerContribution = 0;

        /// <summary>
        /// Formula selectors for the employee and employer contributions, both zero until assigned.
        /// </summary>
        int EmployeeContriFormula = 0;
        int EmployerContriFormula = 0;
        /// <summary>
        /// The three contribution period dates all start at 1900-01-01, parsed with
        /// Convert.ToDateTime when the object is created.
        /// </summary>
        DateTime ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
        int StateId = 0;
        /// <summary>
        /// Supplementary PF, VOLPF and ESI amounts plus arrear totals, all accumulated from zero
        /// during a run.
        /// </summary>
        decimal SupplementaryEmployeePF = 0;
        decimal SupplementaryEmployerPF = 0;
        decimal SupplementaryEmployerPensionFundPFAmount = 0;
        decimal SupplementaryVOLPF = 0;
        decimal SupplementaryEmployeeESI = 0;
        decimal SupplementaryEmployerESI = 0;
        decimal TotalArrearAmount = 0;
        decimal TotalArrearPFGrossAmountForAllmonth = 0;
        decimal TotalArrearESIGrossAmountForAllmonth = 0;
        /// <summary>
        /// Set by RecalculatePayroll from its IsShowLogPrint argument before processing starts.
        /// </summary>
        int IsShowPrint = 0;

        /// <summary>
        /// The employee's descriptive attributes start as empty strings rather than null, so string
        /// operations on them do not fail before they are assigned.
        /// </summary>
        string Grade = "";
        string Team = "";
        string Designation = "";
        string EmployementType = "";
        /// <summary>
        /// Day-count mode flags. All start false, so no mode is selected until a run sets one.
        /// </summary>
        bool IsActualDaysPerMonth = false;
        bool IsOnlyWorkingDays = false;
        bool IsFixed30DaysInMonth = false;
        bool IsEditableDaysInMonth = false;
        bool IsMidOfMonth = false;
        bool IsOverrideValue = false;
        decimal SalaryCalendarDaysEditableDaysInMonth = 0;
        decimal DaysInMonth = 0;
        int SalaryStructure_FormulaId = 0;
        int SalaryStructure_SalaryCalendarFormulaId = 0;
        bool IsArrearApplicable = false;
        bool IsLeaveEncashmentApplicable = false;
        /// <summary>
        /// Unlike most flags here, it starts true, so monthly HRA calculation stays on unless a run
        /// clears it.
        /// </summary>
        bool IsCalculateHRAMonthly = true;
        int PT_AdditionalDeductionId = 0;
        bool IsZeroSection10Exemption = false;
        bool IsSalaryOnStop = false;
        decimal SalaryCalendayDays = 0;
        string SalaryMonthEndDay = "";

        /// <summary>
        /// The payroll month start and the calculation window both default to 1900-01-01 until
        /// assigned.
        /// </summary>
        DateTime PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
        decimal DailyHours = 0;
        /// <summary>
        /// The employee dates start at 3000-01-01, which is later than any real date, so a
        /// comparison made before assignment treats them as still in the future. DateTime.MinValue
        /// would instead make them appear to be in the past.
        /// </summary>
        DateTime DOJ = Convert.ToDateTime("3000-01-01");
        DateTime DOB = Convert.ToDateTime("3000-01-01");
        DateTime DOR = Convert.ToDateTime("3000-01-01");
        DateTime TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
        DateTime ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
        DateTime FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
        bool IsAttendanceLocked = false;
        /// <summary>
        /// Created once with the instance and shared by every run on that instance.
        /// </summary>
        StringBuilder ITCalculationStringBuilder = new StringBuilder();
        int RoundLength = 0;
        int LTAId = 0;
        string EmployeeCode = "";
        string EmployeeCodeInDevice = "";
        string EmployeeName = "";
        string PANNo = "";
        int CategoryId = 0;
        int EmployeeCompanyId = 0;
        /// <summary>
        /// String defaults such as "Working" stand as the employee's status until a run replaces
        /// them.
        /// </summary>
        string Status = "Working";
        bool CheckPANForITCalculation = false;
        string FromDate = "";
        string ToDate = "";
        decimal TotalBonusAmount = 0;
        int BonusId = 0;
        bool IsBonusTaxable = false;
        decimal BonusPercentage = 1;
        bool IsBonusPercentageApplicable = false;
        bool IsPTApplicableOnBonus = false;
        decimal TotalOTRate = 0;
        /// <summary>
        /// Attendance and overtime counters. Counts of whole events are ints, while day-based
        /// counts are decimals so they can hold half days.
        /// </summary>
        int TotalOTHours = 0;
        int FormulaId = 0;
        string Expression = "";
        decimal TotalPresentCount = 0;
        decimal TotalPenaltyCount = 0;
        decimal TotalAbsentCount = 0;
        decimal TotalLOPLeaveCount = 0;
        decimal TotalLeaveCount = 0;
        int TotalLateCountAfterGraceTime = 0;
        int TotalLateByMins = 0;
        int TotalEarlyByMins = 0;
        int TotalMissedPunchCount = 0;
        int TotalOTCount = 0;
        int TotalOTDays = 0;
        int TotalOT1Count = 0;
        int TotalOT2Count = 0;
        int TotalOT3Count = 0;
        int TotalLateCount = 0;
        decimal TotalPayLeaveWeekOffHoliday = 0;
        decimal TotalWeekOffCount = 0;
        decimal TotalPaidHolidaysCount = 0;
        decimal PLCount = 0;
        decimal CLCount = 0;
        decimal SLCount = 0;
        decimal OtherLeaveCount = 0;
        decimal CoffCount = 0;
        decimal RHOCount = 0;
        int IsMetro = 0;
        /// <summary>
        /// Leave balances for each leave type, matching the counts above one for one.
        /// </summary>
        decimal PLBalance = 0;
        decimal CLBalance = 0;
        decimal SLBalance = 0;
        decimal OtherLeaveBalance = 0;
        decimal CoffBalance = 0;
        decimal RHOBalance = 0;
        string Duration = "";
        string TotalDuration = "";
        decimal TotalWeekOffwithoutPaidLeaveCount = 0;
        decimal TotalHolidayWithoutPaidLeaveCount = 0;
        /// <summary>
        /// These attendance counts are doubles, unlike the decimal counts above, so mixing them in
        /// arithmetic needs an explicit conversion.
        /// </summary>
        double TotalWeekOffPresentCount = 0;
        double TotalWeekOffWithoutPresentCount = 0;
        double TotalPresentWithoutWOPCount = 0;
        double TotalPaidHolidaysWithPresentCount = 0;
        double TotalPaidHolidaysWithoutPresentCount = 0;

        /// <summary>
        /// Group ids for the ESI, PF and PT rules that apply to the employee, zero until resolved.
        /// </summary>
        int ESIGroupId = 0;
        int PFGroupId = 0;
        int PTGroupId = 0;


        /// <summary>
        /// PF, EPS and EDLI amounts worked out for the month, starting from zero.
        /// </summary>
        decimal PFEmployeerPensionFundAmount = 0;
        decimal PF_EmployeePFAmount = 0;
        decimal PF_EmployeeVolPFAmount = 0;
        decimal PFEmployeerPFAmount = 0;
        decimal AccNo2Amount = 0;
        decimal AccNo21EDLIAmount = 0;
        decimal EPSWage = 0;
        decimal GrossSalaryChallan = 0;
        decimal EmprPFContri = 0;
        decimal EPF_EPS_DiffContri = 0;
        /// <summary>
        /// Caps fixed at construction: 1250 and 75 as contribution caps and 15000 as the wage cap,
        /// following their names. A run can overwrite them, since the fields are not readonly.
        /// </summary>
        decimal MaxEPSContri = 1250;
        decimal MaxEPSContriWage = 15000;
        decimal MaxEDLIContri = 75;

        decimal EmployeeESIAmount = 0;
        decimal EmployerESIAmount = 0;
        decimal PTAmount = 0;
        decimal TheoriticalPTAmount = 0;
        bool IsShowZeroTheoriticalInPayslip = false;

        int PTGroupRateId = 0;
        int SalaryStructureId = 0;
        decimal PayDays = 0;
        decimal DBPayDays = 0;
        decimal GrossSalary = 0;
        decimal CTC = 0;

        bool IsDayWiseIncrementExists = false;
        int ShiftRosterWeeklyOff = 0;
        int ShiftRotationMasterId = 0;
        int ShiftRosterWeeklyOffSalaryCalendayDays = 0;
        int FullPayMultiShiftId = 0;

        decimal TotalDurationWorkedHours = 0;
        decimal DurationWorkedHours = 0;
        int TotalDurationWorkedHourPart = 0;
        int TotalDurationWorkedMinutePart = 0;
        int DurationWorkedHourPart = 0;
        int DurationWorkedMinutePart = 0;

        int DailyTotalDurationWorkedHourPart = 0;
        int DailyTotalDurationWorkedMinutePart = 0;
        int DailyDurationWorkedHourPart = 0;
        int DailyDurationWorkedMinutePart = 0;

        decimal EmployeePFGross = 0;
        decimal EmployerPFGross = 0;
        decimal EmployerAcc1PFGrossAmount = 0;

        /// <summary>
        /// PF and ESIC settings: cut-offs, percentages and restrict-share flags, all zero or false
        /// until loaded.
        /// </summary>
        bool IsPFApplicable = false;
        decimal PF_EmployeeCutOff = 0;
        bool IsRestrictEmployeeShare = false;
        decimal PF_EmployeePercentage = 0;
        bool IsRestrictEmployeerShare = false;
        decimal PF_Employeer_PensionfundPercentage = 0;
        decimal PF_Employeer_RemainingPercentage = 0;
        decimal EDLIPercentage = 0;
        decimal ESIC_CutOff = 0;
        decimal ESIC_EmployeePercentage = 0;
        decimal ESIC_EmployeerPercentage = 0;

        decimal Gratuity_CutOff = 0;
        decimal GratuityPercentage = 0;
        decimal VolPFPercentage = 0;

        /// <summary>
        /// Hour-minute durations held as strings that start at "0", so they can be formatted or
        /// parsed before any overtime is recorded.
        /// </summary>
        string HourMins = "0";
        string HourMinsOT1 = "0";
        string HourMinsOT2 = "0";
        string HourMinsOT3 = "0";

        int ComplinFreeOverTime = 0;
        int OTProductionIncentive = 0;

        decimal TotalExemptedAmount = 0;

        /// <summary>
        /// Starts as "Male" and keeps that value unless a run assigns the employee's gender.
        /// </summary>
        string Gender = "Male";

        /// <summary>
        /// The shift type and the calculation mode start with text defaults, so an employee with no
        /// setting falls under these values.
        /// </summary>
        string ShiftType = "Single Shift in a Day";

        string ModeOfSalaryCalculation = "Monthly";

        int MonthlyGraceTime = 0;

        decimal TotalSurchargeDeductedAsOf = 0;
        decimal SetOffSurchargeAmountAgainstTotalTax = 0;
        decimal SetOffSurchargeAmountAgainstEducationCess = 0;
        decimal SetOffSurchargeAmountAgainstRawTax = 0;

        bool IsSurChargeApplicable = false;

        /// <summary>
        /// Income-tax limits start at 200000 and 50000. The standard deduction and Section 80D
        /// totals start at zero and are assigned later.
        /// </summary>
        decimal MaxLossOnPropertyAmount = 200000;
        decimal Max80EEAmount = 50000;
        decimal StanderedDeductionAmount = 0;
        decimal Section80DTotalDeducitibleAmount = 0;

        bool IsRestrictEmployeePFContri_EmployeeWindow = false;
        bool IsRestrictEmployerPFContri_EmployeeWindow = false;

        bool IsInternationalWorker = false;
        bool IsOverridePFSetting = false;
        decimal OverrideCurentMonthRawTax = 0;
        decimal OverrideCurentMonthEducationCess = 0;
        decimal OverrideCurrentMonthSurcharge = 0;
        decimal OverrideTotalTaxDeducted = 0;
        /// <summary>
        /// Flags for overriding TDS and zeroing pension, PT or LWF, all false by default, so no
        /// override applies unless a run sets one.
        /// </summary>
        bool IsOverrideTDS = false;
        bool IsZeroPension = false;
        bool IsZeroPT = false;
        bool IsZeroLWF = false;
        bool IsEmpMetro = false;
        bool IsPFNo = false;
        bool IsESINo = false;
        bool ISGratuity = false;

        bool IsNewTaxRegime = false;
        bool IsTDSNotApplicable = false;

        string SalaryMonthVarchar = "";

        int TaxableFBPAmountAtEnd = 0;
        int TaxableFBPEntitlement = 0;
        int TaxableFBPProffSubmission = 0;

        /// <summary>
        /// A comma-wrapped month list with a single entry. The leading and trailing commas mark
        /// where each entry begins and ends.
        /// </summary>
        string FBPCheckMonth = ",3,";

        string FinalcialYearBeginMonth = "";
        string FinalcialYearEndMonth = "";
        decimal TotalannualIncomeas = 0;
        decimal TotalTaxableIncome = 0;
        int RemainingMonth = 0;
        decimal EligibleHRAExemption = 0;
        decimal AllchapterITExemptionExceptHRA = 0;

        /// <summary>
        /// Tax accumulators for the income-tax computation: amounts deducted so far, amounts still
        /// to deduct, and the current month's split into raw tax, cess and surcharge.
        /// </summary>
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
        decimal SurChargeToBeDeducted = 0;
        decimal RebateAmount = 0;
        decimal RebateMinTaxableAmount = 0;
        decimal RebateMaxTaxableAmount = 0;
        decimal EducationCessPercentage = 0;
        /// <summary>
        /// Starts true, unlike the other flags, so a PAN is treated as available until a run finds
        /// otherwise.
        /// </summary>
        bool IsPanAvailable = true;

        decimal EducationCessAmount = 0;
        decimal TaxToBePaidSurcharge = 0;

        decimal CurrentMonthTax = 0;
        decimal CurrentMonthRawTax = 0;
        decimal CurrentMonthEducationCess = 0;
        decimal CurrentMonthSurcharge = 0;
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

        decimal OneTimeTaxableAmountCurrentMonth = 0;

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
        /// Rounding choices: ESI round-up starts off, while ESI round-off, employer ESI round-off
        /// and PF round-up start on.
        /// </summary>
        bool IsCalculateESIRoundUp = false;
        bool IsCalculateESIRoundOff = true;
        bool IsCalculateEmployerESIRoundOff = true;
        bool IsCalculatePFRoundUp = true;

        bool IsRoundFigureAmount_Earned = true;

        string FinancialYearBeginMonthCheck = "";
        string FinancialYearEndMonthCheck = "";

        decimal CutrentMonthAdditionalEarning = 0;
        string ReturnMessage = "";
        int TotalHolidayGroupHolidayCount = 0;
        int TotalHolidayGroupHolidayCountSalaryCalendar = 0;
        bool IsIncludeWOAInAbsent = false;
        int NoOfYears = 0;
        int NoOfMonths = 0;
       
        /// <summary>
        /// Both ids are filled by the constructor and stay zero only if the lookups return zero.
        /// </summary>
        int ArrearSalaryHeadId = 0;
        int LeaveEncashmentSalaryHeadId = 0;
        /// <summary>
        /// Item order is fixed by GetAllSystemDefinedLeaveTypeIds (RH, CompOff, CL, PL, SL); the
        /// items are named here in that order.
        /// </summary>
        (int RHOLeaveTypeId, int CoffLeaveTypeId, int CLLeaveTypeId, int PLLeaveTypeId, int SLLeaveTypeId) objSystemDefinedLeaveTypes;
        /// <summary>
        /// Order matters here: base(tenant) runs first, then the fields are assigned, and only then
        /// are the helper DALs built with the same tenant and user.
        /// </summary>
        public RecalculatePayrollManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);

            // The settings and salary-head lookups run once per object. Their results stay on the
            // instance and are not reloaded by later RecalculatePayroll calls.
            SettingsDAL ObjSettingsDAL = new SettingsDAL(tenant, objSystemUser);
            // The five ids come back as one tuple by position; the field names them in that order.
            objSystemDefinedLeaveTypes = ObjSettingsDAL.GetAllSystemDefinedLeaveTypeIds().ToValueTuple();

            // A short-lived helper used only to read the two salary head ids into fields.
            SalaryHeadManagement objSalaryHeadDal = new SalaryHeadManagement(tenant, objSystemUser);
            ArrearSalaryHeadId = objSalaryHeadDal.GetArrearSalaryHeadId();
            LeaveEncashmentSalaryHeadId = objSalaryHeadDal.GetLeaveEncashmentSalaryHeadId();
        }

        /// <summary>
        /// The employee id and month are passed through unparsed as strings, and IsShowLogPrint
        /// defaults to 0. The returned string comes straight from ProcessEmployeePayroll.
        /// </summary>
        public string RecalculatePayroll(string EmployeeId, string SalaryMonth, int IsShowLogPrint = 0)
        {
            // The connection is opened before the reset and before processing, so both run with it
            // already open.
            OpenConnection();
            // Called on every invocation, so a second run on the same instance starts from reset
            // tables rather than the previous employee's data.
            ResetAllDataTable();
            // Stored in the field for the partial class's other methods and also passed on as an
            // argument.
            IsShowPrint = IsShowLogPrint;
            // The ReturnMessage field is not set here; it keeps whatever value it had and only
            // the value returned by ProcessEmployeePayroll reaches the caller.
            return ProcessEmployeePayroll(EmployeeId, SalaryMonth, IsShowPrint);
        }
    }
}
