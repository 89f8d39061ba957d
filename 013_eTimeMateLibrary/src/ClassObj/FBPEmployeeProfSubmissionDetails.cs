/*
 * Describes one FBP proof submission by an employee for a salary head: the amount submitted, the
 * attached file name, invoice details, approval state, the month it is paid in, and who last
 * changed it and when.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class FBPEmployeeProfSubmissionDetails
    {
        public int FBPEmployeeProfSubmissionId { get; set; }
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public decimal SubmittedProffAmount { get; set; }
        public string AttchedFileName { get; set; }
        public string EmployeeCode { get; set; }
        public string SalaryHeadName { get; set; }
        public string EmployeeName { get; set; }
        public bool IsApproved { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LastModifiedBy { get; set; }
        public string Remarks { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime PaidInMonth { get; set; }
    }
}
