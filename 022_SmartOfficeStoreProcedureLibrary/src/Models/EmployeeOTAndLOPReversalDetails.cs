/*
 * Holds overtime and LOP reversal details for one employee and pay month, with display fields for
 * code, name and photo.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeOTAndLOPReversalDetails
    {
        public int EmployeeOTAndLOPReversalId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// There are two reversal slots, each a day count paired with its own refer month.
        /// </summary>
        public decimal LOPReversal1Days { get; set; }
        public decimal LOPReversal2Days { get; set; }
        public string EmployeeIds { get; set; }
        public System.DateTime LOPReversalRefer2Month { get; set; }
        public System.DateTime LOPReversalRefer1Month { get; set; }
        public System.DateTime PayMonth { get; set; }
        /// <summary>
        /// Hours and rate are doubles, and no overtime amount is computed here.
        /// </summary>
        public double TotalOTHours { get; set; }
        public double OTRatePerHour { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
    }
}
