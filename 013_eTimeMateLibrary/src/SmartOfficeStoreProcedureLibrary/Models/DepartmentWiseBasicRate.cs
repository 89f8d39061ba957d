/*
 * Carries one department's record with two double basic rates, one for old and one for new
 * employees.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class DepartmentWiseBasicRate
    {
        public int DepartmentWiseBasicRateId { get; set; }
        public int DepartmentId { get; set; }
        public double OldEmployeeBasisRate { get; set; }
        public double NewEmployeeBasicRate { get; set; }
    }
}
