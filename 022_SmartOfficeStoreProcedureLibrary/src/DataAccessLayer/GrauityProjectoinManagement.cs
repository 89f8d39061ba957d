/*
 * Reads payroll lookup data for gratuity work: two lists of active employees (RecordStatus 1), one
 * with ids only and one with names and codes, plus the minimum-service setting from the most
 * recent rate row. Each call opens the inherited connection, runs one fixed query through the base
 * class helpers and closes it again, so nothing is kept between calls.
 */
using System.Data;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class GrauityProjectoinManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;

        private readonly SystemUser objSessionSystemUser;

        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Keeps the tenant and session user and builds an audit-log helper from the same pair.
        /// </summary>
        public GrauityProjectoinManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser  = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        public DataTable GetEmpDataTable()
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSQL = "SELECT EmployeeId FROM   Employees    WHERE RecordStatus=1 ";
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        public DataTable GetEmployeeDataTable()
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSQL = "SELECT EmployeeName , EmployeeCode FROM   Employees    WHERE RecordStatus=1 ";
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        public int  GetGratuityMinServiceCompleted()
        {
            int MinServiceDays = 0;
            OpenConnection();
            // Ordering by EffectiveFrom descending and taking the first row reads the setting from
            // the rate row that took effect last; all older rows are ignored.
            string strSQL = " SELECT top 1 GratuityMinServiceCompleted from PRoll_PF_ESICRates order by EffectiveFrom desc";
             MinServiceDays = SmartOfficePayroll_ExecuteScalarInt(strSQL,"");
            CloseConnection();
            return MinServiceDays;
        }
    }
}
