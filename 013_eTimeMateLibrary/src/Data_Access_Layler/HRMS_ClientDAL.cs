/*
 * Maintains rows of the HRMS_Client table for one tenant: it validates and saves a client from a
 * Hashtable of column values, deletes one by id and loads one into an HRMS_Client object. A save
 * runs validateClient first, then picks update or insert from the ClientId entry. It builds the
 * SQL through the inherited generate and execute helpers and writes an audit entry through
 * LoggingDAL. All reads and writes go through the DatabaseGlobal base, built from the tenant
 * passed to the constructor.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.Odbc;
using System.Web.UI;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class HRMS_ClientDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Keeps the tenant and session user, and builds the logger from the same pair, so this
        /// object and its log entries share one context.
        /// </summary>
        public HRMS_ClientDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        public string AddorEditClient(Hashtable objHashtable, string FilterExpression)
        {
            // Validation runs before ClientId is removed, because the duplicate check reads
            // ClientId to exclude the row being edited.
            string strOutput = validateClient(objHashtable);
            string strReturn = "";

            if (strOutput == "")
            {
                // A positive ClientId means an existing row; a missing or zero entry converts to 0
                // and takes the insert branch.
                if (Convert.ToInt32(objHashtable["ClientId"]) > 0)
                {
                    // The key is dropped from the table so the generated SET list never writes
                    // ClientId; FilterExpression alone picks the row to update.
                    objHashtable.Remove("ClientId");

                    strReturn = generateUpdateCommand("HRMS_Client", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog(" Client  updated  - " + objHashtable["ClientCode"].ToString().Trim());
                    return "Client Saved Successfully.";
                }
                else
                {
                    // Removed here too so the insert column list does not include ClientId.
                    objHashtable.Remove("ClientId");

                    strReturn = generateInsertCommand("HRMS_Client", objHashtable);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog(" Client  Added  - " + objHashtable["ClientCode"].ToString().Trim());
                    return "Client Saved Successfully.";
                }
            }
            else
            {
                return strOutput;
            }
        }

        /// <summary>
        /// Returns the message of the first failing check, or an empty string when all pass. The
        /// ClientName and ClientCode entries must be present, since ToString on a missing entry
        /// throws.
        /// </summary>
        public string validateClient(Hashtable objHashtable)
        {
            if (objHashtable["ClientName"].ToString().Trim() == "")
            {
                return "Please enter the Client name.";
            }
            if (objHashtable["ClientCode"].ToString().Trim() == "")
            {
                return "Please enter the Client Code.";
            }

            // Counts other rows with the same code, doubling quotes for the literal, so O'Hara is
            // sent as 'O''Hara'. A new client has ClientId 0, so ClientId<>0 compares the code
            // against every existing row.
            string strSql = "SELECT Count(*) from HRMS_Client where ClientCode='" + objHashtable["ClientCode"].ToString().Replace("'", "''") + "' and ClientId<>" + Convert.ToInt64(objHashtable["ClientId"]);
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql)) > 0)
            {
                return "Client Name is already exists";
            }
            return "";
        }

        public string DeleteClient(int ClientId)
        {
            string strSql = "Delete from HRMS_Client Where ClientId=" + ClientId;
            eTime_ExecuteNonQuery(strSql);

            objLoggingManagement.InserLog(" Client  Deleted  - " + ClientId);
            return "Client Deleted Successfully.";
        }

        /// <summary>
        /// Returns a blank HRMS_Client when no row matches. Null text columns become empty strings
        /// and a null ReposiblePersonId becomes 0, while ClientId is read without a DBNull check
        /// and must be set.
        /// </summary>
        public HRMS_Client GetClientDetails(int ClientId)
        {
            HRMS_Client objHRMS_Client = new HRMS_Client();

            string strSql = "select * from HRMS_Client where ClientId=" + ClientId;
            DataTable result = eTime_ReturnDataTable(strSql);
            if (result.Rows.Count > 0)
            {
                objHRMS_Client.ClientId = Convert.ToInt32(result.Rows[0]["ClientId"]);
                objHRMS_Client.ClientCode = result.Rows[0]["ClientCode"] == DBNull.Value ? "" : result.Rows[0]["ClientCode"].ToString();
                objHRMS_Client.ClientName = result.Rows[0]["ClientName"] == DBNull.Value ? "" : result.Rows[0]["ClientName"].ToString();
                objHRMS_Client.ClientContactEmail = result.Rows[0]["ClientContactEmail"] == DBNull.Value ? "" : result.Rows[0]["ClientContactEmail"].ToString();
                objHRMS_Client.ClientContactName = result.Rows[0]["ClientContactName"] == DBNull.Value ? "" : result.Rows[0]["ClientContactName"].ToString();
                objHRMS_Client.ClientDescrption = result.Rows[0]["ClientDescrption"] == DBNull.Value ? "" : result.Rows[0]["ClientDescrption"].ToString();
                objHRMS_Client.ReposiblePersonId = result.Rows[0]["ReposiblePersonId"] == DBNull.Value ? 0 : Convert.ToInt32(result.Rows[0]["ReposiblePersonId"]);
            }

            result.Dispose();
            return objHRMS_Client;
        }


    }

}
