/*
 * Maintains asset types in PRoll_AssetType by concatenating SQL text and running it through the
 * DatabaseGlobal helpers. Each method opens the connection and closes it in finally, so calls do
 * not depend on one another. SqlValue escapes the text fields before they go into a statement.
 * Lookups return an AssetType with AssetTypeId 0 when nothing matches. Delete refuses any type
 * still referenced by an asset item and reports the outcome as a message string.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Security;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Built like AssetItemManagement: the tenant context drives the inherited connection helpers,
    /// and the session user is kept alongside an audit logger.
    /// </summary>
    public class AssetTypeManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public AssetTypeManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant; objSessionSystemUser = objSystemUser; objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Maps null to an empty string and doubles each single quote, so a name such as Manager's
        /// Kit is stored intact.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// AssetGroupId is inserted as an unquoted number, and the name and remarks are inserted as
        /// escaped text. The new AssetTypeId is not read back.
        /// </summary>
        public void AddAssetType(AssetType objAssetType)
        {
            try
            {
                OpenConnection();

                string strQuery = @"INSERT INTO PRoll_AssetType (AssetGroupId, AssetTypeName, Remarks) 
									Values (" + objAssetType.AssetGroupId + @" , '" + SqlValue(objAssetType.AssetTypeName) + "', '" + SqlValue(objAssetType.Remarks) + @"' ) ";

                SmartOfficePayroll_ExecuteNonQuery(strQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Overwrites the group, name and remarks of the row with the given AssetTypeId. Rows whose
        /// types are used by asset items keep their link, because only this table changes.
        /// </summary>
        public void UpdateAssetType(AssetType objAssetType)
        {
            try
            {
                OpenConnection();

                string strQuery = @"UPDATE PRoll_AssetType SET 
									AssetGroupId = " + objAssetType.AssetGroupId + @", AssetTypeName = '" + SqlValue(objAssetType.AssetTypeName) + @"', 
									Remarks = '" + SqlValue(objAssetType.Remarks) + @"'
 									WHERE  AssetTypeId = " + objAssetType.AssetTypeId + " ";

                SmartOfficePayroll_ExecuteNonQuery(strQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns an AssetType with AssetTypeId 0 when no row matches.
        /// </summary>
        public AssetType GetAssetTypeDetails(int AssetTypeId)
        {
            DataSet dt = new DataSet();
            AssetType objResult = new AssetType { AssetTypeId = 0 };

            try
            {
                OpenConnection();

                // AssetTypeId is an int, so the IS NULL test always reads as a number, for example
                // 5 IS NULL. It is always false, leaving plain id equality as the filter.
                string strQuery = @"SELECT AssetTypeId, AssetGroupId, AssetTypeName, Remarks 
									FROM PRoll_AssetType WHERE  (AssetTypeId = " + AssetTypeId + @" OR " + AssetTypeId + " IS NULL)";

                SmartOfficePayroll_FillDataset(strQuery, "", dt);
                // The connection is closed before mapping, and the finally block closes it again.
                CloseConnection();

                if (dt.Tables[0].Rows.Count > 0)
                {
                    // The ids pass through Convert.ToInt16, which throws OverflowException above
                    // 32767.
                    objResult.AssetTypeId = Convert.ToInt16(dt.Tables[0].Rows[0]["AssetTypeId"]);
                    objResult.AssetGroupId = Convert.ToInt16(dt.Tables[0].Rows[0]["AssetGroupId"]);
                    objResult.AssetTypeName = Convert.ToString(dt.Tables[0].Rows[0]["AssetTypeName"]);
                    objResult.Remarks = Convert.ToString(dt.Tables[0].Rows[0]["Remarks"]);
                }
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return objResult;
        }
        /// <summary>
        /// SELECT * hands every column to CommonFunction.ConvertDataTable, so the AssetType members
        /// and the table columns are matched by name.
        /// </summary>
        public List<AssetType> GetAssetTypes()
        {

            DataSet dt = new DataSet();
            List<AssetType> ListAssetType = new List<AssetType>();
            try
            {
                OpenConnection();

                string strQuery = @" SELECT * FROM PRoll_AssetType";

                SmartOfficePayroll_FillDataset(strQuery, "", dt);
                ListAssetType = CommonFunction.ConvertDataTable<AssetType>(dt.Tables[0]);
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return ListAssetType;
        }

        /// <summary>
        /// Returns the same rows as GetAssetTypes, as a DataTable instead of a list.
        /// </summary>
        public DataTable GetAssetTypesDataTable()
        {

            DataSet dt = new DataSet();
            try
            {
                OpenConnection();

                string strQuery = @" SELECT * FROM PRoll_AssetType";

                SmartOfficePayroll_FillDataset(strQuery, "", dt);
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return dt.Tables[0];
        }
        /// <summary>
        /// Blocks the delete when any asset item still uses the type. Otherwise it removes the row,
        /// and in either case it returns a message rather than throwing.
        /// </summary>
        public string DeleteAssetType(int AssetTypeId)
        {
            try
            {
                OpenConnection();
                string strSQL = @"select 1   FROM PRoll_AssetItem WHERE  AssetTypeId = " + AssetTypeId + " ";
                int Count = Convert.ToInt32(SmartOfficePayroll_ExecuteScalarInt(strSQL));
                if (Count > 0)
                    return "This AssetType has been alloted to AssetItem.";

                strSQL = @"DELETE FROM PRoll_AssetType WHERE  AssetTypeId = " + AssetTypeId + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSQL);
                return "AssetType Deleted Successfully.";
            }
            finally
            {
                CloseConnection();
            }
        }

    }
}
