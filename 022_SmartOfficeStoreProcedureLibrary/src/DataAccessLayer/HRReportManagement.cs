/*
 * Builds HR report data from Employees joined with their salary rows (EmployeesGrossCTC) and their
 * company, department and category names, and stores a report path in MasterSettings. The two list
 * queries keep active employees (RecordStatus = 1) whose salary row has that employee's latest
 * EffectiveFrom. They then reduce the result in memory to one row per EmployeeId. The per-employee
 * queries return salary history newest first, or only the rows older than the newest.
 * FilterExpression text is appended verbatim after "and", so it must be a SQL condition over the
 * joined tables.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class HRReportManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public HRReportManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);


        }

        /// <summary>
        /// An empty or whitespace FilterExpression means no extra condition.
        /// </summary>
        public DataTable GetEmpWithCTCGrossDataTable(string FilterExpression = "")
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            try
            {
                OpenConnection();
                string strQuery = "SELECT Employees.*,EmployeesGrossCTC.EmployeeCTCId, EmployeesGrossCTC.GrossSalary, EmployeesGrossCTC.CTC, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, Companies.CompanyAddress FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE (((Employees.RecordStatus)=1) AND (EmployeesGrossCTC.EffectiveFrom = (SELECT MAX(g.EffectiveFrom) FROM EmployeesGrossCTC AS g WHERE g.EmployeeId = Employees.EmployeeId)))";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    strQuery = "SELECT Employees.*,EmployeesGrossCTC.EmployeeCTCId, EmployeesGrossCTC.GrossSalary, EmployeesGrossCTC.CTC, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, Companies.CompanyAddress FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE (((Employees.RecordStatus)=1) AND (EmployeesGrossCTC.EffectiveFrom = (SELECT MAX(g.EffectiveFrom) FROM EmployeesGrossCTC AS g WHERE g.EmployeeId = Employees.EmployeeId))) and " + FilterExpression;

                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");
                // Clone copies only the schema, so dt1 starts empty with the same columns as dt.
                dt1 = dt.Clone();
                // ToTable(true, "EmployeeId") yields one row per distinct id. For each id, the
                // first row from Select (sorted EffectiveFrom descending) is copied into dt1. An
                // employee with two salary rows on the same latest date therefore appears once.
                DataTable dt2 = dt.DefaultView.ToTable(true, "EmployeeId");
                foreach (DataRow dr in dt2.Rows)
                {
                    DataRow newDataRow = dt1.NewRow();
                    string expEmployeeId = dr["EmployeeId"].ToString();

                    DataRow datarow = dt.Select("EmployeeId=" + expEmployeeId, "EffectiveFrom desc").FirstOrDefault();
                    if (datarow != null)
                        dt1.ImportRow(datarow);
                }

            }
            catch (Exception ex)
            {
                // Any exception is caught and only its message is kept in a local. The caller then
                // receives dt1 as filled so far, possibly empty, rather than an error.
                string strNo = ex.Message;
            }
            finally
            {
                // ImportRow copied the values into dt1, so disposing dt does not empty the
                // returned table.
                dt.Dispose();
                CloseConnection();
            }
            return dt1;
        }

        /// <summary>
        /// Returns one page of at most MaxRecords joined rows, reduced to one row per employee as
        /// in GetEmpWithCTCGrossDataTable, paired with the total count of matching employees. TOP
        /// limits joined rows before that reduction, so the page can hold fewer than MaxRecords
        /// employees.
        /// </summary>
        public Tuple<DataTable, int> GetEmpWithCTCGrossDataTableCloud(int MaxRecords, string FilterExpression)
        {
            DataTable dt = new DataTable();
            DataTable dtdist = new DataTable();
            int empNos = 0;
            try
            {
                OpenConnection();
                string strQuery = "SELECT top " + MaxRecords.ToString() +" Employees.*,EmployeesGrossCTC.EmployeeCTCId, EmployeesGrossCTC.GrossSalary, EmployeesGrossCTC.CTC, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, Companies.CompanyAddress FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE (((Employees.RecordStatus)=1) AND (EmployeesGrossCTC.EffectiveFrom = (SELECT MAX(g.EffectiveFrom) FROM EmployeesGrossCTC AS g WHERE g.EmployeeId = Employees.EmployeeId)))";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    strQuery = "SELECT top " + MaxRecords.ToString() +" Employees.*,EmployeesGrossCTC.EmployeeCTCId, EmployeesGrossCTC.GrossSalary, EmployeesGrossCTC.CTC, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, Companies.CompanyAddress FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE (((Employees.RecordStatus)=1) AND (EmployeesGrossCTC.EffectiveFrom = (SELECT MAX(g.EffectiveFrom) FROM EmployeesGrossCTC AS g WHERE g.EmployeeId = Employees.EmployeeId))) and " + FilterExpression;

                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");
                dtdist = dt.Clone();
                DataTable dt2 = dt.DefaultView.ToTable(true, "EmployeeId");
                foreach (DataRow dr in dt2.Rows)
                {
                    DataRow newDataRow = dtdist.NewRow();
                    string expEmployeeId = dr["EmployeeId"].ToString();

                    DataRow datarow = dt.Select("EmployeeId=" + expEmployeeId, "EffectiveFrom desc").FirstOrDefault();
                    if (datarow != null)
                        dtdist.ImportRow(datarow);
                }

                // The count query omits TOP and the latest-EffectiveFrom condition. It therefore
                // counts every active employee who matches the filter through any of their salary
                // rows.
                strQuery = "SELECT count(distinct Employees.EmployeeId) FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE (((Employees.RecordStatus)=1))";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    strQuery = "SELECT count(distinct Employees.EmployeeId) FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE (((Employees.RecordStatus)=1)) and " + FilterExpression;
                // An "order by" is cut from its last occurrence onward only in the count query,
                // because it returns a single aggregate. The page query keeps it, so the caller's
                // ordering decides which rows TOP takes. Contains is case-sensitive, so "ORDER BY"
                // is not removed.
                if (strQuery.Contains("order by"))
                    strQuery = strQuery.Remove(strQuery.LastIndexOf("order by"));
                empNos = SmartOfficePayroll_ExecuteScalarInt(strQuery, "");
            }
            catch (Exception ex)
            {
                // On failure the method returns whatever dtdist holds, and empNos stays 0 if the
                // count was not reached.
                string strNo = ex.Message;
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return Tuple.Create(dtdist, empNos); ;
        }

        public DataTable GetEmpWithCTCGrossDataTableByEmployeeId(int EmployeeId)
        {
            DataTable dt = new DataTable();
            try
            {
                OpenConnection();
                // Returns every salary row for the employee, newest EffectiveFrom first, with no
                // RecordStatus filter, so row 0 is the current salary.
                string strQuery = "SELECT Employees.*,EmployeesGrossCTC.EmployeeCTCId, EmployeesGrossCTC.GrossSalary,ResidentialAddress,PermanentAddress, EmployeesGrossCTC.CTC, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, Companies.CompanyAddress FROM (((Employees INNER JOIN EmployeesGrossCTC ON Employees.EmployeeId = EmployeesGrossCTC.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  WHERE Employees.EmployeeId=" + EmployeeId.ToString() + " order by EmployeesGrossCTC.EffectiveFrom desc";


                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");


            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return dt;
        }
        public DataTable GetEmpWithCTCGrossPreviousLatestDataTableByEmployeeId(int EmployeeId)
        {
            DataTable dt = new DataTable();
            try
            {
                OpenConnection();
                // TOP 1 with a descending sort gives the employee's latest EffectiveFrom.
                string strQuery = "SELECT  top 1 EffectiveFrom from EmployeesGrossCTC WHERE EmployeeId=" + EmployeeId.ToString() + " order by EmployeesGrossCTC.EffectiveFrom desc";

                DateTime EffectiveFrom = SmartOfficePayroll_ExecuteScalarDateTime(strQuery, "");

                // Only strictly earlier dates are kept, so the latest row is excluded and row 0 is
                // the salary in force just before it. With rows effective from A < B < C, the
                // result is B then A. The date is written as yyyy-MM-dd, so any time part is
                // dropped from the compared value.
                strQuery = "SELECT GrossSalary,CTC from EmployeesGrossCTC  WHERE EmployeeId=" + EmployeeId.ToString() + " and EffectiveFrom<'" + EffectiveFrom.ToString("yyyy-MM-dd") + "' order by EmployeesGrossCTC.EffectiveFrom desc";

                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return dt;
        }
        public string GetDefaultPath()
        {
            // There is no WHERE clause, and MasterSettings is read as a single settings row.
            // Neither path method opens or closes the connection itself.
            return SmartOfficePayroll_ExecuteScalarString("Select HRReprotPath from MasterSettings", "");
        }
        public void SaveDefaultPath(string HRReprotPath)
        {
            // Sets HRReprotPath on every MasterSettings row. A null path is stored as an empty
            // string, and single quotes are doubled.
            string strQuery = "update MasterSettings set HRReprotPath='" + (HRReprotPath ?? "").Replace("'", "''") + "'";
            SmartOfficePayroll_ExecuteNonQuery(strQuery, "");
        }
  
    }
}
