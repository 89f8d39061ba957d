/*
 * Stores, reads and removes PT group rows in PRoll_PTGroup using the connection and SQL helpers
 * inherited from DatabaseGlobal. Each public method opens the connection, builds a SQL string with
 * the values pasted in, runs it, and closes the connection in a finally block, so the close runs
 * even when a check throws. Text values go through EscapeSql before they are placed between
 * quotes. Add and update first run a 'select 1' name probe, and delete first runs probes for rows
 * that still point at the group; a hit throws and nothing is written. Reads return one filled
 * PTGroup, a mapped list, or a raw DataTable joined to state names.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Passes the tenant context to DatabaseGlobal, whose OpenConnection, CloseConnection and
    /// SmartOfficePayroll_* helpers each public method here relies on.
    /// </summary>
    public class PTGroupManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Keeps the tenant and session user, and builds an AuditLogManagement for the same pair;
        /// the tenant also goes to the base class.
        /// </summary>
        public PTGroupManagement(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. A null stays null, and C# string concatenation turns it into an empty string,
        /// so the query ends up with ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region

        public void AddPTGroup(PTGroup objPTGroup)
        {
            try
            {
                OpenConnection();

                // Exact-name probe for an existing group; a scalar above zero is treated as a
                // clash, and throwing here stops the insert from running.
                string strQuery = "select 1 from PRoll_PTGroup where PTGroupName='" + EscapeSql(objPTGroup.PTGroupName) + "'";
                int iValue = SmartOfficePayroll_ExecuteScalarInt(strQuery,"");
                if (iValue > 0)
                {
                    throw new Exception("PTGroupName is already exists., 18, 0");
                }

                // StateId and LockEditing go in unquoted as their ToString() text, while the four
                // text columns are escaped and quoted.
                string strSql = @" INSERT INTO PRoll_PTGroup (
                                  PTGroupName,
                                  StateId,
                                  CertificateNo,
                                  PTOCircleNo,
                                  Address,
                                  ReturnPeriod,
                                  LockEditing) 
                                    Values ('" + EscapeSql(objPTGroup.PTGroupName) +
                                    "', " + objPTGroup.StateId.ToString() +
                                    ", '" + EscapeSql(objPTGroup.CertificateNo) + "'"
                                    + ", '" + EscapeSql(objPTGroup.PTOCircleNo) + "'"
                                    + ", '" + EscapeSql(objPTGroup.Address) + "'"
                                    + ", '" + EscapeSql(objPTGroup.ReturnPeriod) + "'"
                                    + ", " + objPTGroup.LockEditing.ToString() + "  "
                                    + ")";

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");

            }
            finally
            {
                CloseConnection();
            }

        }

        public void UpdatePTGroup(PTGroup objPTGroup)
        {
            try
            {
                OpenConnection();
                // The PTGroupId <> filter leaves the group's own row out of the name check, so
                // saving a group under its current name passes, while taking another group's name
                // throws.
                string strQuery = "select 1 from PRoll_PTGroup where PTGroupName='" + EscapeSql(objPTGroup.PTGroupName) + "' and PTGroupId <>  " + objPTGroup.PTGroupId.ToString();
                int iValue = SmartOfficePayroll_ExecuteScalarInt(strQuery,"");
                if (iValue > 0)
                {
                    throw new Exception("PTGroupName is already exists., 18, 0");
                }
                // Every editable column is rewritten from the object, so callers must send a fully
                // filled PTGroup and not just the changed fields; the WHERE on PTGroupId picks the
                // row to change.
                string strSql = @" UPDATE PRoll_PTGroup SET
                                  PTGroupName = '" + EscapeSql(objPTGroup.PTGroupName) + "', " +
                                  "StateId = '" + objPTGroup.StateId.ToString() + "', " +
                                   "CertificateNo = '" + EscapeSql(objPTGroup.CertificateNo) + "', " +
                                    "PTOCircleNo = '" + EscapeSql(objPTGroup.PTOCircleNo) + "', " +
                                    "Address = '" + EscapeSql(objPTGroup.Address) + "', " +
                                     "ReturnPeriod = '" + EscapeSql(objPTGroup.ReturnPeriod) + "', " +
                                    "LockEditing = '" + objPTGroup.LockEditing.ToString() + "' " +
                                 "WHERE  PTGroupId = " + objPTGroup.PTGroupId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");

            }
            finally
            {
                CloseConnection();
            }
        }

        public PTGroup GetPTGroupDetails(int PTGroupId)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            // PTGroupId 0 serves as the not-found marker: when no row matches, this object comes
            // back with only that default set and the other fields untouched.
            PTGroup objPTGroup = new PTGroup { PTGroupId = 0 };
            try
            {
                OpenConnection();

                string strSql = @" SELECT *  FROM  PRoll_PTGroup WHERE  PTGroupId = " +
                                PTGroupId.ToString();

                SmartOfficePayroll_FillDataset(strSql,"", objDataSet);

                // Only the first row of the result is copied into the object; any further rows are
                // ignored.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objPTGroup.PTGroupId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["PTGroupId"]);
                    objPTGroup.PTGroupName = objDataSet.Tables[0].Rows[0]["PTGroupName"].ToString();
                    objPTGroup.StateId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["StateId"]);
                    objPTGroup.CertificateNo = objDataSet.Tables[0].Rows[0]["CertificateNo"].ToString();
                    objPTGroup.PTOCircleNo = objDataSet.Tables[0].Rows[0]["PTOCircleNo"].ToString();
                    objPTGroup.Address = objDataSet.Tables[0].Rows[0]["Address"].ToString();
                    objPTGroup.ReturnPeriod = objDataSet.Tables[0].Rows[0]["ReturnPeriod"].ToString();
                    objPTGroup.LockEditing = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["LockEditing"]);

                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objPTGroup;
        }

        public void DeletePTGroup(int PTGroupId)
        {
            try
            {
                OpenConnection();
                // Two reference checks run in order before the delete, Companies first and then
                // PRoll_PTGroupRate; the first one that finds a row throws, so the group stays
                // when either table still uses it.
                string strQuery = "select 1 from Companies where PTGroupId= " + PTGroupId.ToString();
                int iValue = SmartOfficePayroll_ExecuteScalarInt(strQuery,"");
                if (iValue > 0)
                {
                    throw new Exception("PT Group cannot be deleted; it is used in companies., 18, 0");
                }

                string strQueryRate = "select 1 from PRoll_PTGroupRate where PTGroupId =  " + PTGroupId.ToString();
                int iValueRate = SmartOfficePayroll_ExecuteScalarInt(strQueryRate,"");
                if (iValueRate > 0)
                {
                    throw new Exception("PT Group cannot be deleted; it is used in PTGroupRate., 18, 0");
                }
                string strSql = @" DELETE  FROM   PRoll_PTGroup  WHERE  PTGroupId = " + PTGroupId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");
            }
            finally
            {
                CloseConnection();
            }

        }
        public List<PTGroup> GetPTGroupes()
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            List<PTGroup> objPTGroupList = new List<PTGroup>();
            try
            {
                OpenConnection();
                // The INNER JOIN keeps only groups whose StateId has a match in PRoll_States, and
                // exposes the state name under the alias PTGroupState.
                string strSql = @" SELECT PRoll_PTGroup.PTGroupId, PRoll_PTGroup.PTGroupName, PRoll_PTGroup.StateId, PRoll_PTGroup.CertificateNo, PRoll_PTGroup.PTOCircleNo,PRoll_PTGroup.Address, PRoll_PTGroup.ReturnPeriod, PRoll_PTGroup.LockEditing, PRoll_States.StateName AS PTGroupState
FROM         PRoll_PTGroup INNER JOIN PRoll_States ON PRoll_PTGroup.StateId = PRoll_States.StateId ";

                SmartOfficePayroll_FillDataset(strSql,"", objDataSet);

                // CommonFunction.ConvertDataTable builds the PTGroup list from the filled table.
                objPTGroupList = CommonFunction.ConvertDataTable<PTGroup>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objPTGroupList;
        }
        /// <summary>
        /// Runs the same join as GetPTGroupes, including the PTGroupState alias, but returns the
        /// first table of the DataSet instead of mapping it to objects.
        /// </summary>
        public DataTable GetPTGroupesDataTable()
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            List<PTGroup> objPTGroupList = new List<PTGroup>();
            try
            {
                OpenConnection();
                string strSql = "SELECT PRoll_PTGroup.PTGroupId, PRoll_PTGroup.PTGroupName, PRoll_PTGroup.StateId, PRoll_PTGroup.CertificateNo, PRoll_PTGroup.PTOCircleNo,PRoll_PTGroup.Address, PRoll_PTGroup.ReturnPeriod, PRoll_PTGroup.LockEditing, PRoll_States.StateName AS PTGroupState FROM PRoll_PTGroup INNER JOIN PRoll_States ON PRoll_PTGroup.StateId = PRoll_States.StateId ";


                SmartOfficePayroll_FillDataset(strSql,"", objDataSet);


            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }
        #endregion
    }
}
