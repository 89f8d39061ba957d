/*
 * Holds one project task row as plain properties with no logic.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A task of a project (table HRMS_ProjectTask).
    /// </summary>
    public class HRMS_ProjectTask
    {
        /// <summary>
        /// BillingType is a free string, and the task dates are not checked against the project's
        /// dates here.
        /// </summary>
        public string BillingType { get; set; }
        public int EstimatedHours { get; set; }
        public int ProjectId { get; set; }
        public int ProjectTaskId { get; set; }
        public string TaskDescription { get; set; }
        public DateTime TaskEndDate { get; set; }
        public string TaskName { get; set; }
        public DateTime TaskStartDate { get; set; }
    }
}
