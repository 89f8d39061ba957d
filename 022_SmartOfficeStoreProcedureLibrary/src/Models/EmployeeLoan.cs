/*
 * Describes one loan given to an employee: issue date, amount, interest, recovery start and
 * instalment count. It also carries display fields such as code, name and photo version.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeLoan
    {
        public int EmployeeLoanId { get; set; }
        /// <summary>
        /// EmployeeIds is a string held beside the single EmployeeId; the class neither parses it
        /// nor ties the two together.
        /// </summary>
        public string EmployeeIds { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int LoanId { get; set; }
        public int FinancialInstitutionId { get; set; }
        public string LoanAccountNo { get; set; }
        public DateTime LoanIssueDate { get; set; }
        public decimal LoanAmount { get; set; }
        public decimal InterestRate { get; set; }
        public decimal InterestAmount { get; set; }
        public DateTime RecoverFrom { get; set; }
        public bool IsRecoverable { get; set; }
        public decimal LumpSumAmount { get; set; }
        /// <summary>
        /// InterestAmount, LumpSumAmount and NoOfInstallement are independent values, and no
        /// instalment size is derived here.
        /// </summary>
        public int NoOfInstallement { get; set; }
        public string Remarks { get; set; }
        public string EmployeeCode { get; set; }
        public string LoanName { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
    }
}
