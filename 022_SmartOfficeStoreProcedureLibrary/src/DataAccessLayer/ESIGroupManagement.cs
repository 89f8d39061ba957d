/*
 * Adds, updates, reads and deletes ESI group records in the PRoll_ESIGroup table through the
 * connection helpers inherited from DatabaseGlobal. Each public method opens the connection,
 * builds its SQL as text, runs it, and closes the connection in a finally block, so a check that
 * throws still releases it. Add and update first run a name-uniqueness query and throw instead of
 * writing when it finds a match. Delete first looks for references in the Companies table. Text
 * values pass through EscapeSqlText before they are placed inside quoted literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ESIGroupManagement : DatabaseGlobal
    {
        readonly TenantDbContext _tenantDbContext;
        readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Keeps the tenant context and session user, passes the tenant to DatabaseGlobal, and
        /// builds an AuditLogManagement bound to the same tenant and user.
        /// </summary>
        public ESIGroupManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s; null stays null, and string concatenation then turns it into an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // INSERT 
        public void AddESIGroup(ESIGroup objESIGroup)
        {
            try
            {
                OpenConnection();

                // Any existing row with the same name makes the scalar 1; a null scalar converts
                // to 0 under Convert.ToInt16, so no match lets the insert go ahead.
                string SQLCommand = "select 1 from PRoll_ESIGroup where ESIGroupName='" + EscapeSqlText(objESIGroup.ESIGroupName) + "'";
                Int16 i = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLCommand));
                if (i > 0)
                {
                    throw new System.Exception("ESI Group is already exists., 18, 0");
                }
                string strSQLCommand;
                // The column list and the VALUES list must stay in the same order: name, office
                // address, number, local office, the individual-calculation flag as quoted text,
                // then LimitESIGross unquoted.
                strSQLCommand = "INSERT INTO PRoll_ESIGroup (ESIGroupName, ESIOfficeAddress, ESINumber, ESILocalOffice, IsIndividuallyCalculateEmployeerESI, LimitESIGross) Values ( '" + EscapeSqlText(objESIGroup.ESIGroupName) + "', '" + EscapeSqlText(objESIGroup.ESIOfficeAddress) + "', '" + EscapeSqlText(objESIGroup.ESINumber) + "', '" + EscapeSqlText(objESIGroup.ESILocalOffice) + "', '" + objESIGroup.IsIndividuallyCalculateEmployeerESI.ToString() + "', " + objESIGroup.LimitESIGross.ToString() + " ) ";

                SmartOfficePayroll_ExecuteNonQuery(strSQLCommand);
            }
            finally
            {
                CloseConnection();
            }
        }

        // UPDATE
        public void UpdateESIGroup(ESIGroup objESIGroup)
        {
            try
            {
                OpenConnection();

                // Excludes the row being updated, so saving a group under its own unchanged name
                // passes, while taking another group's name throws.
                string SQLCommand = "select 1 from PRoll_ESIGroup where ESIGroupName='" + EscapeSqlText(objESIGroup.ESIGroupName) + "' and ESIGroupId<>" + objESIGroup.ESIGroupId.ToString();
                Int16 i = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLCommand));
                if (i > 0)
                {
                    throw new System.Exception("ESI Group is already exists., 18, 0");
                }

                string strSQLCommand;
                // Overwrites every editable column of the row matched by ESIGroupId; an id that
                // matches nothing updates zero rows and raises no error here.
                strSQLCommand = "UPDATE PRoll_ESIGroup " + "SET    ESIGroupName = '" + EscapeSqlText(objESIGroup.ESIGroupName) + "', ESIOfficeAddress = '" + EscapeSqlText(objESIGroup.ESIOfficeAddress) + "', ESINumber = '" + EscapeSqlText(objESIGroup.ESINumber) + "', ESILocalOffice = '" + EscapeSqlText(objESIGroup.ESILocalOffice) + "', IsIndividuallyCalculateEmployeerESI = '" + objESIGroup.IsIndividuallyCalculateEmployeerESI.ToString() + "', LimitESIGross = '" + objESIGroup.LimitESIGross.ToString() + "' WHERE  ESIGroupId = " + objESIGroup.ESIGroupId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSQLCommand);
            }
            finally
            {
                CloseConnection();
            }
        }

        // SELECT ONE ESIGroup
        public ESIGroup GetESIGroupDetails(Int32 ESIGroupId)
        {
            // ESIGroupId starts at 0 and stays 0 when no row matches, which is how a caller can
            // tell a missing group from a found one.
            ESIGroup objESIGroup = new ESIGroup { ESIGroupId = 0 };
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string SQLCommand = "SELECT * FROM   PRoll_ESIGroup " + " WHERE ESIGroupId = " + ESIGroupId.ToString();
                SmartOfficePayroll_FillDataset(SQLCommand, "", objDataSet);
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for a stored id above 32767, even
                    // though the parameter is Int32.
                    objESIGroup.ESIGroupId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ESIGroupId"]);
                    objESIGroup.ESINumber = objDataSet.Tables[0].Rows[0]["ESINumber"].ToString();
                    objESIGroup.ESIGroupName = objDataSet.Tables[0].Rows[0]["ESIGroupName"].ToString();
                    objESIGroup.ESIOfficeAddress = objDataSet.Tables[0].Rows[0]["ESIOfficeAddress"].ToString();
                    objESIGroup.ESILocalOffice = objDataSet.Tables[0].Rows[0]["ESILocalOffice"].ToString();
                    objESIGroup.IsIndividuallyCalculateEmployeerESI = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsIndividuallyCalculateEmployeerESI"]);
                    // LimitESIGross is read as a boolean, so the stored value must be something
                    // Convert.ToBoolean accepts.
                    objESIGroup.LimitESIGross = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["LimitESIGross"]);
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objESIGroup;
        }

        // DELETE
        public void DeleteESIGroup(Int32 ESIGroupId)
        {
            try
            {
                OpenConnection();

                // A group referenced by any Companies row is refused before the delete is
                // attempted.
                string SQLCommand = "select 1 from Companies where ESIGroupId=" + ESIGroupId.ToString();
                Int16 i = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLCommand));
                if (i > 0)
                {
                    throw new System.Exception("ESI Group cannot be deleted; it is used in companies., 18, 0");
                }
                SQLCommand = "DELETE   FROM   PRoll_ESIGroup " + "WHERE  ESIGroupId = " + ESIGroupId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLCommand);
            }
            finally
            {
                CloseConnection();
            }
        }

        // SELECT ALL ESIGroup Collection 
        public List<ESIGroup> GetESIGroupes()
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string SQLCommand = "SELECT ESIGroupId, ESIGroupName, ESIOfficeAddress, ESINumber, ESILocalOffice, IsIndividuallyCalculateEmployeerESI, LimitESIGross FROM   PRoll_ESIGroup";
                SmartOfficePayroll_FillDataset(SQLCommand, "", objDataSet);
                List<ESIGroup> objESIGroup_List = new List<ESIGroup>();
                // Maps the rows of the first result table into ESIGroup objects via
                // CommonFunction.ConvertDataTable; the select names the seven columns the model
                // carries.
                objESIGroup_List = CommonFunction.ConvertDataTable<ESIGroup>(objDataSet.Tables[0]);
                return objESIGroup_List;
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
        }
        /// <summary>
        /// Runs the same select as GetESIGroupes but hands back the first table itself instead of
        /// mapped objects.
        /// </summary>
        public DataTable GetESIGroupesDataTable()
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string SQLCommand = "SELECT ESIGroupId, ESIGroupName, ESIOfficeAddress, ESINumber, ESILocalOffice, IsIndividuallyCalculateEmployeerESI, LimitESIGross FROM   PRoll_ESIGroup";
                SmartOfficePayroll_FillDataset(SQLCommand, "", objDataSet);
                List<ESIGroup> objESIGroup_List = new List<ESIGroup>();
                return objDataSet.Tables[0];
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
        }
    }
}
