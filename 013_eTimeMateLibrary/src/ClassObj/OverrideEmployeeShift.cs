/*
 * Carries a shift override for one employee on one date, with the new ShiftId and an int overtime
 * value.
 */
namespace eTimeMate_Library.ClassObj {
    public class OverrideEmployeeShift {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string AttendanceDate { get; set; }
        public int ShiftId { get; set; }
        public int OverTime { get; set; }


    }
}
