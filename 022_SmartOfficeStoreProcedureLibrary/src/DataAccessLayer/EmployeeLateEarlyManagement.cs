/*
 * Lists late and early deduction or earning entries together with the employee's code, name and
 * photo version and the name of the salary head each entry belongs to. The single method opens the
 * connection, fills a DataTable from one join, maps it to EmployeeLateEarlys through
 * CommonFunction.ConvertDataTable and closes the connection in finally.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeeLateEarlyManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant context and session user, and builds an AuditLogManagement from them.
        /// </summary>
        public EmployeeLateEarlyManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        public List<EmployeeLateEarlys> GetEmployeeLateEarly()
        {
            DataTable dt = new DataTable();
            List<EmployeeLateEarlys> EmployeeLateEarlyList = new List<EmployeeLateEarlys>();
            try
            {
                OpenConnection();
                // The inner joins drop entries whose EmployeeId or SalaryHeadId has no matching
                // row. No WHERE clause is applied, so matching entries for all employees are
                // returned.
                String SQL = "SELECT Employees.EmployeeCode, Employees.EmployeeName,Employees.EmployeePhotoVersion, Proll_LateEarlyDeductionEarning.*, PRoll_SalaryHeads.SalaryHeadName FROM (Employees INNER JOIN Proll_LateEarlyDeductionEarning ON Employees.EmployeeId = Proll_LateEarlyDeductionEarning.EmployeeId) INNER JOIN PRoll_SalaryHeads ON Proll_LateEarlyDeductionEarning.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                EmployeeLateEarlyList = CommonFunction.ConvertDataTable<EmployeeLateEarlys>(dt);

            }
            finally
            {
                CloseConnection();

            }

            return EmployeeLateEarlyList;
        }
    }
}
