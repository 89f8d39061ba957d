/*
 * Holds one exemption declaration line for an employee and financial year. It carries the
 * exemption's name, category and limits, the declared and actual amounts, a proof flag, landlord
 * details and an optional monthly rent breakdown.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeTDSExemption
    {
        public int EmployeeTDSExemptionId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public int CompanyId { get; set; }
        public int FinancialYear { get; set; }
        public int TDSExemptionId { get; set; }
        public string ExemptionName { get; set; }
        public string ExemptionCategory { get; set; }
        public string OtherIncome1Name { get; set; }
        public string OtherIncome2Name { get; set; }
        public string Description { get; set; }
        public string DescriptionHeader { get; set; }
        /// <summary>
        /// MaxExemptionLimit, SeprateExemptionLimit and ExemptionSubCategoryMaxLimit are stored
        /// limits; no amount is capped against them here.
        /// </summary>
        public decimal MaxExemptionLimit { get; set; }
        public decimal DeclaredAmount { get; set; }
        public decimal ActualAmount { get; set; }
        public decimal SeprateExemptionLimit { get; set; }
        public bool IsProofSubmitted { get; set; }
        public string LanlordName { get; set; }
        public string LanlordAddress { get; set; }
        public string LanlordPANNumber { get; set; }
        public string ExemptionSubCategory { get; set; }
        public decimal ExemptionSubCategoryMaxLimit { get; set; }
        /// <summary>
        /// This is null unless assigned, so code that reads the monthly breakdown must check it
        /// first.
        /// </summary>
        public EmployeeMonthlyRentPaid EmployeeMonthlyRentPaid { get; set; }
    }
}
