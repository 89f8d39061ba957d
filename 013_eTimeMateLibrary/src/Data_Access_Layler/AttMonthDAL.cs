/*
 * Reads and writes PRoll_Month rows, where each row is a payroll month with a begin date, an end
 * date, an IsAttendanceLocked flag and a CompanyIds list. It also answers whether attendance for
 * given dates falls inside a locked month. Every query is built as a SQL string and run through
 * the inherited eTime_ helpers, and writes are generated from a Hashtable of column values. Some
 * lock checks first find the employee's company through EmployeeDAL and then filter on CompanyIds,
 * where a listed 0 matches any company. Each add, update or delete is followed by a LoggingDAL
 * entry.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class AttMonthDAL : DatabaseGlobal
    {
        /// <summary>
        /// Created in the constructor with the same tenant and user, so log entries are written
        /// against the tenant this instance queries.
        /// </summary>
        private LoggingDAL objLoggingManagement;
        /// <summary>
        /// Kept with the session user so that the EmployeeDAL, SettingsDAL and DataGridDAL
        /// instances created inside methods run against the same tenant.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public AttMonthDAL(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }



        /// <summary>
        /// A PayrollMonthId above zero selects an update of the row chosen by FilterExpression;
        /// zero or a missing key (Convert.ToInt32 of null is 0) selects an insert. The caller's
        /// Hashtable is modified, and it must hold PayrollMonth, because that value is read for the
        /// log text after the write has already run.
        /// </summary>
        public string AddorEditAttMonth(Hashtable objHashtable, string FilterExpression)
        {
            string strCommand;
            if (Convert.ToInt32(objHashtable["PayrollMonthId"]) > 0)
            {
                // The id is dropped before the command is generated so that it is not written as a
                // column value.
                objHashtable.Remove("PayrollMonthId");
                strCommand = generateUpdateCommand("PRoll_Month", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(strCommand);
                objLoggingManagement.InserLog(" Month  updated  - " + objHashtable["PayrollMonth"].ToString().Trim(), "0", "0");
                return ("Month Updated Successfully.");
            }
            objHashtable.Remove("PayrollMonthId");
            strCommand = generateInsertCommand("PRoll_Month", objHashtable);
            eTime_ExecuteNonQuery(strCommand);
            objLoggingManagement.InserLog(" Month  Created  - " + objHashtable["PayrollMonth"].ToString().Trim(), "0", "0");
            return ("Month Added Successfully.");
        }

        public DateTime GetPayrollMonthByPayrollMonthId(string PayrollMonthId)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text before any SQL runs, and
            // re-formatting the parsed number lets only digits reach the query.
            string strSQL = "select PayrollMonth from PRoll_Month where PayrollMonthId=" + Convert.ToInt32(PayrollMonthId).ToString();
            return eTime_ExecuteScalarDateTime(strSQL);
        }

        /// <summary>
        /// Parses with the current culture and emits yyyy-MM-dd, e.g. "5 Mar 2024" becomes
        /// "2024-03-05"; unparseable text throws FormatException, and null becomes "0001-01-01".
        /// </summary>
        private static string FormatSqlDate(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        public DateTime GetPayrollMonthByPayrollBeginDate(string PayrollBeginDate)
        {
            // The caller's text is used as-is inside a quoted literal, with single quotes doubled
            // and null turned into an empty literal, and the query returns the PayrollMonth of the
            // row whose begin-to-end range contains it.
            string strSQL = "select PayrollMonth from PRoll_Month where '" + (PayrollBeginDate ?? "").Replace("'", "''") +
                            "' between PayrollBeginDate and PayrollEndDate";
            return eTime_ExecuteScalarDateTime(strSQL);
        }



        public string DeleteAttMonth(int PayrollMonthId)
        {
            // The month date is read before the delete so the log can still name it after the row
            // is gone.
            string strSQL = "Select PayrollMonth  from PRoll_Month where PayrollMonthId=" +
                            PayrollMonthId.ToString();
            DateTime tP = eTime_ExecuteScalarDateTime(strSQL);
            string strCommand = "Delete from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
            eTime_ExecuteNonQuery(strCommand);
            // Day is formatted without a leading zero, e.g. 2024-03-05 is logged as "2024-03-5".
            objLoggingManagement.InserLog(" Month  Deleted  - " + tP.ToString("yyyy-MM-d").Trim(), "0", "0");
            return ("AttMonth Month Successfully.");
        }



        /// <summary>
        /// A range counts as locked when the flag of a month containing FromDate or ToDate is set;
        /// only the two endpoints are tested, so a month lying entirely between them does not
        /// match. With EmployeeId above zero, only months whose CompanyIds list holds 0 or the
        /// employee's company are considered.
        /// </summary>
        public bool IsAttendanceLocked(string FromDate, string ToDate, int EmployeeId = 0, string CloudAccountName = "")
        {
            FromDate = FormatSqlDate(FromDate);
            ToDate = FormatSqlDate(ToDate);
            if (EmployeeId > 0)
            {
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                int CompanyId = employeeDAL.GetCompanyIdByEmployeeId(EmployeeId.ToString(), CloudAccountName);
                // The LIKE patterns need the id enclosed in commas, so CompanyIds must be stored
                // comma-wrapped: '%,5,%' matches ",3,5,7," but not ",15,".
                string strSQL = "SELECT top 1 IsAttendanceLocked FROM PRoll_Month where (#" + FromDate + "# between PayrollBeginDate and PayrollEndDate or #" + ToDate + "# between PayrollBeginDate and PayrollEndDate) and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";
                return eTime_ExecuteScalarbool(strSQL, CloudAccountName);
            }
            else
            {
                string strSQL = "SELECT top 1 IsAttendanceLocked FROM PRoll_Month where (#" + FromDate + "# between PayrollBeginDate and PayrollEndDate or #" + ToDate + "# between PayrollBeginDate and PayrollEndDate)";
                return eTime_ExecuteScalarbool(strSQL, CloudAccountName);
            }
        }



        /// <summary>
        /// Picks the unlocked month with the latest PayrollEndDate among those already begun by
        /// today and returns its begin date. For example, with unlocked March and April rows and
        /// today in April, April's begin date is returned.
        /// </summary>
        public DateTime FetchPayrollBeginDateFromLockedMonth()
        {
            string strSQL = "SELECT top 1 PayrollBeginDate  FROM PRoll_Month where IsAttendanceLocked=0 and PayrollBeginDate<='" + DateTime.Now.ToString("yyyy-MM-dd") + "' order by PayrollEndDate desc ";
            return eTime_ExecuteScalarDateTime(strSQL);
        }



        /// <summary>
        /// Walks day by day from FromDate to ToDate and returns the first day that lies in no month
        /// row or in an unlocked month. If every day is in a locked month, it returns 1900-01-01.
        /// For example, with March locked and April unlocked, 2024-03-30 to 2024-04-02 returns
        /// 2024-04-01.
        /// </summary>
        public DateTime AttEndanceUnLockFromTheMonth(string FromDate, string ToDate, string CloudAccountName)
        {
            DateTime StartDate = Convert.ToDateTime(FromDate);
            DateTime EndDate = Convert.ToDateTime(ToDate);
            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // The month rows are fetched once, and each day is then matched in memory with
            // DataTable.Select, so the loop issues no query per day.
            DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("PRoll_Month", "", 0, "", "", CloudAccountName);
            for (DateTime dDate = StartDate; dDate <= EndDate; dDate = dDate.AddDays(1))
            {
                // The day is written as a quoted yyyy-MM-dd literal for the Select filter
                // expression compared against the begin and end columns.
                string strDate = "'" + dDate.ToString("yyyy-MM-dd") + "'";
                var row = dt.Select(strDate + ">=PayrollBeginDate and " + strDate + "<=PayrollEndDate").FirstOrDefault();
                if (row != null)
                {
                    if (!Convert.ToBoolean(row["IsAttendanceLocked"]))
                    {
                        return dDate;
                    }
                }
                else
                {
                    return dDate;
                }
            }
            // Sentinel meaning no unlocked or uncovered day was found in the range.
            return Convert.ToDateTime("1900-01-01");
        }



        /// <summary>
        /// Only FromDate is tested, against months whose CompanyIds list holds 0 or the given
        /// company.
        /// </summary>
        public bool IsAttendanceLockedByCompanyId(string FromDate, string ToDate, int CompanyId, string CloudAccountName = "")
        {
            FromDate = FormatSqlDate(FromDate);
            string strSQL = "";
            // DatabaseType is a static on DatabaseGlobal, so this choice is process-wide rather
            // than per tenant; the Oracle text states the same inclusive range with <= and >=
            // instead of BETWEEN.
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                strSQL = "select IsAttendanceLocked from PRoll_Month where PayrollBeginDate<=#" + FromDate + "#  and PayrollEndDate>=#" + FromDate + "#  and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";
            }
            else
            {
                strSQL = string.Format("select IsAttendanceLocked from PRoll_Month where #{0}# between PayrollBeginDate and PayrollEndDate   and (CompanyIds like '%,0,%' or CompanyIds like '%,{1},%' )", FromDate, CompanyId);
            }
            return (eTime_ExecuteScalarbool(strSQL, CloudAccountName));
        }



        /// <summary>
        /// The mastersettings flag IsAttLockByCompany decides whether the employee's company filter
        /// is added. In both cases only FromDate is tested, and the Oracle branch again spells the
        /// inclusive range with &lt;= and &gt;=.
        /// </summary>
        public bool IsAttendanceLockedByEmployeeId(string FromDate, string ToDate, int EmployeeId, string CloudAccountName = "")
        {
            FromDate = FormatSqlDate(FromDate);
            string strSQL = "";
            SettingsDAL settingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (settingsDAL.GetSettingsScalerBool("mastersettings", "IsAttLockByCompany", CloudAccountName))
            {
                EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                int CompanyId = employeeDAL.GetCompanyIdByEmployeeId(EmployeeId.ToString(), CloudAccountName);
                if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    strSQL = "select IsAttendanceLocked from PRoll_Month where PayrollBeginDate<=#" + FromDate + "#  and PayrollEndDate>=#" + FromDate + "#  and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";
                }
                else
                {
                    strSQL = "select IsAttendanceLocked from PRoll_Month where #" + FromDate + "# between PayrollBeginDate and PayrollEndDate   and (CompanyIds like '%,0,%' or CompanyIds like '%," + CompanyId.ToString() + ",%' )";
                }
            }
            else
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    strSQL = "select IsAttendanceLocked from PRoll_Month where PayrollBeginDate<=#" + FromDate + "#  and PayrollEndDate>=#" + FromDate + "#";
                }
                else
                {
                    strSQL = "select IsAttendanceLocked from PRoll_Month where #" + FromDate + "# between PayrollBeginDate and PayrollEndDate";
                }
            }

            return (eTime_ExecuteScalarbool(strSQL, CloudAccountName));
        }



        /// <summary>
        /// Finds the ShiftRegularizeCutOff rule for the employee's company whose FromDay..ToDay
        /// band contains FromDate's day of month, and reports a lock when today's day is past that
        /// rule's CutOffDay. For example, with FromDate 2024-05-10 and a rule 1–15 with cut-off 20,
        /// the result is true on the 22nd and false on the 18th.
        /// </summary>
        public bool IsShiftRegisterLocked(string FromDate, string ToDate, string EmployeeId)
        {
            EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            string strSQL = "select count(*) from ShiftRegularizeCutOff";
            eTime_ExecuteScalarInt(strSQL);
            int CompanyId = employeeDAL.GetCompanyIdByEmployeeId(EmployeeId);
            int FromDay = Convert.ToDateTime(FromDate).Day;
            int ToDay = Convert.ToDateTime(ToDate).Day;
            strSQL = "select CutOffDay from ShiftRegularizeCutOff where " + FromDay.ToString() + " between FromDay and ToDay and isvalid=1 and CompanyId=" + CompanyId;
            int CutOffDay = eTime_ExecuteScalarInt(strSQL);
            strSQL = "select CutOffDay from ShiftRegularizeCutOff where " + ToDay.ToString() + " between FromDay and ToDay and isvalid=1 and CompanyId=" + CompanyId;
            int ToDayCutOffDay = eTime_ExecuteScalarInt(strSQL);
            // A cut-off of 0 is treated as no rule, so the method returns false.
            if (DateTime.Now.Day > CutOffDay && CutOffDay > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Web-application admins always get false. An employee whose joining date equals FromDate
        /// with status "Working" also gets false. Otherwise, when FromDate is not the joining date,
        /// FromDate's month lock is checked. When it is the joining date, status is "Resigned" and
        /// ToDate is not the resignation date, ToDate's month is checked instead. Any other case
        /// returns false.
        /// </summary>
        public bool IsAttendanceLocked_ImportExcel(string FromDate, string ToDate, string EmployeeId, string Status)
        {
            bool Function_Result = false;
            if (IsWebApplication && Convert.ToBoolean(this.objSessionSystemUser.IsAdmin))
            {
                return Function_Result;
            }
            EmployeeDAL employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            Staff objEmployee = employeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId),"");
            if (Convert.ToDateTime(objEmployee.DOJ) == Convert.ToDateTime(FromDate) && Status == "Working")
                return false;


            string strSQL = "";
            SettingsDAL settingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (settingsDAL.GetSettingsScalerBool("mastersettings", "IsAttLockByCompany"))
            {
                if (Convert.ToDateTime(objEmployee.DOJ) != Convert.ToDateTime(FromDate))
                {
                    // With the company setting on, the employee's BranchId is the value matched
                    // against the CompanyIds list.
                    strSQL = "select IsAttendanceLocked from PRoll_Month where #" + FormatSqlDate(FromDate) + "# between PayrollBeginDate and PayrollEndDate   and (CompanyIds like '%,0,%' or CompanyIds like '%," + objEmployee.BranchId.ToString() + ",%' )";
                    Function_Result = eTime_ExecuteScalarbool(strSQL);
                    return Function_Result;
                }
                else
                {
                    if (Convert.ToDateTime(objEmployee.DOR) != Convert.ToDateTime(ToDate) && Status == "Resigned")
                    {
                        strSQL = "select IsAttendanceLocked from PRoll_Month where #" + FormatSqlDate(ToDate) + "# between PayrollBeginDate and PayrollEndDate   and (CompanyIds like '%,0,%' or CompanyIds like '%," + objEmployee.BranchId.ToString() + ",%' )";
                        Function_Result = eTime_ExecuteScalarbool(strSQL);
                        return Function_Result;

                    }
                }
            }
            else
            {
                if (Convert.ToDateTime(objEmployee.DOJ) != Convert.ToDateTime(FromDate))
                {
                    strSQL = "select IsAttendanceLocked from PRoll_Month where #" + FormatSqlDate(FromDate) + "# between PayrollBeginDate and PayrollEndDate";
                    Function_Result = eTime_ExecuteScalarbool(strSQL);
                    return Function_Result;
                }
                else
                {
                    if (Convert.ToDateTime(objEmployee.DOR) != Convert.ToDateTime(ToDate) && Status == "Resigned")
                    {
                        strSQL = "select IsAttendanceLocked from PRoll_Month where #" + FormatSqlDate(ToDate) + "# between PayrollBeginDate and PayrollEndDate";
                        Function_Result = eTime_ExecuteScalarbool(strSQL);
                        return Function_Result;
                    }
                }
            }
            return Function_Result;
        }



        public AttMonth GetAttMonthDetails(int PayrollMonthId)
        {
            AttMonth objAttMonth = new AttMonth();

            string strSQL = "select * from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
            DataTable dt = eTime_ReturnDataTable(strSQL);
            if (dt.Rows.Count > 0)
            {
                // PayrollMonth is returned as text such as "Mar-2024".
                objAttMonth.PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                // A null begin date falls back to the first of the payroll month, e.g. 2024-03-01.
                objAttMonth.PayrollBeginDate = dt.Rows[0]["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("yyyy-MM") + "-01" : Convert.ToDateTime(dt.Rows[0]["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                // A null end date falls back to the 28th of the payroll month whatever the month's
                // length, e.g. 2024-03-28.
                objAttMonth.PayrollEndDate = dt.Rows[0]["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("yyyy-MM") + "-28" : Convert.ToDateTime(dt.Rows[0]["PayrollEndDate"]).ToString("yyyy-MM-dd");

                // SalaryCalendayDays and IsAttendanceLocked must be non-null, because Convert
                // throws InvalidCastException on DBNull; if no row is found, a default AttMonth is
                // returned.
                objAttMonth.SalaryCalendayDays = Convert.ToDouble(dt.Rows[0]["SalaryCalendayDays"]);
                objAttMonth.IsAttendanceLocked = Convert.ToInt16(dt.Rows[0]["IsAttendanceLocked"]);
                objAttMonth.CompanyIds = dt.Rows[0]["CompanyIds"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["CompanyIds"]);
            }
            dt.Dispose();
            return objAttMonth;

        }



        public AttMonth GetAttMonthDetailsByMonth(string PayrollMonth)
        {
            AttMonth objAttMonth = new AttMonth();

            // Matches on the exact PayrollMonth date, so the caller's text must parse to that
            // stored date.
            string strSQL = "select * from PRoll_Month where PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
            DataTable dt = eTime_ReturnDataTable(strSQL);
            if (dt.Rows.Count > 0)
            {
                objAttMonth.PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                objAttMonth.PayrollBeginDate = dt.Rows[0]["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("yyyy-MM") + "-01" : Convert.ToDateTime(dt.Rows[0]["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate = dt.Rows[0]["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("yyyy-MM") + "-28" : Convert.ToDateTime(dt.Rows[0]["PayrollEndDate"]).ToString("yyyy-MM-dd");

                objAttMonth.SalaryCalendayDays = Convert.ToDouble(dt.Rows[0]["SalaryCalendayDays"]);
                objAttMonth.IsAttendanceLocked = Convert.ToInt16(dt.Rows[0]["IsAttendanceLocked"]);
                objAttMonth.PayrollMonthId = Convert.ToInt16(dt.Rows[0]["PayrollMonthId"]);
            }
            dt.Dispose();
            return objAttMonth;

        }



        public AttMonth GetPayrollMonthFromMonthYear(int year, int month)
        {
            AttMonth objAttMonth = new AttMonth();
            // Matches on the calendar year and month of PayrollMonth, so any day within that month
            // finds the row.
            string strSQL = string.Format(" SELECT * FROM PRoll_Month WHERE YEAR(PayrollMonth) = {0} AND MONTH(PayrollMonth) = {1}", year, month);
            DataTable dt = eTime_ReturnDataTable(strSQL);
            if (dt.Rows.Count > 0)
            {
                objAttMonth.PayrollMonthId = Convert.ToInt32(dt.Rows[0]["PayrollMonthId"]);
                objAttMonth.PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                objAttMonth.PayrollBeginDate = Convert.ToDateTime(dt.Rows[0]["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate = Convert.ToDateTime(dt.Rows[0]["PayrollEndDate"]).ToString("yyyy-MM-dd");
            }
            else
            {
                // With no row, the calendar month's bounds are used and PayrollMonthId keeps its
                // default, e.g. (2024, 2) gives 2024-02-01 to 2024-02-29. An invalid month throws
                // ArgumentOutOfRangeException only on this path.
                objAttMonth.PayrollBeginDate = new DateTime(year, month, 1).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate= new DateTime(year, month, DateTime.DaysInMonth(year, month)).ToString("yyyy-MM-dd");
            }
            dt.Dispose();
            return objAttMonth;
        }


        public async Task<AttMonth> GetPayrollMonthFromMonthYearAsync(int year, int month, string CloudAccountName)
        {
            AttMonth objAttMonth = new AttMonth();
            string strSQL = string.Format(" SELECT * FROM PRoll_Month WHERE YEAR(PayrollMonth) = {0} AND MONTH(PayrollMonth) = {1}", year, month);
            // Same lookup as GetPayrollMonthFromMonthYear, but against the named cloud account;
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context.
            using (DataTable dt = await eTime_ReturnDataTable_CloudAsync(strSQL, CloudAccountName).ConfigureAwait(false))
            {
                if (dt.Rows.Count > 0)
                {
                    objAttMonth.PayrollMonthId = Convert.ToInt32(dt.Rows[0]["PayrollMonthId"]);
                    objAttMonth.PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                    objAttMonth.PayrollBeginDate = Convert.ToDateTime(dt.Rows[0]["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                    objAttMonth.PayrollEndDate = Convert.ToDateTime(dt.Rows[0]["PayrollEndDate"]).ToString("yyyy-MM-dd");
                }
                else
                {
                    objAttMonth.PayrollBeginDate = new DateTime(year, month, 1).ToString("yyyy-MM-dd");
                    objAttMonth.PayrollEndDate = new DateTime(year, month, DateTime.DaysInMonth(year, month)).ToString("yyyy-MM-dd");
                }
                dt.Dispose();
                return objAttMonth;
            }
        }

        public List<AttMonth> GetAttMonthList(string PayrollMonth)
        {
            AttMonth objAttMonth = new AttMonth();
            // Only months with IsAttendanceLocked = 1 on that exact PayrollMonth date are mapped
            // to AttMonth objects.
            string strSQL = "select * from PRoll_Month where IsAttendanceLocked =1 and PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
            DataTable dt = eTime_ReturnDataTable(strSQL);
            return CommonFunction.ConvertDataTable<AttMonth>(dt);

        }


    }
}
