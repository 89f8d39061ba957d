/*
 * Reads and writes the partner details in PartnerDetails and stamps the first-login date in
 * LMSUserLogin. Reads go through eTime_ReturnDataTable. Both writes go through
 * ExecuteParameterized, which runs the query on the cloud or SQL client path, or otherwise over
 * the OleDb connection with positional markers.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The dealer (partner) details kept in PartnerDetails, one row that the upgrade steps insert
    /// empty, and the first-login date kept in LMSUserLogin.
    /// </summary>
    public class PartnerDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public PartnerDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// The partner of the first PartnerDetails row; empty when there is no row.
        /// </summary>
        public Partner GetPartnerDetails()
        {
            Partner objPartner = new Partner();
            // "top 1" with no ORDER BY takes whichever row the database returns first.
            DataTable dt = eTime_ReturnDataTable("select top 1 * from PartnerDetails", CloudAccountName);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                objPartner.PartnerName = Convert.ToString(dr["PartnerName"]);
                objPartner.PartnerEmailId = Convert.ToString(dr["PartnerEmailId"]);
                objPartner.PartnerAddress = Convert.ToString(dr["PartnerAddress"]);
                // These columns may be absent from the table, so they are read only when the
                // result has them, otherwise left "".
                objPartner.PartnerCompanyName = dt.Columns.Contains("PartnerCompanyName") ? Convert.ToString(dr["PartnerCompanyName"]) : "";
                objPartner.MobileNumber = dt.Columns.Contains("MobileNumber") ? Convert.ToString(dr["MobileNumber"]) : "";
            }
            return objPartner;
        }

        /// <summary>
        /// Writes the partner details into the PartnerDetails row.
        /// </summary>
        public void UpdatePartner(string PartnerName, string PartnerEmailId, string PartnerAddress, string PartnerWebSite, string PartnerCompanyName, string MobileNumber, string PinCode, string City, string LandlineNo)
        {
            // The update has no WHERE, so it writes every PartnerDetails row. Nulls are sent as
            // "".
            string strSql = "update PartnerDetails set PartnerName=@PartnerName, PartnerEmailId=@PartnerEmailId, PartnerAddress=@PartnerAddress, PartnerWebSite=@PartnerWebSite, " +
                "PartnerCompanyName=@PartnerCompanyName, MobileNumber=@MobileNumber, PinCode=@PinCode, City=@City, LandlineNo=@LandlineNo";
            List<SqlParameter> parameters = new List<SqlParameter> {
                new SqlParameter("@PartnerName", PartnerName ?? ""), new SqlParameter("@PartnerEmailId", PartnerEmailId ?? ""),
                new SqlParameter("@PartnerAddress", PartnerAddress ?? ""), new SqlParameter("@PartnerWebSite", PartnerWebSite ?? ""),
                new SqlParameter("@PartnerCompanyName", PartnerCompanyName ?? ""), new SqlParameter("@MobileNumber", MobileNumber ?? ""),
                new SqlParameter("@PinCode", PinCode ?? ""), new SqlParameter("@City", City ?? ""), new SqlParameter("@LandlineNo", LandlineNo ?? "") };
            ExecuteParameterized(strSql, parameters);
        }

        /// <summary>
        /// Records the date of the first login: the LMSUserLogin row keeps its placeholder date
        /// (1900-01-01) until then, and later logins leave the recorded date as it is.
        /// </summary>
        public void SaveLMSFirsttimeLogin()
        {
            // Only a null or placeholder date is replaced, so after the first login the stored
            // date no longer changes.
            ExecuteParameterized("update LMSUserLogin set FirstTimeLogin=@FirstTimeLogin where FirstTimeLogin is null or FirstTimeLogin < '1900-01-02'",
                new List<SqlParameter> { new SqlParameter("@FirstTimeLogin", DateTime.Now) });
        }

        /// <summary>
        /// The parameters must be listed in the order their names appear in strSql, because the
        /// OleDb path binds them by position.
        /// </summary>
        private void ExecuteParameterized(string strSql, List<SqlParameter> parameters)
        {
            if (IsCloudApp || IsSQLClientApp)
            {
                eTime_ExecuteParametrizeQuery_Cloud(strSql, parameters, CloudAccountName);
                return;
            }
            // Reconnects when there is no connection or it is closed or broken.
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // OleDb binds by position: the markers are ?.
            string strOleDbSql = strSql;
            // Each name is replaced wherever it occurs. A name that is the start of a longer name
            // would also cut into the longer one. In the update above, each "@Name" becomes one
            // "?" in the same order as the list.
            foreach (SqlParameter p in parameters) strOleDbSql = strOleDbSql.Replace(p.ParameterName, "?");
            using (OleDbCommand cmd = new OleDbCommand(strOleDbSql, objOleDbConnection))
            {
                // The names are only labels for OleDb; position decides the binding. A null value
                // is sent as DBNull.
                foreach (SqlParameter p in parameters) cmd.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
