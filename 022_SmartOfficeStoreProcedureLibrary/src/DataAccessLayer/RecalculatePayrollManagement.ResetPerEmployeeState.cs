/*
 * Clears the per-employee working state held in fields of the payroll recalculation class, so that
 * one employee's figures do not carry over to the next. ResetAllDataTable replaces every cached
 * DataTable with a new empty one and gives columns to just one of them. It then sets the scalar
 * fields back to starting values: zero for amounts, rates and counters, false for most flags, and
 * empty or fixed strings for text. Dates get placeholder values of 1900-01-01 or 3000-01-01. The
 * fields are shared with the rest of the partial class, so values computed for one employee stay
 * in them until this method runs again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using DocumentFormat.OpenXml;
using log4net;
using MoreLinq;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Takes no parameters and returns nothing; it works only by assigning instance fields, so
        /// calling it twice in a row leaves the same state as calling it once. Most assignments are
        /// independent, but SalaryMonthEndDay further down is derived from SalaryMonthDateTime, so
        /// it depends on that field being reset first.
        /// </summary>
        private void ResetAllDataTable()
        {
            // Each table is replaced by a new DataTable with neither columns nor rows rather than
            // cleared in place, so the field no longer holds the previous employee's rows or
            // schema; reading one of these before it is refilled finds zero rows.
            objPRoll_MonthDataTable = new DataTable();
            objEmployeeDataTable = new DataTable();
            objPRoll_SalaryStructureDataTable = new DataTable();
            Local_AttendanceLogsDetails = new DataTable();
            Local_NoPayDaysDetails = new DataTable();
            tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = new DataTable();
            objtmpPRoll_SalaryStructureHeadsForFBP = new DataTable();
            objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = new DataTable();
            objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP = new DataTable();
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
            
                // Unlike the tables above, this one gets its columns straight away, so rows can be
                // added to it by column name without further setup.
                objProcessedCalOnPayrollProcess = new DataTable();
                // SalaryHeadId is typed as a string rather than a number, and SalaryHeadAmount as
                // Int64, so amounts held in this table are whole numbers.
                objProcessedCalOnPayrollProcess.Columns.Add("SalaryHeadId", typeof(System.String));
                objProcessedCalOnPayrollProcess.Columns.Add("SalaryHeadAmount", typeof(System.Int64));
            

            // Amount, gross and contribution fields are zeroed so that totals built up for one
            // employee start again from nothing for the next.
            IsFinalSettlementDone = false;
            PFGross = 0;
            VolPFGross = 0;
            ESIGross = 0;
            PTGross = 0;
            EmployeeAge = 0;
            dbl_EmployeeAge = 0;
            PFEmployeerPensionFundAmount = 0;
            PF_EmployeePFAmount = 0;
            PF_EmployeeVolPFAmount = 0;
            PFEmployeerPFAmount = 0;
            AccNo2Amount = 0;
            AccNo21EDLIAmount = 0;
            GrossSalaryChallan = 0;
            EmprPFContri = 0;
            EPF_EPS_DiffContri = 0;
            EmployeeESIAmount = 0;
            EmployerESIAmount = 0;
            PTAmount = 0;
            PTGroupRateId = 0;
            SalaryStructureId = 0;
            PayDays = 0;
            DBPayDays = 0;
            GrossSalary = 0;
            CTC = 0;
            TheoriticalPTAmount = 0;
            IsDayWiseIncrementExists = false;
            FullPayMultiShiftId = 0;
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
            TotalExemptedAmount = 0;
            TotalSurchargeDeductedAsOf = 0;
            SetOffSurchargeAmountAgainstTotalTax = 0;
            SetOffSurchargeAmountAgainstEducationCess = 0;
            SetOffSurchargeAmountAgainstRawTax = 0;
            // MaxEPSContri is reset to a fixed non-zero value instead of zero, so any calculation
            // that reads it before an employee-specific value is loaded uses 1250, not 0.
            MaxEPSContri = 1250;
            StanderedDeductionAmount = 0;
            Section80DTotalDeducitibleAmount = 0;
            IsRestrictEmployeePFContri_EmployeeWindow = false;
            IsOverridePFSetting = false;
            IsRestrictEmployerPFContri_EmployeeWindow = false;
            //override setting
            IsZeroPension = false;
            IsZeroLWF = false;
            IsZeroPT = false;
            IsPFNo = false;
            IsESINo = false;
            ISGratuity = false;
            IsNewTaxRegime = false;
            IsMetro = 0;
            ESIGroupId = 0;
            ShiftRotationMasterId = 0;
            PFGroupId = 0;
            PTGroupId = 0;
            // Text settings fall back to fixed defaults rather than empty strings, so a comparison
            // against one of these values still takes a definite branch when no employee record
            // has set it.
            Gender = "Male";
            ShiftType = "Single Shift in a Day";
            ModeOfSalaryCalculation = "Monthly";
            // PFPercentage restarts at 12, unlike the other percentage fields above, which reset
            // to 0.
            PFPercentage = 12;
            OverrideCurentMonthRawTax = 0;
            OverrideCurentMonthEducationCess = 0;
            OverrideCurrentMonthSurcharge = 0;
            OverrideTotalTaxDeducted = 0;
            IsOverrideTDS = false;
            FinancialYear = 0;
            SalaryCalculateMonth = 0;
            SalaryCalculateYear = 0;
            // SalaryMonthDateTime becomes DateTime.MinValue, which is 0001-01-01; the
            // SalaryMonthEndDay line below reads this value.
            SalaryMonthDateTime = DateTime.MinValue;
            PTGrossHalfYearly = 0;
            GratuityGross = 0;
            GratuityDeducted = 0;
            EmployeeContribution = 0;
            EmployerContribution = 0;
            // The three contribution-period dates use 1900-01-01 as a low placeholder rather than
            // DateTime.MinValue.
            ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
            CutrentMonthAdditionalEarning = 0;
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

            // All the days-in-month mode flags are cleared together, so after the reset none of
            // the modes is selected until the employee's settings are loaded.
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;
            IsOverrideValue = false;
            SalaryCalendarDaysEditableDaysInMonth = 0;
            DaysInMonth = 0;
            IsArrearApplicable = false;
            IsLeaveEncashmentApplicable = false;
            IsZeroSection10Exemption = false;
            SalaryCalendayDays = 0;
            // Period start and end dates reset to the same 1900-01-01 placeholder, so
            // SalaryCalculateFrom equals SalaryCalculateTo until real dates are assigned.
            PayrollMonthFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
            DailyHours = 0;
            // Leaving-related dates use 3000-01-01 as a far-future placeholder, so any date in a
            // year before 3000 compares earlier than them while they are unset.
            DOR = Convert.ToDateTime("3000-01-01");
            TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
            // A new StringBuilder replaces the old one, dropping any income-tax calculation text
            // appended for the previous employee.
            ITCalculationStringBuilder = new StringBuilder();

            // With SalaryMonthDateTime at DateTime.MinValue, ToString("yyyy-MM") gives "0001-01"
            // and DateTime.DaysInMonth(1, 1) gives 31, so SalaryMonthEndDay becomes "0001-01-31";
            // if this line ran before the reset above, the string would be built from the previous
            // employee's month.
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString();

            // DOJ, DOB and the resignation and hold dates share the far-future placeholder, unlike
            // the period dates above, which use 1900-01-01.
            DOJ = Convert.ToDateTime("3000-01-01");
            DOB = Convert.ToDateTime("3000-01-01");
            ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            FinalSettlementSalaryHoldFrom= Convert.ToDateTime("3000-01-01");
            IsAttendanceLocked = false;
            RoundLength = 0;
            LTAId = 0;
            EmployeeCode = "";
            EmployeeCodeInDevice = "";
            EmployeeName = "";
            PANNo = "";
            CategoryId = 0;
            EmployeeCompanyId = 0;
            // Status restarts as "Working" rather than as an empty string.
            Status = "Working";
            CheckPANForITCalculation = false;
            FromDate = "";
            ToDate = "";
            TotalBonusAmount = 0;
            BonusId = 0;
            IsBonusTaxable = false;
            IsPTApplicableOnBonus = false;
            // BonusPercentage restarts at 1 while IsBonusPercentageApplicable is false; a factor
            // of 1 leaves an amount unchanged wherever it is multiplied in.
            BonusPercentage = 1;
            IsBonusPercentageApplicable = false;
            TotalOTRate = 0;
            TotalOTHours = 0;
            FormulaId = 0;
            Expression = "";
            Grade = "";
            Team = "";
            Designation = "";
            EmployementType = "";
            TotalPresentCount = 0;
            TotalPenaltyCount = 0;
            TotalAbsentCount = 0;
            TotalLOPLeaveCount = 0;
            // The chained assignment sets both TotalOTDays and TotalOTCount to 0 in one statement.
            TotalOTDays = TotalOTCount = 0;
            TotalOT1Count = 0;
            TotalOT2Count = 0;
            TotalOT3Count = 0;
            TaxableFBPAmountAtEnd = 0;
            TaxableFBPEntitlement = 0;
            TaxableFBPProffSubmission = 0;
            // FBPCheckMonth restarts with a fixed, non-empty, comma-delimited value instead of an
            // empty string.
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
            // IsPanAvailable is one of the few flags reset to true, while CheckPANForITCalculation
            // above resets to false.
            IsPanAvailable = true;
            EducationCessAmount = 0;
            CurrentMonthTax = 0;
            CurrentMonthRawTax = 0;
            CurrentMonthEducationCess = 0;
            CurrentMonthSurcharge = 0;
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
            OneTimeTaxableAmountCurrentMonth = 0;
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
            // IsCalculateHRAMonthly also resets to true, unlike most flags in this method.
            IsCalculateHRAMonthly = true;
            PT_AdditionalDeductionId = 0;
            // The hour-minute fields are strings and reset to "0" rather than empty, so parsing
            // them as numbers after the reset yields zero instead of failing.
            HourMins = "0";
            HourMinsOT1 = "0";
            HourMinsOT2 = "0";
            HourMinsOT3 = "0";
            ComplinFreeOverTime = 0;
            OTProductionIncentive = 0;
            // Among the rounding flags, the ESI ones reset to false, while the PF round-up flag
            // and the round-figure flag reset to true.
            IsCalculateESIRoundUp = false;
            IsCalculateESIRoundOff = false;
            IsCalculateEmployerESIRoundOff = false;
            IsCalculatePFRoundUp = true;
            IsRoundFigureAmount_Earned = true;
            FinancialYearBeginMonthCheck = "";
            FinancialYearEndMonthCheck = "";
            // ReturnMessage is cleared last, so no message from the previous employee's run
            // remains.
            ReturnMessage = "";
        }
    }
}
