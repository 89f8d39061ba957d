/*
 * Stores and reads MasterDocument records, each holding a name, remarks, a document type and an
 * uploaded file name. AddorEditMasterDocument takes a MasterDocument object instead of a Hashtable
 * and writes its own UPDATE or INSERT text instead of using the inherited command builders. No
 * audit log entry is written for any of its operations.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class MasterDocumentDAL : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public MasterDocumentDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// All four text fields are required and checked in order, and the first blank one returns
        /// its message; values of only whitespace count as blank.
        /// </summary>
        public string AddorEditMasterDocument(MasterDocument objMasterDocument)
        {
            if (string.IsNullOrWhiteSpace(objMasterDocument.MasterDocumentName))
            {
                return "please enter MasterDocumentName";
            }
            if (string.IsNullOrWhiteSpace(objMasterDocument.DocumentType))
            {
                return "please enter DocumentType";
            }
            if (string.IsNullOrWhiteSpace(objMasterDocument.Remarks))
            {
                return "please enter Remarks";
            }
            if (string.IsNullOrWhiteSpace(objMasterDocument.UploadFileName))
            {
                return "pleaseupload file";
            }
            // Single quotes are doubled so each value stays inside its SQL literal, e.g. O'Neil is
            // written as O''Neil.
            string strName = objMasterDocument.MasterDocumentName.Replace("'", "''");
            string strRemarks = objMasterDocument.Remarks.Replace("'", "''");
            string strDocumentType = objMasterDocument.DocumentType.Replace("'", "''");
            string strUploadFileName = objMasterDocument.UploadFileName.Replace("'", "''");
            // A positive MasterDocumentId updates that row; zero or less inserts a new one.
            if (objMasterDocument.MasterDocumentId > 0)
            {
                string strQuery = "Update MasterDocument set MasterDocumentName='"+ strName + "',Remarks='" + strRemarks + "',DocumentType='" + strDocumentType + "',UploadFileName='" + strUploadFileName + "' where MasterDocumentId=" + objMasterDocument.MasterDocumentId;
                eTime_ExecuteNonQuery(strQuery);                
            }
            else
            {
                string strQuery = "insert into MasterDocument(MasterDocumentName,Remarks,DocumentType,UploadFileName) values('" + strName + "','"+ strRemarks + "','"+ strDocumentType + "','"+ strUploadFileName + "')";
                eTime_ExecuteNonQuery(strQuery);
               
            }
            return "MasterDocument Saved Successfully.";
        }

        /// <summary>
        /// Runs the delete by id and returns the same success text whether or not a row matched.
        /// </summary>
        public string DeleteMasterDocument(int MasterDocumentId)
        {
            string strSql = "Delete from MasterDocument Where MasterDocumentId=" + MasterDocumentId;
            eTime_ExecuteNonQuery(strSql);
            
            return "MasterDocument Deleted Successfully.";
        }

        /// <summary>
        /// Returns a default MasterDocument when no row matches. Null text columns read back as
        /// empty strings, and MasterDocumentId must be non-null.
        /// </summary>
        public MasterDocument GetMasterDocumentDetails(int MasterDocumentId)
        {
            MasterDocument objMasterDocument = new MasterDocument();

            string strSql = "select * from MasterDocument where MasterDocumentId=" + MasterDocumentId;
            DataTable result = eTime_ReturnDataTable(strSql);
            if (result.Rows.Count > 0)
            {
                objMasterDocument.MasterDocumentId = Convert.ToInt32(result.Rows[0]["MasterDocumentId"]);
                objMasterDocument.MasterDocumentName = result.Rows[0]["MasterDocumentName"].ToString();
                objMasterDocument.Remarks = result.Rows[0]["Remarks"].ToString();
                objMasterDocument.DocumentType = result.Rows[0]["DocumentType"].ToString();
                objMasterDocument.UploadFileName = result.Rows[0]["UploadFileName"].ToString();
            }

            result.Dispose();
            return objMasterDocument;
        }
    }
}
