/*
 * Holds one visit row as plain properties with no logic; the scheduled and actual begin and end
 * times are kept as four separate DateTime values.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A customer visit of an employee (table HRMS_EmployeeVisit): schedule, actual times, places
    /// and outcome.
    /// </summary>
    public class HRMS_EmployeeVisit
    {
        /// <summary>
        /// The actual times are non-nullable, so an unset one reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime ActualVisitBeginTime { get; set; }
        public DateTime ActualVisitEndTime { get; set; }
        public string BeginVisitLocation { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int EmployeeId { get; set; }
        public int EmployeeVisitId { get; set; }
        public string EndVisitLocation { get; set; }
        public int PurposeId { get; set; }
        public string PurposeName { get; set; }
        public int SalesForceVisitTemplateId { get; set; }
        public DateTime ScheduleVisitBeginTime { get; set; }
        public DateTime ScheduleVisitEndTime { get; set; }
        public string VisitObjective { get; set; }
        public string VisitOutcome { get; set; }
        public string VisitRemarks { get; set; }
        /// <summary>
        /// VisitStatus is a free string, so its allowed values are set by the code that writes it.
        /// </summary>
        public string VisitStatus { get; set; }
    }
}
