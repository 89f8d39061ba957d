/*
 * Maintains an employee's monthly rate rows for salary heads and, for heads flagged as FBP, the
 * month-wise FBP amounts and the monthly or yearly entitlement totals for the financial year. The
 * public pair works on one head at a time: the update replaces the rate from an effective month
 * onward and writes an audit entry, and the read returns the latest rate on or before a month. The
 * private routine takes a comma-separated list of head ids with positionally matching amounts for
 * one salary month. It checks that the month exists, prunes rows for heads not in the list, and
 * handles leavers by clearing that month. For each head it then refreshes the FBP tables and
 * rewrites the month's rate row according to the head's CalcType in the employee's salary
 * structure. All SQL goes through the SmartOfficePayroll_* helpers as text, with dates formatted
 * yyyy-MM-dd and wrapped in # delimiters.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Data.OleDb;
using System.Data.Common;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using ClosedXML.Excel;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Sets a new rate for one head from EffectiveFrom onward: every row for that employee and
        /// head dated on or after the effective month is removed, then a single row for the
        /// effective month is inserted. The month must already exist; otherwise an exception is
        /// thrown before anything is written.
        /// </summary>
        public void UpdateEmployeeTheoriticalManualIncrement(string EmployeeId, string EffectiveFrom, string SalaryHeadId, string SalaryHeadAmount)
        {
            // The month check runs before any parsing or SQL, so an unknown month leaves the table
            // unchanged.
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            bool MonthExistsResult = objPRoll_MonthManagement.IsMonthExists(EffectiveFrom, "");
            if (MonthExistsResult == false)
            {
                throw new Exception(EffectiveFrom + " Month is not created. Invalid Month");
            }

            // Parsing into int and DateTime before the SQL is built means a non-numeric id or an
            // unparseable date throws here, before the delete runs.
            int EmployeeIdValue = Convert.ToInt32(EmployeeId);
            int SalaryHeadIdValue = Convert.ToInt32(SalaryHeadId);
            string EffectiveFromValue = Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd");

            // Removing later months as well as the effective month is what makes the new amount
            // carry forward. For example, with an effective month of 2024-06-01, any June to
            // September rows are dropped and only the June row is written.
            // GetEmployeeTheoriticalManual for August then falls back to that June row.
            string ssql = "Delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails"
                + " where EmployeeId=" + EmployeeIdValue + ""
                + " and SalaryHeadId=" + SalaryHeadIdValue + ""
                + " and SalaryMonthYear>=#" + EffectiveFromValue + "#";
            SmartOfficePayroll_ExecuteNonQuery(ssql, "");

            ssql = "Insert into PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails"
                + "(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount)"
                + " values('" + EmployeeIdValue + "','" + EffectiveFromValue + "','" + SalaryHeadIdValue + "'" + ","
                + Convert.ToDecimal(SalaryHeadAmount).ToString() + ")";
            // The delete and the insert are separate calls with no surrounding transaction in this
            // method. If the insert fails, the later months stay deleted.
            SmartOfficePayroll_ExecuteNonQuery(ssql, "");
            // The head's display name is looked up only to make the audit text readable. The log
            // records the raw strings passed in, not the parsed values.
            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            string SalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(SalaryHeadId), "");
            string log = "SalaryHeadAmount - " + SalaryHeadAmount + " and SalaryMonthYear " + EffectiveFrom + " and SalaryHeadName " +
                SalaryHeadName +
                    " from UpdateEmployeeTheoriticalManualIncrement Screen";
            objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, log, "");
        }

        /// <summary>
        /// Returns the rate in effect for a month: the most recent row for this employee and head
        /// whose SalaryMonthYear is on or before EffectiveFrom. This matches how the update above
        /// stores a single row at the start of each change.
        /// </summary>
        public decimal GetEmployeeTheoriticalManual(string EmployeeId, string EffectiveFrom, string SalaryHeadId)
        {
            int EmployeeIdValue = Convert.ToInt32(EmployeeId);
            int SalaryHeadIdValue = Convert.ToInt32(SalaryHeadId);
            string EffectiveFromValue = Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd");
            string ssql = "Select top 1 SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails"
                + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue + " and SalaryMonthYear<=#" +
                    EffectiveFromValue + "# order by SalaryMonthYear desc";
            return SmartOfficePayroll_ExecuteScalarDecimal(ssql, "");
        }

        /// <summary>
        /// Applies one salary month's head assignments for one employee. MainSalaryHeadIds and
        /// MainSalaryHeadAmounts are comma-separated lists matched by position. TakePreValue
        /// controls whether manual carry-forward heads keep last month's amount. FunctionCalledFrom
        /// changes the pruning step and is recorded in the manual-head audit text. AccountName is
        /// passed through to every helper call.
        /// </summary>
        private void
            PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsAssignSalaryHeadsInsert(
                string EmployeeId, string SalarymonthYear, string MainSalaryHeadIds, string MainSalaryHeadAmounts,
                bool TakePreValue, string FunctionCalledFrom, string AccountName = "")
        {
            // The connection opened next is closed in the finally block on every exit, including
            // the early return for leavers and any exception thrown inside the loop.
            try
            {
                string ssql = "";
                OpenConnection();
                PRoll_MonthManagement objPRoll_MonthManagement =
                    new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                bool MonthExistsResult = objPRoll_MonthManagement.IsMonthExists(SalarymonthYear, AccountName);
                if (MonthExistsResult == false)
                {
                    throw new Exception(SalarymonthYear + " Month is not created. Invalid Month");
                }

                int EmployeeIdValue = Convert.ToInt32(EmployeeId);
                DateTime dtSalarymonthYear = Convert.ToDateTime(SalarymonthYear);
                string SalaryMonthYearValue = dtSalarymonthYear.ToString("yyyy-MM-dd");

                // Only one trailing comma is trimmed, so "5,7," becomes "5,7". A null
                // MainSalaryHeadIds throws at this point.
                if (MainSalaryHeadIds.EndsWith(","))
                    MainSalaryHeadIds = MainSalaryHeadIds.Remove(MainSalaryHeadIds.LastIndexOf(","));

                // Deletes this month's rows for heads that are no longer in the list. The caller
                // named in the condition skips this step, so its other heads' rows survive. The id
                // list is rebuilt from parsed ints with blank entries dropped, so "5,,7" becomes
                // "5,7". A list that is empty after trimming skips the delete entirely.
                if (!string.IsNullOrWhiteSpace(MainSalaryHeadIds) && FunctionCalledFrom != "AllotAmountToSalaryHeadsByEmployeeIdForManualEarning")
                {
                    string SalaryHeadIdList = string.Join(",", MainSalaryHeadIds.Split(',')
                        .Where(s => !string.IsNullOrWhiteSpace(s))
                        .Select(s => Convert.ToInt32(s).ToString()));
                    ssql = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                    +" where EmployeeId=" + EmployeeIdValue + "" + " and  "
                        +" SalaryMonthYear=#" + SalaryMonthYearValue + "#" + " and SalaryHeadId not in (" + SalaryHeadIdList + ")";
                    SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                }
                // Any category whose rounding flag is still null is set to 1 on every call. The
                // boolean read below therefore treats an unset flag as rounding switched on.
                ssql = "Update categories set IsRoundFigureSalaryHeadAmount=1"
                       + " where IsRoundFigureSalaryHeadAmount is null";
                SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);

                // Rounding is decided per category. The employee's CategoryId selects the flag
                // that governs every insert into the rate table later in this call.
                ssql = "Select CategoryId from Employees where EmployeeId=" + EmployeeIdValue;
                int CategoryId = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                ssql = "Select IsRoundFigureSalaryHeadAmount from categories where CategoryId=" +
                       CategoryId.ToString();
                bool IsRoundFigureSalaryHeadAmount = SmartOfficePayroll_ExecuteScalarBool(ssql, AccountName);

                // Works out the financial year that contains the salary month. For January to
                // March, the begin and end dates come from the previous calendar year. For
                // example, 2024-02-01 gives TempFinancialYear 2023, while 2024-07-01 gives 2024.
                // TempFinancialYear is the key for the FBP monthly and yearly tables.
                int TempFinancialYear = 0;
                string TempBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(dtSalarymonthYear.Year);
                string TempEndDate = CommonFunction.GetFinancialYearEndYearDateByYear(dtSalarymonthYear.Year);
                int MonthsCount = 0;
                TempFinancialYear = dtSalarymonthYear.Year;
                // MonthsCount is taken before the January to March adjustment below. It therefore
                // measures to the end date obtained from the salary month's own calendar year.
                MonthsCount = CommonFunction.DateDiff_int(DateInterval.Month, SalarymonthYear, TempEndDate);
                if (dtSalarymonthYear.Month <= 3)
                {
                    TempFinancialYear = dtSalarymonthYear.Year - 1;
                    TempBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(TempFinancialYear);
                    TempEndDate = CommonFunction.GetFinancialYearEndDateByYear(TempFinancialYear);
                }
                DateTime FinancialYearStart = Convert.ToDateTime(TempBeginDate).Date;
                DateTime FinancialYearEnd = Convert.ToDateTime(TempEndDate).Date;
                // A separate EmployeeManagement instance loads the employee record. Its
                // SalaryStructureId, DOR, TentativeLeavingDate, SalaryCalculateFrom and
                // Designation drive the decisions below.
                EmployeeManagement objEmployeeManagement =
                    new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Employee objEmployee =
                    objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), AccountName);
                ssql = "";
                // SalaryHeadsTable and SalaryHeadsDataTable are filled by the same call with the
                // same arguments. The first supplies the FBP limits and the Manual check in the
                // FBP branch. The second supplies the CalcType choice for the rate row.
                DataTable SalaryHeadsTable =
                    GetSalaryStructureHeadsDataTable(objEmployee.SalaryStructureId, SalarymonthYear, true, AccountName);
                // If either the leaving date or the tentative leaving date falls before the salary
                // month, the employee has no pay for that month. Both the rate rows and the FBP
                // month rows for the month are cleared, and the method returns before touching any
                // head.
                if (objEmployee.DOR < Convert.ToDateTime(SalarymonthYear)
                    || objEmployee.TentativeLeavingDate < Convert.ToDateTime(SalarymonthYear))
                {
                    ssql =
                        "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                        + " where EmployeeId=" + EmployeeIdValue + ""
                        + " and   SalaryMonthYear=#" + SalaryMonthYearValue + "#";
                    SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);

                    ssql = "delete from PRoll_EmployeeFBPMonthWise "
                           + " where EmployeeId=" + EmployeeIdValue + ""
                           + " and   SalaryMonthYear=#" + SalaryMonthYearValue + "#";
                    SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                    return;
                }

                var SalaryHeadsDataTable = new DataTable();
                SalaryHeadsDataTable = GetSalaryStructureHeadsDataTable(objEmployee.SalaryStructureId,
                    SalarymonthYear, true, AccountName);

                int SalaryHeadIndex = 0;
                // SalaryHeadIndex advances for every split position, blank ones included, so
                // amounts must sit at the same positions as their ids. For example, ids "5,7" with
                // amounts "1000,250" give head 5 the value 1000 and head 7 the value 250. An
                // amounts list shorter than the ids list throws when it is indexed.
                foreach (string stHeadId in MainSalaryHeadIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(stHeadId))
                    {
                        int SalaryHeadIdValue = Convert.ToInt32(stHeadId);
                        decimal TheoriticalAmount = Convert.ToDecimal(MainSalaryHeadAmounts.Split(',')[SalaryHeadIndex]);
                        // When salary calculation starts after this month, the head's existing row
                        // for the month is removed first. The CalcType branch below may then write
                        // a fresh one.
                        if (objEmployee.SalaryCalculateFrom > Convert.ToDateTime(SalarymonthYear))
                        {
                            ssql = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                   + " where EmployeeId=" + EmployeeIdValue + ""
                                   + " and   SalaryMonthYear=#" + SalaryMonthYearValue + "# and SalaryHeadId=" + SalaryHeadIdValue;
                            SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                        }
                        decimal FBPEntitlementAmount = MonthsCount * TheoriticalAmount;
                        decimal FBPAmountEarned = 0;
                        ssql = "select SUM(FBPAmount) from PRoll_EmployeeFBPMonthWise "
                               + " where SalaryMonthYear  between   #" + TempBeginDate + "#"
                               + " and  #" + dtSalarymonthYear.AddMonths(-1).ToString("yyyy-MM-dd") + "#"
                               + " and EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue;
                        FBPAmountEarned = SmartOfficePayroll_ExecuteScalarDecimal(ssql, AccountName);
                        FBPEntitlementAmount = FBPEntitlementAmount + FBPAmountEarned;
                        // The head counts as FBP only when it is flagged IsFBP and either
                        // ApplicableDesignation is '0' or it contains the employee's designation.
                        // Single quotes in the designation are doubled so they can sit inside the
                        // LIKE pattern.
                        ssql = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadIdValue + " and IsFBP='true' "
                               + " and (ApplicableDesignation='0' or ApplicableDesignation like '%" + (objEmployee.Designation ?? "").Replace("'", "''") + "%')";
                        int IsFbp = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                        if (IsFbp == 1)
                        {
                            // NonTaxableUpperLimit and TDSExemptionReferenceId come from this
                            // head's row in the structure. If the head is missing from the
                            // structure, both stay 0, and FBPAmount stays the theoretical amount
                            // unless the Manual rule below applies.
                            DataRow SalaryHeadsDataRow =
                                SalaryHeadsTable.Select("SalaryHeadId=" + SalaryHeadIdValue).FirstOrDefault();
                            decimal NonTaxableUpperLimit = 0;
                            int TDSExemptionReferenceId = 0;
                            if (SalaryHeadsDataRow != null)
                            {
                                NonTaxableUpperLimit = Convert.ToDecimal(SalaryHeadsDataRow["NonTaxableUpperLimit"]);
                                TDSExemptionReferenceId = Convert.ToInt16(SalaryHeadsDataRow["TDSExemptionReferenceId"]);
                            }

                            decimal FBPAmount = TheoriticalAmount;
                            int LTABlockId = 0;
                            // Only reference id 15 looks up a block. It takes the LTABlockId whose
                            // BlockFromYear to BlockToYear range covers the salary month's
                            // calendar year. Every other head stores LTABlockId 0.
                            if (TDSExemptionReferenceId == 15)
                            {
                                int LTABlockYear = dtSalarymonthYear.Year;
                                ssql = " select LTABlockId from PRoll_LTABlockYears where " + LTABlockYear + " between BlockFromYear and  BlockToYear";
                                LTABlockId = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                            }

                            // FBPAmount is chosen as follows. A positive limit replaces the
                            // theoretical amount. Manual heads instead take the theoretical amount
                            // capped at the limit. For example, with a limit of 1250, a
                            // theoretical 800 gives 1250 for a formula head and 800 for a manual
                            // head. A theoretical 1500 gives 1250 either way. With a limit of 0,
                            // both get the theoretical amount.
                            if (NonTaxableUpperLimit > 0)
                                FBPAmount = NonTaxableUpperLimit;
                            var FBPAmountSalaryHeadsDataRow =
                                SalaryHeadsTable.Select("SalaryHeadId=" + SalaryHeadIdValue).FirstOrDefault();
                            if (FBPAmountSalaryHeadsDataRow != null &&
                                FBPAmountSalaryHeadsDataRow["CalcType"].ToString() == "Manual")
                            {
                                FBPAmount = TheoriticalAmount;
                                if (FBPAmount > NonTaxableUpperLimit && NonTaxableUpperLimit > 0)
                                    FBPAmount = NonTaxableUpperLimit;
                            }
                            //Delete Here
                            ssql = " delete from PRoll_EmployeeFBPMonthWise where EmployeeId=" + EmployeeIdValue
                                   + " and SalaryHeadId=" + SalaryHeadIdValue + " and SalaryMonthYear=#" + SalaryMonthYearValue + "#";
                            SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                            ssql = "insert into PRoll_EmployeeFBPMonthWise(EmployeeId,LTABlockId,SalaryHeadId"
                                   + ",SalaryMonthYear,FBPAmount) values( "
                                   + EmployeeIdValue + "," + LTABlockId.ToString() + "," + SalaryHeadIdValue + ",'" +
                                   SalaryMonthYearValue
                                   + "'," + FBPAmount.ToString() + ")";
                            SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);

                            //Monthly FBP Allows

                            ssql = " select 1 from  proll_SalaryHeads"
                                   + " where SalaryHeadId=" + SalaryHeadIdValue + ""
                                   + " and IsFBP=1 and FBPType='Monthly'";
                            int IsMonthlyFBP = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                            if (IsMonthlyFBP == 1)
                            {
                                // The monthly entitlement starts from the rate rows stored for
                                // this head across the financial year, plus arrears earned in the
                                // same range. This runs before this head's rate row for the
                                // current month is rewritten further down. The sum therefore sees
                                // the table as it was before this call's insert for the head.
                                decimal SalHeadAmtTot = 0;
                                ssql = " select sum(SalaryHeadAmount)  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails"
                                       + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue
                                       + " and SalaryMonthYear between #" + TempBeginDate + "# and #" + TempEndDate +
                                       "# ";
                                SalHeadAmtTot = SmartOfficePayroll_ExecuteScalarDecimal(ssql, AccountName);
                                ssql = " select sum(ArrearAmount)  from PRoll_EmployeeArrearAmount"
                                       + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue
                                       + " and ArrearEarnedMonth between #" + TempBeginDate + "# and #" + TempEndDate +
                                       "# ";
                                SalHeadAmtTot += SmartOfficePayroll_ExecuteScalarDecimal(ssql, AccountName);

                                // Projects the remaining year from the latest stored rate. The
                                // last day of that rate's month is measured to the financial-year
                                // end, and the gap is filled at that rate. For example, a latest
                                // rate of 2000 and a month difference of 6 add 6 × 2000 = 12000 to
                                // the total.
                                ssql = " select top 1 "
                                       + " SalaryMonthYear,SalaryHeadAmount  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails"
                                       + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue + ""
                                       + " and SalaryMonthYear between #" + TempBeginDate
                                       + "# and #" + TempEndDate + "#  "
                                       + "  order by SalaryMonthYear desc";
                                var MonthYearSalaryHeadAmountDataTable = new DataTable();

                                SmartOfficePayroll_FillDataTable(ssql, "", MonthYearSalaryHeadAmountDataTable,
                                    AccountName);
                                // With no row in range, the far-future default makes the month
                                // difference negative, and the clamp below turns it into 0.
                                // Differences above 12 are also zeroed, so the projection never
                                // exceeds one year.
                                DateTime MaxSalaryMonthYear = Convert.ToDateTime("3000-01-01");
                                decimal SalaryHeadAmount = 0;
                                if (MonthYearSalaryHeadAmountDataTable.Rows.Count > 0)
                                {
                                    MaxSalaryMonthYear =
                                        Convert.ToDateTime(MonthYearSalaryHeadAmountDataTable.Rows[0]["SalaryMonthYear"]);
                                    SalaryHeadAmount =
                                        Convert.ToDecimal(MonthYearSalaryHeadAmountDataTable.Rows[0][
                                            "SalaryHeadAmount"]);
                                }
                                int MonthCount = 0;
                                // Rebuilding the date from year, month and DaysInMonth moves it to
                                // the last day of its month, for example 2024-09-01 to 2024-09-30,
                                // before the difference is taken.
                                MaxSalaryMonthYear = Convert.ToDateTime(MaxSalaryMonthYear.ToString("yyyy-MM") + "-" +
                                    DateTime.DaysInMonth(MaxSalaryMonthYear.Year, MaxSalaryMonthYear.Month).ToString());
                                MonthCount = CommonFunction.DateDiff_int(DateInterval.Month,
                                    MaxSalaryMonthYear.ToString("yyyy-MM-dd"), TempEndDate);
                                if (MonthCount < 0 || MonthCount > 12)
                                    MonthCount = 0;
                                decimal TotalSalThEntitlement = 0;
                                TotalSalThEntitlement = (SalaryHeadAmount * MonthCount);
                                SalHeadAmtTot = SalHeadAmtTot + TotalSalThEntitlement;
                                // Upsert keyed on employee, head and financial year. A new row
                                // starts with YearlyTotalAmount 0 and empty remarks. An existing
                                // row has only YearlyTotalEntitlement overwritten, so any
                                // YearlyTotalAmount already recorded is kept.
                                ssql = " select 1  from PRoll_EmployeeFBPMonthly"
                                       + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue +
                                       " and FinancialYear=" + TempFinancialYear.ToString();
                                int FBPEmpMonth = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                                if (FBPEmpMonth != 1)
                                    ssql = " insert into PRoll_EmployeeFBPMonthly(EmployeeId"
                                           + ", SalaryHeadId, YearlyTotalEntitlement"
                                           + ", YearlyTotalAmount, FinancialYear, Remarks) values(" + EmployeeIdValue +
                                           "," + SalaryHeadIdValue + "," + SalHeadAmtTot.ToString()
                                           + "," + 0.ToString()
                                           + "," + TempFinancialYear.ToString() + ",'')";
                                else
                                    ssql = " update PRoll_EmployeeFBPMonthly set YearlyTotalEntitlement="+ SalHeadAmtTot.ToString()+""
                                           + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue +
                                           " and FinancialYear=" + TempFinancialYear.ToString();

                                SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                            }
                            ssql = " select 1 from  proll_SalaryHeads"
                                   + " where SalaryHeadId=" + SalaryHeadIdValue + ""
                                   + " and IsFBP=1 and FBPType='Yearly'";
                            int IsYearlyFBP = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                            if (IsYearlyFBP == 1)
                            {
                                // The yearly entitlement counts months from the later of the
                                // financial-year start and SalaryCalculateFrom up to the day after
                                // the year end, multiplied by this month's FBPAmount. For example,
                                // a difference of 12 with an FBPAmount of 1250 gives 15000, while
                                // a later SalaryCalculateFrom shortens the count.
                                decimal SalHeadAmtTot = 0;
                                int months = 0;
                                DateTime YearlyFromDate = FinancialYearStart;
                                if (objEmployee.SalaryCalculateFrom > FinancialYearStart)
                                    YearlyFromDate = objEmployee.SalaryCalculateFrom;
                                months =
                                    CommonFunction.DateDiff_int(DateInterval.Month,
                                        YearlyFromDate.ToString("yyyy-MM-dd"),
                                        FinancialYearEnd.AddDays(1).ToString("yyyy-MM-dd"));
                                SalHeadAmtTot = months * FBPAmount;
                                ssql = " select 1  from PRoll_EmployeeFBPYearly"
                                       + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue +
                                       " and FinancialYear=" +
                                       TempFinancialYear.ToString();
                                // Same upsert pattern as the monthly table. An update touches only
                                // YearlyTotalEntitlement, and an insert starts YearlyTotalAmount
                                // at 0.
                                int FBPEmpYearly = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                                if (FBPEmpYearly == 1)
                                    ssql = "update PRoll_EmployeeFBPYearly set YearlyTotalEntitlement=" +
                                           SalHeadAmtTot.ToString() + "   where SalaryHeadId="
                                           + SalaryHeadIdValue + " and EmployeeId=" + EmployeeIdValue + " and FinancialYear=" +
                                           TempFinancialYear.ToString();
                                else
                                    ssql =
                                        " insert into PRoll_EmployeeFBPYearly(EmployeeId,SalaryHeadId,YearlyTotalEntitlement,YearlyTotalAmount,FinancialYear)"
                                        + "   values(" + EmployeeIdValue + "," + SalaryHeadIdValue + "," + SalHeadAmtTot.ToString() + "," +
                                        0.ToString() + "," + TempFinancialYear.ToString() + ")";
                                SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                            }

                        }

                        // Heads whose CalcType is anything other than Manual take the amount
                        // passed in for this month. The row is deleted and reinserted so that
                        // exactly one row exists for the month.
                        var CalcTypeDataRow =
                            SalaryHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadIdValue + " and CalcType<>'Manual'")
                                .FirstOrDefault();
                        if (CalcTypeDataRow != null)
                        {
                            ssql =
                                "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                + " where EmployeeId=" + EmployeeIdValue + ""
                                + " and SalaryHeadId=" + SalaryHeadIdValue + ""
                                + " and SalaryMonthYear=#" + SalaryMonthYearValue + "#";
                            SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                            // Convert.ToInt32 on a decimal rounds to the nearest integer, with
                            // halves going to the even neighbour. For example, 1234.5 is stored as
                            // 1234, 1235.5 as 1236, and 1234.4 as 1234.
                            if (IsRoundFigureSalaryHeadAmount)
                                ssql =
                                    "INSERT INTO PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                    +
                                    "(EmployeeId, SalaryMonthYear, SalaryHeadId, SalaryHeadAmount) SELECT " +
                                    EmployeeIdValue + ", '"
                                    +
                                    SalaryMonthYearValue + "', " +
                                    SalaryHeadIdValue + "," + Convert.ToInt32(TheoriticalAmount).ToString();
                            else
                                ssql =
                                    "INSERT INTO PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                    +
                                    "(EmployeeId, SalaryMonthYear, SalaryHeadId, SalaryHeadAmount) SELECT " +
                                    EmployeeIdValue + ", '"
                                    +
                                    SalaryMonthYearValue + "', " +
                                    SalaryHeadIdValue + "," + TheoriticalAmount.ToString();

                            // The audit entry is written before the insert at the end of this
                            // block executes. If the insert throws, the log already records the
                            // amount.
                            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                            string SalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(stHeadId), AccountName);
                            string log = $"SalaryHeadAmount - {TheoriticalAmount} and SalaryMonthYear {SalarymonthYear} and SalaryHeadName {SalaryHeadName} from AssignSalaryHead Screen CalcType Formula";
                            objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, log, AccountName);
                            SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                        }
                        else //Manual
                        {
                            // Manual heads are rewritten only when flagged
                            // IsCarryForwardValueNextMonth=1. Other manual heads, and heads absent
                            // from the structure, get no rate row written by this loop, although
                            // the pruning and FBP steps above still apply to them.
                            var ManualCalTypeDataRow = SalaryHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadIdValue + " and CalcType='Manual' and IsCarryForwardValueNextMonth=1").FirstOrDefault();
                            if (ManualCalTypeDataRow != null)
                            {
                                
                                ssql = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                       + " where EmployeeId=" + EmployeeIdValue + ""
                                       + " and SalaryHeadId=" + SalaryHeadIdValue + ""
                                       + " and SalaryMonthYear=#" + SalaryMonthYearValue + "#";
                                SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                                decimal PrevMonthTheoriticalAmount = 0;
                                decimal PreviousMonthExactSalaryHeadAmount = 0;
                                // Reads the exact previous month's stored amount. The chained
                                // assignment keeps the raw value in
                                // PreviousMonthExactSalaryHeadAmount for the audit text, while
                                // PrevMonthTheoriticalAmount is clamped to 0 if negative.
                                ssql = "select top 1 isnull(SalaryHeadAmount,0) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                                + " where EmployeeId=" + EmployeeIdValue + " and SalaryHeadId=" + SalaryHeadIdValue + ""
                                                + " and SalaryMonthYear=#" + dtSalarymonthYear.AddMonths(-1).ToString("yyyy-MM-dd") + "#";
                                PrevMonthTheoriticalAmount= PreviousMonthExactSalaryHeadAmount= SmartOfficePayroll_ExecuteScalarDecimal(ssql, AccountName);
                                if (PrevMonthTheoriticalAmount < 0)
                                    PrevMonthTheoriticalAmount = 0;
                                // IsFbp is reused here as an existence flag for last month's row.
                                // When that row is absent, the new amount is used instead of the
                                // previous one.
                                ssql = "select 1 from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails"
                                                  + " where EmployeeId=" + EmployeeIdValue + ""
                                                  + "  and SalaryHeadId=" + SalaryHeadIdValue + ""
                                                  + " and SalaryMonthYear=#" + dtSalarymonthYear.AddMonths(-1).ToString("yyyy-MM-dd") + "#";
                                IsFbp = SmartOfficePayroll_ExecuteScalarInt(ssql, AccountName);
                                if (IsFbp == 0)
                                    PrevMonthTheoriticalAmount = TheoriticalAmount;


                                // The previous value is carried over only when TakePreValue is
                                // true and last month's row exists. For example, with last month
                                // at 3000 and a new amount of 3500, the row gets 3000 when
                                // TakePreValue is true and 3500 when it is false.
                                if (TakePreValue == false)
                                    PrevMonthTheoriticalAmount = TheoriticalAmount;
                                if (IsRoundFigureSalaryHeadAmount)
                                    ssql =
                                    "INSERT INTO PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                    +
                                    "(EmployeeId, SalaryMonthYear,SalaryHeadId, SalaryHeadAmount)  SELECT " +
                                    EmployeeIdValue + ",'"
                                    + SalaryMonthYearValue + "'," +
                                    SalaryHeadIdValue + "," + Convert.ToInt32(PrevMonthTheoriticalAmount).ToString();
                                else
                                    ssql =
                                    "INSERT INTO PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails "
                                    +
                                    "(EmployeeId, SalaryMonthYear,SalaryHeadId, SalaryHeadAmount)  SELECT " +
                                    EmployeeIdValue + ",'"
                                    + SalaryMonthYearValue + "'," +
                                    SalaryHeadIdValue + "," + PrevMonthTheoriticalAmount.ToString();

                                // As in the formula branch, the log is written before the insert.
                                // It includes the incoming lists, TakePreValue and the caller
                                // name, so a carried-over value can be traced to its source.
                                SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                                string SalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(stHeadId), AccountName);
                                string log = $"SalaryHeadAmount - {TheoriticalAmount} and "
                                             + "SalaryMonthYear - " + SalarymonthYear + " and SalaryHeadName - " + SalaryHeadName + " "
                                             + $"and PreviousMonthExactSalaryHeadAmount - {PreviousMonthExactSalaryHeadAmount} "
                                             + "and FunctionCalledFrom - " + FunctionCalledFrom + " and MainSalaryHeadIds - " +
                                             MainSalaryHeadIds + " and MainSalaryHeadAmounts - " + MainSalaryHeadAmounts + " "
                                             + $"and TakePreValue - {TakePreValue} "
                                             + "from AssignSalaryHead Screen CalcType Manual";
                                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, log, AccountName);
                                SmartOfficePayroll_ExecuteNonQuery(ssql, AccountName);
                            }
                        }
                    }

                    // Incremented outside the blank check so the next amount index stays aligned
                    // with the next id position.
                    SalaryHeadIndex++;
                }
            }
            finally
            {
                // Paired with OpenConnection at the start of the try block. Every exit path passes
                // through here.
                CloseConnection();
            }
        }

    }
}
