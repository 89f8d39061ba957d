/*
 * Reads and writes per-employee additional earning rows in PRoll_EmployeeAdditionalEarnings by
 * building SQL strings and running them through the inherited SmartOfficePayroll_* helpers. Each
 * public method opens the inherited connection and closes it in a finally block, so the connection
 * is released even when a query or lookup throws. After each add, import, update or delete, it
 * writes an audit entry through AuditLogManagement, using the earning name fetched from
 * AdditionalEarningManagement. Add and import also send a notification through EmployeeManagement.
 * Import replaces rows by deleting before inserting, and also mirrors the row into
 * PRoll_ActualEmployeeAdditionalEarning.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Data;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Inherits the connection handling and the query helpers (ExecuteNonQuery, ExecuteScalar,
    /// FillDataset, FillDataTable) from DatabaseGlobal, which is built from the same tenant
    /// context.
    /// </summary>
    public class EmployeeAdditionalEarningManagement : DatabaseGlobal
    {

        /// <summary>
        /// Kept so that the helper managers created inside each method (employee, additional
        /// earning, salary heads) run against the same tenant as this instance.
        /// </summary>
        readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user passed on to every helper manager and to the audit logger, so their
        /// work is done on behalf of the same user.
        /// </summary>
        readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once in the constructor and reused by every write method to record an audit
        /// entry per affected employee.
        /// </summary>
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// All three dependencies come from the two arguments. The audit logger is built here, so
        /// it exists before any write method runs.
        /// </summary>
        public EmployeeAdditionalEarningManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Applies one earning definition (earning id, pay month, amount, formula and month range)
        /// to every employee listed in EmployeeIds, a comma-separated string. For each employee it
        /// sends a mail, inserts a row and writes an audit entry, in that order.
        /// </summary>
        public void AddEmployeeAdditionalEarnings(EmployeeAdditionalEarning objEmployeeAdditionalEarning)
        {
            try
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                OpenConnection();
                // Splitting on commas and skipping blank pieces means input such as "12,,15,"
                // handles only employees 12 and 15. Each employee is processed fully before the
                // next, so if a later id fails to convert or insert, the earlier employees' rows
                // and mails are already done.
                foreach (string EmpId in objEmployeeAdditionalEarning.EmployeeIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(EmpId))
                    {
                        // Convert.ToInt32 throws on a non-numeric piece. The details are fetched
                        // only to supply the employee code and name for the mail subject.
                        var empDetails = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmpId), "");

                        // The mail goes out before the INSERT for the same employee runs, so a
                        // failing insert still leaves that employee notified.
                        objEmployeeManagement.SendMail(EmpId, objEmployeeAdditionalEarning.PayMonth.ToString("yyyy-MM-dd"), "Additional Earning Window", "Employee Code-->" + empDetails.EmployeeCode + ",EmployeeName-->" + empDetails.EmployeeName + " Additional Earning Window Changes", null, "");

                        // Dates are written as yyyy-MM-dd text. Amount is placed inside quotes
                        // while the id columns are unquoted. FormulaId, FromMonth and ToMonth are
                        // stored as given, so one call gives every listed employee an identical
                        // row.
                        string strQuery = " INSERT INTO PRoll_EmployeeAdditionalEarnings " +

                                          " (EmployeeId, AdditionalEarningId, PayMonth, Amount ,FormulaId , FromMonth , ToMonth)" +

                                          "values(" + EmpId + "," + objEmployeeAdditionalEarning.AdditionalEarningId +
                                          ",'" + objEmployeeAdditionalEarning.PayMonth.ToString("yyyy-MM-dd") + "','" + objEmployeeAdditionalEarning.Amount + "' , " + objEmployeeAdditionalEarning.FormulaId +
                                          " , '" + objEmployeeAdditionalEarning.FromMonth.ToString("yyyy-MM-dd") + "' , '" + objEmployeeAdditionalEarning.ToMonth.ToString("yyyy-MM-dd") + "')";

                        SmartOfficePayroll_ExecuteNonQuery(strQuery, "");

                        // A new manager is created and the earning name is looked up again on
                        // every loop pass, although the earning id is the same for all employees.
                        AdditionalEarningManagement objAdditionalEarningManagement = new AdditionalEarningManagement(_tenantDbContext, objSessionSystemUser);
                        var AdditionalEarningName = objAdditionalEarningManagement.GetAdditionalEarningNameById(objEmployeeAdditionalEarning.AdditionalEarningId);
                        string remarks = string.Format("AdditionalEarningName {0} Amount - {1} and EffectiveFrom {2} from AddEmployeeAdditionalEarnings Screen",
                        AdditionalEarningName, objEmployeeAdditionalEarning.Amount, objEmployeeAdditionalEarning.PayMonth.ToString("yyyy-MM-dd"));
                        // The audit remark uses PayMonth as the effective date, even though the
                        // row also carries FromMonth and ToMonth.
                        objAuditLogManagement.AddAuditLogEntryWithEmployee(EmpId, remarks, "");
                    }
                }

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Imports a single employee's amount for one earning and pay month. It overwrites both the
        /// assigned-earning table and the actual-earning table for that combination, then mails and
        /// audits.
        /// </summary>
        public void ImportEmployeeAdditionalEarnings(EmployeeAdditionalEarning objEmployeeAdditionalEarnings)
        {
            try
            {
                OpenConnection();

                // Deleting any existing rows with the same employee, earning and pay month first
                // means a repeated import leaves one row for that combination rather than adding a
                // duplicate. This date literal is wrapped in # characters, while the INSERT below
                // quotes the date.
                string strQuery = " delete from PRoll_EmployeeAdditionalEarnings where EmployeeId=" + objEmployeeAdditionalEarnings.EmployeeId + " and AdditionalEarningId=" + objEmployeeAdditionalEarnings.AdditionalEarningId +
                                  " and PayMonth=#" + objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");



                // Only EmployeeId, AdditionalEarningId, PayMonth and Amount are written.
                // FormulaId, FromMonth and ToMonth are left to whatever the table supplies for
                // missing columns. Amount is unquoted here, unlike in the add method.
                strQuery = "INSERT INTO PRoll_EmployeeAdditionalEarnings " +

                " (EmployeeId, AdditionalEarningId, PayMonth, Amount)" +

                " values( " + objEmployeeAdditionalEarnings.EmployeeId + ", " + objEmployeeAdditionalEarnings.AdditionalEarningId + ", '" + objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd") + "', " +

                " " + objEmployeeAdditionalEarnings.Amount + ")";



                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");


                // The same delete-then-insert pattern is applied to
                // PRoll_ActualEmployeeAdditionalEarning, keyed by SalaryMonthYear instead of
                // PayMonth, so both tables end up holding the imported amount for that month.
                strQuery = " delete from PRoll_ActualEmployeeAdditionalEarning where EmployeeId=" + objEmployeeAdditionalEarnings.EmployeeId + " and AdditionalEarningId=" + objEmployeeAdditionalEarnings.AdditionalEarningId +
                 " and SalaryMonthYear=#" + objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");

                strQuery = "INSERT INTO PRoll_ActualEmployeeAdditionalEarning " +

                " (EmployeeId, AdditionalEarningId, SalaryMonthYear, Amount)" +

                " values( " + objEmployeeAdditionalEarnings.EmployeeId + ", " + objEmployeeAdditionalEarnings.AdditionalEarningId + ", '" + objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd") + "', " +
                " " + objEmployeeAdditionalEarnings.Amount + ")";
                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");

                // Mail and audit run only after all four statements succeed. An exception in any
                // statement skips them, and the finally block still closes the connection.
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                var empDetails = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(objEmployeeAdditionalEarnings.EmployeeId), "");
                objEmployeeManagement.SendMail(objEmployeeAdditionalEarnings.EmployeeId.ToString(), objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd"), "Additional Earning Window", "Employee Code-->" + empDetails.EmployeeCode + ",EmployeeName-->" + empDetails.EmployeeName + " Additional Earning Window Changes", null, "");



                AdditionalEarningManagement objAdditionalEarningManagement = new AdditionalEarningManagement(_tenantDbContext, objSessionSystemUser);
                var AdditionalEarningName = objAdditionalEarningManagement.GetAdditionalEarningNameById(objEmployeeAdditionalEarnings.AdditionalEarningId);
                string remarks = string.Format("AdditionalEarningName {0} Amount - {1} and EffectiveFrom {2} from ImportEmployeeAdditionalEarnings Screen",
                AdditionalEarningName, objEmployeeAdditionalEarnings.Amount, objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeAdditionalEarnings.EmployeeId, remarks, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row whose EmployeeAdditionalEarningId matches,
        /// including EmployeeId and AdditionalEarningId. A caller must therefore send the full set
        /// of values, not just the changed ones.
        /// </summary>
        public void UpdateEmployeeAdditionalEarnings(EmployeeAdditionalEarning objEmployeeAdditionalEarnings)
        {
            try
            {

                OpenConnection();

                EmployeeAdditionalEarning objPreviousInfo = GetEmployeeAdditionalEarningsDetails(objEmployeeAdditionalEarnings.AdditionalEarningId);

                // The WHERE clause matches only on EmployeeAdditionalEarningId. An id with no row
                // updates nothing, but the audit entry below is still written.
                string strQuery = " UPDATE PRoll_EmployeeAdditionalEarnings SET    EmployeeId =" + objEmployeeAdditionalEarnings.EmployeeId +
                ", AdditionalEarningId =" + objEmployeeAdditionalEarnings.AdditionalEarningId + ", PayMonth ='" + objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd") + "', Amount =" + objEmployeeAdditionalEarnings.Amount +
                " ,FormulaId= " + objEmployeeAdditionalEarnings.FormulaId + " ,FromMonth= '" + objEmployeeAdditionalEarnings.FromMonth.ToString("yyyy-MM-dd") + "' ,ToMonth= '" + objEmployeeAdditionalEarnings.ToMonth.ToString("yyyy-MM-dd") +
                "' WHERE  EmployeeAdditionalEarningId =" + objEmployeeAdditionalEarnings.EmployeeAdditionalEarningId;

                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");


                AdditionalEarningManagement objAdditionalEarningManagement = new AdditionalEarningManagement(_tenantDbContext, objSessionSystemUser);
                var AdditionalEarningName = objAdditionalEarningManagement.GetAdditionalEarningNameById(objEmployeeAdditionalEarnings.AdditionalEarningId);
                // The remark built here carries the text "from ImportEmployeeAdditionalEarnings
                // Screen", so audit entries from updates read the same as those from imports.
                string remarks = string.Format("AdditionalEarningName {0} Amount - {1} and EffectiveFrom {2} from ImportEmployeeAdditionalEarnings Screen",
                AdditionalEarningName, objEmployeeAdditionalEarnings.Amount, objEmployeeAdditionalEarnings.PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeAdditionalEarnings.EmployeeId, remarks, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Loads one row by its primary key into a model. When no row matches, it returns a fresh
        /// object with EmployeeAdditionalEarningId set to 0, so callers test for 0 rather than for
        /// null.
        /// </summary>
        public EmployeeAdditionalEarning GetEmployeeAdditionalEarningsDetails(int EmployeeAdditionalEarningsId)
        {

            DataSet objDataSet = new DataSet();
            EmployeeAdditionalEarning objEmployeeAdditionalEarning = new EmployeeAdditionalEarning();
            objEmployeeAdditionalEarning.EmployeeAdditionalEarningId = 0;

            try
            {
                OpenConnection();

                string strQuery = " SELECT * FROM   PRoll_EmployeeAdditionalEarnings " +
                                " WHERE  EmployeeAdditionalEarningId =" + EmployeeAdditionalEarningsId;
                SmartOfficePayroll_FillDataset(strQuery, "", objDataSet, "");

                // Only the first row is read; the key lookup is expected to return at most one.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objEmployeeAdditionalEarning.EmployeeAdditionalEarningId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeAdditionalEarningId"]);
                    objEmployeeAdditionalEarning.EmployeeId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeId"]);
                    // AdditionalEarningId and FormulaId are converted with ToInt16, so stored
                    // values outside the Int16 range would throw here.
                    objEmployeeAdditionalEarning.AdditionalEarningId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["AdditionalEarningId"]);
                    objEmployeeAdditionalEarning.PayMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonth"]);
                    // A NULL FormulaId becomes 0, and 0 selects the single-month branch below.
                    objEmployeeAdditionalEarning.FormulaId = (objDataSet.Tables[0].Rows[0]["FormulaId"] != DBNull.Value ? Convert.ToInt16(objDataSet.Tables[0].Rows[0]["FormulaId"]) : 0);
                    objEmployeeAdditionalEarning.Amount = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["Amount"]);
                    // MMM-yyyy yields a three-letter month followed by the four-digit year, for
                    // example a March pay month shows as Mar and its year.
                    objEmployeeAdditionalEarning.FormattedPayMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonth"]).ToString("MMM-yyyy");
                    // A positive FormulaId means the row has its own FromMonth and ToMonth
                    // columns, which are read as dates and formatted. Any other value means those
                    // columns are not used.
                    if (objEmployeeAdditionalEarning.FormulaId > 0)
                    {
                        objEmployeeAdditionalEarning.FormattedFromMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["FromMonth"]).ToString("MMM-yyyy");
                        objEmployeeAdditionalEarning.FormattedToMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["ToMonth"]).ToString("MMM-yyyy");
                        objEmployeeAdditionalEarning.FromMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["FromMonth"]);
                        objEmployeeAdditionalEarning.ToMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["ToMonth"]);
                    }
                    else
                    {
                        // Without a formula, the range collapses to the pay month. From and To, in
                        // both raw and formatted forms, equal PayMonth, so screens showing a range
                        // show a single month.
                        objEmployeeAdditionalEarning.FormattedFromMonth = objEmployeeAdditionalEarning.FormattedPayMonth;
                        objEmployeeAdditionalEarning.FormattedToMonth = objEmployeeAdditionalEarning.FormattedPayMonth;
                        objEmployeeAdditionalEarning.FromMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonth"]);
                        objEmployeeAdditionalEarning.ToMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonth"]);
                    }


                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objEmployeeAdditionalEarning;
        }

        /// <summary>
        /// Returns the earnings of one pay month for active employees (RecordStatus=1), joined with
        /// employee, company, department and earning-name data. The list is narrowed by the session
        /// user's access filter.
        /// </summary>
        public List<EmployeeAdditionalEarning> GetEmployeeAdditionalEarnings(DateTime PayMonth)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeAdditionalEarning> objEmployeeAdditionalEarnings = new List<EmployeeAdditionalEarning>();

            try
            {
                OpenConnection();

                // The inner joins drop any earning row whose employee, company, department or
                // earning definition has no match. PayMonth must equal the given date exactly, so
                // the caller needs to pass the same day-of-month that was stored.
                string strQuery = "SELECT " +
                    "    PRoll_EmployeeAdditionalEarnings.EmployeeAdditionalEarningId, PRoll_EmployeeAdditionalEarnings.EmployeeId, PRoll_EmployeeAdditionalEarnings.PayMonth, " +
                    "PRoll_AdditionalEarning.IsTaxable, PRoll_EmployeeAdditionalEarnings.Amount, Employees.EmployeeName,Employees.EmployeePhotoVersion," +
                    "Employees.CompanyId, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentFName, Departments.DepartmentSName," +
                    "PRoll_AdditionalEarning.AdditionalEarningName" +
                    " FROM         PRoll_EmployeeAdditionalEarnings INNER JOIN " +
                    "  Employees ON PRoll_EmployeeAdditionalEarnings.EmployeeId = Employees.EmployeeId INNER JOIN " +
                    "  Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                    "   Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN " +
                    "  PRoll_AdditionalEarning ON PRoll_EmployeeAdditionalEarnings.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId " +
                    "   where  Employees.RecordStatus=1 and  PayMonth='" + PayMonth.ToString("yyyy-MM-dd") + "'";

                //add condition for user access [start]
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The filter text comes from EmployeeManagement. It is appended with " and " only
                // when it is non-blank, so an empty filter leaves the query unrestricted beyond
                // the active and month conditions.
                var empFilter = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression("", "");
                if (!string.IsNullOrWhiteSpace(empFilter))
                    strQuery += " and " + empFilter;
                //add condition for user access [end]


                SmartOfficePayroll_FillDataset(strQuery, "", objDataSet, "");

                // The first result table is handed to CommonFunction.ConvertDataTable to produce
                // the returned list. The list starts empty, so a month with no rows yields an
                // empty list rather than null.
                objEmployeeAdditionalEarnings = CommonFunction.ConvertDataTable<EmployeeAdditionalEarning>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objEmployeeAdditionalEarnings;
        }

        /// <summary>
        /// Runs the same month query as the list version but returns the raw first table. It nests
        /// the joins in parentheses, wraps the date in # characters, omits DepartmentSName and does
        /// not append the access-wise employee filter.
        /// </summary>
        public DataTable GetEmployeeAdditionalEarningsDataTable(DateTime PayMonth)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeAdditionalEarning> objEmployeeAdditionalEarnings = new List<EmployeeAdditionalEarning>();

            try
            {
                OpenConnection();

                string strQuery = "SELECT " +
                    "    PRoll_EmployeeAdditionalEarnings.EmployeeAdditionalEarningId, PRoll_EmployeeAdditionalEarnings.EmployeeId, PRoll_EmployeeAdditionalEarnings.PayMonth, " +
                    "PRoll_AdditionalEarning.IsTaxable, PRoll_EmployeeAdditionalEarnings.Amount, Employees.EmployeeName,Employees.EmployeePhotoVersion," +
                    "Employees.CompanyId, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentFName,PRoll_AdditionalEarning.AdditionalEarningName" +
                    " FROM   (((" +
                    "      PRoll_EmployeeAdditionalEarnings INNER JOIN " +
                    "  Employees ON PRoll_EmployeeAdditionalEarnings.EmployeeId = Employees.EmployeeId) INNER JOIN " +
                    "  Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN " +
                    "   Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN " +
                    "  PRoll_AdditionalEarning ON PRoll_EmployeeAdditionalEarnings.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId" +
                    " where  Employees.RecordStatus=1 and  PayMonth=#" + PayMonth.ToString("yyyy-MM-dd") + "#";
                // The DataSet is disposed in the finally block before the return reads its first
                // table, and the list declared above is never filled.
                SmartOfficePayroll_FillDataset(strQuery, "", objDataSet, "");


            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];

        }

        /// <summary>
        /// Removes one earning row by its key, but first refuses when payroll is locked for that
        /// row's pay month. The earning name, amount and pay month are captured before the delete
        /// so the audit remark can still describe the removed row.
        /// </summary>
        public void DeleteEmployeeAdditionalEarnings(int EmployeeAdditionalEarningsId)
        {
            try
            {

                OpenConnection();

                string strQuery = "select PayMonth from PRoll_EmployeeAdditionalEarnings WHERE  EmployeeAdditionalEarningId =" + EmployeeAdditionalEarningsId;
                // The scalar read gives the pay month used for the lock check. The exception at
                // the lock check is thrown before any row is read or deleted, and the finally
                // block still closes the connection.
                DateTime PayMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(strQuery, ""));
                AssignSalaryHeadsManagement objAssignSalaryHeadsManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                bool IsAnyMonthIsLocked = objAssignSalaryHeadsManagement.udf_IsAnyMonthIsLocked(PayMonth);
                if (IsAnyMonthIsLocked)
                {
                    throw new Exception("payroll has been locked for this Month., 18, 0");
                }

                // The row is read again for the values needed after deletion. Once the DELETE
                // runs, they can no longer be queried.
                strQuery = "Select AdditionalEarningId,EmployeeId,Amount,PayMonth from PRoll_EmployeeAdditionalEarnings WHERE  EmployeeAdditionalEarningId =" + EmployeeAdditionalEarningsId;
                DataTable dt = SmartOfficePayroll_FillDataTable(strQuery, "");
                int additionalEarningId = Convert.ToInt32(dt.Rows[0]["AdditionalEarningId"]);
                int empId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                decimal amt = Convert.ToDecimal(dt.Rows[0]["Amount"]);
                DateTime payMonth = Convert.ToDateTime(dt.Rows[0]["PayMonth"]);


                // Only PRoll_EmployeeAdditionalEarnings is touched. Rows written to
                // PRoll_ActualEmployeeAdditionalEarning by the import method are left as they are.
                strQuery = "Delete from PRoll_EmployeeAdditionalEarnings WHERE  EmployeeAdditionalEarningId =" + EmployeeAdditionalEarningsId;
                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");

                AdditionalEarningManagement objAdditionalEarningManagement = new AdditionalEarningManagement(_tenantDbContext, objSessionSystemUser);
                var AdditionalEarningName = objAdditionalEarningManagement.GetAdditionalEarningNameById(additionalEarningId);
                string remarks = string.Format("AdditionalEarningName {0} Amount - {1} and EffectiveFrom {2} from DeleteEmployeeAdditionalEarnings Screen",
                AdditionalEarningName, amt, payMonth.ToString("yyyy-MM-dd"));
                // The audit entry uses the employee id and values read before the delete, so it
                // records what was removed.
                objAuditLogManagement.AddAuditLogEntryWithEmployee(empId, remarks, "");

            }
            finally
            {
                CloseConnection();
            }
        }

    }
}
