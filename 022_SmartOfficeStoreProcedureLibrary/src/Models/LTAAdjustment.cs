/*
 * Plain settable data holder with no logic: an employee id, two financial-year integers, a payroll
 * month and two decimal amounts.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class LTAAdjustment
    {
        public int EmployeeId { get; set; }
        public decimal CarryOverAmount { get; set; }
        public int FromFinancialYear { get; set; }
        public int ToFinancialYear { get; set; }
        public DateTime PayrollMonth { get; set; }
        public decimal BalanceAmount { get; set; }
    }
}
