/*
 * Reads and writes rows of the PRoll_FinancialInstitution table by building SQL text and handing
 * it to the payroll execute, scalar and fill helpers inherited from DatabaseGlobal. String values
 * from callers pass through SqlEscape before being placed inside single quotes, while numeric ids
 * are appended as plain numbers. Insert, update, delete and the dataset reads wrap their work in
 * OpenConnection with a CloseConnection in a finally block, whereas the single-value lookups call
 * the scalar helper directly. Lookups that read a NULL value return 0 or an empty string instead
 * of converting it.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class FinancialInstitutionManagement : DatabaseGlobal
    {
        #region "Global Declaration"
        private readonly TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        #endregion

        #region "Constructors"
        /// <summary>
        /// The tenant context goes both to the base class and to a field, and a new
        /// AuditLogManagement is built from the same tenant and session user, so all of them work
        /// against one tenant.
        /// </summary>
        public FinancialInstitutionManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        #endregion

        #region "DML operations"
        /// <summary>
        /// Inserts a new row; FinancialInstitutionId is left out of the column list, so the
        /// object's id value is never written here.
        /// </summary>
        public void AddFinancialInstitution(FinancialInstitution objFinancialInstitution)
        {
            try
            {
                OpenConnection();
                // A null property ends up as '' in the statement, because SqlEscape returns null
                // and C# string concatenation treats null as empty; a value such as O'Brien is
                // written as 'O''Brien'.
                string SQL = "INSERT INTO PRoll_FinancialInstitution (FinancialInstitutionName, FinancialInstitutionAddress, ContactNumber, eMail, Branch, PinCode, IFSCCode)" +
                                  "  Values ( '"
                                  + SqlEscape(objFinancialInstitution.FinancialInstitutionName) + "', '"
                                  + SqlEscape(objFinancialInstitution.FinancialInstitutionAddress) + "', '"
                                  + SqlEscape(objFinancialInstitution.ContactNumber) + "','"
                                  + SqlEscape(objFinancialInstitution.eMail) + "', '"
                                  + SqlEscape(objFinancialInstitution.Branch) + "', '"
                                  + SqlEscape(objFinancialInstitution.PinCode) + "', '"
                                  + SqlEscape(objFinancialInstitution.IFSCCode) + "' )";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the id of a row whose name equals the argument under the database's comparison,
        /// or 0 when the id read back is NULL. With no ORDER BY, which row supplies the id is not
        /// fixed by the query if several rows share the name.
        /// </summary>
        public int GetFinancialInstitutionIdByName(string FinancialInstitutionName)
        {
            string strSQL;
            strSQL = "Select FinancialInstitutionId from PRoll_FinancialInstitution where FinancialInstitutionName='" + SqlEscape(FinancialInstitutionName) + "'";
            object OB = SmartOfficePayroll_ExecuteScalar(strSQL);
            if (OB == System.DBNull.Value) { return 0; }

            return Convert.ToInt16(OB);
        }
        /// <summary>
        /// Same lookup keyed on IFSCCode instead of the name, with the same 0 result when the id
        /// read back is NULL.
        /// </summary>
        public int GetFinancialInstitutionIdByIFSCCode(string IFSCCode)
        {
            string strSQL;
            strSQL = "Select FinancialInstitutionId from PRoll_FinancialInstitution where IFSCCode='" + SqlEscape(IFSCCode) + "'";
            object OB = SmartOfficePayroll_ExecuteScalar(strSQL);
            if (OB == System.DBNull.Value) { return 0; }

            return Convert.ToInt16(OB);
        }

        /// <summary>
        /// The id arrives as a string and is compared as a quoted literal, so it is escaped like
        /// any other text; a NULL name gives an empty string.
        /// </summary>
        public string GetFinancialInstitutionNameById(string FinancialInstitutionId)
        {

            string strSQL;
            strSQL = "Select FinancialInstitutionName from PRoll_FinancialInstitution where FinancialInstitutionId='" + SqlEscape(FinancialInstitutionId) + "'";
            object OB = SmartOfficePayroll_ExecuteScalar(strSQL);
            if (OB == System.DBNull.Value) { return ""; }
            return Convert.ToString(OB);
        }

        /// <summary>
        /// Unlike the other lookups, this forwards CloudAccountName to the scalar helper; callers
        /// that omit it pass an empty string.
        /// </summary>
        public string GetFinancialInstitutionBranchById(string FinancialInstitutionId, string CloudAccountName= "")
        {

            string strSQL;
            strSQL = "Select Branch from PRoll_FinancialInstitution where FinancialInstitutionId='" + SqlEscape(FinancialInstitutionId) + "'";
            object OB = SmartOfficePayroll_ExecuteScalar(strSQL, CloudAccountName);
            if (OB == System.DBNull.Value) { return ""; }
            return Convert.ToString(OB);
        }

        /// <summary>
        /// Overwrites every editable column of the matched row, so properties left null on the
        /// object are stored as empty strings rather than keeping their old values.
        /// </summary>
        public void UpdateFinancialInstitution(FinancialInstitution objFinancialInstitution)
        {
            try
            {
                OpenConnection();
                // The WHERE id is appended as a bare number from the object itself, so an id that
                // matches no row leaves the table unchanged.
                string SQL = "UPDATE PRoll_FinancialInstitution SET "
                            + " FinancialInstitutionName = '" + SqlEscape(objFinancialInstitution.FinancialInstitutionName) + "',"
                            + " FinancialInstitutionAddress = '" + SqlEscape(objFinancialInstitution.FinancialInstitutionAddress) + "',"
                            + " ContactNumber = '" + SqlEscape(objFinancialInstitution.ContactNumber) + "',"
                            + " eMail = '" + SqlEscape(objFinancialInstitution.eMail) + "',"
                            + " Branch = '" + SqlEscape(objFinancialInstitution.Branch) + "',"
                            + " PinCode = '" + SqlEscape(objFinancialInstitution.PinCode) + "',"
                            + " IFSCCode ='" + SqlEscape(objFinancialInstitution.IFSCCode) + "'  "
                            + "  WHERE  FinancialInstitutionId = " + objFinancialInstitution.FinancialInstitutionId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);


            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Returns an object whose FinancialInstitutionId stays 0 when no row has the given id, so
        /// callers can test for 0 to detect a miss; otherwise only the first row is mapped.
        /// </summary>
        public FinancialInstitution GetFinancialInstitutionDetails(int FinancialInstitutionId)
        {
            DataSet ds = new DataSet();
            FinancialInstitution objFinancialInstitution = new FinancialInstitution { FinancialInstitutionId = 0};
            try
            {
                OpenConnection();

                string SQL = "SELECT * FROM   PRoll_FinancialInstitution WHERE FinancialInstitutionId = " + FinancialInstitutionId.ToString();
                SmartOfficePayroll_FillDataset(SQL, "", ds);
                // The connection is closed as soon as the fill finishes, since the mapping below
                // reads only the in-memory DataSet; the finally block closes it again, which also
                // covers a fill that throws.
                CloseConnection();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    objFinancialInstitution.FinancialInstitutionId = Convert.ToInt16(ds.Tables[0].Rows[0]["FinancialInstitutionId"]);
                    objFinancialInstitution.FinancialInstitutionName = Convert.ToString(ds.Tables[0].Rows[0]["FinancialInstitutionName"]);
                    objFinancialInstitution.FinancialInstitutionAddress = Convert.ToString(ds.Tables[0].Rows[0]["FinancialInstitutionAddress"]);
                    objFinancialInstitution.ContactNumber = Convert.ToString(ds.Tables[0].Rows[0]["ContactNumber"]);
                    objFinancialInstitution.eMail = Convert.ToString(ds.Tables[0].Rows[0]["eMail"]);
                    objFinancialInstitution.Branch = Convert.ToString(ds.Tables[0].Rows[0]["Branch"]);
                    objFinancialInstitution.PinCode = Convert.ToString(ds.Tables[0].Rows[0]["PinCode"]);
                    objFinancialInstitution.IFSCCode = Convert.ToString(ds.Tables[0].Rows[0]["IFSCCode"]);
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objFinancialInstitution;
        }

        /// <summary>
        /// Maps every row of the table through CommonFunction.ConvertDataTable, so an empty table
        /// gives an empty list.
        /// </summary>
        public List<FinancialInstitution> GetFinancialInstitutions()
        {
            DataSet ds = new DataSet();
            List<FinancialInstitution> lstFinancialInstitution = new List<FinancialInstitution>();
            try
            {
                OpenConnection();

                string SQL = "SELECT * FROM  PRoll_FinancialInstitution";
                SmartOfficePayroll_FillDataset(SQL, "", ds);

                lstFinancialInstitution = CommonFunction.ConvertDataTable<FinancialInstitution>(ds.Tables[0]);


            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstFinancialInstitution;
        }

        /// <summary>
        /// Runs the same query as GetFinancialInstitutions but returns the first DataTable as it
        /// was filled instead of mapped objects.
        /// </summary>
        public DataTable GetFinancialInstitutionsDataTable()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();

                string SQL = "SELECT * FROM  PRoll_FinancialInstitution";
                SmartOfficePayroll_FillDataset(SQL, "", ds);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Deletes by id; an id that matches no row removes nothing.
        /// </summary>
        public void DeleteFinancialInstitution(int FinancialInstitutionId)
        {
            try
            {
                OpenConnection();
                string SQL = "DELETE  FROM   PRoll_FinancialInstitution WHERE  FinancialInstitutionId = " + FinancialInstitutionId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// ab'c becomes ab''c; a null argument is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

}
