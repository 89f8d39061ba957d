/*
 * Runs payroll and employee data-access operations by building SQL text from the argument values
 * and executing it through the inherited SmartOfficePayroll_* helpers. It records multi-level
 * approvals against the ApprovalWorkFlow rules, logs and reads Excel imports, and assembles a
 * per-month dashboard from other management classes. It also rewrites theoretical salary head
 * amounts month by month with an audit entry per change, reads leave balances for an exit year,
 * and inserts new employees. Some methods wrap their helper calls in
 * OpenConnection/CloseConnection on the shared connection; others call the helpers without opening
 * it themselves.
 */
using eTimeMate_Library;
using System;
using System.Web;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Collections.Generic;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {

        /// <summary>
        /// Returns true at once when no ApprovalWorkFlow row exists for EntityName in category 0 or
        /// the employee's category. Otherwise it works out which roles ManagerId holds for
        /// EmployeeId and makes sure an approval row exists. It then stamps the decision into each
        /// role's columns wherever the workflow requires that role and the manager holds it. The
        /// result is true only when a row matching FilterExpression carries 1 in the column of
        /// every required role.
        /// </summary>
        public bool Approve_Decline_MultiApproverDetails(string EmployeeId, string EntityName, string MultiApproverTableName, string FilterExpression, string InsertQuery, bool IsApproved, string ManagerId, string ManagerRemarks)
        {
            // A second EmployeeManagement on the same tenant context and session user is used only
            // to look up the employee's category.
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext,objSessionSystemUser);
            int CategoryId = objEmployeeManagement.GetCategoryIdByEmployeeId(EmployeeId);
            // CategoryId 0 in ApprovalWorkFlow matches every category. For an employee in category
            // 5, rows with CategoryId 0 or 5 both count.
            string SQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='" + EntityName + "' and CategoryId in (0," + CategoryId.ToString() + ")";
            int IsWorkFlowExists = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
            if (IsWorkFlowExists > 0)
            {
                // The four role checks are evaluated once up front and reused by the role blocks
                // below. Company head and department head come from flags on the manager's own
                // Employees row, not from the reporting relationship.
                SQL = "select count(*) from Employees where EmployeeId=" + ManagerId + " and IsCompnayHead=1";
                bool boolIsCompanyHead = SmartOfficePayroll_ExecuteScalarBool(SQL, "");

                SQL = "select count(*) from Employees where EmployeeId=" + ManagerId + " and IsDepartmentHead=1";
                bool boolIsDepartmentHead = SmartOfficePayroll_ExecuteScalarBool(SQL, "");
                
                // Primary and secondary status depend on the pair (ManagerId, EmployeeId) and the
                // ManagerLevel text in EmployeeReportingManagers.
                SQL = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + ManagerId + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Primary'";
                bool boolIsPrimaryManager = SmartOfficePayroll_ExecuteScalarBool(SQL, "");
                
                SQL = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + ManagerId + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Secondary'";
                bool boolIsSecondaryManager = SmartOfficePayroll_ExecuteScalarBool(SQL, "");

                
                // FilterExpression is a raw SQL condition from the caller that identifies the
                // approval row. InsertQuery must create a row matching it, or every UPDATE below
                // matches nothing and the final count stays 0.
                SQL = "select count(*) from " + MultiApproverTableName + " where " + FilterExpression;
                int ApprovalRowCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (ApprovalRowCount == 0)
                {
                    SmartOfficePayroll_ExecuteNonQuery(InsertQuery, "");
                }

                // The required-role counts computed here are reused at the end to decide which
                // approval columns must equal 1.
                SQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='" + EntityName + "' and IsPrimaryManager=1 and CategoryId in (0," + CategoryId.ToString() + ")";
                int PrimaryManagerFlowCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                // The non-short-circuit & evaluates both operands. Both are already computed
                // values, so the outcome equals that of &&.
                if (PrimaryManagerFlowCount > 0 & boolIsPrimaryManager)
                {
                    if (IsApproved)
                    {
                        // The status column holds 1 for an approval and 2 for a decline. The
                        // timestamp is the local clock formatted yyyy-MM-dd HH:mm:ss, and the
                        // remarks text goes in as a quoted literal.
                        SQL = "Update " + MultiApproverTableName + " set IsPrimaryManagerApproved=1,PrimaryManagerId=" + ManagerId + ",PrimaryManagerRemarks='" + ManagerRemarks + "',PrimaryManagerLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                    else
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsPrimaryManagerApproved=2,PrimaryManagerId=" + ManagerId + ",PrimaryManagerRemarks='" + ManagerRemarks + "',PrimaryManagerLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                }

                // The secondary status column is named IsSecondaryApproved, unlike the other
                // roles' Is...ManagerApproved pattern. It is used with that name here and in the
                // final count.
                SQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='" + EntityName + "' and IsSecondaryManager=1 and CategoryId in (0," + CategoryId.ToString() + ")";
                int SecondaryManagerFlowCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (SecondaryManagerFlowCount > 0 & boolIsSecondaryManager)
                {
                    if (IsApproved)
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsSecondaryApproved=1,SecondaryManagerId=" + ManagerId + ",SecondaryManagerRemarks='" + ManagerRemarks + "',SecondaryManagerLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                    else
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsSecondaryApproved=2,SecondaryManagerId=" + ManagerId + ",SecondaryManagerRemarks='" + ManagerRemarks + "',SecondaryManagerLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                }

                SQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='" + EntityName + "' and IsCompanyHead=1 and CategoryId in (0," + CategoryId.ToString() + ")";
                int CompanyHeadFlowCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                // One manager can hold several roles, for example primary manager and department
                // head. Each matching block runs in turn, so a single call can stamp several
                // roles' columns.
                if (CompanyHeadFlowCount > 0 & boolIsCompanyHead)
                {
                    if (IsApproved)
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsCompanyHeadApproved=1,CompanyHeadId=" + ManagerId + ",CompanyHeadRemarks='" + ManagerRemarks + "',CompanyHeadLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                    else
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsCompanyHeadApproved=2,CompanyHeadId=" + ManagerId + ",CompanyHeadRemarks='" + ManagerRemarks + "',CompanyHeadLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                }

                SQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='" + EntityName + "' and IsDepartmentHead=1 and CategoryId in (0," + CategoryId.ToString() + ")";
                int DepartmentHeadFlowCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (DepartmentHeadFlowCount > 0 & boolIsDepartmentHead)
                {
                    if (IsApproved)
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsDepartmentHeadApproved=1,DepartmentHeadId=" + ManagerId + ",DepartmentHeadRemarks='" + ManagerRemarks + "',DepartmentHeadLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                    else
                    {
                        SQL = "Update " + MultiApproverTableName + " set IsDepartmentHeadApproved=2,DepartmentHeadId=" + ManagerId + ",DepartmentHeadRemarks='" + ManagerRemarks + "',DepartmentHeadLastModified='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where " + FilterExpression;
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                }

                // Only the roles the workflow requires are added as conditions. If primary manager
                // and department head are required, both columns must be 1. A decline (2) by
                // either role makes the count 0 and the method returns false. If the workflow rows
                // set none of the four role flags, the count only checks that a matching row
                // exists.
                SQL = "select count(*) from " + MultiApproverTableName + " where " + FilterExpression;
                if (PrimaryManagerFlowCount > 0) SQL = SQL + " and IsPrimaryManagerApproved=1";
                if (SecondaryManagerFlowCount > 0) SQL = SQL + " and IsSecondaryApproved=1";
                if (CompanyHeadFlowCount > 0) SQL = SQL + " and IsCompanyHeadApproved=1";
                if (DepartmentHeadFlowCount > 0) SQL = SQL + " and IsDepartmentHeadApproved=1";
                int OverAllFlowCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (OverAllFlowCount > 0) return true;
                else return false;
            }
            else return true;
        }
        /// <summary>
        /// Writes one import-log row. PayrollMonth is stored date-only and ModifiedDateTime with
        /// seconds. The finally block closes the connection even when the insert throws.
        /// </summary>
        public void AddImportPayrollExcelLogs(DateTime PayrollMonth, DateTime ModifiedDateTime, string ExcelFormatName, string ModifiedBy)
        {
            try
            {
                OpenConnection();
                string SQL;
                SQL = "insert into PRoll_ImportExcelLogs(PayrollMonth,ModifiedDateTime,ExcelFormatName,ModifiedBy) " +
                     "values('" + PayrollMonth.ToString("yyyy-MM-dd") + "','" + ModifiedDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ExcelFormatName + "','" + ModifiedBy + "')";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds a four-column table with one row per payroll month whose PayrollMonth lies
        /// between FromMonth and ToMonth inclusive. Each row holds that month's total additional
        /// earnings, additional deductions and advances recovered. The range is set entirely by the
        /// two strings, which are embedded as quoted literals as given.
        /// </summary>
        public DataTable GetLastThreeMonthsDashBoard(string FromMonth, string ToMonth)
        {
            string filterExpression = "PayrollMonth between '" + FromMonth + "' and '" + ToMonth + "'";
            PRoll_MonthManagement objPRoll_MonthManagement=new PRoll_MonthManagement(_tenantDbContext,objSessionSystemUser);
            DataTable dt = objPRoll_MonthManagement.GetPRoll_MonthsByFilterExpression(filterExpression);
            // The result table is built here rather than taken from the month query, so its
            // columns are fixed: a string month and three decimals.
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("PayrollMonth", typeof(string));
            dt1.Columns.Add("AdditionalEarningAmount", typeof(decimal));
            dt1.Columns.Add("AdditionalDeductionAmount", typeof(decimal));
            dt1.Columns.Add("AdvanceCollectedAmount", typeof(decimal));
            AdditionalEarningManagement objAdditionalEarning = new AdditionalEarningManagement(_tenantDbContext, objSessionSystemUser);
            AdditionalDeductionManagement objAdditionalDeduction = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
            AdvanceManagement objAdvance = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
            // Each month row triggers three separate total lookups, so the query count grows as
            // three times the number of months in range.
            foreach (DataRow dr in dt.Rows)
            {
                // The month is normalised to yyyy-MM-dd. That one string is both the key passed to
                // the three total lookups and the value shown in the string PayrollMonth column.
                string PayrollMonth = Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM-dd");
                decimal AdditionalEarningAmount = objAdditionalEarning.GetTotalAdditionalEarningByMonth(PayrollMonth);
                decimal AdditionalDeductionAmount = objAdditionalDeduction.GetTotalAdditionalDeductionByMonth(PayrollMonth);
                decimal AdvanceCollectedAmount = objAdvance.GetTotalAdvanceRecoveredByMonth(PayrollMonth);
                dt1.Rows.Add(PayrollMonth, AdditionalEarningAmount, AdditionalDeductionAmount, AdvanceCollectedAmount);
            }
            return dt1;
        }
        /// <summary>
        /// Reads every PRoll_ImportExcelLogs row and maps it to ImportExcelLogs objects via
        /// CommonFunction.ConvertDataTable. The empty list created first is replaced by the
        /// converted result.
        /// </summary>
        public List<ImportExcelLogs> GetImportExcelLogs()
        {
            DataTable dt = new DataTable();
            List<ImportExcelLogs> importExcelLogs = new List<ImportExcelLogs>();
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM  PRoll_ImportExcelLogs";
                SmartOfficePayroll_FillDataTable(SQL, "", dt, "");
                importExcelLogs = CommonFunction.ConvertDataTable<ImportExcelLogs>(dt);
            }
            finally
            {
                CloseConnection();
            }
            return importExcelLogs;
        }
        /// <summary>
        /// For each non-blank id in the comma-separated EmployeeIds, computes one new amount for
        /// SalaryHeadId. It then writes that amount into every month from EffectiveFrom through
        /// EffectiveTo, updating rows that exist and inserting the rest, and logs an audit entry
        /// per month.
        /// </summary>
        public void EmployeeIncrmentLumpSumUpdate(string EmployeeIds, string SalaryHeadId, int ByAmount, double ByPercentage, DateTime EffectiveFrom, DateTime EffectiveTo)
        {
            OpenConnection();
            // Amount is declared outside the employee loop. If neither ByAmount nor ByPercentage
            // is positive, it stays 0 and every month is written as 0.
            float Amount = 0;
            foreach (string EmployeeId in EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(EmployeeId))
                {
                    // ByAmount takes precedence and ByPercentage is used only when ByAmount is not
                    // positive. Both start from SalaryHeadAmount on the first row returned, which
                    // the descending SalaryMonthYear sort makes the latest month.
                    if (ByAmount > 0)
                    {
                        string SQL = "select SalaryHeadAmount+ " + ByAmount + " from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId= '" + EmployeeId + "' and SalaryHeadId='" + SalaryHeadId + "' order by SalaryMonthYear desc";
                        // The value comes through the int scalar helper, so Amount holds a whole
                        // number even though it is a float.
                        Amount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                    }
                    else if (ByPercentage > 0)
                    {
                        // With a latest amount of 10000 and ByPercentage 10, the query yields
                        // 10000 + 10000*10/100 = 11000. The result is then read through the int
                        // helper like the ByAmount case.
                        string SQL = "select (SalaryHeadAmount+(SalaryHeadAmount* " + ByPercentage + "/100)) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId= '" + EmployeeId + "' and SalaryHeadId='" + SalaryHeadId + "' order by SalaryMonthYear desc  ";
                        Amount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                    }

                    // The loop keeps EffectiveFrom's day and adds one month per pass. Starting on
                    // the 1st and ending on the 1st two months later gives three passes. A start
                    // on day 31 is clamped by AddMonths to the last day of a shorter month and
                    // stays on that day afterwards.
                    DateTime MonthDate = EffectiveFrom;
                    while (MonthDate <= EffectiveTo)
                    {
                        // The existence check and the update use the #...# date literal form with
                        // the OleDb provider. The insert below quotes the date instead.
                        string SQL = "select 1 from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails " +
                            " where EmployeeId= '" + EmployeeId + "' and SalaryHeadId='" + SalaryHeadId + "' " +
                            " and SalaryMonthYear=#" + MonthDate.ToString("yyyy-MM-dd") + "#";
                        int IntEmployeeExists = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                        // An existing row for this employee, head and month is overwritten with
                        // Amount. Otherwise a new row is inserted with Amount converted to int.
                        if (IntEmployeeExists > 0)
                        {
                            string updateSQL = "update PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails set SalaryHeadAmount=" + Amount +
                                    " where EmployeeId= '" + EmployeeId + "' and SalaryHeadId='" + SalaryHeadId + "' " +
                                    " and SalaryMonthYear=#" + MonthDate.ToString("yyyy-MM-dd") + "#";
                            SmartOfficePayroll_ExecuteNonQuery(updateSQL, "");
                        }
                        else
                        {
                            string InsertSQL = "insert into PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails(EmployeeId, SalaryMonthYear, SalaryHeadId, SalaryHeadAmount) " +
                                                "Values " +
                                                "('" + EmployeeId + "', " +
                                                "'" + MonthDate.ToString("yyyy-MM-dd") + "' ," + SalaryHeadId + "," + Convert.ToInt32(Amount) + ") ";
                            SmartOfficePayroll_ExecuteNonQuery(InsertSQL, "");

                        }
                        // An audit entry is written for every month processed, whether the row was
                        // updated or inserted. The entry records the amount, the month and the
                        // head's name.
                        SalaryHeadManagement objSalaryHead = new SalaryHeadManagement(_tenantDbContext,objSessionSystemUser);
                        var SalaryHeadName= objSalaryHead.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(SalaryHeadId), "");
                        string FieldChanges = String.Format("SalaryHeadAmount - {0} and SalaryMonthYear {1} and SalaryHeadName {2} from EmployeeIncrment Screen", Amount, MonthDate.ToString("yyyy-MM-dd"),SalaryHeadName);
                        objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, FieldChanges, "");
                        MonthDate = MonthDate.AddMonths(1);

                    }
                }

            }
            CloseConnection();
        }
        /// <summary>
        /// Keeps, for each EmployeeId, SalaryMonthYear and SalaryHeadId combination, only the row
        /// with the highest EmployeeFixedEarningSalaryRateDetailsId. If ids 7 and 12 share a key,
        /// row 7 is deleted. Keys that occur once are untouched.
        /// </summary>
        public void DeleteDuplicateTheoriticalRows()
        {
            string SQL = "DELETE FROM PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails" +
                " WHERE EmployeeFixedEarningSalaryRateDetailsId NOT IN " +
                "(SELECT MAX(EmployeeFixedEarningSalaryRateDetailsId) FROM PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails" +
                " GROUP BY EmployeeId, SalaryMonthYear, SalaryHeadId)";
            SmartOfficePayroll_ExecuteNonQuery(SQL, "");
        }
        /// <summary>
        /// Joins the employee's reporting-manager rows to Employees and considers only managers
        /// whose Status is 'Working'. When several managers qualify, the scalar call returns a
        /// single name from whichever row the database yields.
        /// </summary>
        public string GetReportingManager(string EmployeeId)
        {
            string SQL = "select EmployeeName from employeereportingmanagers " +
                          "inner join employees on employeereportingmanagers.ReportingManagerId=employees.EmployeeId " +
                          "where employeereportingmanagers.employeeid=" + EmployeeId + " and employees.Status='Working'";
            return SmartOfficePayroll_ExecuteScalarString(SQL, "");
        }
        /// <summary>
        /// EmployeeId is taken as object and inserted into the query through ToString(). TOP 1
        /// limits the read to a single row.
        /// </summary>
        public int GetApplicableFinancialYearSettingByEmployeeId(object EmployeeId)
        {
            string SQL = "select top 1 ApplicableFinancialYearSetting from Employees where EmployeeId=" + EmployeeId.ToString();
            return SmartOfficePayroll_ExecuteScalarInt(SQL, "");
        }
        /// <summary>
        /// Returns balances for leave types with IsLeaveEncashment=1 in the leave year containing
        /// the employee's DOR.
        /// </summary>
        public DataTable GetEmployeeFinalClosingBalance(string EmployeeId)
        {
            string SQL = "Select DOR From Employees where EmployeeId=" + EmployeeId;
            DateTime DOR = SmartOfficePayroll_ExecuteScalarDateTime(SQL, "");

            // The leave year starts as the calendar year of DOR. If the attendance year starts in
            // April and DOR falls in February of year Y, the year becomes Y-1. A DOR in May keeps
            // Y, and a January start month never shifts it.
            string FinancialYear = DOR.Year.ToString();
            SettingManagement SettingManagement = new SettingManagement(_tenantDbContext,objSessionSystemUser);
            // The setting is stored as text and parsed with Convert.ToDateTime. Only its month is
            // used.
            string SQLAttendanceYearStartOn = SettingManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "");
            DateTime AttendanceYearStartOn = Convert.ToDateTime(SQLAttendanceYearStartOn);
            if (AttendanceYearStartOn.Month != 1)
            {
                if (AttendanceYearStartOn.Month > DOR.Month)
                    FinancialYear = (Convert.ToInt32(FinancialYear) - 1).ToString();
            }

            SQL = "SELECT EmployeesLeavesBalance.LeaveBalance, LeaveTypes.LeaveTypeCode, LeaveTypes.LeaveTypeName, EmployeesLeavesBalance.LeaveTypeId FROM EmployeesLeavesBalance INNER JOIN LeaveTypes ON EmployeesLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId " +
          " where EmployeesLeavesBalance.employeeid=" + EmployeeId + " and  IsLeaveEncashment=1 " +
          " and leaveyear=" + FinancialYear;

            return SmartOfficePayroll_FillDataTable(SQL, "");
        }
        /// <summary>
        /// Walks every combination of employee, amount and salary head and updates existing
        /// theoretical rows for the single SalaryMonthYear. Rows that do not exist are not
        /// inserted. Because amounts are crossed with heads rather than paired, Amounts "100,200"
        /// with heads "1,2" set each head to 100 and then 200. Each head ends at the last amount,
        /// with four audit entries per employee.
        /// </summary>
        public void UpdateSalaryHeadLumpSum(string EmployeeIds, string ScreenName, string SalaryHeadIds, string SalaryMonthYear, string Amounts)
        {
            OpenConnection();
            foreach (string EmployeeId in EmployeeIds.Split(','))
            {
                foreach (string Amount in Amounts.Split(','))
                {
                    foreach (string SalaryHeadId in SalaryHeadIds.Split(','))
                    {
                        // Blank entries in any of the three lists, such as from a trailing comma,
                        // are skipped.
                        if (!string.IsNullOrWhiteSpace(EmployeeId) && !string.IsNullOrWhiteSpace(Amount) && !string.IsNullOrWhiteSpace(SalaryHeadId))

                        {
                            string SQL = "update PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails " +
                            " set SalaryHeadAmount= " + Amount +
                            " where EmployeeId= '" + EmployeeId + "' and SalaryHeadId='" + SalaryHeadId + "' " +
                            " and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                            SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                            SalaryHeadManagement objSalaryHead = new SalaryHeadManagement(_tenantDbContext,objSessionSystemUser);
                            var SalaryHeadName=objSalaryHead.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(SalaryHeadId), "");
                            string FieldChanges = "SalaryHeadAmount - " + Amount + " and SalaryMonthYear " + SalaryMonthYear + " and SalaryHeadName " + SalaryHeadName + " from UpdateSalaryHeadLumpSum Screen";
                            objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, FieldChanges, "");

                        }
                    }
                }

            }
            CloseConnection();
            // A second pass runs after the connection is closed. It calls
            // AllotAmountToSalaryHeadsByEmployeeId once per non-blank employee, with
            // SalaryMonthYear as both start and end date and zero decimal amounts.
            foreach (string EmployeeId in EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(EmployeeId))
                {
                    AllotAmountToSalaryHeadsByEmployeeId(Convert.ToInt32(EmployeeId), Convert.ToDateTime(SalaryMonthYear), Convert.ToDateTime(SalaryMonthYear), ScreenName, decimal.Zero, decimal.Zero, false, true, false);
                }
            }

        }
        /// <summary>
        /// Trims whitespace from identifier and phone fields that are not null, defaults a null
        /// LWD, and validates the employee. It then inserts one Employees row and writes an audit
        /// entry with the new object and a null previous one. It returns an empty string rather
        /// than any id.
        /// </summary>
        public string AddEmployee(Employee objEmployee)
        {
            if (objEmployee.PANNo != null) objEmployee.PANNo = objEmployee.PANNo.Trim();
            if (objEmployee.PFNo != null) objEmployee.PFNo = objEmployee.PFNo.Trim();
            if (objEmployee.ESINo != null) objEmployee.ESINo = objEmployee.ESINo.Trim();
            if (objEmployee.AadharCardNo != null) objEmployee.AadharCardNo = objEmployee.AadharCardNo.Trim();
            if (objEmployee.UANNo != null) objEmployee.UANNo = objEmployee.UANNo.Trim();
            if (objEmployee.UIDNo != null) objEmployee.UIDNo = objEmployee.UIDNo.Trim();
            if (objEmployee.OfficialMobile != null) objEmployee.OfficialMobile = objEmployee.OfficialMobile.Trim();
            if (objEmployee.OfficialPhone != null) objEmployee.OfficialPhone = objEmployee.OfficialPhone.Trim();
            if (objEmployee.ContactNo != null) objEmployee.ContactNo = objEmployee.ContactNo.Trim();
            // A null LWD is replaced with a far-future date.
            if (objEmployee.LWD == null) objEmployee.LWD = Convert.ToDateTime("3000-01-01");
            
            OpenConnection();
            // Validation runs after trimming and defaulting, so it sees the cleaned values, and
            // before anything is written.
            validateEmployee(objEmployee);
            string SQL;
            // Columns and values are matched purely by position, so adding or moving a column
            // needs a value at the same place in the values list. Nullable dates pass through
            // Convert.ToDateTime before formatting. The last three booleans are written as 0/1 via
            // Convert.ToInt16, while the other flags are concatenated with their default string
            // form.
            SQL = "INSERT INTO Employees " +
                    "(EmployeeName, EmployeeCode, StringCode, NumericCode, Gender, CompanyId, DepartmentId, " +
                    "Designation, CategoryId, MultiShiftGroupId, DOJ, DOR, DOC, EmployeeCodeInDevice, " +
                    "EmployeeRFIDNumber, EmployementType, Status, EmployeeDevicePassword, EmployeeDeviceGroup, " +
                    "FatherName, MotherName, ResidentialAddress, PermanentAddress, ContactNo, Email, DOB, PlaceOfBirth, BLOODGROUP, " +
                    "Nomenee1, Nomenee2, Remarks, RecordStatus, Location, WorkPlace, ExtensionNo, LoginName, LoginPassword, Grade, Team, " +
                    "IsRecieveNotification, HolidayGroup, ShiftGroupId, LastModifiedBy, ShiftRotationMasterId, ReportTo, ShiftType, OfficialPhone, OfficialMobile, PersonaleMailID, UIDNo, PANNo, VoterIdNo, BankAccountNumber, ModeOfPayment, SalaryCalculateFrom, " +
                    "ISESINo, ESINo, ESIDispensary, ISPFNo, PFNo, PFNoDeptFile, IsRestrictPFcontri, IsZeroPension, " +
                    "IsZeroPT, IsTDSNotApplicable, WardCircle, SalaryStructureId, IsMetro, IsEmployerPFRestrict, IsInternationalWorker, IsContractEmployee, ISGratuity, " +
                    "ResignationCode, ReasonForLeaving, FinalSettlementSalaryHoldFrom, NoticePeriodDays, ShortFallInNotice, ExitInterviewRemarks, ExitRemarks, SpouseName, ExitInterviewDate, ResignationSubmittedOn, TentativeLeavingDate, DateOfJoiningPF, DateOfExitPF, FinancialInstitutionId, " +
                    "DrivingLicenseNo, AadharCardNo, RationCardNo, PassportNo, UANNo ,AccountHolder ,IFSCCode,  ModeOfSalaryCalculation, IsExcludePayroll,  " +
                    "IsOldEmployee, BasicRateDaily, IsOverridePFSetting,DailyWage1, DailyWage2, DailyWage3, DailyWage4, DailyWage5, DailyWage6, NameAsPerAadhar, ApplicableFinancialYearSetting,ExpensePolicyId,AdvancePolicyId,IsConfirm" +
                    ",IsDoNotGeneratePayslip,IsIncludeInForm24Q " +
                    ")" +
                    "values (" +
                    "'" + objEmployee.EmployeeName + "','" + objEmployee.EmployeeCode + "','" + objEmployee.StringCode + "'," +
                    "" + objEmployee.NumericCode + ",'" + objEmployee.Gender + "'," + objEmployee.CompanyId + "," + objEmployee.DepartmentId + ",'" + objEmployee.Designation + "'," +
                    "" + objEmployee.CategoryId + "," + objEmployee.MultiShiftGroupId + ",'" + objEmployee.DOJ.ToString("yyyy-MM-dd") + "','" + objEmployee.DOR.ToString("yyyy-MM-dd") + "','" + objEmployee.DOC.ToString("yyyy-MM-dd") + "','" + objEmployee.EmployeeCodeInDevice + "'," +
                    "'" + objEmployee.EmployeeRFIDNumber + "','" + objEmployee.EmployementType + "','" + objEmployee.Status + "','" + objEmployee.EmployeeDevicePassword + "','" + objEmployee.EmployeeDeviceGroup + "'," +
                    "'" + objEmployee.FatherName + "','" + objEmployee.MotherName + "','" + objEmployee.ResidentialAddress + "','" + objEmployee.PermanentAddress + "','" + objEmployee.ContactNo + "'," +
                    "'" + objEmployee.Email + "','" + objEmployee.DOB.ToString("yyyy-MM-dd") + "','" + objEmployee.PlaceOfBirth + "','" + objEmployee.BLOODGROUP + "','" + objEmployee.Nomenee1 + "','" + objEmployee.Nomenee2 + "','" + objEmployee.Remarks + "'," + objEmployee.RecordStatus + "," +
                    "'" + objEmployee.Location + "','" + objEmployee.WorkPlace + "','" + objEmployee.ExtensionNo + "'," +
                    "'" + objEmployee.LoginName + "','" + objEmployee.LoginPassword + "','" + objEmployee.Grade + "','" + objEmployee.Team + "'," +
                    objEmployee.IsRecieveNotification + "," + objEmployee.HolidayGroup + "," + objEmployee.ShiftGroupId + ",'" + objEmployee.LastModifiedBy + "'," + objEmployee.ShiftRotationMasterId + "," +
                    "'" + objEmployee.ReportTo + "','" + objEmployee.ShiftType + "','" + objEmployee.OfficialPhone + "','" + objEmployee.OfficialMobile + "','" + objEmployee.PersonaleMailID + "','" + objEmployee.UIDNo + "','" + objEmployee.PANNo + "'," +
                    "'" + objEmployee.VoterIdNo + "','" + objEmployee.BankAccountNumber + "','" + objEmployee.ModeOfPayment + "','" + Convert.ToDateTime(objEmployee.SalaryCalculateFrom).ToString("yyyy-MM-dd") + "'," +
                    "" + objEmployee.ISESINo + ",'" + objEmployee.ESINo + "','" + objEmployee.ESIDispensary + "'," + objEmployee.ISPFNo + ",'" + objEmployee.PFNo + "','" + objEmployee.PFNoDeptFile + "'," +
                    "" + objEmployee.IsRestrictPFcontri + "," + objEmployee.IsZeroPension + "," + objEmployee.IsZeroPT + "," + objEmployee.IsTDSNotApplicable + ",'" + objEmployee.WardCircle + "'," + objEmployee.SalaryStructureId + "," + objEmployee.IsMetro + "," +
                    "" + objEmployee.IsEmployerPFRestrict + "," + objEmployee.IsInternationalWorker + "," + objEmployee.IsContractEmployee + "," + objEmployee.ISGratuity + "," +
                    "'" + objEmployee.ResignationCode + "','" + objEmployee.ReasonForLeaving + "','" + Convert.ToDateTime(objEmployee.FinalSettlementSalaryHoldFrom).ToString("yyyy-MM-dd") + "','" + objEmployee.NoticePeriodDays + "'," + objEmployee.ShortFallInNotice + ",'" + objEmployee.ExitInterviewRemarks + "','" + objEmployee.ExitRemarks + "'," +
                    "'" + objEmployee.SpouseName + "','" + Convert.ToDateTime(objEmployee.ExitInterviewDate).ToString("yyyy-MM-dd") + "'," +
                    "'" + Convert.ToDateTime(objEmployee.ResignationSubmittedOn).ToString("yyyy-MM-dd") + "','" + Convert.ToDateTime(objEmployee.TentativeLeavingDate).ToString("yyyy-MM-dd") + "'," +
                    "'" + Convert.ToDateTime(objEmployee.DateOfJoiningPF).ToString("yyyy-MM-dd") + "','" + Convert.ToDateTime(objEmployee.DateOfExitPF).ToString("yyyy-MM-dd") + "'," +
                    "" + objEmployee.FinancialInstitutionId + ",'" + objEmployee.DrivingLicenseNo + "','" + objEmployee.AadharCardNo + "','" + objEmployee.RationCardNo + "'," +
                    "'" + objEmployee.PassportNo + "','" + objEmployee.UANNo + "' ," +
                    " '" + objEmployee.AccountHolder + "' , '" + objEmployee.IFSCCode + "' , " +
                    "'" + objEmployee.ModeOfSalaryCalculation + "','" + objEmployee.IsExcludePayroll + "','" + objEmployee.IsOldEmployee + "'," +
                    "'" + objEmployee.BasicRateDaily + "'," + objEmployee.IsOldEmployee + "," + objEmployee.DailyWage1 + "," + objEmployee.DailyWage2 + "," + objEmployee.DailyWage3 + "," +
                    objEmployee.DailyWage4 + "," + objEmployee.DailyWage5 + "," + objEmployee.DailyWage6 + ",'" + objEmployee.NameAsPerAadhar + "'," + objEmployee.ApplicableFinancialYearSetting + "," + objEmployee.ExpensePolicyId + "," + objEmployee.AdvancePolicyId + "," + Convert.ToInt16(objEmployee.IsConfirm) + "," + Convert.ToInt16(objEmployee.IsDoNotGeneratePayslip) + "," + Convert.ToInt16(objEmployee.IsIncludeInForm24Q) + ")";


            SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            // The audit entry is written only after the insert call has returned, with null as the
            // previous state of the employee.
            objAuditLogManagement.AddAuditLogEntry(objEmployee, null, "", "", "", 0);



            // Closing happens on the normal path only, after both the insert and the audit write.
            CloseConnection();
            return "";
        }


    }
}
