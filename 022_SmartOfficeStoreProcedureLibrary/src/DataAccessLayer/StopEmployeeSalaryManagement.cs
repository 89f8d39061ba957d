/*
 * Records, edits, reads and deletes salary stops for employees in the payroll database. Each stop
 * is kept in step with two other places: the FinalSettlementSalaryHoldFrom date on the employee
 * row and the IsSalaryOnStop flag on net earnings rows. Every method except udf_IsAnyMonthIsLocked
 * opens the inherited connection first and closes it in a finally block, so each call stands
 * alone. Adding and deleting ask PRoll_MonthManagement for the payroll months created from the
 * stop month onward, then set or clear the flag in each of those months. Deleting first checks
 * that no month from the stop month on is locked, and throws before any change if one is.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// The unqualified helpers used below (OpenConnection, SmartOfficePayroll_ExecuteNonQuery,
    /// SmartOfficePayroll_FillDataset and the scalar readers) come from DatabaseGlobal, which is
    /// built with the same tenant context.
    /// </summary>
    public class StopEmployeeSalaryManagement : DatabaseGlobal
    {
        /// <summary>
        /// The tenant context and session user are kept so that the month and employee managers
        /// created inside methods work against the same tenant and user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public StopEmployeeSalaryManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// EmployeeIds is a comma-separated list, and one stop row is inserted per valid id, all
        /// with the same PayrollMonth.
        /// </summary>
        public void AddStopEmployeeSalary(StopEmployeeSalary objStopEmployeeSalary)
        {
            try
            {
                OpenConnection();


                PRoll_MonthManagement objMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The created months are fetched once, before the loop, and shared by every
                // employee in the list.
                List<string> objCreatedPayRollMonthList = objMonthManagement.GetCreatedPayRollMonthListFromSpecificMonthOnwards(objStopEmployeeSalary.PayrollMonth.ToString("yyyy-MM-dd"));
                
                var EmployeeIds = objStopEmployeeSalary.EmployeeIds.Split(',');
                foreach (var employeeid in EmployeeIds)
                {
                    int employeeIdValue;
                    // Blank or non-numeric entries are skipped without error. For example, "12,
                    // ,x,15" writes rows only for 12 and 15.
                    if (!string.IsNullOrWhiteSpace(employeeid) && int.TryParse(employeeid.Trim(), out employeeIdValue))
                    {
                        // Single quotes in LastModifiedBy are doubled so that an apostrophe stays
                        // inside the string literal. A null LastModifiedBy yields an empty
                        // literal. LastModifiedDate is the server's local time to the minute.
                        var query = "INSERT INTO PRoll_StopEmployeeSalary (EmployeeId, PayrollMonth, LastModifiedDate, LastModifiedBy) Values ("
                    + employeeIdValue + ", "
                    + "'" + objStopEmployeeSalary.PayrollMonth.ToString("yyyy-MM-dd") + "', "
                    + "'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "', "
                    + "'" + objStopEmployeeSalary.LastModifiedBy?.Replace("'", "''") + "')";
                        SmartOfficePayroll_ExecuteNonQuery(query, "");

                        // Flags this employee's net earnings in every already-created month from
                        // the stop month on. Months created after this call are not touched here.
                        foreach (var scoType in objCreatedPayRollMonthList)
                        {
                            //update payroll net earning
                            var queryScale = $@"update PRoll_EmployeeNetEarnings set IsSalaryOnStop='true' where EmployeeId={employeeIdValue} and PayrollMonth=#{scoType}#";
                            SmartOfficePayroll_ExecuteNonQuery(queryScale, "");
                        }
                        //update final settlement in  employee
                        var empquery = $@"update Employees set FinalSettlementSalaryHoldFrom=#{objStopEmployeeSalary.PayrollMonth.ToString("yyyy-MM-dd")}# where EmployeeId={employeeIdValue}";
                        SmartOfficePayroll_ExecuteNonQuery(empquery, "");
                    }
                }
            }
            finally
            {
                // The connection is closed even if a statement throws. Statements that already
                // ran, for earlier employees or earlier steps, are not undone by this method.
                CloseConnection();
            }
        }
        /// <summary>
        /// Works on a single stop row chosen by StopEmployeeSalaryId, using the single EmployeeId
        /// rather than the EmployeeIds list that the add method takes.
        /// </summary>
        public void UpdateStopEmployeeSalary(StopEmployeeSalary objStopEmployeeSalary)
        {

            try
            {
                OpenConnection();
                var query = " UPDATE PRoll_StopEmployeeSalary SET "
                  + "   EmployeeId = '" + objStopEmployeeSalary.EmployeeId.ToString() + "', "
                  + "   PayrollMonth = '" + objStopEmployeeSalary.PayrollMonth.ToString("yyyy-MM-dd") + "', "
                  + "   LastModifiedDate = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "', "
                  + "   LastModifiedBy = '" + objStopEmployeeSalary.LastModifiedBy?.Replace("'", "''") + "' "
                  + " WHERE  StopEmployeeSalaryId = '" + objStopEmployeeSalary.StopEmployeeSalaryId.ToString() + "' ";
                SmartOfficePayroll_ExecuteNonQuery(query, "");

                var empquery = $@"update Employees set FinalSettlementSalaryHoldFrom='{objStopEmployeeSalary.PayrollMonth.ToString("yyyy-MM-dd")}' where EmployeeId='{ objStopEmployeeSalary.EmployeeId.ToString()}'  ";
                SmartOfficePayroll_ExecuteNonQuery(empquery, "");
                // Only the net earnings row whose month equals the new PayrollMonth is flagged.
                // Later months, and the month the row held before, are left as they were by this
                // method.
                var empsalqry = $@" update PRoll_EmployeeNetEarnings set IsSalaryOnStop=1 where EmployeeId='{objStopEmployeeSalary.EmployeeId.ToString()}' and PayrollMonth=#{objStopEmployeeSalary.PayrollMonth.ToString("yyyy-MM-dd")}#";
                SmartOfficePayroll_ExecuteNonQuery(empsalqry, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// When no row matches, the returned object keeps StopEmployeeSalaryId 0 from its
        /// initializer, which lets a caller tell "not found" apart from a real record.
        /// </summary>
        public StopEmployeeSalary GetStopEmployeeSalaryDetails(int StopEmployeeSalaryId)
        {
            DataSet ds = new DataSet();
            StopEmployeeSalary objStopEmployeeSalary = new StopEmployeeSalary
            {
                StopEmployeeSalaryId = 0,
            };
            try
            {
                OpenConnection();
                var query = " SELECT " +
    "StopEmployeeSalaryId, " +
    "PRoll_StopEmployeeSalary.EmployeeId, " +
    "PayrollMonth," +
    "LastModifiedDate, " +
    "PRoll_StopEmployeeSalary.LastModifiedBy, " +
    "EmployeeCode,EmployeePhotoVersion, " +
    "EmployeeName " +
     " FROM PRoll_StopEmployeeSalary  " +
    "INNER JOIN Employees ON PRoll_StopEmployeeSalary.EmployeeId = Employees.EmployeeId " +
   "   WHERE StopEmployeeSalaryId = '" + StopEmployeeSalaryId.ToString() + "'";
                SmartOfficePayroll_FillDataset(query, "", ds, "");
                // After the fill, the rest of the method reads only the in-memory DataSet. The
                // finally block calls CloseConnection again.
                CloseConnection();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Read as a 32-bit integer, matching the id parameter.
                    objStopEmployeeSalary.StopEmployeeSalaryId = Convert.ToInt32(ds.Tables[0].Rows[0]["StopEmployeeSalaryId"]);
                    objStopEmployeeSalary.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    objStopEmployeeSalary.EmployeeCode = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCode"]);
                    objStopEmployeeSalary.EmployeeName = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                    objStopEmployeeSalary.PayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]);
                    // The "MMM-yyyy" format gives the current culture's short month name, a hyphen
                    // and the four-digit year. It is kept beside the raw date for display.
                    objStopEmployeeSalary.formattedPayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                    objStopEmployeeSalary.LastModifiedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["LastModifiedDate"]);
                    objStopEmployeeSalary.LastModifiedBy = Convert.ToString(ds.Tables[0].Rows[0]["LastModifiedBy"]);
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objStopEmployeeSalary;
        }
        /// <summary>
        /// Returns stops whose month is on or after the given month. The list is narrowed to
        /// employees the session user may access, and each row becomes a StopEmployeeSalary object.
        /// </summary>
        public List<StopEmployeeSalary> GetStopEmployeeSalarys(DateTime PayrollMonth)
        {
            DataSet ds = new DataSet();
            List<StopEmployeeSalary> ltStopEmployeeSalary = new List<StopEmployeeSalary>();
            try
            {
                OpenConnection();
                var query = "  SELECT " +
     "StopEmployeeSalaryId, " +
     "PRoll_StopEmployeeSalary.EmployeeId, " +
     "PayrollMonth," +
     "LastModifiedDate, " +
     "PRoll_StopEmployeeSalary.LastModifiedBy, " +
     "EmployeeCode,EmployeePhotoVersion, " +
     "EmployeeName," +
     "CompanyId " +
      " FROM PRoll_StopEmployeeSalary  " +
     "INNER JOIN Employees ON PRoll_StopEmployeeSalary.EmployeeId = Employees.EmployeeId " +
    "   WHERE PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                //EmployeeId access
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // An empty criteria string adds no filter. Otherwise it is appended after "and",
                // so it has to be a bare condition over the joined tables.
                string strEmployeeAccessCriteria = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression("", "");
                if (!string.IsNullOrWhiteSpace(strEmployeeAccessCriteria)) query += " and " + strEmployeeAccessCriteria;

                SmartOfficePayroll_FillDataset(query, "", ds, "");
                ltStopEmployeeSalary = CommonFunction.ConvertDataTable<StopEmployeeSalary>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ltStopEmployeeSalary;
        }
        /// <summary>
        /// Runs the same month query as GetStopEmployeeSalarys but returns the raw table, without
        /// the CompanyId column and without the employee access filter.
        /// </summary>
        public DataTable GetStopEmployeeSalarysDataTable(DateTime PayrollMonth)
        {
            DataSet ds = new DataSet();
            List<StopEmployeeSalary> ltStopEmployeeSalary = new List<StopEmployeeSalary>();
            try
            {
                OpenConnection();
                var query = "  SELECT " +
     "StopEmployeeSalaryId, " +
     "PRoll_StopEmployeeSalary.EmployeeId, " +
     "PayrollMonth," +
     "LastModifiedDate, " +
     "PRoll_StopEmployeeSalary.LastModifiedBy, " +
     "EmployeeCode,EmployeePhotoVersion, " +
     "EmployeeName " +
      " FROM PRoll_StopEmployeeSalary  " +
     "INNER JOIN Employees ON PRoll_StopEmployeeSalary.EmployeeId = Employees.EmployeeId " +
    "   WHERE PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(query, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// Counts PRoll_Month rows at or after the given month whose attendance is locked, and
        /// returns true if there is at least one. This method opens no connection of its own; in
        /// this class it is called from DeleteStopEmployeeSalary once that method's connection is
        /// open.
        /// </summary>
        public bool udf_IsAnyMonthIsLocked(DateTime PayrollMonth)
        {
            bool blnIsLocked = false;
            var qry = $@"select COUNT(*) from PRoll_Month where PayrollMonth>= #{PayrollMonth.ToString("yyyy-MM-dd")}# and IsAttendanceLocked=true";
            int cnt = SmartOfficePayroll_ExecuteScalarInt(qry, "");
            if (cnt > 0)
            {
                blnIsLocked = true;
            }
            return blnIsLocked;
        }

        public void DeleteStopEmployeeSalary(int StopEmployeeSalaryId)
        {

            try
            {
                OpenConnection();
                bool blnIsLocked = false;

                // The stop's month is read first, because both lock checks and the later flag
                // reset start from it.
                var employeeIdQry = "select PayrollMonth from PRoll_StopEmployeeSalary WHERE  StopEmployeeSalaryId = " + StopEmployeeSalaryId.ToString();
                var PayrollMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(employeeIdQry, ""));
                // Any locked month at or after the stop month aborts the delete before any row
                // changes.
                blnIsLocked = udf_IsAnyMonthIsLocked(PayrollMonth);
                if (blnIsLocked)
                {
                    throw new Exception("payroll has been locked from RecoverFrom Month., 18, 0");
                }
                var prollMonthManagementObj = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // A second lock check comes from the month manager. It also throws before anything
                // is deleted.
                blnIsLocked = prollMonthManagementObj.IsAttendanceLockedFromFuture(PayrollMonth.ToString("yyyy-MM-dd"));
                if (blnIsLocked)
                {
                    throw new Exception("All the Month from Stop Month should be unlocked., 18, 0");
                }
                // The employee id is read before the delete, because the stop row is no longer
                // available afterward.
                var EmployeeIdQry = " select EmployeeId from PRoll_StopEmployeeSalary WHERE  StopEmployeeSalaryId = " + StopEmployeeSalaryId.ToString();
                int EmployeeId = SmartOfficePayroll_ExecuteScalarInt(EmployeeIdQry, "");

                var query = " DELETE FROM   PRoll_StopEmployeeSalary WHERE  StopEmployeeSalaryId = " + StopEmployeeSalaryId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(query, "");
                //update final settlement in  employee
                var empquery = $@"  update Employees set FinalSettlementSalaryHoldFrom=null where EmployeeId={EmployeeId.ToString()}"; ;
                SmartOfficePayroll_ExecuteNonQuery(empquery, "");
                // Resets IsSalaryOnStop to 0 for this employee in each created month from the stop
                // month on, mirroring the months the add method flagged.
                List<string> objCreatedPayRollMonthList = prollMonthManagementObj.GetCreatedPayRollMonthListFromSpecificMonthOnwards(PayrollMonth.ToString("yyyy-MM-dd"));
                foreach (var scoType in objCreatedPayRollMonthList)
                {
                    //update payroll net earning
                    var queryScale = $@"update PRoll_EmployeeNetEarnings set IsSalaryOnStop=0 where EmployeeId={EmployeeId.ToString()} and PayrollMonth=#{scoType}#";
                    SmartOfficePayroll_ExecuteNonQuery(queryScale, "");
                }
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
