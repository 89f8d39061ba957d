/*
 * Creates, edits, reads and deletes PF group rows in PRoll_PFGroup by building SQL text for the
 * helpers inherited from DatabaseGlobal. Each public method opens the connection in try and closes
 * it in finally. Add and update reject a PFGroupName already held by another row. Delete refuses
 * while Companies or PRoll_PFGroupRates still refer to the group. Text values pass through
 * EscapeSql before being placed inside quoted literals.
 */
using eTimeMate_Library;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Collections.Generic;
using System.Linq;
using System;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data access for PF group master rows, built on the same DatabaseGlobal base and tenant
    /// context as the other management classes.
    /// </summary>
    public class PFGroupManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public PFGroupManagement(TenantDbContext tenant, SystemUser objSystemUser ) : base(tenant)
        {
            // Tenant and session user are kept alongside the base connection and handed to the
            // audit log object built below.
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles single quotes so a value such as O'Neil can sit inside '...'. A null stays null
        /// and concatenates as empty text, so a null field is stored as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts a group only when no row already has the same PFGroupName; otherwise it throws
        /// before the INSERT runs.
        /// </summary>
        public void AddPFGroup(PFGroup objPFGroup)
        {
            try
            {
                OpenConnection();

                // Whether names differing only in case count as the same depends on the database's
                // comparison rules, since the match is done in SQL.
                String pQuery = "select 1 from PRoll_PFGroup where PFGroupName='" + EscapeSql(objPFGroup.PFGroupName) + "'";
                int count = SmartOfficePayroll_ExecuteScalarInt(pQuery);

                if (count > 0)
                {
                    throw new Exception("PFGroupName is already exists., 18, 0");
                }

                // All five values are quoted text, and each passes through EscapeSql.
                pQuery = "INSERT INTO PRoll_PFGroup (PFGroupName, PFNumber, PFDBFFilecode, PFExtension, PFDepartmentAddress) Values ('" + EscapeSql(objPFGroup.PFGroupName) + "', '" + EscapeSql(objPFGroup.PFNumber) + "', '" + EscapeSql(objPFGroup.PFDBFFilecode) + "', '" + EscapeSql(objPFGroup.PFExtension) + "', '" + EscapeSql(objPFGroup.PFDepartmentAddress) + "')";
                SmartOfficePayroll_ExecuteNonQuery(pQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Updates all text fields of the group named by PFGroupId after checking that no other
        /// group already uses the new name.
        /// </summary>
        public void UpdatePFGroup(PFGroup objPFGroup)
        {
            try
            {
                OpenConnection();

                // Excluding the group's own id lets a group be saved with its name unchanged.
                String pQuery = "select 1 from PRoll_PFGroup where PFGroupName='" + EscapeSql(objPFGroup.PFGroupName) + "' and PFGroupId<>" +objPFGroup.PFGroupId;
                int count = SmartOfficePayroll_ExecuteScalarInt(pQuery);

                if (count > 0)
                {
                    throw new Exception("PFGroupName is already exists., 18, 0");
                }

                pQuery = "UPDATE PRoll_PFGroup SET    PFGroupName = '" + EscapeSql(objPFGroup.PFGroupName) + "', PFNumber = '" + EscapeSql(objPFGroup.PFNumber) + "', PFDBFFilecode = '" + EscapeSql(objPFGroup.PFDBFFilecode) + "', PFExtension = '" + EscapeSql(objPFGroup.PFExtension) + "', PFDepartmentAddress =  '" + EscapeSql(objPFGroup.PFDepartmentAddress) + "' WHERE  PFGroupId = " + objPFGroup.PFGroupId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(pQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Loads one group by id. When no row matches, it returns PFGroupId 0 and an empty name,
        /// with the other fields left at their model defaults.
        /// </summary>
        public PFGroup GetPFGroupDetails(int PFGroupId)
        {
            DataSet dataSet = new DataSet();
            PFGroup objPFGroup = new PFGroup()
            {
                PFGroupId = 0,
                PFGroupName = ""
            };
            try
            {
                OpenConnection();

                String pQuery = " SELECT * FROM   PRoll_PFGroup WHERE PFGroupId = " + PFGroupId.ToString();
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");

                // Text columns go through ToString, and DBNull.ToString() yields an empty string,
                // so NULL text arrives as "". Only PFGroupId is numeric, and it must fit in Int16.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    objPFGroup.PFDBFFilecode              = dataSet.Tables[0].Rows[0]["PFDBFFilecode"].ToString();
                    objPFGroup.PFDepartmentAddress        = dataSet.Tables[0].Rows[0]["PFDepartmentAddress"].ToString();
                    objPFGroup.PFExtension                = dataSet.Tables[0].Rows[0]["PFExtension"].ToString();
                    objPFGroup.PFGroupId                  = Convert.ToInt16(dataSet.Tables[0].Rows[0]["PFGroupId"]);
                    objPFGroup.PFGroupName                = dataSet.Tables[0].Rows[0]["PFGroupName"].ToString();
                    objPFGroup.PFNumber                   = dataSet.Tables[0].Rows[0]["PFNumber"].ToString();
                }
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return objPFGroup;
        }


        /// <summary>
        /// Deletes a group only when nothing refers to it. Companies are checked first, then
        /// PFGroupRates, and each check throws its own message before the DELETE is reached.
        /// </summary>
        public void DeletePFGroup(int PFGroupId)
        {

            try
            {
                OpenConnection();

                // A group still assigned to any company blocks the delete.
                String pQuery = "select 1 from Companies where PFGroupId=" + PFGroupId.ToString();
                int count = SmartOfficePayroll_ExecuteScalarInt(pQuery);

                if (count > 0)
                {
                    throw new Exception("PF Group cannot be deleted; it is used in companies., 18, 0");
                }

                // Rate rows tied to the group also block the delete. Without this check, they
                // would be left pointing at a missing group.
                pQuery = "select 1 from PRoll_PFGroupRates where PFGroupId=" + PFGroupId.ToString();
                count = SmartOfficePayroll_ExecuteScalarInt(pQuery);

                if (count > 0)
                {
                    throw new Exception("PF Group cannot be deleted; it is used in PFGroupRate., 18, 0");
                }

                pQuery = " DELETE  FROM   PRoll_PFGroup WHERE PFGroupId = " + PFGroupId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(pQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns all groups as PFGroup objects, mapped by CommonFunction.ConvertDataTable from
        /// the selected columns.
        /// </summary>
        public List<PFGroup> GetPFGroupes()
        {
            DataSet dataSet = new DataSet();
            List<PFGroup> listPFGroups = new List<PFGroup>();
            try
            {
                OpenConnection();

                String pQuery = "SELECT PFGroupId, PFGroupName, PFNumber, PFDBFFilecode, PFExtension, PFDepartmentAddress FROM   PRoll_PFGroup  ";
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");

                listPFGroups = CommonFunction.ConvertDataTable<PFGroup>(dataSet.Tables[0]);

            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return listPFGroups;
        }

        /// <summary>
        /// Same query as GetPFGroupes, but the filled DataTable is returned without mapping to
        /// objects.
        /// </summary>
        public DataTable GetPFGroupesDataTable()
        {
            DataSet dataSet = new DataSet();
            List<PFGroup> listPFGroups = new List<PFGroup>();
            try
            {
                OpenConnection();

                String pQuery = "SELECT PFGroupId, PFGroupName, PFNumber, PFDBFFilecode, PFExtension, PFDepartmentAddress FROM   PRoll_PFGroup  ";
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");                

            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return dataSet.Tables[0];
        }
    }
}
