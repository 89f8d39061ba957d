/*
 * Holds the working state of a payroll recalculation object and builds that object for a list of
 * employee ids and a salary month. The constructor stores the tenant context and user, parses the
 * comma-separated ids into integers and turns them into a filter text of the form EmployeeId IN
 * (...). It then parses the month into SalaryMonthDateTime, reads the system-defined leave type
 * ids, and passes the filter to LoadAlMasterTableAndDictionary. The Master_ dictionaries and
 * scalar fields are instance fields, so every method of the partial class working on the same
 * object reads and writes one shared set. Each new object starts with empty dictionaries and the
 * initial values written here.
 */
using System.Web.Mvc;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlTypes;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {

        /// <summary>
        /// These lookup tables map an int key to a single DataRow and start empty in every new
        /// instance. Loading happens only at the end of the constructor, so they hold only what
        /// that call and later calls put in. With Dictionary, the indexer throws
        /// KeyNotFoundException for an absent key while TryGetValue returns false, so reads of keys
        /// that may be missing need TryGetValue or ContainsKey.
        /// </summary>
        Dictionary<int, DataRow> Master_AllEmployeeDictionary = new Dictionary<int, DataRow>();
        Dictionary<int,DataRow> Master_AllEmployeeTaxRegimeDictionary = new Dictionary<int,DataRow>();
        Dictionary<int, DataRow> Master_AllCategoryDictionary = new Dictionary<int, DataRow>();
        Dictionary<int,DataRow> Master_PRoll_SalaryStructureDictionary = new Dictionary<int,DataRow>();
        Dictionary<int, DataRow> Master_EmployeeGrossCTCDictionary = new Dictionary<int, DataRow>();
        /// <summary>
        /// DataRow[] values group several rows under one key, unlike the single-row tables above. A
        /// key that is present may still map to an empty array, so a successful lookup does not by
        /// itself mean there are rows to use.
        /// </summary>
        Dictionary<int,DataRow[]> Master_EmployeeLeaveBalanceDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeExpenseClaimDictionary = new Dictionary<int, DataRow[]>();
        /// <summary>
        /// A value-tuple key compares both parts in order, so (5, 2) and (2, 5) are different
        /// entries. A lookup must supply both numbers in the same order used when the entry was
        /// stored.
        /// </summary>
        Dictionary<(int, int), DataRow[]> Master_FBPEmployeeProfSubmissionDetailsDictionary = new Dictionary<(int, int),DataRow[]>();
        Dictionary<int,DataRow> Master_SalaryStructureDictionary = new Dictionary<int, DataRow>();
        Dictionary<int,DataRow[]> Master_EmployeeAttendanceDetailsDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_MultiShiftEmployeeAttendanceDetailsDictionary = new Dictionary<int,DataRow[]>();  
        Dictionary<int,DataRow[]> Master_EmployeeNoWorkDaysDictionary = new Dictionary<int,DataRow[]>();  
        Dictionary<int,DataRow[]> Master_EmployeeAdvancePaymentDetailsDictionary = new Dictionary<int,DataRow[]>();  
        Dictionary<int,DataRow[]> Master_ShiftRosterShiftsDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_SalaryStructureHeadsDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_SalaryStructureHeadsCalcWhileProcessDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_EmployeeTheoriticalFixedEarningSalaryRateDetailsDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_EmployeeTheoriticalFixedDeductionRatesDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow> Master_FBPSalaryHeadsDictionary = new Dictionary<int,DataRow>();
        Dictionary<int,DataRow> Master_SalaryHeadsDictionary = new Dictionary<int,DataRow>();
        Dictionary<int, DataRow[]> Master_EmployeeExpenseAdvanceDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeAdditionalEarningsDictionary = new Dictionary<int, DataRow[]>();
        /// <summary>
        /// These tuple-keyed tables store a decimal amount directly rather than rows, so a read
        /// yields the number itself. An absent key still throws on the indexer, as with the row
        /// tables.
        /// </summary>
        Dictionary<(int, int), decimal> Master_EmployeeActualAdditionalEarningsDictionary = new Dictionary<(int, int),decimal>();
        Dictionary<int, decimal> Master_EmployeeExpenseAdvanceOutSidePayrollDictionary = new Dictionary<int, decimal>();
        Dictionary<(int, int), decimal> Master_EmployeeEarnedFBPMonthWiseAmountDictionary = new Dictionary<(int, int),decimal>();
        /// <summary>
        /// This table maps an int key to text rather than to a row, with one string per key.
        /// Storing again under the same key through the indexer replaces the earlier text.
        /// </summary>
        Dictionary<int, string> Master_FormulaDictionary = new Dictionary<int, string>();
        Dictionary<int, DataRow[]> Master_EmployeeShiftAllowanceDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow> Master_EmployeeActualPresentDaysDictionary = new Dictionary<int, DataRow>();

        Dictionary<int,DataRow> Master_PRoll_PF_ESICRatesDictionary = new Dictionary<int,DataRow>();
        Dictionary<int,DataRow[]> Master_PTGroupRateDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_EmployeeAdditionalDeductionsDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int, DataRow> Master_OverrideTDSPRoll_PF_ESICRatesDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_ActualEmployeePF_ESICDictionary = new Dictionary<int, DataRow>();
        Dictionary<int,DataRow> Master_PreviousEmploymentIncomesDictionary = new Dictionary<int,DataRow>();
        Dictionary<int,DataRow> Master_EmployeeOtherIncomeDictionary = new Dictionary<int,DataRow>();
        Dictionary<int, DataRow> Master_laborWelfareDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_EmployeeLetOutHousePropertyDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_EmployeeSelfOccupiedHousePropertyDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_TDSStanderedDeductionDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_TDSStanderedDeductionNewRegimeDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_EmployeeOverridePayDaysDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_EmployeeOverridePresentDaysDictionary = new Dictionary<int, DataRow>();
        Dictionary<(int, int), decimal> Master_EmployeeActualEarningDictionary = new Dictionary<(int, int),decimal>();
        Dictionary<int, DataRow> Master_EmployeePresentDaysDictionary = new Dictionary<int, DataRow>();
        /// <summary>
        /// The key type is DateTime, and equality compares the full tick value, so the same date at
        /// 00:00 and at any other time are separate keys. A lookup must therefore use a value with
        /// exactly the time part that was stored.
        /// </summary>
        Dictionary<DateTime,DataRow> Master_Proll_MonthDictionary = new Dictionary<DateTime,DataRow>();
        Dictionary<int,DataRow[]> Master_EmployeeArrearDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int,DataRow[]> Master_EmployeeLeaveEncashmentDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int, DataRow> Master_EmployeeGratuityDisbrusmentDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow[]> Master_EmployeeFBPMonthlyDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int,DataRow[]> Master_EmployeeArrearAmountDictionary = new Dictionary<int,DataRow[]>();
        Dictionary<int, DataRow[]> Master_PrerequisiteEmployeeOpenComponentSalaryHeadsDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int,DataRow> Master_TDSRefDictionary = new Dictionary<int,DataRow>();
        Dictionary<int, DataRow> Master_EmployeeNetEarningDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_StopEmployeeSalaryDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_HoldEmployeesSalaryDictionary = new Dictionary<int, DataRow>();
        Dictionary<int,DataRow> Master_EmployeeLTAAdjustmentDictionary = new Dictionary<int,DataRow>();

      

        /// <summary>
        /// These three ...Dict fields follow the same one-row-per-int-key pattern as the
        /// ...Dictionary fields around them.
        /// </summary>
        Dictionary<int, DataRow> Master_EmployeeITComputationDict = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_EmployeeTaxComputationDict = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow> Master_EmployeeITSummaryDict = new Dictionary<int, DataRow>();

        Dictionary<int, DataRow[]> Master_EmployeeMonthlyRentPaidDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeTDSExemptionDictionary = new Dictionary<int, DataRow[]>();
        /// <summary>
        /// The keys are strings compared exactly and case-sensitively under the default comparer.
        /// Two keys differing only in letter case or spacing are separate entries.
        /// </summary>
        Dictionary<string, DataRow[]> Master_ITSlabOldRegimeDictionary = new Dictionary<string, DataRow[]>();
        Dictionary<string, DataRow[]> Master_ITSlabNewRegimeDictionary = new Dictionary<string, DataRow[]>();

        Dictionary<int, DataRow> Master_EmployeesVolPFDictionary = new Dictionary<int, DataRow>();
        Dictionary<int, DataRow[]> Master_EmployeeOpenComponentSalaryHeadsDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_TaxableFBPDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeEarnedFBPMonthWiseDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_FBPMonthlyPaidProofDetailsDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeActualDeductionSalaryHeadsDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_ActualEmployeeAdditionalDeductionDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<(int, int), decimal> Master_EmployeeActualAdditionalDeductionDictionary = new Dictionary<(int, int), decimal>();
        Dictionary<(int, int), decimal> Master_EmployeeActualDeductionDictionary = new Dictionary<(int, int), decimal>();
        Dictionary<(int, int), decimal> Master_EmployeeOpenComponentSalaryHeadAmountDictionary = new Dictionary<(int, int), decimal>();
        Dictionary<int, DataRow[]> Master_EmployeeNegativeSalaryDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeArrearAmountCuurentMonthDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_EmployeeTDSCalculationSurchargeDictionary = new Dictionary<int, DataRow[]>();
        Dictionary<int, DataRow[]> Master_ActualEmployeeAdvancePaymentDetailsDictionary = new Dictionary<int, DataRow[]>();


        /// <summary>
        /// Scalar state starts here. Each field below is initialised once when the object is
        /// created and is not reset anywhere in this file. A value written by one method stays
        /// visible to every later read on the same object until some method assigns it again.
        /// </summary>
        bool EmployerPF_IsShownInPayslip = false;
        bool EmployerESIC_IsShownInPayslip = false;
        int CalcWhileProcessforPF_ESI_FormulaId = 0;
        int CalcWhileProcessforArrearFormulaId = 0;
        int CalcWhileProcessforPTGrossFormulaId = 0;
        string LOPLeaveTypeIds = "";
        int FullPayMultiShiftId = 0;
        decimal MaxLossOnPropertyAmount = 200000;
        decimal Max80EEAmount = 50000;
        decimal StanderedDeductionAmount = 0;
        decimal StanderedDeductionAmountNewRegime = 0;
        int FinancialYear = 0;
        int SalaryCalculateMonth = 0;
        int SalaryCalculateYear = 0;
        /// <summary>
        /// This field starts at DateTime.MinValue. The constructor replaces it with the parsed
        /// SalaryMonth before the load call runs.
        /// </summary>
        DateTime SalaryMonthDateTime = DateTime.MinValue;
        decimal PFGross = 0;
        decimal VolPFGross = 0;
        decimal ESIGross = 0;
        decimal PTGross = 0;
        decimal LWFGross = 0;
        int EmployeeAge = 0;
        /// <summary>
        /// EmployeeAge and dbl_EmployeeAge are independent int and double fields. Nothing here
        /// derives one from the other, so writing one leaves the other unchanged.
        /// </summary>
        double dbl_EmployeeAge = 0;
        decimal PFEmployeerPensionFundAmount = 0;
        decimal VolPFPercentage = 0;
        decimal PF_EmployeePFAmount = 0;
        decimal PF_EmployeeVolPFAmount = 0;
        decimal PFEmployeerPFAmount = 0;
        decimal AccNo2Amount = 0;
        decimal AccNo21EDLIAmount = 0;
        decimal EPSWage = 0;
        decimal GrossSalaryChallan = 0;
        decimal EmprPFContri = 0;
        decimal EPF_EPS_DiffContri = 0;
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
        decimal TotalDurationWorkedHours = 0;
        decimal DurationWorkedHours = 0;
        /// <summary>
        /// The int hour and minute part fields are separate from the decimal duration totals above.
        /// None of them is computed from another in this file.
        /// </summary>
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
        decimal TotalExemptedAmount = 0;
        /// <summary>
        /// These duration texts start as "0" rather than as an empty string.
        /// </summary>
        string HourMins = "0";
        string HourMinsOT1 = "0";
        string HourMinsOT2 = "0";
        string HourMinsOT3 = "0";
        int ComplinFreeOverTime = 0;
        int OTProductionIncentive = 0;
        /// <summary>
        /// MaxEPSContri, MaxEPSContriWage and MaxEDLIContri start at 1250, 15000 and 75. They are
        /// ordinary mutable fields rather than constants, so any method of the class can reassign
        /// them for the rest of the object's life.
        /// </summary>
        decimal MaxEPSContri = 1250;
        decimal MaxEPSContriWage = 15000;
        decimal MaxEDLIContri = 75;
        decimal TotalSurchargeDeductedAsOf = 0;
        decimal SetOffSurchargeAmountAgainstTotalTax = 0;
        decimal SetOffSurchargeAmountAgainstEducationCess = 0;
        decimal SetOffSurchargeAmountAgainstRawTax = 0;
        bool IsSurChargeApplicable = false;
        decimal Section80DTotalDeducitibleAmount = 0;
        bool IsRestrictEmployeePFContri_EmployeeWindow = false;
        bool IsRestrictEmployerPFContri_EmployeeWindow = false;
        bool IsInternationalWorker = false;
        bool IsOverridePFSetting = false;
        decimal OverrideCurentMonthRawTax = 0;
        decimal OverrideCurentMonthEducationCess = 0;
        decimal OverrideCurrentMonthSurcharge = 0;
        decimal OverrideTotalTaxDeducted = 0;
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
        int IsMetro = 0;
        int ESIGroupId = 0;
        int ShiftRosterWeeklyOff = 0;
        int ShiftRotationMasterId = 0;
        int ShiftRosterWeeklyOffSalaryCalendayDays = 0;
        int PFGroupId = 0;
        int PTGroupId = 0;
        string Gender = "Male";
        string ShiftType = "Single Shift in a Day";
        string ModeOfSalaryCalculation = "Monthly";
        int MonthlyGraceTime = 0;
        /// <summary>
        /// PFPercentage starts at 12 rather than 0. Unlike the other percentage fields, it already
        /// holds a non-zero value before any loading.
        /// </summary>
        decimal PFPercentage = 12;
        decimal PTGrossHalfYearly = 0;
        decimal TheoriticalPTGross = 0;
        decimal GratuityGross = 0;
        decimal GratuityDeducted = 0;
        decimal EmployeeContribution = 0;
        decimal EmployerContribution = 0;
        int EmployeeContriFormula = 0;
        int EmployerContriFormula = 0;
        /// <summary>
        /// The three contribution period dates start at 1900-01-01, as do SalaryCalculateFrom and
        /// SalaryCalculateTo below. Convert.ToDateTime parses the year-month-day text once for each
        /// new instance.
        /// </summary>
        DateTime ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
        DateTime ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
        int StateId = 0;
        int DepartmentId = 0;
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
        string Grade = "";
        string Team = "";
        string Designation = "";
        string EmployementType = "";
        bool IsActualDaysPerMonth = false;
        bool IsOnlyWorkingDays = false;
        bool IsFixed30DaysInMonth = false;
        bool IsEditableDaysInMonth = false;
        bool IsMidOfMonth = false;
        bool IsOverrideValue = false;
        decimal SalaryCalendarDaysEditableDaysInMonth = 0;
        decimal DaysInMonth = 0;
        int SalaryStructure_PayDays_FormulaId = 0;
        int SalaryStructure_SalaryCalendarFormulaId = 0;
        bool IsArrearApplicable = false;
        bool IsLeaveEncashmentApplicable = false;
        int ArrearSalaryHeadId = 0;
        int LeaveEncashmentSalaryHeadId = 0;
        /// <summary>
        /// IsCalculateHRAMonthly starts true, while most other flags in this file start false.
        /// </summary>
        bool IsCalculateHRAMonthly = true;
        bool IsShiftAllowanceApprovalRequired = false;
        int GratuitySalaryHeadId = 0;
        int PT_AdditionalDeductionId = 0;
        bool IsZeroSection10Exemption = false;
        bool IsSalaryOnStop = false;
        decimal SalaryCalendayDays = 0;
        DateTime SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
        DateTime SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
        decimal DailyHours = 0;
        /// <summary>
        /// DOR, TentativeLeavingDate and the later DOJ, DOB, ResignationSubmittedOn and
        /// FinalSettlementSalaryHoldFrom start at 3000-01-01, far after the 1900-01-01 period
        /// dates. Comparing these with a salary month treats them as later dates until a method
        /// assigns another value.
        /// </summary>
        DateTime DOR = Convert.ToDateTime("3000-01-01");
        DateTime TentativeLeavingDate = Convert.ToDateTime("3000-01-01");

        /// <summary>
        /// Each object gets one StringBuilder. Text appended to it builds up across calls on the
        /// same object, because nothing in this file clears it.
        /// </summary>
        StringBuilder ITCalculationStringBuilder = new StringBuilder();
        string SalaryMonthEndDay = "";
        DateTime DOJ = Convert.ToDateTime("3000-01-01");
        DateTime DOB = Convert.ToDateTime("3000-01-01");
        DateTime ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
        DateTime FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");

        bool IsAttendanceLocked = false;
        int RoundLength = 0;
        int LTAId = 0;
        string EmployeeCode = "";
        string EmployeeCodeInDevice = "";
        string EmployeeName = "";
        string PANNo = "";
        int CategoryId = 0;
        int EmployeeCompanyId = 0;
        string Status = "Working";
        bool CheckPANForITCalculation = false;
        decimal TotalBonusAmount = 0;
        int BonusId = 0;
        bool IsBonusTaxable = false;
        /// <summary>
        /// BonusPercentage starts at 1 rather than 0, so multiplying an amount by it leaves that
        /// amount unchanged until the field is reassigned.
        /// </summary>
        decimal BonusPercentage = 1;
        bool IsBonusPercentageApplicable = false;
        bool IsPTApplicableOnBonus = false;







        decimal TotalOTRate = 0;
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
        decimal TotalPayLeaveWeekOffHoliday = 0;
        decimal TotalWeekOffCount = 0;
        decimal TotalPaidHolidaysCount = 0;
        int LastMonth = 0;
        decimal LastMonthAmount = 0;
        decimal PLCount = 0;
        decimal CLCount = 0;
        decimal SLCount = 0;
        decimal OtherLeaveCount = 0;
        decimal CoffCount = 0;
        decimal RHOCount = 0;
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
        decimal TotalWeekOffPresentCount = 0;
        decimal TotalWeekOffWithoutPresentCount = 0;
        decimal TotalPresentWithoutWOPCount = 0;
        decimal TotalPaidHolidaysWithPresentCount = 0;
        decimal TotalPaidHolidaysWithoutPresentCount = 0;
        int TaxableFBPAmountAtEnd = 0;
        int TaxableFBPEntitlement = 0;
        int TaxableFBPProffSubmission = 0;
        /// <summary>
        /// The value is wrapped in commas, so a Contains test for ",3," cannot match inside a
        /// longer number such as 13. A value built the same way, such as ",3,9,", would hold more
        /// entries.
        /// </summary>
        string FBPCheckMonth = ",3,";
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
        decimal SurChargeToBeDeducted = 0;
        decimal RebateAmount = 0;
        decimal RebateMinTaxableAmount = 0;
        decimal RebateMaxTaxableAmount = 0;
        decimal EducationCessPercentage = 0;
        /// <summary>
        /// IsPanAvailable starts true, so it reads as set before any loading.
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
        /// IsCalculateESIRoundUp starts false. IsCalculateESIRoundOff,
        /// IsCalculateEmployerESIRoundOff, IsCalculatePFRoundUp and IsRoundFigureAmount_Earned
        /// start true.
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

        int TotalHolidayGroupHolidayPatialPresenceCount = 0;
        bool IsIncludeWOAInAbsent = false;
        /// <summary>
        /// AttendanceLockOn starts at 1 rather than 0.
        /// </summary>
        int AttendanceLockOn = 1;


        decimal TotalPayDays = 0;
        decimal TotalPresentDays = 0;
        decimal TotalSalaryCalendarDays = 0;
        decimal TotalAbsentDays = 0;
        decimal TotalPaidLeaveTaken = 0;
        int TotalLateCount = 0;
        int TotalEarlyCount = 0;
        decimal TotalNonPayDays = 0;
        decimal TotalPenaltyDays = 0;
        int PFTDSExemptionId = 0;
        int TDSExemptionId80GG = 0;


        /// <summary>
        /// ZeroPensionAge starts at 60. It is a mutable field, so class methods can change it like
        /// any other.
        /// </summary>
        int ZeroPensionAge = 60;


        /// <summary>
        /// CurrentUserName starts empty, and the constructor does not set it. The user object goes
        /// into objSessionSystemUser instead.
        /// </summary>
        string CurrentUserName = "";



        /// <summary>
        /// Builds the object for one recalculation request. EmployeeIds must be a comma-separated
        /// list of integers and SalaryMonth text that Convert.ToDateTime can read. The tenant goes
        /// to the base class, and the tenant and user go to the audit log and settings reader. The
        /// steps run in a fixed order ending with LoadAlMasterTableAndDictionary, so the month and
        /// the leave type ids are already stored when that call starts. An exception from any step
        /// ends construction, and the caller gets no object.
        /// </summary>
        public RecalculatePayrollManagement_Optimize(string EmployeeIds, string SalaryMonth, int IsShowLogPrint, TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            // The tenant context is assigned here even though it was also passed to the base
            // constructor, which runs before this body.
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The audit log object is created before the id list is checked. If a later step
            // throws, construction still fails as a whole.
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);

            // Only trailing commas are removed. A leading comma or a doubled comma in the middle
            // stays and produces empty pieces after Split, which the Where filter on the next step
            // drops. A null EmployeeIds throws NullReferenceException here.
            EmployeeIds = EmployeeIds.TrimEnd(',');




            // For example, "12,15,,7," becomes "12,15,,7", splits into "12", "15", "" and "7",
            // drops the empty piece and parses to [12, 15, 7]. int.Parse accepts surrounding
            // spaces such as " 15". A piece like "abc" throws FormatException, and a number beyond
            // int range throws OverflowException. Duplicate ids are kept, so "5,5" gives [5, 5].
            List<int> EmployeeList = EmployeeIds.Split(',').Where(s => !string.IsNullOrWhiteSpace(s)).Select(int.Parse).ToList();
            // Input made only of commas or whitespace, such as "," or "", leaves the list empty.
            // Construction then stops with this exception before the month is parsed or anything
            // is loaded.
            if (EmployeeList.Count==0)
                throw new Exception("No Employee Exists.");

            string EmployeeFilter = "";
            // The filter is joined from the parsed integers rather than from the raw text, so it
            // holds only digits, minus signs and commas. For example, [12, 15, 7] gives EmployeeId
            // IN (12,15,7), and duplicates from the input appear twice.
            EmployeeFilter = "EmployeeId IN (" + string.Join(",", EmployeeList) + ")";
            // SalaryMonth is parsed with the current culture, and any time part in the text stays
            // in the value. A null SalaryMonth yields DateTime.MinValue, and text that is not a
            // date throws FormatException.
            SalaryMonthDateTime = Convert.ToDateTime(SalaryMonth);

            SettingsDAL objSettingsDAL = new SettingsDAL(tenant, objSystemUser);
            // GetAllSystemDefinedLeaveTypeIds returns a System.Tuple. ToValueTuple converts it
            // into a value tuple before it is stored in objSystemDefinedLeaveTypes.
            objSystemDefinedLeaveTypes = objSettingsDAL.GetAllSystemDefinedLeaveTypeIds().ToValueTuple();

            // As the last step, the filter built above is passed as the first argument with an
            // empty string as the second. An exception from this call also ends construction.
            LoadAlMasterTableAndDictionary(EmployeeFilter, "");
        }
    }
}
