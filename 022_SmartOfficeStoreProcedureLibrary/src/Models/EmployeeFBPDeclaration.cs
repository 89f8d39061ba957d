/*
 * Holds one employee's FBP declaration for a salary head: the annual entitlement, monthly
 * allocation, declared amount and proof submitted, with the date it takes effect. It stores values
 * only; no relation between the amounts is computed or enforced here.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeFBPDeclaration
    {
        public int EmployeeFBPDeclarationId { get; set; }
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public DateTime JoiningDate { get; set; }
        public decimal AnnualEntitlement { get; set; }
        public decimal MonthlyAllocation { get; set; }
        public decimal AnnualDeclared { get; set; }
        public decimal FBPDeclaredAmount { get; set; }
        public decimal ProofSubmittedAmount { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public DateTime LatsUpdatedOn { get; set; }
        public string Remarks { get; set; }
    }
}
