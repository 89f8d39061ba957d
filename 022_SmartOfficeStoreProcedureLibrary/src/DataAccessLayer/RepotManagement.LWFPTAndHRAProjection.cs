/*
 * Computes statutory payroll figures for one employee: labour welfare fund contributions,
 * professional tax for a salary month or for an income-tax projection, and HRA exemption figures
 * over a range of months. Each method builds SQL text from inputs that pass through ToSqlDate,
 * ToSqlNumber or ToSqlText, or are typed ints. It runs that text through the inherited
 * SmartOfficePayroll_* query helpers and combines the results in memory. LWF amounts can come from
 * a stored formula: its placeholders are replaced with the employee's month data and the text is
 * evaluated by NCalc. Both PT methods first total the heads flagged IsPTDependOn in the caller's
 * table, then pick the slab rate for that gross. Calls share no state beyond the inherited tenant
 * context and session user.
 */
using eTimeMate_Library;
using static eTimeMate_Library.CommonFunction;
using System;
using System.Data;
using System.Linq;
using System.Text;
using SmartOfficeStoreProcedureLibrary.Models;
using NCalc;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RepotManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns employee contribution, employer contribution, then two more values: when both
        /// formula ids are positive these are the two amounts times 12, otherwise they repeat the
        /// first two. IsZeroLWF returns four zeros before any query runs.
        /// </summary>
        public Tuple<decimal, decimal, decimal, decimal> CalculateLWF(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable, bool IsZeroLWF, int StateId, string Gender, int MonthMultiply = 1)
        {
            // SalaryMonth is parsed before the IsZeroLWF check, so even a zero-LWF call throws
            // FormatException on an unparseable month.
            DateTime effectivefrom = Convert.ToDateTime(SalaryMonth);
            string SalaryMonthDate = effectivefrom.ToString("yyyy-MM-dd");
            if (IsZeroLWF)
                return Tuple.Create(Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0));
            else
            {
                // Both totals start at zero, so a state with no set periods and no formulas yields
                // (0, 0, 0, 0).
                decimal EmployeeContribution = 0;
                decimal EmployerContribution = 0;
                DateTime ContributionPeroid1;
                DateTime ContributionPeroid2;
                DateTime ContributionPeroid3;
                // A year of 1900 marks a period as unset in the checks below; the locals start at
                // that value.
                ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
                ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
                ContributionPeroid3 = Convert.ToDateTime("1900-01-01");
                // Every lookup in this method takes the newest PRoll_LaborWelfareDetails row for
                // the state whose EffectiveFrom is on or before the salary month. The date sits
                // between # delimiters in yyyy-MM-dd form.
                ContributionPeroid1 = SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid1 from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                ContributionPeroid2 = SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid2 from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                ContributionPeroid3 = SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid3 from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                // A positive formula id points at a PRoll_Formula row, and the formula replaces
                // the flat amounts further down.
                int EmployeeContriFormula = SmartOfficePayroll_ExecuteScalarInt("select top 1 EmployeeContriFormula from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                int EmployerContriFormula = SmartOfficePayroll_ExecuteScalarInt("select top 1 EmployerContriFormula from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                // Each set period adds the same row's flat contribution once more. For example, an
                // employee rate of 10 with all three periods set gives 30, and with only the first
                // set gives 10.
                if (!(ContributionPeroid1.Year == 1900))
                {
                    EmployeeContribution = EmployeeContribution + SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                    EmployerContribution = EmployerContribution + SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                }
                if (!(ContributionPeroid2.Year == 1900))
                {
                    EmployeeContribution = EmployeeContribution + SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                    EmployerContribution = EmployerContribution + SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                }
                if (!(ContributionPeroid3.Year == 1900))
                {
                    EmployeeContribution = EmployeeContribution + SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                    EmployerContribution = EmployerContribution + SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution from PRoll_LaborWelfareDetails where #" + SalaryMonthDate + "#>=EffectiveFrom and StateId=" + StateId + " order by EffectiveFrom desc", "");
                }
                // Only when both sides use formulas are the last two tuple values multiplied by
                // 12.
                bool SetToSalaryStructure = EmployeeContriFormula > 0 && EmployerContriFormula > 0;
                // A formula result overwrites the flat sum for that side instead of adding to it.
                // With only the employee formula set, the employer keeps the flat sum.
                if (EmployeeContriFormula > 0)
                    EmployeeContribution = CalculateFormulaValueForLWF(EmployeeContriFormula.ToString(), SalaryMonth, EmployeeId);
                if (EmployerContriFormula > 0)
                    EmployerContribution = CalculateFormulaValueForLWF(EmployerContriFormula.ToString(), SalaryMonth, EmployeeId);
                // For example, formula results 25 and 50 return (25, 50, 300, 600).
                if (SetToSalaryStructure)
                    return Tuple.Create(EmployeeContribution, EmployerContribution, EmployeeContribution * 12, EmployerContribution * 12);
                else
                    return Tuple.Create(EmployeeContribution, EmployerContribution, EmployeeContribution, EmployerContribution);
            }
        }

        /// <summary>
        /// Loads the expression text for FormulaId, and a blank or missing expression gives 0.
        /// Placeholders are then replaced in this order: Earned{head} with this month's theoretical
        /// fixed amount per head, any remaining known head names with 0, then calendar days, gross,
        /// CTC and present days. NCalc evaluates the result and it is converted to decimal. Any
        /// placeholder not matched by these steps stays in the text handed to NCalc.
        /// </summary>
        private decimal CalculateFormulaValueForLWF(string FormulaId, string SalaryMonth, string EmployeeId)
        {
            string Qry = "Select Expression from PRoll_Formula where FormulaId=" + FormulaId + "";
            string Expression = SmartOfficePayroll_ExecuteScalarString(Qry, "");
            if (string.IsNullOrWhiteSpace(Expression))
            {
                return decimal.Zero;
            }
            else
            {
                decimal SalaryPayDays = 0;
                decimal PresentDays = 0;
                decimal TotalSalaryCalendarDays = 0;
                decimal AbsentDays = 0;
                EmployeeManagement objEmployee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // long.Parse throws on a non-numeric EmployeeId, before any of the queries below
                // run.
                string EmployeeIdValue = ToSqlNumber(EmployeeId);
                string SalaryMonthDate = ToSqlDate(SalaryMonth);
                Qry = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeIdValue + " and SalaryMonthYear = #" + SalaryMonthDate + "#";
                DataTable objPRoll_EmployeeActualPresentDaysDataTable = SmartOfficePayroll_ReturnDataTable(Qry, "");
                Qry = "Select * from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join PRoll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId where employeeid=" + EmployeeIdValue + " and SalaryMonthYear=#" + SalaryMonthDate + "#";
                DataTable PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails = SmartOfficePayroll_ReturnDataTable(Qry, "");
                // Supplies the GrossSalary and CTC columns; only the first returned row is read.
                DataTable objGetEmployeeGrosCTCByEmployeeIdAndSalaryMonth = objEmployee.GetEmployeeGrosCTCByEmployeeIdAndSalaryMonth(EmployeeId, SalaryMonth);


                // All present-day rows for the month are summed, and a null column counts as zero.
                // For example, two rows of 15 and 16 calendar days give 31.
                foreach (DataRow dr in objPRoll_EmployeeActualPresentDaysDataTable.Rows)
                {
                    SalaryPayDays += dr["SalaryPayDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["SalaryPayDays"]);
                    PresentDays += dr["PresentDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["PresentDays"]);
                    TotalSalaryCalendarDays += dr["SalaryCalendarDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["SalaryCalendarDays"]);
                    AbsentDays += dr["AbsentDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["AbsentDays"]);
                }
                foreach (DataRow dr in PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.Rows)
                {
                    // Convert.ToInt16 throws OverflowException for a head id above 32767.
                    int SalaryHeadId = Convert.ToInt16(dr["SalaryHeadId"]);
                    decimal SalaryHeadAmount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                    string SalaryHeadName = Convert.ToString(dr["SalaryHeadName"]);
                    // Matching is an exact, case-sensitive string replace. For example, head Basic
                    // at 15000 turns "Earned{Basic}*0.1" into "15000*0.1".
                    SalaryHeadName = "Earned{" + SalaryHeadName + "}";
                    Expression = Expression.Replace(SalaryHeadName, (SalaryHeadAmount).ToString());
                }
                // Heads without a theoretical row this month still appear as Earned{Name}. Every
                // head name in proll_SalaryHeads is replaced with 0 so the expression has only
                // numbers left where it names a known head.
                if (Expression.Contains("Earned{"))
                {
                    string Query = "Select SalaryHeadName from proll_SalaryHeads";
                    DataTable SalaryHeadName = new DataTable();
                    SmartOfficePayroll_FillDataTable(Query, "", SalaryHeadName, "");
                    foreach (DataRow dr in SalaryHeadName.Rows)
                    {
                        string SalaryName = dr["SalaryHeadName"].ToString();
                        SalaryName = "Earned{" + SalaryName + "}";
                        Expression = Expression.Replace(SalaryName, "0");
                    }
                }
                // Both {Salary Calendar Days} and {TotalSalaryCalendarDays} take the same summed
                // calendar-day total.
                Expression = Expression.Replace("{Salary Calendar Days}", (TotalSalaryCalendarDays).ToString());
                // With no gross/CTC row, {Gross Salary} and {CTC} are left in the expression
                // unchanged.
                if (objGetEmployeeGrosCTCByEmployeeIdAndSalaryMonth.Rows.Count > 0)
                {
                    Expression = Expression.Replace("{Gross Salary}", objGetEmployeeGrosCTCByEmployeeIdAndSalaryMonth.Rows[0]["GrossSalary"].ToString());
                    Expression = Expression.Replace("{CTC}", objGetEmployeeGrosCTCByEmployeeIdAndSalaryMonth.Rows[0]["CTC"].ToString());
                }
                Expression = Expression.Replace("{TotalPresentDays}", (PresentDays).ToString());
                Expression = Expression.Replace("{TotalSalaryCalendarDays}", (TotalSalaryCalendarDays).ToString());

                NCalc.Expression e = new NCalc.Expression(Expression);
                return Convert.ToDecimal(e.Evaluate());
            }
        }
        /// <summary>
        /// Returns (PT amount, LastMonth, LastMonthAmount) from the matched slab row. IsZeroPT, or
        /// a PTGroupId of zero or less, returns (0, 0, 0) without querying.
        /// </summary>
        public Tuple<decimal, int, decimal> CalculatePT(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable, bool IsZeroPT, int PTGroupId, string Gender, int MonthMultiply = 1)
        {
            decimal GrossEarning = 0;
            decimal PTProfessionTax = 0;
            int PTRemoveMonth = 0;
            decimal PTRemoveAmount = 0;

            if (IsZeroPT)
            {
                PTProfessionTax = 0;
                GrossEarning = 0;
            }
            else if (!IsZeroPT && PTGroupId > 0)
            {
                // For each flagged head, the first row with that SalaryHeadId supplies the amount.
                // For example, flagged Basic 12000 and HRA 4800 give GrossEarning 16800.
                DataRow[] drsPTHead = objSalaryStructureHeadsDataTable.Select("IsPTDependOn=1");
                foreach (DataRow dr in drsPTHead)
                {
                    DataRow EarnedTranche = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"]).FirstOrDefault();
                    if (EarnedTranche != null)
                        GrossEarning += Convert.ToDecimal(EarnedTranche["SalaryHeadAmount"]);
                }
                string SalaryMonthDate = ToSqlDate(SalaryMonth);
                string GenderText = ToSqlText(Gender);
                string ReturnPeriod = "";
                // ReturnPeriod decides below whether the monthly rate stands or the half-yearly
                // path replaces it.
                ReturnPeriod = SmartOfficePayroll_ExecuteScalarString("select ReturnPeriod from PRoll_PTGroup where PTGroupId=" + PTGroupId + "", "");
                // Picks the newest rate row on or before the month for this group and gender whose
                // slab contains the gross. SQL BETWEEN includes both MiniumSlab and MaxiumSlab.
                PTProfessionTax = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                int PTRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                var PTRemoveRateId = 0;


                // LastMonth, LastMonthAmount and the rate id all come from the same slab filter as
                // the rate above.
                PTRemoveMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonth from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom  and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                PTRemoveAmount = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonthAmount from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom  and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                PTRemoveRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom  and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");

                // The LastMonth override applies only when MonthMultiply is 1. For example,
                // LastMonth 2 with a February salary month replaces the rate with LastMonthAmount.
                if (PTRemoveMonth > 0 && MonthMultiply == 1)
                {
                    if (Convert.ToDateTime(SalaryMonth).Month == PTRemoveMonth)
                    {
                        PTProfessionTax = PTRemoveAmount;
                        PTRateId = PTRemoveRateId;

                    }
                }

                decimal deductedPT = 0;
                string MonthFrom = "";
                string MonthTo = "";
                int Month = 0;
                int year = 0;
                // Month and year come from the same parse of SalaryMonth used throughout.
                Month = Convert.ToDateTime(SalaryMonth).Month;
                year = Convert.ToDateTime(SalaryMonth).Year;
                int year1 = 0;

                // Half Yearly groups pay nothing in other months; March and September take the
                // whole half-year's tax.
                if (ReturnPeriod == "Half Yearly")
                {
                    PTProfessionTax = 0;

                    if (Convert.ToDateTime(SalaryMonth).Month == 3 || Convert.ToDateTime(SalaryMonth).Month == 9)
                    {
                        // March belongs to the half-year that started in the previous calendar
                        // year, and September to the current one.
                        if (Month <= 3)
                            year1 = year - 1;
                        else
                            year1 = year;
                        if (Convert.ToDateTime(SalaryMonth).Month == 9)
                        {
                            // For a 2024-09 salary month the window is 2024-04-01 to 2024-08-01.
                            // Stored PT gross for those months plus this month's gross picks the
                            // slab.
                            MonthFrom = year1 + "-04-01";
                            MonthTo = year1 + "-08-01";
                            deductedPT = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(PTGrossAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + ToSqlNumber(EmployeeId) + " and SalaryMonthYear between #" + MonthFrom + "# and #" + MonthTo + "#", "");
                            deductedPT = deductedPT + GrossEarning;
                            PTProfessionTax = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and  #" + SalaryMonthDate + "#>=EffectiveFrom and " + deductedPT + " between MiniumSlab and MaxiumSlab  and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                        }
                        else if (Convert.ToDateTime(SalaryMonth).Month == 3)
                        {

                            string MinusOneYearEarning = "";
                            string CurEarning = "";
                            // For a 2025-03 salary month the window is 2024-10-01 to 2025-02-01,
                            // built from the salary month's calendar year.
                            MinusOneYearEarning = (year - 1).ToString() + "-10-01";
                            CurEarning = (year).ToString() + "-02-01";

                            deductedPT = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(PTGrossAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + ToSqlNumber(EmployeeId) + " and SalaryMonthYear between #" + MinusOneYearEarning + "# and #" + CurEarning + "#", "");
                            deductedPT = deductedPT + GrossEarning;
                            // The slab is chosen by the six-month total, but the rate stored on it
                            // is returned as is.
                            PTProfessionTax = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and  #" + SalaryMonthDate + "#>=EffectiveFrom and " + deductedPT + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");

                        }
                    }
                }


            }
            // In the half-yearly case the last two values still come from the single-month slab
            // lookup.
            return Tuple.Create(PTProfessionTax, PTRemoveMonth, PTRemoveAmount);

        }

        /// <summary>
        /// Returns (rent paid, summed monthly exemption, total HRA received, summed rent minus 10%
        /// of base, summed 40% or 50% of base) for each month from BeginMonth to EndMonth. An empty
        /// range returns all zeros. IsZeroHRA zeroes every value except total HRA received.
        /// </summary>
        public Tuple<decimal, decimal, decimal, decimal, decimal> EmployeeHRAForProjection(bool IsZeroHRA, int EmployeeId, DateTime BeginMonth, DateTime EndMonth, int FinancialYear, DataTable objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable)
        {
            // The flag is fixed to true here, so the else branch below gives the result.
            bool IsComputationMethodIsPRORATA = true;
            EmployeeManagement _objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Employee objEmployee = _objEmployeeManagement.GetEmployeeDetails(EmployeeId, "");
            CompanyManagement _objCompanyManagement = new CompanyManagement(_tenantDbContext, objSessionSystemUser);
            Company objCompany = _objCompanyManagement.GetCompanyDetails(objEmployee.CompanyId);
            DateTime DOJ = objEmployee.DOJ;
            DateTime DOL = objEmployee.DOR;
            int IsRevisionApplicable = 1;
            decimal EarnedHouseRent = 0;
            StringBuilder sb = new StringBuilder();
            if (!IsComputationMethodIsPRORATA)
            {

                DateTime QueryBeginMonth = BeginMonth;
                DateTime QueryEndMonth = EndMonth;

                decimal TotalHRAReceived = 0;
                DataRow[] drsBasic = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSExemptionReferenceId=3");
                foreach (DataRow dr in drsBasic)
                    TotalHRAReceived += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                decimal Basic10Percent = 0;
                decimal ActualHRA = 0;
                decimal BasicAndDA = 0;
                decimal HRAExempt = 0;
                int Days = 0;
                DateTime EndOnMar = Convert.ToDateTime((FinancialYear + 1) + "-03-31");
                if (!(DOJ.Year == 1900))
                    Days = Math.Abs(CommonFunction.DateDiff_int(DateInterval.Day, DOJ, EndOnMar));
                if (DOL < EndOnMar)
                {
                    if (!(DOJ.Year == 1900))

                        Days = Math.Abs(CommonFunction.DateDiff_int(DateInterval.Day, DOJ, DOL));
                }
                string Qry = "Select Top 1 DeclaredAmount from proll_EmployeeTDSExemption where FinancialYear=" + FinancialYear + " and TDSExemptionId=1 and EmployeeId=" + EmployeeId;
                ActualHRA = SmartOfficePayroll_ExecuteScalarDecimal(Qry, "");

                DataRow[] drsHRA = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear >= '" + QueryBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryMonthYear<='" + QueryEndMonth.ToString("yyyy-MM-dd") + "'");
                foreach (DataRow dr in drsHRA)
                    BasicAndDA += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                Basic10Percent = ActualHRA - BasicAndDA * Convert.ToDecimal(0.1);
                decimal Basic40Percent = 0;
                if (IsRevisionApplicable == 0)
                    Basic40Percent = BasicAndDA * Convert.ToDecimal(0.4);
                else
                    Basic40Percent = BasicAndDA * Convert.ToDecimal(0.5);

                decimal TotHRAExempt = 0;
                decimal TotALlowance = 0;
                decimal tot40PercentAllowance = 0;

                if (TotalHRAReceived > Basic10Percent)
                    TotALlowance = Basic10Percent;
                else
                    TotALlowance = TotalHRAReceived;
                if (TotALlowance > Basic40Percent)
                    tot40PercentAllowance = Basic40Percent;
                else
                    tot40PercentAllowance = TotALlowance;
                TotHRAExempt = tot40PercentAllowance;

                if (TotHRAExempt < 0)
                    TotHRAExempt = 0;

                HRAExempt = TotHRAExempt;
                return Tuple.Create(ActualHRA, HRAExempt, TotalHRAReceived, Basic10Percent, Basic40Percent);
            }
            else
            {
                DateTime QueryBeginMonth = BeginMonth;
                DateTime QueryEndMonth = EndMonth;
                bool IsMetro = false;
                // Each month re-reads IsMetro inside the loop, so this first value only stands
                // when the range is empty.
                IsMetro = SmartOfficePayroll_ExecuteScalarBool("select IsMetro from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + QueryBeginMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");


                decimal TotalHRAReceived = 0;
                decimal Basic10Percent = 0;
                decimal ActualRentPaid = 0;
                decimal TotalActualHRAReceived = 0;
                decimal IncomeFromSalaryLessHRAExemption = 0;
                decimal _40PctofSalary = 0;
                decimal LowestOfThree = 0;
                // Steps one calendar month from BeginMonth up to EndMonth inclusive. For example,
                // 2024-04-01 to 2025-03-01 runs 12 times. Rows match only when their
                // SalaryMonthYear equals i formatted as yyyy-MM-dd, so the day part of BeginMonth
                // matters.
                for (var i = QueryBeginMonth; i <= QueryEndMonth; i = i.AddMonths(1))
                {
                    IsMetro = SmartOfficePayroll_ExecuteScalarBool("select IsMetro from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + i.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
                    decimal TotalHRAReceivedtmp = 0;
                    DataRow[] drsCurTranches = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSRefId=3 and SalaryMonthYear='" + i.ToString("yyyy-MM-dd") + "'");
                    // A month with no HRA rows reuses TotalHRAReceived from an earlier month, and
                    // that holds the sum of the head amounts read there. Before any month has rows
                    // the value is 0.
                    if (drsCurTranches.Length == 0)
                        TotalHRAReceivedtmp = TotalHRAReceivedtmp + TotalHRAReceived;//static amount
                    else
                    {
                        // Reset only when the month has rows, so the carry value is always the
                        // last month that had HRA heads.
                        TotalHRAReceived = 0;
                        foreach (DataRow dr in drsCurTranches)
                        {
                            // The month's figure uses the caller table's amount plus any arrear
                            // for that head and month.
                            TotalHRAReceivedtmp = TotalHRAReceivedtmp + Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            string sHeadId = dr["SalaryHeadId"].ToString();
                            string Qry = "select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where employeeid=" + EmployeeId + " and SalaryMonthYear=#" + i.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + sHeadId;
                            // This sums the heads' amounts for carry-forward, while arrears are
                            // added to the month's total alone.
                            TotalHRAReceived += SmartOfficePayroll_ExecuteScalarDecimal(Qry, "");
                            string Qry1 = "select ArrearAmount from PRoll_EmployeeArrearAmount where employeeid=" + EmployeeId + " and ArrearEarnedMonth=#" + i.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + sHeadId;
                            decimal ArrearAmount = SmartOfficePayroll_ExecuteScalarDecimal(Qry1, "");
                            TotalHRAReceivedtmp = TotalHRAReceivedtmp + ArrearAmount;
                        }
                    }
                    // sb collects a per-month trace of the intermediate figures.
                    sb.AppendLine("ActualHRAReceivedTheoritical - " + TotalHRAReceivedtmp + " Month - " + i.ToString("dd-MMM-yyyy"));
                    TotalActualHRAReceived = TotalActualHRAReceived + TotalHRAReceivedtmp;

                    decimal ActualRentPaidTmp = 0;
                    decimal Basic10Percenttmp = 0;
                    decimal RentLess10PctBasic = 0;


                    // Rent is read per month; a month's rent comes from its own row and is not
                    // carried forward.
                    ActualRentPaidTmp = SmartOfficePayroll_ExecuteScalarDecimal("select RentPaidAmount from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + i.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");

                    // Base heads are TDSRefId 2 or 12 and follow the same carry-forward as HRA.
                    // Basic10Percent holds the summed base amounts, and the 0.1 factor is applied
                    // further down.
                    DataRow[] drsCurrBasicTranches = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSRefId in (2,12) and SalaryMonthYear='" + i.ToString("yyyy-MM-dd") + "'");
                    if (drsCurrBasicTranches.Length == 0)
                        Basic10Percenttmp = Basic10Percenttmp + Basic10Percent;
                    else
                    {
                        Basic10Percent = 0;
                        foreach (DataRow dr in drsCurrBasicTranches)
                        {
                            Basic10Percenttmp = Basic10Percenttmp + Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            string sHeadId = dr["SalaryHeadId"].ToString();
                            string Qry = "select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where employeeid=" + EmployeeId + " and SalaryMonthYear=#" + i.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + sHeadId;
                            Basic10Percent += SmartOfficePayroll_ExecuteScalarDecimal(Qry, "");

                            string Qry1 = "select ArrearAmount from PRoll_EmployeeArrearAmount where employeeid=" + EmployeeId + " and ArrearEarnedMonth=#" + i.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + sHeadId;
                            decimal ArrearAmount = SmartOfficePayroll_ExecuteScalarDecimal(Qry1, "");
                            Basic10Percenttmp = Basic10Percenttmp + ArrearAmount;

                        }
                    }


                    // Rent is totalled before the 10% deduction, so the first tuple value is the
                    // plain rent sum.
                    ActualRentPaid = ActualRentPaid + ActualRentPaidTmp;
                    // For example, rent 20000 and base 30000 give 20000 - 3000 = 17000. The trace
                    // line records the value before a negative result is raised to 0.
                    RentLess10PctBasic = ActualRentPaidTmp - Basic10Percenttmp * Convert.ToDecimal(0.1);
                    sb.AppendLine("RentPaid-10%(Basic+DA - " + RentLess10PctBasic + " Month - " + i.ToString("dd-MMM-yyyy"));

                    if (RentLess10PctBasic < 0)
                        RentLess10PctBasic = 0;
                    IncomeFromSalaryLessHRAExemption = IncomeFromSalaryLessHRAExemption + RentLess10PctBasic;
                    decimal Basic40Percenttmp = 0;
                    // Metro months use 50% of base and others 40%. For example, base 30000 gives
                    // 15000 or 12000.
                    if (!IsMetro)
                        Basic40Percenttmp = Basic10Percenttmp * Convert.ToDecimal(0.4);
                    else
                        Basic40Percenttmp = Basic10Percenttmp * Convert.ToDecimal(0.5);
                    sb.AppendLine("40% Basic+DA  - " + Basic40Percenttmp + " Month - " + i.ToString("dd-MMM-yyyy"));
                    _40PctofSalary = _40PctofSalary + Basic40Percenttmp;
                    // The month's exemption is the lowest of HRA received (with arrears), rent
                    // minus 10% of base, and the 40%/50% figure. For example, 10000, 17000 and
                    // 12000 give 10000.
                    decimal[] decimals = new decimal[] { TotalHRAReceivedtmp, RentLess10PctBasic, Basic40Percenttmp };
                    if (LowestOfThree < 0)
                        LowestOfThree = 0;
                    decimal TotHRAExempt = decimals.Min();
                    if (TotHRAExempt < 0)
                        TotHRAExempt = 0;
                    sb.AppendLine("LowestOfThree  - " + TotHRAExempt + " Month - " + i.ToString("dd-MMM-yyyy"));
                    // Monthly minimums are summed, so the exemption is computed month by month and
                    // not from yearly totals.
                    LowestOfThree = LowestOfThree + TotHRAExempt;
                }
                if (LowestOfThree < 0)
                    LowestOfThree = 0;
                // The queries above have already run. Only the returned figures are replaced, with
                // zeros except the HRA received total.
                if (IsZeroHRA)
                {
                    _40PctofSalary = 0;
                    IncomeFromSalaryLessHRAExemption = _40PctofSalary;
                    LowestOfThree = _40PctofSalary;
                    ActualRentPaid = _40PctofSalary;
                    return Tuple.Create(ActualRentPaid, LowestOfThree, TotalActualHRAReceived, IncomeFromSalaryLessHRAExemption, _40PctofSalary);
                }
                else
                    return Tuple.Create(ActualRentPaid, LowestOfThree, TotalActualHRAReceived, IncomeFromSalaryLessHRAExemption, _40PctofSalary);
            }
        }
        /// <summary>
        /// Returns one figure: the monthly PT rate times the number of months from the employee's
        /// first theoretical salary month in BeginMonth..EndMonth up to March of FinancialYears +
        /// 1. IsZeroPT, or a PTGroupId of zero or less, leaves the rate at 0, so the result is 0.
        /// </summary>
        public decimal CalculatePTForITProj(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable, bool IsZeroPT, int PTGroupId, string Gender, int FinancialYears, DateTime BeginMonth, DateTime EndMonth)
        {
            decimal GrossEarning = 0;
            decimal PTProfessionTax = 0;

            if (IsZeroPT)
            {
                PTProfessionTax = 0;
                GrossEarning = 0;
            }
            else if (!IsZeroPT && PTGroupId > 0)
            {
                // Gross is built as in CalculatePT: for each flagged head, the first row with that
                // SalaryHeadId adds its amount.
                DataRow[] drsPTHead = objSalaryStructureHeadsDataTable.Select("IsPTDependOn=1");
                foreach (DataRow dr in drsPTHead)
                {
                    DataRow EarnedTranche = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"]).FirstOrDefault();
                    if (EarnedTranche != null)
                        GrossEarning += Convert.ToDecimal(EarnedTranche["SalaryHeadAmount"]);
                }
                string SalaryMonthDate = ToSqlDate(SalaryMonth);
                string GenderText = ToSqlText(Gender);
                string ReturnPeriod = "";
                ReturnPeriod = SmartOfficePayroll_ExecuteScalarString("select ReturnPeriod from PRoll_PTGroup where PTGroupId=" + PTGroupId + "", "");
                // Same slab selection as in CalculatePT: newest effective row for the group and
                // gender whose inclusive slab contains the gross.
                PTProfessionTax = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                int PTRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                var PTRemoveMonth = 0;
                decimal PTRemoveAmount = 0;
                var PTRemoveRateId = 0;


                PTRemoveMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonth from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom  and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                PTRemoveAmount = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonthAmount from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom  and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");
                PTRemoveRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + SalaryMonthDate + "#>=EffectiveFrom  and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");

                // Unlike CalculatePT there is no MonthMultiply condition: a matching month number
                // always takes LastMonthAmount.
                if (PTRemoveMonth > 0)
                {
                    if (Convert.ToDateTime(SalaryMonth).Month == PTRemoveMonth)
                    {
                        PTProfessionTax = PTRemoveAmount;
                        PTRateId = PTRemoveRateId;

                    }

                }


                string MonthFrom = "";
                string MonthTo = "";
                int byHalfMonth = Convert.ToDateTime(SalaryMonth).Month;
                int byHalfYear = Convert.ToDateTime(SalaryMonth).Year;
                int year = 0;

                // Half Yearly groups get 0 except in March and September, where the rate is looked
                // up again.
                if (ReturnPeriod == "Half Yearly")
                {
                    PTProfessionTax = 0;

                    if (Convert.ToDateTime(SalaryMonth).Month == 3 || Convert.ToDateTime(SalaryMonth).Month == 9)
                    {
                        // March maps to the previous calendar year and September to the current
                        // one, as in CalculatePT.
                        if (byHalfMonth <= 3)
                            year = byHalfYear - 1;
                        else
                            year = byHalfYear;
                        if (Convert.ToDateTime(SalaryMonth).Month == 9)
                        {
                            MonthFrom = year + "-04-01";
                            MonthTo = year + "-08-01";

                            // This lookup uses the month's own GrossEarning, not a six-month total
                            // as CalculatePT does.
                            PTProfessionTax = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and  #" + SalaryMonthDate + "#>=EffectiveFrom and " + GrossEarning + " between MiniumSlab and MaxiumSlab  and Gender='" + GenderText + "' order by EffectiveFrom desc", "");

                        }
                        else if (Convert.ToDateTime(SalaryMonth).Month == 3)
                        {

                            string MinusOneYearEarning = "";
                            string CurEarning = "";
                            MinusOneYearEarning = (year - 1).ToString() + "-10-01";
                            CurEarning = (year).ToString() + "-02-01";

                            PTProfessionTax = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and  #" + SalaryMonthDate + "#>=EffectiveFrom and " + GrossEarning + " between MiniumSlab and MaxiumSlab and Gender='" + GenderText + "' order by EffectiveFrom desc", "");

                        }
                    }
                }


            }
            // This runs on every path, including the zero-PT ones, and finds the earliest
            // theoretical salary month in the given range.
            var PTRemoveMonthDB = SmartOfficePayroll_ExecuteScalarDateTime("Select Top 1 SalaryMonthYear from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId = " + ToSqlNumber(EmployeeId) + " and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  order by SalaryMonthYear asc", "");
            // Counts months with CommonFunction.DateDiff_int up to the first of March after
            // FinancialYears. For example, if that count is 11 and the rate is 200, the result is
            // 2200.
            var NoOfMOnths = CommonFunction.DateDiff_int(DateInterval.Month, PTRemoveMonthDB, Convert.ToDateTime((FinancialYears + 1) + "-03-01"));
            PTProfessionTax = PTProfessionTax * NoOfMOnths;
            return PTProfessionTax;
        }

        /// <summary>
        /// Normalises any date Convert.ToDateTime can parse to yyyy-MM-dd for the #...# literals,
        /// and throws FormatException otherwise.
        /// </summary>
        private static string ToSqlDate(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Round-trips through long, so only an optional minus sign and digits reach the SQL.
        /// Non-numeric or out-of-range text throws.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return long.Parse(value).ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' literal. A null input stays
        /// null, which string concatenation then inserts as empty text.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
