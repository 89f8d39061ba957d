/*
 * Maintains the EmploymentType table for one tenant. Saves validate a column-to-value Hashtable,
 * choose update or insert by whether EmploymentTypeId is positive, run the generated SQL and write
 * an audit line. Deletes are refused while any active employee still references the type. Small
 * lookups translate between a type's id and its code, and all SQL runs through the inherited
 * eTime_ helpers.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class EmploymentTypeDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public EmploymentTypeDAL(TenantDbContext tenant = null,SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The logger gets the same tenant and user, so audit entries match the database being
            // changed.
            objLoggingManagement=new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// A validation message is returned as is. A missing or non-positive EmploymentTypeId
        /// (Convert.ToInt32 of null is 0) selects insert; a positive id selects update, with the
        /// row picked by FilterExpression.
        /// </summary>
        public string AddorEditEmploymentType(Hashtable objHashtable, string FilterExpression)
        {
            string strMessage = validateEmploymentType(objHashtable);
            string strSQLString="";
            if (strMessage == "")
            {
                if (Convert.ToInt32(objHashtable["EmploymentTypeId"]) > 0)
                {
                    // Dropping the id keeps it out of the generated statement and also removes it
                    // from the caller's Hashtable.
                    objHashtable.Remove("EmploymentTypeId");
                    strSQLString=generateUpdateCommand("EmploymentType",objHashtable,FilterExpression);
                    eTime_ExecuteNonQuery(strSQLString);
                    objLoggingManagement.InserLog(" EmploymentType Updated -"+objHashtable["EmploymentTypeName"].ToString(),"0","0");
                    return "Employment Type Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("EmploymentTypeId");
                    strSQLString = generateInsertCommand("EmploymentType", objHashtable);
                    eTime_ExecuteNonQuery(strSQLString);
                    objLoggingManagement.InserLog(" EmploymentType Inserted -" + objHashtable["EmploymentTypeName"].ToString(), "0", "0");
                    return "Employment Type Saved Successfully.";
                }
            }
            else
                return strMessage;
        }

        /// <summary>
        /// Checks blank name, then blank code, then a duplicate code; the first failure is
        /// returned. Whitespace-only text counts as blank.
        /// </summary>
        public string validateEmploymentType(Hashtable objHashtable)
        {
            if (objHashtable["EmploymentTypeName"].ToString().Trim() == "")
            {
                return "Please enter the EmploymentTypeName.";
            }
            else if (objHashtable["EmploymentTypeCode"].ToString().Trim() == "")
            {
                return "Please enter the Employment Type Code.";
            }

            // Example: code P'T with EmploymentTypeId 3 queries EmploymentTypeCode='P''T' and
            // EmploymentTypeId<>3, so an edit does not clash with its own row.
            string strSQLString = "SELECT Count(*) from EmploymentType where EmploymentTypeCode='" + objHashtable["EmploymentTypeCode"].ToString().Replace("'", "''")+"' and EmploymentTypeId<>"+ Convert.ToInt32(objHashtable["EmploymentTypeId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strSQLString)) > 0)
            {
                return "Employment Type Code is already exists";
            }
            return "";
        }

        /// <summary>
        /// The delete runs only when no active employee (RecordStatus=1) holds this type. Otherwise
        /// the "already Assigned" message is returned and nothing is deleted.
        /// </summary>
        public string DeleteEmploymentType(int EmploymentTypeId)
        {
            string strMessage = string.Empty;
            // Employees stores the type in the column EmployementType, compared here as a quoted
            // literal such as '2'.
            string strSQLString = "SELECT Count(*) from Employees where EmployementType='" + EmploymentTypeId.ToString() + "' and RecordStatus=1";

            if (eTime_ExecuteScalarInt(strSQLString) == 0)
            {
                strSQLString = "Delete from EmploymentType where EmploymentTypeId=" + EmploymentTypeId.ToString();
                eTime_ExecuteNonQuery(strSQLString);
                objLoggingManagement.InserLog(" EmploymentType Deleted.", "0", "0");
                strMessage = "EmploymentType Deleted Successfully.";
            }

            else
            { strMessage = "Deleted Failed. Its already Assigned to Some Employee";  }
            return strMessage;
        }

        /// <summary>
        /// A missing id yields a new EmploymentType with default values, not null.
        /// </summary>
        public EmploymentType GetstrSQLEmploymentTypeDetails(int EmploymentTypeId)
        {
            EmploymentType objEmploymentType = new EmploymentType();
            string strSQLString = "select * from EmploymentType where EmploymentTypeId=" + EmploymentTypeId.ToString(); ;
            DataTable objDT = eTime_ReturnDataTable(strSQLString);

            if (objDT.Rows.Count > 0)
            {
                objEmploymentType.EmploymentTypeId = Convert.ToInt32(objDT.Rows[0]["EmploymentTypeId"].ToString());
                objEmploymentType.EmploymentTypeCode = objDT.Rows[0]["EmploymentTypeCode"].ToString();
                objEmploymentType.EmploymentTypeName = objDT.Rows[0]["EmploymentTypeName"].ToString();
            }

            objDT.Dispose();

            return objEmploymentType;

        }
        /// <summary>
        /// Returns the EmploymentTypeCode for an id given as text. Blank input returns "" without a
        /// query, and non-numeric text throws FormatException.
        /// </summary>
        public string GetEmploymentTypeByName(string EmploymentTypeId)
        {
            if (!string.IsNullOrWhiteSpace(EmploymentTypeId))
            {
                string strSQLString = "SELECT EmploymentTypeCode from EmploymentType where EmploymentTypeId=" + Convert.ToInt32(EmploymentTypeId).ToString();
                return eTime_ExecuteScalarStr(strSQLString);
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Looks up the id by code, not by name. Null becomes an empty code and single quotes are
        /// doubled.
        /// </summary>
        public int GetEmploymentTypeIdByName(string EmploymentTypeCode)
        {

           
                string strSQLString = "SELECT EmploymentTypeId from EmploymentType where EmploymentTypeCode='" + (EmploymentTypeCode ?? "").Replace("'", "''") + "'";
                return eTime_ExecuteScalarInt(strSQLString);
            

        }

        public DataTable GetEmploymentType()
        {
            DataTable objdt = new DataTable();
            string strSQLString = "SELECT * from EmploymentType";
            eTime_FillDataTable(strSQLString, "", objdt, "");
            return objdt;
        }


    }
}
