/*
 * Supplies the list of current employees as a DataTable by running inline SQL through the
 * base-class fill helper, between OpenConnection and CloseConnection.
 */
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Data.OleDb;
using System.Dynamic;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class GeneralEmailManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public GeneralEmailManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Returns active (RecordStatus=1) employees whose Status is Working, with every Employees
        /// column plus the department short name. The inner join drops employees that have no
        /// matching department row.
        /// </summary>
        public DataTable GetEmpDataTable()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();

                string strSQL = "SELECT Employees.*,DepartmentSName " +
                                "FROM   Employees inner join Departments on Employees.DepartmentId=Departments.DepartmentId " +
                                "   WHERE Employees.RecordStatus=1  and Employees.Status='Working'";
                SmartOfficePayroll_FillDataset(strSQL, "", ds, "");
            }
            finally
            {

                ds.Dispose();

                CloseConnection();
            }

            return ds.Tables[0];
        }

    }
}
