/*
 * Compares one pay component for an employee across two months; Difference is stored, not
 * computed, here.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class PayRollDiffer
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Component { get; set; }
        public decimal Month1 { get; set; }
        public decimal Month2 { get; set; }
        public decimal Difference { get; set; }
    }
}
