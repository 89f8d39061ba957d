/*
 * Records an employee's fixed salary-head rates for one month and reads the salary-structure heads
 * in force for a month or a financial-year window. The earning and deduction writers take
 * comma-separated head ids and amounts that are paired by position. For each head they delete the
 * month's existing row and insert the new amount. For flexible-benefit (FBP) heads, the earning
 * writer also maintains month-wise FBP rows and yearly entitlement totals. The structure readers
 * share one query shape, keep only rows valid on the given date or dates, and reduce the result to
 * one row per head, taking the newest ValidFrom. The writers open the connection first and close
 * it in a finally block, so every query between runs on that open connection.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class EmployeeManagement : DatabaseGlobal
    {
        #region Private Methods
        /// <summary>
        /// Writes earning rates and the FBP bookkeeping that goes with them. Ids and amounts are
        /// matched by position through Cnt. For example, ids "5,,7" with amounts "100,0,200" give
        /// head 5 the amount 100 and head 7 the amount 200, because Cnt also advances past the
        /// blank id. Every statement is built by concatenating strings, so the id and date must
        /// first be normalised by the Format helpers.
        /// </summary>
        private void PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsAssignSalaryHeadsCurrentMonthInsert(string EmployeeId, string SalarymonthYear, string MainSalaryHeadIds, string MainSalaryHeadAmounts)
        {
            try
            {
                // The connection opened here is shared by every scalar, fill and non-query call
                // below, and the finally block closes it.
                OpenConnection();
                // A non-integer id throws FormatException here, before any data is changed; a null
                // id becomes "0".
                EmployeeId = FormatSqlIntValue(EmployeeId);
                // The date is normalised to yyyy-MM-dd, so later string concatenation and
                // Convert.ToDateTime calls all see the same text, whatever format the caller used.
                SalarymonthYear = FormatSqlDateValue(SalarymonthYear);
                string SpName = "";
                // Any category whose rounding flag is null is set to 1 first, so the flag read two
                // steps later is true for categories that were never configured. This update runs
                // on every call and covers all categories, not just the employee's one.
                SpName = "Update categories set IsRoundFigureSalaryHeadAmount=1 where IsRoundFigureSalaryHeadAmount is null";
                SmartOfficePayroll_ExecuteNonQuery(SpName, "");
                SpName = "Select CategoryId from Employees where EmployeeId=" + EmployeeId;
                int CategoryId = SmartOfficePayroll_ExecuteScalarInt(SpName, "");
                SpName = "Select IsRoundFigureSalaryHeadAmount from categories where CategoryId=" + CategoryId.ToString();
                // When this flag is true, the rate inserted at the end of the loop is stored as a
                // whole number.
                bool IsRoundFigureSalaryHeadAmount = SmartOfficePayroll_ExecuteScalarBool(SpName, "");

                DateTime SalMonth;
                SalMonth = Convert.ToDateTime(SalarymonthYear);

                int FinancialYearId = 0;
                // These dates are worked out from the calendar year of the salary month and are
                // kept as they are for April to December.
                string FinancialYear_SalarymonthYear = CommonFunction.GetFinancialYearBeginDateByYear(SalMonth.Year);
                string EndMonthYear = CommonFunction.GetFinancialYearEndYearDateByYear(SalMonth.Year);

                int RemainingMonths = 0;
                // The financial year id starts as the calendar year and is reduced by one only in
                // the January–March branch below.
                FinancialYearId = SalMonth.Year;
                // Despite its name, this holds the last day of the salary month. For example,
                // 2024-02-10 gives "2024-02-29". The delete statements use it as the upper bound,
                // so everything from the given date to month end is cleared.
                string PayrollMonthStartDate = SalMonth.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalMonth.Year, SalMonth.Month);
                // RemainingMonths is computed before the January–March adjustment, so it measures
                // up to the EndMonthYear taken from the calendar year.
                RemainingMonths = CommonFunction.DateDiff_int(DateInterval.Month, SalarymonthYear, EndMonthYear);
                // January to March belong to the financial year that began the year before. For
                // example, 2024-02-01 gives FinancialYearId 2023, and the begin and end dates are
                // recomputed for 2023 with GetFinancialYearEndDateByYear.
                if (SalMonth.Month <= 3)
                {
                    FinancialYearId = SalMonth.Year - 1;
                    FinancialYear_SalarymonthYear = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYearId);
                    EndMonthYear = CommonFunction.GetFinancialYearEndDateByYear(FinancialYearId);
                }


                // FYBDate and FYEDate are only used to prorate yearly FBP entitlement further
                // down.
                DateTime FYBDate = Convert.ToDateTime(FinancialYear_SalarymonthYear).Date;
                DateTime FYEDate = Convert.ToDateTime(EndMonthYear).Date; ;

                // A second instance is built on the same tenant context and session user, only to
                // load the employee record.
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                string SQLScript = "";
                // These structure heads, valid on the salary month, supply the non-taxable limit,
                // the TDS exemption reference and the CalcType for each head inside the loop.
                DataTable structuredt = GetSalaryStructureHeadsDataTable(objEmployee.SalaryStructureId, SalarymonthYear, true, "");
                // If DOR or TentativeLeavingDate is before the salary month, all of the employee's
                // rate and month-wise FBP rows for the month are removed before the new ones are
                // written.
                if ((objEmployee.DOR < Convert.ToDateTime(SalarymonthYear)) || (objEmployee.TentativeLeavingDate < Convert.ToDateTime(SalarymonthYear)))
                {
                    //  delete data if exist
                    SQLScript = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails  where EmployeeId=" + EmployeeId + " and   SalaryMonthYear between #" + SalarymonthYear + "# and #" + PayrollMonthStartDate + "#";
                    SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");

                    SQLScript = "delete from PRoll_EmployeeFBPMonthWise  where EmployeeId=" + EmployeeId + " and   SalaryMonthYear between #" + SalarymonthYear + "# and #" + PayrollMonthStartDate + "#";
                    SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");
                }
                DataTable structuredtCurrent = new DataTable();
                structuredtCurrent = GetSalaryStructureHeadsDataTable(objEmployee.SalaryStructureId, SalarymonthYear, true, "");
                int Cnt = 0;
                foreach (string SalaryHeadIdValue in MainSalaryHeadIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(SalaryHeadIdValue))
                    {
                        string SalaryHeadId = FormatSqlIntValue(SalaryHeadIdValue);
                        // The amount is taken at the same index as the id. If there are fewer
                        // amounts than ids, IndexOutOfRangeException is thrown; if an amount is
                        // not numeric, FormatException is thrown. Rows already written for earlier
                        // heads stay in place.
                        decimal SalaryHeadAmt = Convert.ToDecimal(MainSalaryHeadAmounts.Split(',')[Cnt]);
                        // When salary calculation started before this month, the head's rows for
                        // the month are cleared here. The unconditional delete just before the
                        // insert clears them again in every case.
                        if (objEmployee.SalaryCalculateFrom < Convert.ToDateTime(SalarymonthYear))
                        {
                            SQLScript = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails  where EmployeeId=" + EmployeeId + " and   SalaryMonthYear between #" + SalarymonthYear + "# and #" + PayrollMonthStartDate + "# and SalaryHeadId=" + SalaryHeadId;
                            SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");
                        }
                        // Future FBP spend is the remaining months times this month's amount, plus
                        // the FBP already recorded. For example, 6 months × 1000 plus 2500 earlier
                        // gives 8500.
                        decimal FBPExpenditure = RemainingMonths * SalaryHeadAmt;
                        decimal ArrearFBPAmt = 0;
                        // The earlier FBP total runs from the financial-year start to the same day
                        // one month before the salary month.
                        SQLScript = "select SUM(FBPAmount) from PRoll_EmployeeFBPMonthWise " +
                            " where SalaryMonthYear  between   #" + FinancialYear_SalarymonthYear + "# and  #" + SalMonth.AddMonths(-1).ToString("yyyy-MM-dd") +
                         "# and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId;
                        ArrearFBPAmt = SmartOfficePayroll_ExecuteScalarDecimal(SQLScript, "");
                        FBPExpenditure = FBPExpenditure + ArrearFBPAmt;
                        // This returns 1 only for a head flagged IsFBP whose ApplicableDesignation
                        // is '0' or contains the employee's designation. Apostrophes are doubled
                        // so the designation fits inside the LIKE literal.
                        SQLScript = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId + " and IsFBP='true'  and (ApplicableDesignation='0' or ApplicableDesignation like '%" + (objEmployee.Designation ?? "").Replace("'", "''") + "%')";
                        int IsFBP = SmartOfficePayroll_ExecuteScalarInt(SQLScript, "");
                        if (IsFBP == 1)
                        {
                            // If the head is not in the structure for this month, the limit and
                            // the reference id stay 0. The entitlement is then uncapped and no LTA
                            // block is looked up.
                            DataRow drFirst = structuredt.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                            decimal NonTaxableUpperLimit = 0;
                            int TDSExemptionReferenceId = 0;
                            if (drFirst != null)
                            {
                                NonTaxableUpperLimit = Convert.ToDecimal(drFirst["NonTaxableUpperLimit"]);
                                TDSExemptionReferenceId = Convert.ToInt16(drFirst["TDSExemptionReferenceId"]);
                            }

                            decimal SalaryHeadEntitlementPerMonth = SalaryHeadAmt;
                            int LTABlockId = 0;
                            // LTA only entitle if tds is exempted
                            if (TDSExemptionReferenceId == 15)
                            {
                                // The LTA block is the one whose year range contains the calendar
                                // year of the salary month. If the head is not of this type,
                                // LTABlockId stays 0 and is stored as 0.
                                int CurrentYear = SalMonth.Year;
                                SQLScript = " select LTABlockId from PRoll_LTABlockYears where " + CurrentYear.ToString() + " between BlockFromYear and  BlockToYear";
                                LTABlockId = SmartOfficePayroll_ExecuteScalarInt(SQLScript, "");
                            }

                            // A positive non-taxable limit replaces the amount outright, while a
                            // Manual head keeps its own amount but is capped at the limit.
                            // Examples: amount 3000 with limit 2500 gives 2500 either way; amount
                            // 2000 with limit 2500 gives 2500 normally but 2000 for Manual.
                            if (NonTaxableUpperLimit > 0)
                                SalaryHeadEntitlementPerMonth = NonTaxableUpperLimit;

                            DataRow dr = structuredt.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                            if (dr != null)
                            {
                                if (dr["CalcType"].ToString() == "Manual")
                                {
                                    SalaryHeadEntitlementPerMonth = SalaryHeadAmt;
                                    if (NonTaxableUpperLimit > 0 && SalaryHeadEntitlementPerMonth > NonTaxableUpperLimit)
                                        SalaryHeadEntitlementPerMonth = NonTaxableUpperLimit;
                                }
                            }

                            // Deleting before inserting leaves exactly one month-wise FBP row per
                            // head for the month. The entitlement is stored, not the raw amount.
                            SQLScript = " delete from PRoll_EmployeeFBPMonthWise where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear between #" + SalarymonthYear + "# and #" + PayrollMonthStartDate + "#";
                            SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");

                            SQLScript = "insert into PRoll_EmployeeFBPMonthWise(EmployeeId,LTABlockId,SalaryHeadId,SalaryMonthYear,FBPAmount) values( "
                                  + EmployeeId + " ," + LTABlockId.ToString() + "," + SalaryHeadId + ",'" + SalarymonthYear + "'," + SalaryHeadEntitlementPerMonth.ToString() + ")";
                            SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");

                            SQLScript = " select 1 from  proll_SalaryHeads where SalaryHeadId=" + SalaryHeadId + " and IsFBP=1 and FBPType='Monthly'";
                            int FBPMonthlyCheck = SmartOfficePayroll_ExecuteScalarInt(SQLScript, "");
                            if (FBPMonthlyCheck == 1)
                            {
                                decimal NonTaxEntitlement = 0;
                                NonTaxEntitlement = 0;
                                decimal TaxAbleEntitlement = 0;
                                // This sum reads the rate rows as they stand now, before the
                                // current month's rate is rewritten at the end of the loop.
                                SQLScript = " select sum(SalaryHeadAmount)  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear between #" + FinancialYear_SalarymonthYear + "# and #" + EndMonthYear + "#  ";
                                NonTaxEntitlement = SmartOfficePayroll_ExecuteScalarDecimal(SQLScript, "");

                                SQLScript = " select sum(ArrearAmount)  from PRoll_EmployeeArrearAmount where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and ArrearEarnedMonth between #" + FinancialYear_SalarymonthYear + "# and #" + EndMonthYear + "# ";
                                // Arrears earned within the same financial year are added to the
                                // stored rates.
                                NonTaxEntitlement = NonTaxEntitlement + SmartOfficePayroll_ExecuteScalarDecimal(SQLScript, "");

                                /// last month non tax amount is taken  
                                SQLScript = " select top 1  SalaryMonthYear,SalaryHeadAmount  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear between #" + FinancialYear_SalarymonthYear + "# and #" + EndMonthYear + "#    order by SalaryMonthYear desc";
                                // The latest stored month in the financial year and its amount are
                                // used to project the remaining months. The month is moved to its
                                // last day before the difference is taken.
                                DataTable dtCurrentMonth = new DataTable();
                                SmartOfficePayroll_FillDataTable(SQLScript, "", dtCurrentMonth, "");
                                // If no rate row exists, this far-future date makes the month
                                // difference negative. The range check then sets it to 0, so
                                // nothing is projected.
                                DateTime UpToMonthYear = Convert.ToDateTime("3000-01-01");
                                decimal UpToMonthAmount = 0;
                                if (dtCurrentMonth.Rows.Count > 0)
                                {
                                    UpToMonthYear = Convert.ToDateTime(dtCurrentMonth.Rows[0]["SalaryMonthYear"]);
                                    UpToMonthAmount = Convert.ToDecimal(dtCurrentMonth.Rows[0]["SalaryHeadAmount"]);
                                    UpToMonthYear = Convert.ToDateTime(UpToMonthYear.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(UpToMonthYear.Year, UpToMonthYear.Month));
                                }

                                int RemainingMonth = 0;
                                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, UpToMonthYear.ToString("yyyy-MM-dd"), EndMonthYear);
                                // Any difference outside 0 to 12 is treated as 0. For example, 9
                                // remaining months at an amount of 1000 adds 9000, and a
                                // difference of 15 adds nothing.
                                if (RemainingMonth < 0 || RemainingMonth > 12)
                                    RemainingMonth = 0;
                                decimal AmtRemainingMonths = 0;
                                AmtRemainingMonths = UpToMonthAmount * RemainingMonth;

                                // The yearly entitlement is the stored rates plus arrears plus the
                                // projection for the months left.
                                TaxAbleEntitlement = NonTaxEntitlement + AmtRemainingMonths;

                                SQLScript = " select 1  from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYearId.ToString();
                                int FBPMonthlyEmployeeCheck = SmartOfficePayroll_ExecuteScalarInt(SQLScript, "");
                                // The row is inserted or updated depending on whether one exists.
                                // A new row starts YearlyTotalAmount at 0 with empty Remarks; an
                                // update changes only YearlyTotalEntitlement, so the amount
                                // already recorded is kept.
                                if (FBPMonthlyEmployeeCheck != 1)
                                    SQLScript = " insert into PRoll_EmployeeFBPMonthly(EmployeeId, SalaryHeadId, YearlyTotalEntitlement, YearlyTotalAmount, FinancialYear, Remarks) values(" + EmployeeId + "," + SalaryHeadId + "," + TaxAbleEntitlement.ToString() + "," + 0.ToString() + "," + FinancialYearId.ToString() + ",'')";
                                else
                                    SQLScript = " update PRoll_EmployeeFBPMonthly set YearlyTotalEntitlement=" + TaxAbleEntitlement.ToString() + " where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYearId.ToString();
                                SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");
                            }

                            // The yearly check is separate from the monthly one, so a head
                            // matching both FBP types gets both totals written.
                            SQLScript = " select 1 from  proll_SalaryHeads where SalaryHeadId=" + SalaryHeadId + " and IsFBP=1 and FBPType='Yearly'";
                            int FBPYearlyCheck = SmartOfficePayroll_ExecuteScalarInt(SQLScript, "");
                            if (FBPYearlyCheck == 1)
                            {
                                decimal FBPYearly = 0;
                                //Calculated FBPYearly is based on joining date 
                                int ProrataMonths = CommonFunction.DateDiff_int(DateInterval.Month, FYBDate.ToString("yyyy-MM-dd"), FYEDate.ToString("yyyy-MM-dd")) + 1;
                                if (objEmployee.SalaryCalculateFrom > FYBDate)
                                    ProrataMonths = CommonFunction.DateDiff_int(DateInterval.Month, objEmployee.SalaryCalculateFrom.ToString("yyyy-MM-dd"), FYEDate.ToString("yyyy-MM-dd")) + 1; // if joining date is in middle of yarly fbp calculation then prorata is added
                                FBPYearly = ProrataMonths * SalaryHeadEntitlementPerMonth;

                                SQLScript = " select 1  from PRoll_EmployeeFBPYearly where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYearId.ToString();
                                int FBPYearlyEmployeeCheck = SmartOfficePayroll_ExecuteScalarInt(SQLScript, "");
                                // As with the monthly total, an update keeps the existing
                                // YearlyTotalAmount, and a new row starts it at 0.
                                if (FBPYearlyEmployeeCheck == 1)
                                    SQLScript = "update PRoll_EmployeeFBPYearly set YearlyTotalEntitlement=" + FBPYearly.ToString() + "   where SalaryHeadId=" + SalaryHeadId + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYearId.ToString();
                                else
                                    SQLScript = " insert into PRoll_EmployeeFBPYearly(EmployeeId,SalaryHeadId,YearlyTotalEntitlement,YearlyTotalAmount,FinancialYear)   values(" + EmployeeId + " ," + SalaryHeadId + "," + FBPYearly.ToString() + "," + 0.ToString() + "," + FinancialYearId.ToString() + ")";
                                SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");
                            }
                        }

                        // This unconditional delete makes sure the insert below leaves one rate
                        // row per head for the month, whatever the earlier branches did.
                        SmartOfficePayroll_ExecuteNonQuery("delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails  where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear between #" + SalarymonthYear + "# and #" + PayrollMonthStartDate + "#", "");

                        // Convert.ToInt32 on a decimal rounds to the nearest whole number, and
                        // halves go to the even neighbour: 1234.5 becomes 1234 and 1235.5 becomes
                        // 1236.
                        if (IsRoundFigureSalaryHeadAmount)
                            SQLScript = "INSERT INTO PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails (EmployeeId, SalaryMonthYear,SalaryHeadId, SalaryHeadAmount)  SELECT " + EmployeeId + ",'" + SalarymonthYear + "'," + SalaryHeadId + "," + Convert.ToInt32(SalaryHeadAmt).ToString();
                        else
                            SQLScript = "INSERT INTO PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails (EmployeeId, SalaryMonthYear,SalaryHeadId, SalaryHeadAmount)  SELECT " + EmployeeId + ",'" + SalarymonthYear + "'," + SalaryHeadId + "," + SalaryHeadAmt.ToString();

                        // The audit entry records the unrounded amount and is written before the
                        // insert runs, so it stays in place if the insert fails.
                        SalaryHeadManagement _objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                        string SalaryHeadName = _objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(SalaryHeadId), "");
                        string UserLogDescription = string.Format("SalaryHeadAmount - {0} and SalaryMonthYear {1} and SalaryHeadName {2} from AssignSalaryHead SalaryStructure Screen", SalaryHeadAmt, SalarymonthYear, SalaryHeadName);
                        objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, UserLogDescription, "");
                        SmartOfficePayroll_ExecuteNonQuery(SQLScript, "");
                    }
                    // Cnt advances for every split element, blank ones included, which keeps the
                    // amounts aligned with their ids.
                    Cnt = Cnt + 1;
                }
            }
            finally
            {
                // The connection is closed even when a parse or a query throws partway through the
                // loop.
                CloseConnection();
            }

        }
        /// <summary>
        /// The value is parsed to Int32 and written back with invariant formatting. " 42 " becomes
        /// "42", null becomes "0", non-numeric text throws FormatException and values beyond Int32
        /// throw OverflowException.
        /// </summary>
        private static string FormatSqlIntValue(string value)
        {
            return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value is parsed with the current culture and written as invariant yyyy-MM-dd, so any
        /// time part is dropped. A null value becomes "0001-01-01".
        /// </summary>
        private static string FormatSqlDateValue(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Writes deduction rates using the same positional pairing of ids and amounts. It matches
        /// the month by exact date rather than by a range, and it does no rounding, no FBP handling
        /// and no audit logging.
        /// </summary>
        public void AllotEmployeeTheoriticalFixedDeductionSalaryRateDetailsAssignSalaryHeadsCurrentMonthInsert(string EmployeeId, string SalarymonthYear, string MainSalaryHeadIds, string MainSalaryHeadAmounts)
        {
            try
            {
                OpenConnection();
                EmployeeId = FormatSqlIntValue(EmployeeId);
                SalarymonthYear = FormatSqlDateValue(SalarymonthYear);
                int Cnt = 0;
                foreach (string SalaryHeadIdValue in MainSalaryHeadIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(SalaryHeadIdValue))
                    {
                        string SalaryHeadId = FormatSqlIntValue(SalaryHeadIdValue);
                        decimal SalaryHeadAmt = Convert.ToDecimal(MainSalaryHeadAmounts.Split(',')[Cnt]);

                        // Only rows whose SalaryMonthYear equals the normalised date are removed,
                        // so rows on other days of the same month stay.
                        SmartOfficePayroll_ExecuteNonQuery("delete from PRoll_EmployeeTheoriticalFixedDeductionRates  where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear=#" + SalarymonthYear + "#", "");
                        string SpName = "INSERT INTO PRoll_EmployeeTheoriticalFixedDeductionRates (EmployeeId, SalaryMonthYear,SalaryHeadId, SalaryHeadAmount)  SELECT " + EmployeeId + ",'" + SalarymonthYear + "'," + SalaryHeadId + "," + SalaryHeadAmt.ToString();
                        SmartOfficePayroll_ExecuteNonQuery(SpName, "");
                    }
                    Cnt = Cnt + 1;
                }
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Returns the structure id recorded in the employee's net earnings for exactly this
        /// payroll month date.
        /// </summary>
        public int GetSalaryStructureIdByPayrollProcessMonth(int EmployeeId, string SalarymonthYear)
        {
            string SpName = "select SalaryStructureId from PRoll_EmployeeNetEarnings where   EmployeeId=" + EmployeeId.ToString() + " and  PayrollMonth=#" + FormatSqlDateValue(SalarymonthYear) + "#";
            return SmartOfficePayroll_ExecuteScalarInt(SpName, "");
        }


        /// <summary>
        /// Returns the structure heads valid on one date, with one row per head taken from the
        /// newest ValidFrom. When IsShowCalOnPayrollProcess is false, heads marked as calculated
        /// during payroll processing are left out.
        /// </summary>
        public DataTable GetSalaryStructureHeadsDataTable(int SalaryStructureId, string SalarymonthYear, bool IsShowCalOnPayrollProcess = true, string AccountName = "")
        {
            DataTable structuredt = new DataTable();
            SalarymonthYear = FormatSqlDateValue(SalarymonthYear);

            // SalaryHeadAmount is selected as an empty placeholder column so callers can fill
            // amounts into the same table.
            string SQLScript = "SELECT     SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId,NonTaxableUpperLimit,IsPayRemainingAmountTaxableAtEnd,IsCarryForwardValueNextMonth,IsIncludeInCTCOnly,IsOnetimeTax,IsVolPFDependOn,NonTaxableUpperLimitYearly,IsFullyExempted,IsPayInSalaryPayslip,IsShowInNetEarningOnly,IsShowInTotalDeduction, PRoll_SalaryStructureHeads.SalaryStructureId,IsOpenComponent, ValidFrom, ValidTo, CalcBasis, CalcType,IsConsiderFutureTaxProjection,  PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId,IsPFDependOn,PFPercentage,IsESICDependOn,ESICPercentage,IsPTDependOn,IsGratuityDependOn,GratuityPercentage, FormulaName,Component,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,SubCategory,DisplayOrderId,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,CalcType,'' as SalaryHeadAmount ,IsCalOnPayrollProcess,CalcWhilePayrollProcessOrder,IsCalculateBasicDaily,IsCalculateDAOnSlab,IsCalculateShiftAllowance,IsCalculateOTCalculation FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " and #" + SalarymonthYear + "# between ValidFrom and ValidTo order by ValidFrom desc";
            // The extra filter is spliced in by replacing the text of the ORDER BY clause, so it
            // only takes effect while the query ends with exactly " order by ValidFrom desc".
            if(IsShowCalOnPayrollProcess == false)
                SQLScript = SQLScript.Replace(" order by ValidFrom desc", " and (IsCalOnPayrollProcess=0 or IsCalOnPayrollProcess is null) order by ValidFrom desc");  
            SmartOfficePayroll_FillDataTable(SQLScript, "", structuredt, AccountName);
            DataView dataView = new DataView(structuredt);

            // The distinct head ids drive the rebuild. Select takes the first match in loaded
            // order, which follows the descending ValidFrom, so the newest version wins. For
            // example, rows valid from 2023-04-01 and 2024-04-01 keep the 2024 row.
            DataTable distinctIDs = dataView.ToTable(true, "SalaryHeadId");
            DataTable RestructDt = new DataTable();

            RestructDt = structuredt.Clone();


            // rebuild structure and take heads from latest valid from 
            foreach (DataRow drHeads in distinctIDs.Rows)
            {
                // Convert.ToInt16 throws OverflowException for a head id above 32767.
                int SalaryHeadId = Convert.ToInt16(drHeads["SalaryHeadId"]);
                DataRow dr = structuredt.Select("SalaryHeadId=" + SalaryHeadId.ToString()).FirstOrDefault();
                // Cloning gives RestructDt the same columns, so ItemArray copies each chosen row
                // into it value for value.
                RestructDt.Rows.Add(dr.ItemArray);
            }

            return RestructDt;

        }
        /// <summary>
        /// Like the single-date reader, but a head is kept if it is valid at the financial-year
        /// start, at the year end or in the payroll month. It also returns the CTC-B, LWF and
        /// theoretical-validation flags.
        /// </summary>
        public DataTable GetSalaryStructureHeadsBetweenMonthDataTable(int SalaryStructureId, string PayrollMonth, string FinancialYear_SalarymonthYear, string EndMonthYear, bool IsShowCalOnPayrollProcess = true)
        {
            DataTable structuredt = new DataTable();
            PayrollMonth = FormatSqlDateValue(PayrollMonth);
            FinancialYear_SalarymonthYear = FormatSqlDateValue(FinancialYear_SalarymonthYear);
            EndMonthYear = FormatSqlDateValue(EndMonthYear);

            // Only those three dates are tested, so a version valid solely between them, for
            // example only in mid-year months other than the payroll month, is not returned.
            string SQLScript = "SELECT     SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId,NonTaxableUpperLimit,IsPayRemainingAmountTaxableAtEnd,IsCarryForwardValueNextMonth,IsIncludeInCTCOnly,IsIncludeInCTCEarningB,IsOnetimeTax,IsVolPFDependOn,NonTaxableUpperLimitYearly,IsFullyExempted,IsLWFDependOn,IsPayInSalaryPayslip,IsShowInNetEarningOnly,IsShowInTotalDeduction, PRoll_SalaryStructureHeads.SalaryStructureId,IsOpenComponent, ValidFrom, ValidTo, CalcBasis, CalcType,IsConsiderFutureTaxProjection,  PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId,IsPFDependOn,PFPercentage,IsESICDependOn,ESICPercentage,IsPTDependOn,IsGratuityDependOn,GratuityPercentage, FormulaName,Component,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,SubCategory,DisplayOrderId,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,CalcType,'' as SalaryHeadAmount ,IsCalOnPayrollProcess,CalcWhilePayrollProcessOrder,IsCalculateBasicDaily,IsValidateTheoriticalPayrollProcess,IsCalculateDAOnSlab,IsCalculateShiftAllowance,IsCalculateOTCalculation FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " and (#" + FinancialYear_SalarymonthYear + "# between ValidFrom and ValidTo or #" + EndMonthYear + "# between ValidFrom and ValidTo or #" + PayrollMonth + "# between ValidFrom and ValidTo) order by ValidFrom desc";
            if (IsShowCalOnPayrollProcess == false)
                SQLScript = SQLScript.Replace(" order by ValidFrom desc", " and (IsCalOnPayrollProcess=0 or IsCalOnPayrollProcess is null) order by ValidFrom desc");
            SmartOfficePayroll_FillDataTable(SQLScript, "", structuredt, "");
            DataView dataView = new DataView(structuredt);

            // The reduction to one row per head works the same way as in the single-date reader,
            // with the newest ValidFrom kept.
            DataTable distinctIDs = dataView.ToTable(true, "SalaryHeadId");
            DataTable RestructDt = new DataTable();

            RestructDt = structuredt.Clone();


            // rebuild structure and take heads from latest valid from 
            foreach (DataRow drHeads in distinctIDs.Rows)
            {
                int SalaryHeadId = Convert.ToInt16(drHeads["SalaryHeadId"]);
                DataRow dr = structuredt.Select("SalaryHeadId=" + SalaryHeadId.ToString()).FirstOrDefault();
                RestructDt.Rows.Add(dr.ItemArray);
            }

            return RestructDt;

        }
        /// <summary>
        /// The same as the between-month reader, but restricted to rows with IsOpenComponent = 0.
        /// Rows where that flag is null fail the comparison and are excluded too.
        /// </summary>
        public DataTable GetNonOpenSalaryStructureHeadsBetweenMonthDataTable(int SalaryStructureId, string PayrollMonth, string FinancialYear_SalarymonthYear, string EndMonthYear, bool IsShowCalOnPayrollProcess = true)
        {
            DataTable structuredt = new DataTable();
            PayrollMonth = FormatSqlDateValue(PayrollMonth);
            FinancialYear_SalarymonthYear = FormatSqlDateValue(FinancialYear_SalarymonthYear);
            EndMonthYear = FormatSqlDateValue(EndMonthYear);

            string SQLScript = "SELECT     SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId,NonTaxableUpperLimit,IsPayRemainingAmountTaxableAtEnd,IsCarryForwardValueNextMonth,IsIncludeInCTCOnly,IsOnetimeTax,IsVolPFDependOn,NonTaxableUpperLimitYearly,IsFullyExempted,IsLWFDependOn,IsPayInSalaryPayslip,IsShowInNetEarningOnly,IsShowInTotalDeduction, PRoll_SalaryStructureHeads.SalaryStructureId,IsOpenComponent, ValidFrom, ValidTo, CalcBasis, CalcType,IsConsiderFutureTaxProjection,  PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId,IsPFDependOn,PFPercentage,IsESICDependOn,ESICPercentage,IsPTDependOn,IsGratuityDependOn,GratuityPercentage, FormulaName,Component,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,SubCategory,DisplayOrderId,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,CalcType,'' as SalaryHeadAmount ,IsCalOnPayrollProcess,CalcWhilePayrollProcessOrder,IsCalculateBasicDaily,IsValidateTheoriticalPayrollProcess,IsCalculateDAOnSlab,IsCalculateShiftAllowance,IsCalculateOTCalculation FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId WHERE IsOpenComponent=0 and PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " and (#" + FinancialYear_SalarymonthYear + "# between ValidFrom and ValidTo or #" + EndMonthYear + "# between ValidFrom and ValidTo or #" + PayrollMonth + "# between ValidFrom and ValidTo) order by ValidFrom desc";
            if (IsShowCalOnPayrollProcess == false)
                SQLScript = SQLScript.Replace(" order by ValidFrom desc", " and (IsCalOnPayrollProcess=0 or IsCalOnPayrollProcess is null) order by ValidFrom desc");
            SmartOfficePayroll_FillDataTable(SQLScript, "", structuredt, "");
            DataView dataView = new DataView(structuredt);

            DataTable distinctIDs = dataView.ToTable(true, "SalaryHeadId");
            DataTable RestructDt = new DataTable();

            RestructDt = structuredt.Clone();


            // rebuild structure and take heads from latest valid from 
            foreach (DataRow drHeads in distinctIDs.Rows)
            {
                int SalaryHeadId = Convert.ToInt16(drHeads["SalaryHeadId"]);
                DataRow dr = structuredt.Select("SalaryHeadId=" + SalaryHeadId.ToString()).FirstOrDefault();
                RestructDt.Rows.Add(dr.ItemArray);
            }

            return RestructDt;

        }
        /// <summary>
        /// Returns every head version valid on the date as a DataSet, in descending ValidFrom
        /// order, without reducing to one row per head and with a smaller column set.
        /// IsShowCalOnPayrollProcess must be passed, as it has no default here.
        /// </summary>
        public DataSet GetSalaryStructureHeadsDataSet(int SalaryStructureId, string SalarymonthYear, bool IsShowCalOnPayrollProcess, string AccountName = "")
        {
            DataSet structuredt = new DataSet();
            SalarymonthYear = FormatSqlDateValue(SalarymonthYear);

            string SQLScript = "SELECT     SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId,IsCarryForwardValueNextMonth, PRoll_SalaryStructureHeads.SalaryStructureId, ValidFrom, ValidTo, CalcBasis, CalcType,  PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId, FormulaName,Component,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,SubCategory,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,CalcType,-1.01 as SalaryHeadAmount FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " and #" + SalarymonthYear + "# between ValidFrom and ValidTo  order by ValidFrom desc";


            if (IsShowCalOnPayrollProcess == false)
                SQLScript = SQLScript.Replace(" order by ValidFrom desc", " and (IsCalOnPayrollProcess=0 or IsCalOnPayrollProcess is null) order by ValidFrom desc");
            SmartOfficePayroll_FillDataset(SQLScript, "", structuredt, AccountName);
            return structuredt;
        }
        #endregion
    }
}
