/*
 * Describes one asset item issued to an employee, with issue and return dates, remarks, the item's
 * type and serial number, and employee details for display; it holds data only.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAssetItem
    {
        public int EmployeeAssetItemId { get; set; }
        public int EmployeeId { get; set; }
        public int AssetItemId { get; set; }
        public DateTime IssueDate { get; set; }
        /// <summary>
        /// A DateTime cannot be null, so an unset return date reads as DateTime.MinValue;
        /// ReturnDateStr is a separate string that nothing here derives from it.
        /// </summary>
        public DateTime ReturnDate { get; set; }
        public string IssueRemarks { get; set; }
        public string ReturnRemarks { get; set; }
        public string AssetTypeName { get; set; }
        public string SerialNumber { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Location { get; set; }
        public string Designation { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string IssueDateStr { get; set; }
        public string ReturnDateStr { get; set; }
        public string EmployeeAssetImage { get; set; }
    }
}
