/*
 * Puts the per-employee working state of the payroll recalculation back to a known starting point.
 * It replaces each listed DataTable with a new instance and gives two of them a fixed column
 * layout. It then assigns literal defaults to the scalar amounts, counters, flags, dates and
 * strings that the partial class keeps as fields. No member is read here, so the outcome does not
 * depend on earlier values, and whatever an earlier pass left in these fields is discarded.
 * Because the tables are new objects, code still holding a reference to an old table keeps the old
 * contents.
 */
using System;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        private void ResetAllDataTable()
        {
            // The deduction table is given its full layout up front, so rows added later must
            // supply values convertible to these five column types, and a value that cannot be
            // converted is rejected when assigned. IsShowInTotalDeduction is typed as int, not
            // bool, so it holds numbers such as 0 or 1.
            EmployeeActualDeductionSalaryHeadsDataTable = new DataTable();
            EmployeeActualDeductionSalaryHeadsDataTable.Columns.Add("EmployeeId", typeof(int));
            EmployeeActualDeductionSalaryHeadsDataTable.Columns.Add("SalaryMonthYear", typeof(DateTime));
            EmployeeActualDeductionSalaryHeadsDataTable.Columns.Add("SalaryHeadId", typeof(int));
            EmployeeActualDeductionSalaryHeadsDataTable.Columns.Add("IsShowInTotalDeduction", typeof(int));
            EmployeeActualDeductionSalaryHeadsDataTable.Columns.Add("ActualDeductionAmount", typeof(decimal));
            
            // These tables start with no columns and no rows, so their layout comes from whatever
            // fills them afterwards. Replacing them rather than clearing them means rows from the
            // previous pass cannot appear in the next calculation.
            EmployeeTDSExemptionDataTable = new DataTable();
            EmployeeActualEarningSalaryAsOfDataTable = new DataTable();
            PRoll_EmployeeArrearEarningSalaryAsOfDataTable = new DataTable();
            PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable = new DataTable();
            objPreviousEmploymentDataTable = new DataTable();
            Local_AttendanceLogsDetails = new DataTable();
            Local_NoPayDaysDetails = new DataTable();
            MultiShiftEmployeeAttendanceDetailsDataTable = new DataTable();
            objPRoll_EmployeeActualPresentDaysDataTable = new DataTable();
            objProcessedCalOnPayrollProcess = new DataTable();
            EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = new DataTable();
            EmployeeTheoriticalFixedDeductionRatesDataTable = new DataTable();
            EmployeeActualEarningSalaryHeadsWithAllComponentDataTable = new DataTable();
            EmployeeSalaryStructureHeadsDataTable = new DataTable();

            // This is the instance left in the field when the method returns. SalaryHeadId is kept
            // as text, and SalaryHeadAmount is a long, so a decimal stored in it becomes a whole
            // number. For example, 1234.50 becomes 1234, because the conversion rounds halves to
            // the even neighbour.
            objProcessedCalOnPayrollProcess = new DataTable();
            objProcessedCalOnPayrollProcess.Columns.Add("SalaryHeadId", typeof(string));
            objProcessedCalOnPayrollProcess.Columns.Add("SalaryHeadAmount", typeof(long));

            // Gross bases and the PF, ESI and PT amounts start at zero, so a total built by adding
            // to them begins from nothing for the new pass.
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
            // Structure, group and rate ids reset to zero and are not left pointing at the
            // previous employee's records.
            SalaryStructureId = 0;
            PayDays = 0;
            DBPayDays = 0;
            GrossSalary = 0;
            CTC = 0;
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
            TotalSurchargeDeductedAsOf = 0;
            SetOffSurchargeAmountAgainstTotalTax = 0;
            SetOffSurchargeAmountAgainstEducationCess = 0;
            SetOffSurchargeAmountAgainstRawTax = 0;
            // Unlike the amounts around it, this limit starts at 1250 rather than zero, so a step
            // that reads it before a real value is loaded sees 1250.
            MaxEPSContri = 1250;
            IsRestrictEmployeePFContri_EmployeeWindow = false;
            IsOverridePFSetting = false;
            IsRestrictEmployerPFContri_EmployeeWindow = false;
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
            // Text settings default to fixed literal values, not empty strings, so a comparison
            // against these literals matches until the employee's own settings replace them.
            Gender = "Male";
            ShiftType = "Single Shift in a Day";
            ModeOfSalaryCalculation = "Monthly";

            // The PF percentage defaults to 12; Convert.ToDecimal(12) yields the same decimal as
            // the literal 12m.
            PFPercentage = Convert.ToDecimal(12);
            DailyWage1 = 0;
            DailyWage2 = 0;
            DailyWage3 = 0;
            DailyWage4 = 0;
            DailyWage5 = 0;
            DailyWage6 = 0;

            // Override tax amounts are zeroed and IsOverrideTDS is false, so no override value is
            // carried from an earlier pass.
            OverrideCurentMonthRawTax = 0;
            OverrideCurentMonthEducationCess = 0;
            OverrideCurrentMonthSurcharge = 0;
            OverrideTotalTaxDeducted = 0;
            IsOverrideTDS = false;
            SalaryCalculateMonth = 0;
            SalaryCalculateYear = 0;
            PTGrossHalfYearly = 0;
            GratuityGross = 0;
            GratuityDeducted = 0;
            EmployeeContribution = 0;
            EmployerContribution = 0;
            // 1900-01-01 is an early placeholder for the contribution periods, and any real date
            // compares later than it.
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
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;
            IsOverrideValue = false;
            SalaryCalendarDaysEditableDaysInMonth = 0;

            // Arrear and leave-encashment head ids go to zero and their applicability flags to
            // false until the employee's setup is read.
            ArrearSalaryHeadId = 0;
            LeaveEncashmentSalaryHeadId = 0;
            IsArrearApplicable = false;
            IsLeaveEncashmentApplicable = false;
            IsZeroSection10Exemption = false;
            SalaryCalendayDays = 0;
            SalaryCalculateFrom = Convert.ToDateTime("1900-01-01");
            SalaryCalculateTo = Convert.ToDateTime("1900-01-01");
            DailyHours = 0;
            // Leaving, joining, birth, resignation and hold dates default to 3000-01-01, which is
            // later than any realistic date. Until real values load, a check of whether a calendar
            // date falls before one of these fields finds that it does.
            DOR = Convert.ToDateTime("3000-01-01");
            TentativeLeavingDate = Convert.ToDateTime("3000-01-01");
            // A new builder replaces the old one, so text appended during the previous run does
            // not appear in the next.
            ITCalculationStringBuilder = new System.Text.StringBuilder();
            DOJ = Convert.ToDateTime("3000-01-01");
            DOB = Convert.ToDateTime("3000-01-01");
            ResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
            FinalSettlementSalaryHoldFrom = Convert.ToDateTime("3000-01-01");
            IsAttendanceLocked = false;

            RoundLength = 0;
            LTAId = 0;
            // Identity fields such as code, name and PAN become empty strings rather than null, so
            // string methods called on them do not throw before they are loaded.
            EmployeeCode = "";
            EmployeeCodeInDevice = "";
            EmployeeName = "";
            PANNo = "";
            CategoryId = 0;
            EmployeeCompanyId = 0;
            // Status defaults to "Working" and IsFinalSettlementDone to false, which is the state
            // of an employee with no exit recorded.
            Status = "Working";
            IsFinalSettlementDone = false;
            CheckPANForITCalculation = false;
            TotalBonusAmount = 0;
            BonusId = 0;
            IsBonusTaxable = false;
            IsPTApplicableOnBonus = false;
            // BonusPercentage starts at 1, not 0, so multiplying an amount by it leaves the amount
            // unchanged until a real percentage is set, while IsBonusPercentageApplicable starts
            // false.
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
            // The chained assignment sets both TotalOTDays and TotalOTCount to zero.
            TotalOTCount = TotalOTDays = 0;
            TotalOT1Count = 0;
            TotalOT2Count = 0;
            TotalOT3Count = 0;

            TaxableFBPAmountAtEnd = 0;
            TaxableFBPEntitlement = 0;
            TaxableFBPProffSubmission = 0;
            // FBPCheckMonth is a comma-wrapped string rather than a number, and it is reset to
            // ",3," each time instead of being emptied.
            FBPCheckMonth = ",3,";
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
            // IsPanAvailable starts true, unlike most flags here, so until data says otherwise the
            // employee counts as having a PAN.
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
            // IsCalculateHRAMonthly also defaults to true.
            IsCalculateHRAMonthly = true;
            PT_AdditionalDeductionId = 0;
            // The hour-minute fields are strings reset to "0", so code that parses them finds a
            // number instead of an empty string.
            HourMins = "0";
            HourMinsOT1 = "0";
            HourMinsOT2 = "0";
            HourMinsOT3 = "0";
            ComplinFreeOverTime = 0;
            OTProductionIncentive = 0;
            Section80DTotalDeducitibleAmount = 0;

            // Of the rounding switches, the ESI options start off, while PF round-up and
            // earned-amount rounding start on.
            IsCalculateESIRoundUp = false;
            IsCalculateESIRoundOff = false;
            IsCalculateEmployerESIRoundOff = false;
            IsCalculatePFRoundUp = true;
            IsRoundFigureAmount_Earned = true;

            // Leave, holiday and week-off counts and balances start at zero, as do the
            // worked-duration parts, so attendance totals are rebuilt from scratch for the new
            // pass.
            TotalPayLeaveWeekOffHoliday = 0;
            TotalWeekOffCount = 0;
            TotalPaidHolidaysCount = 0;
            PLCount = 0;
            CLCount = 0;
            SLCount = 0;
            OtherLeaveCount = 0;
            CoffCount = 0;
            RHOCount = 0;
            Duration = "";
            TotalDuration = "";
            PLBalance = 0;
            CLBalance = 0;
            SLBalance = 0;
            OtherLeaveBalance = 0;
            CoffBalance = 0;
            RHOBalance = 0;
            TotalWeekOffPresentCount = 0;
            TotalWeekOffWithoutPresentCount = 0;
            TotalPresentWithoutWOPCount = 0;
            TotalPaidHolidaysWithPresentCount = 0;
            TotalPaidHolidaysWithoutPresentCount = 0;
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;
            IsOverrideValue = false;
            SalaryCalendarDaysEditableDaysInMonth = 0;
            RoundLength = 0;
            SalaryStructure_PayDays_FormulaId = 0;
            SalaryStructure_SalaryCalendarFormulaId = 0;
            TotalDurationWorkedHours = 0;
            DurationWorkedHours = 0;
            TotalDurationWorkedHourPart = 0;
            TotalDurationWorkedMinutePart = 0;
            DurationWorkedHourPart = 0;
            DurationWorkedMinutePart = 0;
            DailyTotalDurationWorkedHourPart = 0;
            DailyTotalDurationWorkedMinutePart = 0;
            DailyDurationWorkedHourPart = 0;
            DailyDurationWorkedMinutePart = 0;
            TotalWeekOffwithoutPaidLeaveCount = 0;
            TotalHolidayWithoutPaidLeaveCount = 0;
            // Day totals such as pay, present, absent, non-pay and penalty days, and the late and
            // early counters, return to zero before attendance is summed again.
            TotalPayDays = 0;
            TotalPresentDays = 0;
            TotalSalaryCalendarDays = 0;
            TotalAbsentDays = 0;
            TotalPaidLeaveTaken = 0;
            TotalLOPLeaveCount = 0;
            TotalLateByMins = 0;
            TotalEarlyByMins = 0;
            TotalLateCount = 0;
            TotalEarlyCount = 0;
            TotalNonPayDays = 0;
            TotalPenaltyDays = 0;

            OverrideCurentMonthRawTax = 0;
            OverrideCurentMonthEducationCess = 0;
            OverrideCurrentMonthSurcharge = 0;
            OverrideTotalTaxDeducted = 0;
            // ReturnMessage is emptied, so a message set during an earlier pass is gone.
            ReturnMessage = "";
            LastMonth = 0;
            LastMonthAmount = 0;
        }
    }
}
