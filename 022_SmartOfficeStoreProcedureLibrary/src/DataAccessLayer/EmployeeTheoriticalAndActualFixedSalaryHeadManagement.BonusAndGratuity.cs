/*
 * Works out two formula-driven payroll earnings: a statutory bonus for each month of a financial
 * year, and a gratuity amount. Each method loads a formula text from PRoll_Formula by id, replaces
 * its placeholders with figures read from payroll tables, and evaluates the result with NCalc. The
 * bonus method first fills in yearly attendance totals once. It then copies that partly filled
 * formula for each month in range and adds that month's salary heads, attendance and gross/CTC.
 * Any remaining Earned{...} or Component{...} placeholder that names a known salary head becomes
 * zero before evaluation.
 */
using System;
using System.Linq;
using eTimeMate_Library.ClassObj;
using System.Data;
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using NCalc;
using log4net;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>
        /// Static, so every instance of the class writes to the same log4net logger, looked up by
        /// the name "SOApplicationLogs".
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");

        /// <summary>
        /// Parses the text as a 64-bit integer with the invariant culture and writes it back, so
        /// only an optional minus sign and digits reach the SQL text it is joined into. For
        /// example, " +007 " becomes "7". Null, non-integer or out-of-range input throws instead of
        /// returning.
        /// </summary>
        private static string ToNumericIdText(string value)
        {
            return long.Parse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns one row per month of the financial year whose start date lies between
        /// SalaryCalculateFrom and DOR inclusive, pairing the month date with the evaluated bonus.
        /// If no month falls in that range, the table comes back with its two columns and no rows.
        /// </summary>
        public DataTable CalculateAdditionalEarning_StatuoryBonus(string FinancialYear, string EmployeeId, DateTime SalaryCalculateFrom, DateTime DOR, string FormulaId)
        {
            EmployeeId = ToNumericIdText(EmployeeId);
            FormulaId = ToNumericIdText(FormulaId);
            DataTable dt = new DataTable();
            dt.Columns.Add("MonthYear", typeof(DateTime));
            dt.Columns.Add("BonusAmount", typeof(decimal));
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            // The last created payroll month is the fallback month for theoretical salary rates
            // when a month has no actual earning heads.
            DateTime pRollMonths = objPRoll_MonthManagement.GetLastMonthOfCreatedPayrollMonth("");
            string financialYearBegin = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            string financialYearEnd = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            DataTable grossCTCdt = new DataTable();
            string SQLCommand = "Select Expression from PRoll_Formula where FormulaId=" + FormulaId;
            string expression = SmartOfficePayroll_ExecuteScalarString(SQLCommand);
            decimal TotalSalaryPayDays = 0, TotalPresentDays = 0, TotalSalaryCalendarDays = 0, TotalAbsentDays = 0, TotalPenaltyDays = 0;
            int PenaltyLateByMinCount = 0;
            int PenaltyEarlyByMinCount = 0;
            SQLCommand = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + financialYearBegin + "# and #" + financialYearEnd + "#";
            DataTable dtPresentDay = new DataTable();
            SmartOfficePayroll_FillDataTable(SQLCommand, "", dtPresentDay);
            // Sums attendance over every stored month of the financial year for this employee,
            // counting a null column as 0.
            foreach (DataRow daPresentDays in dtPresentDay.Rows)
            {
                TotalSalaryPayDays = TotalSalaryPayDays + (daPresentDays["SalaryPayDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDays["SalaryPayDays"]));
                TotalPresentDays = TotalPresentDays + (daPresentDays["PresentDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDays["PresentDays"]));
                TotalSalaryCalendarDays = TotalSalaryCalendarDays + (daPresentDays["SalaryCalendarDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDays["SalaryCalendarDays"]));
                TotalAbsentDays = TotalAbsentDays + (daPresentDays["AbsentDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDays["AbsentDays"]));
                TotalPenaltyDays = TotalPenaltyDays + (daPresentDays["PenaltyDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDays["PenaltyDays"]));
                PenaltyLateByMinCount = PenaltyLateByMinCount + (daPresentDays["TotalLateByMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(daPresentDays["TotalLateByMins"]));
                PenaltyEarlyByMinCount = PenaltyEarlyByMinCount + (daPresentDays["TotalEarlyByMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(daPresentDays["TotalEarlyByMins"]));
            }
            // Adds up the payroll calendar days of every month in the year, whether or not the
            // employee has attendance rows, so a formula can compare days worked with days
            // available.
            decimal TotalActualSalaryCalendarDays = 0;
            DateTime FinancialYearFrom = Convert.ToDateTime(financialYearBegin).Date;
            DateTime FinancialYearTo = Convert.ToDateTime(financialYearEnd).Date;
            // Steps one month at a time from the year's begin date while the date is on or before
            // the end date. For a year running 1 April to 31 March, it visits twelve month starts.
            for (DateTime date = FinancialYearFrom; date <= FinancialYearTo; date = date.AddMonths(1))
            {
                decimal SalaryDaysInMonth = objPRoll_MonthManagement.GetSalaryCalendayDaysByPayrollmonth(date.ToString("yyyy-MM-d"));
                TotalActualSalaryCalendarDays = TotalActualSalaryCalendarDays + SalaryDaysInMonth;
            }


            // The braced yearly totals must be replaced here, before the monthly loop. The later
            // bare replacements of "PresentDays", "AbsentDays" and "SalaryCalendarDays" would
            // otherwise match inside names like {TotalPresentDays} and
            // {TotalActualSalaryCalendarDays} and break them.
            expression = expression.Replace("{TotalPayDays}", TotalSalaryPayDays.ToString());
            expression = expression.Replace("{TotalPresentDays}", TotalPresentDays.ToString());
            expression = expression.Replace("{TotalPenaltyDays}", TotalPenaltyDays.ToString());
            expression = expression.Replace("{TotalSalaryCalendarDays}", TotalSalaryCalendarDays.ToString());
            expression = expression.Replace("{TotalActualSalaryCalendarDays}", TotalActualSalaryCalendarDays.ToString());
            expression = expression.Replace("{TotalAbsentDays}", TotalAbsentDays.ToString());
            expression = expression.Replace("{TotalLateByMins}", PenaltyLateByMinCount.ToString());
            expression = expression.Replace("{TotalEarlyByMins}", PenaltyEarlyByMinCount.ToString());

            //ADD ARREAR PARTIAL DAYS
            if (expression.Contains("TotalLOPArrearDays"))
            {
                // Queried only when the formula uses the arrear placeholder. The value is the sum
                // of ArrearPartialDays over the financial year's payroll months.
                SQLCommand = "select sum(ArrearPartialDays) from PRoll_EmployeeArrear where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + financialYearBegin + "# and #" + financialYearEnd + "#";
                decimal ArrearDays = SmartOfficePayroll_ExecuteScalarDecimal(SQLCommand, "");
                expression = expression.Replace("{TotalLOPArrearDays}", ArrearDays.ToString());
            }
            // Keeps the formula with only the yearly values filled in, so each month can start
            // again from it.
            string TempExpression = expression;
            FinancialYearFrom = Convert.ToDateTime(financialYearBegin).Date;
            FinancialYearTo = Convert.ToDateTime(financialYearEnd).Date;
            for (DateTime date = FinancialYearFrom; date <= FinancialYearTo; date = date.AddMonths(1))
            {
                // Compares the month's start date, not the whole month. If the loop dates fall on
                // the 1st and SalaryCalculateFrom is 15 May, the May row is left out because 1 May
                // is earlier.
                if (date.Date >= SalaryCalculateFrom.Date && date.Date <= DOR.Date)
                {
                    // Resets the formula text, since the previous month's replacements changed it.
                    expression = TempExpression;
                    // Uses the actual earning heads stored for this month first.
                    SQLCommand = "select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeActualEarningSalaryHeads inner join proll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + date.ToString("yyyy-MM-dd") + "#";
                    DataTable TheoriticalSalaryRateDetails = new DataTable();
                    SmartOfficePayroll_FillDataTable(SQLCommand, "", TheoriticalSalaryRateDetails);
                    if (TheoriticalSalaryRateDetails.Rows.Count > 0)
                    {
                        foreach (DataRow r in TheoriticalSalaryRateDetails.Rows)
                        {
                            string ComponetString = "Component{" + r["SalaryHeadName"].ToString() + "}";//for component senario
                            decimal SalaryHeadAmount = Convert.ToDecimal(r["SalaryHeadAmount"]);
                            expression = expression.Replace(ComponetString, SalaryHeadAmount.ToString());
                        }
                    }
                    else
                    {
                        // With no actual heads for the month, this falls back to the theoretical
                        // fixed rates of the last created payroll month. Every such month then
                        // gets the same component amounts.
                        SQLCommand = "select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + pRollMonths.ToString("yyyy-MM-dd") + "#";
                        TheoriticalSalaryRateDetails = new DataTable();
                        SmartOfficePayroll_FillDataTable(SQLCommand, "", TheoriticalSalaryRateDetails);
                        if (TheoriticalSalaryRateDetails.Rows.Count > 0)
                        {
                            foreach (DataRow r in TheoriticalSalaryRateDetails.Rows)
                            {
                                string ComponetString = "Component{" + r["SalaryHeadName"].ToString() + "}";//for component senario
                                decimal SalaryHeadAmount = Convert.ToDecimal(r["SalaryHeadAmount"]);
                                expression = expression.Replace(ComponetString, SalaryHeadAmount.ToString());
                            }
                        }
                    }
                    // Only the first attendance row for the month is used. With no row, the bare
                    // attendance names stay in the formula for the steps below.
                    SQLCommand = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear =#" + date.ToString("yyyy-MM-dd") + "#";
                    DataTable dtEmployeePresentDayAttendance = new DataTable();
                    SmartOfficePayroll_FillDataTable(SQLCommand, "", dtEmployeePresentDayAttendance);

                    if (dtEmployeePresentDayAttendance.Rows.Count > 0)
                    {
                        DataRow daPresentDay = dtEmployeePresentDayAttendance.Rows[0];
                        decimal SalaryPayDays = daPresentDay["SalaryPayDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDay["SalaryPayDays"]);
                        decimal AbsentDays = daPresentDay["AbsentDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDay["AbsentDays"]);
                        decimal PresentDays = daPresentDay["PresentDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDay["PresentDays"]);
                        decimal SalaryCalendarDays = daPresentDay["SalaryCalendarDays"] == System.DBNull.Value ? 0 : Convert.ToDecimal(daPresentDay["SalaryCalendarDays"]);
                        expression = expression.Replace("SalaryPayDays", SalaryPayDays.ToString());
                        expression = expression.Replace("AbsentDays", AbsentDays.ToString());
                        expression = expression.Replace("PresentDays", PresentDays.ToString());
                        expression = expression.Replace("SalaryCalendarDays", SalaryCalendarDays.ToString());
                    }

                    decimal GrossSalary = 0;
                    decimal CTC = 0;
                    // Picks the most recent gross/CTC record whose EffectiveFrom is on or before
                    // the financial year's begin date. The same figures therefore apply to every
                    // month, and both stay 0 when no record matches.
                    SQLCommand = "select top 1 GrossSalary,CTC from EmployeesGrossCTC where #" + financialYearBegin + "#>=EffectiveFrom and EmployeeId=" + EmployeeId + " order by EffectiveFrom desc";
                    SmartOfficePayroll_FillDataTable(SQLCommand, "", grossCTCdt);
                    if (grossCTCdt.Rows.Count > 0)
                    {
                        GrossSalary = Convert.ToDecimal(grossCTCdt.Rows[0]["GrossSalary"]);
                        CTC = Convert.ToDecimal(grossCTCdt.Rows[0]["CTC"]);
                    }
                    // The placeholder is written with a space, as {Gross Salary}, unlike {CTC}.
                    expression = expression.Replace("{Gross Salary}", GrossSalary.ToString());
                    expression = expression.Replace("{CTC}", CTC.ToString());
                    expression = expression.Replace("{CTC}", CTC.ToString());

                    // Replaces any head placeholder still unfilled with 0, so a head with no
                    // amount this month adds nothing. A placeholder naming a head that is not in
                    // Proll_SalaryHeads remains in the text handed to NCalc.
                    if (expression.Contains("Earned{") || expression.Contains("Component{"))
                    {
                        DataTable SalaryHeads = new DataTable();
                        SQLCommand = "select SalaryHeadName from Proll_SalaryHeads";
                        SmartOfficePayroll_FillDataTable(SQLCommand, "", SalaryHeads);
                        foreach (DataRow drSalaryHead in SalaryHeads.Rows)
                        {
                            var SalaryHeadNameString = drSalaryHead["SalaryHeadName"].ToString();
                            expression = expression.Replace("Earned{" + SalaryHeadNameString + "}", "0").Replace("Component{" + SalaryHeadNameString + "}", "0");
                        }
                    }
                    // NCalc parses the substituted text as an arithmetic expression. Evaluate
                    // returns an object whose numeric type depends on the expression, so it is
                    // converted to decimal for the result column.
                    NCalc.Expression e = new NCalc.Expression(expression);
                    object retval = e.Evaluate();
                    var val = Convert.ToDecimal(retval);
                    dt.Rows.Add(new object[] { date, val });
                }
            }

            return dt;
        }
        /// <summary>
        /// Evaluates the gratuity formula once and returns the amount. Service length is taken from
        /// DOJ to DOR in both whole years and months.
        /// </summary>
        public decimal CalculateAdditionalEarning_Gratuity(string EmployeeId, DateTime DOJ, DateTime DOR, string FormulaId)
        {
            EmployeeId = ToNumericIdText(EmployeeId);
            FormulaId = ToNumericIdText(FormulaId);

            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            DateTime pRollMonths = objPRoll_MonthManagement.GetLastMonthOfCreatedPayrollMonth("");
            // Both differences are worked out by the shared DateDiff_int helper from DOJ and DOR,
            // formatted as yyyy-MM-dd.
            int noOfYears = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Year,
                       DOJ.ToString("yyyy-MM-dd"), DOR.ToString("yyyy-MM-dd"));
            int noOfMonths = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Month,
                      DOJ.ToString("yyyy-MM-dd"), DOR.ToString("yyyy-MM-dd"));

            string SQLCommand = "Select Expression from PRoll_Formula where FormulaId=" + FormulaId;
            string expression = SmartOfficePayroll_ExecuteScalarString(SQLCommand);

            // Years use a braced placeholder, but months replace the bare name NoOfMonths anywhere
            // it appears in the text.
            expression = expression.Replace("{No Of Years Service Completed}", noOfYears.ToString());
            expression = expression.Replace("NoOfMonths", noOfMonths.ToString());

            // Salary components come only from the theoretical fixed rates of the last created
            // payroll month, not from actual monthly earnings.
            SQLCommand = "select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + pRollMonths.ToString("yyyy-MM-dd") + "#";
            DataTable TheoriticalSalaryRateDetails = new DataTable();
            SmartOfficePayroll_FillDataTable(SQLCommand, "", TheoriticalSalaryRateDetails);
            if (TheoriticalSalaryRateDetails.Rows.Count > 0)
            {
                foreach (DataRow r in TheoriticalSalaryRateDetails.Rows)
                {
                    string ComponetString = "Component{" + r["SalaryHeadName"].ToString() + "}";//for component senario
                    decimal SalaryHeadAmount = Convert.ToDecimal(r["SalaryHeadAmount"]);
                    expression = expression.Replace(ComponetString, SalaryHeadAmount.ToString());
                }
            }
            // As in the bonus method, any head placeholder still present becomes 0, so the formula
            // can refer to heads this employee does not have.
            if (expression.Contains("Earned{") || expression.Contains("Component{"))
            {
                DataTable SalaryHeads = new DataTable();
                SQLCommand = "select SalaryHeadName from Proll_SalaryHeads";
                SmartOfficePayroll_FillDataTable(SQLCommand, "", SalaryHeads);
                foreach (DataRow r in SalaryHeads.Rows)
                {
                    var SalaryHeadNameString = r["SalaryHeadName"].ToString();
                    expression = expression.Replace("Earned{" + SalaryHeadNameString + "}", "0").Replace("Component{" + SalaryHeadNameString + "}", "0");
                }
            }
            NCalc.Expression e1 = new NCalc.Expression(expression);
            object retval1 = e1.Evaluate();
            // Convert.ToDecimal turns a null result into 0, and throws if the result is not
            // numeric.
            return Convert.ToDecimal(retval1);
        }
    }
}
