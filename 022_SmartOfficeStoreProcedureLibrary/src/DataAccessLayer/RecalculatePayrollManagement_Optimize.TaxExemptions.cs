/*
 * Computes one employee's income-tax exemptions for a payroll recalculation: house rent allowance,
 * the 80GG rent deduction, and the Chapter VI-A deductions (including 80D, 80CCD(2) and 80G) with
 * house-property adjustments. Each method reads per-employee data already loaded into shared
 * dictionaries and tables: actual earnings and arrears up to SalaryMonthDateTime, fixed-rate rows
 * for later months, rent rows and exemption rows. Results are written through
 * SmartOfficePayroll_ExecuteNonQuery, and shared running fields such as TotalTaxableIncome,
 * AllchapterITExemptionExceptHRA, TotalExemptedAmount and EligibleHRAExemption are updated.
 * Calculate80GG reads TotalTaxableIncome, which CalculateChapter6Exemption sets, so its result
 * depends on the value that field holds when it is called. Under the new regime, CalculateHRA and
 * Calculate80GG add nothing, and Chapter VI-A reduces to the employer NPS deduction and the
 * new-regime standard deduction.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        #region HRA
        /// <summary>
        /// Rebuilds the HRA exemption for one employee and financial year. It clears the year's
        /// monthly and summary rows, then handles each month that has a rent row. For that month it
        /// takes the least of three figures: the amount received, rent less 10% of the base, and a
        /// 40% or 50% share of the base. It inserts one monthly row per such month and finally one
        /// yearly summary row.
        /// </summary>
        private void CalculateHRA(string SalaryMonth, int EmployeeId)
        {
            string SQLCommandText = "";
            DateTime FYBeginMonth = Convert.ToDateTime(FinalcialYearBeginMonth);
            DateTime FYEndMonth = Convert.ToDateTime(FinalcialYearEndMonth);
            DateTime SMonth = Convert.ToDateTime(FinalcialYearBeginMonth);
            DateTime EMonth = Convert.ToDateTime(FinalcialYearEndMonth);
            // Deleting first makes a rerun for the same employee and year replace the monthly rows
            // instead of adding to them.
            string RentPaidSQLCommandText = new System.Text.StringBuilder("delete from Proll_MonthlyHRACalculation where EmployeeId=").Append(EmployeeId).Append(" and PayrollMonth between #").Append(FYBeginMonth.ToString("yyyy-MM-dd")).Append("# and #").Append(FYEndMonth.ToString("yyyy-MM-dd")).Append("#").ToString();
            base.SmartOfficePayroll_ExecuteNonQuery(RentPaidSQLCommandText);
            // The yearly summary row is deleted as well, so it is rebuilt below from this run's
            // figures only.
            string SQLcheckIsExists = new System.Text.StringBuilder("delete from  PRoll_EmployeeHRATaxComputation where EmployeeId=").Append(EmployeeId).Append(" and FinancialYear=").Append(FinancialYear).ToString();
            base.SmartOfficePayroll_ExecuteNonQuery(SQLcheckIsExists);
            // Both deletes run before this return, so a new-regime employee ends up with no HRA
            // rows for the year and no summary row.
            if (IsNewTaxRegime)
                return;

            decimal HRAExemption = 0;
            bool IsNonMetro = false;
            // Yearly accumulators written into the summary row: rent, amount received, the 40%/50%
            // shares and rent less 10% of the base.
            decimal TotalActualHRA = 0; decimal TotalRentPaid = 0; decimal SumOfBasicCalc = 0;
            decimal RentPaidLess10Basic = 0;
            // Always true here, so arrear amounts earned in a month are always added to that
            // month's actual figures.
            bool IsArrearIncluded = true;
            // Without rent rows for the employee the loop is skipped. Only the summary row is
            // inserted, with zero sums, and its HRAExemption column takes EligibleHRAExemption as
            // that field stands.
            if (Master_EmployeeMonthlyRentPaidDictionary.TryGetValue(EmployeeId, out DataRow[] EmployeeMonthlyRentPaidDataRow))
            {
                var EmployeeMonthlyRentPaidDataTable = EmployeeMonthlyRentPaidDataRow.CopyToDataTable();
                // Walks month-start dates from the first to the last month of the year; a month
                // with no matching RentPaidMonth row adds nothing.
                for (; SMonth <= EMonth; SMonth = SMonth.AddMonths(1))
                {

                    // FirstOrDefault keeps a single rent row even if several share the same month.
                    DataRow Row = EmployeeMonthlyRentPaidDataTable.Select("RentPaidMonth='" + SMonth.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    if (Row != null)
                    {
                        // A true IsMetro value selects the 50% share further below; false selects
                        // the 40% share.
                        IsNonMetro = CommonFunction.GetBool(Row, "IsMetro");
                        decimal ActualHRAReceived = 0;
                        decimal SalaryAmount = 0; decimal ArrearAmount = 0;

                        decimal RentPaidAmount = 0; decimal TotalBasicAmount = 0;
                        decimal HRAEligibleToExempt = 0;
                        decimal HRAExemptionPerMonth = 0;
                        decimal Basic40Per = 0;
                        // Months up to the salary month use posted actual earnings plus arrears
                        // earned in that month. Later months use the fixed-rate rows, which are
                        // not filtered by month, so every future month repeats the same projected
                        // amount.
                        if (SMonth <= SalaryMonthDateTime)
                        {
                            // Rows with TDSExemptionReferenceId 3 make up the amount stored as
                            // ActualHRAReceived.
                            DataRow[] BasicDr = EmployeeActualEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId=3 and SalaryMonthYear='" + SMonth.ToString("yyyy-MM-dd") + "'");
                            foreach (var dr in BasicDr)
                            {
                                SalaryAmount += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            }
                            if (IsArrearIncluded)
                            {
                                DataRow[] ArrearBasicDr = PRoll_EmployeeArrearEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId=3 and ArrearEarnedMonth='" + SMonth.ToString("yyyy-MM-dd") + "'");
                                foreach (var dr in ArrearBasicDr)
                                {
                                    ArrearAmount += Convert.ToDecimal(dr["ArrearAmount"]);
                                }
                            }
                        }
                        else
                        {
                            DataRow[] BasicDr = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSExemptionReferenceId=3");
                            foreach (var dr in BasicDr)
                            {
                                SalaryAmount += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            }
                        }
                        ActualHRAReceived = SalaryAmount + ArrearAmount;

                        TotalActualHRA += ActualHRAReceived;

                        decimal DearnessAllowance = 0;
                        decimal ArrearSpecialPayDA = 0;
                        decimal SpecialPayAmount = 0;
                        RentPaidAmount = CommonFunction.GetDecimal(Row, "RentPaidAmount");
                        TotalRentPaid = TotalRentPaid + RentPaidAmount;
                        // The base for the 10% rent test is the sum of reference ids 2 and 12. It
                        // is taken the same way: actual plus arrears up to the salary month, fixed
                        // rates after it.
                        if (SMonth <= SalaryMonthDateTime)
                        {
                            DataRow[] DearnessAllowanceDr = EmployeeActualEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear='" + SMonth.ToString("yyyy-MM-dd") + "'");
                            foreach (var dr in DearnessAllowanceDr)
                            {
                                DearnessAllowance += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            }
                            if (IsArrearIncluded)
                            {
                                DataRow[] ArrearDearnessAllowanceDr = PRoll_EmployeeArrearEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId in(2,12) and ArrearEarnedMonth='" + SMonth.ToString("yyyy-MM-dd") + "'");
                                foreach (var dr in ArrearDearnessAllowanceDr)
                                {
                                    ArrearSpecialPayDA += Convert.ToDecimal(dr["ArrearAmount"]);
                                }
                            }
                        }
                        else
                        {
                            DataRow[] DearnessAllowanceDr = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSExemptionReferenceId in(2,12)");
                            foreach (var dr in DearnessAllowanceDr)
                            {
                                SpecialPayAmount += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            }
                        }
                        TotalBasicAmount = DearnessAllowance + SpecialPayAmount + ArrearSpecialPayDA;
                        // Example: rent 15000 and base 50000 give 15000 - 5000 = 10000. A base
                        // above ten times the rent would give a negative figure, which the next
                        // lines floor at 0.
                        HRAEligibleToExempt = RentPaidAmount - TotalBasicAmount * Convert.ToDecimal(0.1);

                        if (HRAEligibleToExempt < 0)
                            HRAEligibleToExempt = 0;

                        RentPaidLess10Basic += HRAEligibleToExempt;
                        decimal BSalary = 0; decimal BArrear = 0; decimal CalcBasic = 0;
                        decimal TotalSalary = 0;
                        // The same reference ids 2 and 12 are summed again into TotalSalary. That
                        // sum becomes the BasicAmount column and the base for the 40% or 50%
                        // share.
                        if (SMonth <= SalaryMonthDateTime)
                        {
                            DataRow[] BasicDr = EmployeeActualEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear='" + SMonth.ToString("yyyy-MM-dd") + "'");
                            foreach (var dr in BasicDr)
                            {
                                BSalary += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            }
                            if (IsArrearIncluded)
                            {
                                DataRow[] ArrearBasicDr = PRoll_EmployeeArrearEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId in(2,12) and ArrearEarnedMonth='" + SMonth.ToString("yyyy-MM-dd") + "'");
                                foreach (var dr in ArrearBasicDr)
                                {
                                    BArrear += Convert.ToDecimal(dr["ArrearAmount"]);
                                }
                            }
                        }
                        else
                        {
                            DataRow[] BasicDr = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSExemptionReferenceId in(2,12)");
                            foreach (var dr in BasicDr)
                            {
                                CalcBasic += Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            }
                        }
                        TotalSalary = BSalary + CalcBasic + BArrear;
                        // Example: TotalSalary 50000 gives 20000 at 40% or 25000 at 50%.
                        if (!IsNonMetro)
                            Basic40Per = TotalSalary * Convert.ToDecimal(0.4);
                        else
                            Basic40Per = TotalSalary * Convert.ToDecimal(0.5);
                        SumOfBasicCalc += Basic40Per;
                        decimal MinOfHRAAndRent = 0; decimal Minimum = 0;
                        // Takes the least of the three figures in two steps. Example: received
                        // 20000, rent less 10% is 10000, share 25000. The first test keeps 10000
                        // and the second keeps it, so 10000 is exempt for the month.
                        if (ActualHRAReceived > HRAEligibleToExempt)
                            MinOfHRAAndRent = HRAEligibleToExempt;
                        else
                            MinOfHRAAndRent = ActualHRAReceived;

                        if (MinOfHRAAndRent > Basic40Per)
                            Minimum = Basic40Per;
                        else
                            Minimum = MinOfHRAAndRent;

                        HRAExemptionPerMonth = Minimum;
                        if (HRAExemptionPerMonth < 0)
                            HRAExemptionPerMonth = 0;
                        // The running total adds each month's figure rounded to a whole number
                        // (Convert.ToInt64 on a decimal rounds to nearest, ties to even). The
                        // monthly row keeps the unrounded figure, so the summary can differ from
                        // the sum of monthly rows by rounding.
                        HRAExemption += Convert.ToInt64(HRAExemptionPerMonth);
                        // EligibleHRAExemption is a class field, so the running yearly total stays
                        // visible to other steps after this method returns.
                        EligibleHRAExemption = HRAExemption;
                        // One row per month that has rent, holding that month's inputs and its
                        // exemption.
                        SQLCommandText = new System.Text.StringBuilder().Append("insert into Proll_MonthlyHRACalculation(PayrollMonth, EmployeeId, ActualHRAReceived, RentPaidAmount, BasicAmount, RentPaidLess10Basic, Basic40Per,EligibleHRAExemption) select '").Append(SMonth.ToString("yyyy-MM-dd")).Append("',").Append(EmployeeId).Append(",").Append(ActualHRAReceived).Append(",").Append(RentPaidAmount).Append(",").Append(TotalSalary).Append(",").Append(HRAEligibleToExempt).Append(",").Append(Basic40Per).Append(",").Append(HRAExemptionPerMonth).ToString();
                        base.SmartOfficePayroll_ExecuteNonQuery(SQLCommandText);
                        // For a resigned employee, processing stops after the resignation month's
                        // row is inserted, so later months are not processed even if rent rows
                        // exist for them.
                        if (DOR.Year == SMonth.Year && DOR.Month == SMonth.Month && Status == "Resigned")
                        {
                            break;
                        }
                    }
                }
            }
            // One summary row per employee and year, inserted whether or not any month had rent.
            SQLCommandText = new System.Text.StringBuilder().Append("insert into PRoll_EmployeeHRATaxComputation(EmployeeId,ReantPaid,ActualHRAReceived,Basic40Per,RentPaidLess10Basic,FinancialYear,HRAExemption) select ").Append(EmployeeId).Append(",").Append(TotalRentPaid).Append(",").Append(TotalActualHRA).Append(",").Append(SumOfBasicCalc).Append(",").Append(RentPaidLess10Basic).Append(",").Append(FinancialYear).Append(",").Append(EligibleHRAExemption).ToString();
            base.SmartOfficePayroll_ExecuteNonQuery(SQLCommandText);
        }
        #endregion

        /// <summary>
        /// Grants the 80GG rent deduction under the old regime, only when the employee paid rent
        /// during the year but had no reference-id-3 earnings in it, actual or projected. The
        /// deduction is the least of three figures: rent minus 10% of TotalTaxableIncome, 5000 for
        /// each month with rent, and 25% of TotalTaxableIncome. It lowers TotalTaxableIncome and is
        /// recorded as an exemption row.
        /// </summary>
        private void Calculate80GG(string SalaryMonth, int EmployeeId)
        {
            if (!IsNewTaxRegime )
            {
                DateTime FYBeginMonth = Convert.ToDateTime(FinalcialYearBeginMonth);
                DateTime FYEndMonth = Convert.ToDateTime(FinalcialYearEndMonth);
                decimal RentPaidAmountTotal = 0;
                // Per-month cap, added once for every month whose rent is above zero.
                int SectionExmption80GG = 5000;
                decimal SectionExmption80GGTotal = 0;
                decimal BasicAmountTotal = 0;
                for (; FYBeginMonth <= FYEndMonth; FYBeginMonth = FYBeginMonth.AddMonths(1))
                {
                    string SQLCommandText = new System.Text.StringBuilder("select 1 from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear=#").Append(FYBeginMonth.ToString("yyyy-MM-dd")).Append("# and EmployeeId=").Append(EmployeeId).ToString();
                    bool IsMonthExistsForBasic = base.SmartOfficePayroll_ExecuteScalarBool(SQLCommandText);
                    SQLCommandText = "select 1 from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear=#" + FYBeginMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId.ToString();
                    bool IsMonthNotExistsForBasic = base.SmartOfficePayroll_ExecuteScalarBool(SQLCommandText);
                    SQLCommandText = "select RentPaidAmount from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + FYBeginMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId.ToString();
                    // Rent is read per month as a scalar from the database here, whereas
                    // CalculateHRA takes it from the rent dictionary.
                    decimal RentPaidAmount = base.SmartOfficePayroll_ExecuteScalarDecimal(SQLCommandText);

                    RentPaidAmountTotal += RentPaidAmount;
                    if (RentPaidAmount > 0)
                        SectionExmption80GGTotal += SectionExmption80GG;

                    // Same actual-versus-projected split as in CalculateHRA: month-filtered actual
                    // rows up to the salary month, unfiltered fixed-rate rows after it.
                    if (FYBeginMonth <= SalaryMonthDateTime)
                    {
                        DataRow[] dr = EmployeeActualEarningSalaryAsOfDataTable.Select("TDSExemptionReferenceId=3 and SalaryMonthYear='" + FYBeginMonth.ToString("yyyy-MM-dd") + "'");
                        foreach (var row in dr)
                            BasicAmountTotal += Convert.ToDecimal(row["SalaryHeadAmount"]);
                    }
                    else
                    {
                        DataRow[] dr = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("TDSExemptionReferenceId=3");
                        foreach (var row in dr)
                            BasicAmountTotal += Convert.ToDecimal(row["SalaryHeadAmount"]);
                    }

                }
                // Any reference-id-3 amount in the year rules 80GG out, as does a year without
                // rent.
                if (BasicAmountTotal == 0 && RentPaidAmountTotal > 0)
                {
                    writelog("<-----Started 80GG Calculation------>");
                    writelog(string.Format("TotalTaxableIncome-{0}", TotalTaxableIncome));
                    writelog(string.Format("Total Rent Paid-{0}", RentPaidAmountTotal));
                    // Example: rent 8000 for 12 months is 96000. With TotalTaxableIncome 600000
                    // this gives 96000 - 60000 = 36000; the limit is 12 × 5000 = 60000 and 25% is
                    // 150000, so 36000 is deducted.
                    decimal finalCalcEligibilityExemption = RentPaidAmountTotal - (TotalTaxableIncome * Convert.ToDecimal(0.1));
                    if (finalCalcEligibilityExemption < 0)
                        finalCalcEligibilityExemption = 0;
                    writelog(string.Format("1. Actual Rent paid minus 10 % Taxable income-{0}", finalCalcEligibilityExemption));
                    writelog(string.Format("2. Total Rental Limit-{0}", SectionExmption80GGTotal));
                    decimal TotalAnnualIncomeCalc = TotalTaxableIncome * Convert.ToDecimal(0.25);
                    writelog(string.Format("3. 25% Total Income-{0}", TotalAnnualIncomeCalc));
                    // Min picks the smallest of the three; the zero floor below matters only if
                    // TotalTaxableIncome is negative on entry.
                    decimal finalExemptionAmount = new List<decimal>() { finalCalcEligibilityExemption, SectionExmption80GGTotal, TotalAnnualIncomeCalc }.Min();
                    if (finalExemptionAmount < 0)
                        finalExemptionAmount = 0;
                    writelog(string.Format("Final 80GG Exempted Amount-{0}", finalExemptionAmount));
                    // Uses whatever value the shared TotalTaxableIncome holds on entry and lowers
                    // it in place, so later tax steps see the reduced figure.
                    TotalTaxableIncome = TotalTaxableIncome - finalExemptionAmount;
                    // The exemption is stored under TDSExemptionId80GG with declared, actual and
                    // deductible amounts all equal to the deducted amount, proof marked as
                    // submitted and empty landlord fields.
                    string SQLCommandText = new System.Text.StringBuilder().Append("insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted,LanlordName,LanlordAddress,LanlordPANNumber,DeductibleAmount) select ").Append(EmployeeId).Append(",").Append(FinancialYear).Append(",").Append(TDSExemptionId80GG).Append(",").Append(finalExemptionAmount).Append(",").Append(finalExemptionAmount).Append(",'true','','','',").Append(finalExemptionAmount).ToString();
                    base.SmartOfficePayroll_ExecuteNonQuery(SQLCommandText);
                }
            }
        }
        #region Chapter6A
        /// <summary>
        /// Works out the Chapter VI-A total for one employee. Under the old regime it caps each
        /// exemption category, applies the 80D age and group limits and adds house-property
        /// figures. It then subtracts the total and the standard deduction from TotalannualIncomeas
        /// and applies 80G donations against the resulting taxable income. Under the new regime
        /// only the employer NPS deduction and the new-regime standard deduction are subtracted.
        /// Results go to TotalTaxableIncome, TotalExemptedAmount, AllchapterITExemptionExceptHRA
        /// and IncomeAfterIPlusJ, and per-row amounts go to Proll_EmployeeTDSExemption.
        /// </summary>
        private void CalculateChapter6Exemption(string SalaryMonth, int EmployeeId)
        {
            string SQLCommandText = "";
            // Without exemption rows an empty working table is used, so the house-property,
            // standard deduction and new-regime NPS steps below still run.
            Master_EmployeeTDSExemptionDictionary.TryGetValue(EmployeeId, out DataRow[] EmployeeTDSExemptionDataRow);
            // CopyToDataTable creates new rows, so removing rows from this working table below
            // leaves the dictionary's rows unchanged.
            EmployeeTDSExemptionDataTable = EmployeeTDSExemptionDataRow == null ? new DataTable() : EmployeeTDSExemptionDataRow.CopyToDataTable();
            // The category loop removes every row from the working table, but the 80G step still
            // needs them, so a full copy is taken first. The copy holds the amounts as loaded,
            // without the caps applied in the loop.
            DataTable EmployeeTDS80GDataTable = EmployeeTDSExemptionDataTable.Copy();
            if (!IsNewTaxRegime)
            {
               
                if (EmployeeTDSExemptionDataTable.Rows.Count > 0)
                {
                    // The index is forced back to 0 at the top and bottom of each pass, so every
                    // pass handles the first remaining row's category and then removes all rows of
                    // that category. After a pass i becomes 1, and the loop ends once 1 <= Count
                    // fails, which happens only when the table is empty.
                    for (int i = 0; i <= EmployeeTDSExemptionDataTable.Rows.Count; i++)
                    {
                        i = 0;
                        
                        DataRow dr = EmployeeTDSExemptionDataTable.Rows[i];
                        string SectionName = "";
                        string MaxLimit = "";
                        int TDSExemptionId = 0;
                        SectionName = Convert.ToString(dr["ExemptionCategory"]);
                        MaxLimit = Convert.ToString(dr["MaxExemptionLimit"]);
                        TDSExemptionId = Convert.ToInt16(dr["TDSExemptionId"]);

                        // All items of the category except TDSExemptionId 1. Each is capped at its
                        // declared amount and at its own separate limit, both in memory and in the
                        // database.
                        var SubDr = EmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + SectionName.Replace("'", "''") + "'");
                        foreach (var Dr in SubDr)
                        {
                            int SubTDSExemptionId = 0;
                            decimal SeprateExemptionLimit = 0;
                            decimal MaxExemptionOfGross = 0;
                            decimal DeductionPercentage = 0;
                            string ExcalCategory = "";
                            SubTDSExemptionId = Convert.ToInt16(Dr["TDSExemptionId"]);
                            // A missing separate limit counts as 99999.
                            SeprateExemptionLimit = (Dr["SeprateExemptionLimit"] == DBNull.Value) ? 99999 : Convert.ToDecimal(Dr["SeprateExemptionLimit"]);
                            ExcalCategory = Convert.ToString(Dr["ExemptionName"]);
                            MaxExemptionOfGross = Dr["MaxExemptionOfGross"] == DBNull.Value ? 0 : Convert.ToDecimal(Dr["MaxExemptionOfGross"]);
                            DeductionPercentage = Dr["DeductionPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(Dr["DeductionPercentage"]);

                            decimal ActualAmount = 0; decimal DeclaredAmount = 0;
                            // The item is looked up again by id; if no row is found it is skipped
                            // without any update.
                            DataRow dr2 = EmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId).FirstOrDefault();
                            if (dr2 != null)
                            {
                                ActualAmount = Convert.ToDecimal(dr2["ActualAmount"]);
                                DeclaredAmount = Convert.ToDecimal(dr2["DeclaredAmount"]);
                            }
                            else
                                continue;

                            // Example: actual 60000 and declared 50000 give a deductible of 50000.
                            // Only DeductibleAmount changes; the row's ActualAmount keeps 60000
                            // unless the separate limit below lowers it.
                            if (ActualAmount > DeclaredAmount)
                                ActualAmount = DeclaredAmount;

                            SQLCommandText = new System.Text.StringBuilder().Append("update Proll_EmployeeTDSExemption set DeductibleAmount=").Append(ActualAmount).Append(" where TDSExemptionId=").Append(SubTDSExemptionId).Append(" and EmployeeId=").Append(EmployeeId).Append(" and FinancialYear=").Append(FinancialYear).ToString();
                            SmartOfficePayroll_ExecuteNonQuery(SQLCommandText);

                            // The in-memory row is updated too, because the category total further
                            // down sums DeductibleAmount from this table, not from the database.
                            DataRow dr3 = EmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear).FirstOrDefault();
                            if (dr3 != null)
                            {
                                dr3["DeductibleAmount"] = ActualAmount;
                            }
                            // Example: deductible 60000 with a separate limit of 40000 sets both
                            // ActualAmount and DeductibleAmount to 40000, in the row and in the
                            // database.
                            if (ActualAmount > SeprateExemptionLimit)
                            {
                                writelog(string.Format("SeprateExemptionLimit - {0}", SeprateExemptionLimit));
                                DataRow drForSeprateExemptionLimit = EmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId).FirstOrDefault();
                                if (drForSeprateExemptionLimit != null)
                                {
                                    drForSeprateExemptionLimit["ActualAmount"] = SeprateExemptionLimit;
                                    drForSeprateExemptionLimit["DeductibleAmount"] = SeprateExemptionLimit;
                                }
                                SQLCommandText = new System.Text.StringBuilder().Append("update Proll_EmployeeTDSExemption set ActualAmount=").Append(SeprateExemptionLimit).Append(",DeductibleAmount=").Append(SeprateExemptionLimit).Append(" where TDSExemptionId=").Append(SubTDSExemptionId).Append(" and EmployeeId=").Append(EmployeeId).Append(" and FinancialYear=").Append(FinancialYear).ToString();
                                SmartOfficePayroll_ExecuteNonQuery(SQLCommandText);
                            }
                        }
                        // Snapshot of the running total before this category, so the 80D amount
                        // can be taken as the difference at the end of the pass.
                        decimal NonPAmd80DPA = AllchapterITExemptionExceptHRA;
                        // The 80D category replaces item-by-item deductible amounts with age-based
                        // group totals.
                        if (SectionName == "E. Medical Inurance Premium")
                        {
                            decimal TotalAmountPrevOthers = 0;
                            var Prevrows = EmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and  ExcelExemptionCategory in ('80D_PreventiveHealthCareIndividualAbove60Years','80D_PreventiveHealthCareDependantParents')");
                            foreach (DataRow Prevrow in Prevrows)
                            {
                                decimal DeclaredAmount = Prevrow["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(Prevrow["DeclaredAmount"]);
                                TotalAmountPrevOthers += DeclaredAmount;
                            }
                            // The preventive check-up items across the two categories are held to
                            // 5000 together by lowering the first row whose declared amount covers
                            // the excess. Example: 4000 and 3000 make 7000; the excess of 2000
                            // comes off the 4000 row, leaving 2000 + 3000 = 5000. If no single row
                            // covers the excess, nothing is lowered. Only ActualAmount in memory
                            // changes.
                            if (TotalAmountPrevOthers > 5000)
                            {
                                decimal ExcessAmount = TotalAmountPrevOthers - 5000;
                                foreach (DataRow Prevrow in Prevrows)
                                {
                                    decimal DeclaredAmount = Prevrow["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(Prevrow["DeclaredAmount"]);
                                    if(DeclaredAmount >= ExcessAmount)
                                    {
                                        Prevrow["ActualAmount"] = DeclaredAmount - ExcessAmount;
                                        break;
                                    }
                                }
                            }

                            decimal LimitIND25 = 25000;
                            decimal LimitIND50 = 50000;
                            decimal LimitPAR25 = 25000;
                            decimal LimitPAR50 = 50000;
                            // The groups overlap: the self preventive item sits in both self
                            // groups and the parents' preventive item in both parents' groups.
                            var rowsIND = EmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremium','80D_PreventiveHealthCareIndividualAbove60Years')");
                            var rowsINDSrCitizen = EmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremiumforIndividualAbove60','80D_PreventiveHealthCareIndividualAbove60Years','80D_MedicalBillsSeniorCitizenIndividual')");
                            var rowsPAR = EmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremiumforDependents','80D_PreventiveHealthCareDependantParents')");
                            var rowsPARSrCitizen = EmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremiumforDependentsAbove60','80D_PreventiveHealthCareDependantParents','80D_MedicalBillsVerySeniorCitizen')");
                            decimal TotalIND = 0; decimal TotalINDSrCitizen = 0; decimal TotalPAR = 0; decimal TotalPARSrCitizen = 0;
                            // These totals read ActualAmount, not DeductibleAmount, so only the
                            // in-memory changes made to ActualAmount above reach them.
                            foreach (var drowIND in rowsIND)
                                TotalIND += (drowIND["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drowIND["ActualAmount"]));
                            foreach (var drowINDSrCitizen in rowsINDSrCitizen)
                                TotalINDSrCitizen += (drowINDSrCitizen["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drowINDSrCitizen["ActualAmount"]));
                            foreach (var drowPAR in rowsPAR)
                                TotalPAR += (drowPAR["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drowPAR["ActualAmount"]));
                            foreach (var drowPARSrCitizen in rowsPARSrCitizen)
                                TotalPARSrCitizen += (drowPARSrCitizen["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drowPARSrCitizen["ActualAmount"]));
                            // Example: at age 45 a self total of 30000 is cut to 25000. At 60 or
                            // over, a senior self total above 50000 is cut to 50000, and the next
                            // test cuts a regular self total above 50000 the same way.
                            if (TotalIND > LimitIND25 && EmployeeAge < 60)
                                TotalIND = LimitIND25;
                            else if (TotalINDSrCitizen > LimitIND50 && EmployeeAge >= 60)
                                TotalINDSrCitizen = LimitIND50;
                            if (TotalIND > LimitIND50 && EmployeeAge >= 60)
                                TotalIND = LimitIND50;
                            // Parents' totals are not age-tested. A regular total above 25000 is
                            // cut to 25000; only when it is not cut is a senior total above 50000
                            // cut to 50000.
                            if (TotalPAR > LimitPAR25)
                            {
                                TotalPAR = LimitPAR25;
                            }
                            else if (TotalPARSrCitizen > LimitPAR50)
                            {
                                TotalPARSrCitizen = LimitPAR50;
                            }
                            // Only one of the regular and senior totals counts for self and only
                            // one for parents: for self of 60 or over the larger total wins,
                            // otherwise a regular total above zero wins.
                            if (EmployeeAge >= 60 && TotalINDSrCitizen > TotalIND)
                                TotalIND = 0;
                            else if (TotalIND > 0)
                                TotalINDSrCitizen = 0;
                            // A parents' regular total above zero always displaces the senior one.
                            if (TotalPAR > 0)
                                TotalPARSrCitizen = 0;
                            // Example: age 45, self 25000 after the cap, parents 20000, senior
                            // totals zeroed: 45000 is added to the running total.
                            decimal NonPAmoun80DPA = TotalIND + TotalINDSrCitizen + TotalPAR + TotalPARSrCitizen;
                            AllchapterITExemptionExceptHRA = AllchapterITExemptionExceptHRA + NonPAmoun80DPA;
                            // Zeroing DeductibleAmount in every grouped row keeps the category sum
                            // below from adding these items a second time. Items of the category
                            // outside the groups are still counted there.
                            foreach (var drowIND in rowsIND)
                                drowIND["DeductibleAmount"] = 0;
                            foreach (var drowINDSrCitizen in rowsINDSrCitizen)
                                drowINDSrCitizen["DeductibleAmount"] = 0;
                            foreach (var drowPAR in rowsPAR)
                                drowPAR["DeductibleAmount"] = 0;
                            foreach (var drowPARSrCitizen in rowsPARSrCitizen)
                                drowPARSrCitizen["DeductibleAmount"] = 0;
                        }
                        // The employer NPS row is handed to GetNPSEmployerContrDeductibleAmount;
                        // FirstOrDefault gives null if no row has that category.
                        if (SectionName == "L. 80CCD(2)-Contributions made by the employer towards NPS")
                        {
                            DataRow drforDeductibleAmount = EmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory = '80CCD(2)_EmployerNPSContribution'").FirstOrDefault();
                            GetNPSEmployerContrDeductibleAmount(drforDeductibleAmount, EmployeeId, SalaryMonth, "L. 80CCD(2)-Contributions made by the employer towards NPS");
                        }

                        decimal AllSubItemTotal = 0;
                        // Sums DeductibleAmount over the category, except id 1 and 80G items,
                        // which are handled later against taxable income. The sum is then capped
                        // at the category's MaxExemptionLimit; a null limit converts to an empty
                        // string and leaves it uncapped.
                        var DrDelete = EmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and ISNULL(ExemptionName,'') not like '%80G-%' and ExemptionCategory='" + SectionName.Replace("'", "''") + "'");
                        foreach (var SubItemDr in DrDelete)
                        {
                            AllSubItemTotal += SubItemDr["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(SubItemDr["DeductibleAmount"]);
                        }
                        if (MaxLimit != "" && AllSubItemTotal > Convert.ToDecimal(MaxLimit))
                        {
                            AllSubItemTotal = Convert.ToDecimal(MaxLimit);
                        }
                        AllchapterITExemptionExceptHRA = AllchapterITExemptionExceptHRA + AllSubItemTotal;

                        // Removing every row of the category, including the row that started the
                        // pass, is what lets the loop reach an empty table.
                        var drdelete = EmployeeTDSExemptionDataTable.Select("ExemptionCategory='" + SectionName.Replace("'", "''") + "'");
                        foreach (var drd in drdelete)
                            EmployeeTDSExemptionDataTable.Rows.Remove(drd);
                        i = 0;
                        if(SectionName == "E. Medical Inurance Premium")
                        {
                            // For the 80D category this is what the pass added: the group total
                            // plus the capped sum of any items outside the groups.
                            Section80DTotalDeducitibleAmount = (AllchapterITExemptionExceptHRA - NonPAmd80DPA);
                        }
                    }
                }

                // TotalExemptedAmount takes the Chapter VI-A sum before house-property figures;
                // 80G is added to it later. AllchapterITExemptionExceptHRA is a field, so any
                // value it holds on entry is part of this sum.
                TotalExemptedAmount = AllchapterITExemptionExceptHRA;
                decimal NPSEmployerDeductionAmount = 0;
                if (Master_EmployeeLetOutHousePropertyDictionary.TryGetValue(EmployeeId, out DataRow Dr30))
                    NPSEmployerDeductionAmount = CommonFunction.GetDecimal(Dr30, "ITDeductionAmount");

                // A negative let-out figure is held so that its size does not exceed
                // MaxLossOnPropertyAmount. Example: -300000 with a cap of 200000 becomes -200000;
                // positive values pass unchanged.
                if (-NPSEmployerDeductionAmount > MaxLossOnPropertyAmount)
                    NPSEmployerDeductionAmount = -MaxLossOnPropertyAmount;

                decimal DeductionUnderSection24 = 0;
                if (Master_EmployeeSelfOccupiedHousePropertyDictionary.TryGetValue(EmployeeId, out DataRow dr31))
                    DeductionUnderSection24 = CommonFunction.GetDecimal(dr31, "TotalEligibleDeduction");
                // The self-occupied deduction lowers income and raises the deduction total. The
                // let-out figure is added to income and subtracted from the total, so a negative
                // figure acts as a further deduction. Example: self-occupied 150000 and let-out
                // -50000 lower IncomeAfterIPlusJ by 200000 and raise the total by 200000.
                IncomeAfterIPlusJ = IncomeAfterIPlusJ - DeductionUnderSection24 + NPSEmployerDeductionAmount;
                AllchapterITExemptionExceptHRA = AllchapterITExemptionExceptHRA + DeductionUnderSection24 - NPSEmployerDeductionAmount;

                writelog(string.Format(" DeductionUnderChapter6A  - {0}", TotalExemptedAmount));
                writelog(string.Format(" DeductionUnderSection24LetOut - {0} ", NPSEmployerDeductionAmount));
                writelog(string.Format(" DeductionUnderSection24SelfOccupied -  {0}", DeductionUnderSection24));
                writelog(string.Format(" AllchapterITExemptionExceptHRA except 80G - {0}", AllchapterITExemptionExceptHRA));
                // Taxable income before 80G is annual income less all deductions so far and the
                // standard deduction, floored at zero below.
                TotalTaxableIncome = TotalannualIncomeas - AllchapterITExemptionExceptHRA;

                TotalTaxableIncome = TotalTaxableIncome - StanderedDeductionAmount;
                writelog(string.Format(" Taxable Income for 80G - {0}", TotalTaxableIncome));

                if (TotalTaxableIncome < 0)
                    TotalTaxableIncome = 0;

                DataRow[] dr7SubRow = null;
                decimal TotalActualAmount = 0;
                // 80G items come from the copy taken before the loop, since the working table is
                // empty by now.
                dr7SubRow = EmployeeTDS80GDataTable.Rows.Count > 0 ? EmployeeTDS80GDataTable.Select("ExemptionName   like '%80G-%'") : new DataRow[0];
                foreach (var drs in dr7SubRow)
                {
                    // Without MaxExemptionLimit the cap is 999999. A positive MaxExemptionOfGross
                    // replaces the cap with that percentage of taxable income before 80G, halved
                    // for items whose name carries the 50%-subject-to-10% text.
                    decimal Limit = drs["MaxExemptionLimit"] == DBNull.Value ? 999999 : Convert.ToDecimal(drs["MaxExemptionLimit"]);
                    decimal Per = drs["DeductionPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(drs["DeductionPercentage"]);
                    decimal MaxExemptionOfGross = drs["MaxExemptionOfGross"] == DBNull.Value ? 0 : Convert.ToDecimal(drs["MaxExemptionOfGross"]);
                    string ExcelExemptionCategory = Convert.ToString(drs["ExemptionName"]);
                    int TDSExemptionId = Convert.ToInt16(drs["TDSExemptionId"]);
                    if (MaxExemptionOfGross > 0)
                    {
                        Limit = ((TotalTaxableIncome) * MaxExemptionOfGross) / 100;
                        if (ExcelExemptionCategory.Contains("50% deduction subject to 10% of adjusted gross total income"))
                            Limit = Limit / 2;
                    }
                    DataRow dr7Sub = EmployeeTDS80GDataTable.Select("TDSExemptionId=" + TDSExemptionId).FirstOrDefault();
                    if (dr7Sub != null)
                    {
                        decimal ActualAmount = dr7Sub["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr7Sub["ActualAmount"]);
                        decimal DeclaredAmount = dr7Sub["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr7Sub["DeclaredAmount"]);
                        if (ActualAmount > DeclaredAmount)
                            ActualAmount = DeclaredAmount;
                        // Example: taxable income 800000 and MaxExemptionOfGross 10 give a limit
                        // of 80000, halved to 40000 for the 50% text. A donation of 100000 at 50%
                        // is 50000, which is cut to 40000.
                        decimal DeductibleAmount = ActualAmount;
                        if (Per > 0)
                            DeductibleAmount = DeductibleAmount * Per / 100;
                        if (DeductibleAmount > Limit)
                            DeductibleAmount = Limit;
                        SQLCommandText = new System.Text.StringBuilder().Append("update Proll_EmployeeTDSExemption set DeductibleAmount=").Append(DeductibleAmount).Append(" where TDSExemptionId=").Append(TDSExemptionId).Append(" and EmployeeId=").Append(EmployeeId).Append(" and FinancialYear=").Append(FinancialYear).ToString();
                        base.SmartOfficePayroll_ExecuteNonQuery(SQLCommandText);
                        TotalActualAmount += DeductibleAmount;
                    }
                }
                // 80G amounts are added to TotalExemptedAmount but not to
                // AllchapterITExemptionExceptHRA.
                TotalExemptedAmount += TotalActualAmount;
                writelog(string.Format("ITExemption for 80G - {0}", TotalActualAmount));
                TotalTaxableIncome = TotalTaxableIncome - TotalActualAmount;
                if (TotalTaxableIncome < 0)
                    TotalTaxableIncome = 0;
            }
            else
            {
                // With no exemption rows the NPS deduction is 0. Otherwise the helper is called
                // without a row, and its return becomes the whole exemption.
                decimal TotalActualAmount = EmployeeTDSExemptionDataRow == null ? 0 : GetNPSEmployerContrDeductibleAmount(null, EmployeeId, SalaryMonth, "L. 80CCD(2)-Contributions made by the employer towards NPS");
                TotalExemptedAmount = TotalActualAmount;
                writelog(string.Format("NPSEmployerDeductionAmount-->{0}", TotalActualAmount));
                // Unlike the old-regime path, this result is not floored at zero.
                TotalTaxableIncome = TotalannualIncomeas - TotalActualAmount - StanderedDeductionAmountNewRegime;
            }
        }
        #endregion

    }
}
