/*
 * Stores, reads and deletes the monthly PF, ESI and IT challan deposit rows of one tenant's
 * payroll database. Every public method opens a connection from the DatabaseGlobal base, builds
 * its SQL by joining text, runs it through a SmartOfficePayroll_ helper and closes the connection
 * in a finally block, so a failed statement still releases it. Dates go into the SQL as
 * yyyy-MM-dd, and text values pass through EscapeSql first. Delete looks up the row's payroll
 * month and asks PRoll_MonthManagement whether payroll is locked, and it throws before deleting
 * when it is.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
  public  class MonthlyPF_PT_ESI_ITChallanDetailsManagement: DatabaseGlobal
    {
        /// <summary>
        /// Kept with the session user so Delete can build a PRoll_MonthManagement against the same
        /// tenant and user as this instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The tenant context also goes to the base class, which supplies the connection and query
        /// helpers used by every method here.
        /// </summary>
        public MonthlyPF_PT_ESI_ITChallanDetailsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote, so a value like O'Neil becomes O''Neil and stays one value
        /// inside its quoted SQL literal. A null stays null, and C# concatenation turns it into
        /// empty text, so the column receives '' rather than NULL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one challan row from the object's fields. Amounts are written with their
        /// default ToString(), so the text the database receives follows the current culture's
        /// number format; dates are written as yyyy-MM-dd.
        /// </summary>
        public void AddMonthlyPF_PT_ESI_ITChallanDetails(MonthlyPF_PT_ESI_ITChallanDetails objMonthlyPF_PT_ESI_ITChallanDetails)
        {
            try
            {
                OpenConnection();

                // The column list and the values list must stay in the same order one for one. The
                // MonthlyPF_PT_ESI_ITChallanId column is not given a value here.
                string strSQL = " INSERT INTO MonthlyPF_PT_ESI_ITChallanDetails (PayrollMonth, PFAmountDeposited, PFDepositedDate, PFChallanNo, PFDepositedChequeNumber, ESIAmountDeposited, ESIDepositedDate,    ESIChallanNo, ESIDepositedChequeNumber, ITAmountDeposited, ITDepositedDate, ITChallanNo, ITDepositedChequeNumber)     Values " +
                    " ( '" + objMonthlyPF_PT_ESI_ITChallanDetails.PayrollMonth.ToString("yyyy-MM-dd") + "', '" + objMonthlyPF_PT_ESI_ITChallanDetails.PFAmountDeposited.ToString() + "', '" + objMonthlyPF_PT_ESI_ITChallanDetails.PFDepositedDate.ToString("yyyy-MM-dd") + "',  '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.PFChallanNo) + "', '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.PFDepositedChequeNumber) + "', '" + objMonthlyPF_PT_ESI_ITChallanDetails.ESIAmountDeposited.ToString() + "', '" + objMonthlyPF_PT_ESI_ITChallanDetails.ESIDepositedDate.ToString("yyyy-MM-dd") + "', '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ESIChallanNo) + "', '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ESIDepositedChequeNumber) + "', '" + objMonthlyPF_PT_ESI_ITChallanDetails.ITAmountDeposited.ToString() + "',    '" + objMonthlyPF_PT_ESI_ITChallanDetails.ITDepositedDate.ToString("yyyy-MM-dd") + "','" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ITChallanNo) + "', '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ITDepositedChequeNumber) + "' )";

                SmartOfficePayroll_ExecuteNonQuery(strSQL);   
             
            }
            finally
            { 
                CloseConnection();
            }
        }


        /// <summary>
        /// Overwrites every data column of the row whose MonthlyPF_PT_ESI_ITChallanId matches the
        /// object's id. An UPDATE that matches no row changes nothing.
        /// </summary>
        public void UpdateMonthlyPF_PT_ESI_ITChallanDetails(MonthlyPF_PT_ESI_ITChallanDetails objMonthlyPF_PT_ESI_ITChallanDetails)
        {
            try
            {
                OpenConnection();

                // Only the id is used in WHERE, so the payroll month itself can be changed by this
                // statement. Unlike Delete, this method makes no lock check.
                string strSQL = " UPDATE MonthlyPF_PT_ESI_ITChallanDetails " +
                   "   SET    PayrollMonth = '" + objMonthlyPF_PT_ESI_ITChallanDetails.PayrollMonth.ToString("yyyy-MM-dd")+ "', PFAmountDeposited = '" + objMonthlyPF_PT_ESI_ITChallanDetails.PFAmountDeposited.ToString() + "', PFDepositedDate = '" + objMonthlyPF_PT_ESI_ITChallanDetails.PFDepositedDate.ToString("yyyy-MM-dd") + "', PFChallanNo = '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.PFChallanNo) + "',    PFDepositedChequeNumber = '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.PFDepositedChequeNumber) + "', ESIAmountDeposited = '" + objMonthlyPF_PT_ESI_ITChallanDetails.ESIAmountDeposited.ToString() + "', ESIDepositedDate = '" + objMonthlyPF_PT_ESI_ITChallanDetails.ESIDepositedDate.ToString("yyyy-MM-dd") + "',    ESIChallanNo = '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ESIChallanNo) + "', ESIDepositedChequeNumber = '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ESIDepositedChequeNumber) + "', ITAmountDeposited = '" + objMonthlyPF_PT_ESI_ITChallanDetails.ITAmountDeposited.ToString() + "',    ITDepositedDate = '" + objMonthlyPF_PT_ESI_ITChallanDetails.ITDepositedDate.ToString("yyyy-MM-dd") + "', ITChallanNo = '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ITChallanNo) + "', ITDepositedChequeNumber = '" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.ITDepositedChequeNumber) + "'     WHERE  MonthlyPF_PT_ESI_ITChallanId = " + objMonthlyPF_PT_ESI_ITChallanDetails.MonthlyPF_PT_ESI_ITChallanId.ToString();

          
                SmartOfficePayroll_ExecuteNonQuery(strSQL); 
         }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns a new object whose id is 0 when no row has the given id. Callers can test the id
        /// to tell a miss from a hit.
        /// </summary>
        public MonthlyPF_PT_ESI_ITChallanDetails GetMonthlyPF_PT_ESI_ITChallanDetailsDetails(int MonthlyPF_PT_ESI_ITChallanDetailsId)
        {
            
            DataSet dst = new DataSet();

            MonthlyPF_PT_ESI_ITChallanDetails objMonthlyPF_PT_ESI_ITChallanDetails = new MonthlyPF_PT_ESI_ITChallanDetails();

            // Sets the not-found marker before the query, so it survives when the result table is
            // empty.
            objMonthlyPF_PT_ESI_ITChallanDetails.MonthlyPF_PT_ESI_ITChallanId = 0;

            try
            {
                OpenConnection();


                string strSQL = "SELECT * FROM   MonthlyPF_PT_ESI_ITChallanDetails WHERE MonthlyPF_PT_ESI_ITChallanId = " + MonthlyPF_PT_ESI_ITChallanDetailsId.ToString();

                SmartOfficePayroll_FillDataset(strSQL, "", dst, "");

                CloseConnection();
                // Only the first row is read; the id is expected to pick at most one.
                if (dst.Tables[0].Rows.Count > 0)
                {
                    // Columns are read by name, so renaming a column makes the DataRow indexer
                    // throw. A NULL amount or date in the row makes Convert.ToDecimal or
                    // Convert.ToDateTime throw. A NULL text column becomes an empty string through
                    // Convert.ToString.
                    objMonthlyPF_PT_ESI_ITChallanDetails.MonthlyPF_PT_ESI_ITChallanId = Convert.ToInt16(dst.Tables[0].Rows[0]["MonthlyPF_PT_ESI_ITChallanId"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.PayrollMonth = Convert.ToDateTime(dst.Tables[0].Rows[0]["PayrollMonth"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.PFAmountDeposited = Convert.ToDecimal(dst.Tables[0].Rows[0]["PFAmountDeposited"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.PFDepositedDate = Convert.ToDateTime(dst.Tables[0].Rows[0]["PFDepositedDate"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.PFChallanNo = Convert.ToString(dst.Tables[0].Rows[0]["PFChallanNo"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.PFDepositedChequeNumber = Convert.ToString(dst.Tables[0].Rows[0]["PFDepositedChequeNumber"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ESIAmountDeposited = Convert.ToDecimal(dst.Tables[0].Rows[0]["ESIAmountDeposited"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ESIDepositedDate = Convert.ToDateTime(dst.Tables[0].Rows[0]["ESIDepositedDate"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ESIChallanNo = Convert.ToString(dst.Tables[0].Rows[0]["ESIChallanNo"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ESIDepositedChequeNumber = Convert.ToString(dst.Tables[0].Rows[0]["ESIDepositedChequeNumber"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ITAmountDeposited = Convert.ToDecimal(dst.Tables[0].Rows[0]["ITAmountDeposited"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ITDepositedDate = Convert.ToDateTime(dst.Tables[0].Rows[0]["ITDepositedDate"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ITChallanNo = Convert.ToString(dst.Tables[0].Rows[0]["ITChallanNo"]);
                    objMonthlyPF_PT_ESI_ITChallanDetails.ITDepositedChequeNumber = Convert.ToString(dst.Tables[0].Rows[0]["ITDepositedChequeNumber"]);
                }

            }
            finally
            {
                dst.Dispose();
                CloseConnection();
            }

            return objMonthlyPF_PT_ESI_ITChallanDetails;
        }

        /// <summary>
        /// Returns the rows whose PayrollMonth equals the given date, compared as yyyy-MM-dd, so
        /// the time of day is dropped. A date on the first of a month does not match a row stored
        /// with another day of that month.
        /// </summary>
        public List<MonthlyPF_PT_ESI_ITChallanDetails> GetMonthlyPF_PT_ESI_ITChallanDetailss(DateTime PayrollMonth)
        {
            DataSet dstMonthlyPF_PT_ESI_ITChallanDetails = new DataSet();

             // This empty list is replaced by the converted table, so a query with no rows returns
             // whatever ConvertDataTable gives for an empty table.
             List<MonthlyPF_PT_ESI_ITChallanDetails> MonthlyPF_PT_ESI_ITChallanDetailss = new List<MonthlyPF_PT_ESI_ITChallanDetails>();
            try
            {
                OpenConnection();


                string strSQL = "SELECT * FROM   MonthlyPF_PT_ESI_ITChallanDetails WHERE PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(strSQL, "", dstMonthlyPF_PT_ESI_ITChallanDetails, "");

                // Maps the first result table onto challan objects through CommonFunction.
                MonthlyPF_PT_ESI_ITChallanDetailss = CommonFunction.ConvertDataTable<MonthlyPF_PT_ESI_ITChallanDetails>(dstMonthlyPF_PT_ESI_ITChallanDetails.Tables[0]);

            }
            finally
            {
                dstMonthlyPF_PT_ESI_ITChallanDetails.Dispose();
                CloseConnection();
            }

            return MonthlyPF_PT_ESI_ITChallanDetailss;
        }

        /// <summary>
        /// Runs the same WHERE as the list method but returns the first result table as it is. Keep
        /// both queries in step if the filter changes.
        /// </summary>
        public System.Data.DataTable GetMonthlyPF_PT_ESI_ITChallanDetailssDataTable(DateTime PayrollMonth)
        {
            DataSet dstMonthlyPF_PT_ESI_ITChallanDetails = new DataSet();

             List<MonthlyPF_PT_ESI_ITChallanDetails> MonthlyPF_PT_ESI_ITChallanDetailss = new List<MonthlyPF_PT_ESI_ITChallanDetails>();
            try
            {
                OpenConnection();


                string strSQL = "SELECT * FROM   MonthlyPF_PT_ESI_ITChallanDetails WHERE PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataset(strSQL, "", dstMonthlyPF_PT_ESI_ITChallanDetails, "");

            }
            finally
            {
                dstMonthlyPF_PT_ESI_ITChallanDetails.Dispose();
                CloseConnection();
            }

            return dstMonthlyPF_PT_ESI_ITChallanDetails.Tables[0];
        }

        /// <summary>
        /// Deletes one challan row by id, but only after checking that payroll is not locked for
        /// the row's month.
        /// </summary>
        public void DeleteMonthlyPF_PT_ESI_ITChallanDetails(int MonthlyPF_PT_ESI_ITChallanId)
        {
            try
            {
                OpenConnection();


                bool IsAnyPRollLocked = false;
                // The month is read from the stored row first, because the lock check works on a
                // month and not on a challan id.
                string strPayrollMonth = "select PayrollMonth from MonthlyPF_PT_ESI_ITChallanDetails WHERE  MonthlyPF_PT_ESI_ITChallanId =" + MonthlyPF_PT_ESI_ITChallanId.ToString();
                // Convert.ToDateTime turns a null scalar result into DateTime.MinValue, and that
                // value is what the lock check then receives.
                DateTime dtPayrollMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(strPayrollMonth));
                PRoll_MonthManagement objPRMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                IsAnyPRollLocked = objPRMonthManagement.udf_IsAnyMonthIsLocked(dtPayrollMonth, 0);
                if (IsAnyPRollLocked)
                {
                    // Throwing here skips the DELETE. The finally block still closes the
                    // connection.
                    throw new Exception("payroll has been locked for this Month., 18, 0");
                }
                // Runs only when no lock was reported, and removes the row with the given id.
                string strSQL = " DELETE  FROM MonthlyPF_PT_ESI_ITChallanDetails WHERE  MonthlyPF_PT_ESI_ITChallanId = " + MonthlyPF_PT_ESI_ITChallanId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strSQL);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
