/*
 * Carries one special entry for an employee: ids, duration, approval, dates and times held as
 * strings, plus employee and organisation details for display. Two computed properties turn the
 * date strings into DateTime on each read, and every other member is a plain auto-property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeSpecialEntry
    {
        public int EmployeeId { get; set; }
        public int EmployeeSpecialEntryId { get; set; }
        public int Duration { get; set; }
        /// <summary>
        /// IsApproved (int) and IsApprovedStr (string) have separate storage, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public int IsApproved { get; set; }
        public string SpecialEntryDate { get; set; }
        public string ToDate { get; set; }
        // read by the manager's OD grid (021): the dates as dates, the approval as Yes/No
        public System.DateTime SpecialEntryDateDateTime => System.Convert.ToDateTime(SpecialEntryDate);
        /// <summary>
        /// Each read calls Convert.ToDateTime with the current culture. A null string gives
        /// DateTime.MinValue, and text that is not a date throws FormatException, so anything
        /// reading these properties fails on the first row with a bad date string.
        /// </summary>
        public System.DateTime ToDateDateTime => System.Convert.ToDateTime(ToDate);
        public string IsApprovedStr { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public string ApprovedBy { get; set; }
        public string Remarks { get; set; }
        public string LastModifiedBy { get; set; }
        public string EmployeePhotoVersion { get; set; }

        public string Gender{ get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string ApplicableSession { get; set; }
        public string LastModifiedDate { get; set; }
        public string OutDoorType { get; set; }
        public string AppliedDate { get; set; }
        public string ApprovedDeclinedDate { get; set; }
        public string ManagerRemarks { get; set; }
        public string SelctedEmployeeIds { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string CategorySName { get; set; }
        public string Designation { get; set; }
        public int Location { get; set; }
        public string Status { get; set; }
        public string ODApplicationStatus { get; set; }
        public string EmployementType { get; set; }
    }
}
