/*
 * Maintains HRMS_Project rows for one tenant and supplies project figures for summary screens. A
 * save validates a Hashtable of column values with validateProject, then updates or inserts
 * through the inherited command builders and logs the change through LoggingDAL. GetProjectDetails
 * maps one row into an HRMS_Project, and the count methods each return one scalar from
 * HRMS_Client, HRMS_Project or HRMS_EmployeeProject. GetManagerPendingApproval combines
 * EmployeeDAL lookups with per-manager timesheet counts in an in-memory table.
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
    public class HRMS_ProjectDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        LoggingDAL objLoggingManagement;
        public HRMS_ProjectDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        public string AddorEditProject(Hashtable objHashtable, string FilterExpression)
        {
            // Validation must see ProjectId before it is removed below, because the duplicate
            // check excludes the row being edited.
            string strOutput = validateProject(objHashtable);
            string strReturn = string.Empty;

            if (strOutput == "")
            {
                // A missing or zero ProjectId converts to 0 and leads to an insert;
                // FilterExpression is used only on the update path.
                if (Convert.ToInt32(objHashtable["ProjectId"]) > 0)
                {
                    // ProjectId is removed so the generated SET list does not write the key.
                    objHashtable.Remove("ProjectId");

                    strReturn = generateUpdateCommand("HRMS_Project", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog(" Project  updated  - " + objHashtable["ProjectCode"].ToString().Trim());
                    return "Project Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("ProjectId");

                    strReturn = generateInsertCommand("HRMS_Project", objHashtable);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog(" Project  Added  - " + objHashtable["ProjectCode"].ToString().Trim());
                    return "Project Saved Successfully.";
                }
            }
            else
            {
                return strOutput;
            }
        }

        /// <summary>
        /// Checks the name, then the code, then that the code is unique among other projects, and
        /// returns the first failing message or an empty string. The ProjectName and ProjectCode
        /// entries must exist, or ToString throws.
        /// </summary>
        public string validateProject(Hashtable objHashtable)
        {
            if (objHashtable["ProjectName"].ToString().Trim() == "")
            {
                return "Please enter the Project name.";
            }
            if (objHashtable["ProjectCode"].ToString().Trim() == "")
            {
                return "Please enter the Project Code.";
            }

            // Quotes in the code are doubled for the literal, and ProjectId goes through
            // Convert.ToInt64. With ProjectId 0 for a new project, every existing row is compared.
            string strSql = "SELECT Count(*) from HRMS_Project where ProjectCode='" + objHashtable["ProjectCode"].ToString().Replace("'", "''") + "' and ProjectId<>" + Convert.ToInt64(objHashtable["ProjectId"]);
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql)) > 0)
            {
                return "Project Name is already exists";
            }
            return "";
        }

        public string DeleteProject(int ProjectId)
        {
            string strSql = "Delete from HRMS_Project Where ProjectId=" + ProjectId;
            eTime_ExecuteNonQuery(strSql);

            objLoggingManagement.InserLog(" Project  Deleted  - " + ProjectId);
            return "Project Deleted Successfully.";
        }

        /// <summary>
        /// Returns a default HRMS_Project when no row matches.
        /// </summary>
        public HRMS_Project GetProjectDetails(int ProjectId)
        {
            HRMS_Project objHRMS_Project = new HRMS_Project();

            string strSql = "select * from HRMS_Project where ProjectId=" + ProjectId;
            DataTable result = eTime_ReturnDataTable(strSql);
            if (result.Rows.Count > 0)
            {
                objHRMS_Project.ProjectId = Convert.ToInt32(result.Rows[0]["ProjectId"]);
                // ProjectId and ClientId are converted without a DBNull check, so both must be
                // non-null in the row.
                objHRMS_Project.ClientId = Convert.ToInt32(result.Rows[0]["ClientId"]);
                objHRMS_Project.ProjectCode = result.Rows[0]["ProjectCode"] == DBNull.Value ? "" : result.Rows[0]["ProjectCode"].ToString();
                objHRMS_Project.ProjectName = result.Rows[0]["ProjectName"] == DBNull.Value ? "" : result.Rows[0]["ProjectName"].ToString();
                objHRMS_Project.ProjectStatus = result.Rows[0]["ProjectStatus"] == DBNull.Value ? "" : result.Rows[0]["ProjectStatus"].ToString();
                // Null dates map to 1900-01-01, so a stored null and a real 1900-01-01 read back
                // the same.
                objHRMS_Project.ProjectStartDate = (result.Rows[0]["ProjectStartDate"] == DBNull.Value ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(result.Rows[0]["ProjectStartDate"]));
                objHRMS_Project.ProjectEndDate = (result.Rows[0]["ProjectEndDate"] == DBNull.Value ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(result.Rows[0]["ProjectEndDate"]));
                objHRMS_Project.ProjectDescription = result.Rows[0]["ProjectDescription"] == DBNull.Value ? "" : result.Rows[0]["ProjectDescription"].ToString();
                // Null flag and hour columns become 0.
                objHRMS_Project.IsBillable = result.Rows[0]["IsBillable"] == DBNull.Value ? 0 : Convert.ToInt32(result.Rows[0]["IsBillable"]);
                objHRMS_Project.AllowToEnterNonBillableTask = result.Rows[0]["AllowToEnterNonBillableTask"] == DBNull.Value ? 0 : Convert.ToInt32(result.Rows[0]["AllowToEnterNonBillableTask"]);
                objHRMS_Project.EstimatedHours = result.Rows[0]["EstimatedHours"] == DBNull.Value ? 0 : Convert.ToInt32(result.Rows[0]["EstimatedHours"]);
            }

            result.Dispose();
            return objHRMS_Project;
        }

        /// <summary>
        /// Fixed status choices for a dropdown; each Text equals its Value, so the value selected
        /// is the word shown.
        /// </summary>
        public List<SelectListItem> LoadProjectStatus()
        {
            return new List<SelectListItem>()
            {
                new SelectListItem(){ Text = "Started",   Value = "Started" },
                new SelectListItem(){ Text = "Pending",   Value = "Pending" },
                new SelectListItem(){ Text = "Completed",   Value = "Completed" }
            };
        }

        public int GetTotalClientCount()
        {
            string strSql = "SELECT COUNT(*) FROM HRMS_Client";
            return eTime_ExecuteScalarInt(strSql);            
        }

        public int GetTotalProjectCount()
        {
            string strSql = "SELECT COUNT(*) FROM HRMS_Project";
            return eTime_ExecuteScalarInt(strSql);                        
        }

        /// <summary>
        /// Counts assignment rows whose project belongs to the client by joining on ProjectId. For
        /// example, two employees on one of the client's projects and one on another give 3.
        /// </summary>
        public int GetEmployeeProjectCountByClientId(int ClientId)
        {
            string strSql = "SELECT COUNT(*) FROM HRMS_EmployeeProject INNER JOIN HRMS_Project ON HRMS_EmployeeProject.ProjectId=HRMS_Project.ProjectId WHERE ClientId=" + ClientId;
            return eTime_ExecuteScalarInt(strSql);
        }

        /// <summary>
        /// Builds one row for each reporting manager who has at least one subordinate. Each row
        /// holds the manager's code and name and the number of HRMS_EmployeeTimeSheet rows of those
        /// subordinates whose IsApproved equals the argument.
        /// </summary>
        public DataTable GetManagerPendingApproval(int IsApproved)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("EmployeeCode", typeof(string));
            dt.Columns.Add("EmployeeName", typeof(string));
            dt.Columns.Add("TotalCount", typeof(int));

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            // Distinct manager ids come from reporting links joined to Employees, filtered on
            // Status 'Working' and RecordStatus 1.
            string strSql = "SELECT distinct ReportingManagerId FROM EmployeeReportingManagers INNER JOIN Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId where Status='Working' and RecordStatus=1";
            DataTable dtManager = new DataTable();
            eTime_FillDataTable(strSql, "", dtManager, "");
            foreach (DataRow dr in dtManager.Rows)
            {
                // Each manager is loaded by id, and its reporting employees are then fetched by
                // the loaded StaffId.
                Staff objManager = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(dr["ReportingManagerId"]));

                List<Staff> objSubordinateList = objEmployeeDAL.GetReportingEmployeeList(objManager.StaffId);
                string subordinateListIds = "";
                foreach (Staff objSubOrdinate in objSubordinateList)
                {
                    subordinateListIds = subordinateListIds + objSubOrdinate.StaffId.ToString() + ",";
                }
                // The trailing comma is trimmed, so subordinates 3 and 8 give "3,8" for the IN
                // list.
                if (subordinateListIds.EndsWith(","))
                {
                    subordinateListIds = subordinateListIds.Remove(subordinateListIds.LastIndexOf(","));
                }

                // A manager with no subordinates yields an empty list and gets no row, which also
                // keeps an empty IN () out of the query.
                if (!string.IsNullOrWhiteSpace(subordinateListIds))
                {
                    DataRow drow = dt.NewRow();
                    drow["EmployeeCode"] = objManager.StaffCode;
                    drow["EmployeeName"] = objManager.StaffName;

                    // IsApproved is an int and the ids come from StaffId values, so the formatted
                    // query holds only numbers.
                    strSql = string.Format("SELECT COUNT(*) FROM HRMS_EmployeeTimeSheet WHERE IsApproved={0} AND EmployeeId in ({1})", IsApproved, subordinateListIds);
                    int totalCount = eTime_ExecuteScalarInt(strSql);
                    drow["TotalCount"] = totalCount;

                    dt.Rows.Add(drow);
                }
            }

            return dt;
        }

        /// <summary>
        /// Loads every assignment row once, then walks it employee by employee.
        /// </summary>
        public void GetUnsubmittedEmpTimeSheet()
        {
            string strSql = "SELECT * FROM HRMS_EmployeeProject";
            DataTable dtAll = eTime_ReturnDataTable(strSql);
            // ToTable with distinct set to true keeps one row per EmployeeId value.
            DataTable dt1 = dtAll.AsDataView().ToTable(true, "EmployeeId");
            foreach (DataRow dr1 in dt1.Rows)
            {
                string strEmpId = dr1["EmployeeId"].ToString();
                // Select filters the rows already loaded in memory instead of querying again.
                DataRow[] drList = dtAll.Select("EmployeeId=" + strEmpId);
                if (drList.Length > 0)
                {
                    foreach (DataRow dr in drList)
                    {
                        var strProjectId = dr["ProjectId"].ToString();
                        strSql = "SELECT COUNT(*) FROM HRMS_EmployeeTimeSheet WHERE EmployeeId=" + strEmpId + " AND (SunProjectId1=" + strProjectId + " OR SunProjectId2=" + strProjectId + " OR SunProjectId3=" + strProjectId + " OR SunProjectId4=" + strProjectId + " OR SunProjectId5=" + strProjectId + " OR SunProjectId6=" + strProjectId + ")";
                    }
                }
            }            
        }

    }

}
