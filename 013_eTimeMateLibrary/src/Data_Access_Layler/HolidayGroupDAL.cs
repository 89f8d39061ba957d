using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for holiday groups (HolidayGroups table): the holiday calendars employees are
    /// assigned to. Adds, edits and deletes are written to the audit log.
    /// </summary>
    public class HolidayGroupDAL : DatabaseGlobal
    {
        private LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public HolidayGroupDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Saves HolidayGroupName, HolidayGroupCode and Description from the table. A positive
        /// HolidayGroupId updates that group (the id FilterExpression names); zero inserts a new
        /// one. Returns the first validation message, or a text containing "Successfully".
        /// </summary>
        public string AddorEditHolidayGroup(Hashtable objHashtable, string FilterExpression)
        {
            string Validation = validateHolidayGroup(objHashtable);
            if (Validation != "")
            {
                return Validation;
            }
            int HolidayGroupId = Convert.ToInt32(objHashtable["HolidayGroupId"]);
            string HolidayGroupCode = objHashtable["HolidayGroupCode"].ToString().Trim();
            string HolidayGroupName = objHashtable["HolidayGroupName"].ToString().Trim();
            string Description = Convert.ToString(objHashtable["Description"]);
            if (HolidayGroupId > 0)
            {
                eTime_ExecuteNonQuery_Parameterize("Update HolidayGroups set HolidayGroupName=@HolidayGroupName,HolidayGroupCode=@HolidayGroupCode,Description=@Description where HolidayGroupId=@HolidayGroupId", "",
                    ("@HolidayGroupName", HolidayGroupName), ("@HolidayGroupCode", HolidayGroupCode), ("@Description", Description), ("@HolidayGroupId", HolidayGroupId));
                objLoggingManagement.InserLog("Modified HolidayGroup -" + HolidayGroupCode);
                return "Holiday Group Updated Successfully.";
            }
            eTime_ExecuteNonQuery_Parameterize("Insert into HolidayGroups(HolidayGroupName,HolidayGroupCode,Description) values(@HolidayGroupName,@HolidayGroupCode,@Description)", "",
                ("@HolidayGroupName", HolidayGroupName), ("@HolidayGroupCode", HolidayGroupCode), ("@Description", Description));
            objLoggingManagement.InserLog("Added HolidayGroup -" + HolidayGroupCode);
            return "Holiday Group Added Successfully.";
        }

        /// <summary>
        /// Code and name are required, at most 50 characters, and the code must not belong to
        /// another group. Returns "" when all pass.
        /// </summary>
        public string validateHolidayGroup(Hashtable objHashtable)
        {
            string HolidayGroupCode = Convert.ToString(objHashtable["HolidayGroupCode"]).Trim();
            string HolidayGroupName = Convert.ToString(objHashtable["HolidayGroupName"]).Trim();
            if (HolidayGroupCode == "")
            {
                return "Please enter the Holiday Group Code.";
            }
            if (HolidayGroupCode.Length > 50)
            {
                return "Please enter the Holiday Group Code with less than 50 character.";
            }
            if (HolidayGroupName == "")
            {
                return "Please enter the Holiday Group Name.";
            }
            if (HolidayGroupName.Length > 50)
            {
                return "Please enter the Holiday Group Name with less than 50 character.";
            }
            int Count = eTime_ExecuteScalarInt_Parameterize("SELECT Count(*) from HolidayGroups where HolidayGroupCode=@HolidayGroupCode and HolidayGroupId<>@HolidayGroupId", "",
                ("@HolidayGroupCode", HolidayGroupCode), ("@HolidayGroupId", Convert.ToInt32(objHashtable["HolidayGroupId"])));
            if (Count > 0)
            {
                return "Holiday Group Code is already exists";
            }
            return "";
        }

        /// <summary>
        /// A group still given to active employees is not deleted.
        /// </summary>
        public string DeleteHolidayGroup(int HolidayGroupId)
        {
            int EmployeeCount = eTime_ExecuteScalarInt_Parameterize("SELECT Count(*) from Employees where HolidayGroup=@HolidayGroupId and RecordStatus=1", "", ("@HolidayGroupId", HolidayGroupId));
            if (EmployeeCount > 0)
            {
                return "Employees exists in this Holiday Group, You can not delete";
            }
            eTime_ExecuteNonQuery_Parameterize("Delete from HolidayGroups where HolidayGroupId=@HolidayGroupId", "", ("@HolidayGroupId", HolidayGroupId));
            objLoggingManagement.InserLog("Deleted HolidayGroup -" + HolidayGroupId);
            return "Holiday Group Deleted Successfully.";
        }

        /// <summary>
        /// Returns an empty object when no group has the id.
        /// </summary>
        public HolidayGroup GetHolidayGroupDetails(int HolidayGroupId)
        {
            HolidayGroup objHolidayGroup = new HolidayGroup();
            DataTable dtData = eTime_ExecuteDataTable_Parameterize("select * from HolidayGroups where HolidayGroupId=@HolidayGroupId", "", ("@HolidayGroupId", HolidayGroupId));
            if (dtData.Rows.Count > 0)
            {
                objHolidayGroup.HolidayGroupCode = dtData.Rows[0]["HolidayGroupCode"] == DBNull.Value ? "" : dtData.Rows[0]["HolidayGroupCode"].ToString();
                objHolidayGroup.HolidayGroupName = dtData.Rows[0]["HolidayGroupName"] == DBNull.Value ? "" : dtData.Rows[0]["HolidayGroupName"].ToString();
                objHolidayGroup.Description = dtData.Rows[0]["Description"] == DBNull.Value ? "" : dtData.Rows[0]["Description"].ToString();
            }
            dtData.Dispose();
            return objHolidayGroup;
        }

        /// <summary>
        /// Looks a holiday group up by its code and returns its HolidayGroupId, or 0 when no
        /// group has that code.
        /// </summary>
        public int GetHolidayGroupCodeByHolidayGroupId(string HolidayGroupCode)
        {
            return eTime_ExecuteScalarInt_Parameterize("Select HolidayGroupId from HolidayGroups where HolidayGroupCode=@HolidayGroupCode", "", ("@HolidayGroupCode", (HolidayGroupCode ?? "").Trim()));
        }
    }
}
