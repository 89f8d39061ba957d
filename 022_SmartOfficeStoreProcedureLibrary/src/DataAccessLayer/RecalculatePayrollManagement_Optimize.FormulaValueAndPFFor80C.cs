/*
 * Works out two payroll values for one employee and salary month, using data tables and totals
 * already held in fields of this class. CalculateFormulaValue loads a stored formula by id, swaps
 * its tokens for real numbers, and evaluates the result with NCalc. The numbers come from
 * attendance rows read from the database, earning heads in
 * EmployeeActualEarningSalaryHeadsWithAllComponentDataTable, and counters such as PayDays or
 * TotalWeekOffCount. CalculatePFFor80C projects the employee's PF contribution for the rest of the
 * financial year and rewrites the PF row in PRoll_EmployeeTDSExemption. Both methods read these
 * fields and do not fill them, so the fields must be filled before either is called.
 */
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Bibliography;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.CSharp;
using Microsoft.Win32;
using MoreLinq;
using MoreLinq.Extensions;
using NCalc;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Device.Location;
using System.Linq;
using System.Reflection.Emit;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        #region CalculateFormulaValue
        /// <summary>
        /// Returns the evaluated value of the formula with id FormulaId. Returns zero when the id
        /// is not an integer or the stored expression is blank.
        /// </summary>
        private decimal CalculateFormulaValue(string FormulaId, string SalaryMonth, int EmployeeId)
        {
            int FormulaIdValue;
            // Parsing the id first means only an integer is ever placed into the query text below.
            if (!int.TryParse(FormulaId, out FormulaIdValue))
                return decimal.Zero;

            var Selectqry = new StringBuilder()
                               .Append("Select Expression from PRoll_Formula")
                               .Append(" where FormulaId=")
                               .Append(FormulaIdValue)
                               .ToString();

            string Expression = SmartOfficePayroll_ExecuteScalarString(Selectqry, "");

            if (string.IsNullOrWhiteSpace(Expression))
                return decimal.Zero;

            decimal SalaryPayDays = decimal.Zero;
            decimal PresentDays = decimal.Zero;
            decimal SalaryCalendarDays = decimal.Zero;
            decimal AbsentDays = decimal.Zero;

            // Any '#' in SalaryMonth is stripped, and the value is then wrapped in '#' delimiters.
            // A null month becomes an empty string rather than throwing.
            Selectqry = new StringBuilder()
                                   .Append("Select * from PRoll_EmployeeActualPresentDays")
                                   .Append(" where EmployeeId=")
                                   .Append(EmployeeId)
                                   .Append(" and SalaryMonthYear=#")
                                   .Append((SalaryMonth ?? "").Replace("#", ""))
                                   .Append("#")
                                   .ToString();

            var EmployeeActualPresentDaysDataTable = new DataTable();
            SmartOfficePayroll_FillDataTable(Selectqry, "", EmployeeActualPresentDaysDataTable, "");

            // Adds up over every matching row, so duplicate rows for the same month are summed. A
            // DBNull column adds zero; no rows leaves every total at zero.
            foreach (DataRow Row in EmployeeActualPresentDaysDataTable.Rows)
            {
                SalaryPayDays += Row["SalaryPayDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(Row["SalaryPayDays"]);
                PresentDays += Row["PresentDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(Row["PresentDays"]);
                SalaryCalendarDays += Row["SalaryCalendarDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(Row["SalaryCalendarDays"]);
                AbsentDays += Row["AbsentDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(Row["AbsentDays"]);
            }

            // Each earning head's "Earned{HeadName}" token becomes that head's actual amount, with
            // a blank amount counted as 0. For example, with Basic earned at 12000.00,
            // "Earned{Basic}*12/100" becomes "12000.00*12/100".
            foreach (DataRow Row in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
            {
                decimal ActualEarningAmount = decimal.Zero;

                if (Row != null)
                {
                    if (!string.IsNullOrWhiteSpace(Row["ActualEarningAmount"].ToString()))
                        ActualEarningAmount = Convert.ToDecimal(Row["ActualEarningAmount"]);
                }

                var SalaryHeadId = Convert.ToString(Row["SalaryHeadId"]);

                // Makes one database lookup per earning row to turn the head id into the name used
                // inside the token.
                var Qry = new StringBuilder().Append("Select SalaryHeadName from proll_SalaryHeads where SalaryHeadId=").Append(SalaryHeadId).ToString();
                var SalaryHead = SmartOfficePayroll_ExecuteScalarString(Qry, "");
                SalaryHead = "Earned{" + SalaryHead + "}";
                // These Earned tokens are replaced before the braced placeholders below. So a head
                // whose name matches a placeholder, such as CTC, is consumed as the whole
                // "Earned{CTC}" token and does not leave a stray "Earned" prefix before a number.
                Expression = Expression.Replace(SalaryHead, ActualEarningAmount.ToString());
            }

            // Any Earned token still present belongs to a head with no row for this employee. It
            // is set to 0 by checking it against every head name in proll_SalaryHeads. A name
            // missing from that table stays in the expression unchanged.
            if (Expression.Contains("Earned{"))
            {
                var Qry = new StringBuilder().Append("Select SalaryHeadName from proll_SalaryHeads").ToString();


                var Dt = new DataTable();
                SmartOfficePayroll_FillDataTable(Qry, "", Dt, "");

                foreach (DataRow dr in Dt.Rows)
                {
                    var EarningValue = dr["SalaryHeadName"].ToString();
                    EarningValue = "Earned{" + EarningValue + "}";
                    Expression = Expression.Replace(EarningValue, "0");
                }
            }

            // Each placeholder is replaced with the current value of a field or of a local total
            // gathered above. A placeholder whose text is not listed here stays in the expression
            // as written.
            Expression = Expression.Replace("{Days in Month}", DaysInMonth.ToString());
            Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
            Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
            Expression = Expression.Replace("{CTC}", CTC.ToString());
            Expression = Expression.Replace("{TotalPayDays}", PayDays.ToString());
            // {TotalPresentDays} takes the summed PresentDays here, so the later replacement using
            // TotalPresentCount finds nothing left to match.
            Expression = Expression.Replace("{TotalPresentDays}", PresentDays.ToString());
            Expression = Expression.Replace("{TotalSalaryCalendarDays}", SalaryCalendarDays.ToString());
            Expression = Expression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
            Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
            Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
            Expression = Expression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
            Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
            Expression = Expression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
            Expression = Expression.Replace("{TotalAbsentDays}", AbsentDays.ToString());
            Expression = Expression.Replace("{PayDays}", PayDays.ToString());
            Expression = Expression.Replace("{PresentDays}", PresentDays.ToString());
            Expression = Expression.Replace("{SalaryCalendarDays}", SalaryCalendarDays.ToString());
            Expression = Expression.Replace("{AbsentDays}", AbsentDays.ToString());

            Expression = Expression.Replace("{LWFEarnedGross}", LWFGross.ToString());
            Expression = Expression.Replace("{TotalPresentDays}", TotalPresentCount.ToString());
            Expression = Expression.Replace("{TotalPenaltyDays}", TotalPenaltyCount.ToString());
            Expression = Expression.Replace("{TotalPaidLeaveTaken}", TotalLeaveCount.ToString());
            Expression = Expression.Replace("{TotalLOPLeaveTaken}", TotalLOPLeaveCount.ToString());
            Expression = Expression.Replace("{TotalWeekOffCount}", TotalWeekOffCount.ToString());
            Expression = Expression.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
            Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
            Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
            Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
            Expression = Expression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
            Expression = Expression.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
            Expression = Expression.Replace("{TotalWeekOffPresentCount}", TotalWeekOffPresentCount.ToString());
            Expression = Expression.Replace("{TotalWeekOffWithoutPresentCount}", TotalWeekOffWithoutPresentCount.ToString());
            Expression = Expression.Replace("{TotalPresentWithoutWOPCount}", TotalPresentWithoutWOPCount.ToString());
            Expression = Expression.Replace("{TotalPaidHolidaysWithPresentCount}", TotalPaidHolidaysWithPresentCount.ToString());
            Expression = Expression.Replace("{TotalPaidHolidaysWithoutPresentCount}", TotalPaidHolidaysWithoutPresentCount.ToString());

            writelog("LWF Formula Expression-" + this.Expression);

            // The expression now holds only numbers and operators, and NCalc parses and evaluates
            // it.
            var temp = new NCalc.Expression(Expression);
            var Value = temp.Evaluate();

            // NCalc returns an object, so it is converted to decimal for the caller.
            return Convert.ToDecimal(Value);
        }
        #endregion

        #region CalculatePFFor80C
        /// <summary>
        /// Rebuilds the employee's PF exemption row for the current financial year. It deletes the
        /// old row and inserts the previously deducted amount plus the projected contribution for
        /// the remaining months.
        /// </summary>
        private void CalculatePFFor80C(string SalaryMonth, int EmployeeId)
        {
            #region Delete Data
            // Deleting first keeps a single PF row per employee, FinancialYear and
            // PFTDSExemptionId, even when recalculation runs more than once.
            var Qry = new StringBuilder()
                            .Append("delete from PRoll_EmployeeTDSExemption")
                            .Append(" where EmployeeId=")
                            .Append(EmployeeId)
                            .Append(" and FinancialYear=")
                            .Append(FinancialYear)
                            .Append(" and TDSExemptionId=")
                            .Append(PFTDSExemptionId)
                            .ToString();
            SmartOfficePayroll_ExecuteNonQuery(Qry, "");
            #endregion

            decimal PFGrossAmountPending = decimal.Zero;
            decimal volAmountAsPerTheoriticalPFGross = decimal.Zero;
            decimal volPFamountAsPerTheoriticalPFGross = decimal.Zero;

            // The PF gross is the sum, over heads marked IsPFDependOn, of each theoretical head
            // amount times that head's PFPercentage. For example, Basic 15000 at 100% plus DA 5000
            // at 50% gives 15000 + 2500 = 17500.
            foreach (DataRow Row in EmployeeSalaryStructureHeadsDataTable.Rows)
            {
                if (Convert.ToBoolean(Row["IsPFDependOn"]))
                {
                    decimal HeadPFPercentage = Convert.ToDecimal(Row["PFPercentage"]);
                    // DataTable.Select filters the theoretical rate rows by the numeric head id. A
                    // head with no rate row adds nothing.
                    var RateRows = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("SalaryHeadId=" + Row["SalaryHeadId"].ToString());
                    foreach (DataRow RateRow in RateRows)
                        PFGrossAmountPending += Convert.ToDecimal(RateRow["SalaryHeadAmount"]) * (HeadPFPercentage / 100);
                }
            }

            foreach (DataRow Row in EmployeeSalaryStructureHeadsDataTable.Rows)
            {
                if (Convert.ToBoolean(Row["IsVolPFDependOn"]))
                {
                    var RateRows = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("SalaryHeadId=" + Row["SalaryHeadId"].ToString());
                    foreach (DataRow RateRow in RateRows)
                        volAmountAsPerTheoriticalPFGross += Convert.ToDecimal(RateRow["SalaryHeadAmount"]);
                }
            }

            if (IsPFVolPercent)
                volPFamountAsPerTheoriticalPFGross = volAmountAsPerTheoriticalPFGross * (PFVolPercent / 100) * RemainingMonth;
            else if (!IsPFVolPercent && PFVolAmount > decimal.Zero)
                volPFamountAsPerTheoriticalPFGross = Convert.ToDecimal(PFVolAmount * RemainingMonth);


            // When the override is set, the employee-window flag replaces IsRestrictEmployeeShare.
            // That is a field, so the new value also affects any later code that reads it.
            if (IsOverridePFSetting)
            {
                if (IsRestrictEmployeePFContri_EmployeeWindow)
                    IsRestrictEmployeeShare = true;
                else
                    IsRestrictEmployeeShare = false;
            }

            if (IsRestrictEmployeeShare)
            {
                // Under restriction the PF gross is capped at PF_EmployeeCutOff. For example,
                // 17500 with a cutoff of 15000 becomes 15000.
                if (PFGrossAmountPending > PF_EmployeeCutOff)
                {
                    PFGrossAmountPending = PF_EmployeeCutOff;
                }
            }

            // Final PF Amount Proof
            decimal PFamountAsPerTheoriticalPFGrossRoundOf = decimal.Zero;
            // Applies the employee's PF rate to the (possibly capped) gross. For example, 15000 at
            // 12% gives 1800 for one month.
            PFamountAsPerTheoriticalPFGrossRoundOf = (PFGrossAmountPending * (PF_EmployeePercentage / 100));

            // Convert.ToInt32 rounds the monthly figure to a whole number, with ties going to the
            // even integer, before it is multiplied out. So 1800 over 5 remaining months gives
            // 9000, and 216.5 becomes 216 before multiplying.
            PFamountAsPerTheoriticalPFGrossRoundOf = (Convert.ToInt32(PFamountAsPerTheoriticalPFGrossRoundOf) * RemainingMonth);

            writelog(string.Format("PFamountAsPerTheoriticalPFGross-{0}",
                PFamountAsPerTheoriticalPFGrossRoundOf));

            // An employee without a PF number gets no projected PF or future voluntary PF.
            // VolPFGrossAmountForFuture is a field, so it stays at zero after this call.
            if (IsPFNo == false)
            {
                PFamountAsPerTheoriticalPFGrossRoundOf = decimal.Zero;
                VolPFGrossAmountForFuture = decimal.Zero;
            }

            // The total is PF already deducted so far this year, plus the projected PF, plus the
            // future voluntary PF. A negative total is clamped to zero.
            decimal Amount = PFWithVOLPFAmountDeductedAsOf + PFamountAsPerTheoriticalPFGrossRoundOf + VolPFGrossAmountForFuture;

            if (Amount < decimal.Zero)
                Amount = decimal.Zero;

            // The same Amount goes into both DeclaredAmount and ActualAmount, and the row is
            // marked as proof submitted. The landlord columns do not apply to PF and are set to
            // empty strings.
            Qry = new StringBuilder()
                          .Append("insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted,LanlordName,LanlordAddress,LanlordPANNumber)")
                          .Append(" select ")
                          .Append(EmployeeId)
                          .Append(",")
                          .Append(FinancialYear)
                          .Append(",")
                          .Append(PFTDSExemptionId)
                          .Append(",")
                          .Append(Amount)
                          .Append(",")
                          .Append(Amount)
                          .Append(",")
                          .Append("'true'")
                          .Append(",")
                          .Append("''")
                          .Append(",")
                          .Append("''")
                          .Append(",")
                          .Append("''")
                          .ToString();
            SmartOfficePayroll_ExecuteNonQuery(Qry, "");
        }
        #endregion
    }
}
