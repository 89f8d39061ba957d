/*
 * Stores, reads and deletes KYC document numbers for employees in
 * PRoll_EmployeeKYCDocumentDetails, using SQL text and the connection helpers from DatabaseGlobal.
 * Each method opens the connection and closes it in a finally block. Reads filter by EmployeeId
 * and return either mapped objects or the first raw result table. Deletion targets a single row by
 * its EmployeePFKYCDetailsId key, and none of the methods writes an audit entry.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
 
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
   public class EmployeeKYCDocumentDetailsManagement : DatabaseGlobal
    {

        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public EmployeeKYCDocumentDetailsManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        #region methods for EmployeeKYCDocumentDetails

        /// <summary>
        /// Inserts one document row. Single quotes in DocumentNumber are doubled, so AB'12 is sent
        /// as 'AB''12' and stored as AB'12. A null DocumentNumber leaves the null-conditional
        /// result null, which concatenates as nothing, so an empty string is stored.
        /// </summary>
        public void AddEmployeeKYCDocumentDetails(EmployeeKYCDocumentDetails objEmployeeKYCDocumentDetails)
        {
            try
            {
                OpenConnection();
                string strSQL = "INSERT INTO PRoll_EmployeeKYCDocumentDetails (EmployeeId, DocumentTypeId, DocumentNumber) " +
                    "Values (" + objEmployeeKYCDocumentDetails.EmployeeId.ToString() + ", " + objEmployeeKYCDocumentDetails.DocumentTypeId.ToString() + ", '" + objEmployeeKYCDocumentDetails.DocumentNumber?.Replace("'", "''") + "')";
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns every row for the employee, mapped by CommonFunction.ConvertDataTable. The query
        /// selects every column, so all of them are available to the mapping.
        /// </summary>
        public List<EmployeeKYCDocumentDetails> GetEmployeeKYCDocumentDetails(int EmployeeId)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeKYCDocumentDetails> objEmployeeKYCDocumentDetails = new List<EmployeeKYCDocumentDetails>();
            try
            {
                OpenConnection();
                string strSQL = "SELECT     * FROM       PRoll_EmployeeKYCDocumentDetails   WHERE     EmployeeId =" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

                objEmployeeKYCDocumentDetails = CommonFunction.ConvertDataTable<EmployeeKYCDocumentDetails>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objEmployeeKYCDocumentDetails;
        }

        /// <summary>
        /// Runs the same query as GetEmployeeKYCDocumentDetails but returns the first result table
        /// without mapping it to objects.
        /// </summary>
        public DataTable GetEmployeeKYCDocumentDetailsDataTable(int EmployeeId)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeKYCDocumentDetails> objEmployeeKYCDocumentDetails = new List<EmployeeKYCDocumentDetails>();
            try
            {
                OpenConnection();
                string strSQL = "SELECT     * FROM       PRoll_EmployeeKYCDocumentDetails   WHERE     EmployeeId =" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        /// <summary>
        /// Removes one row by its EmployeePFKYCDetailsId key. An id that matches no row leaves the
        /// table unchanged.
        /// </summary>
        public void DeleteEmployeeKYCDocumentDetails(int EmployeePFKYCDetailsId)
        {
            try
            {
                OpenConnection();
                string strSQL = "DELETE  FROM   PRoll_EmployeeKYCDocumentDetails   "+
                    "WHERE  EmployeePFKYCDetailsId =" + EmployeePFKYCDetailsId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }


        #endregion

    }
}
