/*
 * Manages rows of the ResignationReason table: it saves a reason from a Hashtable of column
 * values, deletes one by id, and reads one back by id or by its text. AddorEditResignationReason
 * first calls validateResignationReason. An empty string from validation means the save can go
 * ahead; any other string is handed back to the caller unchanged as the message. Saves and deletes
 * write a log line through the LoggingDAL built in the constructor, after their SQL command has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
  public  class ResignationReasonDAL : eTimeMate .DatabaseGlobal
    {
      private readonly TenantDbContext _tenantDbContext;
      private readonly SystemUser objSessionSystemUser;
      private LoggingDAL objLoggingManagement;
        public ResignationReasonDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            // The logger is given the same tenant context and user as this object, so log entries
            // use the same database context.
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        public string AddorEditResignationReason(Hashtable objHashtable, string FilterExpression)
        {
            string strSQLCommand = validateResignationReason(objHashtable);
            string strSQL = string.Empty;
            if (strSQLCommand == "")
            {
                
                // An id above zero means an existing row, so it is updated. Zero, a negative id or
                // a missing key leads to an insert, because Convert.ToInt32 of a null Hashtable
                // value gives 0.
                if (Convert.ToInt32(objHashtable["ResignationReasonId"]) > 0)
                {
                    // The id key is removed so it is not written as a column. The row to change is
                    // chosen by FilterExpression instead.
                    objHashtable.Remove("ResignationReasonId");
                    strSQL = generateUpdateCommand("ResignationReason", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL, "");
                    // Reason is still in the Hashtable here, because only the id key was removed.
                    objLoggingManagement.InserLog(" ResignationReason  updated  - " + objHashtable["Reason"].ToString().Trim(), "0", "0", "");
                    return "Resignation Reason Saved Successfully.";
                }
                else
                {
                    // The id key is removed so no id value is supplied in the insert.
                    objHashtable.Remove("ResignationReasonId");
                    strSQL = generateInsertCommand("ResignationReason", objHashtable);
                    eTime_ExecuteNonQuery(strSQL, "");
                    objLoggingManagement.InserLog(" ResignationReason  Added  - " + objHashtable["Reason"].ToString().Trim(), "0", "0", "");
                    return "Resignation Reason Saved Successfully.";
                }
                
            }
            else
            {
                return strSQLCommand;
            }
        }
        public string validateResignationReason(Hashtable objHashtable)
        {
            // The Reason key must be present, or ToString on null throws. The value is trimmed
            // only for this blank test.
            if (objHashtable["Reason"].ToString().Trim() == "")
                return "Please enter the Reason";

            // The duplicate check skips the row being edited. For example, editing id 5 with
            // Reason 'Moved' counts only other rows named 'Moved'. A new reason has id 0, so it is
            // compared with every row. Single quotes are doubled so they stay inside the SQL
            // literal.
            string strSql = "SELECT Count(*) from ResignationReason where Reason='" + objHashtable["Reason"].ToString().Replace("'", "''") + "' and ResignationReasonId<>" + Convert.ToInt32(objHashtable["ResignationReasonId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strSql, "")) > 0)
            {
                return "Reason is already exists";
            }
            else
                return "";

        }
        public string DeleteResignationReason(int ResignationReasonId)
        {
            string strSQL = "";
            strSQL = "Select Count(*) from Employees Where ResignationReasonId=" + ResignationReasonId.ToString();
            // If any Employees row still references this id, nothing is deleted and the refusal
            // message is returned.
            if (eTime_ExecuteScalarInt(strSQL, "") > 0)
            {
                return "ResignationReason Cannot be deleted, Since it has been assigned to Employees";
            }
            strSQL = "Delete from ResignationReason Where ResignationReasonId=" + ResignationReasonId.ToString();
            eTime_ExecuteNonQuery(strSQL, "");
            objLoggingManagement.InserLog(" ResignationReason  Deleted  - " + ResignationReasonId.ToString(), "0", "0", "");
            return "Resignation Reason Deleted Successfully.";
        }
        public ResignationReason GetResignationReasonDetails(int ResignationReasonId)
        {
            ResignationReason objResignationReason = new ResignationReason();
            string strSQL = "select * from ResignationReason where ResignationReasonId=" + ResignationReasonId.ToString();
            DataTable dtPay = eTime_ReturnDataTable(strSQL, "");
            // When no row matches, the caller gets a new ResignationReason with default property
            // values.
            if (dtPay.Rows.Count > 0)
            {

                objResignationReason.ResignationReasonId = Convert.ToInt32(dtPay.Rows[0]["ResignationReasonId"]);
                objResignationReason.Reason =dtPay.Rows[0]["Reason"].ToString();
                objResignationReason.Description = dtPay.Rows[0]["Description"].ToString();
            }
            dtPay.Dispose();
            return objResignationReason;
        }
        public Int32 GetResignationReasonIdByName(string Reason)
        {
            ResignationReason objResignationReason = new ResignationReason();
            // A null name is treated as an empty string before the quotes are doubled.
            string strSQL = "select ResignationReasonId from ResignationReason where Reason='" + (Reason ?? "").Replace("'", "''") + "'";
            return eTime_ExecuteScalarInt(strSQL, "");
        }
    }
}
