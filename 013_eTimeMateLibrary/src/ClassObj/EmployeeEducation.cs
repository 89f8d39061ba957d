/*
 * A flat holder of one education record, linked to an employee and to qualification and area ids;
 * it carries values only.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An education record of an employee (table EmployeeEducationDetails).
    /// </summary>
    public class EmployeeEducation
    {
        public int EmployeeEducationDetailsId { get; set; }
        public int EmployeeId { get; set; }
        public int QualificationId { get; set; }
        public string Degree { get; set; }
        public string Specialization { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// FromDate and ToDate are non-nullable, so an unknown date reads DateTime.MinValue, and
        /// the class does not check that FromDate comes before ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string Institute { get; set; }
        public string Grade { get; set; }
        public int QualificationAreaId { get; set; }
        public string State { get; set; }
        public string District { get; set; }
        public string Location { get; set; }
        public string College { get; set; }
        public string Remarks { get; set; }
        public string DocumentName { get; set; }
    }
}
