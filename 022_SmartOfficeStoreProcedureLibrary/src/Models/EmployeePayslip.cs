/*
 * Describes one payslip entry for an employee: identity and organisation fields, followed by where
 * the file is and which kind of payslip it is.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeePayslip
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string PANNo { get; set; }
        public string Location { get; set; }
        public string CategorySName { get; set; }
        public string Designation { get; set; }
        public string Status { get; set; }
        public string EmployementType { get; set; }
        public string EMail { get; set; }

        public string DownloadPath { get; set; }
        /// <summary>
        /// PayrollMonth is a string here, not a DateTime.
        /// </summary>
        public string PayrollMonth { get; set; }
        /// <summary>
        /// The four kind flags are independent bools; nothing limits them to a single true value.
        /// </summary>
        public bool IsReimbrusmentPayslip { get; set; }
        public bool IsFinalSettlementPayslip { get; set; }
        public bool IsSalaryPayslip { get; set; }
        public bool IsExpenseClaimPayslip { get; set; }

        public int FinancialYear { get; set; }
        /// <summary>
        /// IsSigned is a string, not a bool, despite its name.
        /// </summary>
        public string IsSigned { get; set; }
    }
}
