using eTimeMate_Library.ClassObj;
using System;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Writes manual overrides of an employee's monthly pay days and leave counts into
    /// PRoll_EmployeeActualPresentDays. Every method here refuses to act once attendance for the
    /// month is locked.
    /// </summary>
    public class OverrideManagement:DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public OverrideManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Replaces the employee's row for the month with a row flagged IsOverrideValue=1. Passing
        /// -1 for a count marks that field as not overridden in the follow-up update. Returns an
        /// empty string on success or a message when attendance is locked.
        /// </summary>
        public string AddOverridePayDays(int EmployeeId,DateTime SalaryMonthYear,decimal PayDays, decimal PresentDays = decimal.Zero, decimal AbsentDay=decimal.Zero,decimal WeekOffCount=decimal.Zero, decimal PaidHolidayCount=decimal.Zero,
                decimal SLCount=decimal.Zero,decimal PLCount=decimal.Zero,decimal CLCount=decimal.Zero,decimal OtherLeaveCount=decimal.Zero,string Remarks="")
        {
            try
            {
                PRoll_MonthManagement objPRollMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The lock check runs before OpenConnection, so the early return never opens a
                // connection. The finally block still calls CloseConnection on that path.
                bool IsLocked = objPRollMonthManagement.IsAttendanceLocked(SalaryMonthYear.ToString("yyyy-MM-dd"));
                if (IsLocked)
                    return "Attendance is locked ";

                string LoginName = objSessionSystemUser.LoginName;
                decimal TotalLeave;
                TotalLeave= decimal.Zero;
                // OtherLeaveCount is left out of this total. For example, SL 1 + PL 2 + CL 0.5
                // gives 3.5.
                TotalLeave = SLCount + PLCount + CLCount;
                OpenConnection();
                // Builds the last day of the month from the month's real length. For example, a
                // SalaryMonthYear of 2024-02-01 gives 2024-02-29.
                string MonthEndDate = SalaryMonthYear.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalaryMonthYear.Year, SalaryMonthYear.Month).ToString();

                // Deleting every row in the month range before inserting keeps at most one row per
                // employee per month.
                string strSQL = "delete from PRoll_EmployeeActualPresentDays where EmployeeId="+ EmployeeId.ToString() + " and SalaryMonthYear between  #" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and #"+ MonthEndDate + "#";
                SmartOfficePayroll_ExecuteNonQuery(strSQL);
                decimal CD = objPRollMonthManagement.GetSalaryCalendarDays(SalaryMonthYear);
                // The -1 values fill columns this override does not supply. SalaryCalendarDays
                // comes from GetSalaryCalendarDays, not from the caller.
                strSQL= "Insert into PRoll_EmployeeActualPresentDays(EmployeeId,SalaryMonthYear,SalaryPayDays,PresentDays,SalaryCalendarDays,AbsentDays,IsOverrideValue,TotalLOPLeaveCount,HourMins,TotalPaidLeaveTaken,TotalLateByMins,TotalEarlyByMins,TotalNonPayDays,PenaltyDays,TotalPaidHolidaysCount,TotalWeekOffPresentCount,TotalWeekOffWithoutPresentCount,TotalPaidHolidaysWithPresentCount,TotalPaidHolidaysWithoutPresentCount,CLCount,SLCount,PLCount,Remarks,LastModifiedBy,LastModifiedOn)values("+EmployeeId.ToString()+",#"+ SalaryMonthYear.ToString("yyyy-MM-dd") + "#,"
                    + Convert.ToDecimal(PayDays).ToString() + "," + Convert.ToDecimal(PresentDays).ToString() + ","+ Convert.ToDecimal(CD).ToString() + "," + Convert.ToDecimal(AbsentDay).ToString() + ","+1.ToString()+","+(-1).ToString()+",'"+(-1).ToString()+"','"+ TotalLeave.ToString() + "','"+(-1).ToString()+"','"+(-1).ToString()+"','"+(-1).ToString()+"','"+(-1).ToString()+"','"+ PaidHolidayCount.ToString()+"','"+(-1).ToString()+ "','" + WeekOffCount.ToString()+ "','" + (-1).ToString() + "','" + (-1).ToString() + "','" + CLCount.ToString() + "','" + SLCount.ToString() + "','" + PLCount.ToString() + "','" +  (Remarks == null ? null : Remarks.Replace("'", "''")) + "','"+ (LoginName == null ? null : LoginName.Replace("'", "''")) + "','"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                SmartOfficePayroll_ExecuteNonQuery(strSQL);

                // A count equal to -1 sets its IsOverride flag to 0; any other value, zero
                // included, sets it to 1. The defaults of zero therefore mark every field as
                // overridden.
                int IsOverridePresentDays = PresentDays == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverrideAbsentDays = AbsentDay == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverrideTotalWeekOffWithoutPresentCount = WeekOffCount == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverrideTotalPaidHolidaysWithPresentCount = PaidHolidayCount == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverrideCLCount = CLCount == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverrideSLCount = SLCount == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverridePLCount = PLCount == Convert.ToDecimal(-1) ? 0 : 1;
                int IsOverrideOtherLeaveCount = OtherLeaveCount == Convert.ToDecimal(-1) ? 0 : 1;
                // This update uses the same month range as the delete, so it only touches the row
                // inserted just above.
                strSQL = "Update PRoll_EmployeeActualPresentDays set IsOverridePresentDays="+ IsOverridePresentDays.ToString()+ ",IsOverrideAbsentDays=" + IsOverrideAbsentDays.ToString() + ","
                       + "IsOverrideTotalWeekOffWithoutPresentCount=" + IsOverrideTotalWeekOffWithoutPresentCount.ToString() +","
                       + "IsOverrideTotalPaidHolidaysWithPresentCount=" + IsOverrideTotalPaidHolidaysWithPresentCount.ToString()+ ",IsOverrideCLCount="+ IsOverrideCLCount.ToString()+","
                       + "IsOverrideSLCount=" + IsOverrideSLCount.ToString() + ",IsOverridePLCount=" + IsOverridePLCount.ToString() + ",IsOverrideOtherLeaveCount=" + IsOverrideOtherLeaveCount.ToString()
                       + " where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between  #" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and #" + MonthEndDate + "#";
                SmartOfficePayroll_ExecuteNonQuery(strSQL);
            }
            finally
            { 
                CloseConnection();
            }
            return "";
        }

        /// <summary>
        /// Matches SalaryMonthYear exactly rather than the whole month range that
        /// AddOverridePayDays uses.
        /// </summary>
        public string DeleteOverridePayDays(int EmployeeId,DateTime SalaryMonthYear)
        {
            try
            {
                PRoll_MonthManagement objPRollMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                bool IsLocked = objPRollMonthManagement.IsAttendanceLocked(SalaryMonthYear.ToString("yyyy-MM-dd"));
                if (IsLocked)
                    return "Attendance is locked ";

                OpenConnection();
                string strSQL = "delete from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(strSQL);
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }
        /// <summary>
        /// Turns a loss-of-pay figure into pay days. For example, 30 calendar days minus 2 LOP days
        /// gives 28 pay days, saved through AddOverridePayDays with all other counts set to 0.
        /// </summary>
        public string AddLOPDays(int EmployeeId,DateTime SalaryMonthYear,decimal LOPDays)
        {
            try
            {
                PRoll_MonthManagement objPRollMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                bool IsLocked = objPRollMonthManagement.IsAttendanceLocked(SalaryMonthYear.ToString("yyyy-MM-dd"));
                if (IsLocked)
                    return "Attendance is locked ";

                OpenConnection();
                string strSQL = "select SalaryCalendayDays from proll_month where PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
                // If proll_month has no row for the month, the pay-day result depends on what this
                // scalar helper returns for an empty result.
                decimal CD = SmartOfficePayroll_ExecuteScalarDecimal(strSQL);

                decimal PayDays = CD - LOPDays;
                // The nested call opens and closes the connection itself, so the outer finally
                // closes it a second time.
                string strResult=AddOverridePayDays(EmployeeId, SalaryMonthYear, PayDays, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);
                return strResult;
            }
            finally
            {
                CloseConnection();
            }
        }

    }
}
