/*
 * Payroll report and dashboard queries: each method calls OpenConnection, builds one or more
 * SELECT statements by splicing the caller's id lists, dates, filters and sort clauses into the
 * SQL text, fills DataTables or DataSets through SmartOfficePayroll_FillDataTable or
 * SmartOfficePayroll_FillDataset, and calls CloseConnection in a finally block. Date strings are
 * parsed with Convert.ToDateTime and written back as yyyy-MM-dd between # delimiters, or used as
 * returned by CommonFunction year helpers. The yearly PT, PF and LWF reports, and the ESI report,
 * share one result shape: a detail table from PRoll_ActualEmployeePF_ESI_PT_Deductions joined to
 * employee masters, followed by the whole companies table.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns approved expense claims whose PayrollMonth falls between FromDate and ToDate,
        /// with company, department, designation, location and sub-category names. FilterExpression
        /// is appended after a trailing "and", so it must be a complete predicate, for example a
        /// CompanyId or DepartmentId condition. Because every join is INNER, a claim is dropped
        /// when its employee lacks a matching company, department, designation, location or
        /// sub-category row.
        /// </summary>
        public DataTable ExpenseClaimDashBoard(String FromDate, String ToDate, string FilterExpression)
        {
            // Declared outside the try so it can be returned after the finally block has called
            // CloseConnection.
            DataTable Dt = new DataTable();
            try
            {
                OpenConnection();

                // Both dates go through Convert.ToDateTime and are re-emitted as yyyy-MM-dd, so
                // any string the current culture can parse is accepted and an unparseable one
                // throws FormatException before any query runs. Rows are further limited to
                // IsApproved=1 and to employees, companies and departments whose RecordStatus is
                // 1.
                string selectSql = @"SELECT PRoll_EmployeeExpenseClaim.PayrollMonth, PRoll_EmployeeExpenseClaim.Amount, PRoll_EmployeeExpenseClaim.IsApproved, Locations.LocationName, Companies.CompanySName,Departments.DepartmentSName, Companies.CompanyId, Departments.DepartmentId, Designations.DesignationId, Designations.DesignationsName, Locations.LocationId,PRoll_ExpenseSubCategory.ExpenseSubCategory FROM PRoll_EmployeeExpenseClaim INNER JOIN Employees ON PRoll_EmployeeExpenseClaim.EmployeeId = Employees.EmployeeId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId INNER JOIN Locations ON Employees.Location = Locations.LocationId INNER JOIN PRoll_ExpenseSubCategory ON PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId = PRoll_ExpenseSubCategory.ExpenseSubCategoryId where  PayrollMonth between " + "  #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and IsApproved=1 and Employees.RecordStatus=1 and Companies.RecordStatus=1 and Departments.RecordStatus=1 and " + FilterExpression + "";

                // The empty second argument is passed the same way in every fill call here.
                SmartOfficePayroll_FillDataTable(selectSql,"",Dt);
            }
            finally
            {
                // Runs even when date parsing or the fill throws, so a failed call still reaches
                // CloseConnection before the exception propagates.
                CloseConnection();
            }
            return Dt;
        }
        /// <summary>
        /// Returns one salary row per employee and month in the range, with the amount always named
        /// NetEarning and the month always named SalaryMonthYear, so callers see the same columns
        /// whichever source table is chosen. EmployeeIds is placed inside IN (...) as given and
        /// must be a comma-separated id list. SortBy is appended at the end; passing an empty
        /// string removes the ordering.
        /// </summary>
        public DataSet SalaryDashBoard(string EmployeeIds, String FromDate, String ToDate, string ApplicableOn, string SortBy = " order by stringCode,NumericCode")
        {
            try
            {
               OpenConnection();
                var PayRollDs = new DataSet();
                // Exact, case-sensitive match: only "NetEarning" reads actual net pay, and any
                // other value, including null, falls through to the theoretical fixed earning
                // rates.
                if (ApplicableOn == "NetEarning")
                {
                    // Actual-pay branch: keeps only months with NetEarning above zero and IsPayOut
                    // true, so held or unpaid months are excluded from the dashboard.
                    string SelectSql =  @"SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.DOB, Employees.Grade, Employees.Team, Employees.Location, Employees.Designation, Departments.DepartmentSName, Categories.CategorySName, Companies.CompanySName, Employees.CompanyId, Employees.DepartmentId, Employees.CategoryId, PRoll_EmployeeNetEarnings.NetEarning, PRoll_EmployeeNetEarnings.PayrollMonth as SalaryMonthYear FROM (((Employees INNER JOIN PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  where Employees.EmployeeId in (" + EmployeeIds + ") and PayrollMonth between " + "  #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and NetEarning>0 and IsPayOut='true' " + SortBy + "";
                    SmartOfficePayroll_FillDataset(SelectSql, "", PayRollDs);
                }
                else
                {
                    // Theoretical branch: SalaryHeadAmount is aliased to NetEarning and rows with
                    // a zero or negative head amount are skipped; an employee with several heads
                    // in one month yields one row per head.
                    string SelectSql = @"SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.DOB, Employees.Grade, Employees.Team, Employees.Location, Employees.Designation, Departments.DepartmentSName, Categories.CategorySName, Companies.CompanySName, Employees.CompanyId, Employees.DepartmentId, Employees.CategoryId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount as NetEarning, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear FROM (((Employees INNER JOIN PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails ON Employees.EmployeeId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId  where Employees.EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear between " + "  #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and SalaryHeadAmount>0 " + SortBy + "";
                    SmartOfficePayroll_FillDataset(SelectSql, "", PayRollDs);
                }

                // Returning inside the try still runs the finally block, so CloseConnection
                // executes after the DataSet is produced.
                return PayRollDs;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Yearly PT statement for the given employees over one financial year: table 0 holds
        /// PTGrossAmount and PTAmount per employee per salary month, table 1 holds every row of
        /// companies for report headers.
        /// </summary>
        public DataSet PTYearlyReport(string EmployeeIds, string FinancialYear, string SortBy = " order by stringCode,NumericCode")
        {
            try
            {
                OpenConnection();

                // FinancialYear is passed as the raw string here, while the PF and LWF reports
                // convert it to a number first; the resulting bounds are inserted into the #
                // literals exactly as returned.
                string FromDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
                string ToDate = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
                // No employee or company RecordStatus filter is applied, so inactive employees
                // with deductions in the year still appear.
                string SelectPayHeadSql = @"SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.DOB, Employees.Grade, Employees.Team, Employees.Location, Employees.Designation, Departments.DepartmentSName, Categories.CategorySName, Companies.CompanySName, Employees.CompanyId, Employees.DepartmentId, Employees.CategoryId, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTGrossAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM (((Employees INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId where Employees.EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "# " + SortBy + "";
                var dataTable = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectPayHeadSql, "", dataTable);

                // Loaded on the same open connection before the finally block closes it.
                string SelectCompanyHeadSql = @" select * from companies";
                DataTable dataTableCompany = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectCompanyHeadSql, "", dataTableCompany);

                // Table order matters: index 0 is the deduction detail and index 1 is the
                // companies list, and consumers reading by index depend on that order.
                DataSet set = new DataSet();
                set.Tables.Add(dataTable);
                set.Tables.Add(dataTableCompany);
                return set;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Yearly PF statement: table 0 lists monthly PF gross, employee and employer PF, pension
        /// fund and VolPFPercentage for employees flagged ISPFNo, table 1 is the full companies
        /// table.
        /// </summary>
        public DataSet PFYearlyReport(string EmployeeIds, string FinancialYear, string SortBy = " order by stringCode,NumericCode")
        {
            try
            {
                OpenConnection();

                // Convert.ToInt16 throws FormatException for non-numeric text and
                // OverflowException above 32767; a null string becomes 0 rather than throwing.
                int iFinancialYear = Convert.ToInt16(FinancialYear);

                string FromDate = CommonFunction.GetFinancialYearBeginDateByYear(iFinancialYear);
                // The end bound comes from GetFinancialYearEndYearDateByYear, a different helper
                // from the one PTYearlyReport uses for its end date.
                string ToDate = CommonFunction.GetFinancialYearEndYearDateByYear(iFinancialYear);

                // ISPFNo='true' restricts rows to employees marked as PF members, so an employee
                // without that flag is absent even if deduction rows exist.
                string SelectPayHeadSql = @"SELECT Employees.EmployeeId,Employees.CompanyId, Employees.EmployeeCode, Employees.EmployeeName, Employees.PFNo, Employees.FatherName, Employees.Grade, Employees.Team, Employees.Location, Employees.EmployementType, Employees.Designation, Departments.DepartmentSName, Categories.CategorySName, PRoll_ActualEmployeePF_ESI_PT_Deductions.PF_EmployeePFAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.PFGrossAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployerPFGross, PRoll_ActualEmployeePF_ESI_PT_Deductions.PF_EmployeePFAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.PFEmployeerPensionFundAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.PFEmployeerPFAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.VolPFPercentage, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM (((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId where Employees.EmployeeId in (" + EmployeeIds + ") and ISPFNo='true' and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#  " + SortBy + "";

                var dataTable = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectPayHeadSql, "", dataTable);


                string SelectCompanyHeadSql = @" select * from companies";
                DataTable dataTableCompany = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectCompanyHeadSql, "", dataTableCompany);

                // Same two-table layout as the PT report: detail at index 0, companies at index 1.
                DataSet set = new DataSet();
                set.Tables.Add(dataTable);
                set.Tables.Add(dataTableCompany);
                return set;
            }
            finally
            {
                CloseConnection();

            }
        }


        /// <summary>
        /// Yearly LWF statement with employee and employer contributions per month; YearWise
        /// selects whether the period is the financial year or the calendar year numbered by
        /// FinancialYear. Table 0 is the detail, table 1 the companies list.
        /// </summary>
        public DataSet LWFYearlyReport(string EmployeeIds, string FinancialYear, String YearWise, string SortBy = " order by stringCode,NumericCode")
        {
            try
            {
                OpenConnection();

                // The same parsed year drives both the financial-year bounds and, when chosen, the
                // calendar-year bounds.
                int iFinancialYear = Convert.ToInt16(FinancialYear);

                string FromDate = CommonFunction.GetFinancialYearBeginDateByYear(iFinancialYear);
                string ToDate = CommonFunction.GetFinancialYearEndYearDateByYear(iFinancialYear);

                // Only the exact string "CalendayYear", spelled as here, switches periods; any
                // other value keeps the financial-year bounds computed above.
                if(YearWise== "CalendayYear")
                {
                    // Calendar helpers return DateTime values, so they are formatted to yyyy-MM-dd
                    // here, whereas the financial-year helpers already return strings.
                    FromDate = CommonFunction.GetCalendarYearBeginDateByYear_DateTime(iFinancialYear).ToString("yyyy-MM-dd");
                    ToDate = CommonFunction.GetCalendarYearEndDateByYear_DateTime(iFinancialYear).ToString("yyyy-MM-dd");
                }

                // Unlike the PF and ESI reports there is no membership flag, so every listed
                // employee with deduction rows in the period is returned, including months with
                // zero contribution.
                string SelectPayHeadSql = @"SELECT Employees.EmployeeId,Employees.CompanyId, Employees.EmployeeCode, Employees.EmployeeName, Employees.PFNo, Employees.FatherName, Employees.Grade, Employees.Team, Employees.Location, Employees.EmployementType, Employees.Designation, Departments.DepartmentSName, Categories.CategorySName, PRoll_ActualEmployeePF_ESI_PT_Deductions.LWFEmployeeContri, PRoll_ActualEmployeePF_ESI_PT_Deductions.LWFEmployerContri, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM (((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId where Employees.EmployeeId in (" + EmployeeIds + ")  and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#  " + SortBy + "";

                var dataTable = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectPayHeadSql, "", dataTable);


                string SelectCompanyHeadSql = @" select * from companies";
                DataTable dataTableCompany = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectCompanyHeadSql, "", dataTableCompany);

                DataSet set = new DataSet();
                set.Tables.Add(dataTable);
                set.Tables.Add(dataTableCompany);
                return set;
            }
            finally
            {
                CloseConnection();

            }
        }

        /// <summary>
        /// Lists employees whose salary for the given month is on hold, with net and gross pay,
        /// payment-mode flags, cheque number, bank account and pay days. The month string must
        /// parse with Convert.ToDateTime.
        /// </summary>
        public DataSet HoldEmployeeSalary(string PayrollMonth)
        {
            try
            {
                OpenConnection();

                 
                // Both tables are filtered to the same month, so the join on EmployeeId alone
                // pairs each held net-earning row with that month's attendance row; an employee
                // with no attendance row for the month is left out.
                string SelectPayHeadSql = @"SELECT PRoll_EmployeeNetEarnings.EmployeeNetEarningId, PRoll_EmployeeNetEarnings.EmployeeId, PRoll_EmployeeNetEarnings.PayrollMonth, PRoll_EmployeeNetEarnings.NetEarning, PRoll_EmployeeNetEarnings.GrossTotal, PRoll_EmployeeNetEarnings.IsPayOut, PRoll_EmployeeNetEarnings.IsPaidByCash, PRoll_EmployeeNetEarnings.IsPaidByBankTransfer, PRoll_EmployeeNetEarnings.IsPaidByCheque, PRoll_EmployeeNetEarnings.ChequeNumber, PRoll_EmployeeNetEarnings.IsSalaryOnStop, Employees.EmployeeName, Employees.EmployeeCode, Employees.BankAccountNumber, PRoll_EmployeeActualPresentDays.SalaryPayDays, PRoll_EmployeeActualPresentDays.PresentDays FROM (Employees INNER JOIN PRoll_EmployeeActualPresentDays ON Employees.EmployeeId = PRoll_EmployeeActualPresentDays.EmployeeId) INNER JOIN PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId WHERE  PRoll_EmployeeActualPresentDays.SalaryMonthYear = #" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# AND   PRoll_EmployeeNetEarnings.PayrollMonth = #" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# AND PRoll_EmployeeNetEarnings.IsHoldSalary = 1    ";
                var dataTable = new DataSet();
                SmartOfficePayroll_FillDataset(SelectPayHeadSql, "", dataTable);

    

                // Returned as a DataSet despite the variable name; the query result is its first
                // table.
                return dataTable;
            }
            finally
            {
                CloseConnection();

            }
        }


        /// <summary>
        /// Returns final settlements whose SettlementDoneOn falls in the calendar month containing
        /// PayrollMonth, mapped to EmployeeFinalSettlementDetails objects. The day part of
        /// PayrollMonth is ignored, so any date within the month selects the whole month.
        /// </summary>
        public List<EmployeeFinalSettlementDetails> GetEmployeeSettlementPayoutStatement(string PayrollMonth)
        {
            List<EmployeeFinalSettlementDetails> ObjLst =  new List<EmployeeFinalSettlementDetails>();
            DataSet dsRecord = new DataSet();
            try
            {
                OpenConnection();
                // Parsed once for the year and month needed by DaysInMonth; the two string bounds
                // below parse PayrollMonth again.
                var pPayRollMonth = Convert.ToDateTime(PayrollMonth);
                string FirstDay = Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM") + "-01";
                // DaysInMonth accounts for month length and leap years: a PayrollMonth in February
                // of a leap year gives FirstDay yyyy-02-01 and LastDay yyyy-02-29, while a
                // PayrollMonth in April gives yyyy-04-30.
                string LastDay = Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(pPayRollMonth.Year, pPayRollMonth.Month).ToString();

                // Selects the settlement fields plus Employees.* and the company and department
                // short names. The LEFT OUTER JOIN with isnull makes FinancialInstitutionName an
                // empty string when the employee has no matching institution, instead of dropping
                // the settlement.
                string SelectSql = @" SELECT     AdditionalEarning1Amount,AdditionalEarning2Amount,AdditionalEarning3Amount,ShortFallAmount,PRoll_EmployeeFinalSettlementDetails.EmployeeFinalSettlementDetailsId,PRoll_EmployeeFinalSettlementDetails.ExpenseClaimAmount,
                       PRoll_EmployeeFinalSettlementDetails.SettlementDoneOn,PRoll_EmployeeFinalSettlementDetails.ResginationSubmittedOn,
                        PRoll_EmployeeFinalSettlementDetails.DateOfLeaving,
                        PRoll_EmployeeFinalSettlementDetails.TotalNoticePeriodDays,
                        PRoll_EmployeeFinalSettlementDetails.NoticePeriodDaysServed,
                        PRoll_EmployeeFinalSettlementDetails.ShortFallNotice,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth1,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth1DaysWorked,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth2,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth2DaysWorked,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth3,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth3DaysWorked,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeId1,
                        PRoll_EmployeeFinalSettlementDetails.LeaveType1EncashLeaved,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeId2,
                        PRoll_EmployeeFinalSettlementDetails.LeaveType2EncashLeaved,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeId3,
                        PRoll_EmployeeFinalSettlementDetails.LeaveType3EncashLeaved,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeId4,
                        PRoll_EmployeeFinalSettlementDetails.LeaveType4EncashLeaved,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeId5,
                        PRoll_EmployeeFinalSettlementDetails.LeaveType5EncashLeaved,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeId6,
                        PRoll_EmployeeFinalSettlementDetails.LeaveType6EncashLeaved,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoan1Id,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoan1Amount,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoan2Id,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoan2Amount,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoan3Id,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoan3Amount,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvance1Id,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvance1Amount,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvance2Id,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvance2Amount,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvance3Id,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvance3Amount,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth1Amount,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth2Amount,
                        PRoll_EmployeeFinalSettlementDetails.PayrollMonth3Amount,
                        PRoll_EmployeeFinalSettlementDetails.NoOfYears,
                        PRoll_EmployeeFinalSettlementDetails.GratuityAmount,
                        PRoll_EmployeeFinalSettlementDetails.PaymentMode,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoanName1,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoanName2,
                        PRoll_EmployeeFinalSettlementDetails.PendingLoanName3,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvanceName1,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvanceName2,
                        PRoll_EmployeeFinalSettlementDetails.PendingAdvanceName3,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeName1,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeName2,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeName3,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeName4,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeName5,
                        PRoll_EmployeeFinalSettlementDetails.EncachLeaveTypeName6, PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction1Id, PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction1Name, 
                        PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction1Amount, PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction2Id,PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction2Name, PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction2Amount, 
                        PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction3Id, PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction3Name, 
                        PRoll_EmployeeFinalSettlementDetails.AdditionalDeduction3Amount,LeaveType1EncashLeaved as LeaveType1EncashLeavedAmount,LeaveType2EncashLeaved as LeaveType2EncashLeavedAmount,LeaveType3EncashLeaved as LeaveType3EncashLeavedAmount,CompanySName,DepartmentSName,
                        Employees.*, isnull(PRoll_FinancialInstitution.FinancialInstitutionName,'') as FinancialInstitutionName
FROM            PRoll_EmployeeFinalSettlementDetails INNER JOIN
                         Employees ON PRoll_EmployeeFinalSettlementDetails.EmployeeId = Employees.EmployeeId INNER JOIN
                         Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN
                         Departments ON Employees.DepartmentId = Departments.DepartmentId LEFT OUTER JOIN
                         PRoll_FinancialInstitution ON Employees.FinancialInstitutionId = PRoll_FinancialInstitution.FinancialInstitutionId 
where SettlementDoneOn between #" + FirstDay + @"#  and #" + LastDay + @"#  ";

                SmartOfficePayroll_FillDataset(SelectSql, "", dsRecord);

                // The first table of the filled DataSet is turned into the typed list; if the fill
                // throws, the exception leaves the method and the initial empty list is never
                // returned.
                ObjLst  = CommonFunction.ConvertDataTable<EmployeeFinalSettlementDetails>(dsRecord.Tables[0]);

            }
            finally
            {
                CloseConnection();
               
                // Disposed after the conversion has already run, and also on the failure path.
                dsRecord.Dispose();
            }
            return ObjLst;
        }

        /// <summary>
        /// Yearly ESI statement for employees flagged IsESINo: table 0 holds ESI gross and employee
        /// and employer ESI amounts per month, table 1 the companies list. The period is computed
        /// here from the year text rather than through CommonFunction.
        /// </summary>
        public DataSet ESIYearlyReport(string EmployeeIds, string FinancialYear, string SortBy = " order by stringCode,NumericCode")
        {
            try
            {
                OpenConnection();

                // FromDate is built from the string as typed, so FinancialYear must be a
                // four-digit year for the literal to be a valid date.
                string FromDate = FinancialYear + "-04-01";
                int FinancialYearFinancialYear = Convert.ToInt16(FinancialYear);
                // For a FinancialYear of Y the range runs from Y-04-01 to (Y+1)-03-30; the string
                // concatenation does not zero-pad, and the parsed year is used only to add one.
                string ToDate = (FinancialYearFinancialYear+1) + "-03-30";


                // IsESINo='true' limits rows to employees registered for ESI; the between bounds
                // are inclusive of both literal dates.
                string SelectPayHeadSql = @"SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.ESINo, Employees.FatherName, Employees.Grade, Employees.Team, Employees.Location, Employees.EmployementType, Employees.Designation, Departments.DepartmentSName, Categories.CategorySName, PRoll_ActualEmployeePF_ESI_PT_Deductions.ESIGrossAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeESIAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployerESIAmount,  PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM (((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId where Employees.EmployeeId in (" + EmployeeIds + ") and IsESINo='true' and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "# " + SortBy + "";

                var dataTable = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectPayHeadSql, "", dataTable);


                string SelectCompanyHeadSql = @" select * from companies";
                DataTable dataTableCompany = new DataTable();
                SmartOfficePayroll_FillDataTable(SelectCompanyHeadSql, "", dataTableCompany);

                DataSet set = new DataSet();
                set.Tables.Add(dataTable);
                set.Tables.Add(dataTableCompany);
                return set;
            }
            finally
            {
                CloseConnection();

            }
        }

        /// <summary>
        /// Monthly PF data for one salary month, returned as five tables in this order: master
        /// company details, per-employee deduction rows, the PF and ESIC charge rates in force,
        /// companies with their PF group number, and attendance days. Consumers address these by
        /// index, so inserting or reordering a table shifts every later index.
        /// </summary>
        public DataSet PFMonthlyReport(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dsRecord = new DataSet();
            try
            {
                OpenConnection();

                DataTable dtMasterCompany = new DataTable();
                DataTable dtMonthlyElectronicChallandetails = new DataTable();
                DataTable dtpfRates = new DataTable();
                DataTable dtCompany = new DataTable();
                DataTable dtpresentDays = new DataTable();


                // Reads all master company rows with the responsible person, address, codes and PF
                // number.
                string SelectSql = "select ResponsiblePerosnName,MasterCompanyAddress,MasterCompanyName,MasterCompanyCode,MasterCompanyGroupCode,MasterCompanyPFNo from PRoll_MasterCompany";
                SmartOfficePayroll_FillDataTable(SelectSql, "", dtMasterCompany);


                 // Attendance and deduction rows are joined on both EmployeeId and
                 // SalaryMonthYear, so each employee yields one row for the month with AbsentDays
                 // next to the full deduction record; only employees with IsPFNo=1 are kept.
                 SelectSql = "SELECT Employees.EmployeeId as EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.PFNo,Employees.UANNo, PRoll_ActualEmployeePF_ESI_PT_Deductions.*, Employees.CompanyId, Companies.CompanySName, PRoll_EmployeeActualPresentDays.AbsentDays FROM ((PRoll_EmployeeActualPresentDays INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON (PRoll_EmployeeActualPresentDays.SalaryMonthYear = PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear) AND (PRoll_EmployeeActualPresentDays.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId)) INNER JOIN Employees ON (PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) AND (PRoll_EmployeeActualPresentDays.EmployeeId = Employees.EmployeeId)) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId where PRoll_EmployeeActualPresentDays.EmployeeId in(" + EmployeeIds + ") and PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and IsPFNo=1 " + SortBy + "";

                SmartOfficePayroll_FillDataTable(SelectSql, "", dtMonthlyElectronicChallandetails);

                // Picks the latest rate row whose EffectiveFrom is on or before the salary month;
                // if every rate starts later, this table comes back empty.
                SelectSql = "select top 1   AccNo2MinCharges,AccNo21MinCharges,AccNo22MinCharges from  PRoll_PF_ESICRates where #" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#>=EffectiveFrom order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(SelectSql, "", dtpfRates);


                // LEFT JOIN keeps companies without a PF group, and isnull gives them an empty
                // PFNumber.
                SelectSql = "SELECT Companies.*, isnull(PRoll_PFGroup.PFNumber,'') as PFNumber  FROM Companies LEFT JOIN PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId";
                SmartOfficePayroll_FillDataTable(SelectSql, "", dtCompany);


                // Attendance for the same employees and month, without the PF membership filter,
                // so it can include employees missing from the deduction table.
                SelectSql = "select EmployeeId,SalaryMonthYear,SalaryPayDays,PresentDays,SalaryCalendarDays,AbsentDays  from PRoll_EmployeeActualPresentDays where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataTable(SelectSql, "", dtpresentDays);

                // Added in the fixed order the report expects: 0 master company, 1 deduction
                // detail, 2 rates, 3 companies, 4 attendance.
                dsRecord.Tables.Add(dtMasterCompany);
                dsRecord.Tables.Add(dtMonthlyElectronicChallandetails);
                dsRecord.Tables.Add(dtpfRates);
                dsRecord.Tables.Add(dtCompany);
                dsRecord.Tables.Add(dtpresentDays);
            }
            finally
            {
                CloseConnection();

            }

            return dsRecord;
        }

        /// <summary>
        /// Loan summary for the given employees: table 0 lists loans whose RecoverFrom date lies
        /// between FromDate and ToDate with amount, rate, instalments and loan name, and table 1
        /// lists recorded repayments.
        /// </summary>
        public DataSet LoanSummaryReport(string EmployeeIds, String FromDate, String ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet dsRecord = new DataSet();
            try
            {
                OpenConnection();

                DataTable dtDemoAccountAssigned = new DataTable();
                DataTable dtLoan = new DataTable();

                // Every join is INNER, so a loan is omitted when the employee lacks a category,
                // company or department row or when its LoanId has no PRoll_Loan entry.
                string selectSql = @"SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.Grade, Employees.Team, Employees.Location, Employees.EmployementType, Employees.Designation, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, PRoll_Loan.LoanId, PRoll_Loan.LoanName, PRoll_EmployeeLoan.LoanAccountNo, PRoll_EmployeeLoan.LoanIssueDate, PRoll_EmployeeLoan.LoanAmount, PRoll_EmployeeLoan.InterestRate, PRoll_EmployeeLoan.RecoverFrom, PRoll_EmployeeLoan.IsRecoverable, PRoll_EmployeeLoan.LumpSumAmount, PRoll_EmployeeLoan.NoOfInstallement, PRoll_EmployeeLoan.Remarks  FROM ((((Employees INNER JOIN PRoll_EmployeeLoan ON Employees.EmployeeId = PRoll_EmployeeLoan.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_Loan ON PRoll_EmployeeLoan.LoanId = PRoll_Loan.LoanId where Employees.EmployeeId in(" + EmployeeIds + ") and RecoverFrom between #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# " + SortBy + "";


                SmartOfficePayroll_FillDataTable(selectSql, "", dtDemoAccountAssigned);

                // Repayments are not limited by the date range or by the loans found above; the
                // table holds every recorded payment for these employees, and rows are matched to
                // loans by EmployeeId and LoanId.
                selectSql = "SELECT EmployeeId, LoanId,RecoverMontYear,AmountRecovered FROM  PRoll_ActualEmployeeLoanPaymentDetails where EmployeeId in (" + EmployeeIds + ")";

                SmartOfficePayroll_FillDataTable(selectSql, "", dtLoan);

                // Loans at index 0 and repayments at index 1.
                dsRecord.Tables.Add(dtDemoAccountAssigned);
                dsRecord.Tables.Add(dtLoan);
            }
            finally
            {
                CloseConnection();

            }

            return dsRecord;
        }

    }
}
