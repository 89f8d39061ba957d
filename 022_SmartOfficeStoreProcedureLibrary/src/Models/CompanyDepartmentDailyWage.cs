using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One daily wage rate of a company's department for a salary head, from EffectiveFrom.
    /// </summary>
    public class CompanyDepartmentDailyWage
    {
        public int CompanyDepartmentDailyWageId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public int SalaryHeadId { get; set; }
        public int IsFixWage { get; set; }
        public double Amount { get; set; }
        public DateTime EffectiveFrom { get; set; }
    }
}
