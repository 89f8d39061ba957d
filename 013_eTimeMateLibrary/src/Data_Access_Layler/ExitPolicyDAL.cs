/*
 * Stores exit policies, the links from each policy to exit questions, and the master list of exit
 * questions. A policy is saved from a Hashtable after a name-uniqueness check. Its question links
 * live in ExitPolicyExitQuestion, split by IsQuestionForManager: 0 for the employee set, 1 for the
 * manager set. GetExitPolicyDetails reads the policy row plus both sets. AddExitQuestion replaces
 * one set per call, so saving both sets takes two calls. Master questions are inserted, updated,
 * read and deleted by id with SQL built from the object's fields.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class ExitPolicyDAL : eTimeMate.DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private LoggingDAL objLoggingManagement;
        /// <summary>
        /// Neither argument has a default here. Both are handed to the LoggingDAL, which records
        /// policy saves and deletes and question deletes.
        /// </summary>
        public ExitPolicyDAL(TenantDbContext tenant,SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement=new LoggingDAL(tenant, objSessionSystemUser);
        }

        /// <summary>
        /// The only validation is the duplicate-name check. A positive ExitPolicyId updates the row
        /// chosen by FilterExpression, and anything else inserts.
        /// </summary>
        public string AddorEditExitPolicy(Hashtable objHashtable, string FilterExpression)
        {
            // Example: name " Std's " with ExitPolicyId 5 compares ExitPolicyName='Std''s' and
            // ExitPolicyId<>5. The name is trimmed for the check, and the policy's own row is
            // excluded.
            string strSQLString = "Select count(*) from ExitPolicy where ExitPolicyName='" + objHashtable["ExitPolicyName"].ToString().Trim().Replace("'", "''") + "' and ExitPolicyId<>" + Convert.ToInt32(objHashtable["ExitPolicyId"]).ToString() ;

            if (eTime_ExecuteScalarInt(strSQLString) > 0)
            {
                return "ExitPolicy already exists.";
            }
            if (Convert.ToInt32(objHashtable["ExitPolicyId"]) > 0)
            {
                // Removing the id keeps it out of the generated UPDATE and also alters the
                // caller's Hashtable.
                objHashtable.Remove("ExitPolicyId");
                strSQLString = generateUpdateCommand("ExitPolicy", objHashtable, FilterExpression);

                eTime_ExecuteNonQuery(strSQLString);
                objLoggingManagement.InserLog(" ExitPolicy  updated  - " + objHashtable["ExitPolicyName"].ToString().Trim(), "0", "0");
                return "ExitPolicy Saved Successfully.";
            }
            else
            {
                // Removed on insert as well, so the INSERT holds only the remaining columns.
                objHashtable.Remove("ExitPolicyId");
                strSQLString = generateInsertCommand("ExitPolicy", objHashtable);
                eTime_ExecuteNonQuery(strSQLString);
                objLoggingManagement.InserLog(" ExitPolicy  Added  - " + objHashtable["ExitPolicyName"].ToString().Trim(), "0", "0");
                return "ExitPolicy Saved Successfully.";
            }
        }
        /// <summary>
        /// A null name is looked up as an empty string, and quotes are doubled.
        /// </summary>
        public int GetExitPolicyIdByName(string ExitPolicyName)
        {
            string strSQLString = "Select ExitPolicyId from ExitPolicy Where ExitPolicyName='" + (ExitPolicyName ?? "").Replace("'", "''") + "'";
            return (eTime_ExecuteScalarInt(strSQLString));
        }
        /// <summary>
        /// Refuses with a message while any active employee (RecordStatus=1) uses the policy.
        /// Otherwise it deletes the policy row and logs the id.
        /// </summary>
        public string DeleteExitPolicy(int ExitPolicyId)
        {
            string strCheckSQLString = "Select Count(*) from Employees Where ExitPolicyId=" + ExitPolicyId.ToString()+" and RecordStatus=1";
            if (eTime_ExecuteScalarInt(strCheckSQLString) > 0)
            {
                return "ExitPolicy Cannot be deleted, Since it has been assigned to Employees";
            }

            string strSQLString = "Delete from ExitPolicy Where ExitPolicyId=" + ExitPolicyId.ToString();
            eTime_ExecuteNonQuery(strSQLString);
            objLoggingManagement.InserLog(" ExitPolicy  Deleted  - " + ExitPolicyId.ToString(), "0", "0");
            return "ExitPolicy Deleted Successfully.";
        }
        /// <summary>
        /// Both question lists are created before any query, so they are empty rather than null
        /// when the policy has no links or does not exist. The IsQuestionForManager,
        /// ProbationNoticePeriodDays and ExitPolicyName columns tolerate null; the other flag and
        /// day columns are read with Convert.ToInt32 and throw on DBNull.
        /// </summary>
        public ExitPolicy GetExitPolicyDetails(int ExitPolicyId)
        {
            ExitPolicy objExitPolicy = new ExitPolicy();
            objExitPolicy.ExitQuestionList = new List<string>();
            objExitPolicy.ExitQuestionList_Manager = new List<string>();
            DataTable objdt = new DataTable();
            string strSQLString = "select * from ExitPolicy where ExitPolicyId=" + ExitPolicyId.ToString();
            objdt = eTime_ReturnDataTable(strSQLString);

            if (objdt.Rows.Count > 0)
            {
                objExitPolicy.ExitPolicyId = Convert.ToInt32(objdt.Rows[0]["ExitPolicyId"]);
                objExitPolicy.NoticePeriodDays = Convert.ToInt32(objdt.Rows[0]["NoticePeriodDays"]);
                objExitPolicy.ProbationNoticePeriodDays = objdt.Rows[0]["ProbationNoticePeriodDays"] == DBNull.Value ? 0 : Convert.ToInt32(objdt.Rows[0]["ProbationNoticePeriodDays"]);
                objExitPolicy.IsEmployeeInitiateResignation = Convert.ToInt32(objdt.Rows[0]["IsEmployeeInitiateResignation"]);
                objExitPolicy.IsManagerInitiateResignation = Convert.ToInt32(objdt.Rows[0]["IsManagerInitiateResignation"]);
                objExitPolicy.IsEmpRequestChangeNoticeDays = Convert.ToInt32(objdt.Rows[0]["IsEmpRequestChangeNoticeDays"]);
                objExitPolicy.IsManagerRequestChangeNoticeDays = Convert.ToInt32(objdt.Rows[0]["IsManagerRequestChangeNoticeDays"]);
                objExitPolicy.IsHRManagerApprovalRequired = Convert.ToInt32(objdt.Rows[0]["IsHRManagerApprovalRequired"]);
                objExitPolicy.IsFinanceManagerApprovalRequired = Convert.ToInt32(objdt.Rows[0]["IsFinanceManagerApprovalRequired"]);
                objExitPolicy.IsOperationManagerApprovalRequired = Convert.ToInt32(objdt.Rows[0]["IsOperationManagerApprovalRequired"]);
                objExitPolicy.IsQuestionForManager = objdt.Rows[0]["IsQuestionForManager"] == DBNull.Value ? 0 : Convert.ToInt32(objdt.Rows[0]["IsQuestionForManager"]);
                objExitPolicy.ExitPolicyName =Convert.ToString(objdt.Rows[0]["ExitPolicyName"]);
            }

            // Employee-facing links are stored with IsQuestionForManager=0; rows where that column
            // is null do not match this filter.
            strSQLString = "select ExitQuestionId from ExitPolicyExitQuestion where ExitPolicyId=" + ExitPolicyId.ToString()+" and IsQuestionForManager=0";
           DataTable objdt_Employee= eTime_ReturnDataTable(strSQLString);
            foreach (DataRow row in objdt_Employee.Rows)
            {
                objExitPolicy.ExitQuestionList.Add(row["ExitQuestionId"].ToString());
            }

            // Manager-facing links use IsQuestionForManager=1.
            strSQLString = "select ExitQuestionId from ExitPolicyExitQuestion where ExitPolicyId=" + ExitPolicyId.ToString() + " and IsQuestionForManager=1";
            DataTable objdt_Manager= eTime_ReturnDataTable(strSQLString);
            foreach (DataRow row in objdt_Manager.Rows)
            {
                objExitPolicy.ExitQuestionList_Manager.Add(row["ExitQuestionId"].ToString());
            }

            objdt.Dispose();
            objdt_Employee.Dispose();
            objdt_Manager.Dispose();
            
            return objExitPolicy;
        }

        /// <summary>
        /// Replaces one audience's question set for a policy. Existing links for that policy and
        /// flag are deleted, then one row is inserted per list entry. An empty list leaves the set
        /// empty, and duplicate entries produce duplicate rows.
        /// </summary>
        public void AddExitQuestion(List<string> objExitQuestionList,int ExitPolicyId,int IsQuestionForManager)
        {
            // This runs across the whole table. Links saved with a null flag become employee
            // questions, so the "=0" filters in this class match them.
            string strSQLString = "Update ExitPolicyExitQuestion set IsQuestionForManager=0 where IsQuestionForManager is null";
            eTime_ExecuteNonQuery(strSQLString);

            strSQLString = "Delete from ExitPolicyExitQuestion where ExitPolicyId=" + ExitPolicyId.ToString()+" and IsQuestionForManager="+ IsQuestionForManager.ToString();
            eTime_ExecuteNonQuery(strSQLString);

            foreach (string val in objExitQuestionList)
            {
                // Each entry must be numeric text. Convert.ToInt32 throws FormatException on a bad
                // entry, after the delete and any earlier inserts have already run.
                strSQLString = "insert into ExitPolicyExitQuestion(ExitPolicyId,ExitQuestionId,IsQuestionForManager) values("+ExitPolicyId.ToString()+","+Convert.ToInt32(val).ToString()+","+ IsQuestionForManager.ToString()+")";
                eTime_ExecuteNonQuery(strSQLString);
            }
        }
        /// <summary>
        /// Deletes the master question row by id and logs the id. Link rows in
        /// ExitPolicyExitQuestion are left as they are.
        /// </summary>
        public string DeleteExitQuestion(int ExitQuestionId)
        {

            string strSQLString = "Delete from ExitQuestion Where ExitQuestionId=" + ExitQuestionId.ToString();
            eTime_ExecuteNonQuery(strSQLString);
            objLoggingManagement.InserLog(" ExitQuestion  Deleted  - " + ExitQuestionId.ToString(), "0", "0");
            return "ExitPolicy Deleted Successfully.";
        }
        /// <summary>
        /// Returns a default object when the id is not found. IsActive must be non-null, while a
        /// null DisplayOrderId becomes 0 and a null ExitAnswerLink becomes "".
        /// </summary>
        public ExitQuestionMaster GetExitQuestionDetails(int ExitQuestionId)
        {
            ExitQuestionMaster objExitQuestionMaster = new ExitQuestionMaster();
            DataTable objdt = new DataTable();
            string strSQLString = "select * from ExitQuestion where ExitQuestionId=" + ExitQuestionId.ToString();
            objdt = eTime_ReturnDataTable(strSQLString);

            if (objdt.Rows.Count > 0)
            {
                objExitQuestionMaster.ExitQuestionId = Convert.ToInt32(objdt.Rows[0]["ExitQuestionId"]);
                objExitQuestionMaster.ExitQuestion = Convert.ToString(objdt.Rows[0]["ExitQuestion"]);
                objExitQuestionMaster.IsActive =Convert.ToInt16( objdt.Rows[0]["IsActive"]);
                objExitQuestionMaster.DisplayOrderId = objdt.Rows[0]["DisplayOrderId"]!=DBNull.Value? Convert.ToInt16(objdt.Rows[0]["DisplayOrderId"]):0;
                objExitQuestionMaster.ExitAnswerLink = objdt.Rows[0]["ExitAnswerLink"] == DBNull.Value ? "" : Convert.ToString(objdt.Rows[0]["ExitAnswerLink"]);
            }


            objdt.Dispose();

            return objExitQuestionMaster;
        }
        /// <summary>
        /// Null question text or link is written as an empty string, and quotes are doubled.
        /// IsActive and DisplayOrderId are written as bare numbers.
        /// </summary>
        public void AddExitQuestionMaster(ExitQuestionMaster objExitQuestion)
        {

            string strSQLString = "insert into ExitQuestion(ExitQuestion,IsActive,DisplayOrderId,ExitAnswerLink) values('" + (objExitQuestion.ExitQuestion ?? "").Replace("'", "''")+"'," + objExitQuestion.IsActive.ToString() + ","+ objExitQuestion.DisplayOrderId.ToString()+",'"+ (objExitQuestion.ExitAnswerLink ?? "").Replace("'", "''") + "')";
            eTime_ExecuteNonQuery(strSQLString);
         
        }
        /// <summary>
        /// Overwrites all four editable fields of the row whose ExitQuestionId matches, with the
        /// same null and quote handling as the insert.
        /// </summary>
        public void UpdateExitQuestionMaster(ExitQuestionMaster objExitQuestion)
        {

            string strSQLString = "Update ExitQuestion set ExitQuestion='" + (objExitQuestion.ExitQuestion ?? "").Replace("'", "''") + "',IsActive="+ objExitQuestion.IsActive.ToString()+ ",DisplayOrderId="+ objExitQuestion.DisplayOrderId.ToString() + ",ExitAnswerLink='"+ (objExitQuestion.ExitAnswerLink ?? "").Replace("'", "''") + "' where ExitQuestionId=" + objExitQuestion.ExitQuestionId.ToString();
            eTime_ExecuteNonQuery(strSQLString);

        }
    }
}
