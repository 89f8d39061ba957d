/*
 * Reads payroll salary-head data from the tenant database through the connection and fill helpers
 * inherited from DatabaseGlobal, building SQL text and returning DataTables, a flag or model
 * lists. Each public method opens the shared connection, runs its queries, and closes the
 * connection in a finally block, so calls are self-contained and need no set-up order beyond
 * construction. The monthly report method runs one employee query and then one salary-head query
 * per employee, folding the heads into a single display string.
 */
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Class: Salary Head Details Management
    /// </summary>

    public class SalaryHeadDetailsManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;

        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        #region Constructor
        /// <summary>
        /// Passes the tenant to the base class so its connection helpers target that tenant, and
        /// builds the audit logger with the same tenant and session user.
        /// </summary>
        public SalaryHeadDetailsManagement(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        #endregion

        /// <summary>
        /// Returns one row per employee per fixed earning head, with the head amount and name
        /// aliased as Amount and Name; inner joins leave out employees lacking a department or any
        /// rate rows.
        /// </summary>
        public DataTable GetAllSalaryHeads()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                string sqlQuery = string.Empty;

                sqlQuery = " select Employees.EmployeeCode,Employees.EmployeeName,Employees.Designation," +
                                "Departments.DepartmentFName,PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount as Amount," +
                                "PRoll_SalaryHeads.SalaryHeadName as Name from Employees " +
                                "inner join Departments " +
                                "on Employees.DepartmentId=Departments.DepartmentId " +
                                "inner join PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails " +
                                "on Employees.EmployeeId=PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId " +
                                "inner join PRoll_SalaryHeads " +
                                "on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId ";

                SmartOfficePayroll_FillDataset(sqlQuery, "", ds);

            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Reads the IsShowZeroValueInPayslip flag of the head whose print name matches; a null
        /// name is sent as an empty string.
        /// </summary>
        public bool ShowZeroValueInPayslip(string SalaryHeadPrintName)
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                string sqlQuery = string.Empty;

                // Doubling each single quote keeps the name inside the SQL string literal.
                sqlQuery = " select IsShowZeroValueInPayslip from proll_Salaryheads where SalaryHeadPrintName='" + (SalaryHeadPrintName ?? string.Empty).Replace("'", "''") + "'";

                return SmartOfficePayroll_ExecuteScalarBool(sqlQuery, "");

            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
        }
        /// <summary>
        /// Lists employees whose DOJ falls within PayMonth's calendar month and whose RecordStatus
        /// is 1, each with an HTML-style summary of their salary heads for that month.
        /// </summary>
        public List<EmployeeSalaryHeadDetails> GetSalaryHeadDetailsByPayMonth(DateTime PayMonth)
        {
            // The day of PayMonth is ignored here: a PayMonth in April yields FromDate
            // "yyyy-04-01" and ToDate "yyyy-04-30", using DaysInMonth so month length and leap
            // years are handled.
            string FromDate = PayMonth.ToString("yyyy-MM") + "-01";
            string ToDate = PayMonth.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(PayMonth.Year, PayMonth.Month).ToString();
            DataTable dtEmployee = new DataTable();
            List<EmployeeSalaryHeadDetails> EmployeeList = new List<EmployeeSalaryHeadDetails>();
            try
            {
                OpenConnection();

                string sqlQuery = "SELECT Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanyFName, Departments.DepartmentFName, Employees.EmployeeId, Employees.Designation     " +
                                "FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments " +
                                "ON Employees.DepartmentId = Departments.DepartmentId where DOJ Between #" + FromDate + "# and #" + ToDate + "# and Employees.RecordStatus=1";

                SmartOfficePayroll_FillDataTable(sqlQuery, "", dtEmployee);

                foreach (DataRow drEmployee in dtEmployee.Rows)
                {
                    EmployeeSalaryHeadDetails EmplyeeDetails = new EmployeeSalaryHeadDetails() { DepartmentFName = drEmployee["DepartmentFName"].ToString(), EmployeeCode = drEmployee["EmployeeCode"].ToString(), EmployeeId = Convert.ToInt32(drEmployee["EmployeeId"]), EmployeeName = drEmployee["EmployeeName"].ToString(),Designation=drEmployee["Designation"].ToString() };
                    string SalaryHeadDescription = "";
                    // Unlike the employee filter, this matches SalaryMonthYear against PayMonth's
                    // exact day, so heads appear only when the caller passes the same day that is
                    // stored.
                    string querySalaryHead = "SELECT PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName" +
                                                "                                FROM PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryHeads " +
                                                "                                ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId " +
                                                "                                where SalaryMonthYear=#" + PayMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + Convert.ToString(drEmployee["EmployeeId"]);

                    DataTable dtSalaryHead = new DataTable();
                    SmartOfficePayroll_FillDataTable(querySalaryHead, "", dtSalaryHead);
                    // Each head appends "Name:Amount<br>", so two heads give
                    // "Basic:5000<br>HRA:2000<br>"; an employee with no heads keeps an empty
                    // description.
                    foreach (DataRow dr in dtSalaryHead.Rows)
                        SalaryHeadDescription += dr["SalaryHeadName"].ToString() + ":" + dr["SalaryHeadAmount"].ToString() + "<br>";

                    EmplyeeDetails.SalaryHeadDescription = SalaryHeadDescription;
                    EmployeeList.Add(EmplyeeDetails);
                }
            }
            finally
            {
                // Runs even when a query throws, so the connection opened at the start is always
                // closed; the list is returned only on success.
                dtEmployee.Dispose();
                CloseConnection();
            }
            return EmployeeList;
        }
    }
}
