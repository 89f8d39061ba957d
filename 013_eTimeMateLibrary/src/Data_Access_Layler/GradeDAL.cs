/*
 * Maintains the Grade table for one tenant. Saves validate a column-to-value Hashtable, choose
 * update or insert by whether GradeId is positive, run the generated SQL and log the change.
 * Deletes are blocked while active employees hold the grade. Lookups convert between a grade's id
 * and code, and one method fills a Grade object from a single row.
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
    public class GradeDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public GradeDAL(TenantDbContext tenant = null,SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The logger shares this tenant and user.
            objLoggingManagement=new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Returns every Grade row, unfiltered, in a new DataTable.
        /// </summary>
        public DataTable GetGrade()
        {
            DataTable objdt = new DataTable();
            string strSQLString = "SELECT * from Grade";
            eTime_FillDataTable(strSQLString, "", objdt, "");
            return objdt;
        }

       
        /// <summary>
        /// Returns the validation text when it is non-empty. Otherwise a positive GradeId updates
        /// the row matched by FilterExpression, and 0 or a missing key inserts.
        /// </summary>
        public string AddorEditGrade(Hashtable objHashtable, string FilterExpression)
        {
            string strMessage = validateGrade(objHashtable);
            string strSQLString="";
            if (strMessage == "")
            {
                if (Convert.ToInt32(objHashtable["GradeId"]) > 0)
                {
                    // The id entry is dropped so the generated statement omits it; the caller's
                    // Hashtable loses it too.
                    objHashtable.Remove("GradeId");
                    strSQLString=generateUpdateCommand("Grade",objHashtable,FilterExpression);
                    eTime_ExecuteNonQuery(strSQLString);
                    // GradeName is read after the update has run, so a missing key throws only
                    // once the row is saved.
                    objLoggingManagement.InserLog(" Grade Updated -"+objHashtable["GradeName"].ToString(),"0","0");
                    return "Grade Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("GradeId");
                    strSQLString = generateInsertCommand("Grade", objHashtable);
                    eTime_ExecuteNonQuery(strSQLString);
                    objLoggingManagement.InserLog(" Grade Inserted -" + objHashtable["GradeName"].ToString(), "0", "0");
                    return "Grade Saved Successfully.";
                }
            }
            else
                return strMessage;
        }
        
        /// <summary>
        /// Returns the first failure in order: blank GradeName, blank GradeCode, then a GradeCode
        /// used by a different row.
        /// </summary>
        public string validateGrade(Hashtable objHashtable)
        {
            if (objHashtable["GradeName"].ToString().Trim() == "")
            {
                return "Please enter the GradeName.";
            }
            else if (objHashtable["GradeCode"].ToString().Trim() == "")
            {
                return "Please enter the Grade Code.";
            }

            // Example: code G'1 with GradeId 2 checks GradeCode='G''1' and GradeId<>2. An insert
            // passes id 0 and is compared with every nonzero-id row.
            string strSQLString = "SELECT Count(*) from Grade where GradeCode='" + objHashtable["GradeCode"].ToString().Replace("'", "''")+"' and GradeId<>"+ Convert.ToInt32(objHashtable["GradeId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strSQLString)) > 0)
            {
                return "Grade Code is already exists";
            }
            return "";
        }

        /// <summary>
        /// Employees.Grade is compared to the id as a quoted literal. Only a count of 0 active
        /// employees lets the delete run; otherwise the "already exists" text is returned.
        /// </summary>
        public string DeleteGrade(int GradeId)
        {
            string strMessage = string.Empty;
            string strSQLString = "SELECT Count(*) from Employees where Grade='" + GradeId.ToString() + "' and RecordStatus=1";

            if (eTime_ExecuteScalarInt(strSQLString) == 0)
            {
                strSQLString = "Delete from Grade where GradeId=" + GradeId.ToString();
                eTime_ExecuteNonQuery(strSQLString);
                objLoggingManagement.InserLog(" Grade Deleted", "0", "0");
                strMessage = "Grade Deleted Successfully.";
            }

            else
            { strMessage = "Employees already exists in this Grade.";  }
            return strMessage;
        }

        /// <summary>
        /// Returns the GradeCode for an id given as text. Blank input returns "", and non-numeric
        /// text throws FormatException.
        /// </summary>
        public string GetGradeCodeById(string GradeId)
        {
            if (!string.IsNullOrWhiteSpace(GradeId))
            {
                string strSQLString = "SELECT GradeCode from Grade where GradeId=" + Convert.ToInt32(GradeId).ToString();
                return eTime_ExecuteScalarStr(strSQLString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Takes a code, not a name. Blank input returns 0 without touching the database; other
        /// codes have quotes doubled before the lookup.
        /// </summary>
        public int GetGradeIdByName(string GradeCode)
        {
            if (!string.IsNullOrWhiteSpace(GradeCode))
            {
                string strSQLString = "SELECT GradeId from Grade where GradeCode='" + GradeCode.Replace("'", "''") + "'";
                return eTime_ExecuteScalarInt(strSQLString);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// A missing id gives a new Grade with default values rather than null.
        /// </summary>
        public Grade GetstrSQLGradeDetails(int GradeId)
        {
            Grade objGrade = new Grade();
            string strSQLString = "select * from Grade where GradeId=" + GradeId.ToString(); ;
            DataTable objDT = eTime_ReturnDataTable(strSQLString);

            if (objDT.Rows.Count > 0)
            {
                objGrade.GradeId = Convert.ToInt32(objDT.Rows[0]["GradeId"].ToString());
                objGrade.GradeCode = objDT.Rows[0]["GradeCode"].ToString();
                objGrade.GradeName = objDT.Rows[0]["GradeName"].ToString();
            }

            objDT.Dispose();

            return objGrade;

        }
    }
}
