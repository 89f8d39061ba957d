/*
 * A flat record of one dependent, tied to an employee by EmployeeId, with no logic.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A dependent of an employee (table proll_EmployeeDependents).
    /// </summary>
    public class EmployeeDependents
    {
        public int EmployeeDependentsId { get; set; }
        public int EmployeeId { get; set; }
        public string RelationType { get; set; }
        public string Name { get; set; }
        public string State { get; set; }
        /// <summary>
        /// DOB is a non-nullable DateTime, so a missing birth date shows as DateTime.MinValue.
        /// </summary>
        public DateTime DOB { get; set; }
        public string Mobile { get; set; }
    }
}
