/*
 * Record linking an employee to a department for one attendance date, keyed by its own id.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ReplacementDepartment
    {
        public int ReplacementDepartmentId { get; set; }
        public int DepartmentId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime AttendanceDate { get; set; }
    }
}
