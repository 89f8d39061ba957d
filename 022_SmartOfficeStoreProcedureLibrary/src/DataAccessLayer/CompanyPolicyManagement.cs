/*
 * Manages company policies in PRoll_CompanyPolicy and records in PRoll_CompanyPolicyRead which
 * employees have read them. Writes and reads follow the same open, execute, close pattern inside
 * try/finally, with SQL assembled from quoted, quote-doubled text and unquoted numeric ids.
 * AddCompanyPolicyRead stores at most one read per policy and employee by counting first.
 * GetCompanyPolicy can add the given employee's read time to each policy by calling
 * GetCompanyPolicyReadOnByEmployeeId once per policy. GetCompanyPolicyRead joins read records with
 * employee, department, designation and company data to report on one policy.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Gets its connection and query helpers from DatabaseGlobal, built with the same tenant
    /// context.
    /// </summary>
    public class CompanyPolicyManagement : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant context and session user, and builds an AuditLogManagement from the
        /// same pair.
        /// </summary>
        public CompanyPolicyManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }


        public void AddCompanyPolicy(CompanyPolicy objCompanyPolicy)
        {
            try
            {
                OpenConnection();
                // Single quotes are doubled so apostrophes stay inside the literals, and a null
                // property becomes '' through concatenation; one row is inserted.
                String SQL = "INSERT INTO PRoll_CompanyPolicy (CompanyPolicyName, Description, AttachedfilePath) SELECT '" + objCompanyPolicy.CompanyPolicyName?.Replace("'", "''")
                    + "', '" + objCompanyPolicy.Description?.Replace("'", "''") + "', '" + objCompanyPolicy.AttachedfilePath?.Replace("'", "''") + "' ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Returns an empty string when a new read record is inserted and "Already Read" when a row
        /// already exists for the same CompanyPolicyId and EmployeeId, so repeated calls keep one
        /// row per pair. The count is taken before OpenConnection is called.
        /// </summary>
        public String AddCompanyPolicyRead(CompanyPolicyRead objCompanyPolicyRead)
        {
            Int32 CntRecords = SmartOfficePayroll_ExecuteScalarInt("select Count(*) from PRoll_CompanyPolicyRead where CompanyPolicyId= " + objCompanyPolicyRead.CompanyPolicyId.ToString() + " and EmployeeId = " + objCompanyPolicyRead.EmployeeId.ToString());
            if (CntRecords == 0)
            {
                try
                {
                    OpenConnection();
                    // ReadOn is written in the format yyyy-MM-dd HH:mm:ss, so any fraction of a
                    // second is dropped. The two ids are sent as quoted literals in this
                    // statement.
                    String SQL = "INSERT INTO PRoll_CompanyPolicyRead (CompanyPolicyId, EmployeeId, ReadOn) SELECT '" + objCompanyPolicyRead.CompanyPolicyId.ToString()
                        + "', '" + objCompanyPolicyRead.EmployeeId.ToString() + "', '" + objCompanyPolicyRead.ReadOn.ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                    SmartOfficePayroll_ExecuteNonQuery(SQL);
                    // Returning inside try still runs the finally block, so the connection is
                    // closed before the empty string reaches the caller.
                    return "";
                }
                finally
                {
                    CloseConnection();
                }
            }
            else { return "Already Read"; }


        }

        public void UpdateCompanyPolicy(CompanyPolicy objCompanyPolicy)
        {
            try
            {
                OpenConnection();
                // Rewrites the name, description and file path of the row with this
                // CompanyPolicyId; an id that matches no row changes nothing.
                String SQL = "UPDATE PRoll_CompanyPolicy SET CompanyPolicyName ='" + objCompanyPolicy.CompanyPolicyName?.Replace("'", "''")
    + "', Description ='" + objCompanyPolicy.Description?.Replace("'", "''") + "', AttachedfilePath = '" + objCompanyPolicy.AttachedfilePath?.Replace("'", "''") + "'  " +
                " WHERE  CompanyPolicyId = " + objCompanyPolicy.CompanyPolicyId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }


        }

        public CompanyPolicy GetCompanyPolicyDetails(int CompanyPolicyId)
        {
            DataTable dt = new DataTable();
            CompanyPolicy objCompanyPolicy = new CompanyPolicy();
            // A CompanyPolicyId of 0 on the returned object means no row matched the requested id.
            objCompanyPolicy.CompanyPolicyId = 0;
            try
            {
                OpenConnection();
                String SQL = "SELECT CompanyPolicyId, CompanyPolicyName, Description, AttachedfilePath FROM   PRoll_CompanyPolicy WHERE  (CompanyPolicyId = " + CompanyPolicyId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                if (dt.Rows.Count > 0)
                {

                    // Convert.ToInt16 requires the stored id to fit in -32768..32767, or it throws
                    // OverflowException; DBNull text columns become empty strings.
                    objCompanyPolicy.CompanyPolicyId = Convert.ToInt16(dt.Rows[0]["CompanyPolicyId"]);
                    objCompanyPolicy.CompanyPolicyName = Convert.ToString(dt.Rows[0]["CompanyPolicyName"]);
                    objCompanyPolicy.Description = Convert.ToString(dt.Rows[0]["Description"]);
                    objCompanyPolicy.AttachedfilePath = Convert.ToString(dt.Rows[0]["AttachedfilePath"]);
                }
            }
            finally
            {
                dt.Dispose();
                CloseConnection();

            }

            return objCompanyPolicy;
        }
        /// <summary>
        /// With the default EmployeeId of 0, or any value below 1, policies come back without
        /// ReadOn. A positive id adds one lookup per policy, so three policies cost the list query
        /// plus three ReadOn queries.
        /// </summary>
        public List<CompanyPolicy> GetCompanyPolicy(Int32 EmployeeId = 0)
        {
            DataTable dt = new DataTable();
            List<CompanyPolicy> CompanyPolicyList = new List<CompanyPolicy>();
            try
            {
                OpenConnection();
                String SQL = "SELECT CompanyPolicyId, CompanyPolicyName, Description, AttachedfilePath FROM   PRoll_CompanyPolicy ";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                CompanyPolicyList = CommonFunction.ConvertDataTable<CompanyPolicy>(dt);

                if (EmployeeId > 0)
                {
                    foreach (CompanyPolicy objCompanyPolicy in CompanyPolicyList)
                    {
                        var PolicyRead = GetCompanyPolicyReadOnByEmployeeId(objCompanyPolicy.CompanyPolicyId, EmployeeId);
                        // A read time in year 1900 is taken to mean there is no read record, and
                        // ReadOn keeps the value the mapping gave it. Otherwise ReadOn is set to
                        // the time formatted as dd-MMM-yyyy HH:mm:ss, where MMM uses the current
                        // culture's month abbreviations.
                        if (PolicyRead.Year != 1900)
                            objCompanyPolicy.ReadOn = PolicyRead.ToString("dd-MMM-yyyy HH:mm:ss");
                    }

                }
            }
            finally
            {
                CloseConnection();

            }

            return CompanyPolicyList;
        }
        /// <summary>
        /// Fetches ReadOn for one employee and policy through
        /// SmartOfficePayroll_ExecuteScalarDateTime; GetCompanyPolicy compares the year of the
        /// result with 1900 to decide whether a read exists.
        /// </summary>
        public DateTime GetCompanyPolicyReadOnByEmployeeId(Int32 CompanyPolicyId, Int32 EmployeeId)
        {
            String SQL = string.Format("Select ReadOn from PRoll_CompanyPolicyRead where EmployeeId={0} and CompanyPolicyId={1}", EmployeeId, CompanyPolicyId);
            return SmartOfficePayroll_ExecuteScalarDateTime(SQL);

        }

        public List<CompanyPolicyRead> GetCompanyPolicyRead(Int32 CompanyPolicyId)
        {
            DataTable dt = new DataTable();
            List<CompanyPolicyRead> CompanyPolicyReadList = new List<CompanyPolicyRead>();
            try
            {
                OpenConnection();
                // Inner joins keep only read records whose policy exists and whose employee has a
                // matching department, designation and company, so a read by an employee missing
                // any of these is left out. PRoll_CompanyPolicyRead.* adds the read row's own
                // columns after the joined names.
                String SQL = "SELECT Departments.DepartmentFName, PRoll_CompanyPolicy.CompanyPolicyName, Employees.EmployeeCode, Employees.EmployeeName,Employees.EmployeePhotoVersion, Designations.DesignationsName, Companies.CompanyFName, PRoll_CompanyPolicyRead.* FROM Employees INNER JOIN PRoll_CompanyPolicyRead ON Employees.EmployeeId = PRoll_CompanyPolicyRead.EmployeeId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN PRoll_CompanyPolicy ON PRoll_CompanyPolicyRead.CompanyPolicyId = PRoll_CompanyPolicy.CompanyPolicyId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId where PRoll_CompanyPolicy.CompanyPolicyId=" + CompanyPolicyId.ToString();
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                // The joined names and read columns are mapped into CompanyPolicyRead objects,
                // giving one entry per qualifying read of this policy.
                CompanyPolicyReadList = CommonFunction.ConvertDataTable<CompanyPolicyRead>(dt);
            }
            finally
            {
                CloseConnection();

            }

            return CompanyPolicyReadList;
        }

        public DataTable GetCompanyPolicyDataTable()
        {
            DataTable dt = new DataTable();
            List<CompanyPolicy> CompanyPolicyList = new List<CompanyPolicy>();
            try
            {
                OpenConnection();
                // SELECT * returns every policy with all of its columns, unmapped.
                String SQL = "SELECT * FROM  PRoll_CompanyPolicy";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
            }
            finally
            {
                CloseConnection();

            }

            return dt;
        }
        public DataTable GetCompanyPolicyReadDataTable()
        {
            DataTable dt = new DataTable();
            List<CompanyPolicyRead> CompanyPolicyReadList = new List<CompanyPolicyRead>();
            try
            {
                OpenConnection();
                // Returns every read record of every policy and employee, without the joins used
                // in GetCompanyPolicyRead.
                String SQL = "SELECT * FROM  PRoll_CompanyPolicyRead";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
            }
            finally
            {
                CloseConnection();

            }

            return dt;
        }

        public void DeleteCompanyPolicy(int CompanyPolicyId)
        {
            try
            {
                OpenConnection();
                // The statement deletes only the policy row; it does not remove rows in
                // PRoll_CompanyPolicyRead.
                String SQL = "DELETE FROM  PRoll_CompanyPolicy WHERE CompanyPolicyId = " + CompanyPolicyId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();

            }
        }
    }
}
