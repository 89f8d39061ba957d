/*
 * Reads and writes system user accounts and the link tables UserCompanies, UserPermissions,
 * UserDepartments and UserLocations that limit what each user sees. The login lookups add name and
 * password conditions to the base class's vw_SystemUsers query text. ChangePassword and
 * AddorEditUser encrypt the typed password before it reaches SystemUsers. AddorEditUser validates
 * its input, writes the SystemUsers row from the hashtable's keys and gets the user's id, then
 * calls SaveUserIds once for each link table; DeleteUser calls SaveUserIds with null lists to
 * clear those tables before it removes the user. GetSystemUserDetails reads the row back together
 * with all four id lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for system users (the administrators and operators who log in to the web
    /// application) and the companies, departments, locations and permissions granted to them.
    /// Passwords are stored as CommonFunction.Encrypt of the typed text.
    /// </summary>
    public class UserDAL : DatabaseGlobal
    {
        /// <summary>
        /// Audit logger; in this class only DeleteUser writes to it.
        /// </summary>
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// The logger is given the same tenant and user as this object.
        /// </summary>
        public UserDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        #region Login
        /// <summary>
        /// Returns the active SystemUsers row whose login name and stored (encrypted) password both
        /// match, or an empty table. Only the user's own password is accepted, so
        /// IsLoginWithMasterPassword is always set to false.
        /// </summary>
        public DataTable GetSystemUserDetails_UserLogin(string LoginName, string LoginPassword, string strIsAllowMasterLogin, ref bool IsLoginWithMasterPassword, string CloudAccountName)
        {
            // Set before the query, so the caller's flag is false on every path, including when no
            // row matches.
            IsLoginWithMasterPassword = false;
            // The appended conditions begin with 'and', so the vw_SystemUsers text must already
            // end in a where clause.
            string strSql = vw_SystemUsers + " and LoginName=@LoginName and LoginPassword=@LoginPassword";
            // Null name or password become empty strings. CloudAccountName is passed where the
            // other calls in this class pass an empty string.
            return eTime_ExecuteDataTable_Parameterize(strSql, CloudAccountName, ("@LoginName", LoginName ?? ""), ("@LoginPassword", LoginPassword ?? ""));
        }

        /// <summary>
        /// Async form of GetSystemUserDetails_UserLogin; the bool of the result is
        /// IsLoginWithMasterPassword.
        /// </summary>
        public async Task<(DataTable, bool)> GetSystemUserDetails_UserLoginAsync(string LoginName, string LoginPassword, string strIsAllowMasterLogin, string CloudAccountName)
        {
            string strSql = vw_SystemUsers + " and LoginName=@LoginName and LoginPassword=@LoginPassword";
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@LoginName", LoginName ?? ""),
                new SqlParameter("@LoginPassword", LoginPassword ?? "")
            };
            // ConfigureAwait(false) lets the rest of the method run without returning to the
            // caller's synchronization context.
            DataTable dtUser = await eTime_ReturnDataTableAsync(CloudAccountName, strSql, parameters).ConfigureAwait(false);
            // The flag is always false, as in the synchronous form.
            return (dtUser, false);
        }

        /// <summary>
        /// The first active administrator (lowest UserId) with its stored login name and password,
        /// used by the services to log in. With no administrator an empty SystemUser is returned.
        /// </summary>
        public SystemUser GetTop1AdminSystemUserDetails()
        {
            SystemUser objSystemUser = new SystemUser();
            string strSql = "select top 1 * from SystemUsers where IsAdmin=1 and RecordStatus=1 order by UserId";
            DataTable dt = eTime_ReturnDataTable(strSql, "");
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                objSystemUser.UserId = Convert.ToInt32(dr["UserId"]);
                objSystemUser.LoginName = Convert.ToString(dr["LoginName"]);
                objSystemUser.LoginPassword = Convert.ToString(dr["LoginPassword"]);
                // Set directly to 1, since the where clause returns only administrators.
                objSystemUser.IsAdmin = 1;
                objSystemUser.RoleName = Convert.ToString(dr["RoleName"]);
            }
            dt.Dispose();
            return objSystemUser;
        }

        /// <summary>
        /// Stamps LastLogin on the row that matches both the id and the login name. LastLogin is
        /// sent as text, so the database converts it to the column's type.
        /// </summary>
        public void UpdateUserLastLogin(string LastLogin, string UserId, string LoginName)
        {
            string strSql = "Update SystemUsers set LastLogin=@LastLogin where UserId=@UserId and LoginName=@LoginName";
            eTime_ExecuteNonQuery_Parameterize(strSql, "", ("@LastLogin", LastLogin), ("@UserId", Convert.ToInt32(UserId)), ("@LoginName", LoginName ?? ""));
        }

        /// <summary>
        /// Replaces the user's password when the old one matches, and records the change in
        /// SystemUserPasswordHistory, whose latest LastModifiedDate is the password age that
        /// EmployeeDAL.IsPasswordExpired checks.
        /// </summary>
        public string ChangePassword(string OldPassword, string NewPassword, string UserId)
        {
            int intUserId = Convert.ToInt32(UserId);
            // Both passwords are encrypted first, because the column holds encrypted text and the
            // comparison is made on the encrypted forms.
            string strOldPassword = CommonFunction.Encrypt(OldPassword);
            string strNewPassword = CommonFunction.Encrypt(NewPassword);

            // Putting the old password in the update's where clause means a wrong old password
            // changes no row.
            string strSql = "Update SystemUsers set LoginPassword=@NewPassword where UserId=@UserId and LoginPassword=@OldPassword";
            int intUpdated = eTime_ExecuteNonQuery_Parameterize(strSql, "", ("@NewPassword", strNewPassword), ("@UserId", intUserId), ("@OldPassword", strOldPassword));
            // A row count of zero is the only failure signal, so an unknown UserId gets the same
            // message as a wrong password.
            if (intUpdated == 0)
            {
                return "Old Password is wrong.";
            }

            // History is written only after a successful update and is stamped with the server's
            // local time.
            strSql = "Insert into SystemUserPasswordHistory(UserId,OldPassword,NewPassword,LastModifiedDate) values(@UserId,@OldPassword,@NewPassword,@LastModifiedDate)";
            eTime_ExecuteNonQuery_Parameterize(strSql, "", ("@UserId", intUserId), ("@OldPassword", strOldPassword), ("@NewPassword", strNewPassword), ("@LastModifiedDate", DateTime.Now));
            return "Password Changed Successfully.";
        }
        #endregion

        #region System users
        /// <summary>
        /// Names of the locations the user may see, comma separated.
        /// </summary>
        public string GetAllowedLocations(string UserId)
        {
            string strSql = "Select Locations.LocationName as Name from UserLocations inner join Locations on UserLocations.LocationId=Locations.LocationId where UserLocations.UserId=@UserId";
            return GetNameList(strSql, UserId);
        }

        /// <summary>
        /// Short names of the companies the user may see, comma separated.
        /// </summary>
        public string GetAllowedCompanies(string UserId)
        {
            string strSql = "Select Companies.CompanySName as Name from UserCompanies inner join Companies on UserCompanies.CompanyId=Companies.CompanyId where UserCompanies.UserId=@UserId";
            return GetNameList(strSql, UserId);
        }

        /// <summary>
        /// Short names of the departments the user may see, comma separated.
        /// </summary>
        public string GetAllowedDepartments(string UserId)
        {
            string strSql = "Select Departments.DepartmentSName as Name from UserDepartments inner join Departments on UserDepartments.DepartmentId=Departments.DepartmentId where UserDepartments.UserId=@UserId";
            return GetNameList(strSql, UserId);
        }

        /// <summary>
        /// Shared by the three GetAllowed methods, so each query must alias its column as Name. A
        /// null UserId converts to 0; a non-numeric one throws a FormatException. With no rows the
        /// result is an empty string.
        /// </summary>
        private string GetNameList(string strSql, string UserId)
        {
            DataTable dt = eTime_ExecuteDataTable_Parameterize(strSql, "", ("@UserId", Convert.ToInt32(UserId)));
            // Null names become empty entries; for example, rows North and South give
            // "North,South".
            string strNames = string.Join(",", dt.Rows.Cast<DataRow>().Select(dr => Convert.ToString(dr["Name"])));
            dt.Dispose();
            return strNames;
        }

        public SystemUserModel GetSystemUserDetails(int UserId)
        {
            SystemUserModel objSystemUserModel = new SystemUserModel();

            DataTable dt = eTime_ExecuteDataTable_Parameterize("select * from SystemUsers where UserId=@UserId", "", ("@UserId", UserId));
            // When no row matches, the model keeps its defaults, but the id lists below are still
            // read and come back empty.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                objSystemUserModel.UserId = Convert.ToInt32(dr["UserId"]);
                objSystemUserModel.LoginName = Convert.ToString(dr["LoginName"]);
                objSystemUserModel.LoginPassword = Convert.ToString(dr["LoginPassword"]);
                objSystemUserModel.RoleName = Convert.ToString(dr["RoleName"]);
                // Nullable flag columns fall back to 0 or false.
                objSystemUserModel.IsAdmin = dr["IsAdmin"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsAdmin"]);
                objSystemUserModel.IsManager = dr["IsManager"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsManager"]);
                objSystemUserModel.IsComplnFreeLogin = dr["IsComplnFreeLogin"] != DBNull.Value && Convert.ToBoolean(dr["IsComplnFreeLogin"]);
                objSystemUserModel.EmployeeId = dr["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeeId"]);
                objSystemUserModel.RoleId = dr["RoleId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["RoleId"]);
                objSystemUserModel.LastLogin = Convert.ToString(dr["LastLogin"]);
            }
            dt.Dispose();

            // Each list is also joined into a comma string; for example, companies 2 and 7 give
            // CompanyIds [2,7] and strCompanyIds "2,7".
            objSystemUserModel.CompanyIds = GetIdList("Select CompanyId as Id from UserCompanies where UserId=@UserId", UserId);
            objSystemUserModel.strCompanyIds = string.Join(",", objSystemUserModel.CompanyIds);

            objSystemUserModel.PermissionIds = GetIdList("Select PermissionId as Id from UserPermissions where UserId=@UserId", UserId);
            objSystemUserModel.strPermissionsIds = string.Join(",", objSystemUserModel.PermissionIds);

            objSystemUserModel.lst_DepartmentIds = GetIdList("Select DepartmentId as Id from UserDepartments where UserId=@UserId", UserId);
            objSystemUserModel.DepartmentIds = string.Join(",", objSystemUserModel.lst_DepartmentIds);

            objSystemUserModel.lst_LocationIds = GetIdList("Select LocationId as Id from UserLocations where UserId=@UserId", UserId);
            objSystemUserModel.LocationIds = string.Join(",", objSystemUserModel.lst_LocationIds);

            return objSystemUserModel;
        }

        /// <summary>
        /// Reads the column aliased Id and skips null values, so Convert.ToInt32 never receives
        /// DBNull.
        /// </summary>
        private List<int> GetIdList(string strSql, int UserId)
        {
            DataTable dt = eTime_ExecuteDataTable_Parameterize(strSql, "", ("@UserId", UserId));
            List<int> lstIds = dt.Rows.Cast<DataRow>().Where(dr => dr["Id"] != DBNull.Value).Select(dr => Convert.ToInt32(dr["Id"])).ToList();
            dt.Dispose();
            return lstIds;
        }

        /// <summary>
        /// Adds a user (UserId 0) or updates the one chosen by wherecondition, then replaces its
        /// company, permission, department and location rows with the lists given. The password
        /// arrives as typed and is stored encrypted; on an update a blank password keeps the
        /// stored one.
        /// </summary>
        public string AddorEditUser(Hashtable objHashtable, string wherecondition, List<int> companyIds, List<int> permissionIds, List<int> departmentids, List<int> locationids)
        {
            // A missing UserId converts to 0, which makes the call an add.
            int UserId = Convert.ToInt32(objHashtable["UserId"]);
            string strLoginName = Convert.ToString(objHashtable["LoginName"]).Trim();
            string strPassword = Convert.ToString(objHashtable["LoginPassword"]);

            if (strLoginName == "")
                return "Login Name cannot be blank.";
            // A password is required only when adding a user.
            if (UserId == 0 && string.IsNullOrWhiteSpace(strPassword))
                return "Password cannot be blank.";

            // The check leaves out the user's own row, so an update that keeps the same name
            // passes. On an add, UserId 0 compares the name against every row whose id is not 0.
            string strSql = "Select count(*) from SystemUsers where LoginName=@LoginName and UserId<>@UserId";
            if (eTime_ExecuteScalarInt_Parameterize(strSql, "", ("@LoginName", strLoginName), ("@UserId", UserId)) > 0)
                return "The specified Login Name already exists.";

            // These changes must come before the column list is built. Without them, UserId would
            // be written as a column and a blank password would overwrite the stored one.
            objHashtable.Remove("UserId");
            if (string.IsNullOrWhiteSpace(strPassword))
                objHashtable.Remove("LoginPassword");
            else
                objHashtable["LoginPassword"] = CommonFunction.Encrypt(strPassword);

            // Every remaining key becomes both a column and a parameter of the same name with @ in
            // front, and null values are sent as DBNull. For example, keys LoginName and RoleName
            // give "LoginName=@LoginName,RoleName=@RoleName" on update.
            List<string> lstColumns = objHashtable.Keys.Cast<object>().Select(k => k.ToString()).ToList();
            (string Name, object Value)[] parameters = lstColumns.Select(c => ("@" + c, objHashtable[c] ?? (object)DBNull.Value)).ToArray();

            if (UserId > 0)
            {
                // wherecondition is appended as given and alone chooses the rows to update. The
                // link tables below still use the UserId read from the hashtable.
                strSql = "Update SystemUsers set " + string.Join(",", lstColumns.Select(c => c + "=@" + c)) + " where " + wherecondition;
                eTime_ExecuteNonQuery_Parameterize(strSql, "", parameters);
            }
            else
            {
                strSql = "Insert into SystemUsers(" + string.Join(",", lstColumns) + ") values(" + string.Join(",", lstColumns.Select(c => "@" + c)) + ")";
                eTime_ExecuteNonQuery_Parameterize(strSql, "", parameters);
                // The new id is read back by login name, which the earlier check found in use by
                // no other user.
                UserId = eTime_ExecuteScalarInt_Parameterize("Select UserId from SystemUsers where LoginName=@LoginName", "", ("@LoginName", strLoginName));
            }

            // The link tables are written after the user row, so a new user's id is known by then.
            SaveUserIds("UserCompanies", "CompanyId", UserId, companyIds);
            SaveUserIds("UserPermissions", "PermissionId", UserId, permissionIds);
            SaveUserIds("UserDepartments", "DepartmentId", UserId, departmentids);
            SaveUserIds("UserLocations", "LocationId", UserId, locationids);

            return "User Saved Successfully.";
        }

        /// <summary>
        /// TableName and ColumnName come from the literal names in this class's calls and are
        /// joined into the SQL text, while the ids travel as parameters.
        /// </summary>
        private void SaveUserIds(string TableName, string ColumnName, int UserId, List<int> lstIds)
        {
            // Deleting and then inserting replaces the whole set: a null or empty list clears it,
            // and each id in the list, duplicates included, gets its own insert.
            eTime_ExecuteNonQuery_Parameterize("Delete from " + TableName + " where UserId=@UserId", "", ("@UserId", UserId));
            foreach (int Id in lstIds ?? new List<int>())
            {
                eTime_ExecuteNonQuery_Parameterize("Insert into " + TableName + "(UserId," + ColumnName + ") values(@UserId,@Id)", "", ("@UserId", UserId), ("@Id", Id));
            }
        }

        public string DeleteUser(int UserId)
        {
            // The four link tables are cleared before the user row is deleted.
            SaveUserIds("UserCompanies", "CompanyId", UserId, null);
            SaveUserIds("UserPermissions", "PermissionId", UserId, null);
            SaveUserIds("UserDepartments", "DepartmentId", UserId, null);
            SaveUserIds("UserLocations", "LocationId", UserId, null);
            eTime_ExecuteNonQuery_Parameterize("Delete from SystemUsers where UserId=@UserId", "", ("@UserId", UserId));
            // The log entry records the deleted user's id.
            objLoggingManagement.InserLog("Deleted from SystemUsers By- " + UserId.ToString(), "0", "0", "");
            return "User Deleted Successfully.";
        }
        #endregion
    }
}
