/*
 * Validates, inserts, updates and deletes rows in the tenant's LocationGroups table, and reads a
 * group together with its comma-separated location ids. Each write method first calls
 * AttendanceLogDAL.UpdateAttendanceEntryForMasterChanges, then builds SQL text and runs it through
 * helpers inherited from DatabaseGlobal. Add and edit go through validateLocationGroup, which must
 * see the hashtable while it still holds LocationGroupId. Successful writes are logged through a
 * LoggingDAL built from the same tenant and user. Results reach the caller as message strings
 * rather than exceptions.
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
    public class LocationGroupDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// The tenant goes to the base class for query execution and is also kept so an
        /// AttendanceLogDAL can be created on each call.
        /// </summary>
        public LocationGroupDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Returns either a validation message or a success message, and callers can tell them
        /// apart only by the text. FilterExpression is used only on the update path.
        /// </summary>
        public string AddorEditLocationGroup(Hashtable objHashtable, string FilterExpression)
        {
            var objAttn_LogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // Runs before validation, so it happens even when the input is rejected.
            objAttn_LogDAL.UpdateAttendanceEntryForMasterChanges();
            // Validation reads LocationGroupId, so it must run before that key is removed below.
            string strOutput = validateLocationGroup(objHashtable);
            string strReturn = "";
            if (string.IsNullOrWhiteSpace(strOutput))
            {
                // A positive id means edit, while zero, missing or negative means insert. For
                // example, id 5 updates and id 0 inserts.
                if (Convert.ToInt32(objHashtable["LocationGroupId"]) > 0)
                {
                    // The key is dropped so it is not written as a column value, and
                    // FilterExpression selects the row instead.
                    objHashtable.Remove("LocationGroupId");
                    strReturn = generateUpdateCommand("LocationGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strReturn);
                    objLoggingManagement.InserLog(" Upadated LocationGroups -" + objHashtable["LocationGroupCode"].ToString());
                    return "LocationGroup Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("LocationGroupId");
                    strReturn = generateInsertCommand("LocationGroups", objHashtable);
                    eTime_ExecuteNonQuery(strReturn);
                    objLoggingManagement.InserLog(" Added LocationGroups -" + objHashtable["LocationGroupCode"].ToString());
                    return "LocationGroup Added Successfully.";


                }
            }
            else
            {
                return strOutput;
            }
        }

        /// <summary>
        /// Checks run in order and return the first failure, while an empty string means the input
        /// is valid. A missing key throws, because ToString is called on the null lookup.
        /// </summary>
        public string validateLocationGroup(Hashtable objHashtable)
        {
            if (objHashtable["LocationGroupCode"].ToString().Trim() == "")
            {
                return "Please enter the Location Group Code.";
            }
            if (objHashtable["LocationGroupName"].ToString().Trim() == "")
            {
                return "Please enter the Location Group Name.";
            }
            // A trimmed length above 50 fails, so exactly 50 characters is accepted.
            if (objHashtable["LocationGroupName"].ToString().Trim().Length > 50)
            {
                return "Please enter the LocationGroup Name with less than 50 character.";
            }

            // Counts other rows with the same code and excludes the current group by id. A new
            // group's id converts to 0, so it is compared against every row. Single quotes are
            // doubled to keep the literal intact.
            string strSql = "SELECT Count(*) from LocationGroups where LocationGroupCode='" + objHashtable["LocationGroupCode"].ToString().Replace("'", "''") + "' and LocationGroupId<>" + Convert.ToInt64(objHashtable["LocationGroupId"]);
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql)) > 0)
            {
                return "LocationGroup Name is already exists";
            }
            return "";
        }
        public string DeleteLocationGroup(int LocationGroupId)
        {
            var objAttn_LogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttn_LogDAL.UpdateAttendanceEntryForMasterChanges();
            // Deletion is refused while any employee still references the group.
            string strSql = "SELECT Count(*) from Employees where LocationGroupId=" + LocationGroupId;

            string strReturn = "Delete from LocationGroups where LocationGroupId=" + LocationGroupId;
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql)) > 0)
            {
                return "Employees exists in this LocationGroup, You can not delete";
            }
            eTime_ExecuteNonQuery(strReturn);

            objLoggingManagement.InserLog(" Deleted LocationGroups -" + LocationGroupId);
            return "Location Group Deleted Successfully.";

        }

        /// <summary>
        /// Returns an empty LocationGroup when no row matches, never null.
        /// </summary>
        public LocationGroup GetLocationGroupDetails(int LocationGroupId)
        {
            LocationGroup objLocationGroup = new LocationGroup();

            string strSql = "select * from LocationGroups where LocationGroupId=" + LocationGroupId;
            DataTable result = eTime_ReturnDataTable(strSql);
            if (result.Rows.Count > 0)
            {
                objLocationGroup.LocationGroupCode = result.Rows[0]["LocationGroupCode"].ToString();
                objLocationGroup.LocationGroupName = result.Rows[0]["LocationGroupName"].ToString();
                objLocationGroup.Description = result.Rows[0]["Description"].ToString();
                objLocationGroup.LocationIds = result.Rows[0]["LocationIds"].ToString();

                // Blank entries are skipped, so "1,,2" yields ["1","2"]. When LocationIds is
                // empty, LocationIdList is not assigned here.
                if (!string.IsNullOrWhiteSpace(objLocationGroup.LocationIds))
                {
                    objLocationGroup.LocationIdList = new List<string>();
                    string[] locationIds = objLocationGroup.LocationIds.Split(',');
                    foreach (var locId in locationIds)
                    {
                        if (!string.IsNullOrWhiteSpace(locId))
                        {
                            objLocationGroup.LocationIdList.Add(locId);
                        }
                    }
                }
            }

            result.Dispose();
            return objLocationGroup;
        }
        /// <summary>
        /// Each id is trimmed and parsed as a long, so " 3, 07,," becomes "3,7". A non-numeric
        /// entry makes long.Parse throw.
        /// </summary>
        public DataTable GetLocationNameandId(string locationIds)
        {
            string idList = string.Join(",", (locationIds ?? "").Split(',')
                .Where(id => !string.IsNullOrWhiteSpace(id))
                .Select(id => long.Parse(id.Trim()).ToString()));
            // With no ids the clause becomes IN (NULL), which matches no rows and returns an empty
            // table.
            string strSql = "SELECT LocationId AS Id, LocationName AS Name FROM Locations WHERE LocationId IN ("+(idList.Length == 0 ? "NULL" : idList)+")";
            return eTime_ReturnDataTable(strSql);
        }

    }

}
