using System;
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One employee's calculated attendance for one day, as the multi-table attendance
    /// calculation builds it and writes it to the AttendanceLogs tables. Times, statuses and
    /// punch lists are strings; durations are minutes.
    /// </summary>
    public class AttendanceLogs
    {
        public long AttendanceLogId { get; set; }
        public int EmployeeId { get; set; }
        /// <summary>
        /// The day in yyyy-MM-dd form.
        /// </summary>
        public string AttendanceDate { get; set; }
        public int ShiftId { get; set; } = 3;
        public string BeginTime { get; set; } = "00:00";
        public string EndTime { get; set; } = "00:00";
        public int ShiftDuration { get; set; }

        public string InTime { get; set; } = "00:00";
        public string OutTime { get; set; } = "00:00";
        public int InDeviceId { get; set; } = 3;
        public int OutDeviceId { get; set; } = 3;

        public int Duration { get; set; }
        public int TotalDuration { get; set; }
        public int DeductedBreakDuration { get; set; }
        public int LateBy { get; set; }
        public int EarlyBy { get; set; }
        public int LateByAdjustment { get; set; }
        public int EarlyByAdjustment { get; set; }
        public int LateComEarlygoingAdjustment { get; set; }
        public int OverTime { get; set; }
        public int OverTimeE { get; set; }
        public int OverTime1 { get; set; }
        public int OverTime2 { get; set; }
        public string TotalDurationInHHMM { get; set; } = "00:00";
        public string LateGoingInHHMM { get; set; } = "00:00";
        public string EarlyComingInHHMM { get; set; } = "00:00";

        /// <summary>
        /// Present, Absent and CompOff are doubles so that half and quarter days can be held.
        /// </summary>
        public double Present { get; set; }
        public double Absent { get; set; }
        public double CompOff { get; set; }
        public double DailyLateLOP { get; set; }
        public double DailyEarlyLOP { get; set; }

        /// <summary>
        /// Day flags are 0 or 1, as stored.
        /// </summary>
        public int WeeklyOff { get; set; }
        public int Holiday { get; set; }
        public int IsOnLeave { get; set; }
        public int IsOnCompOff { get; set; }
        public int IsOnRestrictedHoliday { get; set; }
        public int IsonSpecialOff { get; set; }
        public int IsPartialDay { get; set; }
        public int MissedInPunch { get; set; }
        public int MissedOutPunch { get; set; }

        public int LeaveTypeId { get; set; }
        public string LeaveType { get; set; } = "";
        public int LeaveDuration { get; set; }
        /// <summary>
        /// The leave's share of the day as text, for example "1.00" or ".50".
        /// </summary>
        public string LeaveStatus { get; set; } = "0";
        public string LeaveRemarks { get; set; } = "";
        /// <summary>
        /// "Session1", "Session2" or "All" for a leave that covers part or all of the day.
        /// </summary>
        public string ApplicableSession { get; set; } = "All";

        public string SpecialOffType { get; set; } = "";
        public string SpecialOffRemark { get; set; } = "";
        public int SpecialOffDuration { get; set; }
        public string OutDoorType { get; set; } = "";

        public string Status { get; set; } = "";
        public string StatusCode { get; set; } = "";
        public string DetailedStatus { get; set; } = "";
        public string DetailedStatusCode { get; set; } = "";
        public string P1Status { get; set; } = "A";
        public string P2Status { get; set; } = "A";
        public string P3Status { get; set; } = "A";
        public string Remarks { get; set; } = "";

        public string PunchRecords { get; set; } = "";
        public string ReportPunchRecords { get; set; } = "";
        public string PunchDirections { get; set; } = "";
        public string PunchDevicesName { get; set; } = "";

        /// <summary>
        /// The punches the day's calculation works on, in time order.
        /// </summary>
        public List<DateTime> AttCalculationPunch { get; set; } = new List<DateTime>();
    }
}
