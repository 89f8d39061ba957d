/*
 * Reads the overtime breakup rows for one salary month, joined to Employees so that each row also
 * carries the employee's name, code, company and photo version. Only employees with RecordStatus 1
 * are included, and the stored SalaryMonthYear must equal the given date exactly.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeeOTBreakupManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public EmployeeOTBreakupManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        public DataTable GetEmployeesOTBreakupsDataTable(string SalaryMonthYear)
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                // SalaryMonthYear is parsed with the current culture and written back as
                // yyyy-MM-dd between # delimiters, so text that is not a date throws
                // FormatException before the query runs.
                string strQuery = "SELECT Employees.EmployeeName,Employees.EmployeePhotoVersion,Employees.CompanyId, Employees.EmployeeCode, Proll_EmployeeOTBreakups.* FROM Proll_EmployeeOTBreakups INNER JOIN Employees ON Proll_EmployeeOTBreakups.EmployeeId = Employees.EmployeeId where  Employees.RecordStatus=1 and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(strQuery, "", ds, "");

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
