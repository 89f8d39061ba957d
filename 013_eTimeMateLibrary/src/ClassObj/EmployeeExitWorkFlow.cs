/*
 * Tracks an employee's exit approval across five approver roles: HR, finance, admin, operation and
 * primary manager. Each role has an int approval flag, a remarks string and an approval date-time
 * string. IsResignationWithDraw marks a withdrawal separately from the approvals. All dates are
 * strings, so ordering them requires parsing.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeExitWorkFlow
    {
        public int EmployeeId { get; set; }
        public int EmployeeExitWorkFlowId { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        /// <summary>
        /// Int flags start at 0 on a new instance, and nothing here restricts them to 0 or 1.
        /// </summary>
        public int IsHRManagerApproved { get; set; }
        public string HRManagerRemarks { get; set; }
        public string HRManagerApprovedDateTime { get; set; }
        public string Gender { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public int IsResignationWithDraw { get; set; }
        public int IsFincanceManagerApproved { get; set; }
        public string FincanceManagerRemarks { get; set; }
        public string FincanceManagerApprovedDateTime { get; set; }
        public int IsAdminManagerApproved { get; set; }
        public string AdminManagerRemarks { get; set; }
        public string AdminManagerApprovedDateTime { get; set; }
        public int IsOperationManagerApproved { get; set; }
        public string OperationManagerRemarks { get; set; }
        public string OperationManagerApprovedDateTime { get; set; }
        public int IsPrimaryManagerApproved { get; set; }
        public string PrimaryManagerRemarks { get; set; }
        public string PrimaryManagerApprovedDateTime { get; set; }
    }
}
