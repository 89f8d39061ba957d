/*
 * Record pairing an employee id with one attendance date, under its own key.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeNoWorkDates
    {
        public int EmployeeNoWorkDateId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime AttendanceDate { get; set; }
    }
}
