/*
 * Reads and writes the Designations and ApprovalWorkFlow tables for one tenant by building SQL
 * text and running it through the eTime_ helpers inherited from DatabaseGlobal. The two save
 * methods take a column-to-value Hashtable and validate it first. A positive ID entry picks update
 * and anything else picks insert; the ID entry is then dropped and the generated command is run.
 * Designation saves and deletes, and workflow saves, then write an audit line through the
 * LoggingDAL built in the constructor. Lookup methods map between a designation's id and code or
 * fill a model object from one row.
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
    /// <summary>
    /// DatabaseGlobal is given the tenant context and supplies the query helpers and the
    /// insert/update command generators used throughout.
    /// </summary>
    public class DesignationDAL : DatabaseGlobal
    {
        /// <summary>
        /// Audit writer for designation saves and deletes and for workflow saves; every call here
        /// passes "0","0" as the last two arguments.
        /// </summary>
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Both arguments default to null. The same tenant goes to the base class and to the
        /// logger, so audit lines are written against the tenant being edited.
        /// </summary>
        public DesignationDAL(TenantDbContext tenant = null,SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement=new LoggingDAL(tenant, objSessionSystemUser);
        }

        /// <summary>
        /// Returns the validation message unchanged when it is non-empty, otherwise a success text.
        /// Convert.ToInt32 of a missing key is 0, so a Hashtable without DesignationId takes the
        /// insert path.
        /// </summary>
        public string AddorEditDesignation(Hashtable objHashtable, string FilterExpression)
        {
            string strMessage = validateDesignation(objHashtable);
            string strSQLString="";
            if (strMessage == "")
            {
                if (Convert.ToInt32(objHashtable["DesignationId"]) > 0)
                {
                    // The ID entry is removed before the command is generated, so the update is
                    // built without it and the target row is chosen only by FilterExpression. The
                    // removal also changes the caller's Hashtable.
                    objHashtable.Remove("DesignationId");
                    strSQLString=generateUpdateCommand("Designations",objHashtable,FilterExpression);
                    eTime_ExecuteNonQuery(strSQLString);
                    // The log line is built after the statement has run, so DesignationsName must
                    // still be present; a missing name throws here after the row is already saved.
                    objLoggingManagement.InserLog(" Designation Updated -"+objHashtable["DesignationsName"].ToString(),"0","0");
                    return "Designation Updated Successfully.";
                }
                else
                {
                    // Removed on the insert path too, so the generated INSERT carries no id value.
                    objHashtable.Remove("DesignationId");
                    strSQLString = generateInsertCommand("Designations", objHashtable);
                    eTime_ExecuteNonQuery(strSQLString);
                    objLoggingManagement.InserLog(" Designation Inserted -" + objHashtable["DesignationsName"].ToString(), "0", "0");
                    return "Designation Saved Successfully.";
                }
            }
            else
                return strMessage;
        }
        
        /// <summary>
        /// Follows the AddorEditDesignation flow keyed on ApprovalWorkFlowID. Both branches return
        /// the same "Saved" text, so callers cannot tell an update from an insert by the message.
        /// </summary>
        public string AddorEditApprovalWorkFlow(Hashtable objHashtable, string FilterExpression)
        {
            string strMessage = validateApprovalWorkFlow(objHashtable);
            string strSQLString = "";
            if (strMessage == "")
            {
                if (Convert.ToInt32(objHashtable["ApprovalWorkFlowID"]) > 0)
                {
                    objHashtable.Remove("ApprovalWorkFlowID");
                    strSQLString = generateUpdateCommand("ApprovalWorkFlow", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQLString);
                    objLoggingManagement.InserLog("ApprovalWorkFlow Updated for -" + objHashtable["WorkFlowName"].ToString(), "0", "0");
                    return "ApprovalWorkFlow Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("ApprovalWorkFlowID");
                    strSQLString = generateInsertCommand("ApprovalWorkFlow", objHashtable);
                    eTime_ExecuteNonQuery(strSQLString);
                    objLoggingManagement.InserLog("ApprovalWorkFlow Added  -" + objHashtable["WorkFlowName"].ToString(), "0", "0");
                    return "ApprovalWorkFlow Saved Successfully.";
                }
            }
            else
                return strMessage;
        }

        /// <summary>
        /// Checks run in order and the first failure is returned: blank name, then blank code, then
        /// a code already used by another row. Whitespace-only text counts as blank, and a missing
        /// key makes ToString throw.
        /// </summary>
        public string validateDesignation(Hashtable objHashtable)
        {
            if (objHashtable["DesignationsName"].ToString().Trim() == "")
            {
                return "Please enter the Designation Name.";
            }
            else if (objHashtable["DesignationCode"].ToString().Trim() == "")
            {
                return "Please enter the Designation Code.";
            }

            // Example: code O'K with DesignationId 7 gives DesignationCode='O''K' and
            // DesignationId<>7, so the row being edited is not counted against itself. On insert
            // the id is 0, and every row with a nonzero id is compared.
            string strSQLString = "SELECT Count(*) from Designations where DesignationCode='" + objHashtable["DesignationCode"].ToString().Replace("'", "''")+"' and DesignationId<>"+ Convert.ToInt32(objHashtable["DesignationId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strSQLString)) > 0)
            {
                return "Designation Code is already exists";
            }
            return "";
        }

        /// <summary>
        /// Returns the first missing-field message, or an empty string when both WorkFlowName and
        /// WorkFlowType hold non-blank text.
        /// </summary>
        public string validateApprovalWorkFlow(Hashtable objHashtable)
        {
            if (objHashtable["WorkFlowName"].ToString().Trim() == "")
            {
                return "Please enter the WorkFlowName.";
            }
            else if (objHashtable["WorkFlowType"].ToString().Trim() == "")
            {
                return "Please enter the WorkFlowType.";
            }



            return "";
        }

        /// <summary>
        /// Deletes by id and returns the success text whatever the number of matched rows; no audit
        /// line is written.
        /// </summary>
        public string DeleteApprovalWorkFlow(int ApprovalWorkFlowID)
        {
            string strSQLString = "Delete from ApprovalWorkFlow where ApprovalWorkFlowID=" + ApprovalWorkFlowID.ToString();
            eTime_ExecuteNonQuery(strSQLString);
            return "ApprovalWorkFlow Deleted Successfully.";
        }

        /// <summary>
        /// The delete runs only when no active employee (RecordStatus=1) references the
        /// designation. Otherwise nothing is deleted and the failure text is returned.
        /// </summary>
        public string DeleteDesignation(int DesignationId)
        {
            string strMessage = string.Empty;
            // The Designation column is compared as a quoted literal; for example, id 4 gives
            // Designation='4'.
            string strSQLString = "SELECT Count(*) from Employees where Designation='" + DesignationId.ToString() + "' and RecordStatus=1";

            if (eTime_ExecuteScalarInt(strSQLString) == 0)
            {
                strSQLString = "Delete from Designations where DesignationId=" + DesignationId.ToString();
                eTime_ExecuteNonQuery(strSQLString);
                objLoggingManagement.InserLog(" Designation Deleted", "0", "0");
                strMessage = "Designations Deleted Successfully.";
            }

            else
            { strMessage = "Deleted Failed.";  }
            return strMessage;
        }

        /// <summary>
        /// When no row matches, a new Designation with default values comes back instead of null.
        /// Null notice-period columns map to 0.
        /// </summary>
        public Designation GetstrSQLDesignationDetails(int DesignationId)
        {
            Designation objDesignation = new Designation();
            string strSQLString = "select * from Designations where DesignationId=" + DesignationId.ToString(); ;
            DataTable objDT = eTime_ReturnDataTable(strSQLString);

            if (objDT.Rows.Count > 0)
            {
                objDesignation.DesignationId = Convert.ToInt32(objDT.Rows[0]["DesignationId"].ToString());
                objDesignation.DesignationCode = objDT.Rows[0]["DesignationCode"].ToString();
                objDesignation.DesignationsName = objDT.Rows[0]["DesignationsName"].ToString();
                objDesignation.NormalNoticePeriodRequired = (objDT.Rows[0]["NormalNoticePeriodRequired"] == DBNull.Value) ? 0 : Convert.ToInt32(objDT.Rows[0]["NormalNoticePeriodRequired"]);
                objDesignation.ProbationNoticePeriodRequired = (objDT.Rows[0]["ProbationNoticePeriodRequired"] == DBNull.Value)   ? 0 : Convert.ToInt32(objDT.Rows[0]["ProbationNoticePeriodRequired"]);
            }

            objDT.Dispose();

            return objDesignation;

        }

        /// <summary>
        /// The four role flags go through Convert.ToBoolean without a DBNull check, so those
        /// columns must hold values. IsLevelBasedWorkFlow, CategoryId and IsFullTrustFlow fall back
        /// to false or 0 when null. CategoryId passes through Convert.ToInt16, so a value outside
        /// the short range throws OverflowException.
        /// </summary>
        public ApprovalWorkFlow GetApprovalWorkFlowDetails(int ApprovalWorkFlowID)
        {
            ApprovalWorkFlow objApprovalWorkFlow = new ApprovalWorkFlow();
            string strSQLString = "select * from ApprovalWorkFlow where ApprovalWorkFlowID=" + ApprovalWorkFlowID.ToString(); ;
            DataTable objDT = eTime_ReturnDataTable(strSQLString);

            if (objDT.Rows.Count > 0)
            {
                objApprovalWorkFlow.WorkFlowName = objDT.Rows[0]["WorkFlowName"].ToString();
                objApprovalWorkFlow.WorkFlowDescription = objDT.Rows[0]["WorkFlowDescription"].ToString();
                objApprovalWorkFlow.WorkFlowType = objDT.Rows[0]["WorkFlowType"].ToString();
                objApprovalWorkFlow.IsPrimaryManager= Convert.ToBoolean(objDT.Rows[0]["IsPrimaryManager"]);
                objApprovalWorkFlow.IsSecondaryManager = Convert.ToBoolean(objDT.Rows[0]["IsSecondaryManager"]);
                objApprovalWorkFlow.IsCompanyHead = Convert.ToBoolean(objDT.Rows[0]["IsCompanyHead"]);
                objApprovalWorkFlow.IsDepartmentHead = Convert.ToBoolean(objDT.Rows[0]["IsDepartmentHead"]);
                objApprovalWorkFlow.IsLevelBasedWorkFlow = (objDT.Rows[0]["IsLevelBasedWorkFlow"] == DBNull.Value) ? false : Convert.ToBoolean(objDT.Rows[0]["IsLevelBasedWorkFlow"]);
                objApprovalWorkFlow.CategoryId = (objDT.Rows[0]["CategoryId"] == DBNull.Value) ? 0 : Convert.ToInt16(objDT.Rows[0]["CategoryId"]); ;
                objApprovalWorkFlow.IsFullTrustFlow = (objDT.Rows[0]["IsFullTrustFlow"] == DBNull.Value) ? false : Convert.ToBoolean(objDT.Rows[0]["IsFullTrustFlow"]); ;

            }

            objDT.Dispose();

            return objApprovalWorkFlow;

        }

        /// <summary>
        /// Takes an id as text and returns that row's DesignationCode. Blank input returns an empty
        /// string without querying, and non-numeric text throws FormatException from
        /// Convert.ToInt32.
        /// </summary>
        public string GetDesignationByName(string DesignationId)
        {
            if (!string.IsNullOrWhiteSpace(DesignationId))
            {
                string strSQLString = "SELECT DesignationCode from Designations where DesignationId=" + Convert.ToInt32(DesignationId).ToString();
                return eTime_ExecuteScalarStr(strSQLString);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// A null code is treated as empty and single quotes are doubled before the lookup; for
        /// example, O'K becomes 'O''K'.
        /// </summary>
        public int GetDesignationIdByDesignationCode(string DesignationCode)
        {
            string strSQLString = "SELECT DesignationId from Designations where DesignationCode='" + (DesignationCode ?? "").Replace("'", "''") + "'";
            return eTime_ExecuteScalarInt(strSQLString);
        }

        /// <summary>
        /// Returns every Designations row, unfiltered, in a newly created DataTable.
        /// </summary>
        public DataTable GetDesignations()
        {
            DataTable objdt = new DataTable();
            string strSQLString = "SELECT * from Designations";
            eTime_FillDataTable(strSQLString, "", objdt, "");
            return objdt;
        }
    }
}
