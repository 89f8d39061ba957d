/*
 * Validates, saves, deletes and loads rows of the WorkCodes table by building SQL text for the
 * DatabaseGlobal helpers. AddorEditWorkCode runs validateWorkCode and then updates when WorkCodeId
 * is above zero, or inserts otherwise, logging each change by short name through a LoggingDAL
 * built with the same tenant and user. The short name, WorkCodeSName, is kept unique and serves as
 * a lookup key: GetworkCodeNameByCode returns only the full name, and
 * GetworkCodeDetailsByWorkCodeSName returns the whole record.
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
    public class WorkCodeDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Built once in the constructor from the same tenant and user passed to this object.
        /// </summary>
        private LoggingDAL objLoggingManagement;
        #endregion Variable Declration

        #region Constructor

        /// <summary>
        /// Both parameters default to null, so the class can be created without arguments. Whatever
        /// is given, nulls included, is passed unchanged to the base class and to LoggingDAL.
        /// </summary>
        public WorkCodeDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        #endregion Constructor

        #region WorkCode Details

        public string AddorEditWorkCode(Hashtable objHashtable, string FilterExpression)
        {
            // Must run before WorkCodeId is removed, because the duplicate check excludes that id.
            string msg = validateWorkCode(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing id converts to 0 and inserts, while non-numeric text throws before any
                // write.
                if (Convert.ToInt32(objHashtable["WorkCodeId"]) > 0)
                {
                    // The id is removed from the caller's hashtable so it is not a generated
                    // column. FilterExpression alone selects the row to update.
                    objHashtable.Remove("WorkCodeId");
                    cmdstrsave = generateUpdateCommand("WorkCodes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    // Logged after the statement runs, so a statement that throws leaves no log
                    // entry.
                    objLoggingManagement.InserLog(" WorkCode  updated  - " + objHashtable["WorkCodeSName"].ToString().Trim(), "0", "0", "");
                    return "WorkCode Saved Successfully.";
                }
                else 
                {
                    objHashtable.Remove("WorkCodeId");
                    cmdstrsave = generateInsertCommand("WorkCodes", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    objLoggingManagement.InserLog(" WorkCode  Added  - " + objHashtable["WorkCodeSName"].ToString().Trim(), "0", "0", "");
                    return "WorkCode Saved Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateWorkCode(Hashtable objHashtable)
        {
            string msg = "";
            // Checks stop at the first failure: short name empty, short name too long, full name
            // empty, full name too long, duplicate short name. Length is measured after trimming,
            // so 50 characters is the most allowed.
            if (objHashtable["WorkCodeSName"].ToString().Trim() == "")
            {
                return "Please enter the WorkCode Short name.";
            }
            if (objHashtable["WorkCodeSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the WorkCode Short name with less than 50 character.";
            }
            if (objHashtable["WorkCodeFName"].ToString().Trim() == "")
            {
                return "Please enter the WorkCode full name.";
            }
            if (objHashtable["WorkCodeFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the WorkCode full name with less than 50 character.";
            }
            // Uniqueness is on the short name only, which is what lets the lookups by short name
            // below expect a single row.
            string strisexists = "SELECT Count(*) from WorkCodes where WorkCodeSName='" + MySqlHelper.EscapeString(objHashtable["WorkCodeSName"].ToString()) + "' and WorkCodeId<>" + Convert.ToInt32(objHashtable["WorkCodeId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "WorkCode Name is already exists";
            }
            return msg;
        }

        public string DeleteWorkCode(int WorkCodeId)
        {
            // Deletes by id without checking for references, then logs the id. The message does
            // not depend on whether a row matched.
            string cmdstrDelete = "Delete from  WorkCodes  where WorkCodeId=" + WorkCodeId.ToString();
            eTime_ExecuteNonQuery(cmdstrDelete);
            objLoggingManagement.InserLog(" WorkCode  Deleted  - " + WorkCodeId.ToString(), "0", "0", "");

            return "WorkCode Deleted Successfully.";
        }
        public WorkCode GetWorkCodeDetails(int WorkCodeId)
        {
            WorkCode objWorkCode = new WorkCode();
            string cmdstrSearch = "select * from WorkCodes where WorkCodeId=" + WorkCodeId.ToString();
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            // With no match the new WorkCode keeps its default values, so callers never get null.
            if (dtfillData.Rows.Count > 0)
            {
                objWorkCode.Description = dtfillData.Rows[0]["Description"].ToString();
                objWorkCode.WorkCodeFName = dtfillData.Rows[0]["WorkCodeFName"].ToString();
                objWorkCode.WorkCodeSName = dtfillData.Rows[0]["WorkCodeSName"].ToString();
                objWorkCode.WorkCodeId = Convert.ToInt32(dtfillData.Rows[0]["WorkCodeId"]);
            }


            dtfillData.Dispose();
            return objWorkCode;
        }


        /// <summary>
        /// Get WorkCode Full Name from WorkCode ShortName
        /// </summary>
        /// <param name="WorkCodeSName"> WorkCode ShortName </param>
        /// <returns>WorkCode Full Name</returns>
        public string GetworkCodeNameByCode(string WorkCodeSName)
        {
            // A null argument becomes an empty string before escaping, so it searches for an empty
            // short name instead of throwing.
            string cmdstrSearch = "select WorkCodeFName from WorkCodes where WorkCodeSName='"+ MySqlHelper.EscapeString(WorkCodeSName ?? "")+"'";

            return eTime_ExecuteScalarStr(cmdstrSearch);
           
        }

        public WorkCode GetworkCodeDetailsByWorkCodeSName(string WorkCodeSName)
        {
            WorkCode objWorkCode = new WorkCode();
            // Here a null argument is not replaced, and calling ToString on it throws
            // NullReferenceException. Only the first matching row is copied.
            string cmdstrSearch = "select * from WorkCodes where WorkCodeSName='" + MySqlHelper.EscapeString(WorkCodeSName.ToString()) + "'";
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            if (dtfillData.Rows.Count > 0)
            {
                objWorkCode.Description = dtfillData.Rows[0]["Description"].ToString();
                objWorkCode.WorkCodeFName = dtfillData.Rows[0]["WorkCodeFName"].ToString();
                objWorkCode.WorkCodeSName = dtfillData.Rows[0]["WorkCodeSName"].ToString();
                objWorkCode.WorkCodeId = Convert.ToInt32(dtfillData.Rows[0]["WorkCodeId"]);
            }
            dtfillData.Dispose();
            return objWorkCode;
        }


        #endregion WorkCode Details
    }
}
