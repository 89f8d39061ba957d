/*
 * Holds one approve-or-decline decision for a list of expense claim ids, with payroll month,
 * payment mode and admin remarks; it checks nothing.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ApproveDeclineExpenseClaimRequest
    {
        /// <summary>
        /// An int here, while EmployeeExpenseClaim uses a bool IsApproved.
        /// </summary>
        public int IsApproved { get; set; }

        public List<int> EmployeeExpenseClaimIds { get; set; }

        public string PayrollMonth { get; set; }

        public string ModeOfPayment { get; set; }

        public string AdminRemarks { get; set; }

        public string PayrollMonthStr { get; set; }
    }
}
