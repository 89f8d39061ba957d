using System;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>
        /// The theoretical fixed salary row of one employee for the month, taken from the rows of
        /// the employee's salary structure. An employee without earning rates that month gets an
        /// empty row.
        /// </summary>
        public EmployeeTheoriticalFixedSalaryRateDetails GetEmployeeTheoriticalFixedSalaryRateDetailsByEmployeeId(int EmployeeId, DateTime SalaryMonthYear)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            int SalaryStructureId = objEmployeeManagement.GetSalaryStructureIdByEmployeeId(EmployeeId);
            EmployeeTheoriticalFixedSalaryRateDetails objDetails = GetEmployeeTheoriticalFixedSalaryRateDetails(SalaryStructureId, SalaryMonthYear, "").FirstOrDefault(p => p.EmployeeId == EmployeeId);
            return objDetails ?? new EmployeeTheoriticalFixedSalaryRateDetails { EmployeeId = EmployeeId, SalaryMonthYear = SalaryMonthYear };
        }
    }
}
