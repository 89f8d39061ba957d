/*
 * Collects, for one or more payroll months, the stored per-employee payroll figures and returns
 * them as one DataSet of 25 DataTables. These cover actual and theoretical earning and deduction
 * heads, open components, additional earnings and deductions, advance and loan recoveries,
 * PF/ESI/PT amounts, present days, FBP data, expense claims and advances, encashments, gratuity,
 * net earnings and gross/CTC. The single method builds each SQL statement by concatenating the
 * caller's filter, month text and salary structure, then passes it with its target table to the
 * inherited SmartOfficePayroll_FillDataTable. When DatabaseGlobal.DatabaseType is exactly "SQL
 * Server", the statements use common table expressions and IN lists of months. Any other value
 * selects a second family that joins base tables directly and writes a single month as a #...#
 * literal. Tables are added to the DataSet in a fixed order at the end, and that position is the
 * only thing in this method that tells them apart.
 */
using System;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{

    #region EmployeeTheoriticalAndotualFixedSalaryHeadManagement

    /// <summary>
    /// this class is handle all employee theoritical and actual salary head details
    /// this methods are hold employee salary and gross rate detials
    /// </summary>
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {

        #region GetEmployeeSalaryAndGrossRateDetails
        /// <summary>
        ///  this methods are used to hold employee gross and salary rate details based on filter option
        /// </summary>
        /// <param name="SalaryStructureId"></param>
        /// <param name="SalaryMonthYear"></param>
        /// <param name="FilterExpression"></param>
        /// <param name="IsConsiderHoldSalary"></param>
        /// <param name="IsShowOnlyPaidInSalary"></param>
        /// <returns></returns>
        public DataSet GetEmployeeActualFixedSalaryRateDetailsDataSet(int SalaryStructureId, string SalaryMonthYear, string FilterExpression, bool IsConsiderHoldSalary, bool IsShowOnlyPaidInSalary = true)
        {
            #region GetEmployeeSalaryAndGrossRateDetails

            // Several later queries read tables other than Employees, so this copy of the caller's
            // filter has every "Employees." qualifier removed. For example, "Employees.CompanyId=3
            // and Employees.Grade='A'" becomes "CompanyId=3 and Grade='A'". Replace is called on
            // FilterExpression directly, so a null filter throws NullReferenceException here,
            // before any query is built. An empty or blank filter passes through and is handled
            // separately in each branch. This copy is taken before the SQL Server branch may reset
            // both values to 1=1.
            string strEmployeeFilterExpression = FilterExpression.Replace("Employees.", "");

            // The tables are attached to this DataSet only after every fill for the chosen
            // database family has run, so the DataSet's contents reflect the whole run.
            DataSet result = new DataSet();

            // All result tables are created before the database branch is chosen, so both branches
            // finish by adding the same 25 tables in the same slots. A slot whose query matched
            // nothing, or that a branch does not query, is still added, just without rows.
            DataTable dtEmployeeActualEarningSalaryHeadId = new DataTable();
            DataTable dtEmployeeTheoriticalFixedEarningSalaryRateDetails = new DataTable();
            DataTable dtEmployeeActualEarningSalaryHeadIdRollovermonth = new DataTable();
            DataTable dtEmployeeTheoriticalFixedEarningSalaryRateDetailsRollovermonth = new DataTable();
            // Receives actual earning-head amounts joined with employee, company, department,
            // category and salary-head master data. It is added at index 4 of the result.
            DataTable dtEmployeeActualEarningSalaryHead = new DataTable();
            // Receives actual deduction-head amounts with the same master data plus
            // IsShowInTotalDeduction. It is added at index 5.
            DataTable dtEmployeeActualDeductionSalaryHead = new DataTable();
            // Receives additional earnings for the months, with their names and payment flags. It
            // is added at index 6.
            DataTable dtEmployeeActualAdditionalEarning = new DataTable();
            // Receives additional deductions for the months, with their names. It is added at
            // index 7.
            DataTable dtEmployeeActualAdditionalDeduction = new DataTable();
            // Receives advance recoveries whose IsRecoveredInFullSettlement is null. It is added
            // at index 8.
            DataTable dtActualEmployeeAdvancePaymentDetails = new DataTable();
            // Receives loan recoveries for the months, with loan names. It is added at index 9.
            DataTable dtEmployeeActualLoanPaymentDetails = new DataTable();
            // Receives PF, ESI, PT, tax, gratuity and LWF amounts per employee and month. It is
            // added at index 10.
            DataTable dtPRoll_EmployeeActualPF_ESI_PT_Deductions = new DataTable();
            // Receives every column of PRoll_EmployeeActualPresentDays for the months. It is added
            // at index 11.
            DataTable dtPRoll_ActualEmployeePresentDays = new DataTable();
            DataTable dtPRoll_EmployeeAdditionalDetails = new DataTable();
            // Receives every column of Proll_TaxableFBP for the months. It is added at index 13.
            DataTable dtPRoll_TaxableFBP = new DataTable();
            // Despite its name, this table is filled from PRoll_FBPMonthlyPaidProofDetails after a
            // name substitution in the query text. It is added at index 14.
            DataTable dtPRoll_FBPEmployeeProfSubmissionDetails = new DataTable();
            // Receives approved bank-transfer expense claims. It is added at index 15.
            DataTable dtPRoll_EmployeeExpenseClaim = new DataTable();
            // Receives open-component salary heads keyed by PayrollMonth. It is added at index 16,
            // although it is the second table filled.
            DataTable dtEmployeeOpenComponentSalaryHead = new DataTable();
            // Receives theoretical fixed earning rates, which are not tied to a net-earnings row.
            // It is added at index 17.
            DataTable dtEmployeeTheoriticalFixedEarningSalaryRate = new DataTable();
            // Receives theoretical fixed deduction rates. Only the SQL Server family runs a query
            // for it. It is added at index 18.
            DataTable dtEmployeeTheoriticalFixedDeductionRate = new DataTable();
            // Receives bank-transfer rows from PRoll_EmployeeGratuityDisbrusment. It is added at
            // index 19.
            DataTable dtPRoll_EmployeeExpenseClaimGratuityEncashMent = new DataTable();
            // Receives bank-transfer rows from proll_EmployeeLeaveEncashment. It is added at index
            // 20, one slot after the gratuity table.
            DataTable dtPRoll_EmployeeExpenseClaimLeaveEncashMent = new DataTable();
            // Receives approved cash expense advances paid in the payroll. It is added at index
            // 21.
            DataTable dtPRoll_EmployeeExpenseAdvance = new DataTable();
            // Receives issued advances whose IssueDate matches a listed month value. Only the SQL
            // Server family fills it. It is added at index 22.
            DataTable dtEmployeeActualAdvanceDetails = new DataTable();
            // Receives every column of proll_EmployeeNetEarnings for the months. It is added at
            // index 23.
            DataTable dtPRoll_EmployeeNetEarning = new DataTable();
            // Receives EmployeeId, GrossSalary and CTC from the latest effective row per employee.
            // It is filled inside a try block and added last, at index 24.
            DataTable dtPRoll_EmployeegrossandCtc = new DataTable();

            // Holds one statement at a time. Each assignment overwrites the previous text, so
            // every fill call must come after its own assignment and before the next one.
            string strSQL = "";
            // Two forms of the salary-structure condition exist because some queries join
            // PRoll_EmployeeNetEarnings and others do not. EmployeeFilterExpression names that
            // table as its qualifier and also collects the hold-salary condition.
            // ActualEmployeeFilterExpression has no qualifier and goes to the queries without a
            // net-earnings join: theoretical rates and loan recoveries.
            string EmployeeFilterExpression = "";
            string ActualEmployeeFilterExpression = "";
            if (SalaryStructureId > 0)
            {
                // A positive id limits every query using these filters to that one structure. For
                // example, SalaryStructureId 4 yields
                // "PRoll_EmployeeNetEarnings.SalaryStructureId=4" and "SalaryStructureId=4".
                EmployeeFilterExpression = "PRoll_EmployeeNetEarnings.SalaryStructureId=" + SalaryStructureId;
                ActualEmployeeFilterExpression = "SalaryStructureId=" + SalaryStructureId;

            }
            else
            {
                // Zero or a negative id means any structure. The condition is still written as >0,
                // so the where clause keeps the same shape. Rows whose SalaryStructureId is 0 or
                // null are excluded, because a comparison with null is never true in SQL.
                EmployeeFilterExpression = "PRoll_EmployeeNetEarnings.SalaryStructureId>0";
                ActualEmployeeFilterExpression = "SalaryStructureId>0";
            }
            // When held salaries are not considered, employees with IsHoldSalary or IsSalaryOnStop
            // equal to 1 are dropped, and null counts as 0. This text reaches only queries that
            // use EmployeeFilterExpression. The theoretical-rate, loan, PF/ESI/PT, present-days,
            // FBP, claim, encashment, advance, net-earnings and gross/CTC queries still return
            // held employees.
            if (!IsConsiderHoldSalary) EmployeeFilterExpression += " and (IsHoldSalary=0 or IsHoldSalary is null) and (IsSalaryOnStop=0 or IsSalaryOnStop is null)";
            // This is an exact, case-sensitive string comparison. Any other DatabaseType value,
            // including a differently cased "SQL Server", runs the second family, which writes a
            // single month between # signs and parses it with Convert.ToDateTime.
            if (DatabaseGlobal.DatabaseType == "SQL Server")
            {
                // On this path, net earnings are read through the Cte_EmployeeNetEarnings CTE, so
                // the table name inside the shared condition is renamed to match. For example,
                // "PRoll_EmployeeNetEarnings.SalaryStructureId=4 and (IsHoldSalary=0 ...)" becomes
                // "Cte_EmployeeNetEarnings.SalaryStructureId=4 and (IsHoldSalary=0 ...)".
                // ActualEmployeeFilterExpression has no qualifier, so it is left alone.
                EmployeeFilterExpression = EmployeeFilterExpression.Replace("PRoll_EmployeeNetEarnings", "Cte_EmployeeNetEarnings");
                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Every statement on this path places the filter right after "where" or "and",
                    // so a blank filter becomes the always-true 1=1 to keep the SQL valid. Both
                    // the raw and the stripped copies are reset because different CTEs use each
                    // one. From here on the filter is never blank on this path, so each later
                    // blank check takes its second arm and appends "and 1=1" or the caller's
                    // condition.
                    FilterExpression = "1=1";
                    strEmployeeFilterExpression = FilterExpression;
                }
                #region EmployeeSalaryHeadDetails

                // cte_EmployeeDetails limits Employees by the caller's filter. The other two CTEs
                // cut net earnings and actual earning heads to the requested months using the
                // stripped filter. SalaryMonthYear is pasted inside IN (...), so it must already
                // be SQL text, such as one or more quoted month values separated by commas. Every
                // join is inner, so a head row survives only if its employee has a category,
                // company, department, known salary head and a net-earnings row for the same
                // month. Rows are sorted by NumericCode, then StringCode.
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + "), Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + ")) ,Cte_EmployeeActualEarningSalaryHeads as (Select * from PRoll_EmployeeActualEarningSalaryHeads  where " + strEmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + "))" +
                    "  SELECT DOR,DOC,ExitRemarks,Status,PRoll_SalaryHeads.IsAllowNegativeValue, Cte_EmployeeActualEarningSalaryHeads.ActualEarningSalaryHeadId, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.SalaryStructureId, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.EmployementType, cte_EmployeeDetails.Designation, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.IFSCCode, cte_EmployeeDetails.AccountHolder, cte_EmployeeDetails.BankAccountNumber,cte_EmployeeDetails.FatherName,cte_EmployeeDetails.Gender, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, cte_EmployeeDetails.Grade, cte_EmployeeDetails.ModeOfPayment, cte_EmployeeDetails.EmployementType,cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.Team, cte_EmployeeDetails.Location, cte_EmployeeDetails.FinancialInstitutionId, Companies.CompanySName, Departments.DepartmentSName, Categories.CategorySName, cte_EmployeeDetails.StringCode, cte_EmployeeDetails.NumericCode, Cte_EmployeeActualEarningSalaryHeads.EmployeeId, Cte_EmployeeActualEarningSalaryHeads.SalaryMonthYear, Cte_EmployeeActualEarningSalaryHeads.SalaryHeadId, Cte_EmployeeActualEarningSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                    " FROM (((((Cte_EmployeeActualEarningSalaryHeads INNER JOIN cte_EmployeeDetails ON Cte_EmployeeActualEarningSalaryHeads.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON Cte_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Cte_EmployeeNetEarnings ON (Cte_EmployeeActualEarningSalaryHeads.SalaryMonthYear = Cte_EmployeeNetEarnings.PayrollMonth) AND (Cte_EmployeeActualEarningSalaryHeads.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and Cte_EmployeeActualEarningSalaryHeads.SalaryMonthYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                // The finished text and its target table go to the inherited fill helper. The two
                // empty-string arguments are passed the same way in every fill call in this
                // method.
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualEarningSalaryHead, "");

                // Open components follow the same pattern, but the component table gets no CTE and
                // is keyed by PayrollMonth instead of SalaryMonthYear. Both its month limit and
                // its net-earnings join use that column. Because the net-earnings join is inner, a
                // component recorded for a month with no net-earnings row for that employee is
                // left out.
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + "),Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + "))" +
                    "  SELECT DOR,DOC,ExitRemarks,Status,PRoll_SalaryHeads.IsAllowNegativeValue, proll_EmployeeOpenComponentSalaryHeads.EmployeeOpenComponentSalaryHeadsId, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.SalaryStructureId, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.Designation, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.IFSCCode, cte_EmployeeDetails.AccountHolder, cte_EmployeeDetails.BankAccountNumber,cte_EmployeeDetails.FatherName,cte_EmployeeDetails.Gender, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, cte_EmployeeDetails.Grade, cte_EmployeeDetails.Team, cte_EmployeeDetails.Location, Companies.CompanySName, Departments.DepartmentSName, Categories.CategorySName, cte_EmployeeDetails.StringCode, proll_EmployeeOpenComponentSalaryHeads.EmployeeId, proll_EmployeeOpenComponentSalaryHeads.PayrollMonth, proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId, proll_EmployeeOpenComponentSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName" +
                    "  FROM (((((proll_EmployeeOpenComponentSalaryHeads INNER JOIN cte_EmployeeDetails ON proll_EmployeeOpenComponentSalaryHeads.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Cte_EmployeeNetEarnings ON (proll_EmployeeOpenComponentSalaryHeads.PayrollMonth = Cte_EmployeeNetEarnings.PayrollMonth) AND (proll_EmployeeOpenComponentSalaryHeads.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and proll_EmployeeOpenComponentSalaryHeads.PayrollMonth in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeOpenComponentSalaryHead, "");

                // Theoretical fixed earning rates are not joined to net earnings, so this query
                // uses the bare structure condition and the hold-salary text never applies. Held
                // employees, and employees whose month has no net-earnings row, still appear if
                // they have rate rows for the months and RecordStatus=1. Many columns are
                // unqualified, so each one must resolve to a single joined source for SQL Server
                // to accept the statement.
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") ,cte_EmployeeTheoriticalFixedEarningSalaryRateDetails as (select* from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where " + strEmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ")) SELECT DOR,DOC,ExitRemarks,Status,cte_EmployeeDetails.NumericCode,cte_EmployeeDetails.EmployementType,cte_EmployeeDetails.FinancialInstitutionId,cte_EmployeeDetails.CategoryId,IsAllowNegativeValue,EmployeeFixedEarningSalaryRateDetailsId, EmployeeCode,SalaryStructureId, EmployeeName,Designation, DOJ,cte_EmployeeDetails.IFSCCode,cte_EmployeeDetails.AccountHolder,cte_EmployeeDetails.BankAccountNumber,cte_EmployeeDetails.FatherName,cte_EmployeeDetails.Gender, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId,Grade,Team,Location, CompanySName, DepartmentSName,CategorySName, StringCode, cte_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, SalaryMonthYear, cte_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId, SalaryHeadAmount, SalaryHeadName, IsShownInPayslip, IsPayInSalaryPayslip, IsPayInReimbrusmentPayslip, IsShowInGrossRate, IsPaidInSalary, DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment , PRoll_SalaryHeads.SalaryHeadPrintName " +
                    " FROM ((((cte_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN cte_EmployeeDetails ON cte_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON cte_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId  where  " + ActualEmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeTheoriticalFixedEarningSalaryRate, "");

                // Theoretical fixed deduction rates are read straight from
                // PRoll_EmployeeTheoriticalFixedDeductionRates, with both the month list and the
                // structure condition in the outer where. This query's employee CTE lists fewer
                // columns than the others and does not return DOC, ExitRemarks or Status. The
                // second family has no counterpart for this table.
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") " +
                    "SELECT DOR,IsAllowNegativeValue,EmployeeFixedDeductionRateId, EmployeeCode,SalaryStructureId, EmployeeName,Designation, DOJ,cte_EmployeeDetails.IFSCCode,cte_EmployeeDetails.AccountHolder,cte_EmployeeDetails.BankAccountNumber,cte_EmployeeDetails.FatherName,cte_EmployeeDetails.Gender, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId,Grade,Team,Location, CompanySName, DepartmentSName,CategorySName, StringCode, PRoll_EmployeeTheoriticalFixedDeductionRates.EmployeeId, SalaryMonthYear, PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId, SalaryHeadAmount, SalaryHeadName, IsShownInPayslip, IsPayInSalaryPayslip, IsPayInReimbrusmentPayslip, IsShowInGrossRate, IsPaidInSalary, DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment , PRoll_SalaryHeads.SalaryHeadPrintName" +
                    "  FROM ((((PRoll_EmployeeTheoriticalFixedDeductionRates INNER JOIN cte_EmployeeDetails ON PRoll_EmployeeTheoriticalFixedDeductionRates.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId  where  " + ActualEmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeTheoriticalFixedDeductionRate, "");

                // Actual deduction heads mirror the earning-head query, but the base deduction
                // table is month-limited only in the outer where. This query also returns
                // IsShowInTotalDeduction from the salary-head master. Because
                // EmployeeFilterExpression applies, held employees drop out here when
                // IsConsiderHoldSalary is false.
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + "),Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + "))" +
                    "  SELECT DOR,DOC,ExitRemarks,Status,PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_EmployeeActualDeductionSalaryHeads.ActualDeductionSalaryHeadId, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, cte_EmployeeDetails.StringCode, PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId, PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.IsShowInTotalDeduction, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName" +
                    "  FROM (((((PRoll_EmployeeActualDeductionSalaryHeads INNER JOIN cte_EmployeeDetails ON PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Cte_EmployeeNetEarnings ON (PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear = Cte_EmployeeNetEarnings.PayrollMonth) AND (PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualDeductionSalaryHead, "");
                #endregion

                #region EmployeeAdditionalHeadDetails

                //'' Employee Additional Earning
                if (IsShowOnlyPaidInSalary)
                {
                    // With IsShowOnlyPaidInSalary true, which is the default, only additional
                    // earnings whose master row has IsPaidInSalary=1 are returned. The join starts
                    // from the filtered employees and reaches the earning rows through inner
                    // joins, so an employee with no additional earning in the months contributes
                    // no row.
                    strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") ,Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + ")) SELECT DOR,DOC,ExitRemarks,Status,PRoll_ActualEmployeeAdditionalEarning.ActualEmployeeAdditionalEarningId, PRoll_AdditionalEarning.AdditionalEarningName, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalEarning.EmployeeId, PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear, PRoll_ActualEmployeeAdditionalEarning.Amount, PRoll_AdditionalEarning.AdditionalEarningId, PRoll_AdditionalEarning.IsPaidInSalary, PRoll_AdditionalEarning.ModeOfPayment" +
                        "  FROM (((((cte_EmployeeDetails INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalEarning ON cte_EmployeeDetails.EmployeeId = PRoll_ActualEmployeeAdditionalEarning.EmployeeId) INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId) INNER JOIN Cte_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear = Cte_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalEarning.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ") and  IsPaidInSalary=1 and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualAdditionalEarning, "");
                }
                else
                {
                    // With the flag false, the IsPaidInSalary condition is dropped, so additional
                    // earnings are returned whatever their IsPaidInSalary value. The employee CTE
                    // here selects every Employees column instead of the fixed list. Only this SQL
                    // Server family reads the flag; the other family always requires
                    // IsPaidInSalary=1.
                    strSQL = "with cte_EmployeeDetails as (select * from employees where " + FilterExpression + ") ,Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + ")) SELECT DOR,DOC,ExitRemarks,Status,PRoll_ActualEmployeeAdditionalEarning.ActualEmployeeAdditionalEarningId, PRoll_AdditionalEarning.AdditionalEarningName, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalEarning.EmployeeId, PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear, PRoll_ActualEmployeeAdditionalEarning.Amount, PRoll_AdditionalEarning.AdditionalEarningId, PRoll_AdditionalEarning.IsPaidInSalary, PRoll_AdditionalEarning.ModeOfPayment" +
                        "  FROM (((((cte_EmployeeDetails INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalEarning ON cte_EmployeeDetails.EmployeeId = PRoll_ActualEmployeeAdditionalEarning.EmployeeId) INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId) INNER JOIN Cte_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear = Cte_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalEarning.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ")  and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualAdditionalEarning, "");
                }
                //'' Employee Additional Deduction
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") ,Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + ")) SELECT DOR,DOC,ExitRemarks,Status,PRoll_ActualEmployeeAdditionalDeduction.ActualEmployeeAdditionalDeductionId, PRoll_AdditionalDeductions.AdditionalDeductionName, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalDeduction.EmployeeId, PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear, PRoll_ActualEmployeeAdditionalDeduction.Amount, PRoll_AdditionalDeductions.AdditionalDeductionId" +
                    "  FROM (((((cte_EmployeeDetails INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalDeduction ON cte_EmployeeDetails.EmployeeId = PRoll_ActualEmployeeAdditionalDeduction.EmployeeId) INNER JOIN PRoll_AdditionalDeductions ON PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId) INNER JOIN Cte_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear = Cte_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalDeduction.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                // The statement just built reads additional deductions the same way as additional
                // earnings, joining PRoll_AdditionalDeductions for the name. It applies the
                // structure, hold and RecordStatus limits but no paid-in-salary condition.
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualAdditionalDeduction, "");


                //'' PRoll_ActualEmployeeAdvancePaymentDetails
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,CompanyId,FatherName,Gender,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") ,Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + ")) SELECT DOR,DOC,ExitRemarks,Status,PRoll_ActualEmployeeAdvancePaymentDetails.ActualEmployeeAdvancePaymentId, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId, PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear, PRoll_ActualEmployeeAdvancePaymentDetails.AmountRecovered, PRoll_Advance.AdvanceName, PRoll_Advance.AdvanceId" +
                    "  FROM (((((PRoll_ActualEmployeeAdvancePaymentDetails INNER JOIN cte_EmployeeDetails ON PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_Advance ON PRoll_ActualEmployeeAdvancePaymentDetails.AdvanceId = PRoll_Advance.AdvanceId) INNER JOIN Cte_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear = Cte_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and RecoverMontYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  and IsRecoveredInFullSettlement is null  order by NumericCode,StringCode ";

                // The advance-recovery statement matches RecoverMontYear against both the
                // requested months and a net-earnings PayrollMonth for the same employee. It keeps
                // only rows where IsRecoveredInFullSettlement is null, so a recovery with any
                // value in that column, including 0, is left out.
                SmartOfficePayroll_FillDataTable(strSQL, "", dtActualEmployeeAdvancePaymentDetails, "");


                //'' PRoll_EmployeeAdvance
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") ,Cte_EmployeeNetEarnings as (Select * from PRoll_EmployeeNetEarnings  where " + strEmployeeFilterExpression + " and PayrollMonth in (" + SalaryMonthYear + ")) SELECT DOR,DOC,ExitRemarks,Status,PRoll_EmployeeAdvance.EmployeeAdvanceId, cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_EmployeeAdvance.EmployeeId, PRoll_EmployeeAdvance.IssueDate, PRoll_EmployeeAdvance.LumpSum, PRoll_Advance.AdvanceName, PRoll_Advance.AdvanceId" +
                    "  FROM (((((PRoll_EmployeeAdvance INNER JOIN cte_EmployeeDetails ON PRoll_EmployeeAdvance.EmployeeId = cte_EmployeeDetails.EmployeeId) INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_Advance ON PRoll_EmployeeAdvance.AdvanceId = PRoll_Advance.AdvanceId) INNER JOIN Cte_EmployeeNetEarnings ON (PRoll_EmployeeAdvance.IssueDate = Cte_EmployeeNetEarnings.PayrollMonth) AND (PRoll_EmployeeAdvance.EmployeeId = Cte_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and IssueDate in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                // Issued advances are matched on IssueDate. The statement requires IssueDate to
                // equal one of the listed month values and a net-earnings PayrollMonth for the
                // same employee. An advance whose IssueDate differs from every listed value is not
                // returned, even if it falls in the same month.
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualAdvanceDetails, "");



                //'' PRoll_EmployeeLoanDate
                strSQL = "with cte_EmployeeDetails as (select EmployeeCode,SalaryStructureId,EmployeeName,EmployementType,Designation,DOJ,DOR,DOC,ExitRemarks,Status,IFSCCode,BankAccountNumber,FatherName,Gender,CompanyId,DepartmentId,Grade,ModeOfPayment,EmployeeId,RecordStatus,AccountHolder,NumericCode,CategoryId,Team,Location,FinancialInstitutionId,StringCode from employees where " + FilterExpression + ") SELECT DOR,cte_EmployeeDetails.EmployeeCode, cte_EmployeeDetails.EmployeeName, cte_EmployeeDetails.DOJ, cte_EmployeeDetails.CategoryId, cte_EmployeeDetails.CompanyId, cte_EmployeeDetails.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_Loan.LoanId, PRoll_Loan.LoanName, PRoll_ActualEmployeeLoanPaymentDetails.ActualEmployeeLoanPaymentId, PRoll_ActualEmployeeLoanPaymentDetails.EmployeeId, PRoll_ActualEmployeeLoanPaymentDetails.RecoverMontYear, PRoll_ActualEmployeeLoanPaymentDetails.AmountRecovered" +
                    " FROM ((((cte_EmployeeDetails INNER JOIN Categories ON cte_EmployeeDetails.CategoryId = Categories.CategoryId) INNER JOIN Companies ON cte_EmployeeDetails.CompanyId = Companies.CompanyId) INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeLoanPaymentDetails ON cte_EmployeeDetails.EmployeeId = PRoll_ActualEmployeeLoanPaymentDetails.EmployeeId) INNER JOIN PRoll_Loan ON PRoll_ActualEmployeeLoanPaymentDetails.LoanId = PRoll_Loan.LoanId where  " + ActualEmployeeFilterExpression + " and  RecoverMontYear in (" + SalaryMonthYear + ") and cte_EmployeeDetails.RecordStatus=1  order by NumericCode,StringCode ";

                // Loan recoveries have no net-earnings join, so the statement uses the bare
                // structure condition and ignores hold status. Employees with recoveries in the
                // months appear even when their salary is held or stopped.
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualLoanPaymentDetails, "");

                #endregion

                #region EmployeePF_ESI_PT_Deductions

                // PF, ESI and PT figures come from a CTE over
                // PRoll_ActualEmployeePF_ESI_PT_Deductions, cut by the stripped filter and the
                // months, then joined to employees and departments. Only the caller's filter and
                // the months apply here, with no salary-structure, hold or RecordStatus condition.
                // PF_EmployeerPFAmount adds the employer pension and PF parts, for example 1250 +
                // 550 = 1800. Under SQL null rules the sum is null if either part is null, and
                // both parts are also returned separately.
                strSQL = "with cte_EmployeeDetails as (select * from employees where " + FilterExpression + ")  ,cte_ActualEmployeePF_ESI_PT_Deductions as (select* from PRoll_ActualEmployeePF_ESI_PT_Deductions where " + strEmployeeFilterExpression + " and SalaryMonthYear in (" + SalaryMonthYear + ")) select DOR,DOC,ExitRemarks,Status,cte_ActualEmployeePF_ESI_PT_Deductions.LastPayrollProcessDate,cte_ActualEmployeePF_ESI_PT_Deductions.EmployeeId,PF_EmployeePFAmount,PF_EmployeeVolPFAmount,(PFEmployeerPensionFundAmount+PFEmployeerPFAmount) as PF_EmployeerPFAmount,EmployeeESIAmount, EmployerESIAmount,PTAmount,TotalTaxDeducted,OneTimeTax ,GratuityGross,GratuityDeducted," +
                    " SupplementaryEmployeePFAmount,SupplementaryEmployerPFAmount,SupplementaryEmployerESIAmount,SupplementaryEmployeeESIAmount,SupplementaryEmployerPensionFundPFAmount,LWFEmployeeContri,SalaryMonthYear,SupplementaryVOLPF,PFEmployeerPensionFundAmount,PFEmployeerPFAmount ,EPF_EPS_DiffContri,  LWFEmployerContri,DepartmentSName " +
                    " FROM cte_ActualEmployeePF_ESI_PT_Deductions INNER JOIN (cte_EmployeeDetails INNER JOIN Departments ON cte_EmployeeDetails.DepartmentId = Departments.DepartmentId) ON cte_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = cte_EmployeeDetails.EmployeeId where  SalaryMonthYear in (" + SalaryMonthYear + ")";

                SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeActualPF_ESI_PT_Deductions, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // With no filter, every present-days row for the listed months is returned.
                    strSQL = "select *  from   PRoll_EmployeeActualPresentDays  where  SalaryMonthYear in (" + SalaryMonthYear + ")";
                }
                else
                {
                    // Present days are read straight from their own table, so the stripped filter
                    // is applied to that table's columns. A filter naming a column the table lacks
                    // makes the statement fail. Stripping inline yields the same text
                    // strEmployeeFilterExpression holds at this point.
                    strSQL = "select *  from   PRoll_EmployeeActualPresentDays  where  SalaryMonthYear in (" + SalaryMonthYear + ") and " + FilterExpression.Replace("Employees.", "");
                }
                SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_ActualEmployeePresentDays, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Taxable FBP rows for the listed months. Here the fill call sits inside each
                    // arm instead of after the if.
                    strSQL = "select *  from   Proll_TaxableFBP  where  SalaryMonthYear in (" + SalaryMonthYear + ")";
                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_TaxableFBP, "");
                }
                else
                {
                    // The stripped filter is applied to Proll_TaxableFBP's own columns, under the
                    // same column rule as present days.
                    strSQL = "select *  from   Proll_TaxableFBP  where  SalaryMonthYear in (" + SalaryMonthYear + ") and " + FilterExpression.Replace("Employees.", "");
                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_TaxableFBP, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // The proof query names PRoll_FBPEmployeeProfSubmissionDetails, but every
                    // occurrence of that name is replaced before execution, so rows actually come
                    // from PRoll_FBPMonthlyPaidProofDetails. That table must therefore have every
                    // column this text names, such as SubmittedProffAmount and PaidInMonth. Only
                    // approved proofs whose PaidInMonth is in the list are kept. Each join
                    // condition is repeated with AND, which matches the same rows as one
                    // condition.
                    strSQL = "SELECT PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId, PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount, PRoll_FBPEmployeeProfSubmissionDetails.IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth, PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.SalaryHeadPrintName, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.IsFBP, PRoll_SalaryHeads.IsPayRemainingAmountTaxableAtEnd, Departments.DepartmentSName" +
                        " FROM ((PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Employees ON (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId) AND (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId)) INNER JOIN Departments ON (Employees.DepartmentId = Departments.DepartmentId) AND (Employees.DepartmentId = Departments.DepartmentId)  where PaidInMonth  in (" + SalaryMonthYear + ") and IsApproved=1";

                    // The substitution is applied to the text passed to the fill, not stored back,
                    // so strSQL keeps the original table name until the next assignment.
                    SmartOfficePayroll_FillDataTable(strSQL.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dtPRoll_FBPEmployeeProfSubmissionDetails, "");
                }
                else
                {
                    // Employees is joined by its own name here, so the caller's filter is appended
                    // unstripped, with its Employees. qualifiers intact. The same name
                    // substitution follows.
                    strSQL = "SELECT PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId, PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount, PRoll_FBPEmployeeProfSubmissionDetails.IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth, PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.SalaryHeadPrintName, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.IsFBP, PRoll_SalaryHeads.IsPayRemainingAmountTaxableAtEnd, Departments.DepartmentSName" +
                        " FROM ((PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Employees ON (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId) AND (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId)) INNER JOIN Departments ON (Employees.DepartmentId = Departments.DepartmentId) AND (Employees.DepartmentId = Departments.DepartmentId)  where PaidInMonth in (" + SalaryMonthYear + ") and IsApproved=1 and " + FilterExpression;

                    SmartOfficePayroll_FillDataTable(strSQL.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dtPRoll_FBPEmployeeProfSubmissionDetails, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Only approved expense claims paid by bank transfer are returned. IsApproved
                    // is compared with the string 'true', and ModeOfPayment must equal
                    // 'BankTransfer' as judged by the column's collation.
                    strSQL = "select * from PRoll_EmployeeExpenseClaim where PayrollMonth in (" + SalaryMonthYear + ") and IsApproved='true' and ModeOfPayment='BankTransfer'";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaim, "");
                }
                else
                {
                    // The stripped filter is applied to PRoll_EmployeeExpenseClaim's own columns,
                    // which must include every column the filter names.
                    strSQL = "select * from PRoll_EmployeeExpenseClaim where PayrollMonth in (" + SalaryMonthYear + ") and IsApproved='true' and ModeOfPayment='BankTransfer' and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaim, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Leave encashments use their own column names, PayMonth and PaymentMode, and
                    // have no approval condition. Only bank-transfer payments in the listed months
                    // are returned.
                    strSQL = "select * from proll_EmployeeLeaveEncashment where PayMonth in (" + SalaryMonthYear + ")  and PaymentMode='BankTransfer' ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimLeaveEncashMent, "");
                }
                else
                {
                    // Same selection with the stripped filter applied to
                    // proll_EmployeeLeaveEncashment's own columns.
                    strSQL = "select * from proll_EmployeeLeaveEncashment where PayMonth in (" + SalaryMonthYear + ")  and PaymentMode='BankTransfer'  and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimLeaveEncashMent, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Gratuity disbursements are selected the same way as leave encashments, on
                    // PayMonth and PaymentMode='BankTransfer'. Their table sits one slot before
                    // the leave-encashment table in the result.
                    strSQL = "select * from PRoll_EmployeeGratuityDisbrusment where PayMonth in (" + SalaryMonthYear + ")  and PaymentMode='BankTransfer' ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimGratuityEncashMent, "");
                }
                else
                {
                    // Same gratuity selection narrowed by the stripped filter on
                    // PRoll_EmployeeGratuityDisbrusment's own columns.
                    strSQL = "select * from PRoll_EmployeeGratuityDisbrusment where PayMonth in (" + SalaryMonthYear + ")  and PaymentMode='BankTransfer'  and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimGratuityEncashMent, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {

                    // An expense advance is returned only if it is approved, its ModeOfPayment is
                    // 'in the Payroll' and its AdvanceType is 'Cash'. Any other mode or type is
                    // excluded.
                    strSQL = "select * from PRoll_EmployeeExpenseAdvance where PayrollMonth in (" + SalaryMonthYear + ") and IsApproved='true' and ModeOfPayment='in the Payroll' and AdvanceType='Cash' ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseAdvance, "");
                }
                else
                {
                    // The stripped filter is appended after the three fixed conditions and applies
                    // to PRoll_EmployeeExpenseAdvance's own columns.
                    strSQL = "select * from PRoll_EmployeeExpenseAdvance where PayrollMonth in (" + SalaryMonthYear + ") and IsApproved='true' and ModeOfPayment='in the Payroll' and AdvanceType='Cash'  and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseAdvance, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Net-earnings rows for the listed months. Unlike the joined queries above,
                    // neither the salary-structure nor the hold-salary condition applies, so held
                    // employees and every structure are included.
                    strSQL = "select * from proll_EmployeeNetEarnings where PayrollMonth in (" + SalaryMonthYear + ") ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeNetEarning, "");
                }
                else
                {
                    // The stripped filter is applied to proll_EmployeeNetEarnings's own columns.
                    strSQL = "select * from proll_EmployeeNetEarnings where PayrollMonth in (" + SalaryMonthYear + ")   and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeNetEarning, "");
                }

                // Any exception raised while running the gross/CTC query is caught and discarded,
                // so the method still returns its DataSet. The gross/CTC table then holds whatever
                // it contained when the error occurred.
                try
                {
                    if (string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        // For each employee, the correlated subquery finds the latest
                        // EffectiveFrom not after the payroll month, and the outer query keeps the
                        // row with that date. For example, with rows effective from months 1, 4
                        // and 9 and a payroll month of 6, MAX picks month 4, and that row's
                        // GrossSalary and CTC are returned. An employee whose rows all start after
                        // the month produces no row. Quotes are removed from the month text so it
                        // can sit between # signs.
                        strSQL = "SELECT EmployeeId, GrossSalary, CTC FROM EmployeesGrossCTC AS e WHERE  EffectiveFrom = (SELECT MAX(EffectiveFrom) FROM EmployeesGrossCTC WHERE EmployeeId = e.EmployeeId AND #" + SalaryMonthYear.Replace("'", "") + "# >= EffectiveFrom);";

                        SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeegrossandCtc, "");
                    }
                    else
                    {
                        // With a filter, its stripped form is applied to EmployeesGrossCTC's own
                        // columns alongside the effective-date condition. If two rows for one
                        // employee share the winning EffectiveFrom, both are returned.
                        strSQL = "SELECT EmployeeId, GrossSalary, CTC FROM EmployeesGrossCTC AS e WHERE " + FilterExpression.Replace("Employees.", "") + " and EffectiveFrom = (SELECT MAX(EffectiveFrom) FROM EmployeesGrossCTC WHERE EmployeeId = e.EmployeeId AND #" + SalaryMonthYear.Replace("'", "") + "# >= EffectiveFrom);";

                        SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeegrossandCtc, "");
                    }
                }
                catch (Exception)
                {
                }
                #endregion
            }
            else
            {
                // This family works on one month value. Surrounding quotes are removed so the
                // value can be written as a #...# literal and parsed by Convert.ToDateTime. A null
                // SalaryMonthYear throws NullReferenceException here. A comma-separated list
                // cannot be parsed, and Convert.ToDateTime throws FormatException at the first
                // query that converts it.
                SalaryMonthYear = SalaryMonthYear.Replace("'", "");
                #region EmployeeSalaryHeadDetails
                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // These earning heads join the base tables directly, without CTEs.
                    // EmployeeFilterExpression keeps its PRoll_EmployeeNetEarnings qualifier
                    // because that table is joined by name here. The month is written as #value#
                    // from the caller's text as passed. Most later queries instead reformat it
                    // through Convert.ToDateTime as yyyy-MM-dd, so this query and the next two
                    // depend on the database accepting the caller's own date text.
                    strSQL = "SELECT PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_EmployeeActualEarningSalaryHeads.ActualEarningSalaryHeadId, Employees.EmployeeCode, Employees.SalaryStructureId, Employees.EmployeeName, Employees.Designation, Employees.DOJ, Employees.IFSCCode, Employees.AccountHolder, Employees.BankAccountNumber,Employees.FatherName,Gender, Employees.CompanyId, Employees.DepartmentId, Employees.Grade, Employees.Team, Employees.Location, Companies.CompanySName, Departments.DepartmentSName, Categories.CategorySName, Employees.StringCode, PRoll_EmployeeActualEarningSalaryHeads.EmployeeId, PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear, PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId, PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                        " FROM (((((PRoll_EmployeeActualEarningSalaryHeads INNER JOIN Employees ON PRoll_EmployeeActualEarningSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_EmployeeActualEarningSalaryHeads.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear=#" + SalaryMonthYear + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    // The filtered form differs only by "and" plus the caller's unstripped filter,
                    // which may use Employees. qualifiers because Employees is joined by name.
                    strSQL = "SELECT PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_EmployeeActualEarningSalaryHeads.ActualEarningSalaryHeadId, Employees.EmployeeCode, Employees.SalaryStructureId, Employees.EmployeeName, Employees.Designation, Employees.DOJ, Employees.IFSCCode, Employees.AccountHolder, Employees.BankAccountNumber,Employees.FatherName,Gender, Employees.CompanyId, Employees.DepartmentId, Employees.Grade, Employees.Team, Employees.Location, Companies.CompanySName, Departments.DepartmentSName, Categories.CategorySName, Employees.StringCode, PRoll_EmployeeActualEarningSalaryHeads.EmployeeId, PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear, PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId, PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                       " FROM (((((PRoll_EmployeeActualEarningSalaryHeads INNER JOIN Employees ON PRoll_EmployeeActualEarningSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_EmployeeActualEarningSalaryHeads.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear=#" + SalaryMonthYear + "# and " + FilterExpression + " and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }

                // Both arms fill the same earning-head table, so the filter choice changes only
                // which rows it receives.
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualEarningSalaryHead, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Open components in this family are keyed by PayrollMonth in both the month
                    // test and the net-earnings join, as in the SQL Server version.
                    strSQL = "SELECT PRoll_SalaryHeads.IsAllowNegativeValue, proll_EmployeeOpenComponentSalaryHeads.EmployeeOpenComponentSalaryHeadsId, Employees.EmployeeCode, Employees.SalaryStructureId, Employees.EmployeeName, Employees.Designation, Employees.DOJ, Employees.IFSCCode, Employees.AccountHolder, Employees.BankAccountNumber,Employees.FatherName,Gender, Employees.CompanyId, Employees.DepartmentId, Employees.Grade, Employees.Team, Employees.Location, Companies.CompanySName, Departments.DepartmentSName, Categories.CategorySName, Employees.StringCode, proll_EmployeeOpenComponentSalaryHeads.EmployeeId, proll_EmployeeOpenComponentSalaryHeads.PayrollMonth, proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId, proll_EmployeeOpenComponentSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                        " FROM (((((proll_EmployeeOpenComponentSalaryHeads INNER JOIN Employees ON proll_EmployeeOpenComponentSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_EmployeeNetEarnings ON (proll_EmployeeOpenComponentSalaryHeads.PayrollMonth = PRoll_EmployeeNetEarnings.PayrollMonth) AND (proll_EmployeeOpenComponentSalaryHeads.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and proll_EmployeeOpenComponentSalaryHeads.PayrollMonth=#" + SalaryMonthYear + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    // Same open-component query with the caller's unstripped filter appended
                    // before the RecordStatus test.
                    strSQL = "SELECT PRoll_SalaryHeads.IsAllowNegativeValue, proll_EmployeeOpenComponentSalaryHeads.EmployeeOpenComponentSalaryHeadsId, Employees.EmployeeCode, Employees.SalaryStructureId, Employees.EmployeeName, Employees.Designation, Employees.DOJ, Employees.IFSCCode, Employees.AccountHolder, Employees.BankAccountNumber,Employees.FatherName,Gender, Employees.CompanyId, Employees.DepartmentId, Employees.Grade, Employees.Team, Employees.Location, Companies.CompanySName, Departments.DepartmentSName, Categories.CategorySName, Employees.StringCode, proll_EmployeeOpenComponentSalaryHeads.EmployeeId, proll_EmployeeOpenComponentSalaryHeads.PayrollMonth, proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId, proll_EmployeeOpenComponentSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                        " FROM (((((proll_EmployeeOpenComponentSalaryHeads INNER JOIN Employees ON proll_EmployeeOpenComponentSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_EmployeeNetEarnings ON (proll_EmployeeOpenComponentSalaryHeads.PayrollMonth = PRoll_EmployeeNetEarnings.PayrollMonth) AND (proll_EmployeeOpenComponentSalaryHeads.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and proll_EmployeeOpenComponentSalaryHeads.PayrollMonth=#" + SalaryMonthYear + "# and " + FilterExpression + " and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeOpenComponentSalaryHead, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Theoretical fixed earning rates again use the bare structure condition and
                    // no net-earnings join, so held employees are included and no net-earnings row
                    // is needed.
                    strSQL = "SELECT IsAllowNegativeValue,EmployeeFixedEarningSalaryRateDetailsId, EmployeeCode,SalaryStructureId, EmployeeName,Designation, DOJ,Employees.IFSCCode,Employees.AccountHolder,Employees.BankAccountNumber,Employees.FatherName,Gender, Employees.CompanyId, Employees.DepartmentId,Grade,Team,Location, CompanySName, DepartmentSName,CategorySName, StringCode, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, SalaryMonthYear, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId, SalaryHeadAmount, SalaryHeadName, IsShownInPayslip, IsPayInSalaryPayslip, IsPayInReimbrusmentPayslip, IsShowInGrossRate, IsPaidInSalary, DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment , PRoll_SalaryHeads.SalaryHeadPrintName " +
                        " FROM ((((PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN Employees ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId  where  " + ActualEmployeeFilterExpression + " and SalaryMonthYear=#" + SalaryMonthYear + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    // Same rate query with the caller's unstripped filter appended.
                    strSQL = "SELECT IsAllowNegativeValue,EmployeeFixedEarningSalaryRateDetailsId, EmployeeCode,SalaryStructureId, EmployeeName,Designation, DOJ,Employees.IFSCCode,Employees.AccountHolder,Employees.BankAccountNumber,Employees.FatherName,Gender, Employees.CompanyId, Employees.DepartmentId,Grade,Team,Location, CompanySName, DepartmentSName,CategorySName, StringCode, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, SalaryMonthYear, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId, SalaryHeadAmount, SalaryHeadName, IsShownInPayslip, IsPayInSalaryPayslip, IsPayInReimbrusmentPayslip, IsShowInGrossRate, IsPaidInSalary, DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment , PRoll_SalaryHeads.SalaryHeadPrintName" +
                        " FROM ((((PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN Employees ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId  where  " + ActualEmployeeFilterExpression + " and SalaryMonthYear=#" + SalaryMonthYear + "# and " + FilterExpression + " and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeTheoriticalFixedEarningSalaryRate, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {

                    // From this query on, except for net earnings and gross/CTC, the month is
                    // parsed with Convert.ToDateTime and rewritten as yyyy-MM-dd inside # signs.
                    // The value must parse under the current culture. An unparsable value throws
                    // FormatException, which is not caught here and ends the method.
                    strSQL = "SELECT PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_EmployeeActualDeductionSalaryHeads.ActualDeductionSalaryHeadId, Employees.EmployeeCode, Employees.EmployeeName, Employees.DOJ, Employees.CompanyId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, Employees.StringCode, PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId, PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.IsShowInTotalDeduction, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                        " FROM (((((PRoll_EmployeeActualDeductionSalaryHeads INNER JOIN Employees ON PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";

                }
                else
                {
                    // Same deduction query with the caller's unstripped filter appended. The
                    // conversion runs again, with the same parse rule.
                    strSQL = "SELECT PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_EmployeeActualDeductionSalaryHeads.ActualDeductionSalaryHeadId, Employees.EmployeeCode, Employees.EmployeeName, Employees.DOJ, Employees.CompanyId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, Employees.StringCode, PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId, PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsShownInPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsShowInGrossRate, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.IsShowInTotalDeduction, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.SalaryHeadPrintName " +
                        " FROM (((((PRoll_EmployeeActualDeductionSalaryHeads INNER JOIN Employees ON PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and  PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression + " and Employees.RecordStatus=1  order by NumericCode,StringCode ";

                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualDeductionSalaryHead, "");
                #endregion
                #region EmployeeAdditionalHeadDetails
                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Additional earnings in this family always require IsPaidInSalary=1, and
                    // IsShowOnlyPaidInSalary is not consulted. Rows are limited by structure, hold
                    // status, RecordStatus and the reformatted month.
                    strSQL = "SELECT PRoll_ActualEmployeeAdditionalEarning.ActualEmployeeAdditionalEarningId, PRoll_AdditionalEarning.AdditionalEarningName, Employees.EmployeeName, Employees.EmployeeCode, Employees.CompanyId, Employees.DepartmentId, Employees.DOJ, Employees.CompanyId, Employees.CategoryId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalEarning.EmployeeId, PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear, PRoll_ActualEmployeeAdditionalEarning.Amount, PRoll_AdditionalEarning.AdditionalEarningId, PRoll_AdditionalEarning.IsPaidInSalary, PRoll_AdditionalEarning.ModeOfPayment" +
                        "  FROM (((((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalEarning ON Employees.EmployeeId = PRoll_ActualEmployeeAdditionalEarning.EmployeeId) INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalEarning.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and  IsPaidInSalary=1 and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    // Same additional-earning query with the caller's unstripped filter placed
                    // before the RecordStatus and paid-in-salary tests.
                    strSQL = "SELECT PRoll_ActualEmployeeAdditionalEarning.ActualEmployeeAdditionalEarningId, PRoll_AdditionalEarning.AdditionalEarningName, Employees.EmployeeName, Employees.EmployeeCode, Employees.CompanyId, Employees.DepartmentId, Employees.DOJ, Employees.CompanyId, Employees.CategoryId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalEarning.EmployeeId, PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear, PRoll_ActualEmployeeAdditionalEarning.Amount, PRoll_AdditionalEarning.AdditionalEarningId, PRoll_AdditionalEarning.IsPaidInSalary, PRoll_AdditionalEarning.ModeOfPayment" +
                        "  FROM (((((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalEarning ON Employees.EmployeeId = PRoll_ActualEmployeeAdditionalEarning.EmployeeId) INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalEarning.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) where  " + EmployeeFilterExpression + " and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression + " and Employees.RecordStatus=1 and  IsPaidInSalary=1  order by NumericCode,StringCode ";
                }
                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualAdditionalEarning, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Additional deductions join PRoll_AdditionalDeductions for the name. They
                    // carry the same structure, hold and RecordStatus limits as the earning query
                    // but no paid-in-salary condition.
                    strSQL = "SELECT PRoll_ActualEmployeeAdditionalDeduction.ActualEmployeeAdditionalDeductionId, PRoll_AdditionalDeductions.AdditionalDeductionName, Employees.EmployeeName, Employees.EmployeeCode, Employees.CompanyId, Employees.DepartmentId, Employees.DOJ, Employees.CompanyId, Employees.CategoryId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalDeduction.EmployeeId, PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear, PRoll_ActualEmployeeAdditionalDeduction.Amount, PRoll_AdditionalDeductions.AdditionalDeductionId" +
                        "  FROM (((((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalDeduction ON Employees.EmployeeId = PRoll_ActualEmployeeAdditionalDeduction.EmployeeId) INNER JOIN PRoll_AdditionalDeductions ON PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalDeduction.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    strSQL = "SELECT PRoll_ActualEmployeeAdditionalDeduction.ActualEmployeeAdditionalDeductionId, PRoll_AdditionalDeductions.AdditionalDeductionName, Employees.EmployeeName, Employees.EmployeeCode, Employees.CompanyId, Employees.DepartmentId, Employees.DOJ, Employees.CompanyId, Employees.CategoryId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdditionalDeduction.EmployeeId, PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear, PRoll_ActualEmployeeAdditionalDeduction.Amount, PRoll_AdditionalDeductions.AdditionalDeductionId" +
                        "  FROM (((((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalDeduction ON Employees.EmployeeId = PRoll_ActualEmployeeAdditionalDeduction.EmployeeId) INNER JOIN PRoll_AdditionalDeductions ON PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdditionalDeduction.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression + " and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualAdditionalDeduction, "");

                //'' PRoll_ActualEmployeeAdvancePaymentDetails
                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Advance recoveries keep rows whose IsRecoveredInFullSettlement is null and
                    // whose RecoverMontYear equals the month and matches a net-earnings row for
                    // the same employee.
                    strSQL = "SELECT PRoll_ActualEmployeeAdvancePaymentDetails.ActualEmployeeAdvancePaymentId, Employees.EmployeeCode, Employees.EmployeeName, Employees.DOJ, Employees.CategoryId, Employees.CompanyId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId, PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear, PRoll_ActualEmployeeAdvancePaymentDetails.AmountRecovered, PRoll_Advance.AdvanceName, PRoll_Advance.AdvanceId" +
                        "  FROM (((((PRoll_ActualEmployeeAdvancePaymentDetails INNER JOIN Employees ON PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_Advance ON PRoll_ActualEmployeeAdvancePaymentDetails.AdvanceId = PRoll_Advance.AdvanceId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and IsRecoveredInFullSettlement is null and RecoverMontYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    // Same advance-recovery query with the caller's unstripped filter appended
                    // after the month test.
                    strSQL = "SELECT PRoll_ActualEmployeeAdvancePaymentDetails.ActualEmployeeAdvancePaymentId, Employees.EmployeeCode, Employees.EmployeeName, Employees.DOJ, Employees.CategoryId, Employees.CompanyId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId, PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear, PRoll_ActualEmployeeAdvancePaymentDetails.AmountRecovered, PRoll_Advance.AdvanceName, PRoll_Advance.AdvanceId" +
                        "  FROM (((((PRoll_ActualEmployeeAdvancePaymentDetails INNER JOIN Employees ON PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_Advance ON PRoll_ActualEmployeeAdvancePaymentDetails.AdvanceId = PRoll_Advance.AdvanceId) INNER JOIN PRoll_EmployeeNetEarnings ON (PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear = PRoll_EmployeeNetEarnings.PayrollMonth) AND (PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId)  where  " + EmployeeFilterExpression + " and IsRecoveredInFullSettlement is null and  RecoverMontYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression + " and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtActualEmployeeAdvancePaymentDetails, "");




                //'' PRoll_EmployeeLoanDate

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Loan recoveries use the bare structure condition and have no net-earnings
                    // join, so hold status excludes no one.
                    strSQL = "SELECT Employees.EmployeeCode, Employees.EmployeeName, Employees.DOJ, Employees.CategoryId, Employees.CompanyId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_Loan.LoanId, PRoll_Loan.LoanName, PRoll_ActualEmployeeLoanPaymentDetails.ActualEmployeeLoanPaymentId, PRoll_ActualEmployeeLoanPaymentDetails.EmployeeId, PRoll_ActualEmployeeLoanPaymentDetails.RecoverMontYear, PRoll_ActualEmployeeLoanPaymentDetails.AmountRecovered" +
                        " FROM ((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeLoanPaymentDetails ON Employees.EmployeeId = PRoll_ActualEmployeeLoanPaymentDetails.EmployeeId) INNER JOIN PRoll_Loan ON PRoll_ActualEmployeeLoanPaymentDetails.LoanId = PRoll_Loan.LoanId where  " + ActualEmployeeFilterExpression + " and  RecoverMontYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                }
                else
                {
                    // Same loan query with the caller's unstripped filter appended.
                    strSQL = "SELECT Employees.EmployeeCode, Employees.EmployeeName, Employees.DOJ, Employees.CategoryId, Employees.CompanyId, Employees.DepartmentId, Companies.CompanySName, Departments.DepartmentSName, PRoll_Loan.LoanId, PRoll_Loan.LoanName, PRoll_ActualEmployeeLoanPaymentDetails.ActualEmployeeLoanPaymentId, PRoll_ActualEmployeeLoanPaymentDetails.EmployeeId, PRoll_ActualEmployeeLoanPaymentDetails.RecoverMontYear, PRoll_ActualEmployeeLoanPaymentDetails.AmountRecovered" +
                        " FROM ((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeLoanPaymentDetails ON Employees.EmployeeId = PRoll_ActualEmployeeLoanPaymentDetails.EmployeeId) INNER JOIN PRoll_Loan ON PRoll_ActualEmployeeLoanPaymentDetails.LoanId = PRoll_Loan.LoanId where  " + ActualEmployeeFilterExpression + " and  RecoverMontYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression + "  and Employees.RecordStatus=1";
                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtEmployeeActualLoanPaymentDetails, "");



                #endregion
                #region EmployeePF_ESI_PT_Deductions
                if (string.IsNullOrWhiteSpace(FilterExpression))
                {

                    // PF, ESI and PT amounts for the single month, joined to employees and
                    // departments. PF_EmployeerPFAmount is built from the same two employer parts
                    // as on SQL Server. No structure, hold or RecordStatus condition applies.
                    strSQL = "select PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId,PF_EmployeePFAmount,PF_EmployeeVolPFAmount,(PFEmployeerPensionFundAmount+PFEmployeerPFAmount) as PF_EmployeerPFAmount,EmployeeESIAmount, EmployerESIAmount,PTAmount,TotalTaxDeducted,OneTimeTax ,GratuityGross,GratuityDeducted," +
                        " SupplementaryEmployeePFAmount,SupplementaryEmployerPFAmount,SupplementaryEmployerESIAmount,SupplementaryEmployeeESIAmount,SupplementaryEmployerPensionFundPFAmount,LWFEmployeeContri,SupplementaryVOLPF,PFEmployeerPensionFundAmount,PFEmployeerPFAmount ,EPF_EPS_DiffContri,  LWFEmployerContri,DepartmentSName" +
                        "  FROM PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN (Employees INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId where  SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";

                }
                else
                {
                    // With a filter, the caller's unstripped condition is appended after the month
                    // test. It may name Employees columns because that table is joined here.
                    strSQL = "select PRoll_ActualEmployeePF_ESI_PT_Deductions.LastPayrollProcessDate,PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear,PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId,PF_EmployeePFAmount,PF_EmployeeVolPFAmount,(PFEmployeerPensionFundAmount+PFEmployeerPFAmount) as PF_EmployeerPFAmount,EmployeeESIAmount, EmployerESIAmount,PTAmount,TotalTaxDeducted,OneTimeTax ,GratuityGross,GratuityDeducted," +
                        " SupplementaryEmployeePFAmount,SupplementaryEmployerPFAmount,SupplementaryEmployerESIAmount,SupplementaryEmployeeESIAmount,SupplementaryEmployerPensionFundPFAmount,LWFEmployeeContri,SupplementaryVOLPF,PFEmployeerPensionFundAmount,PFEmployeerPFAmount ,EPF_EPS_DiffContri,  LWFEmployerContri,DepartmentSName" +
                        "  FROM PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN (Employees INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId where  SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression;
                }

                SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeActualPF_ESI_PT_Deductions, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Present days for the single reformatted month, taken from
                    // PRoll_EmployeeActualPresentDays without any join.
                    strSQL = "select *  from   PRoll_EmployeeActualPresentDays  where  SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                }
                else
                {
                    // The filter is stripped of Employees. qualifiers because only the
                    // present-days table is read, so every column it names must exist there.
                    strSQL = "select *  from   PRoll_EmployeeActualPresentDays  where  SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression.Replace("Employees.", "");
                }
                SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_ActualEmployeePresentDays, "");

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Taxable FBP rows for the single month, read from Proll_TaxableFBP alone.
                    strSQL = "select *  from   Proll_TaxableFBP  where  SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#";
                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_TaxableFBP, "");
                }
                else
                {
                    // The stripped filter is applied to Proll_TaxableFBP's own columns.
                    strSQL = "select *  from   Proll_TaxableFBP  where  SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and " + FilterExpression.Replace("Employees.", "");
                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_TaxableFBP, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // As on SQL Server, the text names PRoll_FBPEmployeeProfSubmissionDetails and
                    // is rewritten to PRoll_FBPMonthlyPaidProofDetails just before the fill. Only
                    // approved proofs paid in the month are kept.
                    strSQL = "SELECT PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId, PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount, PRoll_FBPEmployeeProfSubmissionDetails.IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth, PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.SalaryHeadPrintName, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.IsFBP, PRoll_SalaryHeads.IsPayRemainingAmountTaxableAtEnd, Departments.DepartmentSName" +
                        " FROM ((PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Employees ON (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId) AND (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId)) INNER JOIN Departments ON (Employees.DepartmentId = Departments.DepartmentId) AND (Employees.DepartmentId = Departments.DepartmentId)  where PaidInMonth=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and IsApproved=1";

                    SmartOfficePayroll_FillDataTable(strSQL.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dtPRoll_FBPEmployeeProfSubmissionDetails, "");
                }
                else
                {
                    // Employees is joined by name, so the caller's filter is appended with its
                    // qualifiers intact.
                    strSQL = "SELECT PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId, PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount, PRoll_FBPEmployeeProfSubmissionDetails.IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth, PRoll_SalaryHeads.IsAllowNegativeValue, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.SalaryHeadPrintName, PRoll_SalaryHeads.IsPayInReimbrusmentPayslip, PRoll_SalaryHeads.IsPayInSalaryPayslip, PRoll_SalaryHeads.DisplayOrderId, PRoll_SalaryHeads.IsPaidInSalary, PRoll_SalaryHeads.ModeOfPayment, PRoll_SalaryHeads.IsFBP, PRoll_SalaryHeads.IsPayRemainingAmountTaxableAtEnd, Departments.DepartmentSName" +
                        " FROM ((PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Employees ON (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId) AND (PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId)) INNER JOIN Departments ON (Employees.DepartmentId = Departments.DepartmentId) AND (Employees.DepartmentId = Departments.DepartmentId)  where PaidInMonth=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and IsApproved=1 and " + FilterExpression;

                    SmartOfficePayroll_FillDataTable(strSQL.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dtPRoll_FBPEmployeeProfSubmissionDetails, "");
                }
                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Approved bank-transfer expense claims for the month, compared on
                    // PayrollMonth using the reformatted date.
                    strSQL = "select * from PRoll_EmployeeExpenseClaim where PayrollMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and IsApproved='true' and ModeOfPayment='BankTransfer'";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaim, "");
                }
                else
                {
                    // The stripped filter is applied to PRoll_EmployeeExpenseClaim's own columns.
                    strSQL = "select * from PRoll_EmployeeExpenseClaim where PayrollMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and IsApproved='true' and ModeOfPayment='BankTransfer' and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaim, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Bank-transfer leave encashments for the month, matched on PayMonth with no
                    // approval test.
                    strSQL = "select * from proll_EmployeeLeaveEncashment where PayMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#  and PaymentMode='BankTransfer' ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimLeaveEncashMent, "");
                }
                else
                {
                    // The stripped filter is applied to proll_EmployeeLeaveEncashment's own
                    // columns.
                    strSQL = "select * from proll_EmployeeLeaveEncashment where PayMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#  and PaymentMode='BankTransfer'  and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimLeaveEncashMent, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Bank-transfer gratuity disbursements for the month, matched on PayMonth.
                    strSQL = "select * from PRoll_EmployeeGratuityDisbrusment where PayMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#  and PaymentMode='BankTransfer' ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimGratuityEncashMent, "");
                }
                else
                {
                    // The stripped filter is applied to PRoll_EmployeeGratuityDisbrusment's own
                    // columns.
                    strSQL = "select * from PRoll_EmployeeGratuityDisbrusment where PayMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#  and PaymentMode='BankTransfer'  and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseClaimGratuityEncashMent, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {

                    // Approved cash expense advances paid in the payroll for the month.
                    strSQL = "select * from PRoll_EmployeeExpenseAdvance where PayrollMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and IsApproved='true' and ModeOfPayment='in the Payroll' and AdvanceType='Cash' ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseAdvance, "");
                }
                else
                {
                    // The stripped filter follows the three fixed conditions and applies to
                    // PRoll_EmployeeExpenseAdvance's own columns.
                    strSQL = "select * from PRoll_EmployeeExpenseAdvance where PayrollMonth= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and IsApproved='true' and ModeOfPayment='in the Payroll' and AdvanceType='Cash'  and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeExpenseAdvance, "");
                }

                if (string.IsNullOrWhiteSpace(FilterExpression))
                {
                    // Net earnings are compared with IN over a single #value#, a one-element list
                    // that acts as an equality test. The value is the caller's unquoted text
                    // rather than the reformatted date.
                    strSQL = "select * from proll_EmployeeNetEarnings where PayrollMonth in (#" + SalaryMonthYear + "#) ";

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeNetEarning, "");
                }
                else
                {
                    // The stripped filter is applied to proll_EmployeeNetEarnings's own columns.
                    // No structure or hold condition is added.
                    strSQL = "select * from proll_EmployeeNetEarnings where PayrollMonth in (#" + SalaryMonthYear + "#)   and " + FilterExpression.Replace("Employees.", "");

                    SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeeNetEarning, "");
                }

                // As in the SQL Server family, a failure of the gross/CTC query is caught and
                // ignored, so the method still returns.
                try
                {
                    if (string.IsNullOrWhiteSpace(FilterExpression))
                    {
                        // Same latest-effective-row rule as on SQL Server. SalaryMonthYear has
                        // already lost its quotes here, so this Replace leaves it unchanged.
                        strSQL = "SELECT EmployeeId, GrossSalary, CTC FROM EmployeesGrossCTC AS e WHERE  EffectiveFrom = (SELECT MAX(EffectiveFrom) FROM EmployeesGrossCTC WHERE EmployeeId = e.EmployeeId AND #" + SalaryMonthYear.Replace("'", "") + "# >= EffectiveFrom);";

                        SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeegrossandCtc, "");
                    }
                    else
                    {
                        // With a filter, its stripped form is applied to EmployeesGrossCTC's own
                        // columns before the effective-date condition.
                        strSQL = "SELECT EmployeeId, GrossSalary, CTC FROM EmployeesGrossCTC AS e WHERE " + FilterExpression.Replace("Employees.", "") + " and EffectiveFrom = (SELECT MAX(EffectiveFrom) FROM EmployeesGrossCTC WHERE EmployeeId = e.EmployeeId AND #" + SalaryMonthYear.Replace("'", "") + "# >= EffectiveFrom);";

                        SmartOfficePayroll_FillDataTable(strSQL, "", dtPRoll_EmployeegrossandCtc, "");
                    }
                }
                catch (Exception)
                {
                }
                #endregion
            }


            // Tables are added in a fixed order, and nothing in this method names them, so each
            // result is found by its position. Adding, removing or reordering a line shifts every
            // later index. The add order differs from the fill order: the open-component table,
            // filled second, lands at index 16.
            result.Tables.Add(dtEmployeeActualEarningSalaryHeadId);
            result.Tables.Add(dtEmployeeTheoriticalFixedEarningSalaryRateDetails);
            result.Tables.Add(dtEmployeeActualEarningSalaryHeadIdRollovermonth);
            result.Tables.Add(dtEmployeeTheoriticalFixedEarningSalaryRateDetailsRollovermonth);
            result.Tables.Add(dtEmployeeActualEarningSalaryHead);
            result.Tables.Add(dtEmployeeActualDeductionSalaryHead);
            result.Tables.Add(dtEmployeeActualAdditionalEarning);
            result.Tables.Add(dtEmployeeActualAdditionalDeduction);
            result.Tables.Add(dtActualEmployeeAdvancePaymentDetails);
            result.Tables.Add(dtEmployeeActualLoanPaymentDetails);
            result.Tables.Add(dtPRoll_EmployeeActualPF_ESI_PT_Deductions);
            result.Tables.Add(dtPRoll_ActualEmployeePresentDays);
            result.Tables.Add(dtPRoll_EmployeeAdditionalDetails);
            result.Tables.Add(dtPRoll_TaxableFBP);
            result.Tables.Add(dtPRoll_FBPEmployeeProfSubmissionDetails);
            result.Tables.Add(dtPRoll_EmployeeExpenseClaim);
            result.Tables.Add(dtEmployeeOpenComponentSalaryHead);
            result.Tables.Add(dtEmployeeTheoriticalFixedEarningSalaryRate);
            result.Tables.Add(dtEmployeeTheoriticalFixedDeductionRate);
            result.Tables.Add(dtPRoll_EmployeeExpenseClaimGratuityEncashMent);
            result.Tables.Add(dtPRoll_EmployeeExpenseClaimLeaveEncashMent);
            result.Tables.Add(dtPRoll_EmployeeExpenseAdvance);
            result.Tables.Add(dtEmployeeActualAdvanceDetails);
            result.Tables.Add(dtPRoll_EmployeeNetEarning);
            result.Tables.Add(dtPRoll_EmployeegrossandCtc);
            // The DataSet is returned even when some tables hold no rows, for example when no
            // employee matched a query's joins and conditions.
            return result;
            #endregion
        }
        #endregion
    }
    #endregion
}
