/*
 * Lays out one employee's theoretical salary for a month as a single wide row, with up to ten
 * earning heads and up to ten deduction heads, each in a numbered slot, plus totals and remarks.
 * Slot n is the group of properties carrying the number n, so SalaryHeadId3, SalaryHeadName3,
 * SalaryHeadId3Amount and IsSalaryHeadId3LumpSum all describe the same earning head. The slots are
 * fixed properties rather than a list, so reading or filling them means naming each one or
 * building the names as strings. A head beyond the tenth has no slot.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeTheoriticalFixedSalaryRateDetails
    {
        public int EmployeeFixedSalaryRateDetailsId { get; set; }        
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public DateTime DOJ { get; set; }
        public DateTime SalaryMonthYear { get; set; }
        /// <summary>
        /// Unused earning slots keep their defaults: id 0, name null, amount 0 and lump-sum flag
        /// false. An empty slot therefore cannot be told apart from a head with id 0 by these
        /// fields alone.
        /// </summary>
        public int SalaryHeadId1 { get; set; }
        public int SalaryHeadId2 { get; set; }
        public int SalaryHeadId3 { get; set; }
        public int SalaryHeadId4 { get; set; }
        public int SalaryHeadId5 { get; set; }
        public int SalaryHeadId6 { get; set; }
        public int SalaryHeadId7 { get; set; }
        public int SalaryHeadId8 { get; set; }
        public int SalaryHeadId9 { get; set; }
        public int SalaryHeadId10 { get; set; }
        
        public string SalaryHeadName1 { get; set; } 
        public string SalaryHeadName2 { get; set; }
        public string SalaryHeadName3 { get; set; }
        public string SalaryHeadName4 { get; set; }
        public string SalaryHeadName5 { get; set; }
        public string SalaryHeadName6 { get; set; }
        public string SalaryHeadName7 { get; set; }
        public string SalaryHeadName8 { get; set; }
        public string SalaryHeadName9 { get; set; }
        public string SalaryHeadName10 { get; set; }

        public Decimal SalaryHeadId1Amount { get; set; }
        public Decimal SalaryHeadId2Amount { get; set; }
        public Decimal SalaryHeadId3Amount { get; set; }
        public Decimal SalaryHeadId4Amount { get; set; }
        public Decimal SalaryHeadId5Amount { get; set; }
        public Decimal SalaryHeadId6Amount { get; set; }
        public Decimal SalaryHeadId7Amount { get; set; }
        public Decimal SalaryHeadId8Amount { get; set; }
        public Decimal SalaryHeadId9Amount { get; set; }
        public Decimal SalaryHeadId10Amount { get; set; }

        /// <summary>
        /// There is one lump-sum flag per earning slot, matched to its slot by number.
        /// </summary>
        public bool IsSalaryHeadId1LumpSum { get; set; }
        public bool IsSalaryHeadId2LumpSum { get; set; }
        public bool IsSalaryHeadId3LumpSum { get; set; }
        public bool IsSalaryHeadId4LumpSum { get; set; }
        public bool IsSalaryHeadId5LumpSum { get; set; }
        public bool IsSalaryHeadId6LumpSum { get; set; }
        public bool IsSalaryHeadId7LumpSum { get; set; }
        public bool IsSalaryHeadId8LumpSum { get; set; }
        public bool IsSalaryHeadId9LumpSum { get; set; }
        public bool IsSalaryHeadId10LumpSum { get; set; }

        /// <summary>
        /// The deduction slots mirror the earning slots: the same number n ties
        /// SalaryHeadDeductionIdn, SalaryHeadDeductionNamen, SalaryHeadDeductionIdnAmount and the
        /// matching lump-sum flag together.
        /// </summary>
        public int SalaryHeadDeductionId1 { get; set; }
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


        public Decimal SalaryHeadDeductionId1Amount { get; set; }
        public Decimal SalaryHeadDeductionId2Amount { get; set; }
        public Decimal SalaryHeadDeductionId3Amount { get; set; }
        public Decimal SalaryHeadDeductionId4Amount { get; set; }
        public Decimal SalaryHeadDeductionId5Amount { get; set; }
        public Decimal SalaryHeadDeductionId6Amount { get; set; }
        public Decimal SalaryHeadDeductionId7Amount { get; set; }
        public Decimal SalaryHeadDeductionId8Amount { get; set; }
        public Decimal SalaryHeadDeductionId9Amount { get; set; }
        public Decimal SalaryHeadDeductionId10Amount { get; set; }

        /// <summary>
        /// These flags are spelled IsSalaryHeadDeductionIdIdnLumpSum, with Id twice. Code that
        /// finds properties or columns by name must build that exact form, for example
        /// IsSalaryHeadDeductionIdId4LumpSum for slot 4.
        /// </summary>
        public bool IsSalaryHeadDeductionIdId1LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId2LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId3LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId4LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId5LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId6LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId7LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId8LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId9LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId10LumpSum { get; set; }

        /// <summary>
        /// The three totals are stored values, and nothing here adds up the slot amounts. They hold
        /// whatever was assigned, 0 by default, even when the slots have amounts.
        /// </summary>
        public Decimal EarningTheoriticalTotal { get; set; }
        public Decimal DeductionTheoriticalTotal { get; set; }
        public Decimal GrosstTotal { get; set; }
        public string Remarks { get; set; }
    }
}
