/*
 * Stores and reads per-employee arrear entries in PRoll_EmployeeArrear for a payroll month.
 * AddEmployeeArrear writes one entry for each employee in a comma-separated list, while the update
 * and delete methods each act on a single entry. The read methods return either one entry or a
 * month's entries joined with employee, department and company data. Each write builds its SQL as
 * text from the model's values and runs it through the base class's SmartOfficePayroll_* helpers.
 * It then records an audit entry whose remarks include the arrear name from ArrearManagement. Add
 * and update also call EmployeeManagement.SendMail before writing; delete first checks the month
 * lock through PRoll_MonthManagement.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Passes the tenant context to DatabaseGlobal, which supplies the connection handling and the
    /// query helpers used by every method here.
    /// </summary>
    public class EmployeeArrearManagement : DatabaseGlobal
    {
        #region Variable Declaration

        /// <summary>
        /// Kept together with the session user so each method can build EmployeeManagement,
        /// ArrearManagement or PRoll_MonthManagement on demand for the same tenant and user.
        /// </summary>
        readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Created once in the constructor and shared by all three write methods for their audit
        /// entries.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        #endregion

        #region Constructor
        public EmployeeArrearManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);

        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces each listed employee's arrear for the payroll month by deleting and then
        /// inserting. After a successful call, each employee has exactly one row for that month
        /// from this path. AddFromWindow is used as the screen label in both the mail call and the
        /// audit remark.
        /// </summary>
        public void AddEmployeeArrear(EmployeeArrear objEmployeeArrear,string AddFromWindow)
        {
            EmployeeManagement employeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

            // The partial-days rule applies only when ArrearPartialDays is above 0, and it is
            // checked once before the loop, so a failure writes nothing for any employee. Both
            // ArrearFromDate and ArrearToDate must equal ArrearPartialMonth exactly, time
            // included. For example, 5 partial days with ArrearToDate one month past
            // ArrearPartialMonth throws. With 0 partial days, any range passes.
            if(objEmployeeArrear.ArrearPartialDays>0 && (objEmployeeArrear.ArrearPartialMonth != objEmployeeArrear.ArrearFromDate || objEmployeeArrear.ArrearPartialMonth != objEmployeeArrear.ArrearToDate) )
            {
                throw new Exception("ArrearFromMonth and ArrearToMonth should be equal to ArrearPartialMont,if it is partial days Arrear. ");
            }

            // Blank entries, such as the empty one after a trailing comma in "12,15,", are
            // skipped. A non-numeric entry makes Convert.ToInt32 throw after earlier employees in
            // the list have already been written.
            foreach (var EmployeeId in objEmployeeArrear.EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(EmployeeId))
                {
                    // The employee record is used only to put the code and name into the text
                    // passed to SendMail.
                    Employee objEmployee = employeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");

                    employeeManagement.SendMail((EmployeeId), objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd"), AddFromWindow,"Employee Code-->"+ objEmployee.EmployeeCode+",EmployeeName-->"+ objEmployee.EmployeeName + " Arrear Window", null, "");

                    // Deletes every existing row for this employee and payroll month, whatever its
                    // ArrearId. This is why a repeated add replaces the entry instead of adding a
                    // second one.
                    string strSQL = "delete from PRoll_EmployeeArrear where EmployeeId=" + EmployeeId + " and PayrollMonth= #" + objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd") + "#";
                    this.SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                    // TotalArrearAmount always starts at 0 and LastModifiedDate holds today's date
                    // without a time. IsOnDays is written as the bool's text form, "True" or
                    // "False".
                    strSQL = " INSERT INTO PRoll_EmployeeArrear (EmployeeId, PayrollMonth, ArrearFromDate, ArrearToDate, LastModifiedDate,TotalArrearAmount,ArrearId,ArrearRefMonth,IsOnDays,ArrearPayDays,ArrearPartialMonth,ArrearPartialDays) Values (" + EmployeeId + ", '" + objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd") + "', '" + objEmployeeArrear.ArrearFromDate.ToString("yyyy-MM-dd") + "', '" + objEmployeeArrear.ArrearToDate.ToString("yyyy-MM-dd") + "', '" + DateTime.Now.ToString("yyyy-MM-dd") + "', 0 ," + objEmployeeArrear.ArrearId.ToString() + ",'" + objEmployeeArrear.ArrearRefMonth.ToString("yyyy-MM-dd") + "','" + objEmployeeArrear.IsOnDays.ToString() + "','" + objEmployeeArrear.ArrearPayDays.ToString() + "','" + objEmployeeArrear.ArrearPartialMonth.ToString("yyyy-MM-dd") + "'," + objEmployeeArrear.ArrearPartialDays.ToString() + ")";
                    this.SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                    // Built inside the loop, so the arrear-name lookup repeats for every employee
                    // even though ArrearId is the same for all of them.
                    ArrearManagement arrearManagement = new ArrearManagement(_tenantDbContext, objSessionSystemUser);

                    string arrearName = arrearManagement.GetArrearNameById(objEmployeeArrear.ArrearId);
                    string objRemarks = $"ArrearName {arrearName} and ArrearFromDate {objEmployeeArrear.ArrearFromDate} ArrearToDate - {objEmployeeArrear.ArrearToDate} and PayMonth {objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd")} from {AddFromWindow} Screen";
                    objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, objRemarks, "");
                }
            }
        }
        /// <summary>
        /// Overwrites every editable column of the row matched by both EmployeeId and
        /// EmployeeArrearId. If that pair matches no row, nothing is updated, but the mail and
        /// audit calls still run. Unlike AddEmployeeArrear, no partial-days check is made here.
        /// </summary>
        public void UpdateEmployeeArrear(EmployeeArrear objEmployeeArrear)
        {
            try
            {
                this.OpenConnection();
                EmployeeManagement employeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                var oldArrear = GetEmployeeArrearDetails(objEmployeeArrear.EmployeeArrearId);

                // The employee code and name go only into the mail text; EmployeeId must convert
                // to Int32.
                Employee objEmployee = employeeManagement.GetEmployeeDetails(Convert.ToInt32(objEmployeeArrear.EmployeeId), "");

                employeeManagement.SendMail(objEmployeeArrear.EmployeeId.ToString(), objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd"), "Arrear Window", "Employee Code-->" + objEmployee.EmployeeCode + ",EmployeeName-->" + objEmployee.EmployeeName + " Additional Earning Changes", null, "");

                // Resets TotalArrearAmount to 0 and stamps LastModifiedDate with today's date, as
                // the insert in AddEmployeeArrear does.
                string strSQL = "update PRoll_EmployeeArrear  set   PayrollMonth='" + objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd") + "',ArrearFromDate='" + objEmployeeArrear.ArrearFromDate.ToString("yyyy-MM-dd") + "',ArrearToDate='" + objEmployeeArrear.ArrearToDate.ToString("yyyy-MM-dd") + "',LastModifiedDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',TotalArrearAmount=0 ,ArrearId=" + objEmployeeArrear.ArrearId.ToString() + ",ArrearRefMonth='" + objEmployeeArrear.ArrearRefMonth.ToString("yyyy-MM-dd") + "',IsOnDays='" + objEmployeeArrear.IsOnDays.ToString() + "',ArrearPayDays='" + objEmployeeArrear.ArrearPayDays.ToString() + "' , ArrearPartialMonth = '"+ objEmployeeArrear.ArrearPartialMonth.ToString("yyyy-MM-dd") + "' , ArrearPartialDays = "+ objEmployeeArrear.ArrearPartialDays.ToString() + " where EmployeeId = " + objEmployeeArrear.EmployeeId.ToString() + " and EmployeeArrearId =" + objEmployeeArrear.EmployeeArrearId.ToString();
                this.SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                ArrearManagement arrearManagement = new ArrearManagement(_tenantDbContext, objSessionSystemUser);

                string arrearName = arrearManagement.GetArrearNameById(objEmployeeArrear.ArrearId);

                // The screen label in this remark is fixed text rather than a caller-supplied
                // value.
                string objRemarks = $"ArrearName {arrearName} and ArrearFromDate {objEmployeeArrear.ArrearFromDate} ArrearToDate - {objEmployeeArrear.ArrearToDate} and PayMonth {objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd")} from AddEmployeeArrear Screen";
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeArrear.EmployeeId, objRemarks, "");
            }
            finally
            {
                this.CloseConnection();
            }
        }
        /// <summary>
        /// Returns a new object whose EmployeeArrearId is set to 0 and is never filled from the
        /// row. When no row matches, all other fields keep their defaults. The inner join with
        /// proll_Arrear also drops an entry whose ArrearId has no arrear record.
        /// </summary>
        public EmployeeArrear GetEmployeeArrearDetails(int EmployeeArrearId)
        {
            DataSet ds = new DataSet();
            EmployeeArrear objEmployeeArrear = new EmployeeArrear { EmployeeArrearId = 0 };
            try
            {
                this.OpenConnection();
                string strSQL = " SELECT EmployeeArrearId,proll_Arrear.ArrearId,ArrearName,IsOnDays,ArrearPartialMonth,ArrearPartialDays,ArrearPayDays, EmployeeId, PayrollMonth,ArrearRefMonth,ArrearFromDate, ArrearToDate, LastModifiedDate, TotalArrearAmount FROM   PRoll_EmployeeArrear inner join proll_Arrear on PRoll_EmployeeArrear.ArrearId=proll_Arrear.ArrearId WHERE  EmployeeArrearId = " + EmployeeArrearId.ToString();
                this.SmartOfficePayroll_FillDataset(strSQL, "", ds, "");
                // The connection is closed before the rows are mapped, because the mapping reads
                // only the filled DataSet; the finally block closes it again.
                this.CloseConnection();
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    objEmployeeArrear.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeArrear.PayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]);
                    // Convert.ToInt16 requires the stored ArrearId to fit the Int16 range,
                    // otherwise it throws.
                    objEmployeeArrear.ArrearId = Convert.ToInt16(ds.Tables[0].Rows[0]["ArrearId"]);
                    objEmployeeArrear.ArrearName = Convert.ToString(ds.Tables[0].Rows[0]["ArrearName"]);
                    objEmployeeArrear.ArrearFromDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearFromDate"]);
                    objEmployeeArrear.ArrearToDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearToDate"]);
                    objEmployeeArrear.LastModifiedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["LastModifiedDate"]);
                    objEmployeeArrear.TotalArrearAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["TotalArrearAmount"]);
                    objEmployeeArrear.ArrearRefMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearRefMonth"]);

                    // The "MMM-yyyy" forms give display text such as a month abbreviation and
                    // year, using the current culture's month names.
                    objEmployeeArrear.FormattedArrearFromDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearFromDate"]).ToString("MMM-yyyy");
                    objEmployeeArrear.FormattedPayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                    objEmployeeArrear.FormattedArrearToDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearToDate"]).ToString("MMM-yyyy");
                    objEmployeeArrear.FormattedArrearRefMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearRefMonth"]).ToString("MMM-yyyy");
                    
                    // A NULL IsOnDays reads as false, and NULL ArrearPayDays or ArrearPartialDays
                    // read as 0.
                    objEmployeeArrear.IsOnDays = ((ds.Tables[0].Rows[0]["IsOnDays"] != DBNull.Value) && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOnDays"]));
                    objEmployeeArrear.ArrearPayDays = ds.Tables[0].Rows[0]["ArrearPayDays"] == DBNull.Value ? 0.00m : Convert.ToDecimal(ds.Tables[0].Rows[0]["ArrearPayDays"]);

                    objEmployeeArrear.ArrearPartialDays = ds.Tables[0].Rows[0]["ArrearPartialDays"] == DBNull.Value ? 0.00m : Convert.ToDecimal(ds.Tables[0].Rows[0]["ArrearPartialDays"]);
                    // A NULL ArrearPartialMonth is replaced by the fixed placeholder date in this
                    // line, so FormattedArrearPartialMonth then shows that placeholder's month.
                    objEmployeeArrear.ArrearPartialMonth = ds.Tables[0].Rows[0]["ArrearPartialMonth"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["ArrearPartialMonth"]);

                    objEmployeeArrear.FormattedArrearPartialMonth = objEmployeeArrear.ArrearPartialMonth.ToString("MMM-yyyy");
                }

            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }

            return objEmployeeArrear;
        }
        /// <summary>
        /// Lists a payroll month's entries for employees with RecordStatus = 1. The inner joins
        /// drop any entry missing its arrear, employee, department or company record. This query
        /// selects partial-month columns and the photo version but not IsOnDays or ArrearPayDays.
        /// </summary>
        public List<EmployeeArrear> GetEmployeeArrears(DateTime PayrollMonth)
        {
            DataSet ds = new DataSet();
            List<EmployeeArrear> lstEmployeeArrears = new List<EmployeeArrear>();
            try
            {
                this.OpenConnection();
                string strSQL = " SELECT     EmployeeArrearId, PRoll_EmployeeArrear.EmployeeId,PRoll_Arrear.ArrearId,ArrearName, PayrollMonth,ArrearFromDate,ArrearToDate,ArrearRefMonth,ArrearPartialMonth,ArrearPartialDays, LastModifiedDate, TotalArrearAmount,DepartmentSName,CompanySName,EmployeeCode,EmployeeName,EmployeePhotoVersion,Employees.CompanyId FROM PRoll_EmployeeArrear INNER JOIN PRoll_Arrear ON PRoll_EmployeeArrear.ArrearId = PRoll_Arrear.ArrearId INNER JOIN Employees ON PRoll_EmployeeArrear.EmployeeId = Employees.EmployeeId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId where  Employees.RecordStatus=1 and  PayrollMonth='" + PayrollMonth.ToString("yyyy-MM-dd") + "'  ";

                EmployeeManagement employeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The access filter for the session user is appended with "and". An empty or blank
                // filter leaves the query unrestricted beyond the month and status conditions.
                string strEmpWhere = employeeManagement.GetEmployeeAccessWiseFilterExpression("", "");

                if (!string.IsNullOrWhiteSpace(strEmpWhere))
                    strSQL += " and " + strEmpWhere;

                this.SmartOfficePayroll_FillDataset(strSQL, "", ds, "");

                // Expects the fill to produce at least one table; each row is converted into an
                // EmployeeArrear by CommonFunction.ConvertDataTable.
                lstEmployeeArrears = CommonFunction.ConvertDataTable<EmployeeArrear>(ds.Tables[0]); 
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }

            return lstEmployeeArrears;
        }
        /// <summary>
        /// Returns the month's rows as a raw DataTable instead of a list. It selects IsOnDays and
        /// ArrearPayDays but not the partial-month columns or the photo version. It applies no
        /// access filter and matches the date with a #-delimited literal inside nested
        /// parenthesised joins.
        /// </summary>
        public DataTable GetEmployeeArrearsDataTable(DateTime PayrollMonth)
        {
            DataSet ds = new DataSet();
            List<EmployeeArrear> lstEmployeeArrears = new List<EmployeeArrear>();
            try
            {
                this.OpenConnection();

                string strSQL = " SELECT EmployeeArrearId, PRoll_EmployeeArrear.EmployeeId,PRoll_Arrear.ArrearId,ArrearName, PayrollMonth,ArrearFromDate,ArrearToDate,ArrearRefMonth,IsOnDays,ArrearPayDays, LastModifiedDate, TotalArrearAmount,DepartmentSName,CompanySName,EmployeeCode,EmployeeName,Employees.CompanyId FROM ((( PRoll_EmployeeArrear INNER JOIN PRoll_Arrear ON PRoll_EmployeeArrear.ArrearId = PRoll_Arrear.ArrearId) INNER JOIN Employees ON PRoll_EmployeeArrear.EmployeeId = Employees.EmployeeId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId ) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId where  Employees.RecordStatus=1 and  PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";

                this.SmartOfficePayroll_FillDataset(strSQL, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }

            return ds.Tables[0];
        }
        /// <summary>
        /// Deletes one arrear entry only if its payroll month is not locked for that employee. It
        /// then removes that employee's PRoll_EmployeeArrearAmount rows for the entry's
        /// ArrearRefMonth and writes an audit entry.
        /// </summary>
        public void DeleteEmployeeArrear(int EmployeeArrearId)
        {
            try
            {
                this.OpenConnection();

                bool blnStatus = true;
                string strSQL = "select PayrollMonth from PRoll_EmployeeArrear WHERE EmployeeArrearId = " + EmployeeArrearId.ToString();
                // The payroll month and the employee id are read by two separate scalar queries on
                // the same EmployeeArrearId; both values feed the lock check.
                DateTime PayrollMonth = Convert.ToDateTime(this.SmartOfficePayroll_ExecuteScalar(strSQL, ""));

                strSQL = "Select EmployeeId FROM  PRoll_EmployeeArrear WHERE EmployeeArrearId = " + EmployeeArrearId.ToString();
                int pEmployeeId = this.SmartOfficePayroll_ExecuteScalarInt(strSQL, "");

                PRoll_MonthManagement payrollMonth = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // When udf_IsAnyMonthIsLocked returns true, the exception is thrown before any
                // delete runs, so the entry and its amounts stay intact.
                blnStatus = payrollMonth.udf_IsAnyMonthIsLocked(PayrollMonth, pEmployeeId);

                if (blnStatus == true)
                {
                    throw new Exception("payroll has been locked for this Month., 18, 0");
                }

                // The details must be loaded before the delete: afterwards the row is gone, and
                // its EmployeeId, ArrearRefMonth and audit fields could no longer be read.
                EmployeeArrear objEmployeeArrear = this.GetEmployeeArrearDetails(EmployeeArrearId);

                strSQL = "DELETE FROM  PRoll_EmployeeArrear WHERE EmployeeArrearId = " + EmployeeArrearId.ToString(); 
                this.SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                // Removes every amount row for this employee and ArrearRefMonth, without filtering
                // on ArrearId or EmployeeArrearId.
                strSQL = "DELETE FROM  PRoll_EmployeeArrearAmount WHERE EmployeeId = " + objEmployeeArrear.EmployeeId.ToString() + " and ArrearRefMonth=#" + objEmployeeArrear.ArrearRefMonth.ToString("yyyy-MM-dd") + "#";
                this.SmartOfficePayroll_ExecuteNonQuery(strSQL, "");

                ArrearManagement arrearManagement = new ArrearManagement(_tenantDbContext, objSessionSystemUser);

                string arrearName = arrearManagement.GetArrearNameById(objEmployeeArrear.ArrearId);

                // Built from the values loaded before the delete, since the arrear row no longer
                // exists at this point.
                string objRemarks = $"ArrearName {arrearName} and ArrearFromDate {objEmployeeArrear.ArrearFromDate} ArrearToDate - {objEmployeeArrear.ArrearToDate} and PayMonth {objEmployeeArrear.PayrollMonth.ToString("yyyy-MM-dd")} from AddEmployeeArrear Screen";
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeArrear.EmployeeId, objRemarks, "");
            }
            finally
            {
                this.CloseConnection();
            }

        }
        #endregion
    }
}
