/*
 * Stores and reads provident fund group rate rows in PRoll_PFGroupRates, using SQL text built by
 * string concatenation and run by the inherited DatabaseGlobal helpers. Every public method opens
 * the connection first and closes it in a finally block, so the connection is released even when a
 * query or the lock check throws. Dates are written in the invariant sortable pattern
 * yyyy-MM-ddTHH:mm:ss, and percentages use the invariant culture, so 12.5 stays "12.5" rather than
 * "12,5" under a comma-decimal culture. Deleting a rate first asks the payroll month manager
 * whether payroll is locked from the rate's effective date, and refuses the delete when it is.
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
    public class PFGroupRateManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept, with the session user, so the delete can build a PRoll_MonthManagement for the
        /// same tenant and user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public PFGroupRateManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Inserts one rate row. PFGroupRateId is not in the column list, and no check for another
        /// rate with the same group and effective date runs here.
        /// </summary>
        public void AddPFGroupRate(PFGroupRate objPFGroupRate)
        {
            try
            {
                OpenConnection();
                string SQL = "INSERT INTO PRoll_PFGroupRates (PFGroupId, EffectiveFrom, AccNumber2Percentage, AccNumber21Percentage, AccNumber22Percentage)" +
                                " Values ('" + objPFGroupRate.PFGroupId.ToString() + "', '" + objPFGroupRate.EffectiveFrom.ToString("s", CultureInfo.InvariantCulture) + "', '" + objPFGroupRate.AccNumber2Percentage.ToString(CultureInfo.InvariantCulture) + "', " +
                                "'" + objPFGroupRate.AccNumber21Percentage.ToString(CultureInfo.InvariantCulture) + "', '" + objPFGroupRate.AccNumber22Percentage.ToString(CultureInfo.InvariantCulture) + "'  )";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Rewrites every value column, including PFGroupId, of the row whose PFGroupRateId
        /// matches. If no row matches, nothing changes.
        /// </summary>
        public void UpdatePFGroupRate(PFGroupRate objPFGroupRate)
        {
            try
            {
                OpenConnection();
                string SQL = "UPDATE PRoll_PFGroupRates SET PFGroupId = '" + objPFGroupRate.PFGroupId.ToString() + "', " +
                            "EffectiveFrom = '" + objPFGroupRate.EffectiveFrom.ToString("s", CultureInfo.InvariantCulture) + "', " +
                            "AccNumber2Percentage = '" + objPFGroupRate.AccNumber2Percentage.ToString(CultureInfo.InvariantCulture) + "', " +
                            "AccNumber21Percentage = '" + objPFGroupRate.AccNumber21Percentage.ToString(CultureInfo.InvariantCulture) + "', " +
                            "AccNumber22Percentage = '" + objPFGroupRate.AccNumber22Percentage.ToString(CultureInfo.InvariantCulture) + "'  WHERE  PFGroupRateId = '" + objPFGroupRate.PFGroupRateId.ToString() + "'";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Hands back the first table of the filled dataset as it is, so the caller must check its
        /// row count before reading a row.
        /// </summary>
        public DataTable GetPFGroupRateDetails(int PFGroupRateId)
        {
            DataSet objDatset = new DataSet();
            try
            {
                OpenConnection();
                string SQL = "SELECT PFGroupRateId, PFGroupId, EffectiveFrom, AccNumber2Percentage, AccNumber21Percentage, AccNumber22Percentage FROM   PRoll_PFGroupRates   WHERE  PFGroupRateId = " + PFGroupRateId.ToString() + "";
                SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");
            }
            finally
            {
                CloseConnection();
            }
            return objDatset.Tables[0];
        }

        public void DeletePFGroupRate(int PFGroupRateId)
        {
            try
            {
                OpenConnection();
                bool IsPayrollLocked=false;
                // Reads the stored effective date first, so the lock check covers the period the
                // rate applies from. Convert.ToDateTime turns a null scalar into
                // DateTime.MinValue.
                string SQL = "select EffectiveFrom from PRoll_PFGroupRates WHERE  PFGroupRateId = " + PFGroupRateId.ToString() + "";
                DateTime EffectiveFrom = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(SQL, ""));
                PRoll_MonthManagement MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                IsPayrollLocked = MonthManagement.udf_IsAnyMonthIsLocked(EffectiveFrom, 0);
                // Throwing here skips the DELETE, while the finally block still closes the
                // connection.
                if (IsPayrollLocked)
                {
                    throw new Exception("payroll has been locked from EffectiveFrom Month., 18, 0");
                }
                string query = " DELETE FROM   PRoll_PFGroupRates WHERE PFGroupRateId = " + PFGroupRateId.ToString() + "";
                this.SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally
            {
               CloseConnection();
            }
        }

        /// <summary>
        /// The query has no ORDER BY, so rows come back in whatever order the database returns
        /// them.
        /// </summary>
        public DataTable GetPFGroupRates()
        {
            DataSet objDatset = new DataSet();
            try
            {
                OpenConnection();
                string SQL = "SELECT PFGroupRateId, PFGroupId, EffectiveFrom, AccNumber2Percentage, AccNumber21Percentage, AccNumber22Percentage FROM   PRoll_PFGroupRates ";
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
