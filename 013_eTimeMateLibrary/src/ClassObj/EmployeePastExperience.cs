/*
 * Holds one past-job row as settable properties with no logic of its own, so any check on its
 * dates, places or attached file happens outside this class.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A past job of an employee (table proll_EmployeePastExperience).
    /// </summary>
    public class EmployeePastExperience
    {
        public int EmployeePastExperienceId { get; set; }
        public int EmployeeId { get; set; }
        public string ComapanyName { get; set; }
        /// <summary>
        /// FromDate and ToDate are non-nullable, so an unset one reads as DateTime.MinValue, and
        /// nothing here requires FromDate to come before ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string WorkRole { get; set; }
        public string CompanyAddress { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string FileName { get; set; }
        public string DocumentBase64 { get; set; }
    }
}
