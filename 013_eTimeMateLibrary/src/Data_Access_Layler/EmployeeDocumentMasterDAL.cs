/*
 * Saves, checks, deletes and reads employee document records by building SQL text and running it
 * through the base-class helpers, and writes a log entry after each insert, update or delete.
 * Saving runs the validation first and writes nothing if it returns a message. Validation requires
 * a document number and rejects one the same employee already holds on another record. Reading
 * joins the document row with its employee row, so the returned object also carries the employee's
 * name and code. A separate query returns the employee ids for a designation as one comma-joined
 * string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class EmployeeDocumentMasterDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built in the constructor from the same tenant and user as the base class; each write
        /// method logs through it after its command runs.
        /// </summary>
        LoggingDAL objLoggingManagement;
        public EmployeeDocumentMasterDAL(TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Returns the validation message unchanged on failure, otherwise the same success text for
        /// both insert and update. FilterExpression is only used to build the update.
        /// </summary>
        public string AddorEditEmployeeDocumentMaster(Hashtable objHashtable, string FilterExpression)
        {
            string Result = validateEmployeeDocumentMaster(objHashtable);
            string strSave = "";

            if (Result == "")
            {
                // Convert.ToInt32 turns a missing id into 0, so an id of 7 updates while 0 or no
                // id inserts.
                if (Convert.ToInt32(objHashtable["EmployeeDocumentMasterId"]) > 0)
                {
                    // The id is removed so it is not written as a column value, which leaves
                    // FilterExpression alone to pick the row to update.
                    objHashtable.Remove("EmployeeDocumentMasterId");
                    strSave = generateUpdateCommand("EmployeeDocumentMaster", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSave);

                    // DocumentNumber is still in the table after the id is removed, so the log
                    // names the saved number.
                    objLoggingManagement.InserLog(" EmployeeDocumentMaster  updated  - " + objHashtable["DocumentNumber"].ToString().Trim(), "0", "0");
                    return "EmployeeDocumentMaster Saved Successfully.";

                }
                else
                {

                    objHashtable.Remove("EmployeeDocumentMasterId");
                    strSave = generateInsertCommand("EmployeeDocumentMaster", objHashtable);
                    eTime_ExecuteNonQuery(strSave);

                    objLoggingManagement.InserLog(" EmployeeDocumentMaster  Added  - " + objHashtable["DocumentNumber"].ToString().Trim(), "0", "0");
                    return "EmployeeDocumentMaster Saved Successfully.";
                }
            }
            return Result;
        }
        /// <summary>
        /// STRING_AGG without WITHIN GROUP gives no fixed order, so employees 3, 8 and 12 may come
        /// back as "3,8,12" or in another order.
        /// </summary>
        public string GetCommaSepratedEmployeeId(int DesignationId)
        {
            string strSave = "SELECT STRING_AGG(EmployeeId, ',') AS EmployeeIds FROM Employees WHERE Designation = " + DesignationId.ToString() + "";
            return eTime_ExecuteScalarStr(strSave);
        }
        /// <summary>
        /// An empty string means valid. The caller treats any other value as the message to show.
        /// </summary>
        public string validateEmployeeDocumentMaster(Hashtable objHashtable)
        {
            // The DocumentNumber key must be present, because its value is converted to text
            // before it is trimmed.
            if (objHashtable["DocumentNumber"].ToString().Trim() == "")
            {
                return "Please enter the Document Number.";
            }
            // Quotes are doubled so a number such as O'Neil matches literally. Excluding the
            // current id lets record 7 keep its own number "A1". A new record has id 0, so an
            // existing "A1" for that employee counts as 1 and is rejected.
            string HQLString = "SELECT Count(*) from EmployeeDocumentMaster where DocumentNumber='" + objHashtable["DocumentNumber"].ToString().Replace("'", "''") + "' and EmployeeId="+ Convert.ToInt32(objHashtable["EmployeeId"]).ToString()  +" and EmployeeDocumentMasterId<>" + Convert.ToInt32(objHashtable["EmployeeDocumentMasterId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(HQLString)) > 0)
            {
                return "DocumentNumber is already exists";
            }

            return "";
        }
        /// <summary>
        /// Deletes by id without checking that the row exists, then logs the id and returns the
        /// success text.
        /// </summary>
        public string DeleteEmployeeDocumentMaster(Int32 EmployeeDocumentMasterId)
        {
            string strSave = "DELETE FROM EmployeeDocumentMaster WHERE EmployeeDocumentMasterId=" + EmployeeDocumentMasterId.ToString();
            eTime_ExecuteNonQuery(strSave);

            objLoggingManagement.InserLog(" EmployeeDocumentMaster  Deleted  - " + EmployeeDocumentMasterId.ToString(), "0", "0");

            return "EmployeeDocumentMaster Deleted Successfully.";
        }
        /// <summary>
        /// When no row matches, an object with default field values is returned instead of null.
        /// </summary>
        public EmployeeDocumentMaster GetEmployeeDocumentMasterDetails(int EmployeeDocumentMasterId)
        {
            EmployeeDocumentMaster DocumentMaster = new EmployeeDocumentMaster();
            // The inner join means a document whose employee row is missing also yields no row.
            string HQLString = "SELECT Employees.EmployeeName, Employees.EmployeeCode, EmployeeDocumentMaster.* FROM EmployeeDocumentMaster INNER JOIN Employees ON EmployeeDocumentMaster.EmployeeId = Employees.EmployeeId WHERE EmployeeDocumentMasterId=" + EmployeeDocumentMasterId.ToString();
            DataTable myDataTable = eTime_ReturnDataTable(HQLString);
            if (myDataTable.Rows.Count > 0)
            {
                DocumentMaster.EmployeeDocumentMasterId = Convert.ToInt32(myDataTable.Rows[0]["EmployeeDocumentMasterId"]);
                DocumentMaster.EmployeeId = Convert.ToInt32(myDataTable.Rows[0]["EmployeeId"]);
                DocumentMaster.DocumentMasterId = Convert.ToInt32(myDataTable.Rows[0]["DocumentMasterId"]);
                DocumentMaster.DocumentNumber = myDataTable.Rows[0]["DocumentNumber"].ToString();
                DocumentMaster.DocumentIssueCity = myDataTable.Rows[0]["DocumentIssueCity"].ToString();
                DocumentMaster.DocumentIssuerCompany = myDataTable.Rows[0]["DocumentIssuerCompany"].ToString();
                // The issue, start and expiry dates are converted without a DBNull check, so a NULL
                // in any of them throws here. NULL last-sent dates become DateTime.MinValue.
                DocumentMaster.DocumentIssueDate = Convert.ToDateTime(myDataTable.Rows[0]["DocumentIssueDate"]);
                DocumentMaster.DocumentStartDate = Convert.ToDateTime(myDataTable.Rows[0]["DocumentStartDate"]);
                DocumentMaster.DocumentExpiredOnDate = Convert.ToDateTime(myDataTable.Rows[0]["DocumentExpiredOnDate"]);
                // A NULL value becomes the text "0". NULL flags become 0 or false, so an unset
                // alert reads as off.
                DocumentMaster.DocumentValue = myDataTable.Rows[0]["DocumentValue"] == DBNull.Value ? "0" : Convert.ToString(myDataTable.Rows[0]["DocumentValue"]);
                DocumentMaster.IsEmailAlert = myDataTable.Rows[0]["IsEmailAlert"] == DBNull.Value ? 0 : Convert.ToInt32(myDataTable.Rows[0]["IsEmailAlert"]);
                DocumentMaster.IsForInsurance = myDataTable.Rows[0]["IsForInsurance"] == DBNull.Value ? false : Convert.ToBoolean(myDataTable.Rows[0]["IsForInsurance"]);
                DocumentMaster.EmailAlertSentBeforeDays = myDataTable.Rows[0]["EmailAlertSentBeforeDays"] == DBNull.Value ? 0 : Convert.ToInt32(myDataTable.Rows[0]["EmailAlertSentBeforeDays"]);
                DocumentMaster.LastEmailAlertSentOn = myDataTable.Rows[0]["LastEmailAlertSentOn"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(myDataTable.Rows[0]["LastEmailAlertSentOn"]);
                DocumentMaster.Description = myDataTable.Rows[0]["Description"].ToString();
                DocumentMaster.EmailNotificationMailIds = myDataTable.Rows[0]["EmailNotificationMailIds"].ToString();
                DocumentMaster.LastEmailNotificationSentOn = myDataTable.Rows[0]["LastEmailNotificationSentOn"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(myDataTable.Rows[0]["LastEmailNotificationSentOn"]);

                // These two fields come from the joined Employees row, not from the document
                // table.
                DocumentMaster.EmployeeCode = myDataTable.Rows[0]["EmployeeCode"].ToString();
                DocumentMaster.EmployeeName = myDataTable.Rows[0]["EmployeeName"].ToString();                
            }
            // The table is disposed only after all fields have been copied into the returned
            // object.
            myDataTable.Dispose();
            return DocumentMaster;
        }
    }
}
