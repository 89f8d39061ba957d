/*
 * Records the units an employee produced on one attendance date, with the company and department
 * they belong to.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ProductionUnitProduce
    {
        public int DayWiseProductionUnitId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime AttendanceDate { get; set; }
        /// <summary>
        /// ProducedUnit is a decimal, so fractional units are allowed.
        /// </summary>
        public decimal ProducedUnit { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
    }
}
