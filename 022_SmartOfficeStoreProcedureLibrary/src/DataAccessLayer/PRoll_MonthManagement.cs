/*
 * Reads and writes payroll-month records in the PRoll_Month table and in the tables keyed by a
 * payroll month, such as present days, salary heads, tax computation and payslips. Most methods
 * build a SQL string with the month formatted as yyyy-MM-dd, wrap it in the inherited
 * OpenConnection and CloseConnection, and pass it to the inherited SmartOfficePayroll_ helpers for
 * a scalar, a non-query or a DataSet result. Lock checks read the IsAttendanceLocked flag either
 * for one exact month or for every month on or after a given one, and can be narrowed to an
 * employee's company through the comma-wrapped CompanyIds list. Creating a month seeds its
 * checkbox list from carried-forward entries, and deleting one clears its dependent rows before
 * the month row itself. GetLeaveConflicts runs a separate parameterised SqlClient query that
 * compares approved leave with attendance logs.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Connection handling and the SmartOfficePayroll_ query helpers come from DatabaseGlobal,
    /// which gets the same tenant context that the constructor receives.
    /// </summary>
    public class PRoll_MonthManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept together with the session user so that an EmployeeDAL, or a second
        /// PRoll_MonthManagement, can be built on demand against the same tenant. The
        /// company-filtered lock checks and IsAttendanceLockedFromFuture rely on this.
        /// </summary>
        readonly TenantDbContext _tenantDbContext;
        readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Hands the tenant to the base class and also builds an AuditLogManagement bound to the
        /// same tenant and user.
        /// </summary>
        public PRoll_MonthManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a single-quoted SQL literal, for
        /// example O'Neil becomes O''Neil. A null input returns null, and string concatenation then
        /// turns it into an empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the caller's month text with Convert.ToDateTime under the current culture and
        /// keeps only the date part, so "2024-03-01 10:30" becomes "2024-03-01". Text that cannot
        /// be parsed throws FormatException before any SQL is built.
        /// </summary>
        private static string FormatPayrollMonth(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Looks up SalaryCalendayDays for the row whose PayrollMonth equals the given date
        /// exactly, so the time part and day must match the stored month value. This method does
        /// not open or close the connection itself.
        /// </summary>
        public decimal GetSalaryCalendarDays(DateTime PayrollMonth)
        {
            string sqlCommand = "select SalaryCalendayDays from PRoll_Month where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
            return SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");
        }


        /// <summary>
        /// Same exact-month lookup as above, but returns the PayrollBeginDate column. Like
        /// GetSalaryCalendarDays, it leaves connection handling to the caller.
        /// </summary>
        public DateTime GetPayrollBeginDateByPayrollMonth(DateTime PayrollMonth)
        {
            string sqlCommand = "select PayrollBeginDate from PRoll_Month where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
            return SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
        }

        /// <summary>
        /// Answers whether any payroll month on or after the given one is attendance-locked. With a
        /// positive EmployeeId, only months whose CompanyIds list covers that employee's company
        /// are counted. With zero or a negative id, every company is considered.
        /// </summary>
        public bool udf_IsAnyMonthIsLocked(DateTime PayrollMonth, int EmployeeId)
        {
            if (EmployeeId > 0)
            {
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                // Resolves the employee's company so the lock search can be narrowed to months
                // that apply to it.
                int CompanyId = employeeDAL.GetCompanyIdByEmployeeId(EmployeeId.ToString(), "");
                // CompanyIds is matched as a comma-wrapped list, and a month counts when its list
                // contains 0 or the employee's company id. For example, ",3,12," matches company
                // 12 through "%,12,%". Company 1 does not match it, because its pattern "%,1,%"
                // needs a comma on both sides of the 1.
                string sqlCommand1 = "select 1 from PRoll_Month where PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsAttendanceLocked=true and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";

                return SmartOfficePayroll_ExecuteScalarBool(sqlCommand1, "");

            }
            else
            {
                bool ReturnValue = false;
                // Without an employee there is no company filter, so a lock on any month from the
                // given one onward makes the result true.
                string sqlCommand = "select 1 from PRoll_Month where PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsAttendanceLocked=true";
                // Any row found returns 1, which the Count > 0 test below turns into true.
                int Count = SmartOfficePayroll_ExecuteScalarInt(sqlCommand, "");
                if (Count > 0)
                {
                    ReturnValue = true;
                }
                return ReturnValue;
            }
        }

        /// <summary>
        /// Despite its name, this does not test one exact month: it reports whether any
        /// PayrollMonth on or after the given date exists. The company narrowing for a positive
        /// EmployeeId works the same way as in udf_IsAnyMonthIsLocked.
        /// </summary>
        public bool IsPayrollMonthExists(DateTime PayrollMonth, int EmployeeId)
        {
            if (EmployeeId > 0)
            {
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                int CompanyId = employeeDAL.GetCompanyIdByEmployeeId(EmployeeId.ToString(), "");

                // Both delimited patterns must keep their leading and trailing commas to avoid
                // partial id matches such as 1 against 12.
                string sqlCommand1 = "select 1 from PRoll_Month where PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "#  and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";

                return SmartOfficePayroll_ExecuteScalarBool(sqlCommand1, "");
            }
            else
            {
                bool ReturnValue = false;
                string sqlCommand = "select 1 from PRoll_Month where PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                int Count = SmartOfficePayroll_ExecuteScalarInt(sqlCommand, "");
                if (Count > 0)
                {
                    ReturnValue = true;
                }
                return ReturnValue;

            }
        }

        /// <summary>
        /// Creates a payroll month and then prepares its checkbox list. It throws when a row for
        /// the same PayrollMonth already exists, and the exception message is the exact text below.
        /// </summary>
        public void AddPRoll_Month(Models.PRoll_Month objPRoll_Month)
        {
            try
            {
                OpenConnection();
                {

                    // The duplicate test compares PayrollMonth exactly. Two rows for the same
                    // calendar month with different day values would both be accepted.
                    string sqlCommand1 = "select 1 from PRoll_Month where PayrollMonth=#" + objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "#";
                    int Count = SmartOfficePayroll_ExecuteScalarInt(sqlCommand1, "");
                    if (Count > 0)
                    {
                        throw new Exception("PayrollMonth is already exists., 18, 0");

                    }


                    // Dates are written as quoted yyyy-MM-dd strings. IsAttendanceLocked goes in
                    // unquoted as the .NET text True or False, while IsPublishPayslip is turned
                    // into 0 or 1 by Convert.ToInt16. CompanyIds passes through EscapeSqlText.
                    string sqlCommand = " INSERT INTO PRoll_Month (PayrollMonth,PayrollBeginDate,PayrollEndDate, SalaryCalendayDays, IsAttendanceLocked , DailyHours,IsPublishPayslip,CompanyIds)"
                           + "Values ('"
                           + objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "',"
                           + "'" + objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd") + "',"
                           + "'" + objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd") + "', "
                           + objPRoll_Month.SalaryCalendayDays.ToString() + ", "
                           + objPRoll_Month.IsAttendanceLocked.ToString() + " , "
                           + objPRoll_Month.DailyHours.ToString() + ""
                           + "," + Convert.ToInt16(objPRoll_Month.IsPublishPayslip).ToString()
                           + ",'" + EscapeSqlText(objPRoll_Month.CompanyIds) + "' )";

                    SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

                    // Any checkbox rows left over for this month are removed before seeding, so
                    // the insert that follows does not duplicate them.
                    sqlCommand = " Delete from  Proll_MonthCheckBoxList where  PayrollMonth=#" + objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                    // Copies every checkbox entry whose IsCarryForward is 1 into the new month,
                    // and each copy starts with IsCarryForward set to 0.
                    sqlCommand = " INSERT INTO Proll_MonthCheckBoxList (CheckBoxListID,PayrollMonth,IsCarryForward) select CheckBoxListID,'" + objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "',0 from Proll_CheckBoxList where IsCarryForward=1";
                    SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

                }
            }
            finally
            {
                // Runs even when the duplicate check throws, so the connection opened above is
                // always released.
                CloseConnection();
            }
        }


        /// <summary>
        /// Only ever inserts into PRoll_PayrollMonthLockUnlock and never updates it, so each call
        /// adds one history row. ModifiedDateTime is stored to the second, and ActivityName and
        /// ModifiedBy are quote-escaped.
        /// </summary>
        public void AddUpdatePayrollMonthLockUnlock(Models.PRoll_Month objPRoll_Month)
        {
            try
            {
                OpenConnection();
                string sqlCommand = "insert into PRoll_PayrollMonthLockUnlock(PayrollMonth,ModifiedDateTime,ActivityName,ModifiedBy) values('"+ objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "','" + objPRoll_Month.ModifiedDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSqlText(objPRoll_Month.ActivityName) + "','" + EscapeSqlText(objPRoll_Month.ModifiedBy) + "')";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Rewrites every editable column of the row identified by PayrollMonthId. Before doing so,
        /// it refuses a PayrollMonth that another row already uses.
        /// </summary>
        public void UpdatePRoll_Month(Models.PRoll_Month objPRoll_Month)
        {
            try
            {
                OpenConnection();


                // Excludes the row being edited, so saving a month without changing its date does
                // not trip the duplicate test.
                string sqlCommand1 = "select 1 from PRoll_Month where PayrollMonth=#" + objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "# and PayrollMonthId<>" + objPRoll_Month.PayrollMonthId.ToString() + "";
                int Count = SmartOfficePayroll_ExecuteScalarInt(sqlCommand1, "");
                if (Count > 0)
                {
                    throw new Exception("PayrollMonth is already exists., 18, 0");

                }

                // Unlike the insert, SalaryCalendayDays and the True or False lock text are
                // written here as quoted strings, while DailyHours and the 0 or 1 publish flag
                // stay unquoted.
                string sqlCommand = "UPDATE PRoll_Month SET "
                 + "   PayrollMonth = '" + objPRoll_Month.PayrollMonth.ToString("yyyy-MM-dd") + "', "
                + " SalaryCalendayDays = '" + objPRoll_Month.SalaryCalendayDays.ToString() + "',"
                 + "IsAttendanceLocked = '" + objPRoll_Month.IsAttendanceLocked.ToString() + "',"
                 + "PayrollBeginDate='" + objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd") + "',PayrollEndDate='" + objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd") + "' , "
                  + " DailyHours = " + objPRoll_Month.DailyHours.ToString() + ""
                  + ",IsPublishPayslip=" + Convert.ToInt16(objPRoll_Month.IsPublishPayslip).ToString() + ""
                   + ",CompanyIds='" + EscapeSqlText(objPRoll_Month.CompanyIds) + "'  "

                + " WHERE  PayrollMonthId = " + objPRoll_Month.PayrollMonthId.ToString() + " ";



                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Lists approved leave days whose attendance log does not mark the day as leave, comp-off,
        /// restricted holiday, weekly off or holiday. IsSingleAttTable chooses between one shared
        /// attendance table and a per-month table.
        /// </summary>
        public DataTable GetLeaveConflicts(DateTime fromDate, DateTime toDate, bool IsSingleAttTable)
        {
            DataTable dt = new DataTable();
            // The per-month name uses fromDate only, with a month that is not zero-padded: March
            // 2024 gives AttendanceLogs_3_2024. Leave days from other months therefore find no
            // attendance row in that table.
            string tableName = IsSingleAttTable ? "AttendanceLogs" : String.Format("AttendanceLogs_{0}_{1}", fromDate.Month, fromDate.Year);
            
            // LeaveDates selects approved leaves that touch the range and start no later than
            // ToDate. DateExpanded joins master..spt_values type 'P', the numbers 0 to 2047, to
            // produce one row per leave day. A leave from the 10th to the 12th has a DATEDIFF of
            // 2, so numbers 0, 1 and 2 give the 10th, 11th and 12th. Because the final WHERE
            // compares AL columns with <> 1, days without a matching attendance row yield NULL
            // comparisons and are dropped.
            string query = @"
        WITH LeaveDates AS
        (
            SELECT 
                L.EmployeeId, 
                CAST(L.LeaveDate AS date) AS StartDate, 
                CAST(L.ToDate AS date) AS EndDate 
            FROM EmployeeLeaveEntries L 
            WHERE 
                IsApproved = 1 AND 
                ((LeaveDate >= @FromDate) 
                OR (ToDate >= @FromDate) 
                OR (@FromDate BETWEEN LeaveDate AND ToDate))
                AND LeaveDate <= @ToDate
        ),
        DateExpanded AS
        (
            SELECT 
                EmployeeId, 
                DATEADD(DAY, v.number, StartDate) AS LeaveDate 
            FROM LeaveDates LD 
            JOIN master..spt_values v 
                ON v.type = 'P' AND v.number <= DATEDIFF(DAY, StartDate, EndDate)
        )

        SELECT 
              D.EmployeeId,
        E.EmployeeCode,
        E.EmployeeName,
        D.LeaveDate, 
        AL.IsOnLeave 
    FROM DateExpanded D
    LEFT JOIN Employees E 
        ON D.EmployeeId = E.EmployeeId
        LEFT JOIN " + tableName + @" AL 
            ON D.EmployeeId = AL.EmployeeId 
            AND D.LeaveDate = AL.AttendanceDate 
        WHERE 
            (AL.IsOnLeave <> 1 
            AND AL.IsOnCompOff <> 1 
            AND IsOnRestrictedHoliday <> 1 
            AND WeeklyOff <> 1 
            AND Holiday <> 1)
    ";

            // Uses its own SqlClient connection rather than the inherited Open and Close pair, and
            // the using blocks dispose the connection, command and adapter.
            using (System.Data.SqlClient.SqlConnection conn = ConnctToDBSQLClientWeb("", true))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, conn))
                {
                    // Only the two dates are parameters; the table name has to be concatenated
                    // because SQL parameters cannot stand in for identifiers.
                    cmd.Parameters.AddWithValue("@FromDate", fromDate);
                    cmd.Parameters.AddWithValue("@ToDate", toDate);

                    using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Has two different meanings depending on EmployeeId. A positive id asks whether any month
        /// on or after the given one is locked for the employee's company. Zero or less reads the
        /// lock flag of that exact month only.
        /// </summary>
        public bool IsPayrollMonthLocked(string PayrollMonth, int EmployeeId)
        {
            if (EmployeeId > 0)
            {
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                int CompanyId = employeeDAL.GetCompanyIdByEmployeeId(EmployeeId.ToString(), "");
                string sqlCommand1 = "select 1 from PRoll_Month where IsAttendanceLocked=true and PayrollMonth>= #" + FormatPayrollMonth(PayrollMonth) + "#  and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";

                return SmartOfficePayroll_ExecuteScalarBool(sqlCommand1, "");
            }
            else
            {
                // If the helper yields null because no row exists, Convert.ToBoolean turns it into
                // false.
                string sqlCommand = "select IsAttendanceLocked from PRoll_Month where PayrollMonth=#" + FormatPayrollMonth(PayrollMonth) + "#";
                return Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlCommand, ""));
            }
           
        }

        /// <summary>
        /// Removes the override present-day rows of every employee for the month. EmployeeId is
        /// used only for the lock check, and the method returns a status message instead of
        /// throwing.
        /// </summary>
        public string DeleteOverridePayDays(string PayrollMonth, int EmployeeId)
        {
            try
            {
                OpenConnection();
                // The lock check runs first, so a locked month is reported and nothing is deleted.
                // The finally block still closes the connection on that early return.
                bool ReturnValue = IsPayrollMonthLocked(PayrollMonth, EmployeeId);
                if (ReturnValue)
                    return "Month is locked";

                // Filters on SalaryMonthYear alone, so all employees' rows for that month are
                // removed.
                string sqlCommand = "Delete from PRoll_EmployeeActualPresentDays "
                +"  WHERE  SalaryMonthYear = #" + FormatPayrollMonth(PayrollMonth) + "#";


                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
            return "Override pay days Deleted Successfullt.";
        }

        /// <summary>
        /// Stamps LastPayrollProcessOn with the server's local time, to the second, on the row for
        /// that month.
        /// </summary>
        public void UpdateLastPayrollProcessDate(string PayrollMonth)
        {
            try
            {
                OpenConnection();
                // This WHERE clause uses a quoted string literal for the date instead of the #...#
                // form used by the lookups.
                string sqlCommand = "UPDATE PRoll_Month SET "
              + "    LastPayrollProcessOn = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' "
             + "  WHERE  PayrollMonth = '" + FormatPayrollMonth(PayrollMonth) + "'";


                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Sets the lock flag of one month and does not record any history;
        /// AddUpdatePayrollMonthLockUnlock writes that separately.
        /// </summary>
        public void LockUnlockPayRollMonth(string PayrollMonth, bool IsAttendanceLocked)
        {

            try
            {
                OpenConnection();

                // The bool is written as the quoted text 'True' or 'False', and the month is
                // parsed directly rather than through FormatPayrollMonth, to the same yyyy-MM-dd
                // result.
                string sqlCommand = "UPDATE PRoll_Month SET "
                + "    IsAttendanceLocked = '" + IsAttendanceLocked.ToString() + "' "
               + "WHERE  PayrollMonth = '" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "' ";


                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Reads the overridden salary pay days for one employee and month from
        /// PRoll_EmployeeActualPresentDays.
        /// </summary>
        public decimal GetEmployeeSalaryPayDays(string PayrollMonth, string EmployeeId)
        {
            try
            {
                OpenConnection();
                // Convert.ToInt32 throws FormatException for a non-numeric EmployeeId before any
                // query runs, so only a whole number reaches the SQL text.
                string sqlCommand = "select SalaryPayDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and SalaryMonthYear=#" + FormatPayrollMonth(PayrollMonth) + "#";
                decimal output = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");
                return output;
            }

            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Returns DailyHours from the newest payroll month, chosen by descending PayrollMonth.
        /// </summary>
        public decimal GetLatestDailyHours()
        {
            try
            {
                OpenConnection();
                string sqlCommand = "select top 1 DailyHours from PRoll_Month order by PayrollMonth desc";
                decimal output = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");
                return output;
            }

            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Returns the stored month for PayrollMonthId. When no row matches, it returns a proposed
        /// next month with id 0, derived from the last created month.
        /// </summary>
        public Models.PRoll_Month GetPRoll_MonthDetails(int PayrollMonthId)
        {
            DataSet ds = new DataSet();
            // This call opens and closes its own connection before this method opens one. A result
            // of 1900-01-01 is treated as meaning that no month exists yet.
            DateTime dtMonth = GetLastMonthOfCreatedPayrollMonth();
            // With no months, the fallback is one month before today, so the default computed
            // below lands in the current month.
            if (dtMonth == Convert.ToDateTime("1900-01-01"))
                dtMonth = DateTime.Now.AddMonths(-1);
            // Moves to the following month: a last month of 2024-03-01 gives 2024-04-01. AddMonths
            // keeps the day, so the today-based fallback keeps today's day number, for example
            // 2024-05-17.
            dtMonth = dtMonth.AddMonths(1);
            // The begin date is always forced to day 1 of that month, whatever day dtMonth
            // carries.
            string BeginDate = dtMonth.Year.ToString() + "-" + dtMonth.Month.ToString() + "-01";
            int NoOfDays = DateTime.DaysInMonth(dtMonth.Year, dtMonth.Month);
            DateTime DailyBeginDate = Convert.ToDateTime(BeginDate);

            // The end date is the last day of the same month: April gives the 30th, and February
            // 2024 gives the 29th.
            DateTime DailyEndDate = Convert.ToDateTime(dtMonth.Year.ToString() + "-" + dtMonth.Month.ToString() + "-" + DateTime.DaysInMonth(dtMonth.Year, dtMonth.Month).ToString());


            // These defaults are returned when the id matches no row. SalaryCalendayDays equals
            // the number of days in the month, for example 30 for April.
            Models.PRoll_Month objPRoll_Month = new Models.PRoll_Month() { PayrollMonthId = 0,
                PayrollMonth = dtMonth, PayrollBeginDate = DailyBeginDate, PayrollEndDate = DailyEndDate, SalaryCalendayDays = Convert.ToDecimal(NoOfDays) };
            try
            {
                OpenConnection();
                {

                    string sqlCommand = "SELECT * "
                                          + "FROM   PRoll_Month WHERE PayrollMonthId = " + PayrollMonthId.ToString();

                    // The connection is closed as soon as the DataSet is filled; the finally block
                    // closes it again.
                    SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");
                    CloseConnection();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToInt16 limits the ids this method can load to 32767.
                        objPRoll_Month.PayrollMonthId = Convert.ToInt16(ds.Tables[0].Rows[0]["PayrollMonthId"]);
                        objPRoll_Month.PayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]);

                        objPRoll_Month.PayrollBeginDate = ds.Tables[0].Rows[0]["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollBeginDate"]);
                        objPRoll_Month.PayrollEndDate = ds.Tables[0].Rows[0]["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollEndDate"]);

                        objPRoll_Month.SalaryCalendayDays = Convert.ToDecimal(ds.Tables[0].Rows[0]["SalaryCalendayDays"]);
                        objPRoll_Month.IsAttendanceLocked = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsAttendanceLocked"]);
                        objPRoll_Month.IsPublishPayslip = ds.Tables[0].Rows[0]["IsPublishPayslip"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPublishPayslip"]);
                        objPRoll_Month.DailyHours = ds.Tables[0].Rows[0]["DailyHours"] == DBNull.Value ? 0.00M : Convert.ToDecimal(ds.Tables[0].Rows[0]["DailyHours"]);
                        // A null CompanyIds is read as ",0,", the all-companies form matched by
                        // the lock queries. NULL begin, end and paid-on dates become 1900-01-01,
                        // and NULL DailyHours becomes 0.
                        objPRoll_Month.CompanyIds=ds.Tables[0].Rows[0]["CompanyIds"] == DBNull.Value ? ",0," : Convert.ToString(ds.Tables[0].Rows[0]["CompanyIds"]);
                        objPRoll_Month.SalaryPaidOn = ds.Tables[0].Rows[0]["SalaryPaidOn"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["SalaryPaidOn"]);

                    }
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();

            }
            return objPRoll_Month;
        }

        /// <summary>
        /// Loads the row whose PayrollMonth equals the given date exactly. When none exists, it
        /// returns a new Models.PRoll_Month with default values rather than null. CompanyIds is not
        /// read here.
        /// </summary>
        public Models.PRoll_Month GetPRoll_MonthDetailsByMonthDateTime(DateTime PayrollMonth)
        {
            Models.PRoll_Month objPRoll_Month = new Models.PRoll_Month();

            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                {

                    string sqlCommand = "SELECT * "
                                          + "FROM   PRoll_Month WHERE PayrollMonth = #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                    SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");
                    CloseConnection();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objPRoll_Month.PayrollMonthId = Convert.ToInt16(ds.Tables[0].Rows[0]["PayrollMonthId"]);
                        objPRoll_Month.PayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]);

                        objPRoll_Month.PayrollBeginDate = ds.Tables[0].Rows[0]["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollBeginDate"]);
                        objPRoll_Month.PayrollEndDate = ds.Tables[0].Rows[0]["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollEndDate"]);

                        objPRoll_Month.SalaryCalendayDays = Convert.ToDecimal(ds.Tables[0].Rows[0]["SalaryCalendayDays"]);
                        objPRoll_Month.DailyHours = ds.Tables[0].Rows[0]["DailyHours"] == DBNull.Value ? 0.00M : Convert.ToDecimal(ds.Tables[0].Rows[0]["DailyHours"]);
                        objPRoll_Month.IsAttendanceLocked = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsAttendanceLocked"]);
                        objPRoll_Month.IsPublishPayslip = ds.Tables[0].Rows[0]["IsPublishPayslip"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPublishPayslip"]);
                        objPRoll_Month.SalaryPaidOn = ds.Tables[0].Rows[0]["SalaryPaidOn"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["SalaryPaidOn"]);
                    }
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();

            }
            return objPRoll_Month;
        }
        /// <summary>
        /// Like GetPRoll_MonthDetails but keyed by month text and run for the given AccountName.
        /// The defaults start from the month after the last created month, without the 1900-01-01
        /// fallback.
        /// </summary>
        public Models.PRoll_Month GetPRoll_MonthDetailsByMonth(string PayrollMonth, string AccountName = "")
        {
            DataSet ds = new DataSet();
            // AccountName is passed on so that both the last-month lookup and the fill below run
            // for the same account.
            var currentmonthYear = GetLastMonthOfCreatedPayrollMonth(AccountName);
            var nextmonth = currentmonthYear.AddMonths(1);
            string BeginDate = nextmonth.Year.ToString() + "-" + nextmonth.Month.ToString() + "-01";
            int NoOfDays = DateTime.DaysInMonth(nextmonth.Year, nextmonth.Month);
            DateTime DailyBeginDate = Convert.ToDateTime(BeginDate);
            DateTime DailyEndDate = Convert.ToDateTime(nextmonth.Year.ToString() + "-" + nextmonth.Month.ToString() + "-" + DateTime.DaysInMonth(nextmonth.Year, nextmonth.Month).ToString());


            Models.PRoll_Month objPRoll_Month = new Models.PRoll_Month() { PayrollMonthId = 0, PayrollMonth = nextmonth, PayrollBeginDate = DailyBeginDate, PayrollEndDate = DailyEndDate, SalaryCalendayDays = Convert.ToDecimal(NoOfDays) };
            try
            {

                string sqlCommand = "SELECT * "
                                      + "FROM   PRoll_Month WHERE PayrollMonth = #" + FormatPayrollMonth(PayrollMonth) + "#";

                // No OpenConnection or CloseConnection surrounds this fill; only the DataSet is
                // disposed in finally.
                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, AccountName);


                if (ds.Tables[0].Rows.Count > 0)
                {
                    objPRoll_Month.PayrollMonthId = Convert.ToInt16(ds.Tables[0].Rows[0]["PayrollMonthId"]);
                    objPRoll_Month.PayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]);

                    objPRoll_Month.PayrollBeginDate = ds.Tables[0].Rows[0]["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollBeginDate"]);
                    objPRoll_Month.PayrollEndDate = ds.Tables[0].Rows[0]["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollEndDate"]);

                    objPRoll_Month.SalaryCalendayDays = Convert.ToDecimal(ds.Tables[0].Rows[0]["SalaryCalendayDays"]);
                    objPRoll_Month.DailyHours = ds.Tables[0].Rows[0]["DailyHours"] == DBNull.Value ? 0.00M : Convert.ToDecimal(ds.Tables[0].Rows[0]["DailyHours"]);
                    objPRoll_Month.IsAttendanceLocked = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsAttendanceLocked"]);
                    objPRoll_Month.IsPublishPayslip = ds.Tables[0].Rows[0]["IsPublishPayslip"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPublishPayslip"]);
                }

            }
            finally
            {
                ds.Dispose();

            }
            // A loaded row whose SalaryCalendayDays is 0 gets the day count of the default month,
            // not of the loaded month. A February row stored with 0, read while the next default
            // month is May, gets 31.
            if (objPRoll_Month.SalaryCalendayDays == 0)
                objPRoll_Month.SalaryCalendayDays = NoOfDays;
            return objPRoll_Month;
        }

        /// <summary>
        /// Get Last Month of created Payroll.
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastMonthOfCreatedPayrollMonth(string AccountName = "")
        {
            // The initial value is always overwritten by the helper's result, or the exception
            // propagates, so it is never what gets returned.
            DateTime MinimumDate = DateTime.Now.AddMonths(-1);
            try
            {
                OpenConnection();

                string sqlCommand = "select top 1 PayrollMonth from PRoll_Month order by PayrollMonth desc";


                // Takes the newest PayrollMonth by descending order. Callers such as
                // GetPRoll_MonthDetails treat 1900-01-01 as meaning that no month exists.
                MinimumDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, AccountName);
            }
            finally
            {
                CloseConnection();
            }
            return MinimumDate;

        }

        /// <summary>
        /// Get First Created Month Of Current Financial Year
        /// </summary>
        /// <returns></returns>
        public DateTime GetFirstCreatedMonthOfCurrentFinancialYear()
        {
            DateTime MinimumDate;
            try
            {
                OpenConnection();
                // Works out the April-to-March year that contains today.
                int CurrentYear = Convert.ToInt16(DateTime.Now.Year);
                // January to March belong to the year that began the previous April. In February
                // 2025 the range is 2024-04-01 to 2025-03-31, and in July 2025 it is 2025-04-01 to
                // 2026-03-31.
                if (Convert.ToInt16(DateTime.Now.Month) <= 3)
                {
                    CurrentYear = CurrentYear - 1;
                }
                // Sorting ascending with top 1 picks the earliest created month inside the range.
                string sqlCommand = "select top 1 PayrollMonth from PRoll_Month where PayrollMonth between #" + Convert.ToString(CurrentYear) + "-04-01# and  #" + Convert.ToString(CurrentYear + 1) + "-03-31# order by PayrollMonth asc";


                MinimumDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
            return MinimumDate;

        }

        /// <summary>
        /// Returns every payroll month, newest first, mapped to models by column name through
        /// CommonFunction.ConvertDataTable.
        /// </summary>
        public List<Models.PRoll_Month> GetPRoll_Months()
        {
            DataSet ds = new DataSet();
            List<Models.PRoll_Month> lstPRoll_Month = new List<Models.PRoll_Month>();
            try
            {
                OpenConnection();
                string sqlCommand = " SELECT *  "
                                      + " FROM   PRoll_Month order by PayrollMonth  desc  ";

                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                lstPRoll_Month = CommonFunction.ConvertDataTable<Models.PRoll_Month>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstPRoll_Month;
        }
        /// <summary>
        /// Returns the full lock and unlock history written by AddUpdatePayrollMonthLockUnlock,
        /// newest month first.
        /// </summary>
        public List<Models.PayrollMonthLockUnlock> GetPayrollMonthLockUnlock()
        {
            DataSet ds = new DataSet();
            List<Models.PayrollMonthLockUnlock> lstPRoll_Month = new List<Models.PayrollMonthLockUnlock>();
            try
            {
                OpenConnection();
                string sqlCommand = " SELECT *  "
                                      + " FROM   PRoll_PayrollMonthLockUnlock order by PayrollMonth  desc  ";

                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                lstPRoll_Month = CommonFunction.ConvertDataTable<Models.PayrollMonthLockUnlock>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstPRoll_Month;
        }
        /// <summary>
        /// Get CreatedPRollMonthsOnwards
        /// </summary>
        /// <returns></returns>
        public int GetCreatedPRollMonthsOnwards(string PayrollMonth)
        {
            int CreatedPRollMonthsOnwards = 0;
            OpenConnection();
            // Counts the months from the given one onward, including that month itself; 0 means
            // none have been created from there on.
            string sqlCommand = " SELECT count(*)  "
                                  + " FROM   PRoll_Month where PayrollMonth>=#" + FormatPayrollMonth(PayrollMonth) + "#";


            CreatedPRollMonthsOnwards = SmartOfficePayroll_ExecuteScalarInt(sqlCommand, "");
            CloseConnection();
            return CreatedPRollMonthsOnwards;
        }


        /// <summary>
        /// Returns the day number of the newest month's PayrollBeginDate: a begin date of
        /// 2024-03-26 gives 26.
        /// </summary>
        public int GetFirstdayOfMonth()
        {
            OpenConnection();
            string sqlCommand = "select top 1  DatePart(day,PayrollBeginDate) as day from proll_Month order by PayrollMonth desc";
            int FirstdayOfMonth = SmartOfficePayroll_ExecuteScalarInt(sqlCommand, "");
            CloseConnection();
            return FirstdayOfMonth;
        }
        /// <summary>
        /// Same query as GetPRoll_Months, but returns the raw DataTable without mapping it to
        /// models.
        /// </summary>
        public DataTable GetPRoll_MonthsDataTable()
        {
            DataSet ds = new DataSet();
            List<Models.PRoll_Month> lstPRoll_Month = new List<Models.PRoll_Month>();
            try
            {
                OpenConnection();
                string sqlCommand = " SELECT *  "
                                      + " FROM   PRoll_Month order by PayrollMonth  desc  ";

                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");


            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        public DataTable GetPRoll_MonthsByFilterExpression(string FilterExpression)
        {
            DataSet ds = new DataSet();
            List<Models.PRoll_Month> lstPRoll_Month = new List<Models.PRoll_Month>();
            try
            {
                OpenConnection();
                // FilterExpression is inserted verbatim as the WHERE clause, so it must be a
                // complete, non-empty SQL condition such as IsAttendanceLocked=1. An empty string
                // leaves "where order by", which the database rejects.
                string sqlCommand = " SELECT  *  "
                                      + " FROM   PRoll_Month where " + FilterExpression + " order by PayrollMonth  desc  ";

                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");


            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        public List<string> GetCreatePayRollMonthList()
        {
            DataSet ds = new DataSet();
            List<string> lstPRoll_Month = new List<string>();
            try
            {
                OpenConnection();
                string sqlCommand = " SELECT *  "
                                      + " FROM   PRoll_Month order by PayrollMonth  desc  ";
                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Each month is formatted as MMM-yyyy, for example Mar-2024, using the current
                    // culture's month abbreviations, and the list is ordered newest first.
                    lstPRoll_Month.Add(Convert.ToDateTime(dr["PayrollMonth"]).ToString("MMM-yyyy"));
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstPRoll_Month;
        }

        public List<string> GetCreatedPayRollMonthListFromSpecificMonthOnwards(string PayrollMonth)
        {
            DataSet ds = new DataSet();
            List<string> lstPRoll_Month = new List<string>();
            try
            {
                OpenConnection();
                string sqlCommand = " SELECT *  "
                                      + " FROM   PRoll_Month where PayrollMonth>=#" + FormatPayrollMonth(PayrollMonth) + "# order by PayrollMonth  desc  ";
                SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Months from the given one onward, including it, are returned as yyyy-MM-dd
                    // strings, newest first.
                    lstPRoll_Month.Add(Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM-dd"));
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstPRoll_Month;
        }


        /// <summary>
        /// DELETE 
        /// </summary>
        /// <param name="PayrollMonthId"></param>
        public void DeletePRoll_Month(int PayrollMonthId)
        {
            try
            {
                OpenConnection();

                // Dependent tables are keyed by the month date rather than by PayrollMonthId, so
                // the date is read first.
                string sqlCommand = "select PayrollMonth from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
                DateTime PayrollMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sqlCommand, ""));


                // Clears the fixed and actual earning and deduction rows, net earnings, negative
                // salary, PF, ESI and PT deductions, present days and tax computation for that
                // date.
                sqlCommand = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                sqlCommand = "delete from PRoll_EmployeeTheoriticalFixedDeductionRates where SalaryMonthYear=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

                sqlCommand = " delete from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                sqlCommand = " delete from PRoll_EmployeeActualDeductionSalaryHeads where SalaryMonthYear=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                sqlCommand = " delete from PRoll_EmployeeNetEarnings where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                sqlCommand = " delete from Proll_EmployeeNegativeSalary where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                sqlCommand = " delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                sqlCommand = " delete from PRoll_EmployeeActualPresentDays where SalaryMonthYear=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

                sqlCommand = " delete from PRoll_EmployeeTaxComputation where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

                // The month row is removed last. If an earlier delete throws, the row remains and
                // the whole delete can be run again.
                sqlCommand = "DELETE FROM   PRoll_Month "
                   + "WHERE  PayrollMonthId = " + PayrollMonthId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");


            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Reads the exact month's lock flag for the given AccountName; if the helper returns null,
        /// Convert.ToBoolean yields false.
        /// </summary>
        public bool IsAttendanceLocked(string Payrollmonth, string AccountName = "")
        {
            bool IsLocked = false;
            try
            {
                OpenConnection();
                string sqlCommand = "select IsAttendanceLocked from PRoll_Month where PayrollMonth=#" + FormatPayrollMonth(Payrollmonth) + "#";
                IsLocked = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlCommand,  AccountName));
            }
            finally
            {
                CloseConnection();
            }
            return IsLocked;
        }
        /// <summary>
        /// Reads the exact month's IsPublishPayslip flag, using the same null-to-false conversion
        /// as IsAttendanceLocked.
        /// </summary>
        public bool IsPublishPayslip(string Payrollmonth)
        {
            bool IsPublish = false;
            try
            {
                OpenConnection();
                string sqlCommand = "select IsPublishPayslip from PRoll_Month where PayrollMonth=#" + FormatPayrollMonth(Payrollmonth) + "#";
                IsPublish = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlCommand, ""));
            }
            finally
            {
                CloseConnection();
            }
            return IsPublish;
        }

        public bool IsMonthExists(string Payrollmonth, string AccountName = "")
        {
            bool IsExists = false;
            try
            {
                OpenConnection();
                string sqlCommand = "select 1 from PRoll_Month where PayrollMonth=#" + FormatPayrollMonth(Payrollmonth) + "#";

                // A found row returns 1, which converts to true; if no row leads the helper to
                // return null, Convert.ToBoolean gives false.
                IsExists = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlCommand, AccountName));
            }
            finally
            {
                CloseConnection();
            }
            return IsExists;
        }

        /// <summary>
        /// Returns the newest PayrollMonth without opening or closing the connection itself.
        /// </summary>
        public DateTime GetLastCreatedPayrollMonth()
        {
            string sqlCommand = "select top 1 PayrollMonth from PRoll_Month order by PayrollMonth desc";
            DateTime PayrollDate = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sqlCommand, ""));
            return PayrollDate;
        }

        /// <summary>
        /// The between test includes both FromMonth and ToMonth.
        /// </summary>
        public bool IsAnyMonthLockedBetweenMonth(DateTime FromMonth, DateTime ToMonth)
        {
            string sqlCommand = "select 1 from PRoll_Month where PayrollMonth between #" + FromMonth.ToString("yyyy-MM-dd") + "# and  #" + ToMonth.ToString("yyyy-MM-dd") + "# and IsAttendanceLocked=1";
            return SmartOfficePayroll_ExecuteScalarBool(sqlCommand, "");
        }
        public bool IsAttendanceLockedFromSpecifiedMonth(string Payrollmonth)
        {
            bool ReturnValue = false;
            try
            {
                OpenConnection();
                // Finds the newest month so that the range checked below runs from the given month
                // up to it.
                string sqlCommand = "select top 1 PayrollMonth from PRoll_Month order by PayrollMonth desc";
                DateTime LastMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sqlCommand, ""));

                // True when any month from the given one through the newest created month, both
                // included, is locked.
                sqlCommand = "select 1 from PRoll_Month where PayrollMonth between #" + FormatPayrollMonth(Payrollmonth) + "# and  #" + LastMonth.ToString("yyyy-MM-dd") + "# and IsAttendanceLocked='true'";
                int Count = SmartOfficePayroll_ExecuteScalarInt(sqlCommand, "");
                if (Count > 0)
                {
                    ReturnValue = true;
                }
                else
                {
                    ReturnValue = false;
                }
            }
            finally
            {
                CloseConnection();
            }
            return ReturnValue;
        }

        /// <summary>
        /// Walks month by month from the given month to the last created month and returns true at
        /// the first locked one. If the given month is later than the last month, the loop never
        /// runs and the result is false.
        /// </summary>
        public bool IsAttendanceLockedFromFuture(string Payrollmonth)
        {
            bool ReturnValue = false;
            // A separate instance is used for the last-month lookup, because
            // GetLastMonthOfCreatedPayrollMonth opens and closes a connection itself.
            PRoll_MonthManagement prollMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            DateTime LastMonth = prollMonthManagement.GetLastMonthOfCreatedPayrollMonth();
            // AddMonths keeps the day, so the start must use the same day-of-month as the stored
            // months for the exact-match query below to hit. From 2024-01-01 to a last month of
            // 2024-04-01, it runs four queries.
            for (DateTime dtMonth = Convert.ToDateTime(Payrollmonth); dtMonth <= LastMonth; dtMonth = dtMonth.AddMonths(1))
            {
                try
                {
                    OpenConnection();
                    string sqlCommand = "select IsAttendanceLocked from PRoll_Month where PayrollMonth=#" + dtMonth.ToString("yyyy-MM-dd") + "#";
                    ReturnValue = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlCommand, ""));
                }
                finally
                {
                    CloseConnection();
                }
                if (ReturnValue)
                    return true;
            }
            return ReturnValue;
        }
        /// <summary>
        /// Returns the LastPayrollProcessOn stamp written by UpdateLastPayrollProcessDate for that
        /// month.
        /// </summary>
        public DateTime GetLastPayrollProcessOn(string Payrollmonth)
        {
            DateTime LastDate = DateTime.MinValue;
            try
            {
                OpenConnection();
                string sqlCommand = "select LastPayrollProcessOn from PRoll_Month where PayrollMonth=#" + FormatPayrollMonth(Payrollmonth) + "#";
                LastDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
            return LastDate;
        }

        public decimal GetSalaryCalendayDaysByPayrollmonth(string Payrollmonth)
        {
            decimal Calendardays;
            Calendardays = 0;
            try
            {
                OpenConnection();
                // Uses Top 1, so only one value is returned even if several rows share the date.
                string sqlCommand = "select Top 1 SalaryCalendayDays from PRoll_Month where PayrollMonth=#" + Convert.ToDateTime(Payrollmonth).ToString("yyyy-MM-dd") + "#";

                Calendardays = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommand, "");
            }
            finally
            {
                CloseConnection();
            }
            return Calendardays;
        }
        /// <summary>
        /// Reads the IsFixed30DaysInMonth flag of one salary structure; this is the only method
        /// that queries PRoll_SalaryStructure.
        /// </summary>
        public bool IsFix30DaysStructure(int SalaryStructureId)
        {
            string sqlCommand = "select IsFixed30DaysInMonth from PRoll_SalaryStructure where SalaryStructureId=" + SalaryStructureId.ToString();
            return SmartOfficePayroll_ExecuteScalarBool(sqlCommand, "");

        }


        /// <summary>
        /// Returns the month's PayrollBeginDate as yyyy-MM-dd text; its sibling below returns the
        /// same value as a DateTime.
        /// </summary>
        public string GetPayrollMonthBeginDate(DateTime PayrollMonth)
        {

            DateTime BeginDate = DateTime.MinValue;
            try
            {
                OpenConnection();
                string sqlCommand = "SELECT PayrollBeginDate "
                                       + "FROM   PRoll_Month WHERE PayrollMonth = #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                BeginDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
                CloseConnection();
            }
            finally
            {
                CloseConnection();
            }
            return BeginDate.ToString("yyyy-MM-dd");
        }
        public DateTime GetPayrollMonthBeginDate_DateTime(DateTime PayrollMonth)
        {

            DateTime BeginDate = DateTime.MinValue;
            try
            {
                OpenConnection();
                string sqlCommand = "SELECT PayrollBeginDate "
                                       + "FROM   PRoll_Month WHERE PayrollMonth = #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                BeginDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
                CloseConnection();
            }
            finally
            {
                CloseConnection();
            }
            return BeginDate;
        }

        /// <summary>
        /// The variables named BeginDate and NextMonthDate both hold PayrollEndDate, which is
        /// returned unchanged as yyyy-MM-dd text.
        /// </summary>
        public string GetPayrollMonthEndDate(DateTime PayrollMonth)
        {
            DateTime BeginDate = DateTime.MinValue;
            try
            {
                OpenConnection();
                string sqlCommand = "SELECT PayrollEndDate "
                                       + "FROM   PRoll_Month WHERE PayrollMonth = #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                BeginDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
                CloseConnection();
            }
            finally
            {
                CloseConnection();
            }
            DateTime NextMonthDate = BeginDate;

            return NextMonthDate.ToString("yyyy-MM-dd");

        }
        /// <summary>
        /// Maps a PayrollMonthId back to its PayrollMonth date.
        /// </summary>
        public DateTime GetPayrollMonthByPayrollMonthId(int PayrollMonthId)
        {
            DateTime BeginDate = DateTime.MinValue;
            try
            {
                OpenConnection();
                string sqlCommand = "SELECT PayrollMonth "
                                       + "FROM   PRoll_Month WHERE PayrollMonthId = " + PayrollMonthId.ToString();

                BeginDate = SmartOfficePayroll_ExecuteScalarDateTime(sqlCommand, "");
                CloseConnection();
            }
            finally
            {
                CloseConnection();
            }
            return BeginDate;
        }

        /// <summary>
        /// Replaces a payslip record by deleting and then inserting. The key is the employee, the
        /// month and all four payslip-type flags, so each flag combination keeps its own row. The
        /// method does not open or close the connection itself.
        /// </summary>
        public void AddEditPaylip(int EmployeeId, string PayrollMonth, string PayslipName, string LastModifiedBy,int IsSalaryPayslip, int IsReimbrusmentPayslip, int IsExpenseClaimPayslip, int IsFinalSettlementPayslip)
        {

            // The delete compares against the month normalised to yyyy-MM-dd.
            string sqlCommand= String.Format("Delete from     HRMS_Payslip "
                                          + "WHERE EmployeeId={0} and PayrollMonth='{1}' and IsSalaryPayslip={2} and IsReimbrusmentPayslip={3} and IsExpenseClaimPayslip={4} and IsFinalSettlementPayslip={5}",
                                      EmployeeId, FormatPayrollMonth(PayrollMonth), IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip);

            SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");


            // The insert stores the caller's PayrollMonth text as given, escaped but not
            // normalised. A value such as "2024-03-01 00:00:00" is stored in full, while the
            // delete compared "2024-03-01". LastModifiedOn is the server's local time.
            sqlCommand = "INSERT INTO HRMS_Payslip (EmployeeId, PayrollMonth, PayslipName, LastModifiedBy, IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip, LastModifiedOn) " +
        String.Format("VALUES ({0}, '{1}', '{2}', '{3}', {4}, {5}, {6}, {7}, '{8:yyyy-MM-dd HH:mm:ss}')",
        EmployeeId, EscapeSqlText(PayrollMonth), EscapeSqlText(PayslipName), EscapeSqlText(LastModifiedBy), IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip, DateTime.Now);

            SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");


        }

    }
}
