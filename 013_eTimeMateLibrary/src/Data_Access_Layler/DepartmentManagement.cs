/*
 * Manages rows in the Departments table. It validates a Hashtable of column values and then
 * inserts or updates a department, soft-deletes a department after dependency checks, and looks up
 * names, ids and details. SQL is built as text and run through the inherited eTime_ helpers, and
 * short names are quote-doubled before being embedded. Active rows carry RecordStatus=1; deletion
 * sets it to 0 and prefixes the short name with Del_, which keeps deleted departments from
 * colliding in validateDepartment's duplicate-name check. Each change is recorded through a
 * LoggingDAL built with the same tenant and user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{

    /// <summary>
    /// Defines the <see cref="DepartmentManagement" />   
    /// </summary>
    public class DepartmentManagement : eTimeMate.DatabaseGlobal
    {
        private readonly SystemUser objSessionSystemUser;
        private readonly TenantDbContext _tenantDbContext;
        private LoggingDAL objLoggingManagement;
        /// <summary>
        /// Both arguments are optional, and null values are passed on unchanged to the base class
        /// and to LoggingDAL.
        /// </summary>
        public DepartmentManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Add edit Department
        /// </summary>
        /// <param name="objHashtable">Hashtable</param>
        /// <param name="FilterExpression">FilterExpression</param>
        /// <returns></returns>
        public string AddorEditDepartment(Hashtable objHashtable, string FilterExpression)
        {
            string strSql;
            // Validation must run before DepartmentId is removed, because the duplicate-name check
            // uses it to exclude the department's own row. An empty message means valid; any other
            // message is returned to the caller as is.
            string Message = validateDepartment(objHashtable);
            if (Message == "")
            {
                // A positive DepartmentId means edit. A value of 0, a negative value, or a missing
                // key (Convert.ToInt32 of null gives 0) means add.
                if (Convert.ToInt32(objHashtable["DepartmentId"]) > 0)
                {
                    //Update Block
                    objHashtable.Remove("DepartmentId");
                    // DepartmentId has already been taken out of the table when the command is
                    // generated from it, and FilterExpression selects the row to update.
                    strSql = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSql, "");
                    objLoggingManagement.InserLog(" Update Department -" + objHashtable["DepartmentSName"].ToString(), "0", "0", "");
                    return "Department Updated Successfully.";
                }
                else
                {
                    // The id is dropped before building the insert as well, so the command is
                    // generated from the remaining entries.
                    objHashtable.Remove("DepartmentId");
                    strSql = generateInsertCommand("Departments", objHashtable);
                    eTime_ExecuteNonQuery(strSql, "");
                    objLoggingManagement.InserLog(" Added Department -" + objHashtable["DepartmentSName"].ToString(), "0", "0", "");
                    return "Department Added Successfully.";
                }

            }
            return Message;
        }

        /// <summary>
        /// Comma separate Department with Filter Expression
        /// </summary>
        /// <param name="FilterExpression">FilterExpression</param>
        /// <returns></returns>
        public string getCommaSepratedDepartmentSNameByFilterExpression(string FilterExpression)
        {

            // FilterExpression is placed verbatim after WHERE and followed by " and
            // RecordStatus=1", so it must be a complete condition such as "DepartmentId in (1,2)".
            // Only active departments are joined into the result.
            string strSql = "select DepartmentSName from Departments where " + FilterExpression + " and RecordStatus=1";
            return CommonFunction.ConvertColumnsToCommaSeprateString(eTime_ReturnDataTable(strSql, ""));

        }
        /// <summary>
        /// Return department shortname by DepartmentId
        /// </summary>
        /// <param name="DepartmentId">DepartmentId</param>
        /// <returns>string</returns>
        public string getDepartmentSNameByDepartmentId(string DepartmentId)
        {

            // Converting the id first means a non-numeric string throws before any SQL runs, and
            // null becomes 0. For example, "7" yields where DepartmentId=7 and RecordStatus=1. If
            // there is no row or the name is NULL, an empty string is returned.
            string strSql = "select DepartmentSName from Departments where DepartmentId=" + Convert.ToInt32(DepartmentId).ToString() + " and RecordStatus=1";
            var Value = eTime_ExecuteScalar(strSql, "");
            if (Value == DBNull.Value || Value == null)
            {
                return "";
            }
            else
            {
                return Convert.ToString(Value);
            }

        }
        /// <summary>
        /// Return department id by Short Name
        /// </summary>
        /// <param name="DepartmentSName">DepartmentSName</param>
        /// <returns>int</returns>
        public int getDepartmentIdByDepartmentSName(string DepartmentSName)
        {

            // Null is treated as an empty name and single quotes are doubled, so O'Neil is sent as
            // 'O''Neil'. A return of 0 means no active department has that short name.
            string strSql = "select DepartmentId from Departments where DepartmentSName='" + (DepartmentSName ?? "").Replace("'", "''") + "' and RecordStatus=1";
            var Value = eTime_ExecuteScalar(strSql, "");
            if (Value == DBNull.Value || Value == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(Value);
            }

        }
        /// <summary>
        /// Validat Department
        /// </summary>
        /// <param name="objHashtable">Hashtable</param>
        /// <returns>string</returns>
        public string validateDepartment(Hashtable objHashtable)
        {
            // Checks run in order and the first failure is returned. Both name keys must be
            // present, since calling ToString on a missing entry throws.
            if (objHashtable["DepartmentSName"].ToString().Trim() == "")
            {
                return "Please enter the Department name.";
            }
            if (objHashtable["DepartmentFName"].ToString().Trim() == "")
            {
                return "Please enter the Department Full Name.";
            }
            // Length is measured after trimming, so 50 characters pass and 51 fail.
            if (objHashtable["DepartmentSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Department name with less than 50 character.";
            }
            // The count ignores RecordStatus and excludes the department's own id, so an edit that
            // keeps its name passes. A deleted HR department is stored as Del_HR, so it no longer
            // blocks a new HR.
            string strSql = "SELECT Count(*) from Departments where DepartmentSName='" + objHashtable["DepartmentSName"].ToString().Replace("'", "''") + "' and DepartmentId<>" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();

            if (Convert.ToInt32(eTime_ExecuteScalar(strSql, "")) > 0)
            {
                return "Department Name is already exists";
            }
            return "";
        }
        /// <summary>
        /// Delete Department 
        /// </summary>
        /// <param name="DepartmentId">DepartmentId</param>
        /// <returns>string</returns>
        public string DeleteDepartment(int DepartmentId)
        {
            string strSql = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string strSql2 = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString() + " and RecordStatus=1";
            string strSql3 = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();
            string strSql4 = "Select 1 from Departments  where IsDefaultDepartment =1 and DepartmentId=" + DepartmentId.ToString();
            // The default-department check comes first, then shift assignments on any date, then
            // active employees. The first match returns its message and nothing is changed.
            if (eTime_ExecuteScalarbool(strSql4, ""))
            {
                return "Default Department cannot be deleted.";
            }
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql, "")) > 0)
            {
                return "Department shifts exists in this department, You can not delete";
            }
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql2, "")) > 0)
            {
                return "Employee exists in this department, You can not delete";
            }
            // Deletion is soft: the row stays with RecordStatus=0 and a Del_ prefix. Lookups
            // filtered on RecordStatus=1 stop seeing it, while GetDepartmentDetails, which has no
            // such filter, still returns it.
            eTime_ExecuteNonQuery(strSql3, "");
            objLoggingManagement.InserLog(" Department Department -" + DepartmentId.ToString(), "0", "0", "");
            return "Department Deleted Successfully.";

        }
        /// <summary>
        /// Return department details
        /// </summary>
        /// <param name="DepartmentId">DepartmentId</param>
        /// <returns>Department</returns>
        public Department GetDepartmentDetails(int DepartmentId)
        {
            Department objDepartment = new Department();
            // There is no RecordStatus filter here, so soft-deleted departments are returned too.
            // With no matching row, the Department comes back as newly constructed.
            string strSql = "select * from Departments where DepartmentId=" + DepartmentId.ToString();

            DataTable dt = eTime_ReturnDataTable(strSql, "");
            if (dt.Rows.Count > 0)
            {
                objDepartment.DepartmentFName = dt.Rows[0]["DepartmentFName"].ToString();
                objDepartment.DepartmentSName = dt.Rows[0]["DepartmentSName"].ToString();
                objDepartment.Description = dt.Rows[0]["Description"].ToString();
                objDepartment.DepartmenteMail = dt.Rows[0]["DepartmenteMail"].ToString();
            }
            dt.Dispose();
            return objDepartment;
        }
        /// <summary>
        /// Return Distinct DepartmentIds
        /// </summary>
        /// <returns>IList<string></returns>
        public IList<string> GetDistinctDepartmentIds()
        {
            IList<string> DepartmentIds = new List<string>();
            string strSql = string.Empty;

            // Only active departments are included, and ids come back as strings in the order the
            // query yields them.
            strSql = "select DepartmentId from Departments where RecordStatus=1";


            DataTable dt = eTime_ReturnDataTable(strSql, "");
            foreach (DataRow row in dt.Rows)
            {
                DepartmentIds.Add(row["DepartmentId"].ToString());
            }
            dt.Dispose();
            return DepartmentIds;
        }
    }
}
