/*
 * Carries a manual attendance override for one employee on one date: late, early, work duration
 * and overtime as ints, in and out times as strings, a status, remarks and a preserve flag.
 */
namespace eTimeMate_Library.ClassObj {
    public class OverrideEmployeeAttendance {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string AttendanceDate { get; set; }
        public int LateBy { get; set; }
        public int ShiftId { get; set; }
        public int EarlyBy { get; set; }
        public int WorkDuration { get; set; }
        public int OverTime { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string AttStatus { get; set; }
        public bool IsPreserveAttendance { get; set; }
        public string Remarks { get; set; }
    }
}
