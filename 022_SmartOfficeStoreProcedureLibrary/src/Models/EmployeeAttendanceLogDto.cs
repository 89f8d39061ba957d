using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Represents the attendance information for an employee within a specific shift.
    /// </summary>
    public class EmployeeAttendanceLogDto
    {
        /// <summary>
        /// Gets or sets the code of the employee.
        /// </summary>
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the employee.
        /// </summary>
        public string EmployeeName { get; set; }

        /// <summary>
        /// Gets or sets the punch-in time of the employee.
        /// </summary>
        public DateTime? InTime { get; set; }

        /// <summary>
        /// Gets or sets the punch-out time of the employee.
        /// </summary>
        public DateTime? OutTime { get; set; }

        /// <summary>
        /// Gets or sets the date of the attendance.
        /// </summary>
        public DateTime AttendanceDate { get; set; }

        /// <summary>
        /// Gets or sets the late going time in HH:mm format.
        /// </summary>
        public string LateGoingInHHMM { get; set; }

        /// <summary>
        /// Gets or sets the early coming time in HH:mm format.
        /// </summary>
        public string EarlyComingInHHMM { get; set; }

        /// <summary>
        /// Gets or sets the total duration in HH:mm format.
        /// </summary>
        public string TotalDurationInHHMM { get; set; }

        /// <summary>
        /// Gets or sets the over time in HH:mm format.
        /// </summary>
        public string OverTimeHHMM { get; set; }

        /// <summary>
        /// Gets or sets the status of the attendance.
        /// </summary>
        public string Status { get; set; }
    }
}
