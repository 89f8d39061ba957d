/*
 * Records one prepayment against an advance, holding the month, amount, remarks and the
 * IsReduceEMI choice as plain properties with no logic.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAdvancePrePaymentDetails
    {
        public int EmployeeAdvancePaymentDetailId { get; set; }
        public int EmployeeId { get; set; }
        public int AdvanceId { get; set; }
        public int EmployeeAdvanceId { get; set; }
        public DateTime PrepayAmountRecoverMontYear { get; set; }
        public decimal PrepayAmount { get; set; }
        public string PrepayAmountRemarks { get; set; }
        public bool IsReduceEMI { get; set; }
    }
}
