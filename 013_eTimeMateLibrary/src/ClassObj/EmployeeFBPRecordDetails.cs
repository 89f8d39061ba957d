/*
 * Holds one submitted FBP proof amount for an employee and salary head, whether it is approved,
 * the month it is paid in and which payslips it appears on.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeFBPRecordDetails
    {
        public int SalaryHeadId { get; set; }
        public int EmployeeId { get; set; }
        public decimal SubmittedProffAmount { get; set; }
        public bool IsApproved { get; set; }
        public DateTime PaidInMonth { get; set; }
        public string SalaryHeadName { get; set; }

        public bool IsPayInReimbrusmentPayslip { get; set; }
        public bool IsPayInSalaryPayslip { get; set; }
    }
  
}
