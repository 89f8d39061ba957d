/*
 * Reads and writes rows of PRoll_CompanyForms using SQL text built by string concatenation and run
 * through the inherited DatabaseGlobal helpers. Each public method opens the connection, issues
 * one statement and closes the connection in a finally block, so a failing query still releases
 * the connection while the exception goes on to the caller. Text fields have their single quotes
 * doubled and are then wrapped in quotes, while numeric ids are appended unquoted. Rows come back
 * either mapped onto CompanyForms objects or as a raw DataTable.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Inherits OpenConnection, CloseConnection and the SmartOfficePayroll_ query helpers from
    /// DatabaseGlobal, which is built with the same tenant context passed to the constructor.
    /// </summary>
    public class CompanyFormsManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant context and session user, and builds an AuditLogManagement from the
        /// same pair; base(tenant) points the inherited helpers at that tenant.
        /// </summary>
        public CompanyFormsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }


        public void AddCompanyForms(CompanyForms objCompanyForms)
        {
            try
            {
                OpenConnection();
                // Doubling each single quote keeps text such as it's a valid SQL literal (it''s).
                // A null property gives null through ?., and string concatenation treats null as
                // empty, so the column receives ''. INSERT ... SELECT over literals adds exactly
                // one row.
                String SQL = "INSERT INTO PRoll_CompanyForms (CompanyFormType , CompanyFormName, CompanyFormDescription, AttachedfilePath) SELECT '" + objCompanyForms.CompanyFormType?.Replace("'", "''")
                    + "', '" + objCompanyForms.CompanyFormName?.Replace("'", "''") + "','" + objCompanyForms.CompanyFormDescription?.Replace("'", "''") + "', '" + objCompanyForms.AttachedfilePath?.Replace("'", "''") + "' ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }

        }

        public void UpdateCompanyForms(CompanyForms objCompanyForms)
        {
            try
            {
                OpenConnection();
                // Overwrites all four text columns of the row whose CopmayFormId matches, using
                // the same quote doubling as the insert. An UPDATE that matches no row changes
                // nothing.
                String SQL = "UPDATE PRoll_CompanyForms SET CompanyFormType ='" + objCompanyForms.CompanyFormType?.Replace("'", "''")
    + "', CompanyFormName ='" + objCompanyForms.CompanyFormName?.Replace("'", "''") + "', CompanyFormDescription = '" + objCompanyForms.CompanyFormDescription?.Replace("'", "''") + "' , AttachedfilePath = '" + objCompanyForms.AttachedfilePath?.Replace("'", "''") + "'  " + " WHERE  CopmayFormId = " + objCompanyForms.CopmayFormId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }


        }

        public CompanyForms GetCompanyFormsDetails(int CompanyFormsId)
        {
            DataTable dt = new DataTable();
            // A CopmayFormId of 0 on the returned object means no row was found, because the
            // method returns an empty object rather than null.
            CompanyForms objCompanyForms = new CompanyForms();
            objCompanyForms.CopmayFormId = 0;
            try
            {
                OpenConnection();
                String SQL = "SELECT CopmayFormId, CompanyFormType, CompanyFormName, CompanyFormDescription ,AttachedfilePath FROM   PRoll_CompanyForms WHERE  (CopmayFormId = " + CompanyFormsId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                if (dt.Rows.Count > 0)
                {

                    // Convert.ToInt16 narrows the id, so a stored value outside -32768..32767
                    // throws OverflowException. Convert.ToString turns a DBNull column into an
                    // empty string.
                    objCompanyForms.CopmayFormId = Convert.ToInt16(dt.Rows[0]["CopmayFormId"]);
                    objCompanyForms.CompanyFormType = Convert.ToString(dt.Rows[0]["CompanyFormType"]);
                    objCompanyForms.CompanyFormName = Convert.ToString(dt.Rows[0]["CompanyFormName"]);
                    objCompanyForms.CompanyFormDescription = Convert.ToString(dt.Rows[0]["CompanyFormDescription"]);
                    objCompanyForms.AttachedfilePath = Convert.ToString(dt.Rows[0]["AttachedfilePath"]);
                }
            }
            finally
            {
                dt.Dispose();
                CloseConnection();

            }

            return objCompanyForms;
        }
    
        public List<CompanyForms> GetCompanyForms()
        {
            DataTable dt = new DataTable();
            List<CompanyForms> CompanyFormsList = new List<CompanyForms>();
            try
            {
                OpenConnection();
                String SQL = "SELECT CopmayFormId,CompanyFormType, CompanyFormName, CompanyFormDescription, AttachedfilePath FROM   PRoll_CompanyForms";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                // CommonFunction.ConvertDataTable turns the filled table into CompanyForms
                // objects, and it sees only the five columns selected above.
                CompanyFormsList = CommonFunction.ConvertDataTable<CompanyForms>(dt);
            }
            finally
            {
                CloseConnection();

            }

            return CompanyFormsList;
        }
        
        public DataTable GetCompanyFormsDataTable()
        {
            DataTable dt = new DataTable();
            List<CompanyForms> CompanyFormsList = new List<CompanyForms>();
            try
            {
                OpenConnection();
                // SELECT * returns every column, so the shape of the returned DataTable follows
                // the table schema instead of a fixed column list.
                String SQL = "SELECT * FROM  PRoll_CompanyForms";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
            }
            finally
            {
                CloseConnection();

            }

            return dt;
        }
         
        public void DeleteCompanyForms(int CopmayFormId)
        {
            try
            {
                OpenConnection();
                // Removes the row with this id; an id with no row deletes nothing.
                String SQL = "DELETE FROM  PRoll_CompanyForms WHERE CopmayFormId = " + CopmayFormId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();

            }
        }


    }
}
