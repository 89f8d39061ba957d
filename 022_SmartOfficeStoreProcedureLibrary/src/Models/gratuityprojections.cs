/*
 * Holds one employee's projected gratuity row: service years, salary and gratuity amount, with DOJ
 * kept as a string.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class gratuityprojections
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string DOJ { get; set; }
        public int NoOfYears { get; set; }
        public decimal GratuityAmount { get; set; }
        public decimal Salary { get; set; }
    }
}
