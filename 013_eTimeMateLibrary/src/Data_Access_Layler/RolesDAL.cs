/*
 * Maintains roles and the permissions that go with them. Saving a role validates its name, writes
 * the Roles row, and then replaces the role's RolePermission rows with the given permission ids.
 * When an existing role is edited, its IsAdmin, IsComplnFreeLogin and IsManager flags and the same
 * permission list are also copied onto every SystemUsers row that holds the role, and their
 * UserPermissions rows are replaced. Role id 1 is refused by both save and delete. A role can be
 * deleted only when no system user holds it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class RolesDAL : eTimeMate.DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private LoggingDAL objLoggingManagement;
        public RolesDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        public string AddorEditRoles(Hashtable objHashtable, string FilterExpression, ArrayList PermissionIds)
        {

             // RoleId is captured before its key is removed from the Hashtable, because the user
             // and permission queries below need it. Convert.ToInt16 throws OverflowException for
             // ids above 32767.
             int RoleId = Convert.ToInt16(objHashtable["RoleId"]);
             // Role 1 is refused before validation, so no database write happens for it.
             if (RoleId == 1)
                 return "Super Admin Role Cannot be modified.";
             string strSQLCommand = validateRoles(objHashtable);
             string strSQL = "";
            if (strSQLCommand == "")
            {
                string strSQLCommand1 = string.Empty;
                if (Convert.ToInt16(objHashtable["RoleId"]) > 0)
                {
                    objHashtable.Remove("RoleId");
                    strSQL = generateUpdateCommand("Roles", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL,"" );
                    // This step runs only when editing. It finds every user who currently holds
                    // the role so their settings can follow the role's new values.
                    strSQL = "Select UserId From systemusers where RoleId=" + RoleId.ToString();
                    DataTable dtAffectedUsers = eTime_ReturnDataTable(strSQL, "");
                    foreach (DataRow dr in dtAffectedUsers.Rows)
                    {
                         // The IsAdmin, IsComplnFreeLogin and IsManager keys must be in the
                         // Hashtable, or ToString on null throws. They survive because only RoleId
                         // was removed.
                         string UpdateStr = "Update SystemUsers set IsAdmin='" + objHashtable["IsAdmin"].ToString().Replace("'", "''") + "',IsComplnFreeLogin='" + objHashtable["IsComplnFreeLogin"].ToString().Replace("'", "''") + "',IsManager='" + objHashtable["IsManager"].ToString().Replace("'", "''") + "' where UserId=" + dr["UserId"].ToString();
                         eTime_ExecuteNonQuery(UpdateStr, "");
                         // The user's permissions are deleted and then re-inserted from
                         // PermissionIds, so afterwards each user's permission list matches the
                         // role's list exactly.
                         string strSQLDel = "Delete from UserPermissions where UserId=" + dr["UserId"].ToString();
                         eTime_ExecuteNonQuery(strSQLDel, "");
                         foreach (string strid in PermissionIds)
                         {
                             // Entries equal to "true" are skipped. Every element must be a string
                             // for the foreach cast, and every other entry must parse as a short,
                             // or Convert.ToInt16 throws.
                             if (strid != "true")
                             {
                                 short PermissionId = Convert.ToInt16(strid);
                                 string InsertStr = "Insert into UserPermissions(UserId,PermissionId) values(" + dr["UserId"].ToString() + "," + PermissionId.ToString() + ")";
                                 eTime_ExecuteNonQuery(InsertStr, "");
                             }
                         }
                        
                         
                        
                        
                    }
                    
                }
                else
                {
                    objHashtable.Remove("RoleId");
                    strSQL = generateInsertCommand("Roles", objHashtable);

                    eTime_ExecuteNonQuery(strSQL,"" );
                    // A new role's id is looked up by name after the insert. Validation compared
                    // the name against all rows (RoleId 0 excludes none), so only the new row can
                    // match this name.
                    strSQL = "Select RoleId from Roles where RoleName='" + objHashtable["RoleName"].ToString().Replace("'", "''") + "'";
                    RoleId = eTime_ExecuteScalarInt(strSQL, "");

                }
               
                strSQLCommand1 = string.Empty;
                // Both the insert and the edit path replace the role's permissions by deleting and
                // then inserting. An empty PermissionIds list leaves the role with no permissions.
                string DeleteStr1 = "delete from RolePermission where RoleId = " + RoleId.ToString();
                eTime_ExecuteNonQuery(DeleteStr1,"" );

                foreach (string strid in PermissionIds)
                {
                    if (strid != "true")
                    {
                        short PermissionId = Convert.ToInt16(strid);
                        strSQLCommand1 = "Insert into RolePermission(RoleId,PermissionId) values(" + RoleId.ToString() + "," + PermissionId.ToString() + ")";
                        eTime_ExecuteNonQuery(strSQLCommand1,"" );
                    }





                }

                return "Roles Saved Successfully.";
                
                
            }
            else
            {
            return strSQLCommand;     
            }
            
            

        }
        public string DeleteRoles(int RoleId)
        {
            if (RoleId == 1)
            {
                return "Super Admin Role Cannot be deleted.";
            }
             string strSQlDel = "Select count(*) from SystemUsers where RoleId=" + RoleId.ToString();
             // The delete goes ahead only when the count of system users holding this role is
             // zero.
             if (eTime_ExecuteScalarInt(strSQlDel,"" ) == 0)
             {
                 // The role's RolePermission rows are removed first, then the Roles row itself.
                 strSQlDel = "Delete from RolePermission where RoleId=" + RoleId.ToString();
                 string strSQL = "Delete from Roles where RoleId=" + RoleId.ToString();
                 eTime_ExecuteNonQuery(strSQlDel, "");
                 eTime_ExecuteNonQuery(strSQL, "");
                 objLoggingManagement.InserLog("Deleted  from Roles  By- " + RoleId.ToString(), "0", "0", "");                                     
                return "Roles Deleted Successfully.";
             }
             else
             {
                 return "This role is already assigned to system user, you cannot delete it.";
             }




        }
        public string validateRoles(Hashtable objHashtable)
        {
            // The checks run in order: blank name, then length, then duplicate. The first failure
            // is returned.
            if (objHashtable["RoleName"].ToString().Trim() == "")
                return "Role Name not be blank !";

            // Length is counted after trimming, so a 50-character name passes and a 51-character
            // name is rejected.
            if (objHashtable["RoleName"].ToString().Trim().Length>50)
                return "Please enter the RoleName with less than 50 character.";

            string strSql = "";



            
            // The name is compared untrimmed, and the row being edited is excluded. For a new role
            // with id 0, every existing role is compared.
            strSql = "SELECT Count(*) from Roles where RoleName='" + objHashtable["RoleName"].ToString().Replace("'", "''") + "' and RoleId<>" + Convert.ToInt32(objHashtable["RoleId"]).ToString();
            if (Convert.ToInt16(eTime_ExecuteScalar(strSql,"" )) > 0)
            {
                return "The specified Role Name is not valid, because Role name cannot be blank or duplicate.";
            }
            
            
           
            return "";
        }
        public Int32  GetRoleIdByRoleName(string RoleName)
        {
            // A null name is treated as an empty string.
            string strSql = "select RoleId from Roles where RoleName='" + (RoleName ?? "").Replace("'", "''") + "'";
            return eTime_ExecuteScalarInt(strSql, "");
        }
        public Roles GetRolesDetails(int RoleId)
        {
            Roles objRoles = new Roles();

            string strSQL = string.Empty;
            strSQL = "select * from Roles where RoleId=" + RoleId.ToString();
            DataTable dt=  eTime_ReturnDataTable (strSQL, "");
            if (dt.Rows.Count > 0)
            {
                objRoles.RoleId = Convert.ToInt16(dt.Rows[0]["RoleId"]);
                objRoles.Remarks = dt.Rows[0]["Remarks"].ToString();
                objRoles.RoleName = dt.Rows[0]["RoleName"].ToString();
                // Null IsAdmin and IsManager columns become 0. A null IsComplnFreeLogin becomes
                // false, and short-circuiting means Convert.ToBoolean is never called on DBNull.
                objRoles.IsAdmin = dt.Rows[0]["IsAdmin"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["IsAdmin"]);
                objRoles.IsManager = dt.Rows[0]["IsManager"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["IsManager"]);
                objRoles.IsComplnFreeLogin = !(dt.Rows[0]["IsComplnFreeLogin"] == DBNull.Value) && Convert.ToBoolean(dt.Rows[0]["IsComplnFreeLogin"]);
            }

            dt.Dispose();
            // PermissionIds is filled even when no Roles row matched. It holds boxed Int16 values,
            // one for each RolePermission row.
            objRoles.PermissionIds = new ArrayList();
            strSQL = "select * from RolePermission where RoleId=" + RoleId.ToString();
            dt = eTime_ReturnDataTable(strSQL,"" );
            foreach (DataRow dr in dt.Rows)
            {
                objRoles.PermissionIds .Add( Convert.ToInt16(dr["PermissionId"]));
            }
            dt.Dispose();
            return objRoles;
        }
    }
}
