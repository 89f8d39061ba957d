/*
 * Manages multi-shift groups in the tenant database given at construction; each group has a short
 * name, a full name and a comma-separated list of shift ids. A save is validated first, then
 * written as an update or an insert built from a Hashtable of column values. A delete is refused
 * while active employees still reference the group. Saves and deletes are logged through a
 * LoggingDAL that shares the same tenant and user.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;


namespace eTimeMate_Library.Data_Access_Layler
{
    public class MultiShiftGroupDAL : DatabaseGlobal
    {
        private LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public MultiShiftGroupDAL(TenantDbContext tenant,SystemUser objSystemUser):base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Returns the first validation message, or a success text after saving. A
        /// MultiShiftGroupId above zero means edit, and FilterExpression then selects the row to
        /// update; zero, a negative value or a missing key means insert. The id key is removed
        /// before the command is built so it is not written as a column, which leaves the caller's
        /// Hashtable changed.
        /// </summary>
        public string AddorEditMultiShiftGroup(Hashtable objHashtable, string FilterExpression)
        {

            // Validation must run before the id key is removed, because its duplicate-name query
            // reads MultiShiftGroupId.
            string Validation = validateMultiShiftGroup(objHashtable);
            string logValue = "";
            if (Validation == "")
            {
                if (Convert.ToInt32(objHashtable["MultiShiftGroupId"]) > 0)
                {
                    objHashtable.Remove("MultiShiftGroupId");
                    logValue = generateUpdateCommand("MultiShiftGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(logValue);
                    objLoggingManagement.InserLog("Modified  MultiShiftGroup for  -" + objHashtable["MultiShiftGroupSName"].ToString());
                    return "MultiShiftGroup Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("MultiShiftGroupId");
                    logValue = generateInsertCommand("MultiShiftGroups", objHashtable);
                    eTime_ExecuteNonQuery(logValue);
                    objLoggingManagement.InserLog("Added  MultiShiftGroup for  -" + objHashtable["MultiShiftGroupSName"].ToString());
                    return "MultiShiftGroup Saved Successfully.";
                }
            }
            else
            {
                return Validation;
            }

        }
        /// <summary>
        /// The checks run in order and the first failure is returned: short name blank or longer
        /// than 50 characters after trimming, then the same for the full name, then a short name
        /// already used by another group. An empty string means every check passed.
        /// </summary>
        public string validateMultiShiftGroup(Hashtable objHashtable)
        {
      
            if (objHashtable["MultiShiftGroupSName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftGroup Short name.";
            }
            if (objHashtable["MultiShiftGroupSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the MultiShiftGroup Short name with less than 50 character.";
            }
            if (objHashtable["MultiShiftGroupFName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftGroup full name.";
            }
            if (objHashtable["MultiShiftGroupFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the MultiShiftGroup full name with less than 50 character.";
            }
            // The group's own id is excluded, so an edit that keeps its name does not count as a
            // duplicate. For a new group a missing key converts to 0, so the name is checked
            // against rows with any other id.
            string WhereValue = "SELECT Count(*) from MultiShiftGroups where MultiShiftGroupSName='" + objHashtable["MultiShiftGroupSName"].ToString().Replace("'", "''") + "' and MultiShiftGroupId<>" + Convert.ToInt32(objHashtable["MultiShiftGroupId"]).ToString() + "";
            if(Convert.ToInt32(eTime_ExecuteScalar(WhereValue))>0)
            {
                return "MultiShiftGroup Name is already exists";
            }
            return "";
        }
        /// <summary>
        /// Only employees with RecordStatus=1 block the delete. The delete statement is built up
        /// front but runs only when that count is zero.
        /// </summary>
        public string DeleteMultiShiftGroup(int MultiShiftGroupId)
        {
            string WhereValue = "SELECT Count(*) from Employees where MultiShiftGroupId=" + MultiShiftGroupId + " and RecordStatus=1";           
            string DeleteValue = "Delete from MultiShiftGroups where MultiShiftGroupId=" + MultiShiftGroupId + "";
            if (Convert.ToInt32(eTime_ExecuteScalar(WhereValue)) > 0)
            {
                return "Employees exists in this MultiShiftGroup, You can not delete";
            }
            eTime_ExecuteNonQuery(DeleteValue);
            objLoggingManagement.InserLog("Deleted MultiShiftGroup  ");
            return "MultiShiftGroup Deleted Successfully.";
        }
        public MultiShiftGroup GetMultiShiftGroupDetails(int MultiShiftGroupId)
        {
            // If no row matches, this default object is returned unchanged.
            MultiShiftGroup objMultiShiftGroup = new MultiShiftGroup();
            string WhereValue = "select * from MultiShiftGroups where MultiShiftGroupId=" + MultiShiftGroupId + "";
            DataTable dtData = eTime_ReturnDataTable(WhereValue);
            if (dtData.Rows.Count > 0)
            {
                objMultiShiftGroup.MultiShiftGroupId = Convert.ToInt32(dtData.Rows[0]["MultiShiftGroupID"]);

                objMultiShiftGroup.ShiftIds = dtData.Rows[0]["ShiftIds"].ToString();


                objMultiShiftGroup.MultiShiftGroupSName = dtData.Rows[0]["MultiShiftGroupSName"].ToString();
                objMultiShiftGroup.MultiShiftGroupFName = dtData.Rows[0]["MultiShiftGroupFName"].ToString();

                // ShiftIds is split on commas and blank pieces are skipped, so "3,,7," gives ["3",
                // "7"]. When ShiftIds is blank the list is not assigned.
                if (!string.IsNullOrWhiteSpace(objMultiShiftGroup.ShiftIds))
                {
                    objMultiShiftGroup.MultiShiftListIds = new List<string>();
                    foreach (string item in objMultiShiftGroup.ShiftIds.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            objMultiShiftGroup.MultiShiftListIds.Add(item);
                        }
                    }
                }
            }
            dtData.Dispose();
            return objMultiShiftGroup;
        }
        public int getEmployeeCountMultiShiftGroupWise(string MultiShiftGroupId)
        {
            // This count is narrower than the delete check because it also requires
            // Status='Working'. The string id is parsed first, so non-numeric input throws.
            string WhereValue = "select count(*) from Employees where MultiShiftGroupId="+Convert.ToInt32(MultiShiftGroupId).ToString()+" and RecordStatus=1 and Status='Working'";
            return Convert.ToInt32(eTime_ExecuteScalar(WhereValue));
        }
    }
}
