/*
 * Computes one employee's additional earnings for one salary month and stores each result in
 * PRoll_ActualEmployeeAdditionalEarning. Each preloaded earning row for the employee is either a
 * fixed amount or a formula. A formula's placeholders are filled from attendance totals over the
 * row's month range, class fields, salary-head amounts and service length, and the result is
 * evaluated with NCalc. A stored row is updated only when its amount differs from the preloaded
 * actual amount, or inserted when no actual amount exists, and each computed amount is added to
 * CutrentMonthAdditionalEarning. The method relies on class state set before it runs: DOJ,
 * IsSalaryOnStop, the lookup dictionaries, the salary-head tables and the attendance counters.
 */
#region using
using System;
using System.Data;
using System.Linq;
using System.Text;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library;
#endregion

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    /// <summary>
    /// Recalculates Payroll of given employee of given month.
    /// </summary>
    /// 
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// Adds to CutrentMonthAdditionalEarning without resetting it first, so the running total
        /// keeps whatever value it had on entry.
        /// </summary>
        private void CalculateAdditionalEarning(string SalaryMonth, int EmployeeId)
        {
            string Query = "";
            // Doubling single quotes lets the month sit inside the quoted SQL literals of the
            // update and insert statements. When a row has FromMonth but no ToMonth, this escaped
            // value also becomes the range end.
            SalaryMonth = SalaryMonth?.Replace("'", "''");

            // Service length runs from DOJ to today's date, not to SalaryMonth, so recalculating a
            // past month still uses the current years and months of service.
            int NoOfYearsToDate = CommonFunction.DateDiff_int(DateInterval.Year, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
            int NoOfMonthsToDate = CommonFunction.DateDiff_int(DateInterval.Month, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));

            // An employee with no entry in the dictionary causes no database writes and leaves the
            // running total unchanged.
            if (Master_EmployeeAdditionalEarningsDictionary.TryGetValue(EmployeeId, out DataRow[] EmployeeAdditionalEarningsDataRow))
            {
                foreach (DataRow dr in EmployeeAdditionalEarningsDataRow)
                {
                    decimal Amount = dr["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount"]);
                    int tempFormulaId = dr["FormulaId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FormulaId"]);
                    int AdditionalEarningId = dr["AdditionalEarningId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["AdditionalEarningId"]);
                    // FormulaId 0 means the stored Amount is used as is. A negative FormulaId
                    // matches neither branch, so that row is ignored.
                    if (tempFormulaId == 0)
                    {
                        // Existing actual amounts are keyed by (EmployeeId, AdditionalEarningId).
                        // When the stored value already equals Amount, the update is skipped, but
                        // the amount is still added to the total.
                        if (Master_EmployeeActualAdditionalEarningsDictionary.TryGetValue((EmployeeId, AdditionalEarningId), out decimal ActualAmount))
                        {
                            if (Amount != ActualAmount)
                            {
                                // Writes FormulaId 0, as do every other update and insert in this
                                // method, including those for formula rows.
                                Query = $"update PRoll_ActualEmployeeAdditionalEarning set Amount={Amount},IsSalaryStop={IsSalaryOnStop},FormulaId=0 where EmployeeId={EmployeeId} and AdditionalEarningId={AdditionalEarningId} and SalaryMonthYear='{SalaryMonth}'";
                                SmartOfficePayroll_ExecuteNonQuery(Query);
                            }

                            CutrentMonthAdditionalEarning = CutrentMonthAdditionalEarning + Amount;
                        }
                        else
                        {
                            // When no actual row exists for this earning, a new one is created for
                            // SalaryMonth, carrying the employee's salary-stop flag.
                            Query = (new StringBuilder()).Append("insert into PRoll_ActualEmployeeAdditionalEarning")
                                   .Append("(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount,IsSalaryStop,FormulaId) values(")
                                   .Append(EmployeeId).Append(",")
                                   .Append(AdditionalEarningId)
                                   .Append(",'").Append(SalaryMonth).Append("',")
                                   .Append(Amount).Append(",")
                                   .Append(IsSalaryOnStop)
                                   .Append(",0)").ToString();

                            SmartOfficePayroll_ExecuteNonQuery(Query);
                            CutrentMonthAdditionalEarning = CutrentMonthAdditionalEarning + Amount;
                        }

                    }
                    else if (tempFormulaId > 0)
                    {
                        // A missing FromMonth becomes the first day of the year 3000. A missing
                        // ToMonth becomes SalaryMonth when FromMonth is set, otherwise 3000-01-01.
                        // With both missing, the range covers that single date, so the
                        // present-days query and the month loops work on that one month.
                        string AFromMonth = dr["FromMonth"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["FromMonth"]).ToString("yyyy-MM-dd");
                        // A row with FromMonth missing but ToMonth set gives a start of 3000-01-01
                        // after its end. Both month loops then run zero times, and the Earned
                        // branch total stays 0.
                        string ToMonth = dr["ToMonth"] == DBNull.Value ? (dr["FromMonth"] == DBNull.Value ? "3000-01-01" : SalaryMonth) : Convert.ToDateTime(dr["ToMonth"]).ToString("yyyy-MM-dd");
                        string Expression = dr["Expression"] == DBNull.Value ? "" : dr["Expression"].ToString();

                        decimal TotalPayDays;
                        decimal TotalPresentDays;
                        decimal TotalSalaryCalendarDays;
                        decimal TotalAbsentDays;
                        decimal TotalPaidLeaveTaken;
                        TotalPresentDays = 0;
                        TotalPayDays = 0;
                        TotalSalaryCalendarDays = 0;
                        TotalAbsentDays = 0;
                        TotalPaidLeaveTaken = 0;

                        decimal TotalPenaltyDays = 0;
                        int TotalLateByMins = 0;
                        int TotalEarlyByMins = 0;
                        // BETWEEN includes both ends, so with 2024-01-01 and 2024-03-01 the
                        // January, February and March rows are all summed. The #...# delimiters
                        // mark the values as date literals.
                        Query = (new StringBuilder()).Append("Select * from PRoll_EmployeeActualPresentDays")
                            .Append(" where EmployeeId=").Append(EmployeeId)
                            .Append(" and SalaryMonthYear between #").Append(AFromMonth).Append("# and #")
                            .Append(ToMonth).Append("#").ToString();

                        DataTable ADataTable = new DataTable();
                        SmartOfficePayroll_FillDataTable(Query, "", ADataTable);
                        foreach (DataRow item in ADataTable.Rows)
                        {
                            TotalPayDays = TotalPayDays + (item["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(item["SalaryPayDays"]));
                            TotalPresentDays = TotalPresentDays + (item["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(item["PresentDays"]));
                            TotalPaidLeaveTaken = TotalPaidLeaveTaken + (item["TotalPaidLeaveTaken"] == DBNull.Value ? 0 : Convert.ToDecimal(item["TotalPaidLeaveTaken"]));
                            TotalSalaryCalendarDays = TotalSalaryCalendarDays + (item["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(item["SalaryCalendarDays"]));
                            TotalAbsentDays = TotalAbsentDays + (item["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(item["AbsentDays"]));
                            TotalPenaltyDays = TotalPenaltyDays + (item["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(item["PenaltyDays"]));
                            // Each row's minute count must fit in a 16-bit integer, because
                            // Convert.ToInt16 throws above 32767; only the sums are held as int.
                            TotalLateByMins = TotalLateByMins + (item["TotalLateByMins"] != DBNull.Value ? Convert.ToInt16(item["TotalLateByMins"]) : 0);
                            TotalEarlyByMins = TotalEarlyByMins + (item["TotalEarlyByMins"] != DBNull.Value ? Convert.ToInt16(item["TotalEarlyByMins"]) : 0);
                        }


                        // Sums the salary calendar days of each month in the range, as reported by
                        // PRoll_MonthManagement, and fills {TotalActualSalaryCalendarDays}.
                        decimal TotalActualSalaryCalDays = 0;
                        DateTime FromMonth = Convert.ToDateTime(AFromMonth).Date;
                        DateTime ToMonthDate = Convert.ToDateTime(ToMonth).Date;
                        // Steps one month at a time from the range start: 2024-01-01 to 2024-03-01
                        // makes three calls. AddMonths clamps the day, so a start of 2024-01-31
                        // goes to 2024-02-29 and then to 2024-03-29.
                        for (; FromMonth <= ToMonthDate; FromMonth = FromMonth.AddMonths(1))
                        {
                            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                            // The "yyyy-MM-d" format drops the day's leading zero, so 2024-03-01
                            // is passed as "2024-03-1".
                            decimal tSalaryCalendayDays = objPRoll_MonthManagement.GetSalaryCalendayDaysByPayrollmonth(FromMonth.ToString("yyyy-MM-d"));
                            TotalActualSalaryCalDays = TotalActualSalaryCalDays + tSalaryCalendayDays;
                        }

                        // Placeholders are plain text replacements. The closing brace in each
                        // token stops {TotalHolidayGroupHolidayCount} from matching inside
                        // {TotalHolidayGroupHolidayCountSalaryCalendar}. The Total* range sums
                        // come from above, while the day, holiday, weekly-off, late and
                        // missed-punch counts are fields of the class.
                        Expression = Expression.Replace("{Days in Month}", DaysInMonth.ToString());
                        Expression = Expression.Replace("{TotalPayDays}", TotalPayDays.ToString());
                        Expression = Expression.Replace("{TotalPresentDays}", TotalPresentDays.ToString());
                        Expression = Expression.Replace("{TotalPaidLeaveTaken}", TotalPaidLeaveTaken.ToString());
                        Expression = Expression.Replace("{TotalPenaltyDays}", TotalPenaltyDays.ToString());
                        Expression = Expression.Replace("{TotalSalaryCalendarDays}", TotalSalaryCalendarDays.ToString());
                        Expression = Expression.Replace("{TotalActualSalaryCalendarDays}", TotalActualSalaryCalDays.ToString());
                        Expression = Expression.Replace("{TotalAbsentDays}", TotalAbsentDays.ToString());

                        Expression = Expression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                        
                        Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                        Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                        Expression = Expression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
                        Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                        Expression = Expression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                        Expression = Expression.Replace("{TotalLateByMins}", TotalLateByMins.ToString());
                        Expression = Expression.Replace("{TotalEarlyByMins}", TotalEarlyByMins.ToString());
                        // The arrear query runs only when the formula names TotalLOPArrearDays,
                        // which spares a database call for other formulas. It sums
                        // ArrearPartialDays over the same inclusive month range.
                        if (Expression.Contains("TotalLOPArrearDays"))
                        {
                            Query = (new StringBuilder())
                                .Append("select sum(ArrearPartialDays) from PRoll_EmployeeArrear where EmployeeId=").Append(EmployeeId)
                                .Append(" and PayrollMonth between #").Append(AFromMonth).Append("# and #")
                                .Append(ToMonth).Append("#").ToString();


                            decimal TotalLOPArrearDays = SmartOfficePayroll_ExecuteScalarDecimal(Query);
                            Expression = Expression.Replace("{TotalLOPArrearDays}", TotalLOPArrearDays.ToString());
                        }
                        // _Expression keeps the template after the range-level substitutions. The
                        // Earned branch restores Expression from it each month, so one month's
                        // values never carry into the next.
                        string _Expression = Expression;
                        // An empty formula skips only this row, so any later additional
                        // earning rows for this employee are still processed.
                        if (string.IsNullOrWhiteSpace(Expression))
                            continue;
                        // A formula with Component{...} tokens is evaluated once, using the
                        // employee's fixed rate heads. Any other formula is evaluated per month of
                        // the range, using Earned{...} amounts, and the results are summed.
                        if (_Expression.Contains("Component{"))
                        {
                            //'Additional Earning based on Salary Headss Earning
                            foreach (DataRow item in EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Rows)
                            {
                                // With Basic at 30000,
                                // "Component{Basic}*{TotalPayDays}/{TotalActualSalaryCalendarDays}"
                                // with 28 and 30 becomes "30000*28/30", which evaluates to 28000.
                                string StrVal = "Component{" + item["SalaryHeadName"].ToString() + "}";
                                // SalaryHeadAmount must not be DBNull here, since
                                // Convert.ToDecimal throws on DBNull.
                                decimal intVal = Convert.ToDecimal(item["SalaryHeadAmount"]);
                                Expression = Expression.Replace(StrVal, intVal.ToString());
                            }
                            Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
                            Expression = Expression.Replace("{CTC}", CTC.ToString());
                            Expression = Expression.Replace("{No Of Years Service Completed}", NoOfYearsToDate.ToString());
                            Expression = Expression.Replace("{No Of Months Service Completed}", NoOfMonthsToDate.ToString());
                            // This branch stores the evaluated value unrounded, unlike the Earned
                            // branch, which rounds its sum to a whole number.
                            NCalc.Expression expression = new NCalc.Expression(Expression);
                            var result = expression.Evaluate();
                            decimal Amount_ = Convert.ToDecimal(result);
                          
                            // Same upsert rule as for fixed amounts: update only on a changed
                            // value, otherwise insert, and add the value to the running total in
                            // both cases.
                            if (Master_EmployeeActualAdditionalEarningsDictionary.TryGetValue((EmployeeId, AdditionalEarningId), out decimal ActualAmount))
                            {
                                if (Amount_ != ActualAmount)
                                {
                                    Query = $"update PRoll_ActualEmployeeAdditionalEarning set Amount={Amount_},IsSalaryStop={IsSalaryOnStop},FormulaId=0 where EmployeeId={EmployeeId} and AdditionalEarningId={AdditionalEarningId} and SalaryMonthYear='{SalaryMonth}'";
                                    SmartOfficePayroll_ExecuteNonQuery(Query);
                                }

                                CutrentMonthAdditionalEarning = CutrentMonthAdditionalEarning + Amount_;
                            }
                            else
                            {
                                Query = (new StringBuilder()).Append("insert into PRoll_ActualEmployeeAdditionalEarning")
                                       .Append("(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount,IsSalaryStop,FormulaId) values(")
                                       .Append(EmployeeId).Append(",")
                                       .Append(AdditionalEarningId)
                                       .Append(",'").Append(SalaryMonth).Append("',")
                                       .Append(Amount_).Append(",")
                                       .Append(IsSalaryOnStop)
                                       .Append(",0)").ToString();

                                SmartOfficePayroll_ExecuteNonQuery(Query);
                                CutrentMonthAdditionalEarning = CutrentMonthAdditionalEarning + Amount_;
                            }
                        }
                        else
                        {

                            //'Additional Earning based on Semi Annual,Annual,Monthly Salary Headss Earning

                            decimal Amount_ = 0;

                            DateTime FromMonth1 = Convert.ToDateTime(AFromMonth).Date;
                            DateTime ToMonthDate1 = Convert.ToDateTime(ToMonth).Date;
                            for (; FromMonth1 <= ToMonthDate1; FromMonth1 = FromMonth1.AddMonths(1))
                            {
                                Expression = _Expression;
                                // Loads the heads actually earned in this exact month, keyed by
                                // the month's date, to replace Earned{head name} tokens.
                                Query = (new StringBuilder())
                                    .Append("select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeActualEarningSalaryHeads inner join proll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=proll_SalaryHeads.SalaryHeadId")
                                    .Append(" where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#")
                                    .Append(FromMonth1.ToString("yyyy-MM-dd")).Append("#").ToString();

                                DataTable dt = new DataTable();
                                SmartOfficePayroll_FillDataTable(Query, "", dt);

                                // When the month has no stored earned heads, the
                                // ActualEarningAmount values from
                                // EmployeeActualEarningSalaryHeadsWithAllComponentDataTable are
                                // used instead, so the same values serve every month that lacks
                                // its own rows.
                                if (dt.Rows.Count > 0)
                                {
                                    foreach (DataRow item in dt.Rows)
                                    {
                                        string strVal = "Earned{" + item["SalaryHeadName"].ToString() + "}";
                                        decimal intVal = Convert.ToDecimal(item["SalaryHeadAmount"]);
                                        Expression = Expression.Replace(strVal, intVal.ToString());
                                    }
                                }
                                else
                                {
                                    foreach (DataRow item in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
                                    {
                                        string StrSalaryHeadName = item["SalaryHeadName"].ToString();
                                        string strVal = "Earned{" + StrSalaryHeadName + "}";
                                        decimal intVal = Convert.ToDecimal(item["ActualEarningAmount"]);
                                        Expression = Expression.Replace(strVal, intVal.ToString());
                                    }
                                }
                                // Only the first present-days row for the month is read. Its
                                // tokens lack the Total prefix, so they stay distinct from the
                                // range sums replaced earlier.
                                Query = (new StringBuilder())
                                    .Append("Select * from PRoll_EmployeeActualPresentDays")
                                    .Append(" where EmployeeId=").Append(EmployeeId)
                                    .Append(" and SalaryMonthYear=#")
                                    .Append(FromMonth1.ToString("yyyy-MM-dd")).Append("#").ToString();

                                DataTable ADataTable1 = new DataTable();
                                SmartOfficePayroll_FillDataTable(Query, "", ADataTable1);
                                if (ADataTable1.Rows.Count > 0)
                                {
                                    DataRow ADataRow = ADataTable1.Rows[0];
                                    decimal SalaryPayDays = ADataRow["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ADataRow["SalaryPayDays"]);
                                    decimal AbsentDays = ADataRow["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ADataRow["AbsentDays"]);
                                    decimal PresentDays = ADataRow["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ADataRow["PresentDays"]);
                                    decimal SalaryCalendarDays = ADataRow["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ADataRow["SalaryCalendarDays"]);

                                    

                                    Expression = Expression.Replace("{SalaryPayDays}", SalaryPayDays.ToString());
                                    Expression = Expression.Replace("{AbsentDays}", AbsentDays.ToString());
                                    Expression = Expression.Replace("{PresentDays}", PresentDays.ToString());
                                    Expression = Expression.Replace("{SalaryCalendarDays}", SalaryCalendarDays.ToString());
                                }
                                // {Salary Calendar Days} comes from a class field, so it has the
                                // same value in every month of the loop.
                                Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                                Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
                                Expression = Expression.Replace("{CTC}", CTC.ToString());
                                Expression = Expression.Replace("{CTC}", CTC.ToString());
                                Expression = Expression.Replace("{No Of Years Service Completed}", NoOfYearsToDate.ToString());
                                Expression = Expression.Replace("{No Of Months Service Completed}", NoOfMonthsToDate.ToString());
                                // Any head token still left after the month's substitutions is set
                                // to "0", so a formula naming a head the employee did not earn
                                // that month still evaluates. This covers only head names listed
                                // in SalaryHeadsDataTable.
                                if (Expression.Contains("Earned{") || !Expression.Contains("Component{"))
                                {
                                    //'Parameters Not Found
                                    foreach (DataRow item in SalaryHeadsDataTable.Rows)
                                    {
                                        string StrSalaryHeadName = item["SalaryHeadName"].ToString();
                                        Expression = Expression.Replace("Earned{" + StrSalaryHeadName + "}", "0")
                                                        .Replace("Component{" + StrSalaryHeadName + "}", "0");
                                    }
                                }
                                // If a token for a head outside SalaryHeadsDataTable remains, that
                                // month is neither logged nor evaluated and adds nothing to the
                                // sum.
                                if (!(Expression.Contains("Earned{") || Expression.Contains("Component{")))
                                {
                                    // Logs the month as in "Mar-2024" together with the fully
                                    // substituted formula that is about to be evaluated.
                                    writelog(string.Format("Month - {0:MMM-yyyy} Additional Earning Formula - {1}", FromMonth1, Expression));

                                    NCalc.Expression expression = new NCalc.Expression(Expression);



                                    var result = expression.Evaluate();


                                    // Monthly results accumulate: three months at 1000.40 give
                                    // 3001.20 before rounding.
                                    Amount_ = Amount_ + Convert.ToDecimal(result);
                                }
                            }
                            // Convert.ToInt64 rounds a decimal to the nearest whole number with
                            // ties to even, so 3001.20 becomes 3001, 2500.5 becomes 2500 and
                            // 2501.5 becomes 2502.
                            Amount_ = System.Convert.ToInt64(Amount_);

                            
                            // The rounded sum for the whole range is stored against SalaryMonth,
                            // using the same update-or-insert rule as the other branches.
                            if (Master_EmployeeActualAdditionalEarningsDictionary.TryGetValue((EmployeeId, AdditionalEarningId), out decimal ActualAmount))
                            {
                                if (Amount_ != ActualAmount)
                                {
                                    Query = $"update PRoll_ActualEmployeeAdditionalEarning set Amount={Amount_},IsSalaryStop={IsSalaryOnStop},FormulaId=0 where EmployeeId={EmployeeId} and AdditionalEarningId={AdditionalEarningId} and SalaryMonthYear='{SalaryMonth}'";
                                    SmartOfficePayroll_ExecuteNonQuery(Query);
                                }

                              
                                
                                CutrentMonthAdditionalEarning = CutrentMonthAdditionalEarning + Amount_;
                            }
                            else
                            {
                                Query = (new StringBuilder()).Append("insert into PRoll_ActualEmployeeAdditionalEarning")
                                       .Append("(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount,IsSalaryStop,FormulaId) values(")
                                       .Append(EmployeeId).Append(",")
                                       .Append(AdditionalEarningId)
                                       .Append(",'").Append(SalaryMonth).Append("',")
                                       .Append(Amount_).Append(",")
                                       .Append(IsSalaryOnStop)
                                       .Append(",0)").ToString();

                                SmartOfficePayroll_ExecuteNonQuery(Query);
                                CutrentMonthAdditionalEarning = CutrentMonthAdditionalEarning + Amount_;
                            }
                        }
                    }
                }
            }
        }
    }
}
