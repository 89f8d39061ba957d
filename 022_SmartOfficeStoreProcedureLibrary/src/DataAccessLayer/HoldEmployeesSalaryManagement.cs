/*
 * Stores and reads per-employee salary holds for a payroll month, keeping the IsHoldSalary flag on
 * PRoll_EmployeeNetEarnings in step with each hold row in PRoll_HoldEmployeesSalary. Every method
 * opens the connection inherited from DatabaseGlobal, runs SQL text built from the argument
 * values, and closes the connection in a finally block. Writes usually come in pairs: first the
 * hold row is changed, then the matching net-earnings row (same employee, PayrollMonth equal to
 * the hold month) gets its flag set or cleared. A release month of 1900-01-01 marks a hold as not
 * yet released, and UpdateHoldEmployeesSalary relies on that mark.
 */
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class HoldEmployeesSalaryManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so GetHoldEmployeesSalarys can build an EmployeeManagement on the same tenant
        /// context.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user, passed on to EmployeeManagement so the hold list is cut down by that
        /// user's employee access.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The tenant goes to the DatabaseGlobal base, which supplies OpenConnection,
        /// CloseConnection and the SmartOfficePayroll_* query helpers used below.
        /// </summary>
        public HoldEmployeesSalaryManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. A null value becomes an empty literal, so the row stores "" rather
        /// than NULL.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes a hold row for the employee and month, replacing any old one, then sets or clears
        /// the net-earnings hold flag depending on whether ReleaseRemarks has text.
        /// </summary>
        public void EditHoldEmployeesSalary(HoldEmployeesSalary objHoldEmployeesSalary)
        {
            try
            {
                OpenConnection();
                string sSQLDelete;
                // Deleting first means a repeat call for the same employee and month replaces that
                // pair's row instead of adding a second one.
                sSQLDelete = "delete from PRoll_HoldEmployeesSalary where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and HoldPayrollMonth = #" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "#  ";
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLDelete);

                // An unset ReleasePayrollMonth (DateTime.MinValue) is stored as 1900-01-01. That
                // is the "not released" mark that UpdateHoldEmployeesSalary checks through its
                // year test.
                string sSQLInsert = "INSERT INTO PRoll_HoldEmployeesSalary (EmployeeId, HoldPayrollMonth, HoldRemarks, ReleaseMode, ReleasePayrollMonth, ReleaseRemarks) Values (" + objHoldEmployeesSalary.EmployeeId.ToString() + ", '" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "', '" + EscapeSqlText(objHoldEmployeesSalary.HoldRemarks) + "', '" + EscapeSqlText(objHoldEmployeesSalary.ReleaseMode) + "', '" + (objHoldEmployeesSalary.ReleasePayrollMonth == DateTime.MinValue ? "1900-01-01" : objHoldEmployeesSalary.ReleasePayrollMonth.ToString("yyyy-MM-dd")) + "', '" + EscapeSqlText(objHoldEmployeesSalary.ReleaseRemarks) + "')";
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLInsert);
                // A null ReleaseRemarks is treated like "", so it keeps the hold flag set.
                if(!string.IsNullOrEmpty(objHoldEmployeesSalary.ReleaseRemarks))
                {
                    // Release remarks count as a release, so the flag is cleared on that
                    // employee's net earnings for the hold month.
                    string sSQLUpdate = "update  PRoll_EmployeeNetEarnings set  IsHoldSalary='false' where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and PayrollMonth=#" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "#";
                    this.SmartOfficePayroll_ExecuteNonQuery(sSQLUpdate);
                }
    
                else
                {
                 string sSQLUpdate = "update  PRoll_EmployeeNetEarnings set  IsHoldSalary='true' where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and PayrollMonth=#" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "# ";
                 this.SmartOfficePayroll_ExecuteNonQuery(sSQLUpdate);
                }
             
              
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Like EditHoldEmployeesSalary, but the net-earnings flag is always set to true, whatever
        /// release fields the object carries.
        /// </summary>
        public void AllotHoldEmployeesSalary(HoldEmployeesSalary objHoldEmployeesSalary)
        {
            try
            {
                OpenConnection();
                string sSQLDelete;
                sSQLDelete = "delete from PRoll_HoldEmployeesSalary where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and HoldPayrollMonth = #" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "#  ";
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLDelete);

                string sSQLInsert = "INSERT INTO PRoll_HoldEmployeesSalary (EmployeeId, HoldPayrollMonth, HoldRemarks, ReleaseMode, ReleasePayrollMonth, ReleaseRemarks) Values (" + objHoldEmployeesSalary.EmployeeId.ToString() + ", '" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "', '" + EscapeSqlText(objHoldEmployeesSalary.HoldRemarks) + "', '" + EscapeSqlText(objHoldEmployeesSalary.ReleaseMode) + "', '" + (objHoldEmployeesSalary.ReleasePayrollMonth == DateTime.MinValue ? "1900-01-01" : objHoldEmployeesSalary.ReleasePayrollMonth.ToString("yyyy-MM-dd")) + "', '" + EscapeSqlText(objHoldEmployeesSalary.ReleaseRemarks) + "')";
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLInsert);

                string sSQLUpdate = "update  PRoll_EmployeeNetEarnings set  IsHoldSalary='true' where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and PayrollMonth=#" + objHoldEmployeesSalary.HoldPayrollMonth.ToString("yyyy-MM-dd") + "# ";
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLUpdate);
            }
            finally
            {
                CloseConnection();
            }
        }
        
          /// <summary>
          /// Records the release of an existing hold. It reads the stored row by
          /// HoldEmployeeSalaryId, rejects a release month earlier than the hold month and any hold
          /// already released, writes the release fields, and then sets the net-earnings flag from
          /// ReleaseMode.
          /// </summary>
          public void UpdateHoldEmployeesSalary(HoldEmployeesSalary objHoldEmployeesSalary)
        {
            try
            {
                OpenConnection();
                // If no row matches the id, these defaults stay in place. A hold month of
                // 1900-01-01 then passes the ordering check for any later release month.
                DateTime HoldPayrollMonth = Convert.ToDateTime("1900-01-01");
                DateTime ReleasePayrollMonth = Convert.ToDateTime("1900-01-01");
                int EmployeeId = 0;
                DataTable dt = new DataTable();
                string sSQLSelect = "select EmployeeId,HoldPayrollMonth,ReleasePayrollMonth from PRoll_HoldEmployeesSalary WHERE  HoldEmployeeSalaryId = " + objHoldEmployeesSalary.HoldEmployeeSalaryId.ToString();
                this.SmartOfficePayroll_FillDataTable(sSQLSelect, "", dt);
                if (dt.Rows.Count>0)
                {
                    EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                    HoldPayrollMonth = Convert.ToDateTime(dt.Rows[0]["HoldPayrollMonth"]);
                    ReleasePayrollMonth= Convert.ToDateTime(dt.Rows[0]["ReleasePayrollMonth"]);
                }

                // Only a release month strictly earlier than the hold month is rejected; an equal
                // month is accepted. For example, a hold in March with a release in February
                // throws here.
                if (HoldPayrollMonth> objHoldEmployeesSalary.ReleasePayrollMonth)
                {
                    throw new Exception("ReleasePayrollMonth should be greater than HoldPayrollMonth., 18, 0");
                }

                  // A stored release month of 1900-01-01 has year 1900 and passes. Any release
                  // date in 1902 or later means the hold was already released, and nothing is
                  // written.
                  if(ReleasePayrollMonth.Year > 1901)
                    {
                    throw new Exception("Salary has already been released., 18, 0");
                    }
                string sSQLUpdate = "UPDATE PRoll_HoldEmployeesSalary SET    ReleaseMode =  '" + EscapeSqlText(objHoldEmployeesSalary.ReleaseMode) + "', ReleasePayrollMonth = '" + objHoldEmployeesSalary.ReleasePayrollMonth.ToString("yyyy-MM-dd") + "', ReleaseRemarks =  '" + EscapeSqlText(objHoldEmployeesSalary.ReleaseRemarks) + "' WHERE  HoldEmployeeSalaryId =  " + objHoldEmployeesSalary.HoldEmployeeSalaryId.ToString();
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLUpdate);
                // Any ReleaseMode other than "" clears the flag. A null ReleaseMode also differs
                // from "" and takes this branch, even though it is stored as "".
                if (objHoldEmployeesSalary.ReleaseMode != "")
                {

                    // The flag row is picked by the EmployeeId in the argument and the
                    // HoldPayrollMonth read from the stored hold row, not the month in the
                    // argument.
                    string sSQLUpdatess = "update  PRoll_EmployeeNetEarnings set  IsHoldSalary='false' where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and PayrollMonth=#" + HoldPayrollMonth.ToString("yyyy-MM-dd") + "#";
                    this.SmartOfficePayroll_ExecuteNonQuery(sSQLUpdatess);
                }
                else{
                     string sSQLUpdatess = "update  PRoll_EmployeeNetEarnings set  IsHoldSalary='true' where EmployeeId=" + objHoldEmployeesSalary.EmployeeId.ToString() + " and PayrollMonth=#" + HoldPayrollMonth.ToString("yyyy-MM-dd") + "#";
                     this.SmartOfficePayroll_ExecuteNonQuery(sSQLUpdatess);
                }

        }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the hold joined with the employee's code and name. If no row matches, it returns
        /// an object whose HoldEmployeeSalaryId is 0, which callers can test.
        /// </summary>
        public HoldEmployeesSalary GetHoldEmployeesSalaryDetails(int HoldEmployeeSalaryId)
        {
            DataSet dt = new DataSet();
            HoldEmployeesSalary objHoldEmployeesSalary = new HoldEmployeesSalary() { HoldEmployeeSalaryId = 0 };
            try
            {
                OpenConnection();
                string sSQLSelect = "SELECT PRoll_HoldEmployeesSalary.*,EmployeeCode,EmployeeName FROM   PRoll_HoldEmployeesSalary inner join Employees on   PRoll_HoldEmployeesSalary.EmployeeId=Employees.EmployeeId WHERE HoldEmployeeSalaryId = " + HoldEmployeeSalaryId.ToString();
                this.SmartOfficePayroll_FillDataset(sSQLSelect, "", dt);
                // The connection is released once the data set is filled, so the mapping below
                // runs without it. The finally block still closes it when the query throws.
                CloseConnection();
                if (dt.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt32 reads ids across the full int range.
                    objHoldEmployeesSalary.HoldEmployeeSalaryId = Convert.ToInt32(dt.Tables[0].Rows[0]["HoldEmployeeSalaryId"]);
                    objHoldEmployeesSalary.EmployeeId = Convert.ToInt32(dt.Tables[0].Rows[0]["EmployeeId"]);
                    objHoldEmployeesSalary.EmployeeCode = Convert.ToString(dt.Tables[0].Rows[0]["EmployeeCode"]);
                    objHoldEmployeesSalary.EmployeeName = Convert.ToString(dt.Tables[0].Rows[0]["EmployeeName"]);
                    objHoldEmployeesSalary.HoldPayrollMonth = Convert.ToDateTime(dt.Tables[0].Rows[0]["HoldPayrollMonth"]);
                    // MMM-yyyy gives a short month name and a four-digit year for display. The
                    // month name follows the current culture.
                    objHoldEmployeesSalary.FormattedHoldPayrollMonth = Convert.ToDateTime(dt.Tables[0].Rows[0]["HoldPayrollMonth"]).ToString("MMM-yyyy");

                    objHoldEmployeesSalary.ReleasePayrollMonth = Convert.ToDateTime(dt.Tables[0].Rows[0]["ReleasePayrollMonth"]);
                    // An unreleased hold stored as 1900-01-01 is shown with the year 1900 here.
                    objHoldEmployeesSalary.FormattedReleasePayrollMonth = Convert.ToDateTime(dt.Tables[0].Rows[0]["ReleasePayrollMonth"]).ToString("MMM-yyyy");
                    objHoldEmployeesSalary.HoldRemarks = Convert.ToString(dt.Tables[0].Rows[0]["HoldRemarks"]);
                    objHoldEmployeesSalary.ReleaseMode = Convert.ToString(dt.Tables[0].Rows[0]["ReleaseMode"]);
                    objHoldEmployeesSalary.ReleaseRemarks = Convert.ToString(dt.Tables[0].Rows[0]["ReleaseRemarks"]);
                }
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return objHoldEmployeesSalary;
        }

        /// <summary>
        /// Lists the holds for one payroll month, limited to employees whose RecordStatus is 1 and
        /// to those the session user may access. Rows are mapped to objects with
        /// CommonFunction.ConvertDataTable.
        /// </summary>
        public List<HoldEmployeesSalary> GetHoldEmployeesSalarys(DateTime HoldPayrollMonth)
        {
            DataSet dt = new DataSet();
            List<HoldEmployeesSalary> HoldEmployeesSalaryList = new List<HoldEmployeesSalary>();
            try
            {
                OpenConnection();
                string sSQLSelect = "SELECT HoldEmployeeSalaryId, PRoll_HoldEmployeesSalary.EmployeeId,CompanyId, HoldPayrollMonth,ReleasePayrollMonth, ReleaseMode,HoldRemarks, EmployeeCode,EmployeePhotoVersion, EmployeeName FROM PRoll_HoldEmployeesSalary INNER JOIN Employees ON PRoll_HoldEmployeesSalary.EmployeeId = Employees.EmployeeId   WHERE Employees.RecordStatus=1 and HoldPayrollMonth = '" + HoldPayrollMonth.ToString("yyyy-MM-dd") + "'";
                EmployeeManagement objEmployee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                string sEmployeeAccessWiseFilter = objEmployee.GetEmployeeAccessWiseFilterExpression("");
                // The access filter from EmployeeManagement is added with "and" only when it has
                // text. A blank filter leaves the month and RecordStatus conditions alone.
                if (!string.IsNullOrWhiteSpace(sEmployeeAccessWiseFilter)) sSQLSelect = sSQLSelect + " and " + sEmployeeAccessWiseFilter;
                this.SmartOfficePayroll_FillDataset(sSQLSelect, "", dt);
                HoldEmployeesSalaryList = CommonFunction.ConvertDataTable<HoldEmployeesSalary>(dt.Tables[0]);
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return HoldEmployeesSalaryList;
        }
        
        /// <summary>
        /// Returns the same month's holds as a raw DataTable. Unlike GetHoldEmployeesSalarys it
        /// applies no RecordStatus or access filter and leaves out HoldRemarks.
        /// </summary>
        public DataTable GetHoldEmployeesSalarysDataTable(DateTime HoldPayrollMonth)
        {
            DataSet dt = new DataSet();
            List<HoldEmployeesSalary> HoldEmployeesSalaryList = new List<HoldEmployeesSalary>();
            try
            {
                OpenConnection();
                string sSQLSelect = "SELECT HoldEmployeeSalaryId, PRoll_HoldEmployeesSalary.EmployeeId,CompanyId, HoldPayrollMonth,ReleasePayrollMonth, ReleaseMode, EmployeeCode,EmployeePhotoVersion, EmployeeName FROM PRoll_HoldEmployeesSalary INNER JOIN Employees ON PRoll_HoldEmployeesSalary.EmployeeId = Employees.EmployeeId   WHERE HoldPayrollMonth = #" + HoldPayrollMonth.ToString("yyyy-MM-dd") + "#";
                this.SmartOfficePayroll_FillDataset(sSQLSelect, "", dt);
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return dt.Tables[0];
        }

        /// <summary>
        /// Clears the hold flag on the matching net earnings and then deletes the hold row. The
        /// lookup has to come first, because once the row is deleted its employee and month can no
        /// longer be read.
        /// </summary>
        public void DeleteHoldEmployeesSalary(int HoldEmployeesSalaryId)
        {
            try
            {
                OpenConnection();
                DateTime HoldPayrollMonth = Convert.ToDateTime("1900-01-01");
                int EmployeeId = 0;
                DataTable dt = new DataTable();
                string sSQLSelect = " select EmployeeId,HoldPayrollMonth from PRoll_HoldEmployeesSalary WHERE HoldEmployeeSalaryId = " + HoldEmployeesSalaryId.ToString();
                this.SmartOfficePayroll_FillDataTable(sSQLSelect, "", dt);
                // When the id matches nothing, the update below runs with EmployeeId 0 and month
                // 1900-01-01, and the delete removes nothing.
                if (dt.Rows.Count > 0)
                {
                    EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                    HoldPayrollMonth = Convert.ToDateTime(dt.Rows[0]["HoldPayrollMonth"]);
                }
                // The flag is written as 0 here, where the other methods write 'false'.
                string sSQLDissAllow = " update  PRoll_EmployeeNetEarnings set  IsHoldSalary=0 where EmployeeId=" + EmployeeId.ToString() + "  and PayrollMonth=#" + HoldPayrollMonth.ToString("yyyy-MM-dd") + "#";
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLDissAllow);

                string sSQLDelete = "  DELETE FROM   PRoll_HoldEmployeesSalary WHERE  HoldEmployeeSalaryId = " + HoldEmployeesSalaryId.ToString();
                this.SmartOfficePayroll_ExecuteNonQuery(sSQLDelete);
            }
            finally
            {
                CloseConnection();
            }
        }
       
     
    }
}
