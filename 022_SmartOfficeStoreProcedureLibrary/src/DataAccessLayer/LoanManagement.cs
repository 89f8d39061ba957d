/*
 * Adds, updates, reads and deletes loan definitions in PRoll_Loan. Each method opens the inherited
 * connection and closes it in a finally block. Add and update first run a duplicate-name check and
 * throw before writing if the name is taken. Text values pass through EscapeSqlText before they
 * are placed in the SQL.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class LoanManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public LoanManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil inside a quoted literal. Null stays
        /// null, and C# concatenation then inserts it as an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void AddLoan(Loan objLoan)
        {
            try
            {
                OpenConnection();

                // "select 1" returns 1 when a loan already has this name. The exception is raised
                // before the insert, and the finally block still closes the connection.
                string query1 = "select 1 from PRoll_Loan where LoanName='" + EscapeSqlText(objLoan.LoanName) + "'";
                int existingLoan = SmartOfficePayroll_ExecuteScalarInt(query1, "");

                if (existingLoan > 0)
                {
                    throw new Exception("Loan is already exists., 18, 0");
                }

                String query = " INSERT INTO PRoll_Loan" +
                                                " (LoanName," +
                                                " Description)" +
                                                " Values" +
                                                " ('" + EscapeSqlText(objLoan.LoanName) + "'," +
                                               "'" + EscapeSqlText(objLoan.Description) + "')";
                SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally { CloseConnection(); }

        }

        public void UpdateLoan(Loan objLoan)
        {
            try
            {
                OpenConnection();

                // Excludes the loan's own id, so saving a loan with its name unchanged passes the
                // check.
                string query1 = "select 1 from PRoll_Loan where LoanName='" + EscapeSqlText(objLoan.LoanName) + "' and LoanId<>'" + objLoan.LoanId.ToString() + "'";
                int existingLoan = SmartOfficePayroll_ExecuteScalarInt(query1, "");

                if (existingLoan > 0)
                {
                    throw new Exception("Loan is already exists., 18, 0");
                }

                String query = "UPDATE PRoll_Loan " +
                                 " SET LoanName = '" + EscapeSqlText(objLoan.LoanName) + "'," +
                                 " Description = '" + EscapeSqlText(objLoan.Description) + "' " +
                                 " WHERE  LoanId = " + objLoan.LoanId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally { CloseConnection(); }
        }

        public Loan GetLoanDetails(int LoanId)
        {
            var ds = new DataSet();
            // LoanId stays 0 when no row matches, which lets callers tell that the loan was not
            // found.
            Loan objLoan = new Loan() { LoanId = 0 };
            try
            {
                OpenConnection();

                String query = "SELECT *" +
                                " FROM   PRoll_Loan " +
                                " WHERE LoanId = '" + LoanId.ToString() + "' OR '" + LoanId.ToString() + "' IS NULL";
                SmartOfficePayroll_FillDataset(query, "", ds, "");
                CloseConnection();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for ids above 32767.
                    objLoan.LoanId = Convert.ToInt16(ds.Tables[0].Rows[0]["LoanId"]);
                    objLoan.LoanName = Convert.ToString(ds.Tables[0].Rows[0]["LoanName"]);
                    objLoan.Description = Convert.ToString(ds.Tables[0].Rows[0]["Description"]);
                }
            }
            finally { ds.Dispose(); CloseConnection(); }
            return objLoan;
        }

        public List<Loan> GetLoans()
        {
            var ds = new DataSet();
            List<Loan> lstLoans = new List<Loan>();

            try
            {
                OpenConnection();

                String query = "SELECT * FROM PRoll_Loan";
                SmartOfficePayroll_FillDataset(query, "", ds, "");

                // The rows are mapped onto Loan objects by CommonFunction.ConvertDataTable.
                lstLoans = CommonFunction.ConvertDataTable<Loan>(ds.Tables[0]);
            }
            finally { ds.Dispose(); CloseConnection(); }
            return lstLoans;
        }

        /// <summary>
        /// Runs the same query as GetLoans but returns the raw table instead of Loan objects.
        /// </summary>
        public DataTable GetLoansDataTable()
        {
            var ds = new DataSet();
            List<Loan> lstLoans = new List<Loan>();

            try
            {
                OpenConnection();

                String query = "SELECT * FROM PRoll_Loan";
                SmartOfficePayroll_FillDataset(query, "", ds, "");
            }
            finally { ds.Dispose(); CloseConnection(); }
            return ds.Tables[0];
        }


        /// <summary>
        /// Deletes by id; an id with no matching row changes nothing.
        /// </summary>
        public void DeleteLoan(Int32 LoanId)
        {
            try
            {
                OpenConnection();

                String query = "DELETE FROM  PRoll_Loan " +
                               " WHERE  LoanId = " + LoanId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally { CloseConnection(); }
        }
    }
}
