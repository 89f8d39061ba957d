/*
 * Holds one employee row for a directory listing, carrying display names and codes rather than
 * ids.
 */
namespace eTimeMate_Library.ClassObj
{
    public class EmployeeDirectoryModel
    {
        public int EmployeeId { get; set; }
        /// <summary>
        /// ReportsTo is nullable, so a missing value is null rather than 0, unlike EmployeeId.
        /// </summary>
        public int? ReportsTo { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string LocationName { get; set; }
        public string DesignationsName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
    }
}
