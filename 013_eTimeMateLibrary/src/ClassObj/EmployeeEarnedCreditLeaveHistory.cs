/*
 * Records one earned-leave credit for an employee: when, for which cycle and for which year it was
 * credited, the present days counted, the credit per present day, the day limits and cap, and who
 * updated it.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeEarnedCreditLeaveHistory
    {
        public int CreditEarnedLeaveHistoryId { get; set; }
        /// <summary>
        /// CreditedDate is a string while UpdatedOn and PayrollToMonth are DateTime values, so the
        /// two kinds need different handling when compared.
        /// </summary>
        public string CreditedDate { get; set; }
        public string CreditedCycle { get; set; }
        public string LeaveManualYear { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
        public string LeaveTypeName { get; set; }
        public Int32 LeaveAllotYear { get; set; }
        public int EmployeeId { get; set; }
        public int TotalPresentDays { get; set; }
        public double LeaveCreditPerPresentDay { get; set; }
        public string Remarks { get; set; }
        public DateTime UpdatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public double MinPresentDay { get; set; }
        public double MaxPresentDay { get; set; }
        public DateTime PayrollToMonth { get; set; }
        public double MaxLeaveToBeCredited { get; set; }
    }
}
