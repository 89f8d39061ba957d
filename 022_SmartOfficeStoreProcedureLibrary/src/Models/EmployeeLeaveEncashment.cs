/*
 * Carries one leave encashment entry for an employee: leave type, leave count, amounts, payment
 * details and months. It extends GratuityLeaveMaxAmountDetails, so that class's members come along
 * too. Several dates appear both as DateTime and as string, and no member keeps the pair in step.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeLeaveEncashment : GratuityLeaveMaxAmountDetails
    {
        public int EmployeeLeaveEncashmentId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public int LeaveTypeId { get; set; }
        public int FormulaId { get; set; }
        public string LeaveTypeSName { get; set; }
        public string LeaveTypeCode { get; set; }
        public decimal NoOfEncashLeave { get; set; }
        public string PaymentMode { get; set; }
        /// <summary>
        /// DateOfPaymentStr and DateOfPayment are set independently, and an unset DateTime reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public string DateOfPaymentStr { get; set; }
        public System.DateTime DOJ { get; set; }
        public System.DateTime DOR { get; set; }
        public System.DateTime DateOfPayment { get; set; }
        public string ChequeDDNo { get; set; }
        public decimal MaxAmount { get; set; }
        public decimal MaxLeaveToEncash { get; set; }
        /// <summary>
        /// EncashmentAmount, ExemptedAmount and TaxableAmount are stored as given; the class does
        /// not split one into the others.
        /// </summary>
        public decimal EncashmentAmount { get; set; }
        public decimal ExemptedAmount { get; set; }
        public decimal TaxableAmount { get; set; }
        public System.DateTime ChequeDDDate { get; set; }
        public string ChequeDDDateStr { get; set; }
        public System.DateTime PayMonth { get; set; }
        public System.DateTime ReferMonth { get; set; }
        /// <summary>
        /// PayMonth and ReferMonth use the same string-and-DateTime pairing, with the same lack of
        /// syncing.
        /// </summary>
        public string PayMonthStr { get; set; }
        public string ReferMonthStr { get; set; }
        public int LeaveYear { get; set; }
        public int EmpLeaveEncashRequestId { get; set; }
        public decimal LeaveEncash { get; set; }
        public string ApplicationStatus { get; set; }
    }
}
