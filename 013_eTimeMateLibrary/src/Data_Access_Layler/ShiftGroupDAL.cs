using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for shift groups (ShiftGroups table): the set of shifts an employee on a
    /// shift group may be given. Adds, edits and deletes are written to the audit log.
    /// </summary>
    public class ShiftGroupDAL : DatabaseGlobal
    {
        private LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public ShiftGroupDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Saves ShiftGroupName, ShiftGroupCode, Description and ShiftIds from the table. A
        /// positive ShiftGroupId updates that group (the id FilterExpression names); zero inserts
        /// a new one. Returns the first validation message, or a text containing "Successfully".
        /// </summary>
        public string AddorEditShiftGroup(Hashtable objHashtable, string FilterExpression)
        {
            string Validation = validateShiftGroup(objHashtable);
            if (Validation != "")
            {
                return Validation;
            }
            int ShiftGroupId = Convert.ToInt32(objHashtable["ShiftGroupId"]);
            string ShiftGroupCode = objHashtable["ShiftGroupCode"].ToString().Trim();
            string ShiftGroupName = objHashtable["ShiftGroupName"].ToString().Trim();
            string Description = Convert.ToString(objHashtable["Description"]);
            string ShiftIds = Convert.ToString(objHashtable["ShiftIds"]);
            if (ShiftGroupId > 0)
            {
                eTime_ExecuteNonQuery_Parameterize("Update ShiftGroups set ShiftGroupName=@ShiftGroupName,ShiftGroupCode=@ShiftGroupCode,Description=@Description,ShiftIds=@ShiftIds where ShiftGroupId=@ShiftGroupId", "",
                    ("@ShiftGroupName", ShiftGroupName), ("@ShiftGroupCode", ShiftGroupCode), ("@Description", Description), ("@ShiftIds", ShiftIds), ("@ShiftGroupId", ShiftGroupId));
                objLoggingManagement.InserLog("Modified ShiftGroup -" + ShiftGroupCode);
                return "Shift Group Updated Successfully.";
            }
            eTime_ExecuteNonQuery_Parameterize("Insert into ShiftGroups(ShiftGroupName,ShiftGroupCode,Description,ShiftIds) values(@ShiftGroupName,@ShiftGroupCode,@Description,@ShiftIds)", "",
                ("@ShiftGroupName", ShiftGroupName), ("@ShiftGroupCode", ShiftGroupCode), ("@Description", Description), ("@ShiftIds", ShiftIds));
            objLoggingManagement.InserLog("Added ShiftGroup -" + ShiftGroupCode);
            return "Shift Group Added Successfully.";
        }

        /// <summary>
        /// Code and name are required, at most 50 characters, and the code must not belong to
        /// another group. Returns "" when all pass.
        /// </summary>
        public string validateShiftGroup(Hashtable objHashtable)
        {
            string ShiftGroupCode = Convert.ToString(objHashtable["ShiftGroupCode"]).Trim();
            string ShiftGroupName = Convert.ToString(objHashtable["ShiftGroupName"]).Trim();
            if (ShiftGroupCode == "")
            {
                return "Please enter the Shift Group Code.";
            }
            if (ShiftGroupCode.Length > 50)
            {
                return "Please enter the Shift Group Code with less than 50 character.";
            }
            if (ShiftGroupName == "")
            {
                return "Please enter the Shift Group Name.";
            }
            if (ShiftGroupName.Length > 50)
            {
                return "Please enter the Shift Group Name with less than 50 character.";
            }
            int Count = eTime_ExecuteScalarInt_Parameterize("SELECT Count(*) from ShiftGroups where ShiftGroupCode=@ShiftGroupCode and ShiftGroupId<>@ShiftGroupId", "",
                ("@ShiftGroupCode", ShiftGroupCode), ("@ShiftGroupId", Convert.ToInt32(objHashtable["ShiftGroupId"])));
            if (Count > 0)
            {
                return "Shift Group Code is already exists";
            }
            return "";
        }

        /// <summary>
        /// A group still given to active employees is not deleted.
        /// </summary>
        public string DeleteShiftGroup(int ShiftGroupId)
        {
            int EmployeeCount = eTime_ExecuteScalarInt_Parameterize("SELECT Count(*) from Employees where ShiftGroupId=@ShiftGroupId and RecordStatus=1", "", ("@ShiftGroupId", ShiftGroupId));
            if (EmployeeCount > 0)
            {
                return "Employees exists in this Shift Group, You can not delete";
            }
            eTime_ExecuteNonQuery_Parameterize("Delete from ShiftGroups where ShiftGroupId=@ShiftGroupId", "", ("@ShiftGroupId", ShiftGroupId));
            objLoggingManagement.InserLog("Deleted ShiftGroup -" + ShiftGroupId);
            return "Shift Group Deleted Successfully.";
        }

        /// <summary>
        /// Returns an empty object when no group has the id.
        /// </summary>
        public ShiftGroup GetShiftGroupDetails(int ShiftGroupId)
        {
            ShiftGroup objShiftGroup = new ShiftGroup();
            DataTable dtData = eTime_ExecuteDataTable_Parameterize("select * from ShiftGroups where ShiftGroupId=@ShiftGroupId", "", ("@ShiftGroupId", ShiftGroupId));
            if (dtData.Rows.Count > 0)
            {
                objShiftGroup.ShiftGroupCode = dtData.Rows[0]["ShiftGroupCode"] == DBNull.Value ? "" : dtData.Rows[0]["ShiftGroupCode"].ToString();
                objShiftGroup.ShiftGroupName = dtData.Rows[0]["ShiftGroupName"] == DBNull.Value ? "" : dtData.Rows[0]["ShiftGroupName"].ToString();
                objShiftGroup.Description = dtData.Rows[0]["Description"] == DBNull.Value ? "" : dtData.Rows[0]["Description"].ToString();
                objShiftGroup.ShiftIds = dtData.Rows[0]["ShiftIds"] == DBNull.Value ? null : dtData.Rows[0]["ShiftIds"].ToString();
            }
            dtData.Dispose();
            return objShiftGroup;
        }

        /// <summary>
        /// Looks a shift group up by its code and returns its ShiftGroupId, or 0 when no group
        /// has that code.
        /// </summary>
        public int GetShiftGroupCodeByHolidayGroupId(string ShiftGroupCode)
        {
            return eTime_ExecuteScalarInt_Parameterize("Select ShiftGroupId from ShiftGroups where ShiftGroupCode=@ShiftGroupCode", "", ("@ShiftGroupCode", (ShiftGroupCode ?? "").Trim()));
        }
    }
}
