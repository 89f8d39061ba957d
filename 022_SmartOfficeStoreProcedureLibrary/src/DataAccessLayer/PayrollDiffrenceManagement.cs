/*
 * Builds a month-over-month payroll comparison for active employees. A single query loads
 * net-earnings rows for the given month and the month before it, joined to department, employee
 * and company data. Rows from the earlier month drive the report, and each one is matched by
 * employee code to the same employee's row for the given month.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Web;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PayrollDiffrenceManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The same tenant context goes to the base class and the audit logger, so all of them work
        /// against one tenant database.
        /// </summary>
        public PayrollDiffrenceManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }     
        public DataTable GetEmployeeNetEarningsDataTable(DateTime PayrollMonth1)
        {
            DataSet myDataSet = new DataSet();
            List<EmployeeNetEarning> employeeNetEarningsList = new List<EmployeeNetEarning>();
            try
            {
                OpenConnection();
                // The range covers both dates, so it includes the given month and the date exactly
                // one month earlier. Dates sit between # marks as date literals, and only
                // employees with RecordStatus 1 are returned.
                string strSQL = "SELECT PRoll_EmployeeNetEarnings.PayrollMonth, PRoll_EmployeeNetEarnings.NetEarning, PRoll_EmployeeNetEarnings.GrossTotal, PRoll_EmployeeNetEarnings.TotalDeduction, Companies.CompanyId, Departments.DepartmentId, Employees.EmployeeId, PRoll_EmployeeNetEarnings.EmployeeNetEarningId ,  Employees.EmployeeName, Employees.EmployeeCode FROM ((Departments INNER JOIN Employees ON Departments.DepartmentId = Employees.DepartmentId) INNER JOIN PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId where PayrollMonth>=#" + PayrollMonth1.AddMonths(-1).ToString("yyyy-MM-dd") + "# and PayrollMonth<=#" + PayrollMonth1.ToString("yyyy-MM-dd") + "# and Employees.RecordStatus=1";
                SmartOfficePayroll_FillDataset(strSQL, "", myDataSet, "");

            }
            finally
            {
                myDataSet.Dispose(); CloseConnection();
            }
            // Each report row holds one component: Month1 is the earlier month, Month2 is the
            // given month, and Difference is Month2 minus Month1.
            DataTable report = new DataTable();
            report.Columns.Add("EmployeeCode");
            report.Columns.Add("EmployeeName");
            report.Columns.Add("Component");
            report.Columns.Add("Month1");
            report.Columns.Add("Month2");
            report.Columns.Add("Difference");
            var dataTable = myDataSet.Tables[0];

            // Only rows whose PayrollMonth equals exactly one month before the given date are
            // kept, so an employee who appears only in the given month never shows up in the
            // report.
            DataRow[] rowsM1 = dataTable.Select("PayrollMonth='" + PayrollMonth1.AddMonths(-1).ToString("yyyy-MM-dd") + "'");
            foreach (DataRow dr1 in rowsM1)
            {
                string code = dr1["EmployeeCode"].ToString();
                decimal GrossTotal_M2 = 0;
                decimal TotalDeduction_M2 = 0;
                decimal NetEarning_M2 = 0;
                decimal diff_GrossTotal = 0;
                decimal diff_TotalDeduction = 0;
                decimal diff_NetEarning = 0;
                // Single quotes in the code are doubled so the filter expression stays valid. If
                // an employee has more than one matching row, only the first is used.
                DataRow dr = dataTable.Select("Employeecode='"+ code.Replace("'", "''") + "' and PayrollMonth='" + PayrollMonth1.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                // When there is no later-month row, Month2 and Difference both stay 0. For
                // example, a GrossTotal of 5000 then 5200 gives a Difference of 200.
                if (dr != null)
                {
                    GrossTotal_M2 = Convert.ToDecimal(dr["GrossTotal"]);
                    TotalDeduction_M2 = Convert.ToDecimal(dr["TotalDeduction"]);
                    NetEarning_M2 = Convert.ToDecimal(dr["NetEarning"]);
                    diff_GrossTotal = GrossTotal_M2 - Convert.ToDecimal(dr1["GrossTotal"]);
                    diff_TotalDeduction = TotalDeduction_M2 - Convert.ToDecimal(dr1["TotalDeduction"]);
                    diff_NetEarning = NetEarning_M2 - Convert.ToDecimal(dr1["NetEarning"]);
                }
                // Each employee adds three rows, in order: GrossTotal, TotalDeduction and
                // NetEarning.
                report.Rows.Add(dr1["EmployeeCode"].ToString(), dr1["EmployeeName"].ToString(), "GrossTotal", Convert.ToDecimal(dr1["GrossTotal"]), GrossTotal_M2, diff_GrossTotal);
                report.Rows.Add(dr1["EmployeeCode"].ToString(), dr1["EmployeeName"].ToString(), "TotalDeduction", Convert.ToDecimal(dr1["TotalDeduction"]), TotalDeduction_M2, diff_TotalDeduction);
                report.Rows.Add(dr1["EmployeeCode"].ToString(), dr1["EmployeeName"].ToString(), "NetEarning", Convert.ToDecimal(dr1["NetEarning"]), NetEarning_M2, diff_NetEarning);

            }
            return report;
        }
    }
}
