/*
 * Groups payslips into four lists by kind, each holding EmployeePayslip entries.
 */
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Payout_EmployeePayslip
    {
        /// <summary>
        /// The lists are null until assigned, and which list holds a payslip is not tied to that
        /// payslip's Is flags.
        /// </summary>
        public List<EmployeePayslip> objEmployeePayslip_SalaryPayslip { get; set; }
        public List<EmployeePayslip> objEmployeePayslip_FinalSettlement { get; set; }
        public List<EmployeePayslip> objEmployeePayslip_ExpenseClaim { get; set; }
        public List<EmployeePayslip> objEmployeePayslip_ReimbrusmentPayslip { get; set; }
    }
}
