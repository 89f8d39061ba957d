/*
 * Looks up one employee's code and name by numeric id through the base-class query helper; the
 * constructor also sets up an audit logger and keeps the tenant and user, but the lookup uses none
 * of them.
 */
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeeAllDetailManagement : DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        public EmployeeAllDetailManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        public DataTable GetEmployee(int EmployeeId)
        {
            // The integer id is written into the SQL text as a quoted literal; an id with no
            // matching employee gives a table with zero rows.
            string Query = "Select EmployeeCode,EmployeeName from Employees where EmployeeId='" + EmployeeId.ToString() + "'";
            DataTable dt = SmartOfficePayroll_ReturnDataTable(Query, "");
            return dt;
        }


    }
}
