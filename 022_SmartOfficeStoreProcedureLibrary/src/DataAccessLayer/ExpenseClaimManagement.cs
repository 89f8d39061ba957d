/*
 * Reads and writes employee expense claims in the PRoll_EmployeeExpenseClaim table by building SQL
 * text and running it through the DatabaseGlobal helpers. Each data method follows the same order:
 * OpenConnection, one query through SmartOfficePayroll_FillDataset or
 * SmartOfficePayroll_ExecuteNonQuery, then CloseConnection in a finally block. That way the
 * connection is released even when the query throws, and the exception still reaches the caller.
 * Text fields go through EscapeSql, dates are written as yyyy-MM-dd, and numbers and booleans use
 * ToString. GetIP stands apart and reports the machine's outbound local address and host name.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Sockets;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// One instance is bound to a single tenant context and session user for its whole lifetime.
    /// </summary>
    public class ExpenseClaimManagement : DatabaseGlobal
    {
        #region Variables

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built in the constructor from the same tenant and user passed to this instance.
        /// </summary>
        AuditLogManagement objAuditLogManagement;
        public ExpenseClaim objExpenseClaim;

        #endregion Variables
        #region Constructor
        /// <summary>
        /// Passes the tenant to DatabaseGlobal, then keeps the tenant and the session user for this
        /// instance.
        /// </summary>
        public ExpenseClaimManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        #endregion Constructor

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. A'1
        /// becomes A''1. Null stays null, and C# string concatenation turns null into an empty
        /// string, so a null field is written as ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns every claim with no filter, adding the subcategory name and the employee code
        /// and name. Because both joins are inner joins, a claim whose subcategory or employee row
        /// is missing is left out of the list.
        /// </summary>
        public List<ExpenseClaim> GetExpenseClaim()
        {
            DataSet objds = new DataSet();
            List<ExpenseClaim> lstResult = new List<ExpenseClaim>();
            try
            {

                OpenConnection();
                String strQry = "SELECT PRoll_EmployeeExpenseClaim.EmployeeExpenseClaimId, PRoll_EmployeeExpenseClaim.EmployeeId, PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId,PRoll_EmployeeExpenseClaim.PayrollMonth,PRoll_EmployeeExpenseClaim.Amount, PRoll_EmployeeExpenseClaim.InvoiceNumber, PRoll_EmployeeExpenseClaim.InvoiceDate,PRoll_EmployeeExpenseClaim.IsApproved, PRoll_EmployeeExpenseClaim.ApprovedBy,PRoll_EmployeeExpenseClaim.FileName, PRoll_EmployeeExpenseClaim.ApprovedOn,PRoll_EmployeeExpenseClaim.EmployeeRemarks, PRoll_EmployeeExpenseClaim.ManagerRemarks, PRoll_ExpenseSubCategory.ExpenseSubCategory,Employees.EmployeeCode, Employees.EmployeeName FROM  (PRoll_EmployeeExpenseClaim INNER JOIN PRoll_ExpenseSubCategory ON PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId = PRoll_ExpenseSubCategory.ExpenseSubCategoryId) INNER JOIN  Employees ON PRoll_EmployeeExpenseClaim.EmployeeId = Employees.EmployeeId " +
                "";

                SmartOfficePayroll_FillDataset(strQry, "", objds, "");

                // The fill puts the result in the dataset's first table; the conversion to
                // ExpenseClaim objects is done by CommonFunction.ConvertDataTable.
                lstResult = CommonFunction.ConvertDataTable<ExpenseClaim>(objds.Tables[0]);


            }
            finally
            {
                // There is no catch block, so a failed query still disposes the dataset and closes
                // the connection before the exception propagates.
                objds.Dispose();
                CloseConnection();
            }
            return lstResult;
        }

        /// <summary>
        /// Returns "localIP:hostname", or an empty string if any step throws.
        /// </summary>
        public string GetIP()
        {
            try
            {
                string _PrivateIP;
                string _HostName = "";

                // Connecting a UDP (Dgram) socket sends no packet. It only makes the OS pick a
                // route, so LocalEndPoint then holds the address of the interface that outbound
                // traffic would use.
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                {
                    socket.Connect("8.8.8.8", 65530);
                    IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                    _PrivateIP = endPoint.Address.ToString();

                    _HostName = Dns.GetHostName();
                }

                return _PrivateIP + ":" + _HostName;

            }
            catch (Exception)
            {
                return "";
            }
        }
       
        /// <summary>
        /// Inserts one claim row. Columns and values are matched by position, so both lists must be
        /// edited together; note that the FileName column takes the FileNames property.
        /// </summary>
        public void AddExpenseClaim(ExpenseClaim objExpenseClaim)
        {
            try
            {

                OpenConnection();

                // IsApproved is written as the quoted text True or False. ApprovedOn is written
                // even for an unapproved claim, because DateTime cannot be null.
                String strQry = "INSERT INTO PRoll_EmployeeExpenseClaim (EmployeeId, PayrollMonth,InvoiceNumber, InvoiceDate, IsApproved, ApprovedBy, ApprovedOn, EmployeeRemarks, ManagerRemarks,ExpenseSubCategoryId,Amount, ExpenseCategoryId,FileName,ModeOfPayment)  " +
               "Values ( " + objExpenseClaim.EmployeeID.ToString() + ",  '" + objExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "', '" + EscapeSql(objExpenseClaim.InvoiceNumber) + "', '" + objExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "', '" +
               objExpenseClaim.IsApproved.ToString() + "', '" + EscapeSql(objExpenseClaim.ApprovedBy) + "','" + objExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "', '" + EscapeSql(objExpenseClaim.EmployeeRemarks) + "', '" + EscapeSql(objExpenseClaim.ManagerRemarks) + "'," +
               objExpenseClaim.ExpenseSubCategoryId.ToString() + "," + objExpenseClaim.Amount.ToString() + "," + objExpenseClaim.ExpenseCategoryId.ToString() + ",'" + EscapeSql(objExpenseClaim.FileNames) + "','" + EscapeSql(objExpenseClaim.ModeOfPayment) + "' ) ";


                SmartOfficePayroll_ExecuteNonQuery(strQry, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Overwrites every listed column of the claim whose EmployeeExpenseClaimId matches. If no
        /// row has that id, nothing changes and no error is raised.
        /// </summary>
        public void UpdateExpenseClaim(ExpenseClaim objExpenseClaim)
        {
            try
            {

                OpenConnection();

                string strQry = "";

                // The two statements differ only in FileName. When FileNames is null, empty or
                // whitespace, the stored file name is kept, so an edit without a new attachment
                // does not erase the old one.
                if (!String.IsNullOrWhiteSpace(objExpenseClaim.FileNames))
                    strQry = "UPDATE  PRoll_EmployeeExpenseClaim SET EmployeeId = " + objExpenseClaim.EmployeeID.ToString() + ", PayrollMonth = '" + objExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "',InvoiceNumber = '" + EscapeSql(objExpenseClaim.InvoiceNumber) + "', InvoiceDate='" + objExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "', IsApproved = '" + objExpenseClaim.IsApproved.ToString() + "', ApprovedBy= '" + EscapeSql(objExpenseClaim.ApprovedBy) + "', " +
                      "ApprovedOn = '" + objExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "', EmployeeRemarks = '" + EscapeSql(objExpenseClaim.EmployeeRemarks) + "', ManagerRemarks = '" + EscapeSql(objExpenseClaim.ManagerRemarks) + "',ExpenseSubCategoryId = " +
                       objExpenseClaim.ExpenseSubCategoryId.ToString() + ",Amount = " + objExpenseClaim.Amount.ToString() + ", ExpenseCategoryId = " + objExpenseClaim.ExpenseCategoryId.ToString() + ",FileName = '" + EscapeSql(objExpenseClaim.FileNames) + "',ModeOfPayment = '" + EscapeSql(objExpenseClaim.ModeOfPayment) + "'  WHERE  EmployeeExpenseClaimId = " + objExpenseClaim.EmployeeExpenseClaimId.ToString();
                else
                    strQry = "UPDATE  PRoll_EmployeeExpenseClaim SET EmployeeId = " + objExpenseClaim.EmployeeID.ToString() + ", PayrollMonth = '" + objExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "',InvoiceNumber = '" + EscapeSql(objExpenseClaim.InvoiceNumber) + "', InvoiceDate='" + objExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "', IsApproved = '" + objExpenseClaim.IsApproved.ToString() + "', ApprovedBy= '" + EscapeSql(objExpenseClaim.ApprovedBy) + "', " +
                       "ApprovedOn = '" + objExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "', EmployeeRemarks = '" + EscapeSql(objExpenseClaim.EmployeeRemarks) + "', ManagerRemarks = '" + EscapeSql(objExpenseClaim.ManagerRemarks) + "',ExpenseSubCategoryId = " +
                       objExpenseClaim.ExpenseSubCategoryId.ToString() + ",Amount = " + objExpenseClaim.Amount.ToString() + ", ExpenseCategoryId = " + objExpenseClaim.ExpenseCategoryId.ToString() + ",ModeOfPayment = '" + EscapeSql(objExpenseClaim.ModeOfPayment) + "'  WHERE  EmployeeExpenseClaimId = " + objExpenseClaim.EmployeeExpenseClaimId.ToString();


                // Whichever branch ran, a single statement is executed.
                SmartOfficePayroll_ExecuteNonQuery(strQry, "");

            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Loads one claim by id. If no row matches, it returns an object whose
        /// EmployeeExpenseClaimId is 0, which callers can test.
        /// </summary>
        public ExpenseClaim GetExpenseClaimDetails(int EmployeeExpenseClaimId)
        {
            DataSet objds = new DataSet();
            ExpenseClaim objExpenseClaim = new ExpenseClaim() { EmployeeExpenseClaimId = 0 };
            try
            {

               
                OpenConnection();
                string strQry = " SELECT * FROM  PRoll_EmployeeExpenseClaim WHERE  EmployeeExpenseClaimId = " + EmployeeExpenseClaimId.ToString() ;

                SmartOfficePayroll_FillDataset(strQry, "", objds, "");

                // The connection is closed as soon as the fill completes, because the mapping
                // below works only on the in-memory dataset.
                CloseConnection();

                // Only the first row is read; the id filter is expected to match at most one row.
                if (objds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt32, ToDateTime, ToBoolean and ToDecimal throw
                    // InvalidCastException on DBNull. The id, date, approval and amount columns
                    // must therefore hold values, or the whole call fails.
                    objExpenseClaim.EmployeeExpenseClaimId = Convert.ToInt32(objds.Tables[0].Rows[0]["EmployeeExpenseClaimId"]);
                    objExpenseClaim.EmployeeID = Convert.ToInt32(objds.Tables[0].Rows[0]["EmployeeId"]);
                    objExpenseClaim.PayrollMonth = Convert.ToDateTime(objds.Tables[0].Rows[0]["PayrollMonth"]);
                    objExpenseClaim.InvoiceNumber = Convert.ToString(objds.Tables[0].Rows[0]["InvoiceNumber"]);
                    objExpenseClaim.InvoiceDate = Convert.ToDateTime(objds.Tables[0].Rows[0]["InvoiceDate"]);
                    objExpenseClaim.IsApproved = Convert.ToBoolean(objds.Tables[0].Rows[0]["IsApproved"]);
                    objExpenseClaim.ApprovedBy = Convert.ToString(objds.Tables[0].Rows[0]["ApprovedBy"]);
                    objExpenseClaim.ApprovedOn = Convert.ToDateTime(objds.Tables[0].Rows[0]["ApprovedOn"]);
                    objExpenseClaim.EmployeeRemarks = Convert.ToString(objds.Tables[0].Rows[0]["EmployeeRemarks"]);
                    objExpenseClaim.ManagerRemarks = Convert.ToString(objds.Tables[0].Rows[0]["ManagerRemarks"]);
                    objExpenseClaim.ExpenseCategoryId = Convert.ToInt32(objds.Tables[0].Rows[0]["ExpenseCategoryId"]);
                    objExpenseClaim.ExpenseSubCategoryId = Convert.ToInt32(objds.Tables[0].Rows[0]["ExpenseSubCategoryId"]);
                    objExpenseClaim.Amount = Convert.ToDecimal(objds.Tables[0].Rows[0]["Amount"]);
                    // ModeOfPayment is the only column given an explicit DBNull check; a database
                    // null becomes "".
                    objExpenseClaim.ModeOfPayment = Convert.ToString(objds.Tables[0].Rows[0]["ModeOfPayment"] == DBNull.Value ? "" : objds.Tables[0].Rows[0]["ModeOfPayment"]);
                    // The FileName column is read back into FileNames, mirroring the insert and
                    // update.
                    objExpenseClaim.FileNames = Convert.ToString(objds.Tables[0].Rows[0]["FileName"]);
                }

            
            }
            finally
            {
                objds.Dispose();
                CloseConnection();
            }
            return objExpenseClaim;
        }

        /// <summary>
        /// Deletes the claim with this id. If no row matches, the statement completes without
        /// error.
        /// </summary>
        public void DeleteExpenseClaim(int EmployeeExpenseClaimId)
        {
            try
            {

                OpenConnection();
                string strQry = "DELETE FROM  PRoll_EmployeeExpenseClaim WHERE EmployeeExpenseClaimId = " + EmployeeExpenseClaimId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strQry, "");

            }
            finally
            {
                CloseConnection();
            }

        }

    }
}
