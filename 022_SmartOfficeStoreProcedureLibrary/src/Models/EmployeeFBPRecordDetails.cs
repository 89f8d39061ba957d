/*
 * Holds a submitted proof amount for one employee and salary head, its approval, the month paid
 * in, and two independent payslip flags that may both be set.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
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
