/*
 * Reads payroll data for one employee under a given salary structure and returns it as DataTable
 * objects. Each public method follows the same pattern. It opens the inherited connection, builds
 * a SQL string and fills a fresh DataSet through SmartOfficePayroll_FillDataset. It then disposes
 * the set and closes the connection in a finally block before returning the set's first table. The
 * connection and query helpers come from DatabaseGlobal, which is built from the same
 * TenantDbContext kept here. Numeric arguments are written into the SQL as integer text, and the
 * comma-separated head list is parsed number by number before it is spliced in.
 */
using System;
using System.Data;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.ComponentModel.DataAnnotations;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class MultiHeadsManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Passes the tenant to DatabaseGlobal and reuses both arguments for an AuditLogManagement
        /// bound to the same tenant and user.
        /// </summary>
        public MultiHeadsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// This Method will be used to Get details of employees
        /// </summary>
        /// <returns></returns>
        public DataTable GetMultiHeadsDataTable(int EmpID, int SalaryStructureId)
        {
            DataSet DS1 = new DataSet();
            try
            {
                OpenConnection();

                // Joins the employee to its present-days rows and to the salary structure, all as
                // inner joins. An employee with no present-days rows, or whose stored structure
                // differs from SalaryStructureId, yields an empty table. Otherwise one row comes
                // back per present-days record.
                string SQLQry = "SELECT PRoll_EmployeeActualPresentDays.SalaryMonthYear, " +
                                "PRoll_EmployeeActualPresentDays.SalaryPayDays, " +
                                "PRoll_EmployeeActualPresentDays.PresentDays, " +
                                "PRoll_SalaryStructure.SalaryStructureId " +
                                "FROM   (Employees INNER JOIN " +
                                "PRoll_EmployeeActualPresentDays ON Employees.EmployeeId =PRoll_EmployeeActualPresentDays.EmployeeId) " +
                                "INNER JOIN PRoll_SalaryStructure ON " +
                                "Employees.SalaryStructureId =PRoll_SalaryStructure.SalaryStructureId " +
                                "where Employees.EmployeeId ="+EmpID.ToString()+ " and Employees.SalaryStructureId = " + SalaryStructureId.ToString();

                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");

            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            // Only the first table of the filled set is returned, and indexing Tables[0] throws if
            // the fill added no table.
            return DS1.Tables[0];
        }

        /// <summary>
        /// This Method will be used to Get the salary heads
        /// </summary>
        /// <returns></returns>
        public DataTable GetSalaryHeads()
        {
            DataSet DS1 = new DataSet();
            try
            {
                OpenConnection();

                // Sorting on IsEarning first groups the heads by that flag, and within each group
                // they are listed by name.
                string SQLQry = "SELECT SalaryHeadId , SalaryHeadName " +
                                "from PRoll_SalaryHeads order by IsEarning,SalaryHeadName";

                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");

            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return DS1.Tables[0];
        }

        /// <summary>
        /// This Method will be used to Get details of employees
        /// </summary>
        /// <returns></returns>
        public DataTable GetMultiHeadsDetails(string SalaryHeadIds, int EmpID, int SalaryStructureId)
        {
            DataSet DS1 = new DataSet();
            try
            {
                OpenConnection();

                // Each comma-separated piece is trimmed, parsed as a 64-bit integer and written
                // back as plain digits, so " 3, 7 " becomes "3,7". A blank or non-numeric piece,
                // including an empty argument or a trailing comma, makes Convert.ToInt64 throw
                // FormatException before any SQL is built.
                string SafeSalaryHeadIds = string.Join(",", SalaryHeadIds.Split(',').Select(id => Convert.ToInt64(id.Trim()).ToString()));

                // Earning head amounts are joined to present days and to the PF, ESI and PT
                // deduction row on both EmployeeId and SalaryMonthYear. Each result row is
                // therefore one head in one month, with that month's days and deductions repeated
                // on every head row. Because all joins are inner, a month missing its present-days
                // or deduction row drops out entirely.
                string SQLQry = "SELECT PRoll_EmployeeActualPresentDays.SalaryPayDays, " +
                                "PRoll_EmployeeActualPresentDays.PresentDays, " +
                                "PRoll_EmployeeActualPresentDays.SalaryMonthYear, " +
                                "PRoll_SalaryHeads.SalaryHeadName, " +
                                "PRoll_EmployeeActualEarningSalaryHeads.EmployeeId, " +
                                "PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadAmount, " +
                                "PRoll_ActualEmployeePF_ESI_PT_Deductions.PF_EmployeePFAmount, " +
                                "PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeESIAmount, " +
                                "PRoll_ActualEmployeePF_ESI_PT_Deductions.PTAmount, " +
                                "PRoll_ActualEmployeePF_ESI_PT_Deductions.TotalTaxDeducted " +
                                "FROM   ((PRoll_SalaryStructure INNER JOIN " +
                                "(PRoll_SalaryHeads INNER JOIN " +
                                "(PRoll_EmployeeActualEarningSalaryHeads INNER JOIN " +
                                "Employees ON PRoll_EmployeeActualEarningSalaryHeads.EmployeeId =Employees.EmployeeId) ON " +
                                "PRoll_SalaryHeads.SalaryHeadId =PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId) ON " +
                                "PRoll_SalaryStructure.SalaryStructureId = Employees.SalaryStructureId) INNER JOIN " +
                                "PRoll_EmployeeActualPresentDays ON (PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear =PRoll_EmployeeActualPresentDays.SalaryMonthYear)" +
                                " AND (Employees.EmployeeId =PRoll_EmployeeActualPresentDays.EmployeeId)) INNER JOIN " +
                                "PRoll_ActualEmployeePF_ESI_PT_Deductions ON (PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear =PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear)" +
                                " AND (Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId) " +
                                " where Employees.EmployeeId = " + EmpID.ToString() + " and " +
                                " PRoll_SalaryHeads.SalaryHeadId in (" + SafeSalaryHeadIds + ") and " +
                                " PRoll_SalaryStructure.SalaryStructureId =  " + SalaryStructureId.ToString();

                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");

            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return DS1.Tables[0];
        }
    }
}
