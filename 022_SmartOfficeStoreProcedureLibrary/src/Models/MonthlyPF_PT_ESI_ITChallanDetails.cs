/*
 * Holds one month's PF, ESI and IT challan deposits, or one company's PT challan, as plain get/set
 * properties with no behaviour. The PT members and the other deposit members are separate sets, so
 * whichever set a caller leaves unfilled stays at 0, null or DateTime.MinValue.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Monthly PF, ESI and IT challan deposits (table MonthlyPF_PT_ESI_ITChallanDetails) and a
    /// company's PT challan for a month (table PRoll_PTChallanCompanyDetails).
    /// </summary>
    public class MonthlyPF_PT_ESI_ITChallanDetails
    {
        public int MonthlyPF_PT_ESI_ITChallanId { get; set; }
        public DateTime PayrollMonth { get; set; }
        public decimal PFAmountDeposited { get; set; }
        public DateTime PFDepositedDate { get; set; }
        public string PFChallanNo { get; set; }
        public string PFDepositedChequeNumber { get; set; }
        public decimal ESIAmountDeposited { get; set; }
        public DateTime ESIDepositedDate { get; set; }
        public string ESIChallanNo { get; set; }
        public string ESIDepositedChequeNumber { get; set; }
        public decimal ITAmountDeposited { get; set; }
        public DateTime ITDepositedDate { get; set; }
        public string ITChallanNo { get; set; }
        public string ITDepositedChequeNumber { get; set; }
        /// <summary>
        /// PTMonth is a separate field from PayrollMonth; nothing here keeps the two equal.
        /// </summary>
        public int PTChallanCompanyId { get; set; }
        public int CompanyId { get; set; }
        public DateTime PTMonth { get; set; }
        public decimal PTAmountDeposited { get; set; }
        public DateTime PTDepositedDate { get; set; }
        public string PTChallanNo { get; set; }
    }
}
