/*
 * Stores and reshapes date-ranged assignments of employees to projects in the EmployeeProjects
 * table, with SQL text built directly from the values passed in. Before a new assignment is
 * written, CheckEmployeeProject trims, splits or deletes that employee's other assignments so that
 * none overlap the new range. Queries go through the inherited eTime_ExecuteNonQuery and
 * eTime_ReturnDataTable helpers, and adds and deletes are recorded through a LoggingDAL built with
 * the same tenant and user.
 */
using eTimeMate_Library.ClassObj;
using System;

using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class EmployeeProjectDAL:eTimeMate.DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public EmployeeProjectDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The logger gets the same tenant context and session user, so log entries go to the
            // same tenant.
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
      
        /// <summary>
        /// Parses with the current culture, so the input must be in a format that culture accepts,
        /// or a FormatException is thrown. The output is culture-independent yyyy-MM-dd.
        /// </summary>
        private static string ToSqlDate(string sDate)
        {
            return Convert.ToDateTime(sDate).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The same EmployeeProject object is reused for every id, so its EmployeeId is overwritten
        /// on each pass and ends up holding the last id.
        /// </summary>
        public void AssignEmployeeProject(EmployeeProject objEmployeeProject,string FilterExpression = "")
        {
            string sFromDate = ToSqlDate(objEmployeeProject.ProjectFromDate);
            string sToDate = ToSqlDate(objEmployeeProject.ProjectToDate);
            foreach (var item in objEmployeeProject.EmployeeIds)
            {
                objEmployeeProject.EmployeeId = Convert.ToInt32(item);
                // Clearing overlaps before the insert keeps the new row out of the overlap
                // queries.
                CheckEmployeeProject(objEmployeeProject);
                string sSql = "Insert into EmployeeProjects(ProjectId,EmployeeId,ProjectFromDate,ProjectToDate) values(" + objEmployeeProject.ProjectId + ",'" + objEmployeeProject.EmployeeId + "','" + sFromDate + "','" + sToDate + "')";
                eTime_ExecuteNonQuery(sSql, "");
                objLoggingManagement.InserLog("Added  New EmployeeProjects  for EmployeeId-" + objEmployeeProject.EmployeeId + "ProjectId" + objEmployeeProject.ProjectId + " From-" + sFromDate + " To-" + sToDate, "0", "0", "");
            }
        }
        /// <summary>
        /// Each of the four passes looks only at this employee's rows, excluding the row whose id
        /// the object carries. The passes must run in this order because each one changes the rows
        /// the later queries match.
        /// </summary>
        public void CheckEmployeeProject(EmployeeProject objEmployeeProject)
        {
            string sFromDate = ToSqlDate(objEmployeeProject.ProjectFromDate);
            string sToDate = ToSqlDate(objEmployeeProject.ProjectToDate);
            // The first pass deletes rows lying wholly inside the new range. Such rows would also
            // match the second and third passes, so deleting them first stops them from being
            // trimmed instead.
            string sSql = "select EmployeeProjectId from EmployeeProjects where ProjectFromDate>=#" + sFromDate + "# and ProjectToDate<=#" + sToDate + "# and EmployeeId=" + objEmployeeProject.EmployeeId + " and EmployeeProjectId<>" + objEmployeeProject.EmployeeProjectId + "";
            DataTable dt = eTime_ReturnDataTable(sSql, "");
            foreach (DataRow item in dt.Rows)
            {
                sSql = "Delete From EmployeeProjects Where EmployeeProjectId=" + item["EmployeeProjectId"]?.ToString() + "";
                eTime_ExecuteNonQuery(sSql, "");
            }
            dt.Dispose();
            // The second pass finds rows that end inside the new range. They are cut to end the
            // day before it starts, so days 1 to 10 against a new range of 5 to 20 become 1 to 4.
            sSql = "select EmployeeProjectId from EmployeeProjects where ProjectToDate>=#" + sFromDate + "# and ProjectFromDate<=#" + sToDate + "# and ProjectToDate<=#" + sToDate + "# and EmployeeId=" + objEmployeeProject.EmployeeId + " and EmployeeProjectId<>" + objEmployeeProject.EmployeeProjectId + "";
            dt = eTime_ReturnDataTable(sSql, "");
            foreach (DataRow item in dt.Rows)
            {
                sSql = "Update EmployeeProjects set ProjectToDate='" + Convert.ToDateTime(objEmployeeProject.ProjectFromDate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where EmployeeProjectId=" + item["EmployeeProjectId"]?.ToString() + "";
                eTime_ExecuteNonQuery(sSql, "");
            }
            dt.Dispose();
            // The third pass finds rows that start inside the range. They are moved to begin the
            // day after it ends, so days 15 to 30 against 5 to 20 become 21 to 30.
            sSql = "select EmployeeProjectId from EmployeeProjects where ProjectFromDate>=#" + sFromDate + "# and ProjectFromDate<=#" + sToDate + "# and EmployeeId=" + objEmployeeProject.EmployeeId + " and EmployeeProjectId<>" + objEmployeeProject.EmployeeProjectId + "";
            dt = eTime_ReturnDataTable(sSql, "");
            foreach (DataRow item in dt.Rows)
            {
                sSql = "Update EmployeeProjects set ProjectFromDate='" + Convert.ToDateTime(objEmployeeProject.ProjectToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where EmployeeProjectId=" + item["EmployeeProjectId"]?.ToString() + "";
                eTime_ExecuteNonQuery(sSql, "");
            }
            dt.Dispose();
            // The fourth pass finds rows that enclose the whole range and splits each one in two.
            // For example, days 1 to 31 against 10 to 20 become 1 to 9 plus a new row for 21 to
            // 31.
            sSql = "select EmployeeProjectId,ProjectToDate,ProjectId from EmployeeProjects where ProjectFromDate<=#" + sFromDate + "# and ProjectToDate>=#" + sToDate + "# and EmployeeId=" + objEmployeeProject.EmployeeId + " and EmployeeProjectId<>" + objEmployeeProject.EmployeeProjectId + "";
            dt = eTime_ReturnDataTable(sSql, "");
            foreach (DataRow item in dt.Rows)
            {
                // The row's original end date is kept before the update below truncates it,
                // because the inserted tail copy needs it.
                string sRowToDate = Convert.ToDateTime(item["ProjectToDate"]).ToString("yyyy-MM-dd");
                sSql = "Insert into EmployeeProjects(ProjectId,EmployeeId,ProjectFromDate,ProjectToDate) values('" + item["ProjectId"]?.ToString() + "','" + objEmployeeProject.EmployeeId + "','" + Convert.ToDateTime(objEmployeeProject.ProjectToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + sRowToDate + "')";
                eTime_ExecuteNonQuery(sSql, "");
                sSql = "Update EmployeeProjects set ProjectToDate='" + Convert.ToDateTime(objEmployeeProject.ProjectFromDate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeProjectId=" + item["EmployeeProjectId"]?.ToString() + "";
                eTime_ExecuteNonQuery(sSql, "");
            }
            dt.Dispose();
        }
        public void DeleteEmployeeProject(long EmployeeProjectId)
        {
            
            string sSql = "Delete from EmployeeProjects where EmployeeProjectId=" + EmployeeProjectId + "";
            eTime_ExecuteNonQuery(sSql, "");
            objLoggingManagement.InserLog("EmployeeProjects Deleted ", "0", "0", "");
        }

        /// <summary>
        /// Returns an empty EmployeeProject when no row matches. The dates come back as the
        /// database value's default string form, not as yyyy-MM-dd.
        /// </summary>
        public EmployeeProject GetEmployeeProjectDetails(long EmployeeProjectId)
        {
            EmployeeProject obj = new EmployeeProject();
            string sSql = "SELECT EmployeeProjectId, ProjectId, ProjectFromDate,ProjectToDate, EmployeeProjects.EmployeeId,EmployeeName, EmployeeCode FROM EmployeeProjects INNER JOIN Employees ON EmployeeProjects.EmployeeId = Employees.EmployeeId where EmployeeProjectId=" + EmployeeProjectId + "";
            DataTable dt = eTime_ReturnDataTable(sSql, "");
            if (dt.Rows.Count > 0)
            {
                obj.ProjectId = Convert.ToInt32(dt.Rows[0]["ProjectId"].ToString());
               
            obj.EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"].ToString());
            obj.ProjectFromDate = dt.Rows[0]["ProjectFromDate"].ToString();
            obj.ProjectToDate = dt.Rows[0]["ProjectToDate"].ToString();
            obj.EmployeeCode = dt.Rows[0]["EmployeeCode"].ToString();
            obj.EmployeeName = dt.Rows[0]["EmployeeName"].ToString();
            }
            dt.Dispose();
            return obj;
        }
    }
}
