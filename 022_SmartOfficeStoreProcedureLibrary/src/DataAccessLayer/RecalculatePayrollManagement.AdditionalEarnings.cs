/*
 * Rebuilds one employee's additional-earning rows for one salary month. The month's existing rows
 * for that employee are deleted first. Each assigned earning is then inserted again, either as its
 * stored fixed amount or as the result of a stored formula. A formula is text whose placeholder
 * tokens are replaced by attendance totals over the earning's month range, by class-level payroll
 * values such as gross salary and service length, and by salary-head amounts; NCalc then evaluates
 * the arithmetic. Formulas with Component{...} tokens are evaluated once against the month's fixed
 * rate heads. Other formulas are evaluated month by month across the range using Earned{...} head
 * amounts, and the results are summed.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using log4net;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.ComponentModel;
using NCalc;
using DataTable = System.Data.DataTable;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Class-level values such as IsSalaryOnStop, DaysInMonth, GrossSalary, CTC, NoOfYears,
        /// NoOfMonths, the weekly-off and holiday counts, and the in-memory actual-earnings table
        /// are only read here. Whatever they hold at call time goes straight into the stored
        /// amounts.
        /// </summary>
        private void CalculateAdditionalEarning(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            // Round-tripping through Int32 strips padding, so "0042" becomes "42" and the id text
            // spliced into the SQL below is a plain integer. Non-numeric input throws
            // FormatException before anything is deleted.
            EmployeeId = Convert.ToInt32(EmployeeId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            // SalaryMonth is normalised to yyyy-MM-dd with the invariant culture. That one string
            // is then used for the delete, the lookup and every insert, so all of them refer to
            // the same month value.
            SalaryMonth = DateTime.Parse(SalaryMonth, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Deleting first makes the method re-runnable: each recalculation replaces the month's
            // rows instead of adding a second set. An earning that now yields no row, such as one
            // with zero amount and no formula or one with an empty formula, simply stays removed.
            SmartOfficePayroll_ExecuteNonQuery("delete from PRoll_ActualEmployeeAdditionalEarning where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");

            Employee objEmployee = new Employee();
            DataTable objDataTable = new DataTable();
            // Only earnings assigned for this exact pay month are picked. They are joined to their
            // master record so that those whose ModeOfPayment is 'Include in FFS' are left out.
            string SQLCommand = "select PRoll_EmployeeAdditionalEarnings.* from PRoll_EmployeeAdditionalEarnings inner join PRoll_AdditionalEarning on PRoll_EmployeeAdditionalEarnings.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where ModeOfPayment<>'Include in FFS' and PayMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            SmartOfficePayroll_FillDataTable(SQLCommand, "", objDataTable, "");
            // Employee details are fetched only when at least one earning is found, so employees
            // with none cost no lookup.
            if (objDataTable.Rows.Count > 0)
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
            }
            foreach (DataRow dr in objDataTable.Rows)
            {
                // Null columns read as 0. A row with no Amount and no FormulaId therefore falls
                // through both branches below and inserts nothing.
                decimal Amount = dr["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount"]);
                int FormulaId = dr["FormulaId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FormulaId"]);
                int AdditionalEarningId = dr["AdditionalEarningId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["AdditionalEarningId"]);

                // A positive stored amount wins over any formula on the same row and is written
                // as-is with FormulaId 0. The formula path runs only when Amount is zero, negative
                // or null.
                if (Amount > 0)
                {
                    SQLCommand = "insert into PRoll_ActualEmployeeAdditionalEarning(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount,IsSalaryStop,FormulaId) values(" + EmployeeId + "," + AdditionalEarningId.ToString() + ",'" + SalaryMonth + "'," + Amount.ToString() + "," + IsSalaryOnStop.ToString() + ",0)";
                    SmartOfficePayroll_ExecuteNonQuery(SQLCommand, "");
                }
                else if (FormulaId > 0)
                {
                    // A missing FromMonth becomes 3000-01-01. A missing ToMonth becomes SalaryMonth
                    // when FromMonth is set, otherwise 3000-01-01. With both missing, the
                    // range covers that single far-future month. With only FromMonth missing,
                    // start is after end, so the month loops run zero times.
                    string FromMonth = dr["FromMonth"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["FromMonth"]).ToString("yyyy-MM-dd");
                    string ToMonth = dr["ToMonth"] == DBNull.Value ? (dr["FromMonth"] == DBNull.Value ? "3000-01-01" : SalaryMonth) : Convert.ToDateTime(dr["ToMonth"]).ToString("yyyy-MM-dd");

                    // These totals cover the whole FromMonth to ToMonth range, not just the salary
                    // month. A formula using {TotalPresentDays} over a three-month range sees the
                    // sum of three monthly rows.
                    decimal TotalPayDays = 0, TotalPresentDays = 0, TotalPaidLeaveTaken = 0, TotalSalaryCalendarDays = 0, TotalAbsentDays = 0, TotalPenaltyDays = 0;
                    int TotalLateByMins = 0, TotalEarlyByMins = 0;
                    SQLCommand = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FromMonth + "# and #" + ToMonth + "#";
                    DataTable objDataTable1 = new DataTable();
                    SmartOfficePayroll_FillDataTable(SQLCommand, "", objDataTable1, "");
                    foreach (DataRow dr1 in objDataTable1.Rows)
                    {
                        TotalPayDays += dr1["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["SalaryPayDays"]);
                        TotalPresentDays += dr1["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["PresentDays"]);
                        TotalPaidLeaveTaken += dr1["TotalPaidLeaveTaken"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["TotalPaidLeaveTaken"]);
                        TotalSalaryCalendarDays += dr1["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["SalaryCalendarDays"]);
                        TotalAbsentDays += dr1["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["AbsentDays"]);
                        TotalPenaltyDays += dr1["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["PenaltyDays"]);
                        // Late and early minutes are converted per row with Convert.ToInt16. A
                        // single month's value above 32767 throws OverflowException and aborts the
                        // recalculation.
                        TotalLateByMins += dr1["TotalLateByMins"] == DBNull.Value ? 0 : Convert.ToInt16(dr1["TotalLateByMins"]);
                        TotalEarlyByMins += dr1["TotalEarlyByMins"] == DBNull.Value ? 0 : Convert.ToInt16(dr1["TotalEarlyByMins"]);
                    }
                    decimal TotalActualSalaryCalendarDays = 0;
                    DateTime start = Convert.ToDateTime(FromMonth).Date;
                    DateTime end = Convert.ToDateTime(ToMonth).Date;
                    // AddMonths keeps the day of FromMonth, so stepping from the first of a month
                    // visits the first of each following month up to and including ToMonth. A
                    // three-month range adds three calendar-day values into
                    // TotalActualSalaryCalendarDays.
                    for (DateTime date = start; date <= end; date = date.AddMonths(1))
                    {
                        PRoll_MonthManagement objMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                        // A new month manager is created on each iteration and asked for that
                        // month's salary calendar days. The date is passed in yyyy-MM-d form, with
                        // no leading zero on the day.
                        decimal SalaryCalendayDays = objMonthManagement.GetSalaryCalendayDaysByPayrollmonth(date.ToString("yyyy-MM-d"));
                        TotalActualSalaryCalendarDays += SalaryCalendayDays;
                    }
                    // Placeholders are replaced by exact, brace-included matches. A token spelt
                    // differently in the stored formula stays in the text and reaches NCalc as
                    // written.
                    SQLCommand = "Select Expression from PRoll_Formula where FormulaId=" + FormulaId.ToString();
                    string Expression = SmartOfficePayroll_ExecuteScalarString(SQLCommand, "");
                    // Each value is inserted using its default ToString, so the formula receives
                    // plain numeric literals. Range totals come from the loops above; the rest
                    // come from class-level fields as they currently stand.
                    Expression = Expression.Replace("{Days in Month}", DaysInMonth.ToString());
                    Expression = Expression.Replace("{TotalPayDays}", TotalPayDays.ToString());
                    Expression = Expression.Replace("{TotalPresentDays}", TotalPresentDays.ToString());
                    Expression = Expression.Replace("{TotalPaidLeaveTaken}", TotalPaidLeaveTaken.ToString());
                    Expression = Expression.Replace("{TotalPenaltyDays}", TotalPenaltyDays.ToString());
                    Expression = Expression.Replace("{TotalSalaryCalendarDays}", TotalSalaryCalendarDays.ToString());
                    Expression = Expression.Replace("{TotalActualSalaryCalendarDays}", TotalActualSalaryCalendarDays.ToString());
                    Expression = Expression.Replace("{TotalAbsentDays}", TotalAbsentDays.ToString());
                    Expression = Expression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                    Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                    Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                    Expression = Expression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
                    Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                    Expression = Expression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                    Expression = Expression.Replace("{TotalLateByMins}", TotalLateByMins.ToString());
                    Expression = Expression.Replace("{TotalEarlyByMins}", TotalEarlyByMins.ToString());
                    // The arrear query runs only when the formula mentions TotalLOPArrearDays, so
                    // formulas without it cost no extra database call. The sum covers the same
                    // month range as the attendance totals.
                    if (Expression.Contains("TotalLOPArrearDays"))
                    {
                        SQLCommand = "select sum(ArrearPartialDays) from PRoll_EmployeeArrear where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + FromMonth + "# and #" + ToMonth + "#";
                        decimal TotalLOPArrearDays = SmartOfficePayroll_ExecuteScalarDecimal(SQLCommand, "");
                        Expression = Expression.Replace("{TotalLOPArrearDays}", TotalLOPArrearDays.ToString());
                    }

                    // Expression keeps the text with range-level values filled in. Expression1 is
                    // the working copy, and the per-month branch resets it from Expression at the
                    // start of each month.
                    string Expression1 = Expression;
                    // An empty or whitespace formula skips only this row. Any earning rows after
                    // it are still processed for this month.
                    if (string.IsNullOrWhiteSpace(Expression))
                        continue;
                    // The branch is chosen by whether "Component{" appears anywhere in the
                    // formula. If it does, the formula is evaluated once for SalaryMonth only,
                    // even when its range spans several months.
                    if (Expression1.Contains("Component{"))
                    {
                        // Component tokens are filled from the theoretical fixed-rate heads for
                        // SalaryMonth, matched by head name. For example, Component{Basic} becomes
                        // that head's rate for this month.
                        SQLCommand = "select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                        DataTable objDataTable11 = new DataTable();
                        SmartOfficePayroll_FillDataTable(SQLCommand, "", objDataTable11, "");
                        foreach (DataRow dr11 in objDataTable11.Rows)
                        {
                            string SalaryHeadName = "Component{" + dr11["SalaryHeadName"].ToString() + "}";
                            decimal SalaryHeadAmount = Convert.ToDecimal(dr11["SalaryHeadAmount"]);
                            Expression = Expression.Replace(SalaryHeadName, SalaryHeadAmount.ToString());
                        }
                        // A Component{...} token naming a head that has no rate row for this month
                        // is not replaced and reaches NCalc unchanged.
                        Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
                        Expression = Expression.Replace("{CTC}", CTC.ToString());
                        Expression = Expression.Replace("{No Of Years Service Completed}", NoOfYears.ToString());
                        Expression = Expression.Replace("{No Of Months Service Completed}", NoOfMonths.ToString());
                        NCalc.Expression e1 = new NCalc.Expression(Expression);
                        var res1 = e1.Evaluate();
                        decimal Amount1 = Convert.ToDecimal(res1);
                        // Convert.ToInt64 rounds the decimal to the nearest whole number, with
                        // ties going to the even neighbour: 1234.5 is stored as 1234 and 1235.5 as
                        // 1236. The stored FormulaId records that the amount came from a formula.
                        SQLCommand = "insert into PRoll_ActualEmployeeAdditionalEarning(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount,IsSalaryStop,FormulaId) values(" + EmployeeId + "," + AdditionalEarningId.ToString() + ",'" + SalaryMonth + "'," + Convert.ToInt64(Amount1) + "," + IsSalaryOnStop.ToString() + "," + FormulaId.ToString() + ")";
                        SmartOfficePayroll_ExecuteNonQuery(SQLCommand, "");
                    }
                    else
                    {
                        // Amount2 accumulates the evaluated value of every month in the range.
                        // Only the total is inserted, as one row dated SalaryMonth.
                        decimal Amount2 = 0;
                        DateTime start1 = Convert.ToDateTime(FromMonth).Date;
                        DateTime end1 = Convert.ToDateTime(ToMonth).Date;
                        for (DateTime date = start1; date <= end1; date=date.AddMonths(1))
                        {
                            // Resetting from Expression each month stops one month's head amounts
                            // and attendance figures from leaking into the next.
                            Expression1 = Expression;
                            // Earned{Name} tokens take that month's actual earned amount for each
                            // head stored in the database.
                            SQLCommand = "select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeActualEarningSalaryHeads inner join proll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + date.ToString("yyyy-MM-dd") + "#";
                            DataTable objDataTable11 = new DataTable();
                            SmartOfficePayroll_FillDataTable(SQLCommand, "", objDataTable11, "");
                            if (objDataTable11.Rows.Count > 0)
                            {
                                foreach (DataRow dr11 in objDataTable11.Rows)
                                {
                                    string SalaryHeadName3 = "Earned{" + dr11["SalaryHeadName"].ToString() + "}";
                                    decimal SalaryHeadAmount = Convert.ToDecimal(dr11["SalaryHeadAmount"]);
                                    Expression1 = Expression1.Replace(SalaryHeadName3, SalaryHeadAmount.ToString());
                                }
                            }
                            else
                            {
                                // When the database has no actual heads for the month, the
                                // in-memory table is searched by its SalaryMonthYear text. The
                                // month must therefore be stored there in the same yyyy-MM-dd
                                // form.
                                DataRow[] drs = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryMonthYear='" + date.ToString("yyyy-MM-dd") + "'");
                                foreach (DataRow dr12 in drs)
                                {
                                    string SalaryHeadId = dr12["SalaryHeadId"].ToString();
                                    SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                                    // Each matching row costs one name lookup. The head id must
                                    // fit in a 16-bit integer, or the conversion throws.
                                    string SalaryHeadName1 = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt16(SalaryHeadId), "");
                                    string SalaryHeadName3 = "Earned{" + SalaryHeadName1 + "}";
                                    decimal SalaryHeadAmount = Convert.ToDecimal(dr12["ActualEarningAmount"]);
                                    Expression1 = Expression1.Replace(SalaryHeadName3, SalaryHeadAmount.ToString());
                                }
                            }
                            // Only the first attendance row for the month feeds the per-month
                            // tokens. If there is none, {SalaryPayDays}, {AbsentDays},
                            // {PresentDays} and {SalaryCalendarDays} stay unreplaced for that
                            // month.
                            SQLCommand = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear =#" + date.ToString("yyyy-MM-dd") + "#";
                            DataTable objDataTable2 = new DataTable();
                            SmartOfficePayroll_FillDataTable(SQLCommand, "", objDataTable2, "");
                            if (objDataTable2.Rows.Count > 0)
                            {
                                DataRow dr1 = objDataTable2.Rows[0];
                                decimal SalaryPayDays = dr1["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["SalaryPayDays"]);
                                decimal AbsentDays = dr1["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["AbsentDays"]);
                                decimal PresentDays = dr1["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["PresentDays"]);
                                decimal SalaryCalendarDays = dr1["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr1["SalaryCalendarDays"]);

                                Expression1 = Expression1.Replace("{SalaryPayDays}", SalaryPayDays.ToString());
                                Expression1 = Expression1.Replace("{AbsentDays}", AbsentDays.ToString());
                                Expression1 = Expression1.Replace("{PresentDays}", PresentDays.ToString());
                                Expression1 = Expression1.Replace("{SalaryCalendarDays}", SalaryCalendarDays.ToString());
                            }
                            // {Salary Calendar Days} uses the class-level SalaryCalendayDays
                            // value, which is the same for every month in the loop. By contrast,
                            // {SalaryCalendarDays} above comes from each month's attendance row.
                            Expression1 = Expression1.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                            Expression1 = Expression1.Replace("{Gross Salary}", GrossSalary.ToString());
                            Expression1 = Expression1.Replace("{CTC}", CTC.ToString());
                            Expression1 = Expression1.Replace("{CTC}", CTC.ToString());
                            Expression1 = Expression1.Replace("{No Of Years Service Completed}", NoOfYears.ToString());
                            Expression1 = Expression1.Replace("{No Of Months Service Completed}", NoOfMonths.ToString());
                            // This branch is only reached when the formula has no Component{
                            // token, so this test holds. Every remaining Earned{...} or
                            // Component{...} token for a head listed in Proll_SalaryHeads becomes
                            // 0; for example, Earned{Bonus}*0.1 with no bonus earned this month
                            // evaluates to 0.
                            if (Expression1.Contains("Earned{") || !Expression1.Contains("Component{"))
                            {
                                DataTable objDataTable4 = new DataTable();
                                SQLCommand = "select SalaryHeadName from Proll_SalaryHeads";
                                SmartOfficePayroll_FillDataTable(SQLCommand, "", objDataTable4, "");
                                foreach (DataRow dr4 in objDataTable4.Rows)
                                {
                                    string SalaryHeadName = dr4["SalaryHeadName"].ToString();

                                    Expression1 = Expression1.Replace("Earned{" + SalaryHeadName + "}", "0").Replace("Component{" + SalaryHeadName + "}", "0");
                                }
                            }
                            // A month whose formula still holds an Earned{ or Component{ token
                            // after that pass names a head not found in Proll_SalaryHeads. Such a
                            // month is skipped and adds nothing to the total.
                            if (!Expression1.Contains("Earned{") && !Expression1.Contains("Component{"))
                            {
                                // The fully substituted formula is logged for each month before
                                // evaluation, showing exactly what NCalc received.
                                writelog(" Month - " + date.ToString("MMM-yyyy") + " Additional Earning Formula - " + Expression1);
                                NCalc.Expression e1 = new NCalc.Expression(Expression1);
                                var res1 = e1.Evaluate();
                                Amount2 += Convert.ToDecimal(res1);
                            }

                        }
                        // Rounding is applied once, to the summed total. Monthly results of 100.4
                        // and 200.4 give 300.8 and store 301, whereas rounding each month first
                        // would give 300.
                        SQLCommand = "insert into PRoll_ActualEmployeeAdditionalEarning(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount,IsSalaryStop,FormulaId) values(" + EmployeeId + "," + AdditionalEarningId.ToString() + ",'" + SalaryMonth + "'," + Convert.ToInt64(Amount2) + "," + IsSalaryOnStop.ToString() + "," + FormulaId.ToString() + ")";
                        SmartOfficePayroll_ExecuteNonQuery(SQLCommand, "");
                    }
                }
            }
        }


    }
}
