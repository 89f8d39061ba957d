/*
 * Gives the amount a department pays for one salary head, with the head and department short names
 * copied beside their ids.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class DeptWiseSalaryHeadRate
    {
        public int DeptWiseSalaryHeadRateId { get; set; }
        public int DepartmentId { get; set; }
        public int SalaryHeadId { get; set; }
        public decimal Amount { get; set; }
        public string SalaryHeadName { get; set; }
        public string DepartmentSName { get; set; }
    }
}
