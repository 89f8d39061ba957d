/*
 * Holds one employee document, its type id and number, with employee and company display fields.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeKYCDocumentDetails
    {
        public int EmployeePFKYCDetailsId { get; set; }
        public int EmployeeId { get; set; }
        public int DocumentTypeId { get; set; }
        /// <summary>
        /// A string, so the number is kept exactly as given, leading zeros included.
        /// </summary>
        public string DocumentNumber { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
    }
}
