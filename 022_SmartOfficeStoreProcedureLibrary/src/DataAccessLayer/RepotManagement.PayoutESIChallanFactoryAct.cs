/*
 * Gathers one month's payroll report data by running SQL text through the inherited
 * SmartOfficePayroll_FillDataTable and SmartOfficePayroll_ExecuteScalarInt helpers, and returns
 * DataSets or a DataTable for report layout. The payout statement joins net earnings with employee
 * bank details in memory and adds five side tables for the month. The two ESI challan methods
 * return employee, deduction, pay-day and company tables linked by EmployeeId and CompanyId. The
 * factory act method builds one display row per employee id. The DataSet methods open the
 * connection first and close it in a finally block, so it is released even when a query or date
 * parse throws.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using eTimeMate_Library.ClassObj;
using Excel = DocumentFormat.OpenXml.Office2013.Excel;
using MoreLinq;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RepotManagement : DatabaseGlobal
    {
        #region Payroll Report
        #region Employee Payout Statement
        /// <summary>
        /// Returns six tables in a fixed order: the joined payout rows, approved monthly proof
        /// payments, approved expense claims paid in salary, non-void bank transfers, independent
        /// earnings and approved cash advances, all for PayrollMonth. CompanyFilterExpression is
        /// appended after "and" unchanged, so it must be a complete boolean condition on the joined
        /// employee tables.
        /// </summary>
        public DataSet GetEmployeePayOutStatement(string PayrollMonth, string ModeOfPayment, string CompanyFilterExpression)
        {
            DataSet ds = new DataSet();

            try
            {
                OpenConnection();

                // Keeps the month's earnings with a positive NetEarning. It drops salaries on
                // stop, where a null IsSalaryOnStop counts as not stopped, and drops any employee
                // whose salary is held for this same month.
                string SS1 = "SELECT PRoll_EmployeeNetEarnings.*  from PRoll_EmployeeNetEarnings where PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#" + " and NetEarning>0 "
                     + " and (IsSalaryOnStop=0 or IsSalaryOnStop is null) and EmployeeId not in (Select EmployeeId from PRoll_HoldEmployeesSalary where " + " " +
                     " HoldPayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#)";


                DataTable dt1 = new DataTable();
                SmartOfficePayroll_FillDataTable(SS1, "", dt1);

                // Adds back salaries held in an earlier month and released in this month by bank
                // transfer. Matching PayrollMonth to HoldPayrollMonth picks the earnings row of
                // the held month, not the current one.
                SS1 = "SELECT PRoll_EmployeeNetEarnings.*  from PRoll_EmployeeNetEarnings inner join PRoll_HoldEmployeesSalary on " +
                  "PRoll_EmployeeNetEarnings.EmployeeId=PRoll_HoldEmployeesSalary.EmployeeId    where ReleasePayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#" +
                  " and ReleaseMode='BankTransfer'  and PayrollMonth=HoldPayrollMonth";

                DataTable dt1b = new DataTable();
                SmartOfficePayroll_FillDataTable(SS1, "", dt1b);

                // Both queries select only PRoll_EmployeeNetEarnings columns, so the schemas
                // match. With no primary key set, Merge appends the released rows after the
                // current ones.
                dt1.Merge(dt1b);

                // Only the BankTransfer case joins the financial institution table; other modes
                // fill those columns with 0 or empty text so the join below sees the same column
                // names. Employees without a matching institution drop out only in the
                // BankTransfer case.
                if (ModeOfPayment == "BankTransfer")
                    SS1 =
                        "SELECT Employees.BankAccountNumber, PRoll_FinancialInstitution.FinancialInstitutionId,PRoll_FinancialInstitution.IFSCCode as FinancialInstitutionIFSCCode, PRoll_FinancialInstitution.FinancialInstitutionName, Employees.EmployeeName, Employees.EmployeeCode,Employees.IFSCCode as EmployeeIFSCCode, Companies.CompanySName, Departments.DepartmentSName, Employees.ModeOfPayment, Employees.EmployeeId FROM ((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_FinancialInstitution ON Employees.FinancialInstitutionId = PRoll_FinancialInstitution.FinancialInstitutionId where Employees.RecordStatus=1 and " +
                        CompanyFilterExpression;
                else
                    SS1 =
                       "SELECT Employees.BankAccountNumber,0 as FinancialInstitutionId,'' as FinancialInstitutionIFSCCode,'' as FinancialInstitutionName,  Employees.EmployeeName, Employees.EmployeeCode,'' as EmployeeIFSCCode, Companies.CompanySName, Departments.DepartmentSName, Employees.ModeOfPayment, Employees.EmployeeId FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1 and " +
                       CompanyFilterExpression;
                DataTable dt2 = new DataTable();
                SmartOfficePayroll_FillDataTable(SS1, "", dt2);


                DataTable dt = new DataTable();

                // Inner join on EmployeeId, so earnings rows whose employee was filtered out of
                // dt2 by RecordStatus or the company filter are left out. An employee present
                // twice in dt1 yields two rows. The keys are boxed objects compared with Equals,
                // so both columns must come back as the same numeric type for rows to pair.
                var rows = dt1.AsEnumerable()
                 .Join(dt2.AsEnumerable(),
                 table1 => table1["EmployeeId"],
                 table2 => table2["EmployeeId"],
                  (table1, table2) => new
                  {
                      EmployeeNetEarningId = Convert.ToInt32(table1["EmployeeNetEarningId"]),
                      EmployeeId = Convert.ToInt32(table1["EmployeeId"]),
                      PayrollMonth = Convert.ToDateTime(table1["PayrollMonth"]),
                      NetEarning = (table1["NetEarning"]),

                      BankAccountNumber = (table2["BankAccountNumber"]).ToString(),
                      FinancialInstitutionIFSCCode = (table2["FinancialInstitutionIFSCCode"]).ToString(),
                      EmployeeIFSCCode = (table2["EmployeeIFSCCode"]).ToString(),

                      FinancialInstitutionId = (table2["FinancialInstitutionId"]).ToString(),
                      FinancialInstitutionName = (table2["FinancialInstitutionName"]).ToString(),
                      PaidByCash = (table1["IsPaidByCash"]).ToString(),
                      PaidByBankTransfer = (table1["IsPaidByBankTransfer"]).ToString(),
                      PaidByCheque = (table1["IsPaidByCheque"]).ToString(),
                      ChequeNumber = (table1["ChequeNumber"]).ToString(),

                      EmployeeName = (table2["EmployeeName"]).ToString(),
                      EmployeeCode = (table2["EmployeeCode"]).ToString(),
                      CompanyName = (table2["CompanySName"]).ToString(),
                      DepartmentName = (table2["DepartmentSName"]).ToString(),
                      ModeOfPayment = (table2["ModeOfPayment"]).ToString()

                  }
                  );
                // MoreLinq's ToDataTable makes one column per property of the anonymous type, so
                // table 0 uses these property names, such as CompanyName rather than CompanySName.
                if (rows != null)
                    dt = rows.ToDataTable();
                #region Proof/Reimbursement Details

                SS1 = "select * from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth= #" +
                      Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and IsApproved='true'";
                DataTable dt2a = new DataTable();

                // The Replace swaps the table name, so the query actually run reads
                // PRoll_FBPMonthlyPaidProofDetails with the same PaidInMonth and IsApproved
                // conditions.
                SmartOfficePayroll_FillDataTable(SS1.Replace("PRoll_FBPEmployeeProfSubmissionDetails",
                    "PRoll_FBPMonthlyPaidProofDetails"), "", dt2a);

                #endregion

                #region Expense Claim data

                // Returns only claims whose sub-category has IsPaidInSalary=1, with that flag
                // added to the claim's own columns.
                SS1 = "select PRoll_EmployeeExpenseClaim.*,PRoll_ExpenseSubCategory.IsPaidInSalary from " +
                "PRoll_EmployeeExpenseClaim inner join PRoll_ExpenseSubCategory on " +
                "PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId=PRoll_ExpenseSubCategory.ExpenseSubCategoryId " +
                " where IsPaidInSalary=1 and   PayrollMonth= #" +
                      Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and IsApproved='true'";
                DataTable dt2b = new DataTable();

                SmartOfficePayroll_FillDataTable(SS1, "", dt2b);

                #endregion
                #region Bank Transfer Void

                SS1 = "select * from PRoll_BankTransferDetails where PayrollMonth=#" +
                      Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and IsVoidTransfer=0";
                DataTable dt2c = new DataTable();

                SmartOfficePayroll_FillDataTable(SS1, "", dt2c);

                #endregion
                #region Other Earnings


                SS1 = "select * from Proll_EmployeeIndependentEarnings where PayrollMonth=#" +
                        Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
                DataTable dt4 = new DataTable();

                SmartOfficePayroll_FillDataTable(SS1, "", dt4);



                #endregion
                #region Advance Payment
                SS1 = "select * from PRoll_EmployeeExpenseAdvance where ModeOfPayment='in the Payroll' and AdvanceType='Cash'" +
                " and PayrollMonth= #" +
                          Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and IsApproved='true'";

                DataTable dt6 = new DataTable();

                SmartOfficePayroll_FillDataTable(SS1, "", dt6);
                #endregion
                // These Add calls fix table indexes 0 to 5 in this order; inserting or moving a
                // table shifts every later index.
                ds.Tables.Add(dt);
                ds.Tables.Add(dt2a);
                ds.Tables.Add(dt2b);
                ds.Tables.Add(dt2c);
                ds.Tables.Add(dt4);
                ds.Tables.Add(dt6);
            }
            finally
            {
                CloseConnection();
            }
            return ds;
        }

        #endregion

        #region ESIChallan
        /// <summary>
        /// Returns four tables for a salary month: ESI-registered employees from the id list, their
        /// ESI gross and contribution amounts, their salary pay days, and every company. An
        /// employee can be missing from tables 1 or 2 when no record exists for the month. SortBy
        /// is appended unchanged to the employee query.
        /// </summary>
        public DataSet ESIChallan(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The payroll begin date is used only for the DOR filter; the other queries match
                // SalaryMonthYear against the parsed SalaryMonth itself.
                DateTime BeginDate = objPRoll_MonthManagement.GetPayrollBeginDateByPayrollMonth(Convert.ToDateTime(SalaryMonth));

                // Only trimmed entries that parse as int go into the IN lists; for example "5, 9
                // ,x,,12" becomes "5,9,12".
                string SafeEmployeeIds = string.Join(",", EmployeeIds.Split(',').Select(id => id.Trim()).Where(id => int.TryParse(id, out _)));

                // Under SQL comparison rules a null DOR does not satisfy >=. Only employees with
                // ISESINo=1 and a DOR on or after the begin date are returned.
                string ss1 = "select EmployeeId,CompanyId,ESINo,Status,EmployeeName,FatherName,HusbandName,DOR,DateOfJoiningPF,DateOfExitPF,ReasonForLeaving,DOB,Gender " +
                    " from Employees where EmployeeId in (" + SafeEmployeeIds + ") and DOR>=#" + BeginDate.ToString("yyyy-MM-dd") + "# and ISESINo=1 " + SortBy;
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt);




                ss1 = "select EmployeeId,ESIGrossAmount,EmployeeESIAmount,EmployerESIAmount,SalaryMonthYear " +
                " from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId in (" + SafeEmployeeIds + ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                DataTable dt2 = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt2);

                ss1 = "select EmployeeId,SalaryPayDays " +
                    " from PRoll_EmployeeActualPresentDays where EmployeeId in (" + SafeEmployeeIds + ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                DataTable dt3 = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt3);

                // Not filtered by the id list; it holds every company so that any employee's
                // CompanyId can be looked up.
                ss1 = "select * from companies ";
                DataTable dt4 = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt4);



                ds.Tables.Add(dt);
                ds.Tables.Add(dt2);
                ds.Tables.Add(dt3);
                ds.Tables.Add(dt4);
            }
            finally
            {
                CloseConnection();
            }
            return ds;
        }

        #endregion

        #region ESISuppChallan
        /// <summary>
        /// Same shape and employee filter as ESIChallan. Table 1 instead carries the supplementary
        /// ESI amounts, and only for employees whose supplementary employee amount is above zero.
        /// </summary>
        public DataSet ESISuppChallan(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                DateTime BeginDate = objPRoll_MonthManagement.GetPayrollBeginDateByPayrollMonth(Convert.ToDateTime(SalaryMonth));

                string SafeEmployeeIds = string.Join(",", EmployeeIds.Split(',').Select(id => id.Trim()).Where(id => int.TryParse(id, out _)));

                string ss1 = "select EmployeeId,CompanyId,ESINo,Status,EmployeeName,FatherName,HusbandName,DOR,DateOfJoiningPF,DateOfExitPF,ReasonForLeaving,DOB,Gender " +
                    " from Employees where EmployeeId in (" + SafeEmployeeIds + ") and DOR>=#" + BeginDate.ToString("yyyy-MM-dd") + "# and ISESINo=1 " + SortBy;
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt);




                // The aliases expose the supplementary columns as SuppEmployeeESIAmount and
                // SuppEmployerESIAmount. Rows with a zero or null SupplementaryEmployeeESIAmount
                // are excluded.
                ss1 =
                    "select EmployeeId,ESIGrossAmount,SupplementaryEmployeeESIAmount as 'SuppEmployeeESIAmount',SupplementaryEmployerESIAmount as 'SuppEmployerESIAmount',SalaryMonthYear " +
                    "  from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId in (" + SafeEmployeeIds +
                    ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") +
                    "# and SupplementaryEmployeeESIAmount>0";
                DataTable dt2 = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt2);

                ss1 = "select EmployeeId,SalaryPayDays " +
                    " from PRoll_EmployeeActualPresentDays where EmployeeId in (" + SafeEmployeeIds +
                    ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# ";
                DataTable dt3 = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt3);

                ss1 = "select * from companies ";
                DataTable dt4 = new DataTable();
                SmartOfficePayroll_FillDataTable(ss1, "", dt4);



                ds.Tables.Add(dt);
                ds.Tables.Add(dt2);
                ds.Tables.Add(dt3);
                ds.Tables.Add(dt4);
            }
            finally
            {
                CloseConnection();
            }
            return ds;
        }

        #endregion

        #region Factory Act
        /// <summary>
        /// Builds a string-typed table with one row per valid id, combining master employee data
        /// with the FactoryName, FactoryAct and State arguments and with company-wide headcounts.
        /// An id listed twice yields two rows. SalaryMonthYear is only formatted into each row and
        /// filters no query.
        /// </summary>
        public DataTable FactoryAct(string EmployeeIds, string SalaryMonthYear, string FactoryName, string FactoryAct, string State, string SortBy = " order by stringCode,NumericCode")
        {
            DataTable dt = new DataTable();
            // Rows.Add below passes values by position, so its value order must match this column
            // order.
            dt.Columns.Add("EmployeeName", typeof(String));

            dt.Columns.Add("EmployeeCode", typeof(String));
            dt.Columns.Add("SalaryMonth", typeof(String));
            dt.Columns.Add("FactoryName", typeof(String));
            dt.Columns.Add("FactoryAct", typeof(String));
            dt.Columns.Add("State", typeof(String));
            dt.Columns.Add("DOJ", typeof(String));
            dt.Columns.Add("DOB", typeof(String));
            dt.Columns.Add("DOC", typeof(String));
            dt.Columns.Add("FatherName", typeof(String));
            dt.Columns.Add("ResidentialAddress", typeof(String));
            dt.Columns.Add("Gender", typeof(String));
            dt.Columns.Add("PFNo", typeof(String));
            dt.Columns.Add("ESINo", typeof(String));
            dt.Columns.Add("OfficialMobile", typeof(String));
            dt.Columns.Add("CompanyName", typeof(String));
            dt.Columns.Add("BranchAddress", typeof(String));
            dt.Columns.Add("ComapnyNameWithBranchAddress", typeof(String));
            dt.Columns.Add("EmployeeAge", typeof(String));
            dt.Columns.Add("Designation", typeof(String));
            dt.Columns.Add("WomenCount", typeof(String));
            dt.Columns.Add("MenCount", typeof(String));
            dt.Columns.Add("TotalWorkers", typeof(String));
            string MasterComapanyName = "";
            MasterCompanyManagement objMasterCompanyManagement=new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            // The master company name fills CompanyName and the combined column for every row,
            // regardless of the employee's own company.
            Models.MasterCompany objData = objMasterCompanyManagement.GetMasterCompanyDetails();
            MasterComapanyName = objData.MasterCompanyName;

            // These counts cover all active employees, not just the listed ids, and every row gets
            // the same values. TotalWorkers ignores gender, so with 40 Female, 55 Male and 5
            // others it is 100, not 95.
            int WomenCount = SmartOfficePayroll_ExecuteScalarInt("Select Count(*)  from Employees where  Gender = 'Female' and RecordStatus = 1 ");
            int MenCount = SmartOfficePayroll_ExecuteScalarInt("Select Count(*)  from Employees where  Gender = 'Male' and RecordStatus = 1 ");
            int TotalWorkers = SmartOfficePayroll_ExecuteScalarInt("Select Count(*)  from Employees where RecordStatus = 1 ");
            int TotalEmployees = SmartOfficePayroll_ExecuteScalarInt("Select Count(*)  from Employees where RecordStatus = 1 ");
            int counter = SmartOfficePayroll_ExecuteScalarInt("Select Count(*)  from Employees where RecordStatus = 1 ");


            // For "3, ,abc,8" rows are built for 3 and 8 only.
            foreach (string item in EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(item) && int.TryParse(item.Trim(), out int employeeId))
                {
                    DataSet ds = new DataSet();
                    DataTable dtEmpMaster = new DataTable();

                    // The inner joins mean an employee without a matching company or department
                    // returns no row.
                    string ss1 =
                        "SELECT Employees.*, Companies.CompanySName, Companies.CompanyAddress , Departments.DepartmentSName FROM (Employees " +
                        "INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId" +
                        " where EmployeeId=" + employeeId;

                    SmartOfficePayroll_FillDataTable(ss1, "", dtEmpMaster);
                    // Row 0 is read without a count check, so each id must match a row or the
                    // indexer throws. Age is the year difference from DOB to today's date via
                    // CommonFunction.DateDiff_int; a null DOB gives an empty string.
                    var EmployeeAge = Convert.IsDBNull(dtEmpMaster.Rows[0]["DOB"]) ? (object)"" : CommonFunction.DateDiff_int(DateInterval.Year, Convert.ToDateTime(dtEmpMaster.Rows[0]["DOB"]), System.DateTime.Now.Date);
                    // Null dates become empty strings, and the ints are stored as text by the
                    // string columns. DBNull.ToString() returns an empty string, so a missing
                    // CompanyAddress gives "name & ".
                    dt.Rows.Add(
                        dtEmpMaster.Rows[0]["EmployeeName"],
                        dtEmpMaster.Rows[0]["EmployeeCode"],
                        Convert.ToDateTime(SalaryMonthYear).ToString("dd-MMM-yyyy"),
                        FactoryName,
                        FactoryAct,
                        State,
                        Convert.IsDBNull(dtEmpMaster.Rows[0]["DOJ"]) ? "" : Convert.ToDateTime(dtEmpMaster.Rows[0]["DOJ"]).ToString("dd-MMM-yyyy"),
                        Convert.IsDBNull(dtEmpMaster.Rows[0]["DOB"]) ? "" : Convert.ToDateTime(dtEmpMaster.Rows[0]["DOB"]).ToString("dd-MMM-yyyy"),
                        Convert.IsDBNull(dtEmpMaster.Rows[0]["DOC"]) ? "" : Convert.ToDateTime(dtEmpMaster.Rows[0]["DOC"]).ToString("dd-MMM-yyyy"),
                        dtEmpMaster.Rows[0]["FatherName"],
                        dtEmpMaster.Rows[0]["ResidentialAddress"],
                        dtEmpMaster.Rows[0]["Gender"],
                        dtEmpMaster.Rows[0]["PFNo"],
                        dtEmpMaster.Rows[0]["ESINo"],
                        dtEmpMaster.Rows[0]["OfficialMobile"],
                        MasterComapanyName,
                        dtEmpMaster.Rows[0]["CompanyAddress"],
                        MasterComapanyName + " & " + dtEmpMaster.Rows[0]["CompanyAddress"]?.ToString(),
                        EmployeeAge,
                        dtEmpMaster.Rows[0]["Designation"],
                        WomenCount,
                        MenCount,
                        TotalWorkers
                        );
                }
            }
            return dt;
        }

        #endregion
        #endregion
    }
}
