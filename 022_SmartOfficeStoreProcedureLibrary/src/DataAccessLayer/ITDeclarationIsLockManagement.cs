/*
 * Manages a per-employee, per-financial-year IT declaration lock flag and lists each employee's
 * tax regime, running SQL text built in code through the SmartOfficePayroll_ helpers of
 * DatabaseGlobal. Both read queries join Employees with Categories, Companies and Departments and
 * keep only employees with RecordStatus 1. They then append the session user's access filter from
 * EmployeeManagement, so a user sees only permitted employees. CheckWhetherEmployeeExists seeds a
 * zero lock row for each working employee that lacks one. AddITDeclarationIsLock replaces one
 * employee's row by deleting it and then inserting it.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ITDeclarationIsLockManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        private string EmployeeIds = string.Empty;

        public ITDeclarationIsLockManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Every active employee appears in the result. The RIGHT JOIN keeps employees that have no
        /// lock row, leaving IsRelesedLock and FinancialYear null, and the WHERE clause accepts
        /// either the matching year or null. Example for year Y: an employee with a row for Y shows
        /// that row's flag, while an employee with rows only for other years shows nulls, because
        /// the year is part of the join condition.
        /// </summary>
        public DataTable GetITDeclarationIsLockDataTable(int FinancialYear)
        {
            DataTable dtITDeclarationIsLock = new DataTable();
            try
            {
                OpenConnection();

                string strSQL = "SELECT Employees.EmployeeId, Employees.EmployeeCode,Employees.CompanyId, Employees.EmployeeName, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, Proll_ITDeclarationIsRelesedLock.IsRelesedLock, Proll_ITDeclarationIsRelesedLock.FinancialYear " +
                "FROM (((Proll_ITDeclarationIsRelesedLock RIGHT JOIN Employees ON Proll_ITDeclarationIsRelesedLock.EmployeeId = Employees.EmployeeId AND Proll_ITDeclarationIsRelesedLock.FinancialYear = " + FinancialYear.ToString() + ") " +
                "INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) " +
                "INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) " +
                "INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                "where  (FinancialYear = " + FinancialYear.ToString() + " or FinancialYear is null) and Employees.RecordStatus=1";


                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // An empty or whitespace expression means no access restriction. Any other
                // expression is ANDed onto the WHERE clause, so it must be valid against these
                // joined tables.
                string strEmployeeIds = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression("","");
                if (!string.IsNullOrWhiteSpace(strEmployeeIds))
                    strSQL = strSQL + " and " + strEmployeeIds;

                SmartOfficePayroll_FillDataTable(strSQL, "", dtITDeclarationIsLock, "");
            }
            finally
            {
                CloseConnection();
            }
            return dtITDeclarationIsLock;
        }

        /// <summary>
        /// For each employee with Status 'Working' and RecordStatus 1, looks for a lock row for the
        /// year and inserts one with IsRelesedLock 0 when none exists. Existing rows are left
        /// untouched, so a second run adds nothing. The method issues one lookup and at most one
        /// insert per employee.
        /// </summary>
        public void CheckWhetherEmployeeExists(int FinancialYear)
        {
            DataTable dtITDeclarationIsLock = new DataTable();
            try
            {
                OpenConnection();

                DataTable dtEmployees = new DataTable();
                string strSQL = "SELECT EmployeeId From Employees where Status='Working' and RecordStatus=1";
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployees, "");

                // based on Employee ID, ITDeclarationIsLock has been Inserted
                foreach (DataRow drEmpID in dtEmployees.Rows)
                {
                    string EmployeeId = drEmpID["EmployeeId"].ToString();
                    strSQL = "SELECT 1 From Proll_ITDeclarationIsRelesedLock where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                    int Records = SmartOfficePayroll_ExecuteScalarInt(strSQL, "");

                    // A result of 0 from SmartOfficePayroll_ExecuteScalarInt is taken to mean no
                    // matching row, since the SELECT yields 1 whenever one exists.
                    if (Records == 0)
                    {
                        strSQL = "insert into Proll_ITDeclarationIsRelesedLock(EmployeeId,FinancialYear,IsRelesedLock) values(" + EmployeeId + "," + FinancialYear.ToString() + ",0)";
                        SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
                    }
                }
            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Same rows as GetITDeclarationIsLockDataTable, mapped onto ITDeclarationIsLock objects.
        /// The connection is opened and closed inside that method.
        /// </summary>
        public List<ITDeclarationIsLock> GetITDeclarationIsLockList(int FinancialYear)
        {
            List<ITDeclarationIsLock> LstITDeclarationIsLock = new List<ITDeclarationIsLock>();
            DataTable dt = GetITDeclarationIsLockDataTable(FinancialYear);
            LstITDeclarationIsLock = CommonFunction.ConvertDataTable<ITDeclarationIsLock>(dt);

            return LstITDeclarationIsLock;
        }

        /// <summary>
        /// Lists employees with their tax regime for the year, reusing the ITDeclarationIsLock
        /// model. When no Proll_EmployeeTaxRegime row exists, ISNULL reports IsNewTaxRegime as 1
        /// and FinancialYear as the requested year. Only employees whose DOR is on or after the
        /// begin date from CommonFunction.GetFinancialYearBeginDateByYear are kept, with that date
        /// placed in the SQL as quoted text. EmployeeId 0, the default, means all employees; a
        /// positive value narrows the list to one employee.
        /// </summary>
        public List<ITDeclarationIsLock> GetEmployeTaxRegimeList(int FinancialYear, int EmployeeId = 0)
        {
            string FromFinancialdate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            List<ITDeclarationIsLock> LstITDeclarationIsLock = new List<ITDeclarationIsLock>();
            string strSQL = string.Format(@"SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.CompanyId, Employees.EmployeeName, 
Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, ISNULL(Proll_EmployeeTaxRegime.IsNewTaxRegime, 1) AS IsNewTaxRegime, ISNULL(Proll_EmployeeTaxRegime.FinancialYear, {0}) AS FinancialYear 

FROM Employees 

LEFT JOIN Proll_EmployeeTaxRegime ON Proll_EmployeeTaxRegime.EmployeeId = Employees.EmployeeId AND Proll_EmployeeTaxRegime.FinancialYear = {1} 

INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId

WHERE (Proll_EmployeeTaxRegime.FinancialYear = {1} OR Proll_EmployeeTaxRegime.FinancialYear IS NULL) AND Employees.RecordStatus=1 and DOR>='{2}'", FinancialYear, FinancialYear, FromFinancialdate);

            if (EmployeeId > 0)
                strSQL = strSQL + " and Employees.EmployeeId=" + EmployeeId.ToString();

            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            string strEmployeeIds = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression("", "");
            if (!string.IsNullOrWhiteSpace(strEmployeeIds))
                strSQL = strSQL + " and " + strEmployeeIds;

            DataTable dt = SmartOfficePayroll_ReturnDataTable(strSQL, "");
            LstITDeclarationIsLock = CommonFunction.ConvertDataTable<ITDeclarationIsLock>(dt);

            return LstITDeclarationIsLock;
        }
        /// <summary>
        /// Replaces one employee's lock row for the year. The delete and the insert run as separate
        /// statements, so if the insert fails, the employee is left with no row for that year.
        /// </summary>
        public void AddITDeclarationIsLock(ITDeclarationIsLock objITDeclarationIsLock)
        {
            try
            {
                OpenConnection();

                // EmployeeIds is read as a single id. Convert.ToInt32 throws on text that is not a
                // whole number, such as several ids, so in that case nothing is deleted.
                string strEmployeeId = Convert.ToInt32(objITDeclarationIsLock.EmployeeIds).ToString();

                string strSQL = "Delete from Proll_ITDeclarationIsRelesedLock where EmployeeId = " + strEmployeeId + " and FinancialYear = " + objITDeclarationIsLock.FinancialYear.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                strSQL = " INSERT INTO Proll_ITDeclarationIsRelesedLock (EmployeeId, FinancialYear, IsRelesedLock) Values (" +
                    strEmployeeId + ", " + objITDeclarationIsLock.FinancialYear.ToString() + ", " + objITDeclarationIsLock.IsRelesedLock.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
            }
            finally
            {
                CloseConnection();
            }

        }
    }
}
