/*
 * Keeps each employee's history of gross salary and CTC rows in the EmployeesGrossCTC table, where
 * each row takes effect from its EffectiveFrom date. The three add methods follow one path. They
 * read the employee's SalaryCalculateFrom and reject an earlier EffectiveFrom. They then remove
 * clashing rows and get PF, ESI and PT amounts from EmployeeManagement. Last, they insert the new
 * row and write an audit entry. The update method adds month-lock and payroll-month checks and
 * rewrites one row by EmployeeCTCId. Every method opens the connection from DatabaseGlobal itself
 * and closes it in a finally block, so callers need no call order.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

// Database
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeesGrossCTCManagement:DatabaseGlobal
    {
        /// <summary>
        /// Kept so that the helper managers built inside the methods (EmployeeManagement,
        /// PRoll_MonthManagement) use the same tenant as this class.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user passed on to those helper managers, so their work runs under the same
        /// user as this class.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built once in the constructor with the same tenant and user. Every add and update method
        /// uses it to log its change.
        /// </summary>
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The tenant goes to the DatabaseGlobal base, whose OpenConnection, CloseConnection and
        /// SmartOfficePayroll_* helpers run all the SQL here.
        /// </summary>
        public EmployeesGrossCTCManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Adds a CTC row that replaces every row dated on or after EffectiveFrom. It is the only
        /// add method that also stores the computed PF, ESI and PT amounts and the LastModified
        /// fields. It throws before any write when EffectiveFrom falls before the employee's
        /// SalaryCalculateFrom.
        /// </summary>
        public void AddEmployeesGrossCTC(EmployeeGrossCTC objEmployeesGrossCTC)
        {
            try
            {
                OpenConnection();
                //Validate EffectiveFrom
                DateTime SalaryCalculateFrom = DateTime.MinValue;
                // Used only to name the employee in the validation exception; it stays empty when
                // no Employees row is found.
                string EmployeeCode = "";
                string sqlSalaryProcessFromDate = "select SalaryCalculateFrom,EmployeeCode from Employees where EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString();
                DataTable dtSalaryProcessFromDate = new DataTable();
                SmartOfficePayroll_FillDataTable(sqlSalaryProcessFromDate, "", dtSalaryProcessFromDate, "");
                // When no employee row matches, SalaryCalculateFrom stays at DateTime.MinValue and
                // the date check below lets any EffectiveFrom through.
                if (dtSalaryProcessFromDate.Rows.Count > 0)
                {
                    // A null SalaryCalculateFrom leaves DateTime.MinValue, so the date check below
                    // passes for any EffectiveFrom.
                    if (dtSalaryProcessFromDate.Rows[0]["SalaryCalculateFrom"] != DBNull.Value)
                        SalaryCalculateFrom = Convert.ToDateTime(dtSalaryProcessFromDate.Rows[0]["SalaryCalculateFrom"]);
                    EmployeeCode = Convert.ToString(dtSalaryProcessFromDate.Rows[0]["EmployeeCode"]);
                }
                // For example, with SalaryCalculateFrom on the 1st of a month, an EffectiveFrom on
                // the last day of the month before throws, while the 1st itself passes, because
                // the test is strictly less-than.
                if (objEmployeesGrossCTC.EffectiveFrom < SalaryCalculateFrom)
                {
                    throw (new Exception("EffectiveFrom should be lesser than employee SalaryCalculateFrom. EmployeeCode- '" + EmployeeCode + "' " + ", 18, 0"));
                }
                // Deletes the row at EffectiveFrom and all later ones. With rows effective in
                // months 1, 4 and 7, adding one for month 4 removes the rows for months 4 and 7,
                // keeps month 1, and the insert below then makes the new row the latest.
                string strDeleteCTC = "delete from EmployeesGrossCTC  where  EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString() + " and  EffectiveFrom>=#" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(strDeleteCTC, "");

                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The PF, ESI and PT helpers run after the delete and before the insert, and each
                // gets the employee id and EffectiveFrom as strings, with the date in yyyy-MM-dd
                // form.
                Tuple<decimal, decimal> tPFAmounts = objEmployeeManagement.CalCulatePFFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
                Tuple<decimal,decimal> tESIAmounts = objEmployeeManagement.CalCulateESIFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
                decimal PTTheoriticalAmount = objEmployeeManagement.CalCulatePTForEmployeeByEmployeeId(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");

                // Item1 of each pair goes to the Empee field and Item2 to the Emper field. All
                // three add methods use this same pairing.
                objEmployeesGrossCTC.PfEmpeeTheoriticalamount = tPFAmounts.Item1;
                objEmployeesGrossCTC.PfEmperTheoriticalamount = tPFAmounts.Item2;
                objEmployeesGrossCTC.ESIEmpeeTheoriticalAmount = tESIAmounts.Item1;
                objEmployeesGrossCTC.ESIEmperTheoriticalAmount = tESIAmounts.Item2;
                objEmployeesGrossCTC.PTTheoriticalAmount = PTTheoriticalAmount;


                // CTC and GrossSalary go in as quoted strings, and the theoretical amounts go in
                // unquoted. LastModifiedBy has its single quotes doubled and becomes an empty
                // string when null.
                string strInsertCTC = "INSERT INTO EmployeesGrossCTC (EmployeeId, CTC, GrossSalary, EffectiveFrom,DerivableTotal,LastModifiedDate,LastModifiedBy,PfEmperTheoriticalamount,ESIEmperTheoriticalAmount,PfEmpeeTheoriticalamount,ESIEmpeeTheoriticalAmount,PTTheoriticalAmount) Values (" + objEmployeesGrossCTC.EmployeeId.ToString() + ", '" + objEmployeesGrossCTC.CTC.ToString() + "','" +
                    objEmployeesGrossCTC.GrossSalary.ToString() + "', '" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "'," + objEmployeesGrossCTC.DerivableTotal.ToString() + ",'" + objEmployeesGrossCTC.LastModifiedDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + (objEmployeesGrossCTC.LastModifiedBy ?? "").Replace("'", "''") + "'," + objEmployeesGrossCTC.PfEmperTheoriticalamount +
                    "," + objEmployeesGrossCTC.ESIEmperTheoriticalAmount + "," + objEmployeesGrossCTC.PfEmpeeTheoriticalamount + "," + objEmployeesGrossCTC.ESIEmpeeTheoriticalAmount + "," + objEmployeesGrossCTC.PTTheoriticalAmount + ")";
                SmartOfficePayroll_ExecuteNonQuery(strInsertCTC, "");

                // Records the new gross, the CTC, the date and the calling screen name against the
                // employee.
                string AuditMessage = string.Format("Changed Gross - {0} and CTC {1} and EffectiveFrom {2} from AddEmployeesGrossCTC Screen", objEmployeesGrossCTC.GrossSalary,
                    objEmployeesGrossCTC.CTC, objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"));

                //Audit Log
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeesGrossCTC.EmployeeId, AuditMessage, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Same validation, delete-from-date and PF, ESI and PT calculation as
        /// AddEmployeesGrossCTC. The difference is the insert, which stores only EmployeeId, CTC,
        /// GrossSalary and EffectiveFrom. The computed amounts are still set on the passed object,
        /// so the caller can read them.
        /// </summary>
        public void AddEmployeesGrossCTCSalarySheet(EmployeeGrossCTC objEmployeesGrossCTC)
        {
            try
            {
                OpenConnection();
                //Validate EffectiveFrom
                DateTime SalaryCalculateFrom = DateTime.MinValue;
                string EmployeeCode = "";
                string sqlSalaryProcessFromDate = "select SalaryCalculateFrom,EmployeeCode from Employees where EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString();
                DataTable dtSalaryProcessFromDate = new DataTable();
                SmartOfficePayroll_FillDataTable(sqlSalaryProcessFromDate, "", dtSalaryProcessFromDate, "");
                if (dtSalaryProcessFromDate.Rows.Count > 0)
                {
                    if (dtSalaryProcessFromDate.Rows[0]["SalaryCalculateFrom"] != DBNull.Value)
                        SalaryCalculateFrom = Convert.ToDateTime(dtSalaryProcessFromDate.Rows[0]["SalaryCalculateFrom"]);
                    EmployeeCode = Convert.ToString(dtSalaryProcessFromDate.Rows[0]["EmployeeCode"]);
                }
                if (objEmployeesGrossCTC.EffectiveFrom < SalaryCalculateFrom)
                {
                    throw (new Exception("EffectiveFrom should be lesser than employee SalaryCalculateFrom. EmployeeCode- '" + EmployeeCode + "' " + ", 18, 0"));
                }


                // Like the first add method, this removes the row at EffectiveFrom and every later
                // row before inserting.
                string strDeleteCTC = "delete from EmployeesGrossCTC where  EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString() + " and  EffectiveFrom>=#" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(strDeleteCTC, "");

                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Tuple<decimal, decimal> tPFAmounts = objEmployeeManagement.CalCulatePFFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
                Tuple<decimal, decimal> tESIAmounts = objEmployeeManagement.CalCulateESIFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
                decimal PTTheoriticalAmount = objEmployeeManagement.CalCulatePTForEmployeeByEmployeeId(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");

                objEmployeesGrossCTC.PfEmpeeTheoriticalamount = tPFAmounts.Item1;
                objEmployeesGrossCTC.PfEmperTheoriticalamount = tPFAmounts.Item2;
                objEmployeesGrossCTC.ESIEmpeeTheoriticalAmount = tESIAmounts.Item1;
                objEmployeesGrossCTC.ESIEmperTheoriticalAmount = tESIAmounts.Item2;
                objEmployeesGrossCTC.PTTheoriticalAmount = PTTheoriticalAmount;


                // Only the four base columns are written, so the computed amounts set above are
                // not stored in the table by this method.
                string strInsertCTC = "INSERT INTO EmployeesGrossCTC (EmployeeId, CTC, GrossSalary, EffectiveFrom) Values (" + objEmployeesGrossCTC.EmployeeId.ToString() + ", '" + objEmployeesGrossCTC.CTC.ToString() + "','" +
                    objEmployeesGrossCTC.GrossSalary.ToString() + "', '" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "' )";
                SmartOfficePayroll_ExecuteNonQuery(strInsertCTC, "");

                string AuditMessage = string.Format("Changed Gross - {0} and CTC {1} and EffectiveFrom {2} from AddEmployeesGrossCTCSalarySheet Screen", objEmployeesGrossCTC.GrossSalary,
                    objEmployeesGrossCTC.CTC, objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"));

                //Audit Log
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeesGrossCTC.EmployeeId, AuditMessage, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Adds a row without removing later history. Only a row whose EffectiveFrom matches
        /// exactly is deleted, so earlier and later rows all stay. Like the salary-sheet variant,
        /// it inserts only the four base columns.
        /// </summary>
        public void AddEmployeesIncrement(EmployeeGrossCTC objEmployeesGrossCTC)
        {
            try
            {
                OpenConnection();
                //Validate EffectiveFrom
                DateTime SalaryCalculateFrom = DateTime.MinValue;
                string EmployeeCode = "";
                string sqlSalaryProcessFromDate = "select SalaryCalculateFrom,EmployeeCode from Employees where EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString();
                DataTable dtSalaryProcessFromDate = new DataTable();
                SmartOfficePayroll_FillDataTable(sqlSalaryProcessFromDate, "", dtSalaryProcessFromDate, "");
                if (dtSalaryProcessFromDate.Rows.Count > 0)
                {
                    if (dtSalaryProcessFromDate.Rows[0]["SalaryCalculateFrom"] != DBNull.Value)
                        SalaryCalculateFrom = Convert.ToDateTime(dtSalaryProcessFromDate.Rows[0]["SalaryCalculateFrom"]);
                    EmployeeCode = Convert.ToString(dtSalaryProcessFromDate.Rows[0]["EmployeeCode"]);
                }
                if (objEmployeesGrossCTC.EffectiveFrom < SalaryCalculateFrom)
                {
                    throw (new Exception("EffectiveFrom should be lesser than employee SalaryCalculateFrom. EmployeeCode- '" + EmployeeCode + "' " + ", 18, 0"));
                }
                // Matches on equality, not >=. With rows effective in months 1 and 7, an increment
                // for month 4 deletes nothing and leaves three rows; posting month 4 again
                // replaces only that row.
                string strDeleteCTC = "delete from EmployeesGrossCTC where  EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString() + " and  EffectiveFrom=#" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(strDeleteCTC, "");

                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Tuple<decimal, decimal> tPFAmounts = objEmployeeManagement.CalCulatePFFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
                Tuple<decimal, decimal> tESIAmounts = objEmployeeManagement.CalCulateESIFromGrossCTC(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");
                decimal PTTheoriticalAmount = objEmployeeManagement.CalCulatePTForEmployeeByEmployeeId(objEmployeesGrossCTC.EmployeeId.ToString(), objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"), "");

                objEmployeesGrossCTC.PfEmpeeTheoriticalamount = tPFAmounts.Item1;
                objEmployeesGrossCTC.PfEmperTheoriticalamount = tPFAmounts.Item2;
                objEmployeesGrossCTC.ESIEmpeeTheoriticalAmount = tESIAmounts.Item1;
                objEmployeesGrossCTC.ESIEmperTheoriticalAmount = tESIAmounts.Item2;
                objEmployeesGrossCTC.PTTheoriticalAmount = PTTheoriticalAmount;

                // EffectiveFrom is written as "yyyy-MM-dd", matching the delete above.
                string strInsertCTC = "INSERT INTO EmployeesGrossCTC (EmployeeId, CTC, GrossSalary, EffectiveFrom) Values (" + objEmployeesGrossCTC.EmployeeId.ToString() + ", '" + objEmployeesGrossCTC.CTC.ToString() + "','" +
                    objEmployeesGrossCTC.GrossSalary.ToString() + "', '" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "' )";
                SmartOfficePayroll_ExecuteNonQuery(strInsertCTC, "");

                string AuditMessage = string.Format("Changed Gross - {0} and CTC {1} and EffectiveFrom {2} from AddEmployeesIncrement Screen", objEmployeesGrossCTC.GrossSalary,
                    objEmployeesGrossCTC.CTC, objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"));

                //Audit Log
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeesGrossCTC.EmployeeId, AuditMessage, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Rewrites the row named by EmployeeCTCId, and EmployeeId too, with the object's values.
        /// Unlike the add methods it deletes no other rows, recomputes no PF, ESI or PT amounts,
        /// and leaves LastModified untouched. It checks, in order, for a locked month, then that
        /// the payroll month exists, then the SalaryCalculateFrom date, and any failure throws
        /// before the update runs.
        /// </summary>
        public void UpdateEmployeesGrossCTC(EmployeeGrossCTC objEmployeesGrossCTC)
        {
            try
            {
                OpenConnection();
                //Validate EffectiveFrom
                DateTime SalaryCalculateFrom = DateTime.MinValue;
                // Never filled in this method, so the exception messages below carry an empty
                // employee code.
                string EmployeeCode = "";
                string sqlSalaryProcessFromDate = "select SalaryCalculateFrom from Employees where EmployeeId=" + objEmployeesGrossCTC.EmployeeId.ToString();
                // Read as a single scalar. Unlike the add methods there is no DBNull check before
                // Convert.ToDateTime.
                SalaryCalculateFrom = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sqlSalaryProcessFromDate, ""));


                //Validate EffectiveFrom is month not locked
                PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The month checks use both EffectiveFrom and EmployeeId, so the result depends on
                // the date being edited to and on the employee.
                bool bAnyMonthLocked = objPRoll_MonthManagement.udf_IsAnyMonthIsLocked(objEmployeesGrossCTC.EffectiveFrom, objEmployeesGrossCTC.EmployeeId);
                if (bAnyMonthLocked)
                    throw (new Exception("Any of the month from EffectiveFrom is locked. Please unlocked the months. EmployeeCode- '" + EmployeeCode + "' " + ", 18, 0"));
                //Validate EffectiveFrom is payroll month
                bool bPayrollMonthExist = objPRoll_MonthManagement.IsPayrollMonthExists(objEmployeesGrossCTC.EffectiveFrom, objEmployeesGrossCTC.EmployeeId);
                // The exception is thrown when IsPayrollMonthExists returns false.
                if (!bPayrollMonthExist)
                    throw (new Exception("EffectiveFrom payroll month is not exists, 18, 0"));
                //Validate EffectiveFrom
                if (objEmployeesGrossCTC.EffectiveFrom < SalaryCalculateFrom)
                {
                    throw (new Exception("EffectiveFrom should be lesser than employee SalaryCalculateFrom. EmployeeCode- '" + EmployeeCode + "' " + ", 18, 0"));
                }


                // EffectiveFrom is written in the "yyyy-MM-dd" format.
                string strUpdateCTC = "UPDATE EmployeesGrossCTC SET    EmployeeId = " + objEmployeesGrossCTC.EmployeeId.ToString() + ", CTC = '" + objEmployeesGrossCTC.CTC.ToString() + "', GrossSalary = '" + objEmployeesGrossCTC.GrossSalary.ToString() + "', EffectiveFrom ='" + objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd") + "' WHERE  EmployeeCTCId = " + objEmployeesGrossCTC.EmployeeCTCId.ToString();
                // Only the row with this EmployeeCTCId changes, so the caller must pass the id of
                // an existing row, for example from GetEmployeesGrossCTCDetails.
                SmartOfficePayroll_ExecuteNonQuery(strUpdateCTC, "");

                // Written only after the update has run, so a failed validation leaves no audit
                // entry.
                string AuditMessage = string.Format("Changed Gross - {0} and CTC {1} and EffectiveFrom {2} from UpdateEmployeesGrossCTC Screen", objEmployeesGrossCTC.GrossSalary,
                   objEmployeesGrossCTC.CTC, objEmployeesGrossCTC.EffectiveFrom.ToString("yyyy-MM-dd"));

                //Audit Log
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeesGrossCTC.EmployeeId, AuditMessage, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the employee's latest row by EffectiveFrom. When the employee has no rows, it
        /// returns a new object whose EmployeeCTCId is 0, which callers can test for.
        /// </summary>
        public EmployeeGrossCTC GetEmployeesGrossCTCDetails(int EmployeeId)
        {
            DataSet dsEmployeesGrossCTC = new DataSet();
            EmployeeGrossCTC objEmployeesGrossCTC = new EmployeeGrossCTC();
            objEmployeesGrossCTC.EmployeeCTCId = 0;

            try
            {
                OpenConnection();
                string strSql = "SELECT top 1 EmployeeCTCId, EmployeeId, CTC, GrossSalary, EffectiveFrom FROM EmployeesGrossCTC WHERE  EmployeeId =" + EmployeeId.ToString() + " order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataset(strSql, "", dsEmployeesGrossCTC, "");
                // Closes the connection right after the fill; the finally block calls
                // CloseConnection again on every path.
                CloseConnection();
                // The fields are read from the first row only; TOP 1 with descending EffectiveFrom
                // makes that the most recent entry.
                if (dsEmployeesGrossCTC.Tables[0].Rows.Count > 0)
                {

                    // The ids are read with Convert.ToInt32 to match the int properties.
                    objEmployeesGrossCTC.EmployeeCTCId = Convert.ToInt32(dsEmployeesGrossCTC.Tables[0].Rows[0]["EmployeeCTCId"]);
                    objEmployeesGrossCTC.EmployeeId = Convert.ToInt32(dsEmployeesGrossCTC.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeesGrossCTC.CTC = Convert.ToDecimal(dsEmployeesGrossCTC.Tables[0].Rows[0]["CTC"]);
                    objEmployeesGrossCTC.GrossSalary = Convert.ToDecimal(dsEmployeesGrossCTC.Tables[0].Rows[0]["GrossSalary"]);
                    objEmployeesGrossCTC.EffectiveFrom = Convert.ToDateTime(dsEmployeesGrossCTC.Tables[0].Rows[0]["EffectiveFrom"]);
                }
            }
            finally
            {
                dsEmployeesGrossCTC.Dispose();
                CloseConnection();
            }
            return objEmployeesGrossCTC;
        }

        /// <summary>
        /// Loads one row by its EmployeeCTCId into a new object, with the same field mapping as
        /// GetEmployeesGrossCTCDetails. When nothing matches, EmployeeCTCId stays 0.
        /// </summary>
        public EmployeeGrossCTC GetEmployeesGrossCTCDetailsByEmployeeCTCId(int EmployeeCTCId)
        {
            DataSet dsEmployeesGrossCTC = new DataSet();
            EmployeeGrossCTC objEmployeesGrossCTC = new EmployeeGrossCTC();
            objEmployeesGrossCTC.EmployeeCTCId = 0;

            try
            {
                OpenConnection();
                string strSql = "SELECT top 1 EmployeeCTCId, EmployeeId, CTC, GrossSalary, EffectiveFrom FROM EmployeesGrossCTC WHERE  EmployeeCTCId =" + EmployeeCTCId.ToString() + " order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataset(strSql, "", dsEmployeesGrossCTC, "");
                CloseConnection();
                if (dsEmployeesGrossCTC.Tables[0].Rows.Count > 0)
                {

                    // Convert.ToInt32 and Convert.ToDecimal throw if a column holds DBNull, so
                    // these reads assume the row's columns are filled.
                    objEmployeesGrossCTC.EmployeeCTCId = Convert.ToInt32(dsEmployeesGrossCTC.Tables[0].Rows[0]["EmployeeCTCId"]);
                    objEmployeesGrossCTC.EmployeeId = Convert.ToInt32(dsEmployeesGrossCTC.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeesGrossCTC.CTC = Convert.ToDecimal(dsEmployeesGrossCTC.Tables[0].Rows[0]["CTC"]);
                    objEmployeesGrossCTC.GrossSalary = Convert.ToDecimal(dsEmployeesGrossCTC.Tables[0].Rows[0]["GrossSalary"]);
                    objEmployeesGrossCTC.EffectiveFrom = Convert.ToDateTime(dsEmployeesGrossCTC.Tables[0].Rows[0]["EffectiveFrom"]);
                }
            }
            finally
            {
                dsEmployeesGrossCTC.Dispose();
                CloseConnection();
            }
            return objEmployeesGrossCTC;
        }
        /// <summary>
        /// Returns every row of the table, for all employees, with no filter or ordering, mapped to
        /// objects by CommonFunction.ConvertDataTable.
        /// </summary>
        public List<EmployeeGrossCTC> GetEmployeesGrossCTCs()
        {
            DataSet dsEmployeesGrossCTC = new DataSet();
            List<EmployeeGrossCTC> EmployeesGrossCTC = new List<EmployeeGrossCTC>();
            try
            {
                OpenConnection();
                string strSql = "SELECT * FROM  EmployeesGrossCTC";
                SmartOfficePayroll_FillDataset(strSql, "", dsEmployeesGrossCTC, "");
                // The mapping works from the SELECT * column set, so the table's column names are
                // what fill the EmployeeGrossCTC properties.
                EmployeesGrossCTC = CommonFunction.ConvertDataTable<EmployeeGrossCTC>(dsEmployeesGrossCTC.Tables[0]);
            }
            finally
            {
                dsEmployeesGrossCTC.Dispose();
                CloseConnection();
            }
            return EmployeesGrossCTC;
        }
        /// <summary>
        /// Returns the same SELECT * rows as GetEmployeesGrossCTCs, but as the raw first table of
        /// the filled DataSet instead of mapped objects.
        /// </summary>
        public DataTable GetEmployeesGrossCTCsDataTable()
        {
            DataSet dsEmployeesGrossCTC = new DataSet();
            List<EmployeeGrossCTC> EmployeesGrossCTC = new List<EmployeeGrossCTC>();
            try
            {
                OpenConnection();
                string strSql = "SELECT * FROM  EmployeesGrossCTC";
                SmartOfficePayroll_FillDataset(strSql, "", dsEmployeesGrossCTC, "");

            }
            finally
            {
                dsEmployeesGrossCTC.Dispose();
                CloseConnection();
            }
            // The table handed back is Tables[0] of the DataSet filled above.
            return dsEmployeesGrossCTC.Tables[0];
        }


        /// <summary>
        /// Removes one row by its EmployeeCTCId and does nothing when no row matches. It runs no
        /// date or lock checks and writes no audit entry, unlike the add and update methods.
        /// </summary>
        public void DeleteEmployeesGrossCTC(int EmployeeCTCId)
        {
            try
            {
                OpenConnection();
                string strSql = "DELETE   FROM  EmployeesGrossCTC  WHERE  EmployeeCTCId = " + EmployeeCTCId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }

        }

    }

}
