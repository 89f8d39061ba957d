/*
 * Reads and writes the per-employee LTA adjustment rows in PRoll_EmployeeLTAAdjustment and gathers
 * the payroll tables used to work those adjustments out. Each public method opens the inherited
 * connection, runs SQL built by string concatenation through the inherited SmartOfficePayroll_*
 * helpers, and closes the connection in a finally block. Exceptions therefore reach the caller,
 * but the connection is still released. Salary heads of interest are picked by
 * TDSExemptionReferenceId=15 throughout. A financial year runs from April 1 of the given year to
 * March 31 of the next. The read methods return DataSets whose table positions callers depend on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class LTAAdjustmentManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept from the constructor alongside the base class, which receives the same tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed in at construction; the shown methods do not read it.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Audit helper built for the same tenant and user as this instance.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;

        public LTAAdjustmentManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Replaces the adjustment for one employee and year pair: any existing row for that
        /// employee, FromFinancialYear and ToFinancialYear is deleted first, then the new row is
        /// inserted. Repeated saves therefore leave one row per triple instead of piling up
        /// duplicates.
        /// </summary>
        public void AddLTAAdjustment(LTAAdjustment objLTAAdjustment)
        {
            try
            {
                OpenConnection();

                // The delete must run before the insert, or the old row for the same employee and
                // years would remain beside the new one.
                string query = " delete from PRoll_EmployeeLTAAdjustment where EmployeeId=" + objLTAAdjustment.EmployeeId.ToString() +
                          " and FromFinancialYear=" + objLTAAdjustment.FromFinancialYear.ToString() + " and ToFinancialYear=" + objLTAAdjustment.ToFinancialYear.ToString() +
                          "";
                SmartOfficePayroll_ExecuteNonQuery(query, "");


                // Every value is written as a quoted literal. PayrollMonth is formatted as
                // yyyy-MM-dd so the stored date does not depend on the culture's date format.
                query = "INSERT INTO PRoll_EmployeeLTAAdjustment" +
                                        " (EmployeeId," +
                                        " CarryOverAmount," +
                                        " FromFinancialYear," +
                                        " ToFinancialYear," +
                                        " PayrollMonth," +
                                        " BalanceAmount)" +
                                        " Values('" + objLTAAdjustment.EmployeeId.ToString() + "'," +
                                                " '" + objLTAAdjustment.CarryOverAmount.ToString() + "'," +
                                                " '" + objLTAAdjustment.FromFinancialYear.ToString() + "'," +
                                                " '" + objLTAAdjustment.ToFinancialYear.ToString() + "'," +
                                                " '" + objLTAAdjustment.PayrollMonth.ToString("yyyy-MM-dd") + "'," +
                                                " '" + objLTAAdjustment.BalanceAmount.ToString() + "')";
                SmartOfficePayroll_ExecuteNonQuery(query, "");

            }
            finally { CloseConnection(); }
        }

        /// <summary>
        /// Loads seven tables for one financial year in a fixed order: candidate employees, earned
        /// FBP rows, approved proof submissions, adjustments carried into this year, salary heads
        /// valid at year end, yearly FBP, and actual earnings.
        /// </summary>
        public DataSet GetLTAAdjustment(int FinancialYear)
        {
            DataSet ds = new DataSet();

            try
            {

                OpenConnection();

                // For FinancialYear Y the period is Y-04-01 through (Y+1)-03-31. These strings are
                // placed between # marks in the date filters below.
                string FromDate = Convert.ToString(FinancialYear) + "-04-01";
                string ToDate = Convert.ToString(FinancialYear + 1) + "-03-31";
                //employee

                string query = "select * from  Employees where EmployeeId not in(select EmployeeId from  PRoll_EmployeeLTAAdjustment where FromFinancialYear=" + FinancialYear.ToString() + ") and SalaryStructureId in(select  SalaryStructureId from PRoll_SalaryStructureHeads) and RecordStatus=1 and Status='Working'";
                // Table 0 holds active, working employees whose salary structure has heads and who
                // have no adjustment starting in this year yet. Employees already adjusted are
                // dropped from this table.
                DataTable dt1 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt1, "");

                //EmployeeEarnedFBPMonthWise
                query = "select * from  PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#  and SalaryHeadId in(select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId=15) ";
                // Table 1: month-wise earned FBP inside the period, limited to heads with
                // reference 15.
                DataTable dt2 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt2, "");


                //PRoll_FBPEmployeeProfSubmissionDetails
                query = "select * from  PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between #" + FromDate + "# and #" + ToDate + "# and IsApproved=1  and SalaryHeadId in(select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId=15)";

                // Table 2: approved proof submissions paid inside the period for the same heads.
                DataTable dt3 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt3, "");

                //get LTAAdjustment

                query = "select * from  PRoll_EmployeeLTAAdjustment where ToFinancialYear=" + FinancialYear.ToString() + "  ";

                // Table 3: adjustments whose ToFinancialYear equals this year, meaning amounts
                // carried into it from an earlier year.
                DataTable dt4 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt4, "");

                //SalaryStructureHeads
                query = "select * from PRoll_SalaryStructureHeads where #" + ToDate + "# between ValidFrom and ValidTo";
                // Table 4: salary structure heads whose validity range contains the last day of
                // the year.
                DataTable dt5 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt5, "");

                //EmployeeFBPYearly
                query = "select * from PRoll_EmployeeFBPYearly where FinancialYear=" + FinancialYear.ToString() + " ";
                // Table 5: yearly FBP rows for this financial year.
                DataTable dt6 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt6, "");

                //EmployeeActualEarningSalaryHeads
                query = "select * from  PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "# and SalaryHeadId in(select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId=15)";

                // Table 6: actual earnings inside the period for heads with reference 15.
                DataTable dt7 = new DataTable(); SmartOfficePayroll_FillDataTable(query, "", dt7, "");
                // The tables are added in query order, and callers reach them by index, so this
                // order must not change.
                ds.Tables.Add(dt1);
                ds.Tables.Add(dt2);
                ds.Tables.Add(dt3);
                ds.Tables.Add(dt4);
                ds.Tables.Add(dt5);
                ds.Tables.Add(dt6);
                ds.Tables.Add(dt7);
            }
            finally { CloseConnection(); }
            return ds;
        }

        /// <summary>
        /// Loads four tables spanning several financial years. Unlike GetLTAAdjustment, the
        /// employee table keeps non-working employees and the adjustment table is filtered by
        /// FromFinancialYear range.
        /// </summary>
        public DataSet GetLTAAdjustmentBreakups(int FromFinancialYear, int ToFinancialYear)
        {
            DataSet ds = new DataSet();

            try
            {
                OpenConnection();

                string FromDate = Convert.ToString(FromFinancialYear) + "-04-01";
                // The range ends at March 31 after ToFinancialYear. With FromFinancialYear A and
                // ToFinancialYear B, the span is A-04-01 through (B+1)-03-31.
                string ToDate = Convert.ToString(ToFinancialYear + 1) + "-03-31";
                //employee

                string query = "select * from  Employees where RecordStatus=1";
                DataTable dt1 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt1, "");

                //EmployeeEarnedFBPMonthWise
                query = "select * from  PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#  and SalaryHeadId in(select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId=15) ";
                DataTable dt2 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt2, "");


                //PRoll_FBPEmployeeProfSubmissionDetails
                query = "select * from  PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between #" + FromDate + "# and #" + ToDate + "# and IsApproved=1  and SalaryHeadId in(select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId=15)";

                DataTable dt3 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt3, "");

                //get LTAAdjustment

                query = "select * from  PRoll_EmployeeLTAAdjustment where FromFinancialYear between " + FromFinancialYear.ToString() + " and " + ToFinancialYear.ToString() + "";

                // Table 3: adjustments whose FromFinancialYear lies between the two years
                // inclusive.
                DataTable dt4 = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt4, "");
                ds.Tables.Add(dt1);
                ds.Tables.Add(dt2);
                ds.Tables.Add(dt3);
                ds.Tables.Add(dt4);
            }
            finally { CloseConnection(); }
            return ds;
        }

        /// <summary>
        /// Returns the adjustments starting in the given year, each with the employee's name and
        /// code.
        /// </summary>
        public DataTable GetLTAAdjustmentDone(int FinancialYear)
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();

                // The inner join leaves out any adjustment whose EmployeeId has no row in
                // Employees.
                string query = " SELECT PRoll_EmployeeLTAAdjustment.LTAAdjustmentId, PRoll_EmployeeLTAAdjustment.EmployeeId, PRoll_EmployeeLTAAdjustment.CarryOverAmount,PRoll_EmployeeLTAAdjustment.BalanceAmount,PRoll_EmployeeLTAAdjustment.FromFinancialYear, PRoll_EmployeeLTAAdjustment.ToFinancialYear, PRoll_EmployeeLTAAdjustment.PayrollMonth,Employees.EmployeeName, Employees.EmployeeCode FROM PRoll_EmployeeLTAAdjustment INNER JOIN Employees ON PRoll_EmployeeLTAAdjustment.EmployeeId = Employees.EmployeeId" +
                               " where FromFinancialYear= " + FinancialYear.ToString() + "  ";

                SmartOfficePayroll_FillDataset(query, "", ds, "");
            }
            finally { CloseConnection(); }
            // Only the first table filled by the query is returned.
            return ds.Tables[0];

        }

        /// <summary>
        /// Removes one adjustment together with the reference-15 earning rows booked for its
        /// employee in its payroll month. The adjustment row is read first because it supplies the
        /// employee and month, and it is deleted last.
        /// </summary>
        public void DeleteLTAAdjustment(Int32 LTAAdjustmentId)
        {
            try
            {
                OpenConnection();

                // Defaults used when no row matches: the deletes below then target employee 0 and
                // 1900-01-01.
                int EmployeeId = 0;
                string PayrollMonth = "1900-01-01";
                string query = " Select *   from PRoll_EmployeeLTAAdjustment" +
                             " WHERE  LTAAdjustmentId = " + LTAAdjustmentId.ToString();
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(query, "", dt, "");

                if (dt.Rows.Count > 0)
                {
                    EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                    PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]).ToString("yyyy-MM-dd");
                }

                // Builds the last day of the payroll month. A stored value in a 30-day month gives
                // the range from that day to day 30 of the same month.
                DateTime PayRollMonthTemp = Convert.ToDateTime(PayrollMonth);
                string PayRollMonthLastDate = PayRollMonthTemp.ToString("yyyy-MM") +
                                        "-" + DateTime.DaysInMonth(PayRollMonthTemp.Year, PayRollMonthTemp.Month);

                int TDSExemptionHeadId = 0;
                // Takes the reference-15 head with the latest ValidFrom; only that head is used
                // for the FBP delete.
                query = "Select top 1 SalaryHeadId from proll_salarystructureheads where TDSExemptionReferenceId=15 " +
                               "order by ValidFrom desc";
                TDSExemptionHeadId = SmartOfficePayroll_ExecuteScalarInt(query, "");

                // Matches SalaryMonthYear exactly to the stored payroll date, not the whole month.
                query = "Delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" +
                        EmployeeId.ToString() + " and SalaryMonthYear=#" + PayrollMonth +
                        "# and SalaryHeadId=" + TDSExemptionHeadId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(query, "");
                //PRoll_EmployeeActualEarningSalaryHeads
                query = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" +
                           EmployeeId.ToString() + " and  SalaryMonthYear between #" + PayrollMonth + "# and #" + PayRollMonthLastDate + "#" +
                           " and SalaryHeadId in(select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId=15)";
                // Actual earnings are removed for the whole range up to month end and for every
                // head with reference 15, not just the latest one.
                SmartOfficePayroll_ExecuteNonQuery(query, "");

                // Deleted after the dependent rows so its EmployeeId and PayrollMonth could still
                // be read above.
                query = " DELETE FROM   PRoll_EmployeeLTAAdjustment WHERE  LTAAdjustmentId = " + LTAAdjustmentId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(query, "");

            }
            finally { CloseConnection(); }
        }

        /// <summary>
        /// Returns the reference-15 salary head of a salary structure as a single scalar; result
        /// starts at 0.
        /// </summary>
        public int GetLTASalaryHeadIdBySalaryStructureId(int SalaryStructureId)
        {
            int result = 0;
            try
            {
                string query = "";
                OpenConnection();

                query = "select SalaryHeadId from PRoll_SalaryStructureHeads where SalaryStructureId=" +
                            SalaryStructureId.ToString() + " and TDSExemptionReferenceId=15";
                result = SmartOfficePayroll_ExecuteScalarInt(query, "");
            }
            finally { CloseConnection(); }
            return result;
        }
    }
}
