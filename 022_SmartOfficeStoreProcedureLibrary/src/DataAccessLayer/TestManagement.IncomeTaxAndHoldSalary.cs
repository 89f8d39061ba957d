/*
 * Computes an employee's taxable annual income and monthly income tax for a payroll month, and
 * also reads FAQ, search-option and user-permission tables. The methods share many class fields
 * rather than passing values. CalculateOneTimeTaxbleAmount adds each salary head's taxable part to
 * TotalannualIncomeas. CalculateIncomeTax then reads that total, subtracts chapter exemptions,
 * house-property and 80G deductions, applies slabs, rebate, previous-employment tax and cess, and
 * spreads the unpaid balance over the months left. Salary month and employee id arrive as strings
 * and are checked by the Require helpers before being spliced into SQL text with #...# date
 * delimiters.
 */
using eTimeMate_Library;
using log4net;
using MoreLinq;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class TestManagement : DatabaseGlobal
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts the text only if long.TryParse succeeds, then returns the original string
        /// unchanged so it can be concatenated into SQL as a bare number; a sign and surrounding
        /// whitespace pass the check and stay in the returned text.
        /// </summary>
        private static string RequireSqlInteger(string value)
        {
            long number;
            if (!long.TryParse(value, out number))
                throw new ArgumentException("Value is not a valid integer.", "value");
            return value;
        }

        /// <summary>
        /// Rejects null and any text holding '#' or a single quote, the characters that would close
        /// the #...# or '...' delimiters the value is placed in; it does not check that the text is
        /// a real date.
        /// </summary>
        private static string RequireSqlDateLiteral(string value)
        {
            if (value == null || value.IndexOf('#') >= 0 || value.IndexOf('\'') >= 0)
                throw new ArgumentException("Value is not a valid date.", "value");
            return value;
        }

        /// <summary>
        /// Walks every salary structure head row and, for the financial year from April 1 of
        /// FinancialYear up to SalaryMonth, adds its taxable part to TotalannualIncomeas, its
        /// year-to-date earnings to GrossSalaryAandC and its current one-time amount to
        /// OneTimeTaxableAmount; the totals are added to, never reset, here.
        /// </summary>
        private void CalculateOneTimeTaxbleAmount(string SalaryMonth, string EmployeeId, DataTable tmpPRoll_SalaryStructureHeads2)
        {
            // Both inputs are checked before any SQL is built; a bad value throws
            // ArgumentException and nothing is accumulated.
            SalaryMonth = RequireSqlDateLiteral(SalaryMonth);
            EmployeeId = RequireSqlInteger(EmployeeId);
            foreach (DataRow drHead in tmpPRoll_SalaryStructureHeads2.Rows)
            {
                // These shared fields are overwritten on each row, so after the loop they hold the
                // last head's values; Convert.ToInt16 throws on values outside the Int16 range.
                SalaryHeadIdForAnnualIncome = Convert.ToInt16(drHead["SalaryHeadId"]);
                TDSExemptionReferenceId = Convert.ToInt16(drHead["TDSExemptionReferenceId"]);
                // For nullable flag columns, DBNull counts as false; the && short-circuit keeps
                // Convert.ToBoolean from ever seeing DBNull.
                IsOnetimeTax = drHead["IsOnetimeTax"] != DBNull.Value && Convert.ToBoolean(drHead["IsOnetimeTax"]);
                IsFullyExempted = drHead["IsFullyExempted"] != DBNull.Value && Convert.ToBoolean(drHead["IsFullyExempted"]);
                SalaryStructureHeadsId = Convert.ToInt16(drHead["SalaryStructureHeadsId"]);
                NonTaxableUpperLimit = Convert.ToDecimal(drHead["NonTaxableUpperLimit"]);
                NonTaxableUpperLimitYearly = drHead["NonTaxableUpperLimitYearly"] != DBNull.Value && Convert.ToBoolean(drHead["NonTaxableUpperLimitYearly"]);
                bool IsFBP = drHead["IsFBP"] != DBNull.Value && Convert.ToBoolean(drHead["IsFBP"]);
                bool IsPayRemainingAmountTaxableAtEnd = drHead["IsPayRemainingAmountTaxableAtEnd"] != DBNull.Value && Convert.ToBoolean(drHead["IsPayRemainingAmountTaxableAtEnd"]);

                // IsTaxable comes from the TDS reference row of this head, not from the head row
                // itself.
                IsTaxable = SmartOfficePayroll_ExecuteScalarBool("select IsTaxable from PRoll_TDSRef where TDSRefId= " + TDSExemptionReferenceId.ToString(), "");
                bool IsAcceptDeclaration = SmartOfficePayroll_ExecuteScalarBool("select IsAcceptDeclaration from proll_Salaryheads where SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                // The trailing "flag=1" term turns the query into one that selects no row when the
                // head does not accept declarations, so a declaration counts only for heads that
                // accept one.
                int FBPDeclared = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString() + " and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString() + " and " + (IsAcceptDeclaration ? 1 : 0).ToString() + "=1", "");

                // True when this salary month is not listed in FBPCheckMonth and is not the month
                // of DOR; both month and year are compared, so the same month in another year
                // still counts as pending.
                bool IsFBPCheckPending = !FBPCheckMonth.Contains(SalaryMonthVarchar) && (DOR.Month != SalaryMonthDateTime.Month || DOR.Year != SalaryMonthDateTime.Year);

                // Only heads with a reference id above 1 feed the income totals; the declared-FBP
                // block further down runs for every head.
                if (TDSExemptionReferenceId > 1)
                {
                    // The constant term "0=0" or "1=0" makes the sum cover no rows for one-time
                    // heads, so they add nothing to GrossSalaryAandC.
                    GrossSalaryAandC += SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01# and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString() + " and " + (IsOnetimeTax ? 1 : 0).ToString() + "=0", "");

                    if (IsTaxable)
                    {
                        // The literal terms drop every row when the head is fully exempted or
                        // one-time; IsTaxable is already true in this branch, so its term always
                        // holds.
                        decimal TaxableAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString() + " and " + (IsTaxable ? 1 : 0).ToString() + "=1 and " + (IsFullyExempted ? 1 : 0).ToString() + "=0 and " + (IsOnetimeTax ? 1 : 0).ToString() + "=0", "");
                        TotalannualIncomeas += TaxableAmount;
                        // One-time heads count only the amount paid in SalaryMonth itself, and
                        // only when not fully exempted.
                        OneTimeTaxableAmount += SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear =#" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString() + "   and " + (IsOnetimeTax ? 1 : 0).ToString() + "=1 and " + (IsFullyExempted ? 1 : 0).ToString() + "=0", "");
                    }
                    else if (NonTaxableUpperLimit > 0 && IsFullyExempted && IsOnetimeTax && NonTaxableUpperLimitYearly)
                    {
                        // Yearly-limited, fully exempt one-time head: nothing is taxable until the
                        // year-to-date payment reaches the monthly limit.
                        decimal PaidAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads    where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01# and #" + SalaryMonth + "#  and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                        if (PaidAmount >= NonTaxableUpperLimit)
                        {
                            // Same filters as PaidAmount, so it is the year-to-date total for this
                            // head.
                            decimal TotalPaidAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                            decimal ExcessAmount = 0;
                            // Example: with MonthCount 5 and a limit of 1000, AllowedAmount is
                            // 5000, and a total paid of 6200 adds an excess of 1200.
                            int MonthCount = CommonFunction.DateDiff_int(DateInterval.Month, FinancialYear.ToString() + "-04-01", SalaryMonth);
                            decimal AllowedAmount = MonthCount * NonTaxableUpperLimit;
                            if (TotalPaidAmount > AllowedAmount)
                                ExcessAmount = TotalPaidAmount - AllowedAmount;
                            TotalannualIncomeas += ExcessAmount;
                        }
                    }
                    else if (NonTaxableUpperLimit > 0 && !IsFullyExempted && !IsOnetimeTax && !NonTaxableUpperLimitYearly && IsFBP && IsFBPCheckPending)
                    {
                        // FBP head with a monthly limit whose check is pending: each monthly
                        // earning above the limit adds its excess, for example limit 2000 with
                        // rows 2500 and 1800 adds 500, unless a declaration exists.
                        objPRoll_EmployeeActualEarningSalaryHeads2 = new DataTable();
                        string sqlCommand = "select * from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01# and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString() + "  and " + (IsFullyExempted ? 1 : 0).ToString() + "=0 and " + (IsOnetimeTax ? 1 : 0).ToString() + "=0";
                        SmartOfficePayroll_FillDataTable(sqlCommand, "", objPRoll_EmployeeActualEarningSalaryHeads2, "");
                        foreach (DataRow drEarning in objPRoll_EmployeeActualEarningSalaryHeads2.Rows)
                        {
                            decimal ExcessAmount = 0;
                            if (Convert.ToDecimal(drEarning["SalaryHeadAmount"]) > NonTaxableUpperLimit)
                                ExcessAmount = Convert.ToDecimal(drEarning["SalaryHeadAmount"]) - NonTaxableUpperLimit;
                            if (FBPDeclared != 1 && ExcessAmount > 0)
                                TotalannualIncomeas += ExcessAmount;
                        }
                    }
                    else if (NonTaxableUpperLimit > 0 && !IsFullyExempted && !IsOnetimeTax && !NonTaxableUpperLimitYearly && !IsFBP)
                    {
                        // Same per-month excess rule for non-FBP heads with a monthly limit,
                        // applied whatever IsFBPCheckPending is; skipped when FBPDeclared is 1.
                        objPRoll_EmployeeActualEarningSalaryHeads2 = new DataTable();
                        string sqlCommand = "select * from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01# and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString() + "  and " + (IsFullyExempted ? 1 : 0).ToString() + "=0 and " + (IsOnetimeTax ? 1 : 0).ToString() + "=0";
                        SmartOfficePayroll_FillDataTable(sqlCommand, "", objPRoll_EmployeeActualEarningSalaryHeads2, "");
                        foreach (DataRow drEarning in objPRoll_EmployeeActualEarningSalaryHeads2.Rows)
                        {
                            decimal ExcessAmount = 0;
                            if (Convert.ToDecimal(drEarning["SalaryHeadAmount"]) > NonTaxableUpperLimit)
                                ExcessAmount = Convert.ToDecimal(drEarning["SalaryHeadAmount"]) - NonTaxableUpperLimit;
                            if (FBPDeclared != 1 && ExcessAmount > 0)
                                TotalannualIncomeas += ExcessAmount;
                        }
                    }
                }

                // Declared FBP path: projects the year as earned-so-far plus the current monthly
                // rate times RemainingMonth, then taxes what exceeds the declared yearly total and
                // the yearly limit.
                if (FBPDeclared == 1 && IsFBPCheckPending)
                {
                    decimal EarnedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)  from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01#   and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                    if (IsPayRemainingAmountTaxableAtEnd)
                    {
                        // When the remaining amount is taxable at year end, the earned figure
                        // comes from the month-wise FBP table instead of actual earnings.
                        EarnedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount)  from PRoll_EmployeeEarnedFBPMonthWise  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYear.ToString() + "-04-01#   and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                    }
                    decimal MonthlyAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                    decimal ProjectedAmount = MonthlyAmount * RemainingMonth;
                    decimal TotalProjectedAmount = EarnedAmount + ProjectedAmount;
                    decimal TaxableFBPAmount = 0;

                    if (NonTaxableUpperLimit > 0)
                    {
                        FinalcialYearEndMonth = (FinancialYear + 1).ToString() + "-03-31";
                        // Counts months from SalaryCalculateFrom to 31 March of the next year,
                        // capped at 12, so the yearly limit is at most twelve monthly limits;
                        // limit 1500 over 12 months gives 18000.
                        int MonthCount = CommonFunction.DateDiff_int(DateInterval.Month, SalaryCalculateFrom.ToString("yyyy-MM-dd"), FinalcialYearEndMonth);
                        if (MonthCount > 12)
                            MonthCount = 12;
                        decimal YearlyLimit = NonTaxableUpperLimit * MonthCount;
                        // SQL returns YearlyLimit minus the declared YearlyTotalAmount, clipped at
                        // 0; the projected excess over the limit, which may be negative, is then
                        // added. Example: 18000 limit, 15000 declared, 20000 projected gives 3000
                        // + 2000 = 5000.
                        TaxableFBPAmount = SmartOfficePayroll_ExecuteScalarDecimal("select " + YearlyLimit.ToString() + "-YearlyTotalAmount from PRoll_EmployeeFBPMonthly  where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString() + " and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                        if (TaxableFBPAmount < 0)
                            TaxableFBPAmount = 0;
                        decimal ExcessAmount = TotalProjectedAmount - YearlyLimit;
                        TaxableFBPAmount += ExcessAmount;
                    }
                    else
                    {
                        // Without a monthly limit the taxable part is projected amount minus the
                        // declared yearly total.
                        TaxableFBPAmount = SmartOfficePayroll_ExecuteScalarDecimal("select " + TotalProjectedAmount.ToString() + "-YearlyTotalAmount from PRoll_EmployeeFBPMonthly  where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString() + " and SalaryHeadId=" + SalaryHeadIdForAnnualIncome.ToString(), "");
                    }

                    // A negative result, for example 3000 - 4000 when projection is below the
                    // limit, is clipped to 0 before it reaches the income total.
                    if (TaxableFBPAmount < 0)
                        TaxableFBPAmount = 0;
                    TotalannualIncomeas += TaxableFBPAmount;
                }
            }
        }

        /// <summary>
        /// Turns TotalannualIncomeas into TaxableIncome and CurrentMonthTax; it relies on fields
        /// filled earlier, such as objtmpEmployeeTDSExemptionDataTable, Gender, EmployeeAge, PANNo
        /// and the year-to-date income, and writes capped deductible amounts back to
        /// Proll_EmployeeTDSExemption.
        /// </summary>
        private void CalculateIncomeTax(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            SalaryMonth = RequireSqlDateLiteral(SalaryMonth);
            EmployeeId = RequireSqlInteger(EmployeeId);
            // 80G rows are left out here and handled after taxable income is known, because their
            // limit can be a percentage of that income.
            string sqlCommand = "select * from PRoll_TDSExemption where EffectiveFinancialYear=" + FinancialYear.ToString() + " and ExemptionName Not  like '%80G-%'";
            SmartOfficePayroll_FillDataTable(sqlCommand, "", objPRoll_TDSExemptionDataTable, "");

            // Each pass takes the first row's category, caps its exemptions, sums them and then
            // removes every row of that category, so the loop ends once the table is empty.
            while (objPRoll_TDSExemptionDataTable.Rows.Count > 0)
            {
                DataRow drCategory = objPRoll_TDSExemptionDataTable.Rows[0];
                string ExemptionCategory = Convert.ToString(drCategory["ExemptionCategory"]);
                string MaxExemptionLimit = Convert.ToString(drCategory["MaxExemptionLimit"]);

                // Exemption id 1 is left out of both the per-exemption capping and the category
                // sum.
                DataRow[] drCategoryExemptions = objPRoll_TDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + ExemptionCategory + "'");
                foreach (DataRow drExemption in drCategoryExemptions)
                {
                    int TDSExemptionId = Convert.ToInt16(drExemption["TDSExemptionId"]);
                    decimal SeprateExemptionLimit = Convert.ToDecimal(drExemption["SeprateExemptionLimit"]);
                    decimal DeductibleAmount = 0;

                    // Without an employee row the deductible amount stays 0, and 0 is still
                    // written to the stored row.
                    DataRow drEmployeeExemption = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + TDSExemptionId.ToString()).FirstOrDefault();
                    if (drEmployeeExemption != null)
                    {
                        DeductibleAmount = Convert.ToDecimal(drEmployeeExemption["ActualAmount"]);
                    }
                    sqlCommand = "update Proll_EmployeeTDSExemption set DeductibleAmount=" + DeductibleAmount.ToString() + " where TDSExemptionId=" + TDSExemptionId.ToString() + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");

                    // Over the separate limit, the in-memory ActualAmount is lowered so the
                    // category sum below uses the capped value, for example 60000 declared against
                    // a 50000 limit becomes 50000.
                    if (DeductibleAmount > SeprateExemptionLimit)
                    {
                        if (drEmployeeExemption != null)
                            drEmployeeExemption["ActualAmount"] = SeprateExemptionLimit;
                        sqlCommand = "update Proll_EmployeeTDSExemption set ActualAmount=" + SeprateExemptionLimit.ToString() + ",DeductibleAmount=" + SeprateExemptionLimit.ToString() + " where TDSExemptionId=" + TDSExemptionId.ToString() + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                        SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                    }
                }

                // Category total capped by MaxExemptionLimit, for example 50000 + 120000 under a
                // 150000 cap counts as 150000.
                decimal CategoryExemption = 0;
                foreach (DataRow drActual in objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + ExemptionCategory + "'"))
                    CategoryExemption += Convert.ToDecimal(drActual["ActualAmount"]);
                if (CategoryExemption > Convert.ToDecimal(MaxExemptionLimit))
                    CategoryExemption = Convert.ToDecimal(MaxExemptionLimit);
                AllchapterITExemptionExceptHRA += CategoryExemption;

                foreach (DataRow drRemove in objPRoll_TDSExemptionDataTable.Select("ExemptionCategory='" + ExemptionCategory + "'"))
                    objPRoll_TDSExemptionDataTable.Rows.Remove(drRemove);
            }

            // Snapshot taken before house-property adjustment; 80G is added to it later.
            TotalExemptedAmount = AllchapterITExemptionExceptHRA;

            decimal SelfOccupiedDeduction = 0;
            decimal LetOutDeduction = 0;
            // House property counts only when no Section 24 exemption with a positive amount was
            // declared.
            int HasSection24Declaration = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeTDSExemption inner join PRoll_TDSExemption on PRoll_EmployeeTDSExemption.TDSExemptionId=PRoll_TDSExemption.TDSExemptionId where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString() + " and ExemptionCategory like '%Deduction Under Section 24%' and ActualAmount>0", "");
            if (HasSection24Declaration == 0)
            {
                LetOutDeduction = SmartOfficePayroll_ExecuteScalarDecimal("select ITDeductionAmount from PRoll_EmployeeLetOutHouseProperty where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString(), "");
                SelfOccupiedDeduction = SmartOfficePayroll_ExecuteScalarDecimal("select TotalEligibleDeduction from PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString(), "");
                // Self-occupied deduction raises the exemption total and let-out income lowers it;
                // 200000 self-occupied and 30000 let-out raise exemptions by 170000.
                IncomeAfterIPlusJ = IncomeAfterIPlusJ - SelfOccupiedDeduction + LetOutDeduction;
                AllchapterITExemptionExceptHRA = AllchapterITExemptionExceptHRA + SelfOccupiedDeduction - LetOutDeduction;
            }

            // This figure is also the base for the 80G percentage-of-gross limit below.
            TotalTaxableIncome = TotalannualIncomeas - AllchapterITExemptionExceptHRA;

            DataTable dt80GExemptions = new DataTable();
            string sql80GCommand = "Select *from Proll_TDSExemption where EffectiveFinancialYear=" + FinancialYear.ToString() + " and ExemptionName   like '%80G-%'";
            SmartOfficePayroll_FillDataTable(sql80GCommand, "", dt80GExemptions, "");
            decimal Total80GDeduction = 0;
            foreach (DataRow dr80G in dt80GExemptions.Rows)
            {
                // A missing limit defaults to 999999; a positive MaxExemptionOfGross replaces it,
                // so 10% of 800000 taxable income gives 80000.
                decimal MaxLimit = dr80G["MaxExemptionLimit"] == DBNull.Value ? 999999m : Convert.ToDecimal(dr80G["MaxExemptionLimit"]);
                decimal DeductionPercentage = dr80G["DeductionPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr80G["DeductionPercentage"]);
                decimal MaxExemptionOfGross = dr80G["MaxExemptionOfGross"] == DBNull.Value ? 0 : Convert.ToDecimal(dr80G["MaxExemptionOfGross"]);
                int TDSExemptionId = Convert.ToInt16(dr80G["TDSExemptionId"]);

                if (MaxExemptionOfGross > 0)
                    MaxLimit = TotalTaxableIncome * MaxExemptionOfGross / 100;

                // Only exemptions the employee declared are updated and summed; a 100000 donation
                // at 50% gives 50000, within an 80000 limit.
                DataRow drEmployeeExemption = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + TDSExemptionId.ToString()).FirstOrDefault();
                if (drEmployeeExemption != null)
                {
                    decimal DeductibleAmount = drEmployeeExemption["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drEmployeeExemption["ActualAmount"]);
                    if (DeductionPercentage > 0)
                        DeductibleAmount = DeductibleAmount * DeductionPercentage / 100;
                    if (DeductibleAmount > MaxLimit)
                        DeductibleAmount = MaxLimit;
                    sqlCommand = "update Proll_EmployeeTDSExemption set DeductibleAmount=" + DeductibleAmount.ToString() + " where TDSExemptionId=" + TDSExemptionId.ToString() + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                    Total80GDeduction += DeductibleAmount;
                }
            }

            TotalExemptedAmount += Total80GDeduction;
            TotalTaxableIncome -= Total80GDeduction;
            // Deductions never push taxable income below zero.
            if (TotalTaxableIncome < 0)
                TotalTaxableIncome = 0;

            // Slabs are chosen for the financial year, the escaped gender and an age within MinAge
            // and MaxAge.
            string sqlSlabCommand = "select * from PRoll_ITSlab where " + FinancialYear.ToString() + "=EffectiveFromFinancialYear and Gender='" + EscapeSqlString(Gender) + "' and " + EmployeeAge.ToString() + " between MinAge and MaxAge ";
            SmartOfficePayroll_FillDataTable(sqlSlabCommand, "", objPRoll_ITSlab, "");
            TotalTaxableIncome = TotalTaxableIncome / 10 * 10;
            // Slabs are ordered by ascending DeductionPercentage before the walk.
            DataView dvSlabs = new DataView(objPRoll_ITSlab, "", "DeductionPercentage", DataViewRowState.CurrentRows);
            DataTable dtSlabs = dvSlabs.ToTable();

            if (TotalTaxableIncome > 0)
            {
                // An empty or blank PAN marks PAN missing, but with CheckPANForITCalculation off
                // the check is overridden and PAN counts as available.
                if (PANNo == null || PANNo.Trim() == "")
                    IsPanAvailable = false;
                if (!CheckPANForITCalculation)
                    IsPanAvailable = true;

                // Progressive tax: slabs wholly below the income add their full width, the slab
                // holding the income adds only the part above its minimum. Slabs 0–250000 at 0%,
                // 250000–500000 at 5%, 500000–1000000 at 20% and income 700000 give 12500 + 40000
                // = 52500. TDS is added to, not reset, here.
                foreach (DataRow drSlab in dtSlabs.Rows)
                {
                    decimal AmountMinimum = Convert.ToDecimal(drSlab["Amount_Minium"]);
                    decimal AmountMaximum = Convert.ToDecimal(drSlab["Amount_Maxium"]);
                    decimal SlabPercentage = Convert.ToDecimal(drSlab["DeductionPercentage"]);
                    if (TotalTaxableIncome > AmountMinimum)
                    {
                        if (TotalTaxableIncome > AmountMaximum)
                        {
                            // Without PAN a 10% slab is charged at 20%.
                            if (SlabPercentage == 10 && !IsPanAvailable)
                                SlabPercentage = 20;
                            TDS += (AmountMaximum - AmountMinimum) * SlabPercentage / 100;
                        }
                        // An income exactly equal to AmountMaximum is taxed here on the part above
                        // the minimum.
                        if (TotalTaxableIncome > AmountMinimum && TotalTaxableIncome <= AmountMaximum)
                        {
                            if (SlabPercentage == 10 && !IsPanAvailable)
                                SlabPercentage = 20;
                            decimal SlabIncome = TotalTaxableIncome - AmountMinimum;
                            TDS += SlabIncome * SlabPercentage / 100;
                        }
                    }
                }

                // Raw slab tax is kept before rebate and earlier-employment tax change TDS.
                CalculatedRawTax = TDS;

                sqlCommand = "select  RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage  from PRoll_TaxRebate where FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_FillDataTable(sqlCommand, "", objPRoll_TaxRebate, "");
                // With several rebate rows the last row's values win; with none the fields keep
                // whatever they held.
                foreach (DataRow drRebate in objPRoll_TaxRebate.Rows)
                {
                    RebateAmount = Convert.ToDecimal(drRebate["RebateAmount"]);
                    RebateMinTaxableAmount = Convert.ToDecimal(drRebate["RebateMinTaxableAmount"]);
                    RebateMaxTaxableAmount = Convert.ToDecimal(drRebate["RebateMaxTaxableAmount"]);
                    EducationCessPercentage = Convert.ToDecimal(drRebate["EducationCessPercentage"]);
                }

                // Rebate applies only with PAN and income inside the range; otherwise RebateAmount
                // is zeroed so later readers see no rebate.
                if (TotalTaxableIncome >= RebateMinTaxableAmount && TotalTaxableIncome <= RebateMaxTaxableAmount && IsPanAvailable)
                    TDS -= RebateAmount;
                else
                    RebateAmount = 0;

                // Tax already paid in a previous employment is removed before cess is added.
                TaxToBePaidRawTax = TDS - PreviousEmploymentRawTax;
                TDS = TaxToBePaidRawTax;

                if (TDS > 0)
                {
                    // Cess only applies to a positive balance: 40000 at 4% adds 1600, giving
                    // 41600.
                    EducationCessAmount = TDS * EducationCessPercentage / 100;
                    TDS += EducationCessAmount;
                }

                // Year-to-date sums run from April 1 of FinancialYear up to and including
                // SalaryMonth.
                TotalTaxDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal("select sum(TotalTaxDeducted) from PRoll_ActualEmployeePF_ESI_PT_Deductions   where SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
                TotalRawTaxDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal("select sum(CurentMonthRawTax) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
                TotalEducationCessDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal("select sum(CurentMonthEducationCess) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
                TotalTaxDeductedAsofITComputation = TotalTaxDeductedAsof;
                // TotalTaxDeductedAsofITComputation keeps the stored-only figure; the running
                // total also adds the RawTax, EducationCess and SurCharge fields.
                TotalTaxDeductedAsof = TotalTaxDeductedAsof + RawTax + EducationCess + SurCharge;
                // Over-deduction is clipped to 0, so no negative monthly tax results.
                TaxToBeDeducted = TDS - TotalTaxDeductedAsof;
                if (TaxToBeDeducted < 0)
                    TaxToBeDeducted = 0;

                int MonthsLeft = 0;
                // When both resignation and salary hold fall on or before this month, months are
                // counted to DOR; otherwise to 30 March of the next year. A zero count becomes 1
                // so the division below never divides by zero.
                if (ResignationSubmittedOn <= SalaryMonthDateTime && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
                    MonthsLeft = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, DOR);
                else
                    MonthsLeft = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonth, (FinancialYear + 1).ToString() + "-03-30");
                if (MonthsLeft == 0)
                    MonthsLeft = 1;

                // Example: 30000 still to deduct over 6 months gives 5000 for this month.
                if (IsCalculateTax)
                {
                    // In the last month, or when DOR is the salary month, MonthsLeft is 1, so the
                    // whole remaining balance is taken in this month.
                    CurrentMonthTax = TaxToBeDeducted / MonthsLeft;
                }
            }
        }

        /// <summary>
        /// Stores one description per employee and payroll month: the delete runs first, so
        /// repeated calls leave only the latest message.
        /// </summary>
        private void WriteLog(string EmployeeId, string PayrollMonth, string strMessage)
        {
            EmployeeId = RequireSqlInteger(EmployeeId);
            PayrollMonth = RequireSqlDateLiteral(PayrollMonth);
            string sqlCommand = "Delete from PRoll_EmployeeITComputation where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + PayrollMonth + "#";
            SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            // Both the month and the message are quote-escaped because they are placed inside
            // '...' literals.
            sqlCommand = "Insert into PRoll_EmployeeITComputation(EmployeeId,PayrollMonth,Description) values(" + EmployeeId + ",'" + EscapeSqlString(PayrollMonth) + "','" + EscapeSqlString(strMessage) + "')";
            SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
        }

        private void CalSalaryInccrease(DateTime SalaryMont)
        {
            string sqlCommand = "Select  Top 1 from PRoll_SalaryInncDay where FromDate =  #" + SalaryMonthDateTime.ToString() + "#";
        }

        #region HOLD EMPLOYEES SALARY 
        /// <summary>
        /// Opens the connection, fills a DataSet from the query and closes the connection in
        /// finally, then returns the first table.
        /// </summary>
        public DataTable GetHoldEmployeesSalarysDataTable()
        {
            DataSet allDs = new DataSet();
            List<HoldEmployeesSalary> objList = new List<HoldEmployeesSalary>();

            try
            {
                OpenConnection();
                string sqlCommand = "SELECT *from checxkk";
                SmartOfficePayroll_FillDataset(sqlCommand, "", allDs, "");
            }
            finally
            {
                allDs.Dispose();
                CloseConnection();
            }

            return allDs.Tables[0];

        }
        /// <summary>
        /// Returns FAQ rows whose head equals the given text, quote-escaped; the connection is
        /// closed in finally even when the fill throws.
        /// </summary>
        public DataTable GetFaqDataTable(string head)
        {
            DataSet allDs = new DataSet();
            DataTable dt = new DataTable();
            string sqlCommand = string.Empty;
            List<AssetItem> objList = new List<AssetItem>();

            try
            {
                OpenConnection();

                sqlCommand = "Select * from faq where head='" + EscapeSqlString(head) + "'";
                SmartOfficePayroll_FillDataTable(sqlCommand, "", dt, "");



            }
            finally
            {
                dt.Dispose();

                CloseConnection();
            }

            return dt;

        }
        /// <summary>
        /// Returns every Proll_SearchOption row, with the same open, fill and close-in-finally
        /// pattern.
        /// </summary>
        public DataTable GetFaq1DataTable()
        {
            DataSet allDs = new DataSet();
            DataTable dt = new DataTable();

            string sqlCommand = string.Empty;
            List<AssetItem> objList = new List<AssetItem>();

            try
            {
                OpenConnection();

                sqlCommand = "Select * from [Proll_SearchOption]";
                SmartOfficePayroll_FillDataTable(sqlCommand, "", dt, "");

            }
            finally
            {
                dt.Dispose();

                CloseConnection();
            }

            return dt;

        }
        /// <summary>
        /// Returns all Permissions rows and, as a side effect, fills the passed SystemUser from the
        /// SystemUsers row whose LoginName matches: admin flag, role, user id, company ids and
        /// permission ids.
        /// </summary>
        public DataTable GetPermission(SystemUser objSystemUser,string LoginName)
        {
            DataTable dt = new DataTable();
            string sqlCommand = string.Empty;

            try
            {
                OpenConnection();
                sqlCommand = "Select * from Permissions ";
                SmartOfficePayroll_FillDataTable(sqlCommand, "", dt, "");

                sqlCommand = " Select * from SystemUsers where LoginName='" + EscapeSqlString(LoginName) + "'";
                DataTable dtt = SmartOfficePayroll_ReturnDataTable(sqlCommand, "");
                if (dtt.Rows.Count == 0)
                {
                    // Assigning null changes only this method's parameter; the caller's object
                    // keeps the values it had.
                    objSystemUser = null;
                }
                else
                {
                    // Only the first matching SystemUsers row is used.
                    objSystemUser.IsAdmin = Convert.ToInt32(dtt.Rows[0]["IsAdmin"]);
                    objSystemUser.RoleName = Convert.ToString(dtt.Rows[0]["RoleName"]);
                    objSystemUser.UserId = Convert.ToInt32(dtt.Rows[0]["UserId"]);

                    dtt.Dispose();
                    List<int> CompanyIds = new List<int>();
                    sqlCommand = " Select * from UserCompanies where UserId=" + objSystemUser.UserId.ToString();
                    DataTable dtUserCompanies = SmartOfficePayroll_ReturnDataTable(sqlCommand, "");
                    foreach (DataRow dr in dtUserCompanies.Rows)
                    {
                        CompanyIds.Add(Convert.ToInt32(dr["CompanyId"]));
                    }
                    // Companies 3 and 7 give "3,7"; no companies give an empty string.
                    objSystemUser.strCompanyIds = string.Join(",", CompanyIds);
                    dtUserCompanies.Dispose();
                    // A fresh list replaces any earlier PermissionIds, so ids never pile up across
                    // calls.
                    objSystemUser.PermissionIds = new List<int>();
                    sqlCommand = "SELECT UserPermissions.UserId,Permissions.PermissionId, Permissions.Permission FROM UserPermissions INNER JOIN Permissions ON UserPermissions.PermissionId = Permissions.PermissionId where UserId=" + objSystemUser.UserId.ToString();
                    DataTable dtUPermissions = SmartOfficePayroll_ReturnDataTable(sqlCommand, "");
                    foreach (DataRow dr in dtUPermissions.Rows)
                    {
                        // Company ids are packed into strCompanyIds above; permission ids go into
                        // the PermissionIds list.
                        objSystemUser.PermissionIds.Add(Convert.ToInt16(dr["PermissionId"]));
                    }
                    dtUPermissions.Dispose();
                }
            }
            finally
            {
                dt.Dispose();

                CloseConnection();
            }

            return dt;

        } 

        #endregion
    }
}
