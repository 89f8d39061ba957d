/*
 * Manages per-employee additional deductions in PRoll_EmployeeAdditionalDeductions: bulk adds for
 * a comma-separated list of employees, updates, single-record and per-month reads, an import that
 * replaces matching rows, and deletes. Each method opens the inherited connection, runs
 * concatenated SQL through the SmartOfficePayroll_ helpers and closes the connection in a finally
 * block. The add, update, import and delete methods also look up the deduction's name through
 * AdditionalDeductionManagement and record an audit entry under the employee. Add and update fetch
 * the employee through EmployeeManagement and send a change mail before writing. Deleting by
 * record id is refused when AssignSalaryHeadsManagement reports the pay month as locked. The
 * full-and-final path works only on the 'Short of Notice Period' deduction and creates it when
 * absent.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// One instance serves one tenant and one session user. Helper managers created inside the
    /// methods receive the same pair, so mail, lookups and audit entries run in that context.
    /// </summary>
    public class EmployeeAdditionalDeductionManagement : DatabaseGlobal
    {
        #region Object
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Used by the write methods to record each change against the affected employee.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;

        #region Constructor
        public EmployeeAdditionalDeductionManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        #endregion
        #endregion

        /// <summary>
        /// Applied only to AccountNumber, the one free-text value these statements write. Doubling
        /// each quote keeps the value inside its quoted literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region EmployeeAdditionalDeductions



        /// <summary>
        /// For each id in EmployeeIds, the steps run in order: load the employee, send the change
        /// mail, insert the row, then write the audit entry that names the deduction. The loop
        /// stops at the first exception, so ids before it have completed every step and ids after
        /// it are untouched.
        /// </summary>
        public void AddEmployeeAdditionalDeductions(EmployeeAdditionalDeduction objEmployeeAdditionalDeduction)
        {
            try
            {
                EmployeeManagement objEmpMgmt = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                OpenConnection();


                // Doubled or trailing commas produce empty items. For example, "12,,15," splits
                // into 12, empty, 15, empty, and only 12 and 15 get a row.
                foreach (var item in objEmployeeAdditionalDeduction.EmployeeIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        // Convert.ToInt32 accepts digits surrounded by whitespace, but a
                        // non-numeric item throws FormatException and ends the loop.
                        Employee objEmployee = objEmpMgmt.GetEmployeeDetails(Convert.ToInt32(item), "");

                        // The mail goes out before the insert for the same id, so an insert that
                        // then fails still leaves a sent mail.
                        objEmpMgmt.SendMail(item.ToString(), objEmployeeAdditionalDeduction.PayMonth.ToString("yyyy-MM-dd"), "Additional Deduction Window", "Employee Code-->" + objEmployee.EmployeeCode + ",EmployeeName-->" + objEmployee.EmployeeName + " Additional Deduction Window Changes", null, "");

                        // Each listed employee gets a row with the same deduction, month, amount,
                        // flags, formula, FromMonth/ToMonth range and account number. All dates
                        // are written as yyyy-MM-dd.
                        string sqlstring = " INSERT INTO PRoll_EmployeeAdditionalDeductions (EmployeeId, AdditionalDeductionId, PayMonth, IsTaxable, Amount,IsIncludeInFFS,FormulaId, FromMonth , ToMonth,AccountNumber)" +
                            "values(" + item + "," + objEmployeeAdditionalDeduction.AdditionalDeductionId.ToString() + ",'" + objEmployeeAdditionalDeduction.PayMonth.ToString("yyyy-MM-dd") + "','" + objEmployeeAdditionalDeduction.IsTaxable.ToString() + "'," + objEmployeeAdditionalDeduction.Amount.ToString() + "," + objEmployeeAdditionalDeduction.IsIncludeInFFS.ToString() + "," + objEmployeeAdditionalDeduction.FormulaId.ToString() + " , '" + objEmployeeAdditionalDeduction.FromMonth.ToString("yyyy-MM-dd") + "' , '" + objEmployeeAdditionalDeduction.ToMonth.ToString("yyyy-MM-dd") + "','" + EscapeSql(objEmployeeAdditionalDeduction.AccountNumber) + "')";
                        SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                        // A fresh AdditionalDeductionManagement is created for each employee, and
                        // the name it returns is used only in the audit text.
                        AdditionalDeductionManagement objAdditionalDeductionManagement = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
                        string AdditionDeductionName = objAdditionalDeductionManagement.GetAdditionalDeductionNameById(objEmployeeAdditionalDeduction.AdditionalDeductionId);

                        string auditMessage = string.Format("AdditionalDeductionName {0} Amount - {1} and PayMonth {2} from AddEmployeeAdditionalDeductions Screen", AdditionDeductionName, objEmployeeAdditionalDeduction.Amount, objEmployeeAdditionalDeduction.PayMonth.ToString("yyyy-MM-dd"));
                        // The audit entry is filed under the item string for this employee.
                        objAuditLogManagement.AddAuditLogEntryWithEmployee(item, auditMessage, "");
                    }

                }

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// The mail is sent before the UPDATE runs. FormulaId is not in the SET list, so it keeps
        /// its stored value, while every other listed column is overwritten from the object.
        /// </summary>
        public void UpdateEmployeeAdditionalDeductions(EmployeeAdditionalDeduction objEmployeeAdditionalDeductions)
        {
            try
            {
                EmployeeManagement objEmpMgmt = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                // The employee lookup and the mail both go through a separate EmployeeManagement
                // object and happen before this instance opens its connection.
                Employee objEmployee = objEmpMgmt.GetEmployeeDetails(Convert.ToInt32(objEmployeeAdditionalDeductions.EmployeeId), "");

                EmployeeAdditionalDeduction objEmpAddition = GetEmployeeAdditionalDeductionsDetails(objEmployeeAdditionalDeductions.AdditionalDeductionId);

                objEmpMgmt.SendMail(objEmployeeAdditionalDeductions.EmployeeId.ToString(), objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd"), "Additional Deduction Window", "Employee Code-->" + objEmployee.EmployeeCode + ",EmployeeName-->" + objEmployee.EmployeeName + " Additional Deduction Window Changes", null, "");

                OpenConnection();
                // The row is found by EmployeeAdditionalDeductionId, and EmployeeId is among the
                // overwritten columns, so an update can move a deduction to a different employee.
                string sqlstring = " UPDATE PRoll_EmployeeAdditionalDeductions SET EmployeeId =" + objEmployeeAdditionalDeductions.EmployeeId.ToString() +
                    ", AdditionalDeductionId = " + objEmployeeAdditionalDeductions.AdditionalDeductionId.ToString() +
                    ", PayMonth ='" + objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd") +
                    "', IsTaxable ='" + objEmployeeAdditionalDeductions.IsTaxable.ToString() +
                    "', Amount ='" + objEmployeeAdditionalDeductions.Amount.ToString() +
                    "',IsIncludeInFFS='" + objEmployeeAdditionalDeductions.IsIncludeInFFS.ToString() +
                    "',AccountNumber='" + EscapeSql(objEmployeeAdditionalDeductions.AccountNumber) +
                    "' ,FromMonth= '" + objEmployeeAdditionalDeductions.FromMonth.ToString("yyyy-MM-dd") +
                    "' ,ToMonth= '" + objEmployeeAdditionalDeductions.ToMonth.ToString("yyyy-MM-dd") +
                    "' WHERE  EmployeeAdditionalDeductionId =" + objEmployeeAdditionalDeductions.EmployeeAdditionalDeductionId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                AdditionalDeductionManagement objAdditionalDeductionManagement = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
                string AdditionDeductionName = objAdditionalDeductionManagement.GetAdditionalDeductionNameById(objEmployeeAdditionalDeductions.AdditionalDeductionId);

                string auditMessage = string.Format("AdditionalDeductionName {0} Amount - {1} and PayMonth {2} from UpdateEmployeeAdditionalDeductions Screen", AdditionDeductionName, objEmployeeAdditionalDeductions.Amount, objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd"));
                // The audit entry is filed under the EmployeeId carried on the object, which is
                // the employee after the update.
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeAdditionalDeductions.EmployeeId, auditMessage, "");


            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Returns an object whose EmployeeAdditionalDeductionId is 0 when no row matches.
        /// Otherwise it fills the object from the record joined to PRoll_AdditionalDeductions,
        /// which supplies the deduction name.
        /// </summary>
        public EmployeeAdditionalDeduction GetEmployeeAdditionalDeductionsDetails(int EmployeeAdditionalDeductionsId)
        {
            DataSet objDataSet = new DataSet();
            EmployeeAdditionalDeduction obj = new EmployeeAdditionalDeduction();
            obj.EmployeeAdditionalDeductionId = 0;



            try
            {
                OpenConnection();
                // Because of the INNER JOIN, a record whose AdditionalDeductionId has no master
                // row is not found either and gives the same 0 result.
                string sqlstring = "SELECT     EmployeeAdditionalDeductionId, EmployeeId,PayMonth, IsTaxable, Amount,PRoll_AdditionalDeductions.AdditionalDeductionId,AdditionalDeductionName, IsIncludeInFFS, FormulaId, FromMonth, ToMonth, AccountNumber FROM PRoll_EmployeeAdditionalDeductions " +
                    "INNER JOIN  PRoll_AdditionalDeductions ON PRoll_EmployeeAdditionalDeductions.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId " +
                    "WHERE     EmployeeAdditionalDeductionId = " + EmployeeAdditionalDeductionsId.ToString();
                SmartOfficePayroll_FillDataset(sqlstring, "", objDataSet, "");
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    obj.EmployeeAdditionalDeductionId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeAdditionalDeductionId"]);
                    obj.EmployeeId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeId"]);
                    obj.AdditionalDeductionId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["AdditionalDeductionId"]);
                    obj.PayMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonth"]);
                    // MMM-yyyy produces the current culture's abbreviated month name, a dash and
                    // the four-digit year.
                    obj.FormattedPayMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonth"]).ToString("MMM-yyyy");
                    obj.AdditionalDeductionName = Convert.ToString(objDataSet.Tables[0].Rows[0]["AdditionalDeductionName"]);
                    obj.IsTaxable = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsTaxable"]);
                    // A NULL IsIncludeInFFS reads as false without reaching Convert.ToBoolean.
                    obj.IsIncludeInFFS = objDataSet.Tables[0].Rows[0]["IsIncludeInFFS"] != DBNull.Value && Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsIncludeInFFS"]);
                    obj.Amount = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["Amount"]);
                    // A NULL FormulaId becomes 0.
                    obj.FormulaId = objDataSet.Tables[0].Rows[0]["FormulaId"] != DBNull.Value ? Convert.ToInt32(objDataSet.Tables[0].Rows[0]["FormulaId"]) : 0;
                    // For a NULL FromMonth or ToMonth, the formatted text is the literal
                    // 1900-01-01 rather than MMM-yyyy. The DateTime properties set below get the
                    // same 1900-01-01 value, so that value marks an unset end of the range.
                    obj.FormattedFromMonth = objDataSet.Tables[0].Rows[0]["FromMonth"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["FromMonth"]).ToString("MMM-yyyy");
                    obj.FormattedToMonth = objDataSet.Tables[0].Rows[0]["ToMonth"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["ToMonth"]).ToString("MMM-yyyy");
                    obj.FromMonth = objDataSet.Tables[0].Rows[0]["FromMonth"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["FromMonth"]);
                    obj.ToMonth = objDataSet.Tables[0].Rows[0]["ToMonth"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["ToMonth"]);
                    // A NULL AccountNumber becomes an empty string.
                    obj.AccountNumber = objDataSet.Tables[0].Rows[0]["AccountNumber"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["AccountNumber"]);
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return obj;
        }



        /// <summary>
        /// Lists every deduction row whose PayMonth equals the given value as yyyy-MM-dd, limited
        /// to employees with RecordStatus 1. The inner joins to the deduction master, company and
        /// department drop any row that is missing one of them.
        /// </summary>
        public List<EmployeeAdditionalDeduction> GetEmployeeAdditionalDeductions(DateTime PayMonth)
        {
            DataSet dsEmployeeAdditionalDeductionsList = new DataSet();
            List<EmployeeAdditionalDeduction> listEmployeeAdditionalDeductions = new List<EmployeeAdditionalDeduction>();
            try
            {
                OpenConnection();
                string sqlstring = "SELECT     EmployeeAdditionalDeductionId, PRoll_EmployeeAdditionalDeductions.EmployeeId,AccountNumber, AdditionalDeductionName,AccountNumber, PayMonth, IsTaxable, Amount,IsIncludeInFFS,  EmployeeName, EmployeeCode,Employees.CompanyId, CompanySName, DepartmentFName, Departments.DepartmentSName FROM         PRoll_EmployeeAdditionalDeductions   " +
                    "INNER JOIN  PRoll_AdditionalDeductions ON PRoll_EmployeeAdditionalDeductions.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId " +
                    "INNER JOIN    Employees ON PRoll_EmployeeAdditionalDeductions.EmployeeId = Employees.EmployeeId " +
                    "INNER JOIN  Companies ON Employees.CompanyId = Companies.CompanyId " +
                    "INNER JOIN     Departments ON Employees.DepartmentId = Departments.DepartmentId   where  Employees.RecordStatus=1 " +
                    "and  PayMonth='" + PayMonth.ToString("yyyy-MM-dd") + "'";
                SmartOfficePayroll_FillDataset(sqlstring, "", dsEmployeeAdditionalDeductionsList, "");

                // CommonFunction.ConvertDataTable turns the rows of the first result table into
                // EmployeeAdditionalDeduction objects.
                listEmployeeAdditionalDeductions = CommonFunction.ConvertDataTable<EmployeeAdditionalDeduction>(dsEmployeeAdditionalDeductionsList.Tables[0]);
            }
            finally
            {
                dsEmployeeAdditionalDeductionsList.Dispose();
                CloseConnection();
            }
            return listEmployeeAdditionalDeductions;
        }



        /// <summary>
        /// Returns the same monthly selection as GetEmployeeAdditionalDeductions, but as a
        /// DataTable without IsIncludeInFFS or DepartmentSName. The joins are parenthesised, and
        /// PayMonth is given as a #-delimited date literal instead of a quoted one.
        /// </summary>
        public DataTable GetEmployeeAdditionalDeductionsDataTable(DateTime PayMonth)
        {
            DataSet dsEmployeeAdditionalDeductionsList = new DataSet();
            try
            {
                OpenConnection();
                string sqlstring = " SELECT     EmployeeAdditionalDeductionId, PRoll_EmployeeAdditionalDeductions.EmployeeId,AccountNumber, AdditionalDeductionName, PayMonth, IsTaxable, Amount,  EmployeeName, EmployeeCode,Employees.CompanyId, CompanySName, DepartmentFName FROM  (((" +
                    "        PRoll_EmployeeAdditionalDeductions   INNER JOIN  PRoll_AdditionalDeductions ON PRoll_EmployeeAdditionalDeductions.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId )" +
                    " INNER JOIN    Employees ON PRoll_EmployeeAdditionalDeductions.EmployeeId = Employees.EmployeeId )" +
                    " INNER JOIN  Companies ON Employees.CompanyId = Companies.CompanyId )" +
                    " INNER JOIN     Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                    " where  Employees.RecordStatus=1 and  PayMonth=#" + PayMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(sqlstring, "", dsEmployeeAdditionalDeductionsList, "");
            }
            finally
            {
                dsEmployeeAdditionalDeductionsList.Dispose();
                CloseConnection();
            }
            return dsEmployeeAdditionalDeductionsList.Tables[0];
        }


        /// <summary>
        /// Selects the same columns as GetEmployeeAdditionalDeductionsDataTable, but for one record
        /// id and without the RecordStatus filter, so records of employees with any status are
        /// returned.
        /// </summary>
        public DataTable GetEmployeeAdditionalDeductionsViewDataTable(int EmployeeAdditionalDeductionId)
        {
            DataSet dsEmployeeAdditionalDeductionsList = new DataSet();
            try
            {
                OpenConnection();


                string sqlstring = " SELECT     EmployeeAdditionalDeductionId, PRoll_EmployeeAdditionalDeductions.EmployeeId,AccountNumber, AdditionalDeductionName, PayMonth, IsTaxable, Amount,  EmployeeName, EmployeeCode,Employees.CompanyId, CompanySName, DepartmentFName FROM  (((" +
                                        "        PRoll_EmployeeAdditionalDeductions   INNER JOIN  PRoll_AdditionalDeductions ON PRoll_EmployeeAdditionalDeductions.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId )" +
                                        " INNER JOIN    Employees ON PRoll_EmployeeAdditionalDeductions.EmployeeId = Employees.EmployeeId )" +
                                        " INNER JOIN  Companies ON Employees.CompanyId = Companies.CompanyId )" +
                                        " INNER JOIN     Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                                        " where EmployeeAdditionalDeductionId= " + EmployeeAdditionalDeductionId.ToString();
                SmartOfficePayroll_FillDataset(sqlstring, "", dsEmployeeAdditionalDeductionsList, "");
            }
            finally
            {
                dsEmployeeAdditionalDeductionsList.Dispose();
                CloseConnection();
            }
            return dsEmployeeAdditionalDeductionsList.Tables[0];
        }


        /// <summary>
        /// Replaces rather than adds: any row with the same EmployeeId, AdditionalDeductionId and
        /// PayMonth is deleted before the insert, so importing the same line twice leaves a single
        /// row. The same delete-then-insert runs on PRoll_ActualEmployeeAdditionalDeduction, keyed
        /// on SalaryMonthYear, so both tables end up holding the imported amount.
        /// </summary>
        public void ImportEmployeeAdditionalDeductions(EmployeeAdditionalDeduction objEmployeeAdditionalDeductions)
        {
            try
            {
                OpenConnection();
                // The delete matches PayMonth as a #-delimited literal, while the insert that
                // follows writes it as a quoted string.
                string sqlstring = " delete from PRoll_EmployeeAdditionalDeductions where EmployeeId=" + objEmployeeAdditionalDeductions.EmployeeId.ToString() + " and AdditionalDeductionId=" + objEmployeeAdditionalDeductions.AdditionalDeductionId.ToString() + " and PayMonth=#" + objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                // Imported rows are always written with IsTaxable and IsIncludeInFFS set to
                // 'False', and FormulaId, FromMonth and ToMonth are not supplied.
                sqlstring = "INSERT INTO PRoll_EmployeeAdditionalDeductions (EmployeeId, AdditionalDeductionId, PayMonth, Amount , IsTaxable , IsIncludeInFFS,AccountNumber)  values( " + objEmployeeAdditionalDeductions.EmployeeId.ToString() + ", " + objEmployeeAdditionalDeductions.AdditionalDeductionId.ToString() + ", '" + objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd") + "', " + objEmployeeAdditionalDeductions.Amount.ToString() + " , 'False' , 'False','" + EscapeSql(objEmployeeAdditionalDeductions.AccountNumber) + "')";
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                sqlstring = " delete from PRoll_ActualEmployeeAdditionalDeduction where EmployeeId=" + objEmployeeAdditionalDeductions.EmployeeId.ToString() + " and AdditionalDeductionId=" + objEmployeeAdditionalDeductions.AdditionalDeductionId.ToString() + " and SalaryMonthYear=#" + objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                sqlstring = "INSERT INTO PRoll_ActualEmployeeAdditionalDeduction (EmployeeId, AdditionalDeductionId, SalaryMonthYear, Amount)  values( " + objEmployeeAdditionalDeductions.EmployeeId.ToString() + ", " + objEmployeeAdditionalDeductions.AdditionalDeductionId.ToString() + ", '" + objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd") + "', " + objEmployeeAdditionalDeductions.Amount.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                AdditionalDeductionManagement objAdditionalDeductionManagement = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
                string AdditionDeductionName = objAdditionalDeductionManagement.GetAdditionalDeductionNameById(objEmployeeAdditionalDeductions.AdditionalDeductionId);

                string auditMessage = string.Format("AdditionalDeductionName {0} Amount - {1} and PayMonth {2} from ImportEmployeeAdditionalDeductions Screen", AdditionDeductionName, objEmployeeAdditionalDeductions.Amount, objEmployeeAdditionalDeductions.PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeAdditionalDeductions.EmployeeId, auditMessage, "");

            }
            finally
            {
                CloseConnection();
            }
        }



        /// <summary>
        /// Reads the record first, because its month drives the lock check and its amount, month,
        /// deduction and employee drive the audit text after the row is gone. An id with no row
        /// makes Rows[0] throw IndexOutOfRangeException before anything is deleted.
        /// </summary>
        public void DeleteEmployeeAdditionalDeductions(int EmployeeAdditionalDeductionsId)
        {
            try
            {
                OpenConnection();

                string sqlstring = "select PayMonth,AdditionalDeductionId,Amount,EmployeeId from PRoll_EmployeeAdditionalDeductions WHERE  EmployeeAdditionalDeductionId =" + EmployeeAdditionalDeductionsId.ToString();
                DataTable dtGetEmpAdd_Ded = SmartOfficePayroll_FillDataTable(sqlstring, "");

                // These Convert calls throw InvalidCastException if a column is NULL, which also
                // stops the method before the delete.
                int AdditionalDeductionId = Convert.ToInt32(dtGetEmpAdd_Ded.Rows[0]["AdditionalDeductionId"]);
                int EmployeeId = Convert.ToInt32(dtGetEmpAdd_Ded.Rows[0]["EmployeeId"]);
                decimal EmpAmount = Convert.ToDecimal(dtGetEmpAdd_Ded.Rows[0]["Amount"]);
                DateTime PayMonth = Convert.ToDateTime(dtGetEmpAdd_Ded.Rows[0]["PayMonth"]);

                AssignSalaryHeadsManagement objPayrollManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                // A locked pay month throws before the DELETE, leaving the row in place.
                bool islockMonth = objPayrollManagement.udf_IsAnyMonthIsLocked(PayMonth);
                if (islockMonth)
                    throw new Exception("payroll has been locked for this Month., 18, 0");

                sqlstring = " DELETE  FROM   PRoll_EmployeeAdditionalDeductions WHERE  EmployeeAdditionalDeductionId =" + EmployeeAdditionalDeductionsId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");


                // This lookup runs after the DELETE, when the record id no longer matches a row,
                // so the audit message below relies on the values captured before deletion.
                EmployeeAdditionalDeduction objEmp = GetEmployeeAdditionalDeductionsDetails(EmployeeAdditionalDeductionsId);

                AdditionalDeductionManagement objAdditionalDeductionManagement = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
                string AdditionDeductionName = objAdditionalDeductionManagement.GetAdditionalDeductionNameById(AdditionalDeductionId);

                string auditMessage = string.Format("AdditionalDeductionName {0} Amount - {1} and PayMonth {2} from DeleteEmployeeAdditionalDeductions Screen", AdditionDeductionName, EmpAmount, PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, auditMessage, "");

            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Removes the 'Short of Notice Period' deduction rows of one employee, whose id arrives as
        /// text.
        /// </summary>
        public void DeleteEmployeeAdditionalDeductions_FullAndFinalSettlement(string EmployeeId)
        {
            try
            {
                OpenConnection();

                // The deduction id is fetched or created first, and that call opens and closes the
                // connection itself.
                int AdditionalDeductionId = GetShortFallDeductionId_FullAndFinalSettlement();

                // Converting the text through Convert.ToInt32 turns it into a plain integer, so "
                // 42" becomes 42. Non-numeric text throws FormatException before any SQL runs.
                string safeEmployeeId = Convert.ToInt32(EmployeeId).ToString();

                string sqlstring = " Select *  FROM   PRoll_EmployeeAdditionalDeductions  WHERE  EmployeeId =" + safeEmployeeId + " and AdditionalDeductionId=" + AdditionalDeductionId.ToString();
                DataTable dtGetEmpAdd_Ded = SmartOfficePayroll_FillDataTable(sqlstring, "");

                // When the employee has no matching rows, nothing is deleted or audited.
                if (dtGetEmpAdd_Ded.Rows.Count > 0)
                {
                    // Only the first row's amount and month go into the audit text, even though
                    // the DELETE below removes every matching row.
                    decimal EmpAmount = Convert.ToDecimal(dtGetEmpAdd_Ded.Rows[0]["Amount"]);
                    DateTime PayMonth = Convert.ToDateTime(dtGetEmpAdd_Ded.Rows[0]["PayMonth"]);

                    sqlstring = " DELETE  FROM   PRoll_EmployeeAdditionalDeductions  WHERE  EmployeeId =" + safeEmployeeId + " and AdditionalDeductionId=" + AdditionalDeductionId.ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                    AdditionalDeductionManagement objAdditionalDeductionManagement = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
                    string AdditionDeductionName = objAdditionalDeductionManagement.GetAdditionalDeductionNameById(AdditionalDeductionId);

                    string auditMessage = string.Format("AdditionalDeductionName {0} Amount - {1} and EffectiveFrom {2} from DeleteEmployeeAdditionalDeductions_FullAndFinalSettlement Screen", AdditionDeductionName, EmpAmount, PayMonth.ToString("yyyy-MM-dd"));
                    // The audit entry is filed under the EmployeeId string as passed in, not under
                    // the converted safeEmployeeId.
                    objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, auditMessage, "");
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Looks the deduction up by its exact name. When the lookup gives 0, it inserts the master
        /// row and reads the id again, so later calls find the existing row instead of inserting
        /// another.
        /// </summary>
        public int GetShortFallDeductionId_FullAndFinalSettlement()
        {
            int AdditionalDeductionId = 0;
            try
            {
                OpenConnection();

                string sqlstring = " select AdditionalDeductionId from PRoll_AdditionalDeductions where AdditionalDeductionName='Short of Notice Period'";
                AdditionalDeductionId = SmartOfficePayroll_ExecuteScalarInt(sqlstring, "");

                if (AdditionalDeductionId == 0)
                {
                    // The new master row repeats the name as its description and gets JVID 0 and
                    // IsFine '0'.
                    sqlstring = " INSERT INTO PRoll_AdditionalDeductions (AdditionalDeductionName, Description,JVID,IsFine) Values ('Short of Notice Period' , 'Short of Notice Period',0,'0')";
                    SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");

                    sqlstring = " select AdditionalDeductionId from PRoll_AdditionalDeductions where AdditionalDeductionName='Short of Notice Period'";
                    AdditionalDeductionId = SmartOfficePayroll_ExecuteScalarInt(sqlstring, "");
                }
            }
            finally
            {
                CloseConnection();
            }

            return AdditionalDeductionId;

        }
        #endregion
    }
}
