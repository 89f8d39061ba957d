/*
 * Carries one employee's salary figures for one month as a flat set of auto-properties with no
 * logic of its own. Identity, company, department and day counts come first. Then come repeated
 * numbered slots for each kind of pay head: earnings, arrears, additional earnings, incentives,
 * deductions, additional deductions, advances and loans. Each slot is spread across an Id, a Name
 * and an Amount property that share the same number. Single-value contribution, tax and audit
 * fields close the class, and nothing here computes, checks or links any of these values.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Every property is a plain get/set with no initializer. A new instance therefore holds 0 for
    /// ints and decimals, false for bools, null for strings and DateTime.MinValue for dates, so an
    /// unfilled slot reads as Id 0, Name null and Amount 0.
    /// </summary>
    public class EmployeeActualFixedSalaryRateDetails
    {
        /// <summary>
        /// Row key; it stays 0 on a new instance, and the class cannot tell a real key of 0 from
        /// one that was never set.
        /// </summary>
        public int EmployeeActualFixedSalaryRateDetailsId { get; set; }
        /// <summary>
        /// The numeric ids and the CompanySName and DepartmentSName strings are set independently,
        /// so changing CompanyId does not update CompanySName; change both together.
        /// </summary>
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        /// <summary>
        /// EmployeeCode and EmployeeName are free strings beside EmployeeId, and the class does not
        /// check that they belong to the same employee.
        /// </summary>
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        /// <summary>
        /// Non-nullable, so a missing value shows up as DateTime.MinValue rather than null; check
        /// for that before formatting or comparing.
        /// </summary>
        public DateTime DOJ { get; set; }
        /// <summary>
        /// Holds a full DateTime, not just a month and year, so two values for the same month
        /// compare equal only when their day and time parts also match.
        /// </summary>
        public DateTime SalaryMonthYear { get; set; }
        /// <summary>
        /// Day counts are decimal, so they can hold fractions such as 0.5. The class does not check
        /// that present days stay within pay days or that any count is non-negative.
        /// </summary>
        public decimal TotalPayDays { get; set; }
        public decimal TotalPresentDays { get; set; }
        public decimal TotalPenaltyDays { get; set; }
        /// <summary>
        /// The three totals are stored, not derived. With EarningTotal 50000 and DeductionTotal
        /// 8000, NetAmount stays at whatever was assigned (0 if never set) rather than becoming
        /// 42000, and changing a slot amount changes no total.
        /// </summary>
        public decimal EarningTotal { get; set; }
        public decimal DeductionTotal { get; set; }
        public decimal NetAmount { get; set; }

        //Earnings
        public int SalaryHeadEarningId1 { get; set; }
        /// <summary>
        /// Earning slots run 1 to 30, and slot N is read from SalaryHeadEarningIdN,
        /// SalaryHeadEarningNameN and SalaryHeadEarningIdNAmount. Adding a slot means adding all
        /// three properties with the same number.
        /// </summary>
        public int SalaryHeadEarningId2 { get; set; }
        public int SalaryHeadEarningId3 { get; set; }
        public int SalaryHeadEarningId4 { get; set; }
        public int SalaryHeadEarningId5 { get; set; }
        public int SalaryHeadEarningId6 { get; set; }
        public int SalaryHeadEarningId7 { get; set; }
        public int SalaryHeadEarningId8 { get; set; }
        public int SalaryHeadEarningId9 { get; set; }
        public int SalaryHeadEarningId10 { get; set; }
        public int SalaryHeadEarningId11 { get; set; }
        public int SalaryHeadEarningId12 { get; set; }
        public int SalaryHeadEarningId13 { get; set; }
        public int SalaryHeadEarningId14 { get; set; }
        public int SalaryHeadEarningId15 { get; set; }
        public int SalaryHeadEarningId16 { get; set; }
        public int SalaryHeadEarningId17 { get; set; }
        public int SalaryHeadEarningId18 { get; set; }
        public int SalaryHeadEarningId19 { get; set; }
        public int SalaryHeadEarningId20 { get; set; }
        public int SalaryHeadEarningId21 { get; set; }
        public int SalaryHeadEarningId22 { get; set; }
        public int SalaryHeadEarningId23 { get; set; }
        public int SalaryHeadEarningId24 { get; set; }
        public int SalaryHeadEarningId25 { get; set; }
        public int SalaryHeadEarningId26 { get; set; }
        public int SalaryHeadEarningId27 { get; set; }
        public int SalaryHeadEarningId28 { get; set; }
        public int SalaryHeadEarningId29 { get; set; }
        public int SalaryHeadEarningId30 { get; set; }

        /// <summary>
        /// Names of unfilled slots stay null, so string operations on them need a null check first.
        /// </summary>
        public string SalaryHeadEarningName1 { get; set; }
        public string SalaryHeadEarningName2 { get; set; }
        public string SalaryHeadEarningName3 { get; set; }
        public string SalaryHeadEarningName4 { get; set; }
        public string SalaryHeadEarningName5 { get; set; }
        public string SalaryHeadEarningName6 { get; set; }
        public string SalaryHeadEarningName7 { get; set; }
        public string SalaryHeadEarningName8 { get; set; }
        public string SalaryHeadEarningName9 { get; set; }
        public string SalaryHeadEarningName10 { get; set; }

        public string SalaryHeadEarningName11 { get; set; }
        public string SalaryHeadEarningName12 { get; set; }
        public string SalaryHeadEarningName13 { get; set; }
        public string SalaryHeadEarningName14 { get; set; }
        public string SalaryHeadEarningName15 { get; set; }
        public string SalaryHeadEarningName16 { get; set; }
        public string SalaryHeadEarningName17 { get; set; }
        public string SalaryHeadEarningName18 { get; set; }
        public string SalaryHeadEarningName19 { get; set; }
        public string SalaryHeadEarningName20 { get; set; }

        public string SalaryHeadEarningName21 { get; set; }
        public string SalaryHeadEarningName22 { get; set; }
        public string SalaryHeadEarningName23 { get; set; }
        public string SalaryHeadEarningName24 { get; set; }
        public string SalaryHeadEarningName25 { get; set; }
        public string SalaryHeadEarningName26 { get; set; }
        public string SalaryHeadEarningName27 { get; set; }
        public string SalaryHeadEarningName28 { get; set; }
        public string SalaryHeadEarningName29 { get; set; }
        public string SalaryHeadEarningName30 { get; set; }

        /// <summary>
        /// Unfilled amounts stay 0, so summing all 30 amounts gives the same result as summing only
        /// the filled slots.
        /// </summary>
        public decimal SalaryHeadEarningId1Amount { get; set; }
        public decimal SalaryHeadEarningId2Amount { get; set; }
        public decimal SalaryHeadEarningId3Amount { get; set; }
        public decimal SalaryHeadEarningId4Amount { get; set; }
        public decimal SalaryHeadEarningId5Amount { get; set; }
        public decimal SalaryHeadEarningId6Amount { get; set; }
        public decimal SalaryHeadEarningId7Amount { get; set; }
        public decimal SalaryHeadEarningId8Amount { get; set; }
        public decimal SalaryHeadEarningId9Amount { get; set; }
        public decimal SalaryHeadEarningId10Amount { get; set; }

        public decimal SalaryHeadEarningId11Amount { get; set; }
        public decimal SalaryHeadEarningId12Amount { get; set; }
        public decimal SalaryHeadEarningId13Amount { get; set; }
        public decimal SalaryHeadEarningId14Amount { get; set; }
        public decimal SalaryHeadEarningId15Amount { get; set; }
        public decimal SalaryHeadEarningId16Amount { get; set; }
        public decimal SalaryHeadEarningId17Amount { get; set; }
        public decimal SalaryHeadEarningId18Amount { get; set; }
        public decimal SalaryHeadEarningId19Amount { get; set; }
        public decimal SalaryHeadEarningId20Amount { get; set; }

        /// <summary>
        /// Amounts are decimal, so base-ten fractions such as 0.1 stay exact when slots are added
        /// together.
        /// </summary>
        public decimal SalaryHeadEarningId21Amount { get; set; }
        public decimal SalaryHeadEarningId22Amount { get; set; }
        public decimal SalaryHeadEarningId23Amount { get; set; }
        public decimal SalaryHeadEarningId24Amount { get; set; }
        public decimal SalaryHeadEarningId25Amount { get; set; }
        public decimal SalaryHeadEarningId26Amount { get; set; }
        public decimal SalaryHeadEarningId27Amount { get; set; }
        public decimal SalaryHeadEarningId28Amount { get; set; }
        public decimal SalaryHeadEarningId29Amount { get; set; }
        public decimal SalaryHeadEarningId30Amount { get; set; }

        //ArrearEarnings
        public int ArrearSalaryHeadEarningId1 { get; set; }
        /// <summary>
        /// Arrear earnings have their own ten slots, numbered independently of the 30 regular
        /// earning slots. Arrear slot 3 and earning slot 3 are unrelated properties.
        /// </summary>
        public int ArrearSalaryHeadEarningId2 { get; set; }
        public int ArrearSalaryHeadEarningId3 { get; set; }
        public int ArrearSalaryHeadEarningId4 { get; set; }
        public int ArrearSalaryHeadEarningId5 { get; set; }
        public int ArrearSalaryHeadEarningId6 { get; set; }
        public int ArrearSalaryHeadEarningId7 { get; set; }
        public int ArrearSalaryHeadEarningId8 { get; set; }
        public int ArrearSalaryHeadEarningId9 { get; set; }
        public int ArrearSalaryHeadEarningId10 { get; set; }


        public string ArrearSalaryHeadEarningName1 { get; set; }
        public string ArrearSalaryHeadEarningName2 { get; set; }
        public string ArrearSalaryHeadEarningName3 { get; set; }
        public string ArrearSalaryHeadEarningName4 { get; set; }
        public string ArrearSalaryHeadEarningName5 { get; set; }
        public string ArrearSalaryHeadEarningName6 { get; set; }
        public string ArrearSalaryHeadEarningName7 { get; set; }
        public string ArrearSalaryHeadEarningName8 { get; set; }
        public string ArrearSalaryHeadEarningName9 { get; set; }
        public string ArrearSalaryHeadEarningName10 { get; set; }

        /// <summary>
        /// As far as this class goes, arrear amounts are separate from EarningTotal; nothing here
        /// adds them in.
        /// </summary>
        public decimal ArrearSalaryHeadEarningId1Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId2Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId3Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId4Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId5Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId6Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId7Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId8Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId9Amount { get; set; }
        public decimal ArrearSalaryHeadEarningId10Amount { get; set; }

        //Earnings
        public bool IsSalaryHeadEarningId1LumpSum { get; set; }
        /// <summary>
        /// Lump-sum flags exist for earning slots 1 to 10 only. Slots 11 to 30 have no flag
        /// property, and an unset flag reads false.
        /// </summary>
        public bool IsSalaryHeadEarningId2LumpSum { get; set; }
        public bool IsSalaryHeadEarningId3LumpSum { get; set; }
        public bool IsSalaryHeadEarningId4LumpSum { get; set; }
        public bool IsSalaryHeadEarningId5LumpSum { get; set; }
        public bool IsSalaryHeadEarningId6LumpSum { get; set; }
        public bool IsSalaryHeadEarningId7LumpSum { get; set; }
        public bool IsSalaryHeadEarningId8LumpSum { get; set; }
        public bool IsSalaryHeadEarningId9LumpSum { get; set; }
        public bool IsSalaryHeadEarningId10LumpSum { get; set; }

        //AdditionalEarnings
        public int SalaryHeadAdditionalEarningId1 { get; set; }
        /// <summary>
        /// Additional earnings have ten slots. Slots 1 to 5 are declared grouped by kind here and
        /// slots 6 to 10 as triplets further down, with the same shape per slot either way.
        /// </summary>
        public int SalaryHeadAdditionalEarningId2 { get; set; }
        public int SalaryHeadAdditionalEarningId3 { get; set; }
        public int SalaryHeadAdditionalEarningId4 { get; set; }
        public int SalaryHeadAdditionalEarningId5 { get; set; }

        public string SalaryHeadAdditionalEarningName1 { get; set; }
        public string SalaryHeadAdditionalEarningName2 { get; set; }
        public string SalaryHeadAdditionalEarningName3 { get; set; }
        public string SalaryHeadAdditionalEarningName4 { get; set; }
        public string SalaryHeadAdditionalEarningName5 { get; set; }

        public decimal SalaryHeadAdditionalEarningId1Amount { get; set; }
        public decimal SalaryHeadAdditionalEarningId2Amount { get; set; }
        public decimal SalaryHeadAdditionalEarningId3Amount { get; set; }
        public decimal SalaryHeadAdditionalEarningId4Amount { get; set; }
        public decimal SalaryHeadAdditionalEarningId5Amount { get; set; }

        /// <summary>
        /// Triplet layout for additional earning slots 6 to 10, continuing the numbering from slot
        /// 5.
        /// </summary>
        public int SalaryHeadAdditionalEarningId6 { get; set; }
        public string SalaryHeadAdditionalEarningName6 { get; set; }
        public decimal SalaryHeadAdditionalEarningId6Amount { get; set; }
        public int SalaryHeadAdditionalEarningId7 { get; set; }
        public string SalaryHeadAdditionalEarningName7 { get; set; }
        public decimal SalaryHeadAdditionalEarningId7Amount { get; set; }
        public int SalaryHeadAdditionalEarningId8 { get; set; }
        public string SalaryHeadAdditionalEarningName8 { get; set; }
        public decimal SalaryHeadAdditionalEarningId8Amount { get; set; }
        public int SalaryHeadAdditionalEarningId9 { get; set; }
        public string SalaryHeadAdditionalEarningName9 { get; set; }
        public decimal SalaryHeadAdditionalEarningId9Amount { get; set; }
        public int SalaryHeadAdditionalEarningId10 { get; set; }
        public string SalaryHeadAdditionalEarningName10 { get; set; }
        public decimal SalaryHeadAdditionalEarningId10Amount { get; set; }

        //Incentive
        public int SalaryHeadIncentiveId1 { get; set; }
        /// <summary>
        /// Incentives use five slots with the same Id, Name and Amount pattern.
        /// </summary>
        public int SalaryHeadIncentiveId2 { get; set; }
        public int SalaryHeadIncentiveId3 { get; set; }
        public int SalaryHeadIncentiveId4 { get; set; }
        public int SalaryHeadIncentiveId5 { get; set; }

        public string SalaryHeadIncentiveName1 { get; set; }
        public string SalaryHeadIncentiveName2 { get; set; }
        public string SalaryHeadIncentiveName3 { get; set; }
        public string SalaryHeadIncentiveName4 { get; set; }
        public string SalaryHeadIncentiveName5 { get; set; }

        public decimal SalaryHeadIncentiveId1Amount { get; set; }
        public decimal SalaryHeadIncentiveId2Amount { get; set; }
        public decimal SalaryHeadIncentiveId3Amount { get; set; }
        public decimal SalaryHeadIncentiveId4Amount { get; set; }
        public decimal SalaryHeadIncentiveId5Amount { get; set; }

        //Deductions
        public int SalaryHeadDeductionId1 { get; set; }
        /// <summary>
        /// Deduction slots run 1 to 10, each spread over Id, Name and Amount properties with the
        /// same number, as with earnings.
        /// </summary>
        public int SalaryHeadDeductionId2 { get; set; }
        public int SalaryHeadDeductionId3 { get; set; }
        public int SalaryHeadDeductionId4 { get; set; }
        public int SalaryHeadDeductionId5 { get; set; }
        public int SalaryHeadDeductionId6 { get; set; }
        public int SalaryHeadDeductionId7 { get; set; }
        public int SalaryHeadDeductionId8 { get; set; }
        public int SalaryHeadDeductionId9 { get; set; }
        public int SalaryHeadDeductionId10 { get; set; }

        public string SalaryHeadDeductionName1 { get; set; }
        public string SalaryHeadDeductionName2 { get; set; }
        public string SalaryHeadDeductionName3 { get; set; }
        public string SalaryHeadDeductionName4 { get; set; }
        public string SalaryHeadDeductionName5 { get; set; }
        public string SalaryHeadDeductionName6 { get; set; }
        public string SalaryHeadDeductionName7 { get; set; }
        public string SalaryHeadDeductionName8 { get; set; }
        public string SalaryHeadDeductionName9 { get; set; }
        public string SalaryHeadDeductionName10 { get; set; }


        public decimal SalaryHeadDeductionId1Amount { get; set; }
        public decimal SalaryHeadDeductionId2Amount { get; set; }
        public decimal SalaryHeadDeductionId3Amount { get; set; }
        public decimal SalaryHeadDeductionId4Amount { get; set; }
        public decimal SalaryHeadDeductionId5Amount { get; set; }
        public decimal SalaryHeadDeductionId6Amount { get; set; }
        public decimal SalaryHeadDeductionId7Amount { get; set; }
        public decimal SalaryHeadDeductionId8Amount { get; set; }
        public decimal SalaryHeadDeductionId9Amount { get; set; }
        public decimal SalaryHeadDeductionId10Amount { get; set; }

        //Deductions
        public bool IsSalaryHeadDeductionIdId1LumpSum { get; set; }
        /// <summary>
        /// Deduction lump-sum flags pair with deduction slots 1 to 10 by number. Their names read
        /// IsSalaryHeadDeductionIdIdNLumpSum, and any code referring to them must use that exact
        /// spelling.
        /// </summary>
        public bool IsSalaryHeadDeductionIdId2LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId3LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId4LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId5LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId6LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId7LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId8LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId9LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId10LumpSum { get; set; }

        //AdditionalDeductions
        public string SalaryHeadAdditionalDeductionName1 { get; set; }
        /// <summary>
        /// Additional deductions run 1 to 12 and carry only a Name and an Amount, with no Id
        /// property, so a slot is known only by its number and name.
        /// </summary>
        public string SalaryHeadAdditionalDeductionName2 { get; set; }
        public string SalaryHeadAdditionalDeductionName3 { get; set; }
        public string SalaryHeadAdditionalDeductionName4 { get; set; }
        public string SalaryHeadAdditionalDeductionName5 { get; set; }


        public decimal SalaryHeadAdditionalDeductionId1Amount { get; set; }
        public decimal SalaryHeadAdditionalDeductionId2Amount { get; set; }
        public decimal SalaryHeadAdditionalDeductionId3Amount { get; set; }
        public decimal SalaryHeadAdditionalDeductionId4Amount { get; set; }
        public decimal SalaryHeadAdditionalDeductionId5Amount { get; set; }


        /// <summary>
        /// Slots 6 to 12 are declared as Name and Amount pairs, continuing the numbering from slot
        /// 5.
        /// </summary>
        public string SalaryHeadAdditionalDeductionName6 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId6Amount { get; set; }
        public string SalaryHeadAdditionalDeductionName7 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId7Amount { get; set; }
        public string SalaryHeadAdditionalDeductionName8 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId8Amount { get; set; }
        public string SalaryHeadAdditionalDeductionName9 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId9Amount { get; set; }
        public string SalaryHeadAdditionalDeductionName10 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId10Amount { get; set; }
        public string SalaryHeadAdditionalDeductionName11 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId11Amount { get; set; }
        public string SalaryHeadAdditionalDeductionName12 { get; set; }
        public decimal SalaryHeadAdditionalDeductionId12Amount { get; set; }

        //Advances
        public int SalaryHeadAdvanceId1 { get; set; }
        /// <summary>
        /// Advances use five Id, Name and Amount slots.
        /// </summary>
        public int SalaryHeadAdvanceId2 { get; set; }
        public int SalaryHeadAdvanceId3 { get; set; }
        public int SalaryHeadAdvanceId4 { get; set; }
        public int SalaryHeadAdvanceId5 { get; set; }

        public string SalaryHeadAdvanceName1 { get; set; }
        public string SalaryHeadAdvanceName2 { get; set; }
        public string SalaryHeadAdvanceName3 { get; set; }
        public string SalaryHeadAdvanceName4 { get; set; }
        public string SalaryHeadAdvanceName5 { get; set; }

        public decimal SalaryHeadAdvanceId1Amount { get; set; }
        public decimal SalaryHeadAdvanceId2Amount { get; set; }
        public decimal SalaryHeadAdvanceId3Amount { get; set; }
        public decimal SalaryHeadAdvanceId4Amount { get; set; }
        public decimal SalaryHeadAdvanceId5Amount { get; set; }

        //Loans
        public int SalaryHeadLoanId1 { get; set; }
        /// <summary>
        /// Loan slots are numbered independently of advance slots, so loan slot 1 and advance slot
        /// 1 are unrelated properties.
        /// </summary>
        public int SalaryHeadLoanId2 { get; set; }
        public int SalaryHeadLoanId3 { get; set; }
        public int SalaryHeadLoanId4 { get; set; }
        public int SalaryHeadLoanId5 { get; set; }

        public string SalaryHeadLoanName1 { get; set; }
        public string SalaryHeadLoanName2 { get; set; }
        public string SalaryHeadLoanName3 { get; set; }
        public string SalaryHeadLoanName4 { get; set; }
        public string SalaryHeadLoanName5 { get; set; }

        public decimal SalaryHeadLoanId1Amount { get; set; }
        public decimal SalaryHeadLoanId2Amount { get; set; }
        public decimal SalaryHeadLoanId3Amount { get; set; }
        public decimal SalaryHeadLoanId4Amount { get; set; }
        public decimal SalaryHeadLoanId5Amount { get; set; }
        /// <summary>
        /// From here on each contribution amount is a single value rather than a slot. None of them
        /// feeds DeductionTotal or NetAmount inside this class.
        /// </summary>
        public decimal PF_EmployeeVolPFAmount { get; set; }
        /// <summary>
        /// PF_EmployeePFAmount and PF_EmployeerPFAmount further down differ by one letter and are
        /// distinct properties, so take care to pick the right one.
        /// </summary>
        public decimal PF_EmployeePFAmount { get; set; }
        /// <summary>
        /// The Supp amounts are held apart from the base PF and ESI amounts, and setting one leaves
        /// the others unchanged.
        /// </summary>
        public decimal PF_SuppEmployeePFAmount { get; set; }
        public decimal PF_SuppEmployerPFAmount { get; set; }
        public decimal ESI_SuppEmployeeESIAmount { get; set; }
        public decimal ESI_SuppEmployerESIAmount { get; set; }
        /// <summary>
        /// The LWF employee and employer parts are two separate values, and neither is derived from
        /// the other.
        /// </summary>
        public decimal LWFEmployeeContri { get; set; }
        public decimal LWFEmployerContri { get; set; }
        /// <summary>
        /// Stored as given; the class does not compute it from any other field.
        /// </summary>
        public decimal EPF_EPS_DiffContri { get; set; }
        public decimal PF_EmployeerPFAmount { get; set; }
        /// <summary>
        /// EmployeeESIAmount and EmployerESIAmount are separate from the ESI_Supp amounts above,
        /// and the class keeps no relation between them.
        /// </summary>
        public decimal EmployeeESIAmount { get; set; }
        public decimal EmployerESIAmount { get; set; }
        public decimal PTAmount { get; set; }
        /// <summary>
        /// Like DOJ, this reads DateTime.MinValue when never set.
        /// </summary>
        public DateTime LastPayrollProcessDate { get; set; }

        /// <summary>
        /// These deducted totals are independent of the PF and ESI amounts above: assigning
        /// PF_EmployeePFAmount does not change TotalPFDeducted.
        /// </summary>
        public decimal TotalTaxDeducted { get; set; }
        /// <summary>
        /// OneTimeTaxDeducted is a separate value that the class neither adds to nor subtracts from
        /// TotalTaxDeducted.
        /// </summary>
        public decimal OneTimeTaxDeducted { get; set; }
        public decimal TotalPFDeducted { get; set; }
        public decimal TotalESIDeducted { get; set; }
        public decimal GratuityDeducted { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Defaults to false, and the class itself never reads it.
        /// </summary>
        public bool IsOverrideValue { get; set; }
    }
}
