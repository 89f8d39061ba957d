/*
 * Two plain data types with no logic of their own. EmployeeTheoriticalFixedSalaryRateDetails
 * flattens one employee's salary for one month into fifteen numbered earning slots and fifteen
 * numbered deduction slots, with totals and remarks. EmployeeVariablePay records that a variable
 * head belongs to an employee for a pay month, along with whether it was paid. Whatever fills
 * these objects decides their values, and nothing here keeps the slots, names and totals
 * consistent with each other.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row per employee and salary month, with every salary head spread across numbered columns
    /// rather than held in a collection, so the shape of a row is fixed at fifteen earnings and
    /// fifteen deductions.
    /// </summary>
    public class EmployeeTheoriticalFixedSalaryRateDetails
    {

        /// <summary>
        /// Key of this row. It is separate from EmployeeId, which identifies the employee the row
        /// describes.
        /// </summary>
        public int EmployeeFixedSalaryRateDetailsId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        /// <summary>
        /// Display fields copied in alongside the ids. They are not looked up or checked against
        /// CompanyId, DepartmentId or EmployeeId here.
        /// </summary>
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public DateTime DOJ { get; set; }

        /// <summary>
        /// Holds the month as a full DateTime, so the day and time parts are whatever the caller
        /// supplies. Any comparison by month must ignore them.
        /// </summary>
        public DateTime SalaryMonthYear { get; set; }
        /// <summary>
        /// Earning slot n is made up of five properties: SalaryHeadIdn, SalaryHeadNamen,
        /// SalaryHeadIdnAmount, IsSalaryHeadIdnLumpSum and IsSalaryHeadIdnManual. Adding a
        /// sixteenth slot therefore means adding one property to each of these five groups. An
        /// unfilled slot keeps the language defaults: id 0, name null, amount 0m and both flags
        /// false.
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
        public int SalaryHeadId11 { get; set; }
        public int SalaryHeadId12 { get; set; }
        public int SalaryHeadId13 { get; set; }
        public int SalaryHeadId14 { get; set; }
        public int SalaryHeadId15 { get; set; }
        /// <summary>
        /// Display names for earning slots 1 to 15. Name n belongs to SalaryHeadIdn, but only by
        /// matching position; nothing enforces the pairing.
        /// </summary>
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
        public string SalaryHeadName11 { get; set; }
        public string SalaryHeadName12 { get; set; }
        public string SalaryHeadName13 { get; set; }
        public string SalaryHeadName14 { get; set; }
        public string SalaryHeadName15 { get; set; }
        /// <summary>
        /// Amounts put the slot number before the word Amount (SalaryHeadId1Amount), while the id
        /// and name groups put it last. Any code that builds these names as strings must follow
        /// each pattern exactly. The decimal type keeps money values exact in base ten.
        /// </summary>
        public decimal SalaryHeadId1Amount { get; set; }
        public decimal SalaryHeadId2Amount { get; set; }
        public decimal SalaryHeadId3Amount { get; set; }
        public decimal SalaryHeadId4Amount { get; set; }
        public decimal SalaryHeadId5Amount { get; set; }
        public decimal SalaryHeadId6Amount { get; set; }
        public decimal SalaryHeadId7Amount { get; set; }
        public decimal SalaryHeadId8Amount { get; set; }
        public decimal SalaryHeadId9Amount { get; set; }
        public decimal SalaryHeadId10Amount { get; set; }
        public decimal SalaryHeadId11Amount { get; set; }
        public decimal SalaryHeadId12Amount { get; set; }
        public decimal SalaryHeadId13Amount { get; set; }
        public decimal SalaryHeadId14Amount { get; set; }
        public decimal SalaryHeadId15Amount { get; set; }

        /// <summary>
        /// Lump-sum flags for earning slots 1 to 15. They default to false and are stored as given,
        /// with nothing here computing them.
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
        public bool IsSalaryHeadId11LumpSum { get; set; }
        public bool IsSalaryHeadId12LumpSum { get; set; }
        public bool IsSalaryHeadId13LumpSum { get; set; }
        public bool IsSalaryHeadId14LumpSum { get; set; }
        public bool IsSalaryHeadId15LumpSum { get; set; }

        /// <summary>
        /// Manual flags exist only for earning slots. The deduction slots below have no counterpart
        /// to them.
        /// </summary>
        public bool IsSalaryHeadId1Manual { get; set; }
        public bool IsSalaryHeadId2Manual { get; set; }
        public bool IsSalaryHeadId3Manual { get; set; }
        public bool IsSalaryHeadId4Manual { get; set; }
        public bool IsSalaryHeadId5Manual { get; set; }
        public bool IsSalaryHeadId6Manual { get; set; }
        public bool IsSalaryHeadId7Manual { get; set; }
        public bool IsSalaryHeadId8Manual { get; set; }
        public bool IsSalaryHeadId9Manual { get; set; }
        public bool IsSalaryHeadId10Manual { get; set; }
        public bool IsSalaryHeadId11Manual { get; set; }
        public bool IsSalaryHeadId12Manual { get; set; }

        public bool IsSalaryHeadId13Manual { get; set; }

        public bool IsSalaryHeadId14Manual { get; set; }

        public bool IsSalaryHeadId15Manual { get; set; }

        /// <summary>
        /// Deduction slots 1 to 15 mirror the earning layout with an id, a name and an amount,
        /// following the same number-before-Amount pattern. They carry only a lump-sum flag.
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
        public int SalaryHeadDeductionId11 { get; set; }
        public int SalaryHeadDeductionId12 { get; set; }
        public int SalaryHeadDeductionId13 { get; set; }
        public int SalaryHeadDeductionId14 { get; set; }
        public int SalaryHeadDeductionId15 { get; set; }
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
        public string SalaryHeadDeductionName11 { get; set; }
        public string SalaryHeadDeductionName12 { get; set; }
        public string SalaryHeadDeductionName13 { get; set; }
        public string SalaryHeadDeductionName14 { get; set; }
        public string SalaryHeadDeductionName15 { get; set; }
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
        public decimal SalaryHeadDeductionId11Amount { get; set; }
        public decimal SalaryHeadDeductionId12Amount { get; set; }
        public decimal SalaryHeadDeductionId13Amount { get; set; }
        public decimal SalaryHeadDeductionId14Amount { get; set; }
        public decimal SalaryHeadDeductionId15Amount { get; set; }

        /// <summary>
        /// Deduction lump-sum flags are spelled IsSalaryHeadDeductionIdId{n}LumpSum, with Id
        /// written twice. Code that maps them by name has to use this exact spelling.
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
        public bool IsSalaryHeadDeductionIdId11LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId12LumpSum { get; set; }

        public bool IsSalaryHeadDeductionIdId13LumpSum { get; set; }
        public bool IsSalaryHeadDeductionIdId14LumpSum { get; set; }

        public bool IsSalaryHeadDeductionIdId15LumpSum { get; set; }

        /// <summary>
        /// The totals are stored values, not sums computed from the slots. Setting slot amounts
        /// does not update them, so a row can hold totals that differ from its slots.
        /// </summary>
        public decimal EarningTheoriticalTotal { get; set; }
        public decimal DeductionTheoriticalTotal { get; set; }
        public decimal GrosstTotal { get; set; }
        public decimal NetTotal { get; set; }
        public string Remarks { get; set; }


    }

    /// <summary>
    /// One variable-pay assignment: a VariableHeadId for an employee and a PayMonth, with IsPaid
    /// defaulting to false until set.
    /// </summary>
    public class EmployeeVariablePay
    {
        public int EmployeeVariablePayId { get; set; }
        /// <summary>
        /// Holds a string of employee ids next to the single EmployeeId. This type does not define
        /// the string's format or link the two.
        /// </summary>
        public string EmployeeIds { get; set; }
        public int EmployeeId { get; set; }
        public int VariableHeadId { get; set; }
        public bool IsPaid { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public DateTime PayMonth { get; set; }
        public string SalaryHeadName { get; set; }
        public string SalaryStructureName { get; set; }
    }
}
