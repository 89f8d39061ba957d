/*
 * Holds one employee's processed attendance for one day: durations and late or early amounts as
 * ints, day-type values as doubles, punch pairs, overtime buckets, leave and special-off markers,
 * a compliance-free copy of the same figures, and display strings. Properties above the New Fields
 * region have no initializers, so their strings start null and their numbers zero. Those inside
 * the region start at placeholders such as "00:00", "1900-01-01", "A" or empty. The two DateTime
 * lists start empty, so punches can be added at once.
 */
using System;
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj {
    public class ProcessAttLogs {
        /// <summary>
        /// The id is a long, unlike the int ids in the sibling classes.
        /// </summary>
        public long ProcessAttLogId { get; set; }
        public string ProcessAttDate { get; set; }
        public int EmployeeId { get; set; }
        public int WorkingHours { get; set; }
        public int LateAppearBy { get; set; }
        public int EarlyDepartureBy { get; set; }
        public int IsOnLeave { get; set; }
        public int LeaveDuration { get; set; }
        public int IsPreserveAttendance { get; set; }
        public int TotalDuration { get; set; }
        public int DeductedBreakDuration { get; set; }
        public int ShiftDuration { get; set; }
        public int WeeklyOff { get; set; }
        public int Holiday { get; set; }
        /// <summary>
        /// Present, Absent and CompOff are doubles, so a day can hold fractions, for example 0.5
        /// present and 0.5 absent.
        /// </summary>
        public double Present { get; set; }
        public double Absent { get; set; }
        public double CompOff { get; set; }
        public double DailyLateLOP { get; set; }
        public double DailyEarlyLOP { get; set; }
        public double Penalty { get; set; }
        public int IsonSpecialOff { get; set; }
        public int IsOnRestrictedHoliday { get; set; }
        public int IsOnCompOff { get; set; }
        public int SpecialOffDuration { get; set; }
        /// <summary>
        /// Overtime is split across OverTime, OverTime1 to 3 and OverTimeE, all ints with no unit
        /// stated here.
        /// </summary>
        public int OverTime { get; set; }
        public int OverTime1 { get; set; }
        public int OverTime2 { get; set; }
        public int OverTime3 { get; set; }
        public int OverTimeE { get; set; }
        public int ProductionIncentive { get; set; }
        public int MissedOutPunch { get; set; }
        public int MissedInPunch { get; set; }
        public int LeaveTypeId { get; set; }
        public int LeaveTypeId2 { get; set; }
        /// <summary>
        /// This is the only bool among the leave fields; IsOnLeave and the other leave markers are
        /// ints.
        /// </summary>
        public bool IsAutoDeductLeave { get; set; }
        public int IsPartialDay { get; set; }
        public int LateByAdjustment { get; set; }
        public int EarlyByAdjustment { get; set; }
        public int LateComEarlygoingAdjustment { get; set; }
        public int TotalOutDuration { get; set; }
        public int IsApproved { get; set; }
        public int CategoryId { get; set; }

        // New Properties
        public int BreakHourDuration { get; set; }
        /// <summary>
        /// IsSinglePunch is a bool, while similar markers such as IsPartialDay are ints.
        /// </summary>
        public bool IsSinglePunch { get; set; }
        // Punch 1
        public string P1InTime { get; set; }
        public string P1OutTime { get; set; }
        public int P1Duration { get; set; }
        // Punch 2
        public string P2InTime { get; set; }
        public string P2OutTime { get; set; }
        public int P2Duration { get; set; }
        // Excel File Properties
        public string _ExcelShiftCode { get; set; }
        public string _ExcelInTime { get; set; }
        public string _ExcelOutTime { get; set; }
        public string _ExcelStatusCode { get; set; }

        // Complince Free Properties
        public string ComplinFreeInTime { get; set; }
        public string ComplinFreeTotalDurationInHHMM { get; set; }
        public string ComplinFreeOutTime { get; set; }
        public int ComplinFreeDuration { get; set; }
        public int ComplinFreeTotalDuration { get; set; }
        public int ComplinFreeLateBy { get; set; }
        public int WeeklyOff_ComplianceFree { get; set; }
        public int Holiday_ComplianceFree { get; set; }
        public int OTProductionIncentive { get; set; }
        public int ComplinFreeEarlyBy { get; set; }
        public string ComplinFreePunchDirections { get; set; }
        public string ComplinFreePunchRecords { get; set; }
        public string ComplinFreeDetailedStatus { get; set; }
        public string ComplinFreeStatus { get; set; }
        public string ComplinFreeDetailedStatusCode { get; set; }
        public string ComplinFreeStatusCode { get; set; }
        public int ComplinFreeOverTime { get; set; }
        public int ComplinFreeOverTime2 { get; set; }
        public int ComplinFreeOverTime1 { get; set; }
        public string ComplinFreeInTimeDateTime { get; set; }
        public string ComplinFreeOutTimeDateTime { get; set; }
        public string ComplinFreeDurationHHMM { get; set; }
        public string ComplinFreeOverTimeHHMM { get; set; }
        public int ComplinFreeOverTime3 { get; set; }
        public string ComplinLateGoingInHHMM { get; set; }
        public string ComplinEarlyComingInHHMM { get; set; }
        public string ComplinReportPunchRecords { get; set; }

        #region New Fields
        public int IsOnShortLeave { get; set; }
        /// <summary>
        /// PunchInDeviceId, PunchOutDeviceId and ShiftId start at 3 rather than 0, so a fresh
        /// instance cannot be told apart from one explicitly set to 3.
        /// </summary>
        public string PunchInTime { get; set; } = "00:00";
        public int PunchInDeviceId { get; set; } = 3;
        public string PunchOutTime { get; set; } = "00:00";
        public int PunchOutDeviceId { get; set; } = 3;
        /// <summary>
        /// Date strings default to "1900-01-01" and time strings to "00:00", so an unset value
        /// reads as that placeholder, not as null or empty.
        /// </summary>
        public string InTimeDateTime { get; set; } = "1900-01-01";
        public string OutTimeDateTime { get; set; } = "1900-01-01";
        public string ActualHourInTime { get; set; } = "00:00";
        public string ActualHourOutTime { get; set; } = "00:00";
        /// <summary>
        /// ActualHourWorked starts as "0" rather than "00:00", unlike the time strings around it.
        /// </summary>
        public string ActualHourWorked { get; set; } = "0";
        public string LeaveType { get; set; } = "";
        /// <summary>
        /// Both leave status strings start as "0", not empty.
        /// </summary>
        public string LeaveStatus { get; set; } = "0";
        public string LeaveStatus2 { get; set; } = "0";
        public string ApplicableSession { get; set; } = "All";
        /// <summary>
        /// The temperature, duration and location strings have no initializer and start null,
        /// unlike their neighbours.
        /// </summary>
        public string InTimeTemptature { get; set; }
        public string OutTimeTemptature { get; set; }
        public string InDuration { get; set; }
        public string OutDuration { get; set; }
        public string InLogLocation { get; set; }
        public string OutLogLocation { get; set; }
        public string BeginTime { get; set; } = "00:00";
        public string EndTime { get; set; } = "00:00";
        public string TotalDurationInHHMM { get; set; } = "00:00";
        public string LateGoingInHHMM { get; set; } = "00:00";
        public string EarlyComingInHHMM { get; set; } = "00:00";
        public string DurationHHMM { get; set; } = "00:00";
        public string OverTimeHHMM { get; set; } = "00:00";
        public string AttendanceDateStr { get; set; } = "1900-01-01";
        public string LeaveRemarks { get; set; } = "";
        public string PunchRecords { get; set; } = "";
        public string PunchDirections { get; set; } = "";
        public string PunchDevicesName { get; set; } = "";
        public string ReportPunchRecords { get; set; } = "";
        public string PreserveRemarks { get; set; } = "";
        public int ShiftId { get; set; } = 3;
        public string Status { get; set; } = "";
        public string DetailedStatus { get; set; } = "";
        public string StatusCode { get; set; } = "";
        public string DetailedStatusCode { get; set; } = "";
        /// <summary>
        /// P1Status, P2Status and P3Status each start as "A".
        /// </summary>
        public string P1Status { get; set; } = "A";
        public string P2Status { get; set; } = "A";
        public string P3Status { get; set; } = "A";
        public string SpecialOffType { get; set; } = "";
        public string SpecialOffRemark { get; set; } = "";
        public string ProductionIncentiveHHMM { get; set; } = "";
        public string Remarks { get; set; } = "";
        public string OutDoorType { get; set; } = "";
        public string ToDate { get; set; } = "";
        public string AttStatus { get; set; } = "";

        /// <summary>
        /// Each instance creates its own two lists, so Add works without a null check, and
        /// AttCalculationP1P2Punch is kept apart from AttCalculationPunch.
        /// </summary>
        public List<DateTime> AttCalculationPunch { get; set; } = new List<DateTime>();
        public List<DateTime> AttCalculationP1P2Punch { get; set; } = new List<DateTime>();

        public string AppStatus { get; set; } = "";
        public string Break1InTime { get; set; } = "";
        public string Break1OutTime { get; set; } = "";

        public string ExcelShiftCode { get; set; } = "";
        public string ExcelInTime { get; set; } = "";
        public string ExcelOutTime { get; set; } = "";
        public string ExcelStatusCode { get; set; } = "";
        /// <summary>
        /// DateTime.MinValue is the unset value here, while AttendanceDateStr uses "1900-01-01";
        /// the two are independent, so setting one leaves the other at its default.
        /// </summary>
        public DateTime AttendanceDate { get; set; } = DateTime.MinValue;
        #endregion
    }
}
