/*
 * Records which projects an employee is assigned to in HRMS_EmployeeProject, saving from a
 * Hashtable of column values and deleting by row id. A positive EmployeeProjectId updates that row
 * through the caller's FilterExpression. Otherwise a row is inserted only if the same employee and
 * project pair is not already stored. Each write is followed by an audit entry through LoggingDAL.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data.Odbc;
using System.Web.UI;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class HRMS_EmployeeProjectDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        LoggingDAL objLoggingManagement;
        public HRMS_EmployeeProjectDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        public string AddEmployeeProject(Hashtable objHashtable, string FilterExpression)
        {
            string strReturn = "";

          
                // A missing or zero id converts to 0 and is treated as a new assignment; the
                // update branch does no check on the employee and project pair.
                if (Convert.ToInt32(objHashtable["EmployeeProjectId"]) > 0)
                {
                    objHashtable.Remove("EmployeeProjectId");

                    strReturn = generateUpdateCommand("HRMS_EmployeeProject", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strReturn);

                    objLoggingManagement.InserLog("Project " + objHashtable["ProjectId"] + " Added to Employee  - " + objHashtable["EmployeeId"].ToString().Trim());
                    return "Project Saved Successfully.";
                }
                else
                {
                    // EmployeeId and ProjectId pass through Convert.ToInt64, so only numbers enter
                    // the query, and a missing entry becomes 0.
                    strReturn = "SELECT COUNT(*) FROM HRMS_EmployeeProject WHERE EmployeeId=" + Convert.ToInt64(objHashtable["EmployeeId"]) + " AND ProjectId=" + Convert.ToInt64(objHashtable["ProjectId"]);
                    // When the pair already exists, nothing is inserted or logged, and the method
                    // still returns the same success text below.
                    if (eTime_ExecuteScalarInt(strReturn) == 0)
                    {
                        objHashtable.Remove("EmployeeProjectId");

                        strReturn = generateInsertCommand("HRMS_EmployeeProject", objHashtable);
                        eTime_ExecuteNonQuery(strReturn);

                        objLoggingManagement.InserLog("Project " + objHashtable["ProjectId"] + " Updated to Employee  - " + objHashtable["EmployeeId"].ToString().Trim());
                    }
                    return "Project Saved Successfully.";
                }
            
        }

        /// <summary>
        /// Deletes the single assignment row with this id and logs the id.
        /// </summary>
        public string DeleteEmployeeProject(int EmployeeProjectId)
        {
            string strSql = "DELETE FROM HRMS_EmployeeProject WHERE EmployeeProjectId=" + EmployeeProjectId;
            eTime_ExecuteNonQuery(strSql);

            objLoggingManagement.InserLog("Employee Project Deleted - " + EmployeeProjectId);
            return "Project Saved Successfully.";
        }
    }

}
