/*
 * Holds an employee's PF totals with a month-wise breakdown: the employee and employer PF, the
 * employer pension fund and the PF saving.
 */
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeePFEarning
    {

        public decimal TotalEmployeePFAmount { get; set; }
        public decimal TotalEmployerPFAmount { get; set; }
        public decimal TotalEmployerPensionFundAmount { get; set; }
        public decimal TotalPFSaving { get; set; }

        public List<EmployeePFEarningMonthWise> objEmployeePFEarningMonthWise { get; set; }
    }

    /// <summary>
    /// Holds one month's PF amounts under a SalaryMonthYear label; nothing here ties the parent
    /// totals to these rows.
    /// </summary>
    public class EmployeePFEarningMonthWise {
        public string SalaryMonthYear { get; set; }
        public decimal EmployeePFAmount { get; set; }
        public decimal EmployerPFAmount { get; set; }
        public decimal EmployerPensionFundAmount { get; set; }
        public decimal PFSaving { get; set; }

        
    }

}
