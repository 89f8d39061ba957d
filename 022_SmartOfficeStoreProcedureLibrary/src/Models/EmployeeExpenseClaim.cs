/*
 * Holds one expense claim and everything shown or edited with it: the employee, payroll month,
 * invoice, approval and payment state, amounts at each stage, uploaded files, trip details and
 * many category-specific descriptive fields. It has no behavior, and every value is whatever the
 * caller or data source sets. Many category fields are plain strings, including dates and times
 * such as CheckInDate, so no parsing or checking happens here. DateTime fields read as
 * DateTime.MinValue when unset.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeExpenseClaim
    {
        public int EmployeeExpenseClaimId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string PayrollMonthStr { get; set; }
        public string CompanySName { get; set; }
        /// <summary>
        /// Kept alongside PayrollMonthStr and FormattedPayrollMonth; nothing here keeps the three
        /// in step.
        /// </summary>
        public DateTime PayrollMonth { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime InvoiceDate { get; set; }
        /// <summary>
        /// A bool here, while ApproveDeclineExpenseClaimRequest uses an int IsApproved.
        /// </summary>
        public bool IsApproved { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime ApprovedOn { get; set; }
        public string EmployeeRemarks { get; set; }
        public string ManagerRemarks { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Files posted through an ASP.NET form, typed from System.Web; the collection is null
        /// unless a caller sets it.
        /// </summary>
        public IEnumerable<HttpPostedFileBase> uploadfiles { get; set; }
        public string ModeOfPayment { get; set; }
        public int ExpenseSubCategoryId { get; set; }
        public int ExpenseCategoryId { get; set; }
        /// <summary>
        /// Amount, EmployeeAmount and ManagerAmount are ints, so they hold whole units only, unlike
        /// the decimal EstimatePrice.
        /// </summary>
        public int Amount { get; set; }
        public int EmployeeAmount { get; set; }
        public int ManagerAmount { get; set; }
        /// <summary>
        /// Invoice content as a Base64 string, paired with FileExtension; neither is checked or
        /// decoded here.
        /// </summary>
        public string InvoiceImageBase64 { get; set; }
        public string FileExtension { get; set; }
        public string FormattedPayrollMonth { get; set; }
        public string ExpenseSubCategory { get; set; }
        public string Employee { get; set; }
        public bool RecordStatus { get; set; }
        public string ExpenseName { get; set; }
        /// <summary>
        /// An Int32 rather than a bool, so it can carry values other than 0 and 1; this class does
        /// not define them.
        /// </summary>
        public Int32 IsPaid { get; set; }
        public int EmployeeTravelRequestID { get; set; }
        public string TripName { get; set; }
        public DateTime TripFromDate { get; set; }
        public DateTime TripToDate { get; set; }
        public DateTime SubmissionDate { get; set; }
        public DateTime ApprovedDate { get; set; }
        public DateTime AdminModifiedDate { get; set; }
        public string AdminRemarks { get; set; }
        public string MerchantName { get; set; }
        public string DepartureFrom { get; set; }
        public string ArrivalTo { get; set; }
        public string DepartureDateTime { get; set; }
        public string PNRNumber { get; set; }
        public string RepairItems { get; set; }
        public string TypeOfFuel { get; set; }
        public string ConsuptionType { get; set; }
        public string ParkingLocation { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string HotelName { get; set; }
        public string City { get; set; }
        public string CheckInDate { get; set; }
        public string CheckOutDate { get; set; }
        public string CourseName { get; set; }
        public string Institute { get; set; }
        public string ConferenceName { get; set; }
        public string ConferenceOrganizer { get; set; }
        public string ConferenceDate { get; set; }
        public string RestaurantOrEateryName { get; set; }
        public string GasProvider { get; set; }
        public string Quantity { get; set; }
        public string ElecticityBoard { get; set; }
        public string UnitConsumed { get; set; }
        public string NetworkProvider { get; set; }
        public string NetworkPackage { get; set; }
        public string DataConsumedInGB { get; set; }
        public string FuelDistance_volume { get; set; }
        public string ExpenseDetailsDescription { get; set; }
        /// <summary>
        /// Holds an employee id as a string, unlike the int EmployeeId above.
        /// </summary>
        public string LastModifiedBy_EmployeeId { get; set; }
        /// <summary>
        /// An int, not a bool; the class gives no meaning to its values.
        /// </summary>
        public int DeleteStatus { get; set; }
        /// <summary>
        /// Kept as one string; this class does not split it into separate addresses.
        /// </summary>
        public string ReportingManagersMailIds { get; set; }
        public string EmployeeClaimStatus { get; set; }
        public decimal EstimatePrice { get; set; }
        public string MOT { get; set; }
        public string EstimateFileName { get; set; }
    }
}
