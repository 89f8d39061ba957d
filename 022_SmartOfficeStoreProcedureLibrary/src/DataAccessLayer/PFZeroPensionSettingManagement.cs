/*
 * Offers add, update, read and delete operations on PRoll_PFZeroPensionSetting, the same table
 * PFZeroPensionManagement uses, but takes PFZeroPensionSetting objects and returns rows as raw
 * DataTables. Effective dates are written with milliseconds, so two values count as the same date
 * only when they match to the millisecond. For example, a midnight setting and a half-past-ten
 * setting on the same day both pass the duplicate check. Add and update run a "select 1" probe on
 * the date before writing and throw when it finds a row; the update probe skips the row's own id.
 * Delete reads the stored effective date and asks PRoll_MonthManagement whether payroll is locked
 * from it, refusing to delete when it is.
 */
using System;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PFZeroPensionSettingManagement: DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public PFZeroPensionSettingManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        public void AddPFZeroPensionSetting(PFZeroPensionSetting objPFZeroPensionSetting)
        {
            try
            {
                OpenConnection();
                // The date here is written in ISO 8601 form with the invariant culture, so its text
                // does not depend on the current culture.
                string str = "select 1 from PRoll_PFZeroPensionSetting where EffectiveFrom='" + objPFZeroPensionSetting.EffectiveFrom.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
                // Any positive result means a setting already has this exact timestamp, and the
                // throw skips the INSERT.
                int RecCount = SmartOfficePayroll_ExecuteScalarInt(str, "");
                if (RecCount > 0)
                {
                    throw new Exception("PF Zero Pension settings for the mentioned effective date is already exists., 18, 0");
                }

                // The flag goes in as the text True or False.
                string SQL = " INSERT INTO PRoll_PFZeroPensionSetting (EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp)" +
                                "values ('" + objPFZeroPensionSetting.EffectiveFrom.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "', '" + objPFZeroPensionSetting.ZeroPensionAge.ToString() + "', '" + objPFZeroPensionSetting.ShowZeroPensionEmp.ToString() + "')";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdatePFZeroPensionSetting(PFZeroPensionSetting objPFZeroPensionSetting)
        {
            try
            {
                OpenConnection();
                // The id exclusion lets the same row be saved again with its date unchanged.
                string str = "select 1 from PRoll_PFZeroPensionSetting where EffectiveFrom='" + objPFZeroPensionSetting.EffectiveFrom.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture)+ "' and PFZeroPensionSettingId<>"+ objPFZeroPensionSetting.PFZeroPensionSettingId.ToString();
                int RecCount = SmartOfficePayroll_ExecuteScalarInt(str, "");
                if (RecCount > 0)
                {
                    throw new Exception("PF Zero Pension settings for the mentioned effective date is already exists., 18, 0");
                }

                // Overwrites all three value columns of the row matched by PFZeroPensionSettingId.
                // An unmatched id changes nothing.
                string SQL = "UPDATE PRoll_PFZeroPensionSetting SET " +
                                "   EffectiveFrom = '" + objPFZeroPensionSetting.EffectiveFrom.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "', ZeroPensionAge = '" + objPFZeroPensionSetting.ZeroPensionAge.ToString() + "', ShowZeroPensionEmp = '" + objPFZeroPensionSetting.ShowZeroPensionEmp.ToString() + "'  WHERE  PFZeroPensionSettingId = '" + objPFZeroPensionSetting.PFZeroPensionSettingId.ToString() + "' ";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the first filled table for one id, so callers check its row count before
        /// reading.
        /// </summary>
        public DataTable GetPFZeroPensionSettingDetails(int PFZeroPensionSettingId)
        {
            DataSet objDatset = new DataSet();
            try
            {
                OpenConnection();
                string SQL = "SELECT PFZeroPensionSettingId, EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp " +
                    "FROM   PRoll_PFZeroPensionSetting    WHERE  PFZeroPensionSettingId = " + PFZeroPensionSettingId.ToString() + "";
                this.SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");
                
            }
            finally
            {
                CloseConnection();
            }
            return objDatset.Tables[0];
        }

        public void DeletePFZeroPensionSetting(int PFZeroPensionSettingId)
        {
            try
            {
                OpenConnection();
                bool IsPayrollLocked = false;
                string SQL = "select EffectiveFrom  FROM   PRoll_PFZeroPensionSetting   WHERE  PFZeroPensionSettingId = " + PFZeroPensionSettingId.ToString() + "";
                // Convert.ToDateTime turns a null scalar into DateTime.MinValue, which is then
                // passed to the lock check.
                DateTime EffectiveFrom = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(SQL, ""));
                PRoll_MonthManagement MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                IsPayrollLocked = MonthManagement.udf_IsAnyMonthIsLocked(EffectiveFrom, 0);
                // A locked month stops the delete with an exception, while finally still closes
                // the connection.
                if (IsPayrollLocked)
                {
                    throw new Exception("payroll has been locked from EffectiveFrom Month., 18, 0");
                }
                string query = "DELETE  FROM   PRoll_PFZeroPensionSetting WHERE  PFZeroPensionSettingId = " + PFZeroPensionSettingId.ToString() + "";
                this.SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns every setting in no defined order, since the query has no ORDER BY.
        /// </summary>
        public DataTable GetPFZeroPensionSettings()
        {
            DataSet objDatset = new DataSet();
            try
            {
                OpenConnection();
                string SQL = "SELECT PFZeroPensionSettingId, EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp " +
                                "FROM   PRoll_PFZeroPensionSetting ";
                this.SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");
            }
            finally
            {
                CloseConnection();
            }
            return objDatset.Tables[0];

        }

    }
}
