/*
 * Maintains tasks under projects in HRMS_ProjectTask for one tenant. A save validates a Hashtable
 * of column values, which requires a task name that is unique within its project. It then updates
 * when ProjectTaskId is positive or inserts otherwise, builds the SQL through the inherited
 * helpers and logs by task name through LoggingDAL. Deletion is by id, and GetProjectTaskDetails
 * copies one row into an HRMS_ProjectTask.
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
    public class HRMS_ProjectTaskDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        LoggingDAL objLoggingManagement;
        public HRMS_ProjectTaskDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        public string AddorEditProjectTask(Hashtable objHashtable, string FilterExpression)
        {
            // Validation reads ProjectTaskId to exclude the edited row, so it runs before that
            // entry is removed.
            string strOutput = validateProjectTask(objHashtable);
            string strReturn = "";

            if (strOutput == "")
            {
                // A missing or zero ProjectTaskId converts to 0 and selects the insert path.
                if (Convert.ToInt32(objHashtable["ProjectTaskId"]) > 0)
                {
                    // Dropping the key keeps ProjectTaskId out of the generated column list;
                    // FilterExpression picks the row.
                    objHashtable.Remove("ProjectTaskId");

                    strReturn = generateUpdateCommand("HRMS_ProjectTask", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog(" ProjectTask  updated  - " + objHashtable["TaskName"].ToString().Trim());
                    return "ProjectTask Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("ProjectTaskId");

                    strReturn = generateInsertCommand("HRMS_ProjectTask", objHashtable);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog(" ProjectTask  Added  - " + objHashtable["TaskName"].ToString().Trim());
                    return "ProjectTask Saved Successfully.";
                }
            }
            else
            {
                return strOutput;
            }
        }

        /// <summary>
        /// Only TaskName is required, and its entry must exist, since ToString on a missing entry
        /// throws.
        /// </summary>
        public string validateProjectTask(Hashtable objHashtable)
        {
            if (objHashtable["TaskName"].ToString().Trim() == "")
            {
                return "Please enter the TaskName";
            }

            // Uniqueness is scoped to one project: the same name under a different ProjectId
            // passes. A missing ProjectId or ProjectTaskId converts to 0, and quotes in the name
            // are doubled for the literal.
            string strSql = "SELECT Count(*) from HRMS_ProjectTask where TaskName='" + objHashtable["TaskName"].ToString().Replace("'", "''") + "' and ProjectId=" + Convert.ToInt64(objHashtable["ProjectId"]) + " and ProjectTaskId<>" + Convert.ToInt64(objHashtable["ProjectTaskId"]);

            if (Convert.ToInt32(eTime_ExecuteScalar(strSql)) > 0)
            {
                return "Task Name is already exists";
            }
            return "";
        }

        public string DeleteProjectTask(int ProjectTaskId)
        {
            string strSql = "Delete from HRMS_ProjectTask Where ProjectTaskId=" + ProjectTaskId;
            eTime_ExecuteNonQuery(strSql);

            objLoggingManagement.InserLog(" ProjectTask  Deleted  - " + ProjectTaskId);
            return "ProjectTask Deleted Successfully.";
        }

        /// <summary>
        /// Returns a default HRMS_ProjectTask when no row matches. ProjectTaskId and ProjectId are
        /// read without a DBNull check and must be set.
        /// </summary>
        public HRMS_ProjectTask GetProjectTaskDetails(int ProjectTaskId)
        {
            HRMS_ProjectTask objHRMS_ProjectTask = new HRMS_ProjectTask();

            string strSql = "select * from HRMS_ProjectTask where ProjectTaskId=" + ProjectTaskId;
            DataTable result = eTime_ReturnDataTable(strSql);
            if (result.Rows.Count > 0)
            {
                objHRMS_ProjectTask.ProjectTaskId = Convert.ToInt32(result.Rows[0]["ProjectTaskId"]);
                objHRMS_ProjectTask.ProjectId = Convert.ToInt32(result.Rows[0]["ProjectId"]);
                objHRMS_ProjectTask.EstimatedHours = result.Rows[0]["EstimatedHours"] == DBNull.Value ? 0 : Convert.ToInt32(result.Rows[0]["EstimatedHours"]);
                objHRMS_ProjectTask.TaskName = result.Rows[0]["TaskName"] == DBNull.Value ? "" : result.Rows[0]["TaskName"].ToString();
                objHRMS_ProjectTask.BillingType = result.Rows[0]["BillingType"] == DBNull.Value ? "" : result.Rows[0]["BillingType"].ToString();
                // Missing dates become 1900-01-01, the same marker GetProjectDetails uses for
                // project dates.
                objHRMS_ProjectTask.TaskStartDate = (result.Rows[0]["TaskStartDate"] == DBNull.Value ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(result.Rows[0]["TaskStartDate"]));
                objHRMS_ProjectTask.TaskEndDate = (result.Rows[0]["TaskEndDate"] == DBNull.Value ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(result.Rows[0]["TaskEndDate"]));
                objHRMS_ProjectTask.TaskDescription = result.Rows[0]["TaskDescription"] == DBNull.Value ? "" : result.Rows[0]["TaskDescription"].ToString();
            }

            result.Dispose();
            return objHRMS_ProjectTask;
        }


    }

}
