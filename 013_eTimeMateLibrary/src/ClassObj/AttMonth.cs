/*
 * Describes one payroll month; the begin, end and last-process dates are strings, so callers must
 * parse them, and the attendance lock is an int flag.
 */
namespace eTimeMate_Library.ClassObj
{
    public class AttMonth
    {
        public int PayrollMonthId { get; set; }

        public string PayrollMonth { get; set; }

        public string PayrollBeginDate { get; set; }

        public string PayrollEndDate { get; set; }

        public double SalaryCalendayDays { get; set; }

        public int IsAttendanceLocked { get; set; }

        public string LastPayrollProcessOn { get; set; }
        public string CompanyIds { get; set; }
    }
}
