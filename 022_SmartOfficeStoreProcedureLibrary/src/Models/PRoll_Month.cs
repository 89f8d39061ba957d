using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One payroll month (PRoll_Month): its attendance period, calendar days, lock and publish flags.
    /// ModifiedDateTime, ActivityName and ModifiedBy fill the month's change log.
    /// </summary>
    public class PRoll_Month
    {
        public int PayrollMonthId { get; set; }
        public DateTime PayrollMonth { get; set; }
        public DateTime PayrollBeginDate { get; set; }
        public DateTime PayrollEndDate { get; set; }
        public decimal SalaryCalendayDays { get; set; }
        public decimal DailyHours { get; set; }
        public bool IsAttendanceLocked { get; set; }
        public bool IsPublishPayslip { get; set; }
        public string CompanyIds { get; set; }
        public DateTime SalaryPaidOn { get; set; }
        public DateTime ModifiedDateTime { get; set; }
        public string ActivityName { get; set; }
        public string ModifiedBy { get; set; }
    }
}
