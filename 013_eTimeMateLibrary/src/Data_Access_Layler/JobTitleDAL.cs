/*
 * Validates, saves, deletes and loads rows of the JobTitles table by building SQL text for the
 * DatabaseGlobal helpers. AddorEditJobTitle runs validateJobTitle and then updates when the
 * hashtable's JobTitleId is above zero, or inserts otherwise. DeleteJobTitle refuses to remove a
 * title that any row in Vacancies still refers to. No log entries are written here.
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
    public class JobTitleDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        #endregion Variable Declration

        #region Constructor

        public JobTitleDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #endregion Constructor

        #region JobTitle Details

        public string AddorEditJobTitle(Hashtable objHashtable, string FilterExpression)
        {
            // Must run before JobTitleId is removed, because the duplicate check uses that id.
            string msg = validateJobTitle(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing id converts to 0, so the call becomes an insert.
                if (Convert.ToInt32(objHashtable["JobTitleId"]) > 0)
                {
                    // The id is kept out of the generated column list, and FilterExpression alone
                    // selects the row to update. The caller's hashtable loses this key.
                    objHashtable.Remove("JobTitleId");
                    cmdstrsave = generateUpdateCommand("JobTitles", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "JobTitle Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("JobTitleId");
                    cmdstrsave = generateInsertCommand("JobTitles", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "JobTitle Added Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateJobTitle(Hashtable objHashtable)
        {
            string msg = "";
            // Only JobTitleName is checked. A missing key throws on ToString, and the trimmed
            // length may be at most 50.
            if (objHashtable["JobTitleName"].ToString().Trim() == "")
            {
                return "Please enter the JobTitle name.";
            }
            if (objHashtable["JobTitleName"].ToString().Trim().Length > 50)
            {
                return "Please enter the JobTitle name with less than 50 character.";
            }
           
            // For example, editing id 4 named "Driver" does not count itself, but another row
            // already named "Driver" blocks the save.
            string strisexists = "SELECT Count(*) from JobTitles where JobTitleName='" + MySqlHelper.EscapeString(objHashtable["JobTitleName"].ToString()) + "' and JobTitleId<>" + Convert.ToInt32(objHashtable["JobTitleId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "JobTitle Name is already exists";
            }
            return msg;
        }

        public string DeleteJobTitle(int JobTitleId)
        {
            // Both statements are built up front, but the delete runs only if no vacancy uses this
            // title.
            string strisexists = "SELECT Count(*) from Vacancies where JobTitleId=" + JobTitleId;
            string cmdstrDelete = "Delete from JobTitles where JobTitleId=" + JobTitleId;

            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "Vacancies exists in this JobTitle, You can not delete";
            }
            eTime_ExecuteNonQuery(cmdstrDelete);
            return "JobTitle Deleted Successfully.";
        }
        public JobTitle GetJobTitleDetails(int JobTitleId)
        {
            JobTitle objJobTitle = new JobTitle();
            string cmdstrSearch = "select * from JobTitles where JobTitleId=" + JobTitleId.ToString();
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            // If no row matches, an empty JobTitle is returned. Only the name and description are
            // copied, so the id on the result is not set from the row.
            if (dtfillData.Rows.Count > 0)
            {
                objJobTitle.JobTitleName = dtfillData.Rows[0]["JobTitleName"].ToString();
                objJobTitle.Description = dtfillData.Rows[0]["Description"].ToString();
            }
            dtfillData.Dispose();
            return objJobTitle;
        }


        #endregion JobTitle Details
    }
}
