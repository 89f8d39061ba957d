/*
 * Builds SQL text for employee and payroll tables and runs it through the SmartOfficePayroll_*
 * executors inherited from DatabaseGlobal. Values are concatenated into each statement only after
 * passing through small helpers: SqlText escapes quotes, SqlNumber reduces input to an integer,
 * SqlColumn brackets an identifier and SqlDate checks that a string parses as a date. Several
 * methods wrap execution in OpenConnection and CloseConnection, with the close in a finally block,
 * while the others call the executor directly. The constructor keeps the tenant context and
 * session user and builds an audit-log helper from them.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class EmployeeManagement : DatabaseGlobal
    {
        TenantDbContext _tenantDbContext;
        SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        int MAX_DEGREE_OF_PARALLELISM = 4;
        public EmployeeManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; a null value becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Convert.ToInt64 throws on text that is not an integer, such as "12a", so it never
        /// reaches the query; "0042" comes out as "42" and a null object as "0".
        /// </summary>
        private static string SqlNumber(object value)
        {
            return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Doubles any closing bracket inside the name before wrapping it, so a]b becomes [a]]b]
        /// and is read as a single identifier.
        /// </summary>
        private static string SqlColumn(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Tries the invariant culture first, then the current culture, and throws FormatException
        /// if neither parses. The original string is returned unchanged, not reformatted, so the
        /// caller's text is what ends up in the query.
        /// </summary>
        private static string SqlDate(string value)
        {
            DateTime parsed;
            if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed) && !DateTime.TryParse(value, out parsed))
                throw new FormatException("Invalid date value: " + value);
            return value;
        }

        public void AddPayrollProcessLogs(PayrollProcessLogs objPayrollProcessLogs)
        {
            try
            {
                OpenConnection();
                // PayrollMonth is written as a date only, while ModifiedDateTime keeps the time of
                // day in 24-hour form.
                string str = "insert into PRoll_PayrollProcessLogs(EmployeeCode,EmployeeName,FilterLocation,FilterBranch,FilterDepartment,PayrollMonth,ModifiedDateTime,ModifiedBy) values('" + SqlText(objPayrollProcessLogs.EmployeeCode) + "','" + SqlText(objPayrollProcessLogs.EmployeeName) + "','" + SqlText(objPayrollProcessLogs.FilterLocation) + "','" + SqlText(objPayrollProcessLogs.FilterBranch) + "','" + SqlText(objPayrollProcessLogs.FilterDepartment) + "','" + objPayrollProcessLogs.PayrollMonth.ToString("yyyy-MM-dd") + "','" + objPayrollProcessLogs.ModifiedDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(objPayrollProcessLogs.ModifiedBy) + "')";
                SmartOfficePayroll_ExecuteNonQuery(str, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public int GetCategoryIdByEmployeeId(string EmployeeId)
        {
            try
            {
                // The connection opens before the scalar read and is closed in finally, even when
                // the query throws.
                OpenConnection();
                string Query = "Select CategoryId from Employees where EmployeeId=" + SqlNumber(EmployeeId);
                return SmartOfficePayroll_ExecuteScalarInt(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// In LIKE, the underscore matches any single character, so this selects Employees columns
        /// whose names contain Custom followed by at least one more character.
        /// </summary>
        public DataTable GetEmployeeCustomFields(string CloudAccountName = "")
        {
            var query = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'Employees' and COLUMN_NAME like '%Custom_%'";
            return SmartOfficePayroll_ReturnDataTable(query, CloudAccountName);
        }

        public bool IsEmployeeSeniorSetizen(int EmployeeId)
        {
            string Query = "Select DOB from employees where RecordStatus=1 and EmployeeId=" + EmployeeId.ToString();
            DateTime DOB = SmartOfficePayroll_ExecuteScalarDateTime(Query,"");
            double age = CommonFunction.DateDiff(DateInterval.Year, DOB.Date, DateTime.Now.Date);
            // Sixty is the threshold: a computed age of 60 returns true, 59 returns false.
            if (age >= 60.0)
                return true;
            else
                return false;
        }
        public DataTable GetEmployeeGrosCTCByEmployeeIdAndSalaryMonth(string EmployeeId, string SalaryMonth)
        {
            // The subquery finds the latest EffectiveFrom on or before SalaryMonth for the same
            // employee. For example, with rows effective in January and July and a salary month in
            // May, only the January row comes back.
            var Query = "SELECT e1.EmployeeId, e1.CTC, e1.GrossSalary, e1.EffectiveFrom " +
                      "FROM EmployeesGrossCTC AS e1 " +
                      "where e1.EmployeeId=" + SqlNumber(EmployeeId) + "  " +
                      "and e1.EffectiveFrom = ( " +
                      $"   SELECT MAX(e2.EffectiveFrom)  " +
                      $"   FROM EmployeesGrossCTC AS e2  " +
                      $"   WHERE e2.EmployeeId = e1.EmployeeId " +
                      $"     AND e2.EffectiveFrom <= #{SqlDate(SalaryMonth)}#);";
            return SmartOfficePayroll_ReturnDataTable(Query,"");
        }

        public string GetCustomFieldValue(string EmployeeId, string FieldName)
        {
            // FieldName is used as a bracketed column name, and the result is that column's value
            // on the matching employee row.
            return SmartOfficePayroll_ExecuteScalarString("select " + SqlColumn(FieldName) + " from employees where EmployeeId=" + SqlNumber(EmployeeId), "");
        }

        public DataTable GetAllCustomFields()
        {
            // Each stored name gets the Custom_ prefix, so the results are in the same form as the
            // employee column names read by GetCustomFieldValue.
            return SmartOfficePayroll_ReturnDataTable("select 'Custom_'+FieldName as FieldName from EmployeeCustomFields", "");
        }

        public int GetCompanyIdByEmployeeId(object EmployeeId, string CloudAccountName = "")
        {
            try
            {
                OpenConnection();
                string Query = "Select CompanyId from Employees where EmployeeId=" + SqlNumber(EmployeeId);
                return SmartOfficePayroll_ExecuteScalarInt(Query, CloudAccountName);
            }
            finally
            {
                CloseConnection();
            }
        }

        public void DeleteEarnedAmountForValitToChanges(int salarystructureid, string ValidTo, int SalaryHeadId)
        {
            // The date is checked before any connection opens, so a bad value throws without
            // touching the database.
            ValidTo = SqlDate(ValidTo);
            try
            {
                OpenConnection();
                // Each of the four deletes removes rows for this salary head dated strictly after
                // ValidTo, for every employee on the salary structure. Rows dated exactly ValidTo
                // are kept. The deletes run as separate calls: actual deductions, theoretical
                // deduction rates, actual earnings, then theoretical earning details.
                string Query = "Delete From PRoll_EmployeeActualDeductionSalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear>#" + ValidTo + "# and EmployeeId in (select EmployeeId " +
                    " from employees where salarystructureid=" + salarystructureid.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");

                Query = "Delete From PRoll_EmployeeTheoriticalFixedDeductionRates where SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear>#" + ValidTo + "# and EmployeeId in (select EmployeeId" +
                    " from employees where salarystructureid=" + salarystructureid.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");

                Query = "Delete From PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear>#" + ValidTo + "# and EmployeeId in (select EmployeeId" +
                    " from employees where salarystructureid=" + salarystructureid.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");

                Query = "Delete From PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear>#" + ValidTo + "# and EmployeeId in (select EmployeeId" +
                    " from employees where salarystructureid=" + salarystructureid.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
