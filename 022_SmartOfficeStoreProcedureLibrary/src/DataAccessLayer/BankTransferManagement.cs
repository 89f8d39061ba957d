/*
 * Reads and writes payroll bank transfer records for one tenant by calling OleDb stored procedures
 * on the connection member inherited from DatabaseGlobal. Every data method follows the same
 * cycle. It opens the connection, builds a StoredProcedure command, then either runs it or fills a
 * DataSet, and closes the connection in a finally block so the connection is released even when
 * the call throws. Most read methods come in pairs over the same procedure: one maps the first
 * result table to typed objects through CommonFunction.ConvertDataTable, and the other returns
 * that table unchanged. The payroll month is always sent as yyyy-MM-dd text.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// OpenConnection, CloseConnection and objOleDbConnection are not declared here and come from
    /// DatabaseGlobal. All methods of one instance share that single connection member, opening and
    /// closing it around each call.
    /// </summary>
    public class BankTransferManagement : DatabaseGlobal
    {
        /// <summary>
        /// The tenant and session user given to the constructor, plus an audit log manager built
        /// from the same pair.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public BankTransferManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Inserts one transfer record. The OleDb provider binds stored procedure parameters by
        /// position, not by their @ names, so the AddWithValue calls must stay in the same order as
        /// the procedure's parameter list. Reordering them would send values to the wrong
        /// parameters.
        /// </summary>
        public void AddBankTransferDetails(BankTransferDetails objBankTransferDetails)
        {
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_BankTransferDetailsInsert", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // PayrollMonth goes out as yyyy-MM-dd text rather than as a DateTime, so any
                    // time part is dropped. ValueDate is a string property and is passed as given.
                    cmd.Parameters.AddWithValue("@PayrollMonth", objBankTransferDetails.PayrollMonth.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@DebitAccountNumber", objBankTransferDetails.DebitAccountNumber);
                    cmd.Parameters.AddWithValue("@FileNameStart", objBankTransferDetails.FileNameStart);
                    cmd.Parameters.AddWithValue("@ValueDate", objBankTransferDetails.ValueDate);
                    cmd.Parameters.AddWithValue("@Naration", objBankTransferDetails.Naration);
                    cmd.Parameters.AddWithValue("@TotalEmployeesIncluded", objBankTransferDetails.TotalEmployeesIncluded);
                    cmd.Parameters.AddWithValue("@NetEarning", objBankTransferDetails.NetEarning);
                    cmd.Parameters.AddWithValue("@EmployeeIds", objBankTransferDetails.EmployeeIds);
                    cmd.Parameters.AddWithValue("@IsVoidTransfer", objBankTransferDetails.IsVoidTransfer);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Fetches one transfer by id. When the procedure yields no row, a new object with
        /// BankTransferId left at 0 is returned, so callers test for 0 rather than null. When
        /// several rows come back, only the first is read.
        /// </summary>
        public BankTransferDetails GetBankTransferDetails(int BankTransferId)
        {
            DataSet dsBankTransferDetails = new DataSet();
            BankTransferDetails objBankTransferDetails = new BankTransferDetails();
            objBankTransferDetails.BankTransferId = 0;
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_BankTransferDetailsSelect", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@BankTransferId", BankTransferId);
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsBankTransferDetails);
                }
                // Closes the connection as soon as the adapter has filled the DataSet, before the
                // row is mapped. The finally block still closes it on the path where Fill throws.
                CloseConnection();
                if (dsBankTransferDetails.Tables[0].Rows.Count > 0)
                {
                    // The stored id is read as an int, matching the parameter and property.
                    objBankTransferDetails.BankTransferId = Convert.ToInt32(dsBankTransferDetails.Tables[0].Rows[0]["BankTransferId"]);
                    // Convert.ToDateTime, ToInt32, ToDecimal and ToBoolean throw on a DBNull
                    // column, while Convert.ToString turns DBNull into an empty string. Only the
                    // text fields therefore tolerate nulls from the procedure.
                    objBankTransferDetails.PayrollMonth = Convert.ToDateTime(dsBankTransferDetails.Tables[0].Rows[0]["PayrollMonth"]);
                    objBankTransferDetails.DebitAccountNumber = Convert.ToString(dsBankTransferDetails.Tables[0].Rows[0]["DebitAccountNumber"]);
                    objBankTransferDetails.FileNameStart = Convert.ToString(dsBankTransferDetails.Tables[0].Rows[0]["FileNameStart"]);
                    objBankTransferDetails.ValueDate = Convert.ToString(dsBankTransferDetails.Tables[0].Rows[0]["ValueDate"]);
                    objBankTransferDetails.Naration = Convert.ToString(dsBankTransferDetails.Tables[0].Rows[0]["Naration"]);
                    objBankTransferDetails.TotalEmployeesIncluded = Convert.ToInt32(dsBankTransferDetails.Tables[0].Rows[0]["TotalEmployeesIncluded"]);
                    objBankTransferDetails.NetEarning = Convert.ToDecimal(dsBankTransferDetails.Tables[0].Rows[0]["NetEarning"]);
                    objBankTransferDetails.EmployeeIds = Convert.ToString(dsBankTransferDetails.Tables[0].Rows[0]["EmployeeIds"]);
                    objBankTransferDetails.IsVoidTransfer = Convert.ToBoolean(dsBankTransferDetails.Tables[0].Rows[0]["IsVoidTransfer"]);
                }
            }
            finally
            {
                dsBankTransferDetails.Dispose();
                CloseConnection();
            }
            return objBankTransferDetails;
        }

        /// <summary>
        /// Lists the transfer rows that usp_PRoll_GetBankTransferDetails returns for the given
        /// payroll month.
        /// </summary>
        public List<BankTransferDetails> GetBankTransferDetails(DateTime PayrollMonth)
        {
            DataSet dsBankTransferDetails = new DataSet();
            List<BankTransferDetails> LstBankTransferDetails = new List<BankTransferDetails>();
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_GetBankTransferDetails", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@PayrollMonth", PayrollMonth.ToString("yyyy-MM-dd"));
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsBankTransferDetails);
                }
                // Maps the first result table onto BankTransferDetails objects. If Fill or the
                // mapping throws, the exception propagates after the finally block has closed the
                // connection.
                LstBankTransferDetails = CommonFunction.ConvertDataTable<BankTransferDetails>(dsBankTransferDetails.Tables[0]);

            }
            finally
            {
                dsBankTransferDetails.Dispose();
                CloseConnection();
            }
            return LstBankTransferDetails;
        }

        /// <summary>
        /// Runs the same procedure with the same month text as the list overload, but hands back
        /// the first result table as filled, for callers that need the raw columns instead of the
        /// model.
        /// </summary>
        public DataTable GetBankTransferDetailsDataTable(DateTime PayrollMonth)
        {
            DataSet dsBankTransferDetails = new DataSet();
            List<BankTransferDetails> LstBankTransferDetails = new List<BankTransferDetails>();
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_GetBankTransferDetails", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@PayrollMonth", PayrollMonth.ToString("yyyy-MM-dd"));
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsBankTransferDetails);
                }
            }
            finally
            {
                dsBankTransferDetails.Dispose();
                CloseConnection();
            }
            return dsBankTransferDetails.Tables[0];
        }

        /// <summary>
        /// Sends the id text, the month text and the IsIncludeGreaterThanZeroEmployee flag to
        /// usp_PRoll_GetBankTransferIncludedEmployees, in that order. The flag defaults to true and
        /// is passed through unchanged; how it filters rows is decided by the procedure.
        /// </summary>
        public List<Employee> GetBankTransferIncludedEmployees(string EmployeeIds, DateTime PayrollMonth, bool IsIncludeGreaterThanZeroEmployee = true)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> LstEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_GetBankTransferIncludedEmployees", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@EmployeeIds", EmployeeIds);
                    cmd.Parameters.AddWithValue("@PayrollMonth", PayrollMonth.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@IsIncludeGreaterThanZeroEmployee", IsIncludeGreaterThanZeroEmployee);
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsEmployees);
                }
                LstEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);

            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }
            return LstEmployees;
        }

        /// <summary>
        /// Table form of GetBankTransferIncludedEmployees. It uses the same procedure and the same
        /// positional parameter order, and returns the first result table unmapped.
        /// </summary>
        public DataTable GetBankTransferIncludedEmployeesDataTable(string EmployeeIds, DateTime PayrollMonth, bool IsIncludeGreaterThanZeroEmployee = true)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> LstEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_GetBankTransferIncludedEmployees", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@EmployeeIds", EmployeeIds);
                    cmd.Parameters.AddWithValue("@PayrollMonth", PayrollMonth.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@IsIncludeGreaterThanZeroEmployee", IsIncludeGreaterThanZeroEmployee);
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsEmployees);
                }
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }
            return dsEmployees.Tables[0];
        }

        /// <summary>
        /// Differs from GetBankTransferIncludedEmployees only in calling
        /// usp_PRoll_GetBankTransferEmployees, which is given just the id text and the month, with
        /// no flag parameter.
        /// </summary>
        public List<Employee> GetBankTransferEmployees(string EmployeeIds, DateTime PayrollMonth)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> LstEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_GetBankTransferEmployees", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@EmployeeIds", EmployeeIds);
                    cmd.Parameters.AddWithValue("@PayrollMonth", PayrollMonth.ToString("yyyy-MM-dd"));
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsEmployees);
                }
                LstEmployees = CommonFunction.ConvertDataTable<Employee>(dsEmployees.Tables[0]);

            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }
            return LstEmployees;
        }

        /// <summary>
        /// Table form of GetBankTransferEmployees, returning the first result table as filled.
        /// </summary>
        public DataTable GetBankTransferEmployeesDataTable(string EmployeeIds, DateTime PayrollMonth)
        {
            DataSet dsEmployees = new DataSet();
            List<Employee> LstEmployees = new List<Employee>();
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_GetBankTransferEmployees", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@EmployeeIds", EmployeeIds);
                    cmd.Parameters.AddWithValue("@PayrollMonth", PayrollMonth.ToString("yyyy-MM-dd"));
                    IDataAdapter da = new OleDbDataAdapter(cmd);
                    da.Fill(dsEmployees);
                }
            }
            finally
            {
                dsEmployees.Dispose();
                CloseConnection();
            }
            return dsEmployees.Tables[0];
        }

        /// <summary>
        /// Voids a transfer by id through usp_PRoll_BankTransferDetailsVoid. The row count from
        /// ExecuteNonQuery is ignored, so this method reports nothing about whether any row
        /// changed.
        /// </summary>
        public void VoidBankTransferDetails(int BankTransferId)
        {
            try
            {
                OpenConnection();
                using (OleDbCommand cmd = new OleDbCommand("usp_PRoll_BankTransferDetailsVoid", objOleDbConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@BankTransferId", BankTransferId);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                CloseConnection();
            }
        }

    }
}
