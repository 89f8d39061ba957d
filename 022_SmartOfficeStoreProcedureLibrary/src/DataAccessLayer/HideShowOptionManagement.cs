/*
 * Reads and writes the payroll display flags kept in the proll_HideShowOption table, using SQL
 * text run through helpers inherited from DatabaseGlobal. GetHideShowOptionDetails fills a
 * HideShowOption from the first row returned, and SaveHideShowOptionDetails writes every flag back
 * in one UPDATE.
 */
using System.Web.Mvc;
using System;
using System.Data;
using System.Linq;
using System.Web;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class HideShowOptionManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Keeps the tenant context and session user, and builds an AuditLogManagement from the
        /// same pair.
        /// </summary>
        public HideShowOptionManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Any exception during the read is caught here, so the caller gets an object holding only
        /// the flags assigned before the failure, or none at all if the table has no rows.
        /// </summary>
        public HideShowOption GetHideShowOptionDetails()
        {
            HideShowOption objHideShowOption = new HideShowOption();
            try
            {
                string sSQLQuery = "select * from proll_HideShowOption";
                DataTable dt = this.SmartOfficePayroll_ReturnDataTable(sSQLQuery);
                if (dt.Rows.Count > 0)
                {
                    // These six columns go straight to Convert.ToBoolean, which throws on DBNull,
                    // so a null in any of them ends the read early through the catch below.
                    objHideShowOption.AdditionalEarning= Convert.ToBoolean(dt.Rows[0]["AdditionalEarning"]);
                    objHideShowOption.AdditionalDeduction = Convert.ToBoolean(dt.Rows[0]["AdditionalDeduction"]);
                    objHideShowOption.ArrearBreakups = Convert.ToBoolean(dt.Rows[0]["ArrearBreakups"]);
                    objHideShowOption.Increment = Convert.ToBoolean(dt.Rows[0]["Increment"]);
                    objHideShowOption.SalaryRevisionHistory = Convert.ToBoolean(dt.Rows[0]["SalaryRevisionHistory"]);
                    objHideShowOption.HRABreakups = Convert.ToBoolean(dt.Rows[0]["HRABreakups"]);
                    // Only this column maps DBNull to false instead of throwing.
                    objHideShowOption.AllDefaultedHeads = dt.Rows[0]["AllDefaultedHeads"] == System.DBNull.Value ? false : Convert.ToBoolean(dt.Rows[0]["AllDefaultedHeads"]);
                }
                dt.Dispose();
            }
            catch (Exception)
            {
            }
            return objHideShowOption;
        }

        public void SaveHideShowOptionDetails(HideShowOption objHideShowOption)
        {
            // bool.ToString() gives True or False, inserted unquoted, and with no WHERE clause
            // every row of the table takes the same values.
            string sSQLInsert = "Update Proll_HideShowOption set AdditionalEarning=" + objHideShowOption.AdditionalEarning.ToString() + ", AdditionalDeduction=" + objHideShowOption.AdditionalDeduction.ToString() + ",ArrearBreakups="+ objHideShowOption.ArrearBreakups.ToString() + ", Increment=" + objHideShowOption.Increment.ToString() + ",SalaryRevisionHistory="+objHideShowOption.SalaryRevisionHistory.ToString() + ", HRABreakups=" + objHideShowOption.HRABreakups.ToString()+ ",AllDefaultedHeads="+ objHideShowOption.AllDefaultedHeads.ToString();
            this.SmartOfficePayroll_ExecuteNonQuery(sSQLInsert);
        }
    }
}
