/*
 * Reads and writes rows of the Proll_dependencies table by building SQL text and passing it to the
 * inherited SmartOfficePayroll_ExecuteNonQuery and SmartOfficePayroll_FillDataTable helpers. Every
 * public method opens the inherited connection first and closes it in a finally block, so the
 * connection is released even when a query throws. Inserts and updates write Name, DOB,
 * AnnualSalary and RelationName. Reads return one populated object, a mapped list, or the raw
 * DataTable.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class DependenciesManagement:DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The tenant context goes to DatabaseGlobal, which supplies the connection and query
        /// helpers every method here relies on.
        /// </summary>
        public DependenciesManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }


        public void AddDependencies(Dependencies objDependencies)
        {
            try
            {
                OpenConnection();
                // Single quotes in Name and RelationName are doubled so the text stays inside its
                // SQL literal. A null Name becomes an empty string between the quotes, because
                // concatenation treats null as empty. DOB is written as yyyy-MM-dd, so 5 March
                // 2010 becomes '2010-03-05'. AnnualSalary goes in unquoted as a number.
                String SQL = "INSERT INTO Proll_dependencies (Name, DOB, AnnualSalary,RelationName) SELECT '" + objDependencies.Name?.Replace("'", "''")
                    + "', '" + objDependencies.DOB.ToString("yyyy-MM-dd") + "', " + objDependencies.AnnualSalary.ToString() + " , '" + objDependencies.RelationName?.Replace("'", "''") + "'";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }

        }

        public void UpdateDependencies(Dependencies objDependencies)
        {
            try
            {
                OpenConnection();
                // All four columns are overwritten, so the caller must pass a fully populated
                // object. A null RelationName is stored as an empty string, not NULL.
                String SQL = "UPDATE Proll_dependencies SET Name ='" + objDependencies.Name?.Replace("'", "''")
    + "', DOB ='" + objDependencies.DOB.ToString("yyyy-MM-dd") + "', AnnualSalary = " + objDependencies.AnnualSalary.ToString() + " , RelationName = '" + objDependencies.RelationName?.Replace("'", "''") + "'   " + " WHERE  dependenciesId = " + objDependencies.dependenciesId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }


        }

        public Dependencies GetDependenciesDetails(int dependenciesId)
        {
            DataTable dt = new DataTable();
            Dependencies objDependencies = new Dependencies();
            // An id of 0 on the returned object means no row matched, since the id is only
            // replaced when a row is found.
            objDependencies.dependenciesId = 0;
            try
            {
                OpenConnection();
                String SQL = "SELECT dependenciesId, DOB, Name, AnnualSalary , RelationName FROM   Proll_dependencies WHERE  (dependenciesId = " + dependenciesId.ToString() +")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                if (dt.Rows.Count > 0)
                {

                    // The id is read with ToInt32.
                    objDependencies.dependenciesId = Convert.ToInt32(dt.Rows[0]["dependenciesId"]);
                    // A NULL DOB becomes 1900-01-01 instead of making the conversion throw.
                    objDependencies.DOB = dt.Rows[0]["DOB"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dt.Rows[0]["DOB"]);
                    // Convert.ToString turns a DBNull Name into an empty string.
                    objDependencies.Name = Convert.ToString(dt.Rows[0]["Name"]);
                    // A NULL salary is read as 0.
                    objDependencies.AnnualSalary = dt.Rows[0]["AnnualSalary"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["AnnualSalary"]);
                    objDependencies.RelationName = Convert.ToString(dt.Rows[0]["RelationName"]);
                }
            }
            finally
            {
                // The table can be disposed here because only copied values leave the method.
                dt.Dispose();
                CloseConnection();

            }

            return objDependencies;
        }

        public List<Dependencies> GetDependencies()
        {
            DataTable dt = new DataTable();
            List<Dependencies> dependenciesList = new List<Dependencies>();
            try
            {
                OpenConnection();
                // There is no filter or ORDER BY, so every row comes back in whatever order the
                // database returns.
                String SQL = "SELECT dependenciesId, DOB, Name, AnnualSalary , RelationName FROM  Proll_dependencies";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
                dependenciesList = CommonFunction.ConvertDataTable<Dependencies>(dt);
            }
            finally
            {
                CloseConnection();

            }

            return dependenciesList;
        }

        public DataTable GetDependenciesDataTable()
        {
            DataTable dt = new DataTable();
            List<Dependencies> dependenciesList = new List<Dependencies>();
            try
            {
                OpenConnection();
                // SELECT * makes the returned columns follow the table definition. The filled
                // table is handed to the caller, so it is not disposed here.
                String SQL = "SELECT * FROM  Proll_dependencies";
                SmartOfficePayroll_FillDataTable(SQL, "", dt);
            }
            finally
            {
                CloseConnection();

            }

            return dt;
        }

        public void DeleteDependencies(int dependenciesId)
        {
            try
            {
                OpenConnection();
                // Only the row with this id is targeted. The result of the delete is not checked.
                String SQL = "DELETE FROM  Proll_dependencies WHERE dependenciesId = " + dependenciesId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();

            }
        }


    }
}
