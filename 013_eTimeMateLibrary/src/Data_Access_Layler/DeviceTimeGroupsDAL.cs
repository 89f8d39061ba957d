/*
 * Maintains DeviceTimeGroups rows, each a named group of six in/out time periods. Writes go
 * through a Hashtable of column values that the base class turns into INSERT or UPDATE statements.
 * AddorEditDeviceTimeGroups validates first and writes only when validation returns empty text.
 * The id in the table picks insert or update and is removed before the statement is built. Delete
 * is refused while any weekday column of DeviceUserTimeZone points at the group. Details loads one
 * row and defaults null periods to "00:00".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class DeviceTimeGroupsDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public DeviceTimeGroupsDAL(TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// The Hashtable must hold TimeGroupName; a missing key gives null and ToString throws. A
        /// missing DeviceTimeGroupId converts to 0 and leads to an insert. FilterExpression is used
        /// only by the update branch, to pick the row.
        /// </summary>
        public string AddorEditDeviceTimeGroups(Hashtable objHashtable, string FilterExpression)
        {
            string Result = validateDeviceTimeGroups(objHashtable);
            string strSave = "";

            if (Result == "")
            {
                if (Convert.ToInt32(objHashtable["DeviceTimeGroupId"]) > 0)
                {
                    // The id is removed so it is not among the columns the generated statement
                    // sets; the row is chosen by FilterExpression instead.
                    objHashtable.Remove("DeviceTimeGroupId");
                    strSave = generateUpdateCommand("DeviceTimeGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSave);
                   
                    // TimeGroupName is still in the table after the removal, so the log entry can
                    // name the group.
                    objLoggingManagement.InserLog(" DeviceTimeGroups  updated  - " + objHashtable["TimeGroupName"].ToString().Trim(), "0", "0");
                    return "DeviceTimeGroups Saved Successfully.";

                }
                else
                {

                    objHashtable.Remove("DeviceTimeGroupId");
                    strSave = generateInsertCommand("DeviceTimeGroups", objHashtable);
                    eTime_ExecuteNonQuery(strSave);
                    
                    objLoggingManagement.InserLog(" DeviceTimeGroups  Added  - " + objHashtable["TimeGroupName"].ToString().Trim(), "0", "0");
                    return "DeviceTimeGroups Saved Successfully.";
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the first failing message, or empty text when all checks pass. The count query
        /// runs only for a name of 1 to 50 trimmed characters.
        /// </summary>
        public string validateDeviceTimeGroups(Hashtable objHashtable)
        {
            if (objHashtable["TimeGroupName"].ToString().Trim() == "")
            {
                return "Please enter the TimeGroupName.";
            }
            // Length is measured after trimming, so a name of exactly 50 characters passes and 51
            // is rejected.
            if (objHashtable["TimeGroupName"].ToString().Trim().Length > 50)
            {
                return "Please enter the TimeGroupName with less than 50 character.";
            }
          
            // The duplicate check uses the untrimmed name with quotes doubled and excludes the
            // group's own id. Editing group 7 under its current name counts rows with that name
            // and id<>7, which gives 0, so the save passes.
            string HQLString = "SELECT Count(*) from DeviceTimeGroups where TimeGroupName='" + objHashtable["TimeGroupName"].ToString().Replace("'", "''") + "' and DeviceTimeGroupId<>" + Convert.ToInt32(objHashtable["DeviceTimeGroupId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(HQLString)) > 0)
            {
                return "TimeGroupName Name is already exists";
            }

            return "";
        }
        public string DeleteDeviceTimeGroups(Int32 DeviceTimeGroupsId)
        {
            string Result = "";
            // The same id is compared against all seven weekday columns; a match on any single day
            // blocks the delete.
            string Qry1 = $"SELECT Count(*) from DeviceUserTimeZone Where SunDeviceTimeGroupId={DeviceTimeGroupsId} OR MonDeviceTimeGroupId={DeviceTimeGroupsId} OR "
                          + $"TueDeviceTimeGroupId={DeviceTimeGroupsId} OR WedDeviceTimeGroupId={DeviceTimeGroupsId} OR ThuDeviceTimeGroupId={DeviceTimeGroupsId} OR FriDeviceTimeGroupId={DeviceTimeGroupsId} OR SatDeviceTimeGroupId={DeviceTimeGroupsId}";
            if (eTime_ExecuteScalarInt(Qry1) > 0)
            {
                return "DeviceTimeGroups Cannot be deleted, Since it has been assigned to Users";
            }
            string strSave = "Delete from DeviceTimeGroups Where DeviceTimeGroupId=" + DeviceTimeGroupsId.ToString();
            eTime_ExecuteNonQuery(strSave);
           
            objLoggingManagement.InserLog(" DeviceTimeGroups  Deleted  - " + DeviceTimeGroupsId.ToString(), "0", "0");
            return "DeviceTimeGroups Deleted Successfully.";
        }
        /// <summary>
        /// Returns an empty object with id 0 when no row matches. A null name becomes "" and each
        /// null period time becomes "00:00"; DeviceTimeGroupId itself must be non-null.
        /// </summary>
        public BiometricDeviceTimeGroups GetDeviceTimeGroupsDetails(int DeviceTimeGroupId)
        {
            BiometricDeviceTimeGroups DeviceTimeGroups = new BiometricDeviceTimeGroups();
            string HQLString = $"select * from DeviceTimeGroups where DeviceTimeGroupId={DeviceTimeGroupId}";
            DataTable myDataTable = eTime_ReturnDataTable(HQLString);
            if (myDataTable.Rows.Count > 0)
            {
                DeviceTimeGroups.DeviceTimeGroupId =  Convert.ToInt32(myDataTable.Rows[0]["DeviceTimeGroupId"]);
                DeviceTimeGroups.TimeGroupName = myDataTable.Rows[0]["TimeGroupName"] == DBNull.Value ? "" : myDataTable.Rows[0]["TimeGroupName"].ToString();
                DeviceTimeGroups.Period1InTime = myDataTable.Rows[0]["Period1InTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period1InTime"].ToString();
                DeviceTimeGroups.Period1OutTime = myDataTable.Rows[0]["Period1OutTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period1OutTime"].ToString();
                DeviceTimeGroups.Period2InTime = myDataTable.Rows[0]["Period2InTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period2InTime"].ToString();
                DeviceTimeGroups.Period2OutTime = myDataTable.Rows[0]["Period2OutTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period2OutTime"].ToString();
                DeviceTimeGroups.Period3InTime = myDataTable.Rows[0]["Period3InTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period3InTime"].ToString();
                DeviceTimeGroups.Period3OutTime = myDataTable.Rows[0]["Period3OutTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period3OutTime"].ToString();
                DeviceTimeGroups.Period4InTime = myDataTable.Rows[0]["Period4InTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period4InTime"].ToString();
                DeviceTimeGroups.Period4OutTime = myDataTable.Rows[0]["Period4OutTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period4OutTime"].ToString();
                DeviceTimeGroups.Period5InTime = myDataTable.Rows[0]["Period5InTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period5InTime"].ToString();
                DeviceTimeGroups.Period5OutTime = myDataTable.Rows[0]["Period5OutTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period5OutTime"].ToString();
                DeviceTimeGroups.Period6InTime = myDataTable.Rows[0]["Period6InTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period6InTime"].ToString();
                DeviceTimeGroups.Period6OutTime = myDataTable.Rows[0]["Period6OutTime"] == DBNull.Value ? "00:00" : myDataTable.Rows[0]["Period6OutTime"].ToString();
            }
            myDataTable.Dispose();
            return DeviceTimeGroups;
        }
    }
}
