/*
 * Holds one meeting row as plain properties with no logic.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A meeting between a manager and an employee (table Engagement_ManagerToEmployeeMeeting).
    /// </summary>
    public class Engagement_ManagerToEmployeeMeeting
    {
        public string Agenda { get; set; }
        /// <summary>
        /// EmployeeId and ManagerId are nullable, so either can be absent, unlike the int key.
        /// </summary>
        public int? EmployeeId { get; set; }
        public int? ManagerId { get; set; }
        public int ManagerToEmployeeMeetingId { get; set; }
        /// <summary>
        /// Start and end times are strings beside the DateTime MeetingOn, so nothing here checks
        /// that the end follows the start.
        /// </summary>
        public string MeetingEndTime { get; set; }
        public DateTime MeetingOn { get; set; }
        public string MeetingRoom { get; set; }
        public string MeetingStartTime { get; set; }
        public string MeetingType { get; set; }
        public string MinuteOfMeeting { get; set; }
    }
}
