/*
 * Holds one trip request as plain get/set properties with no behaviour; the estimate is decimal
 * and the approval state an int code.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A trip request (table Proll_EmployeeTravelRequest). The dates are carried as text;
    /// IsApproved is 0 applied, 1 approved, 2 declined.
    /// </summary>
    public class EmployeeTravelRequest
    {
        public int EmployeeTravelRequestID { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string TripName { get; set; }
        /// <summary>
        /// Because the trip, applied and decision dates are strings, their format, parsing and
        /// comparison are left to the code that fills and reads them; an unset one is null, not
        /// DateTime.MinValue.
        /// </summary>
        public string TripFromDate { get; set; }
        public string TripToDate { get; set; }
        public string TripDescription { get; set; }
        public string MOT { get; set; }
        public decimal EstimatePrice { get; set; }
        public string EstimateFileName { get; set; }
        public int IsApproved { get; set; }
        public string ApprovedBy { get; set; }
        public string AppliedOn { get; set; }
        public string ApprovedDeclineOn { get; set; }
        public string TravelClaimStatus { get; set; }
    }
}
