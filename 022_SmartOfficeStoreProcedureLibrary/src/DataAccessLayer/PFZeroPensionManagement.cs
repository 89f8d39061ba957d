/*
 * Keeps zero-pension settings in PRoll_PFZeroPensionSetting, one row per effective date, each
 * holding an age and a flag for showing zero-pension employees. Add and update first run a "select
 * 1" probe on the effective date and throw if a row already has that date, then write the row. The
 * update probe excludes the row's own id, so resaving a row with its date unchanged passes. Dates
 * are written as yyyy-MM-dd text, which drops the time of day, so the uniqueness check works per
 * calendar day. Reads return a mapped PFZeroPension, a list built by
 * CommonFunction.ConvertDataTable, or the raw table, and delete is refused when payroll is locked
 * from the setting's effective date.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PFZeroPensionManagement :DatabaseGlobal
    {
        /// <summary>
        /// Held with the session user so DeletePFZeroPension can create a PRoll_MonthManagement for
        /// the same tenant and user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public PFZeroPensionManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        public void AddPFZeroPension(PFZeroPension objPFZeroPension)
        {
            try
            {
                OpenConnection();
                string str = "select 1 from PRoll_PFZeroPensionSetting where EffectiveFrom=#" + objPFZeroPension.EffectiveFrom.ToString("yyyy-MM-dd") + "#";
                int RecCount = SmartOfficePayroll_ExecuteScalarInt(str, "");
                // A positive scalar means a row with this date already exists. Throwing here skips
                // the INSERT, while finally still closes the connection.
                if (RecCount > 0)
                {
                    throw new Exception("PF Zero Pension settings for the mentioned effective date is already exists., 18, 0");
                }

                // The flag is written as the text True or False, and the age through its default
                // ToString.
                string SQL = "INSERT INTO PRoll_PFZeroPensionSetting (EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp)  Values ( '" + objPFZeroPension.EffectiveFrom.ToString("yyyy-MM-dd") + "', '" + objPFZeroPension.ZeroPensionAge.ToString() + "', '" + objPFZeroPension.ShowZeroPensionEmp.ToString() + "'  )";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdatePFZeroPension(PFZeroPension objPFZeroPension)
        {
            try
            {
                OpenConnection();
                // Excluding the row's own id lets an edit that keeps the same date pass, while
                // moving the row onto another row's date is refused.
                string str = "select 1 from PRoll_PFZeroPensionSetting where EffectiveFrom=#" + objPFZeroPension.EffectiveFrom.ToString("yyyy-MM-dd") + "# and PFZeroPensionSettingId<>" + objPFZeroPension.PFZeroPensionSettingId.ToString();
                int RecCount = SmartOfficePayroll_ExecuteScalarInt(str, "");
                if (RecCount > 0)
                {
                    throw new Exception("PF Zero Pension settings for the mentioned effective date is already exists., 18, 0");
                }

                // Identifies the row by PFZeroPensionSettingId only. Every other column is
                // overwritten from the object.
                string SQL = "UPDATE PRoll_PFZeroPensionSetting SET " +
                                "   EffectiveFrom = '" + objPFZeroPension.EffectiveFrom.ToString("yyyy-MM-dd") + "', ZeroPensionAge = '" + objPFZeroPension.ZeroPensionAge.ToString() + "', ShowZeroPensionEmp = '" + objPFZeroPension.ShowZeroPensionEmp.ToString() + "'  WHERE  PFZeroPensionSettingId = '" + objPFZeroPension.PFZeroPensionSettingId.ToString() + "' ";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public PFZeroPension GetPFZeroPensionDetails(int PFZeroPensionSettingId)
        {
            DataSet objDatset = new DataSet();
            // These defaults are returned when no row matches: id 0 and the current time. A caller
            // can test the id for 0 to detect a missing setting.
            PFZeroPension pFZeroPension = new PFZeroPension() { PFZeroPensionSettingId = 0, EffectiveFrom = System.DateTime.Now };
            try
            {
                OpenConnection();
                string SQL = " SELECT PFZeroPensionSettingId, EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp  " +
                                "FROM   PRoll_PFZeroPensionSetting   WHERE  PFZeroPensionSettingId = " + PFZeroPensionSettingId.ToString() + "";
                this.SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");
                if (objDatset.Tables[0].Rows.Count > 0)
                {
                    // Id and age are read as Int16, so a stored value above 32767 throws
                    // OverflowException.
                    pFZeroPension.PFZeroPensionSettingId = Convert.ToInt16(objDatset.Tables[0].Rows[0]["PFZeroPensionSettingId"]);
                    pFZeroPension.ShowZeroPensionEmp = Convert.ToBoolean(objDatset.Tables[0].Rows[0]["ShowZeroPensionEmp"]);
                    pFZeroPension.EffectiveFrom = Convert.ToDateTime(objDatset.Tables[0].Rows[0]["EffectiveFrom"]);
                    pFZeroPension.ZeroPensionAge = Convert.ToInt16(objDatset.Tables[0].Rows[0]["ZeroPensionAge"]);
                }
            }
            finally
            {
                // The values have already been copied into the object before the dataset is
                // disposed.
                objDatset.Dispose();
                CloseConnection();
            }
            return pFZeroPension;

        }

        public List<PFZeroPension> GetPFZeroPensionsSettings()
        {
            DataSet objDatset = new DataSet();
            List<PFZeroPension> ObjpPFZeroPension = new List<PFZeroPension>();
            try
            {
                OpenConnection();
                string SQL = " SELECT PFZeroPensionSettingId, EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp " +
                                "FROM   PRoll_PFZeroPensionSetting ";
                this.SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");
                // Rows are mapped to objects by CommonFunction.ConvertDataTable before the dataset
                // is disposed in finally.
                ObjpPFZeroPension = CommonFunction.ConvertDataTable<PFZeroPension>(objDatset.Tables[0]);
            }
            finally
            {
                objDatset.Dispose();
                CloseConnection();
            }
            return ObjpPFZeroPension;
        }

        /// <summary>
        /// Runs the same query as GetPFZeroPensionsSettings, but returns the table instead of
        /// mapped objects.
        /// </summary>
        public DataTable GetPFZeroPensionsSettingsDataTable()
        {
            DataSet objDatset = new DataSet();
            List<PFZeroPension> ObjpPFZeroPension = new List<PFZeroPension>();
            try
            {
                OpenConnection();
                string SQL = " SELECT PFZeroPensionSettingId, EffectiveFrom, ZeroPensionAge, ShowZeroPensionEmp " +
                                "FROM   PRoll_PFZeroPensionSetting ";
                this.SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");

            }
            finally
            {
                objDatset.Dispose();
                CloseConnection();
            }
            return objDatset.Tables[0];
        }

        public void DeletePFZeroPension(int PFZeroPensionSettingId)
        {
            try
            {
                OpenConnection();
                bool IsPayrollLocked = false;
                // The effective date is read first so the lock check covers the period from which
                // the setting applies.
                string SQL = "select EffectiveFrom  FROM   PRoll_PFZeroPensionSetting   WHERE  PFZeroPensionSettingId = " + PFZeroPensionSettingId.ToString() + "";
                DateTime EffectiveFrom = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(SQL, ""));
                PRoll_MonthManagement MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                IsPayrollLocked = MonthManagement.udf_IsAnyMonthIsLocked(EffectiveFrom, 0);
                // When payroll is locked, the exception skips the DELETE and finally still closes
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
    }
}
