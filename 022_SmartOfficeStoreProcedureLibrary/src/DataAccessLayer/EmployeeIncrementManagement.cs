/*
 * Reads and writes rows of PRoll_EmployeeIncrement, each a salary change for one employee and
 * salary head from an effective date, held as an amount, a percentage and gross/CTC figures before
 * and after. Each method opens the connection inherited from DatabaseGlobal, builds a SQL string
 * from the argument values, runs it through the base class's payroll execute or fill helpers, and
 * closes the connection in a finally block so it is released even when the query throws. Adding,
 * editing and deleting an increment also write an audit entry tied to the employee. Deletion first
 * reads the row and refuses to go on when a payroll month covering its effective date is locked
 * for that employee. The two listing methods filter by the date range of a financial year.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
 
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
   /// <summary>
   /// Per-tenant data access for employee increments; an instance keeps the tenant context and
   /// session user it was built with for its whole lifetime.
   /// </summary>
   public class EmployeeIncrementManagement : DatabaseGlobal
    {

        /// <summary>
        /// Kept so DeleteEmployeeIncrement can build a PRoll_MonthManagement against the same
        /// tenant.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user, passed on to the month-lock helper built during deletion.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built once in the constructor with the same tenant and user, so audit entries go to the
        /// same tenant as the data changes they describe.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// base(tenant) supplies the connection and the query helpers that every method here uses.
        /// </summary>
        public EmployeeIncrementManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        #region methods for EmployeeIncrement

        /// <summary>
        /// Inserts all nine supplied columns; EmployeeIncrementId is not part of the column list,
        /// so the new row's id is left to the database. EffectiveFrom is written as a quoted
        /// yyyy-MM-dd literal, so any time part of the DateTime is dropped.
        /// </summary>
        public void AddEmployeeIncrement(EmployeeIncrement objEmployeeIncrement)
        {
            try
            {
                OpenConnection();
                string strSQL = " INSERT INTO PRoll_EmployeeIncrement (EmployeeId, SalaryHeadId, EffectiveFrom, IncrementByAmount, IncrementByPercentage,   " +
                   "OldGross,OldCTC,NewGross,NewCTC)" +
                   "     Values ( " + objEmployeeIncrement.EmployeeId.ToString() + ", " + objEmployeeIncrement.SalaryHeadId.ToString() + ", " +
                   "'" + objEmployeeIncrement.EffectiveFrom.ToString("yyyy-MM-dd") + "', " + objEmployeeIncrement.IncrementByAmount.ToString() + ", " + objEmployeeIncrement.IncrementByPercentage.ToString() + ","
                   + objEmployeeIncrement.OldGross.ToString() + "," + objEmployeeIncrement.OldCTC.ToString() + "," + objEmployeeIncrement.NewGross.ToString() +
                   "," + objEmployeeIncrement.NewCTC.ToString() + " ) ";
                // The audit entry below is written only after this statement returns; if it
                // throws, the finally closes the connection and nothing is logged.
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                // With IncrementByAmount 500 and IncrementByPercentage 5 the text reads "... and
                // IncrementByAmount 500 IncrementByPercentage - 5 from AddEmployeeIncrement
                // Screen"; EffectiveFrom uses the default DateTime format here, so it includes a
                // time.
                string e = string.Format("EffectiveFrom {0} and IncrementByAmount {1} IncrementByPercentage - {2} from AddEmployeeIncrement Screen", objEmployeeIncrement.EffectiveFrom, objEmployeeIncrement.IncrementByAmount,
                                                                                                                                                      objEmployeeIncrement.IncrementByPercentage);

                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeIncrement.EmployeeId ,  e, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Updates employee, salary head, effective date, amount and percentage of the row whose
        /// EmployeeIncrementId matches; OldGross, OldCTC, NewGross and NewCTC keep their stored
        /// values. The row count is not checked, so an id that matches nothing still produces an
        /// audit entry.
        /// </summary>
        public void UpdateEmployeeIncrement(EmployeeIncrement objEmployeeIncrement)
        {
            try
            {
                OpenConnection();
                string strSQL = " UPDATE PRoll_EmployeeIncrement SET EmployeeId = " + objEmployeeIncrement.EmployeeId.ToString() + ", " +
                    "SalaryHeadId = " + objEmployeeIncrement.SalaryHeadId.ToString() + ", EffectiveFrom = '" + objEmployeeIncrement.EffectiveFrom.ToString("yyyy-MM-dd") + "', "
                    + "IncrementByAmount = " + objEmployeeIncrement.IncrementByAmount.ToString() 
                    + ", IncrementByPercentage = " + objEmployeeIncrement.IncrementByPercentage.ToString()
                    + "   WHERE  EmployeeIncrementId = "
                    + objEmployeeIncrement.EmployeeIncrementId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                // Same message format and screen name as in AddEmployeeIncrement.
                string e = string.Format("EffectiveFrom {0} and IncrementByAmount {1} IncrementByPercentage - {2} from AddEmployeeIncrement Screen", objEmployeeIncrement.EffectiveFrom, objEmployeeIncrement.IncrementByAmount,
                                                                                                                                                       objEmployeeIncrement.IncrementByPercentage);

                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeIncrement.EmployeeId,  e, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Overload that changes only the IsRejected flag and writes no audit entry;
        /// bool.ToString() puts the bare word True or False into the statement.
        /// </summary>
        public void UpdateEmployeeIncrement(int EmployeeIncrementId, bool IsRejected)
        {
            try
            {
                OpenConnection();
                string strSQL = "update PRoll_EmployeeIncrement  set IsRejected="+IsRejected.ToString()  +
                    " where EmployeeIncrementId=" + EmployeeIncrementId.ToString();
          
                 SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns an object whose EmployeeIncrementId stays 0 when no row matches, so callers test
        /// that id rather than null.
        /// </summary>
        public EmployeeIncrement GetEmployeeIncrementDetails(int EmployeeIncrementId)
        {
            DataSet objDataSet = new DataSet();
            EmployeeIncrement objEmployeeIncrement = new EmployeeIncrement { EmployeeIncrementId = 0 };
            try
            {
                OpenConnection();
                string strSQL = "SELECT *   FROM  PRoll_EmployeeIncrement  WHERE EmployeeIncrementId = " + EmployeeIncrementId.ToString();
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");
                // The connection is closed as soon as the data set is filled; the finally block
                // calls CloseConnection again.
                CloseConnection();

                // Only the first row is read; EmployeeIncrementId is expected to identify a single
                // row.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // These six columns are converted directly, so a DBNull in any of them makes
                    // Convert throw.
                    objEmployeeIncrement.EmployeeIncrementId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeIncrementId"]);
                    objEmployeeIncrement.EmployeeId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeIncrement.SalaryHeadId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["SalaryHeadId"]);
                    objEmployeeIncrement.EffectiveFrom = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["EffectiveFrom"]);
                    objEmployeeIncrement.IncrementByAmount = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["IncrementByAmount"]);
                    objEmployeeIncrement.IncrementByPercentage = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["IncrementByPercentage"]);
                    // The four old/new gross and CTC columns may be DBNull and then become 0.
                    objEmployeeIncrement.OldGross = objDataSet.Tables[0].Rows[0]["OldGross"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["OldGross"]);
                    objEmployeeIncrement.OldCTC = objDataSet.Tables[0].Rows[0]["OldCTC"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["OldCTC"]);
                    objEmployeeIncrement.NewGross = objDataSet.Tables[0].Rows[0]["NewGross"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["NewGross"]);
                    objEmployeeIncrement.NewCTC = objDataSet.Tables[0].Rows[0]["NewCTC"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["NewCTC"]);

                }
                // Returned from inside try; the finally disposes the data set only after all
                // values have been copied into the object.
                return objEmployeeIncrement;
                
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds the list of increments whose EffectiveFrom falls inside the financial year named
        /// by FinancialYear, joined with employee, salary head and department data.
        /// </summary>
        public List<EmployeeIncrement> GetEmployeeIncrements(string FinancialYear)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeIncrement> objEmployeeIncrement = new List<EmployeeIncrement>();
            try
            {
                OpenConnection();
                // CommonFunction turns FinancialYear into begin and end date strings that are
                // placed between # delimiters, the date literal form this query dialect takes.
                string IFinacialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
                // FinancialYear must parse as a short here, or Convert.ToInt16 throws before any
                // query runs.
                int IFinacialPreviousYear = Convert.ToInt16(FinancialYear) + 1;
                string IFinacialYearEndDate = CommonFunction.GetFinancialYearEndYearDateByYear(FinancialYear);


                // The inner joins drop any increment whose employee, salary head or employee's
                // department row is missing; BETWEEN includes both the begin and end dates.
                string strSQL = "SELECT PRoll_EmployeeIncrement.EmployeeIncrementId, PRoll_EmployeeIncrement.EmployeeId, PRoll_EmployeeIncrement.SalaryHeadId, PRoll_EmployeeIncrement.EffectiveFrom, "+
                               "PRoll_EmployeeIncrement.IncrementByAmount, PRoll_EmployeeIncrement.IncrementByPercentage, PRoll_EmployeeIncrement.OldGross, PRoll_EmployeeIncrement.IsRejected, "+
                               "PRoll_EmployeeIncrement.NewGross, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, Employees.Status, "+
                               "PRoll_SalaryHeads.SalaryHeadName, Employees.CompanyId, PRoll_EmployeeIncrement.EmployeeId " +
                                "FROM ((PRoll_EmployeeIncrement INNER JOIN Employees ON (PRoll_EmployeeIncrement.EmployeeId = Employees.EmployeeId) AND (PRoll_EmployeeIncrement.EmployeeId = Employees.EmployeeId)) " +
                                "INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeIncrement.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                                "where PRoll_EmployeeIncrement.EffectiveFrom between #" + IFinacialYearBeginDate + "# and  #" + IFinacialYearEndDate + "#   ";
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

                // CommonFunction.ConvertDataTable builds the returned list from the first table of
                // the result.
                objEmployeeIncrement = CommonFunction.ConvertDataTable<EmployeeIncrement>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objEmployeeIncrement;
        }

        /// <summary>
        /// Runs the same query and filter as GetEmployeeIncrements but hands back the result table
        /// itself instead of a list of objects.
        /// </summary>
        public DataTable GetEmployeeIncrementsDataTable(string FinancialYear)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeIncrement> objEmployeeIncrement = new List<EmployeeIncrement>();
            try
            {
                OpenConnection();
                string IFinacialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
                int IFinacialPreviousYear = Convert.ToInt16(FinancialYear) + 1;
                string IFinacialYearEndDate = CommonFunction.GetFinancialYearEndYearDateByYear(FinancialYear);

                string strSQL = "SELECT PRoll_EmployeeIncrement.EmployeeIncrementId" +
                                ", PRoll_EmployeeIncrement.EmployeeId, PRoll_EmployeeIncrement.SalaryHeadId, PRoll_EmployeeIncrement.EffectiveFrom, " +
                                    "PRoll_EmployeeIncrement.IncrementByAmount, PRoll_EmployeeIncrement.IncrementByPercentage, PRoll_EmployeeIncrement.OldGross" +
                                    ", PRoll_EmployeeIncrement.IsRejected, PRoll_EmployeeIncrement.NewGross, Employees.EmployeeName,Employees.EmployeePhotoVersion" +
                                    ", Employees.EmployeeCode, Employees.Status, PRoll_SalaryHeads.SalaryHeadName, Employees.CompanyId" +
                                    ", PRoll_EmployeeIncrement.EmployeeId FROM ((PRoll_EmployeeIncrement INNER JOIN Employees ON" +
                                    " (PRoll_EmployeeIncrement.EmployeeId = Employees.EmployeeId)" +
                                    " AND (PRoll_EmployeeIncrement.EmployeeId = Employees.EmployeeId)) INNER JOIN PRoll_SalaryHeads" +
                                    " ON PRoll_EmployeeIncrement.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Departments" +
                                    " ON Employees.DepartmentId = Departments.DepartmentId where PRoll_EmployeeIncrement.EffectiveFrom " +
                                    "between #" + IFinacialYearBeginDate + "# and  #" + IFinacialYearEndDate + "#   ";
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
        /// Deletes one increment after checking the payroll lock, then audits it using values read
        /// before the row is gone.
        /// </summary>
        public void DeleteEmployeeIncrement(int EmployeeIncrementId)
        {
            try
            {
                OpenConnection();
                // Reads the fields needed for the lock check and the audit text; if the id matches
                // no row, Rows[0] below throws and nothing is deleted.
                string strSQL = " select EffectiveFrom,IncrementByAmount,IncrementByPercentage,EmployeeId from PRoll_EmployeeIncrement WHERE EmployeeIncrementId = " + EmployeeIncrementId.ToString();
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(strSQL, "", dt, "");
                DateTime dtEffDt = Convert.ToDateTime(dt.Rows[0]["EffectiveFrom"]);
                decimal dcIncmByAmount = Convert.ToDecimal(dt.Rows[0]["IncrementByAmount"]);
                decimal dcIncmByPerc = Convert.ToDecimal(dt.Rows[0]["IncrementByPercentage"]);
                int EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                PRoll_MonthManagement Prollmonth = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // Asks PRoll_MonthManagement whether a locked payroll month covers this effective
                // date for this employee; when it does, the exception stops the method before the
                // DELETE runs.
                bool IsLocked = Prollmonth.udf_IsAnyMonthIsLocked(dtEffDt, EmployeeId);
                if (IsLocked == true)
                    throw new Exception("payroll has been locked for this Month., 18, 0");

                strSQL = "DELETE FROM PRoll_EmployeeIncrement WHERE EmployeeIncrementId = " + EmployeeIncrementId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
                // Uses the values captured before the DELETE, since the row can no longer be read
                // once removed.
                string IAduitLogDesc = string.Format("EffectiveFrom {0} and IncrementByAmount {1} IncrementByPercentage - {2} from DeleteEmployeeIncrement Screen", dtEffDt, dcIncmByAmount, dcIncmByPerc);

                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId,  IAduitLogDesc, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        #endregion
    }
}
