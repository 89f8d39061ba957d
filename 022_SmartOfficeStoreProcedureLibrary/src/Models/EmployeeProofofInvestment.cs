/*
 * Describes one employee's declaration against one TDS exemption for a financial year. It holds
 * the category, description and limits of the exemption, the declared and actual amounts, and the
 * proof and approval state, with the employee details copied in.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeProofofInvestment
    {
        public int EmployeeProofofInvestmentId { get; set; }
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
        /// MaxExemptionLimit and SeprateExemptionLimit are two separate limits carried with the
        /// declaration; this class does not apply either to DeclaredAmount or ActualAmount.
        /// </summary>
        public decimal MaxExemptionLimit { get; set; }
        public decimal DeclaredAmount { get; set; }
        public decimal ActualAmount { get; set; }
        public decimal SeprateExemptionLimit { get; set; }        
        public bool IsProofSubmitted { get; set; }
        /// <summary>
        /// Fields ending in 1 pair with the unsuffixed ones, matching EmployeePOIOtherIncome, so
        /// each record carries two sets of proof, status, document count, approval and remarks.
        /// </summary>
        public bool IsProofSubmitted1 { get; set; }
        public string Status { get; set; }
        public string Status1 { get; set; }
        public int NoDocument { get; set; }
        public int NoDocument1 { get; set; }
        public string Approved { get; set; }
        public string Approved1 { get; set; }
        public string Remarks { get; set; }
        public string Remarks1 { get; set; }
    }
}
