/*
 * Maintains the DocumentMaster catalogue of document names and descriptions, following the same
 * validate-then-write pattern with Hashtable-generated INSERT and UPDATE statements. The id in the
 * table picks insert or update and is removed before the statement is built. Delete is refused
 * while any EmployeeDocumentMaster row uses the document. Lookups return one entry by id, or an id
 * by exact name.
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
    public class DocumentMasterDAL : DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public DocumentMasterDAL(TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// The Hashtable must hold DocumentName, or ToString throws on the null it returns. A
        /// missing DocumentMasterId converts to 0 and leads to an insert. FilterExpression is used
        /// only for the update.
        /// </summary>
        public string AddorEditDocumentMaster(Hashtable objHashtable, string FilterExpression)
        {
            string Result = validateDocumentMaster(objHashtable);
            string strSave = "";

            if (Result == "")
            {
                if (Convert.ToInt32(objHashtable["DocumentMasterId"]) > 0)
                {
                    objHashtable.Remove("DocumentMasterId");
                    strSave = generateUpdateCommand("DocumentMaster", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSave);
                   
                    objLoggingManagement.InserLog(" DocumentMaster  updated  - " + objHashtable["DocumentName"].ToString().Trim(), "0", "0");
                    return "DocumentMaster Saved Successfully.";

                }
                else
                {

                    objHashtable.Remove("DocumentMasterId");
                    strSave = generateInsertCommand("DocumentMaster", objHashtable);
                    eTime_ExecuteNonQuery(strSave);
                    
                    objLoggingManagement.InserLog(" DocumentMaster  Added  - " + objHashtable["DocumentName"].ToString().Trim(), "0", "0");
                    return "DocumentMaster Saved Successfully.";
                }
            }
            return Result;
        }

        /// <summary>
        /// Checks only that the trimmed name is non-empty and not already used. The count excludes
        /// the entry's own id, so saving an unchanged name on edit passes.
        /// </summary>
        public string validateDocumentMaster(Hashtable objHashtable)
        {
            if (objHashtable["DocumentName"].ToString().Trim() == "")
            {
                return "Please enter the Document name.";
            }
            string HQLString = "SELECT Count(*) from DocumentMaster where DocumentName='" + objHashtable["DocumentName"].ToString().Replace("'", "''") + "' and DocumentMasterId<>" + Convert.ToInt32(objHashtable["DocumentMasterId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(HQLString)) > 0)
            {
                return "DocumentMaster Name is already exists";
            }

            
            return "";
        }
        public string DeleteDocumentMaster(Int32 DocumentMasterId)
        {
            // Blocks the delete while even one employee document references this entry.
            string Qry = "SELECT COUNT(*) FROM EmployeeDocumentMaster WHERE DocumentMasterId=" + DocumentMasterId.ToString();
            if (eTime_ExecuteScalarInt(Qry) > 0)
            {
                return "DocumentMaster Cannot be deleted, Since it has been assigned to Employees";
            }
            string strSave = "DELETE FROM DocumentMaster WHERE DocumentMasterId=" + DocumentMasterId.ToString();
            
            eTime_ExecuteNonQuery(strSave);
        
            objLoggingManagement.InserLog(" DocumentMaster  Deleted  - " + DocumentMasterId.ToString(), "0", "0");
            
            return "DocumentMaster Deleted Successfully.";
        }
        public DocumentMaster GetDocumentMasterDetails(int DocumentMasterId)
        {
            // When no row matches, an empty DocumentMaster with id 0 is returned rather than null.
            DocumentMaster DocumentMaster = new DocumentMaster();
            string HQLString = "SELECT * FROM DocumentMaster WHERE DocumentMasterId=" + DocumentMasterId.ToString();
            DataTable myDataTable = eTime_ReturnDataTable(HQLString);
            if (myDataTable.Rows.Count > 0)
            {
                DocumentMaster.DocumentMasterId = Convert.ToInt32(myDataTable.Rows[0]["DocumentMasterId"]);
                DocumentMaster.DocumentName = myDataTable.Rows[0]["DocumentName"].ToString();
                DocumentMaster.Description = myDataTable.Rows[0]["Description"].ToString();
            }
            myDataTable.Dispose();
            return DocumentMaster;
        }
        /// <summary>
        /// Returns the id as text. The name is matched exactly, with single quotes doubled; a null
        /// name produces an empty literal.
        /// </summary>
        public string GetDocumentMasterIdByDocumentName(string DocumentName)
        {
            string HQLString = "SELECT DocumentMasterId FROM DocumentMaster WHERE DocumentName='"+(DocumentName == null ? null : DocumentName.Replace("'", "''"))+"'";
            return eTime_ExecuteScalarInt(HQLString).ToString();
        }
    }
}
