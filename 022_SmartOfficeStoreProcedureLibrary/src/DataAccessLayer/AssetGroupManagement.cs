/*
 * Provides create, read, update and delete access to the PRoll_AssetGroup table, where each row is
 * an asset group with a name and remarks. Each public method opens the inherited connection,
 * builds one SQL string, runs it through the DatabaseGlobal helpers and calls CloseConnection in a
 * finally block. The connection is therefore released whether the statement succeeds or throws,
 * and callers need no setup beyond construction.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class AssetGroupManagement: DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant context and session user, and creates an audit-log helper bound to the
        /// same tenant and user.
        /// </summary>
        public AssetGroupManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);

        }

        public void AddAssetGroup(AssetGroup objAssetGroup)
        {
            try
            {
                OpenConnection();

                // Null text fields become empty strings, and each single quote is doubled so the
                // value stays inside its SQL literal; a name like A'B is sent as 'A''B'.
                string strquery = "INSERT INTO PRoll_AssetGroup (AssetGroupName, Remarks) " +
                    "Values ('" + (objAssetGroup.AssetGroupName ?? "").Replace("'", "''") + "' , '" + (objAssetGroup.Remarks ?? "").Replace("'", "''") + "')  ";
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
            }
            finally
            { CloseConnection(); }
        }

        public void UpdateAssetGroup(AssetGroup objAssetGroup)
        {
            try
            {
                OpenConnection();

                // Changes only the row whose AssetGroupId matches; an unknown id updates nothing,
                // and this method reports nothing either way.
                string strquery = "UPDATE PRoll_AssetGroup SET " +
                    "AssetGroupName = '" + (objAssetGroup.AssetGroupName ?? "").Replace("'", "''") + "', Remarks = '" + (objAssetGroup.Remarks ?? "").Replace("'", "''") + "'" +
                  "  WHERE  AssetGroupId = " + objAssetGroup.AssetGroupId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
            }
            finally
            { CloseConnection(); }
        }

        public AssetGroup GetAssetGroupDetails(int AssetGroupId)
        {
            DataSet ds = new DataSet();
            // AssetGroupId starts at 0 and stays 0 when no row matches, so callers can test for 0
            // to detect a missing group.
            AssetGroup objAssetGroup = new AssetGroup { AssetGroupId = 0 };
            try
            {
                OpenConnection();
                string strQuery = "SELECT * FROM PRoll_AssetGroup WHERE  (AssetGroupId = " + AssetGroupId.ToString() + " ) ";
                SmartOfficePayroll_FillDataset(strQuery, "", ds, "");
                CloseConnection();

                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Only the first returned row is mapped; Convert.ToInt16 throws an
                    // OverflowException for ids above 32767.
                    objAssetGroup.AssetGroupId = Convert.ToInt16(ds.Tables[0].Rows[0]["AssetGroupId"]);
                    objAssetGroup.AssetGroupName = Convert.ToString(ds.Tables[0].Rows[0]["AssetGroupName"]);
                    objAssetGroup.Remarks = Convert.ToString(ds.Tables[0].Rows[0]["Remarks"]);
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }

            return objAssetGroup;
        }

        public List<AssetGroup> GetAssetGroups()
        {
            DataSet ds = new DataSet();
            List<AssetGroup> lstAssetGroup = new List<AssetGroup>();
            try
            {
                OpenConnection();
                string strQuery = "SELECT * FROM PRoll_AssetGroup ";
                SmartOfficePayroll_FillDataset(strQuery, "", ds, "");


                // The filled table's rows are mapped to AssetGroup objects by
                // CommonFunction.ConvertDataTable; if the fill throws, the exception propagates
                // after the finally block closes the connection.
                lstAssetGroup = CommonFunction.ConvertDataTable<AssetGroup>(ds.Tables[0]);


            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }

            return lstAssetGroup;
        }

        /// <summary>
        /// Runs the same unfiltered query as GetAssetGroups but returns the first table of the
        /// filled DataSet instead of mapped objects.
        /// </summary>
        public DataTable GetAssetGroupsDataTable()
        {
            DataSet ds = new DataSet();
            List<AssetGroup> lstAssetGroup = new List<AssetGroup>();
            try
            {
                OpenConnection();
                string strQuery = "SELECT * FROM PRoll_AssetGroup ";
                SmartOfficePayroll_FillDataset(strQuery, "", ds, "");


            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }

            return ds.Tables[0];
        }

        public void DeleteAssetGroup(int AssetGroupId)
        {
            try
            {
                OpenConnection();

                // Removes only the row with the given AssetGroupId; an id with no row leaves the
                // table unchanged.
                string strquery = "DELETE FROM PRoll_AssetGroup WHERE AssetGroupId = " + AssetGroupId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
            }
            finally
            { CloseConnection(); }
        }
    }
}
