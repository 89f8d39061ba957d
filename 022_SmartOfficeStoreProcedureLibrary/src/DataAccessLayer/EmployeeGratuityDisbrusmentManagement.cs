using System;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Gratuity disbursement: the yearly exemption ceilings for gratuity and leave encashment
    /// (PRoll_GratuityLeaveMaxAmountDetails, one row per financial year).
    /// </summary>
    public class EmployeeGratuityDisbrusmentManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public EmployeeGratuityDisbrusmentManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// The ceilings in force for the financial year: the row of that year or, failing it, of
        /// the latest year before it. Both amounts stay 0 when there is no such row.
        /// </summary>
        public GratuityLeaveMaxAmountDetails GetGratuityLeaveMaxAmountDetails(int FinancialYear)
        {
            DataTable dt = new DataTable();
            GratuityLeaveMaxAmountDetails objDetails = new GratuityLeaveMaxAmountDetails { FinancialYear = FinancialYear };
            try
            {
                OpenConnection();
                string SQL = "select top 1 FinancialYear, MaxLeaveEncashmentExemptedAmount, MaxGratuityExemptedAmount from PRoll_GratuityLeaveMaxAmountDetails" +
                             " where FinancialYear<=" + FinancialYear.ToString() + " order by FinancialYear desc";
                SmartOfficePayroll_FillDataTable(SQL, "", dt, "");
                if (dt.Rows.Count > 0)
                {
                    objDetails.FinancialYear = Convert.ToInt32(dt.Rows[0]["FinancialYear"]);
                    objDetails.MaxLeaveEncashmentExemptedAmount = dt.Rows[0]["MaxLeaveEncashmentExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0]["MaxLeaveEncashmentExemptedAmount"]);
                    objDetails.MaxGratuityExemptedAmount = dt.Rows[0]["MaxGratuityExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0]["MaxGratuityExemptedAmount"]);
                }
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return objDetails;
        }
    }
}
