/*
 * Validates, saves, deletes and loads rows of the Projects table by building SQL text for the
 * DatabaseGlobal helpers. AddorEditProject runs validateProject and then updates when ProjectId is
 * above zero, or inserts otherwise. A project name only has to be unique within its customer. No
 * log entries are written.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class ProjectDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        #endregion Variable Declration

        #region Constructor

        public ProjectDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #endregion Constructor

        #region Project Details

        public string AddorEditProject(Hashtable objHashtable, string FilterExpression)
        {
            // Runs first because the duplicate check needs ProjectId and CustomerId before the id
            // key is removed.
            string msg = validateProject(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing id converts to 0, so the call becomes an insert, while non-numeric
                // text throws.
                if (Convert.ToInt32(objHashtable["ProjectId"]) > 0)
                {
                    // The id is removed from the caller's hashtable so it is not written as a
                    // column. FilterExpression chooses the row.
                    objHashtable.Remove("ProjectId");
                    cmdstrsave = generateUpdateCommand("Projects", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Project Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("ProjectId");
                    cmdstrsave = generateInsertCommand("Projects", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Project Added Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateProject(Hashtable objHashtable)
        {
            string msg = "";
            // A missing ProjectName key throws on ToString. The trimmed name must be non-empty and
            // at most 50 characters.
            if (objHashtable["ProjectName"].ToString().Trim() == "")
            {
                return "Please enter the Project name.";
            }
            if (objHashtable["ProjectName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Project name with less than 50 character.";
            }
            // The name is scoped per customer, so "Alpha" may exist for customer 3 and for
            // customer 5, but not twice for customer 3. A missing CustomerId converts to 0 and is
            // compared as customer 0.
            string strisexists = "SELECT Count(*) from Projects where ProjectName='" + MySqlHelper.EscapeString(objHashtable["ProjectName"].ToString()) + "' and ProjectId<>" + Convert.ToInt32(objHashtable["ProjectId"]).ToString() + " and CustomerId=" + Convert.ToInt32(objHashtable["CustomerId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "Project Name is already exists for this Customer";
            }
            return msg;
        }

        public string DeleteProject(int ProjectId)
        {
            // Deletes directly by id with no check of other tables.
            string cmdstrDelete = "Delete From Projects where ProjectId="+ProjectId;
            eTime_ExecuteNonQuery(cmdstrDelete);
            return "Project Deleted Successfully.";
        }
        public Project GetProjectDetails(int ProjectId)
        {
            Project objProject = new Project();
            string cmdstrSearch = "select * from Projects where ProjectId=" + ProjectId.ToString();
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            // Copies four columns. The returned Project does not get its ProjectId from the row,
            // and with no match it keeps its default values.
            if (dtfillData.Rows.Count > 0)
            {
                objProject.ProjectName = dtfillData.Rows[0]["ProjectName"].ToString();
                objProject.Description = dtfillData.Rows[0]["Description"].ToString();
                objProject.CustomerId = Convert.ToInt32(dtfillData.Rows[0]["CustomerId"]);
                objProject.ProjectAdminId = Convert.ToInt32(dtfillData.Rows[0]["ProjectAdminId"]);
            }
            dtfillData.Dispose();
            return objProject;
        }


        #endregion Project Details
    }
}
