/*
 * Computes an employee's annual income tax for the financial year under the old or new regime and
 * turns it into this month's deduction. Taxable income is looked up against slab, rebate and
 * surcharge tables, with a per-slab and a surcharge breakdown written as it goes. The result is
 * then built up through rebate, surcharge with marginal relief and education cess. Tax already
 * deducted this year is subtracted, and the remainder is spread over the months left. The method
 * reads and updates many instance fields shared with the rest of the partial class
 * (TotalTaxableIncome, TDS, IsNewTaxRegime, PANNo, the override values), so these must be set
 * before the call. TDS is added onto, so whatever it holds on entry becomes part of the total.
 */
using eTimeMate_Library;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// SalaryMonth goes into #...# date literals and EmployeeId is concatenated as a bare
        /// number into every query below, so both must already be in those forms.
        /// </summary>
        private void CalculateIncomeTax(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            string sqlText = "select IsCarryForwardLastYearSettings from PRoll_MasterCompany";
            bool IsCarryForward = SmartOfficePayroll_ExecuteScalarBool(sqlText);
            int FinancialYear = this.FinancialYear;
            writelog("TotalannualwithAfterAllchapterITExemptionExceptHRA-" + TotalTaxableIncome.ToString());

            #region Calculate Tax as per the Income slab
            // The old regime reads its slabs from the financial year stored in proll_taxrebate for
            // the current year, while the new regime uses FinancialYear directly.
            sqlText = "select OlRegimeFinancialYear from proll_taxrebate where FinancialYear=" + FinancialYear.ToString();
            int OldRegimeFinancialYear = SmartOfficePayroll_ExecuteScalarInt(sqlText);

            // Doubling single quotes lets Gender sit inside the SQL string literal; a null Gender
            // stays null and concatenates as an empty string.
            string SafeGender = Gender == null ? null : Gender.Replace("'", "''");
            if (!this.IsNewTaxRegime)
            {
                // Only slabs matching the gender and with the employee's age between MinAge and
                // MaxAge are loaded into the shared objPRoll_ITSlab table.
                sqlText = "select * from PRoll_ITSlab where " + OldRegimeFinancialYear.ToString() + "=EffectiveFromFinancialYear and Gender='" + SafeGender + "' and " + dbl_EmployeeAge.ToString() + " between MinAge and MaxAge order by Amount_Minium";
                SmartOfficePayroll_FillDataTable(sqlText, "", objPRoll_ITSlab, "");
            }
            else
            {
                sqlText = "select * from PRoll_ITSlab where " + FinancialYear.ToString() + "=EffectiveFromFinancialYear and Gender='" + SafeGender + "' and " + dbl_EmployeeAge.ToString() + " between MinAge and MaxAge  order by Amount_Minium";
                SmartOfficePayroll_FillDataTable(sqlText, "", objPRoll_ITSlab, "");
            }

            // Walks the tmpPRoll_SalaryStructureHeads2 field and adds the year-to-date sum of
            // every one-time taxable head that is not fully exempted to TotalTaxableIncome. A
            // DBNull flag counts as false, and the IsOnetimeTax and IsFullyExempted fields keep
            // the last row's values afterwards.
            foreach (DataRow rptLt in tmpPRoll_SalaryStructureHeads2.Rows)
            {
                // Convert.ToInt16 limits head ids to the Int16 range; larger values throw
                // OverflowException.
                int SalaryHeadId = Convert.ToInt16(rptLt["SalaryHeadId"]);
                IsOnetimeTax = ((rptLt["IsOnetimeTax"] != System.DBNull.Value) && Convert.ToBoolean(rptLt["IsOnetimeTax"]));
                IsFullyExempted = ((rptLt["IsFullyExempted"] != System.DBNull.Value) && Convert.ToBoolean(rptLt["IsFullyExempted"]));

                if (IsOnetimeTax && !IsFullyExempted)
                {
                    sqlText = string.Format("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads  where SalaryHeadId={0} and EmployeeId={1} and SalaryMonthYear between #{2}# and #{3}# ", SalaryHeadId, EmployeeId, FinancialYearBeginMonthCheck, FinancialYearEndMonthCheck);
                    decimal OneTimeTaxableAmount = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
                    TotalTaxableIncome = TotalTaxableIncome + OneTimeTaxableAmount;
                }
            }

            // Convert.ToInt64 rounds to the nearest whole number, half to even, so income is
            // rounded to the nearest 10. For example, 523,457 gives 52,345.7, then 52,346, then
            // 523,460; and 523,465 gives 52,346.5, then 52,346, then 523,460.
            TotalTaxableIncome = (decimal)((Convert.ToInt64(TotalTaxableIncome / 10))) * 10;
            // Sorting by DeductionPercentage sets the order the slabs are processed in.
            // OneTimeTaxableDeductionPer ends up with the rate of the last slab the income
            // reaches.
            DataView dv = new DataView(objPRoll_ITSlab, "", "DeductionPercentage", DataViewRowState.CurrentRows);
            DataTable tmpdataTable = dv.ToTable();

            // With zero or negative income this whole block is skipped, and the current-month tax
            // fields keep whatever they already held.
            if (TotalTaxableIncome > 0)
            {
                decimal Amount_Minium = 0;
                decimal Amount_Maxium = 0;
                decimal DeductionPercentage = 0;
                decimal OneTimeTaxableDeductionPer = 0;
                int ITSlabId = 0;
                // IsPanAvailable is only ever set false here for a missing or blank PAN, so with a
                // PAN present it keeps its earlier value.
                if (PANNo == null)
                    IsPanAvailable = false;
                else if (PANNo.Trim() == "")
                    IsPanAvailable = false;

                // When PAN checking is switched off, the employee is treated as having a PAN
                // whatever PANNo holds.
                if (CheckPANForITCalculation == false)
                    IsPanAvailable = true;
                #region Calculate Tax before Rebate

                // Clearing the employee's slab and surcharge breakdown for the year first means a
                // recalculation replaces the rows instead of adding duplicates.
                sqlText = "Delete from Proll_EmployeeTDSCalculation where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                sqlText = "Delete from Proll_EmployeeTDSCalculationSurcharge where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                foreach (DataRow rptLt in tmpdataTable.Rows)
                {
                    ITSlabId = Convert.ToInt16(rptLt["ITSlabId"]);
                    Amount_Minium = Convert.ToDecimal(rptLt["Amount_Minium"]);
                    Amount_Maxium = Convert.ToDecimal(rptLt["Amount_Maxium"]);
                    DeductionPercentage = Convert.ToDecimal(rptLt["DeductionPercentage"]);
                    decimal AmountOnTaxCalculated = 0;
                    decimal TotalTDSCalculated = 0;
                    string SlabRemarks = ((rptLt["SlabRemarks"])) == System.DBNull.Value ? "" : Convert.ToString(rptLt["SlabRemarks"]);

                    // A slab contributes only when income exceeds its minimum. The two branches
                    // below then cover the full and partial cases, so every slab reached gets
                    // exactly one breakdown row.
                    if (TotalTaxableIncome > Amount_Minium)
                    {

                        // A fully used slab is taxed on its whole width, with 1 added when
                        // Amount_Minium is non-zero because ranges are inclusive. For example,
                        // 0–250,000 gives 250,000, and 250,001–500,000 also gives 250,000, which
                        // at 5% is 12,500.
                        if (TotalTaxableIncome >= Amount_Maxium)
                        {
                            // Without a PAN, a slab rate of exactly 10 is raised to 20; other
                            // rates are left as they are.
                            if (DeductionPercentage == 10 && IsPanAvailable == false)
                                DeductionPercentage = 20;
                            OneTimeTaxableDeductionPer = DeductionPercentage;
                            if (Amount_Minium == 0)
                                AmountOnTaxCalculated = (Amount_Maxium - Amount_Minium);
                            else
                                AmountOnTaxCalculated = (Amount_Maxium - Amount_Minium) + 1;

                            TotalTDSCalculated = (AmountOnTaxCalculated * DeductionPercentage / 100);
                            writelog(string.Format("Slab Amount_Minium {0} and Amount_Maxium {1} and DeductionPercentage {2} and AmountOnTaxCalculated {3} and TotalTDSCalculated {4}", Amount_Minium, Amount_Maxium, DeductionPercentage, AmountOnTaxCalculated, TotalTDSCalculated));

                            TDS = TDS + TotalTDSCalculated;
                        }
                        else if (TotalTaxableIncome > Amount_Minium && TotalTaxableIncome < Amount_Maxium)
                        {
                            if (DeductionPercentage == 10 && IsPanAvailable == false)
                                DeductionPercentage = 20;
                            OneTimeTaxableDeductionPer = DeductionPercentage;
                            decimal temp = 0;
                            if (Amount_Minium == 0)
                                temp = TotalTaxableIncome - Amount_Minium;
                            else
                                temp = TotalTaxableIncome - Amount_Minium + 1;
                            AmountOnTaxCalculated = temp;
                            TotalTDSCalculated = (temp * DeductionPercentage / 100);
                            writelog(string.Format("Slab Amount_Minium {0} and Amount_Maxium {1} and DeductionPercentage {2} and AmountOnTaxCalculated {3} and TotalTDSCalculated {4}", Amount_Minium, Amount_Maxium, DeductionPercentage, AmountOnTaxCalculated, TotalTDSCalculated));

                            TDS = TDS + TotalTDSCalculated;
                        }
                        // Each row stores the percentage actually applied, including a rate
                        // doubled for a missing PAN.
                        sqlText = "Insert into Proll_EmployeeTDSCalculation(EmployeeId, FinancialYear, Amount_Minium,Amount_Maxium,DeductionPercentage,AmountOnTaxCalculated,TotalTDSCalculated,SlabRemarks) values( ";
                        sqlText = sqlText + EmployeeId + ",";
                        sqlText = sqlText + FinancialYear.ToString() + ",";
                        sqlText = sqlText + Amount_Minium.ToString() + ",";
                        sqlText = sqlText + Amount_Maxium.ToString() + ",";
                        sqlText = sqlText + DeductionPercentage.ToString() + ",";
                        sqlText = sqlText + AmountOnTaxCalculated.ToString() + ",";
                        sqlText = sqlText + TotalTDSCalculated.ToString() + ",";
                        sqlText = sqlText + "'" + SlabRemarks.Replace("'", "''") + "')";

                        SmartOfficePayroll_ExecuteNonQuery(sqlText);

                    }

                }
                // The slab total is rounded to a whole number. CalculatedRawTax keeps this
                // pre-rebate figure for the new-regime relief below.
                TDS = (decimal)Convert.ToInt64(TDS);
                CalculatedRawTax = TDS;
                writelog(string.Format("TotalTaxableIncome-{0} and TDS - {1} and OneTimeTaxableDeductionPer - {2} and OneTimeTaxableAmountCurrentMonth - {3}", TotalTaxableIncome, TDS, OneTimeTaxableDeductionPer, OneTimeTaxableAmountCurrentMonth));

                #endregion
                // Rebate and cess settings come from the table for the employee's regime. If
                // several rows match, the last one wins; if none match, the fields keep their
                // earlier values.
                sqlText = "select  RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage  from PRoll_TaxRebate where FinancialYear=" + FinancialYear.ToString();
                if (IsNewTaxRegime)
                    sqlText = "select  RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage  from PRoll_TaxRebate_NewRegime where FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_FillDataTable(sqlText, "", objPRoll_TaxRebate, "");
                foreach (DataRow rptLt in objPRoll_TaxRebate.Rows)
                {
                    RebateAmount = Convert.ToDecimal(rptLt["RebateAmount"]);
                    RebateMinTaxableAmount = Convert.ToDecimal(rptLt["RebateMinTaxableAmount"]);
                    RebateMaxTaxableAmount = Convert.ToDecimal(rptLt["RebateMaxTaxableAmount"]);
                    EducationCessPercentage = Convert.ToDecimal(rptLt["EducationCessPercentage"]);
                }
                // One-time tax for this month is charged at the last slab rate reached, with cess
                // on top, each rounded. Both are zeroed when total income is within the rebate
                // ceiling.
                decimal rawTaxOntwelvepercent2 = (decimal)Convert.ToInt64(OneTimeTaxableAmountCurrentMonth * OneTimeTaxableDeductionPer / 100);
                decimal Educationcessonrawtaxtwelvepercnet2 = (decimal)Convert.ToInt64(rawTaxOntwelvepercent2 * EducationCessPercentage / 100);
                decimal totalincome2 = this.TotalTaxableIncome;

                if (totalincome2 <= this.RebateMaxTaxableAmount)
                {
                    rawTaxOntwelvepercent2 = Educationcessonrawtaxtwelvepercnet2 = 0;
                }
                // This is how far income exceeds the rebate ceiling, used for new-regime marginal
                // relief.
                decimal Remainingamountabovetrebate = totalincome2 - this.RebateMaxTaxableAmount;

                //Rebate
                if (TDS <= RebateAmount)
                    RebateAmount = TDS;
                // The rebate, capped at the tax itself by the check above, applies only with a PAN
                // and only when income lies between the rebate minimum and maximum.
                if ((TotalTaxableIncome >= RebateMinTaxableAmount && TotalTaxableIncome <= RebateMaxTaxableAmount) && IsPanAvailable == true)
                    TDS = TDS - RebateAmount;
                else
                {
                    // Under the new regime, when income exceeds the ceiling by less than the raw
                    // tax, the tax is limited to that excess. For example, with an excess of
                    // 10,000 and raw tax of 25,000, the rebate is 15,000 and TDS is 10,000.
                    // Otherwise no rebate applies and TDS is left unchanged.
                    if (IsNewTaxRegime && Remainingamountabovetrebate > 0 && CalculatedRawTax > Remainingamountabovetrebate)
                    {
                        RebateAmount = CalculatedRawTax - Remainingamountabovetrebate;
                        TDS = CalculatedRawTax - RebateAmount;
                    }
                    else
                        RebateAmount = 0;
                }
                writelog("TDSAfterRebate-" + TDS.ToString());

                TaxToBePaidRawTax = TDS - PreviousEmploymentRawTax;
                TotalSurchargeDeductedAsOf = 0;
                decimal TaxToBePaidSurcharge = 0;

                decimal TaxPayRawTax = TDS;
                decimal TotalTaxableIncome4 = this.TotalTaxableIncome;
                IsSurChargeApplicable = false;
                // Surcharge is looked up only when tax remains after the rebate. The most recently
                // effective rate row whose MinAmount–MaxAmount range contains the income is used.
                if (TDS > 0)
                {
                    sqlText = "Select top 1 * from SurchargeRates where FinancialYear=" + FinancialYear.ToString() + " and " + TotalTaxableIncome4.ToString() + " between  MinAmount and MaxAmount order by EffectiveFrom desc";
                    if (IsNewTaxRegime)
                        sqlText = "Select top 1 * from SurchargeRates_NewRegime where FinancialYear=" + FinancialYear.ToString() + " and " + TotalTaxableIncome4.ToString() + " between  MinAmount and MaxAmount order by EffectiveFrom desc";

                    DataTable tmpdataTable2 = SmartOfficePayroll_FillDataTable(sqlText);
                    if (tmpdataTable2.Rows.Count > 0)
                    {
                        decimal SurchargeRate = Convert.ToDecimal(tmpdataTable2.Rows[0]["SurchargeRate"]);
                        decimal MinAmount = Convert.ToDecimal(tmpdataTable2.Rows[0]["MinAmount"]);
                        string SlabRemarks = ((tmpdataTable2.Rows[0]["SlabRemarks"])) == System.DBNull.Value ? "" : Convert.ToString(tmpdataTable2.Rows[0]["SlabRemarks"]);
                        decimal MinAmountTaxPayable = (tmpdataTable2.Rows[0]["MinAmountTaxPayable"]) == System.DBNull.Value ? 0 : Convert.ToDecimal(tmpdataTable2.Rows[0]["MinAmountTaxPayable"]);

                        if (SurchargeRate > 0)
                        {
                            IsSurChargeApplicable = true;
                            TaxPayRawTax = TDS;
                            // Marginal relief caps the extra tax plus surcharge above the
                            // threshold at the income above it. For example, threshold 5,000,000
                            // with tax at threshold 1,312,500, income 5,010,000, tax 1,315,500 and
                            // a 10% surcharge of 131,550: the tax difference is 134,550, the
                            // relief is 134,550 − 10,000 = 124,550, and the surcharge becomes
                            // 7,000.
                            TaxToBePaidSurcharge = TaxPayRawTax * SurchargeRate / 100;
                            decimal TotalTaxPayableCurrentExcludingCess = TaxPayRawTax + TaxToBePaidSurcharge;
                            decimal IncomeDifference = (TotalTaxableIncome4 - MinAmount);
                            decimal TaxDifference = TotalTaxPayableCurrentExcludingCess - MinAmountTaxPayable;
                            decimal MarginalRelif = TaxDifference - IncomeDifference;
                            writelog(string.Format("TotalTaxPayableCurrentExcludingCess - {0} ", TotalTaxPayableCurrentExcludingCess) + string.Format("and Previous Slab Max Amount TaxPayable -{0} and TaxDifference - {1} ", MinAmountTaxPayable, TaxDifference) + string.Format("and TotalTaxableIncome - {0} and MinSlab - {1} IncomeDifference - {2} and MarginalRelif - {3}", TotalTaxableIncome4, MinAmount, IncomeDifference, MarginalRelif));
                            if (MarginalRelif > 0)
                            {
                                // The surcharge is reduced only when it exceeds the relief, so it
                                // never goes negative; otherwise it stays in full.
                                if (TaxToBePaidSurcharge > MarginalRelif)
                                {
                                    TaxToBePaidSurcharge = TaxToBePaidSurcharge - MarginalRelif;
                                }
                            }

                            writelog("TotalSurhargeAmount - " + TaxToBePaidSurcharge.ToString());
                            // The local variable shadows the field, so this copies the final
                            // surcharge into the field.
                            this.TaxToBePaidSurcharge = TaxToBePaidSurcharge;

                            sqlText = "Insert into Proll_EmployeeTDSCalculationSurcharge(EmployeeId, FinancialYear, Amount_Minium,Amount_Maxium,SurchargeRate,TotalRawTaxAmount,TotalSurhargeAmount,SlabRemarks) values( ";
                            sqlText = sqlText + EmployeeId + ",";
                            sqlText = sqlText + FinancialYear.ToString() + ",";
                            sqlText = sqlText + tmpdataTable2.Rows[0]["MinAmount"].ToString() + ",";
                            sqlText = sqlText + tmpdataTable2.Rows[0]["MaxAmount"].ToString() + ",";
                            sqlText = sqlText + tmpdataTable2.Rows[0]["SurchargeRate"].ToString() + ",";
                            sqlText = sqlText + TaxPayRawTax.ToString() + ",";
                            sqlText = sqlText + TaxToBePaidSurcharge.ToString() + ",";
                            sqlText = sqlText + "'" + SlabRemarks.Replace("'", "''") + "')";

                            SmartOfficePayroll_ExecuteNonQuery(sqlText);
                        }
                    }
                    // Cess is charged on tax plus surcharge and rounded. TDS then becomes the full
                    // annual liability.
                    decimal TaxOnADD = TDS + TaxToBePaidSurcharge;
                    EducationCessAmount = (decimal)Convert.ToInt64(TaxOnADD * EducationCessPercentage / 100);
                    TDS = TDS + EducationCessAmount + TaxToBePaidSurcharge;
                }
                writelog("TDSAfterEducationCess-" + TDS.ToString()); //==>After Rebate + Education Cess Payable Amount.

                #region override
                // With an override, this month's override figures are added into the
                // already-deducted total below. Without one, RawTax, EducationCess and SurCharge
                // keep their existing values.
                if (IsOverrideTDS)
                {
                    RawTax = OverrideCurentMonthRawTax;
                    EducationCess = OverrideCurentMonthEducationCess;
                    SurCharge = OverrideCurrentMonthSurcharge;
                }
                #endregion

                // The year-to-date sums run from the start of the financial year up to and
                // including SalaryMonth.
                sqlText = "select sum(TotalTaxDeducted) from PRoll_ActualEmployeePF_ESI_PT_Deductions   where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                TotalTaxDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
                sqlText = "select sum(CurentMonthRawTax) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                TotalRawTaxDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
                sqlText = "select sum(CurentMonthEducationCess) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                TotalEducationCessDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
                sqlText = "select sum(CurrentMonthSurcharge) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                TotalSurchargeDeductedAsOf = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
                if (TotalTaxDeductedAsof < 0)
                    TotalTaxDeductedAsof = 0;
                if (TotalRawTaxDeductedAsof < 0)
                    TotalRawTaxDeductedAsof = 0;
                if (TotalEducationCessDeductedAsof < 0)
                    TotalEducationCessDeductedAsof = 0;

                // This keeps the deducted total before overrides and previous-employment tax are
                // added.
                TotalTaxDeductedAsofITComputation = TotalTaxDeductedAsof;

                #region override

                TotalTaxDeductedAsof = TotalTaxDeductedAsof + RawTax + EducationCess + SurCharge + (PreviousEmploymentRawTax + PreviousEmploymentEducationCess);
                writelog("TotalTaxDeductedAsof-" + TotalTaxDeductedAsof.ToString());

                #endregion

                // Each remaining amount is liability minus what was already deducted, including
                // previous employment. The checks below clamp negatives to zero.
                TaxToBeDeducted = TDS - TotalTaxDeductedAsof;
                RawTaxToBeDeducted = TaxPayRawTax - (TotalRawTaxDeductedAsof + PreviousEmploymentRawTax);
                EducationCessTaxToBeDeducted = EducationCessAmount - (TotalEducationCessDeductedAsof + PreviousEmploymentEducationCess);
                SurChargeToBeDeducted = TaxToBePaidSurcharge - (TotalSurchargeDeductedAsOf + PreviousEmploymentSurCharge);

                int RemainingMonth = 0;
                if (TaxToBeDeducted < 0)
                    TaxToBeDeducted = 0;
                if (RawTaxToBeDeducted < 0)
                    RawTaxToBeDeducted = 0;
                if (EducationCessTaxToBeDeducted < 0)
                    EducationCessTaxToBeDeducted = 0;
                if (SurChargeToBeDeducted < 0)
                    SurChargeToBeDeducted = 0;
                // When no raw tax is left to deduct, cess and surcharge are not deducted either.
                if (RawTaxToBeDeducted == 0)
                {
                    EducationCessTaxToBeDeducted = 0;
                    SurChargeToBeDeducted = 0;
                }

                // The one-time tax is taken out of the amount to be spread and added back in full
                // to this month. For example, 60,000 remaining with 6,000 one-time over 6 months
                // gives 54,000 / 6 + 6,000 = 15,000.
                if (rawTaxOntwelvepercent2 > 0)
                    RawTaxToBeDeducted = RawTaxToBeDeducted - rawTaxOntwelvepercent2;

                decimal PTAmount1 = 0;
                PTAmount1 = SmartOfficePayroll_ExecuteScalarDecimal("select sum(PTAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId);

                // For a resignation in final settlement, months are counted up to DOR. Resigning
                // in this salary month sets the field to 0 while the local count stays 0, which
                // becomes 1 below. Otherwise months run to 30 March of the following year.
                if (ResignationSubmittedOn <= SalaryMonthDateTime && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
                    RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, DOR);
                else
                {
                    if (DOR.Year == SalaryMonthDateTime.Year && DOR.Month == SalaryMonthDateTime.Month && this.Status == "Resigned")
                        this.RemainingMonth = 0;
                    else
                        RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonth, (FinancialYear + 1).ToString() + "-03-30");
                }
                // A zero count becomes 1, which avoids division by zero and puts all remaining tax
                // into this month.
                if (RemainingMonth == 0)
                    RemainingMonth = 1;

                writelog(string.Format("TaxToBeDeducted- {0} and MonthsRemaining-{1} and CurrentMonthRawTax - {2} and OneTimeTaxAmountCurrentMonth-{3}", TaxToBeDeducted, RemainingMonth, RawTaxToBeDeducted / RemainingMonth, rawTaxOntwelvepercent2));

                decimal _CurrentMonthTax = 0;
                decimal _CurrentMonthEducationCess = 0;
                if (IsCalculateTax)
                {
                    CurrentMonthRawTax = (RawTaxToBeDeducted / RemainingMonth);
                    CurrentMonthRawTax = CurrentMonthRawTax + rawTaxOntwelvepercent2;

                    _CurrentMonthTax = CurrentMonthRawTax;

                    CurrentMonthSurcharge = (SurChargeToBeDeducted / RemainingMonth);
                    // This month's cess is charged on raw tax plus surcharge and rounded to a
                    // whole number.
                    CurrentMonthEducationCess = (decimal)Convert.ToInt64((CurrentMonthRawTax + CurrentMonthSurcharge) * EducationCessPercentage / 100);

                    _CurrentMonthEducationCess = CurrentMonthEducationCess;


                    // Each part is rounded separately before summing, so the total can differ from
                    // rounding the sum.
                    CurrentMonthTax = (Convert.ToInt64(CurrentMonthRawTax) + Convert.ToInt64(CurrentMonthEducationCess) + Convert.ToInt64(CurrentMonthSurcharge));
                }

                // When no surcharge applies now but surcharge was deducted earlier this year, that
                // amount is set off against this month's tax.
                if (IsSurChargeApplicable == false)
                {
                    if (TotalSurchargeDeductedAsOf > 0)
                    {
                        writelog(string.Format("Surcharge has been set off against the RawTax Set Off Surcharge Amount  - {0} against the RawTax  - {1}", TotalSurchargeDeductedAsOf, RawTaxToBeDeducted));
                        if (CurrentMonthTax > TotalSurchargeDeductedAsOf)
                        {
                            CurrentMonthTax = CurrentMonthTax - TotalSurchargeDeductedAsOf;
                            SetOffSurchargeAmountAgainstTotalTax = TotalSurchargeDeductedAsOf;
                            TotalSurchargeDeductedAsOf = 0;
                            // The reduced tax is split into raw tax and cess by dividing by 1.04,
                            // which treats cess as 4% of raw tax. For example, 10,400 splits into
                            // 10,000 raw tax and 400 cess. The set-off fields record how much each
                            // part dropped.
                            CurrentMonthRawTax = (decimal)Convert.ToInt64(CurrentMonthTax / 1.04M);
                            CurrentMonthEducationCess = CurrentMonthTax - CurrentMonthRawTax;
                            SetOffSurchargeAmountAgainstRawTax = _CurrentMonthTax - CurrentMonthRawTax;
                            SetOffSurchargeAmountAgainstEducationCess = _CurrentMonthEducationCess - CurrentMonthEducationCess;
                        }
                        else
                        {
                            // When the earlier surcharge is at least this month's tax, the whole
                            // month's tax is absorbed and the rest of the surcharge carries over
                            // in TotalSurchargeDeductedAsOf.
                            TotalSurchargeDeductedAsOf = TotalSurchargeDeductedAsOf - CurrentMonthTax;
                            SetOffSurchargeAmountAgainstTotalTax = CurrentMonthTax;
                            CurrentMonthTax = CurrentMonthEducationCess = CurrentMonthSurcharge = CurrentMonthRawTax = 0;
                        }
                    }
                }
            }

            #region override
            // This runs outside the positive-income block, so override figures replace this
            // month's tax even when taxable income is zero.
            if (IsOverrideTDS)
            {
                CurrentMonthRawTax = OverrideCurentMonthRawTax;
                CurrentMonthEducationCess = OverrideCurentMonthEducationCess;
                CurrentMonthSurcharge = OverrideCurrentMonthSurcharge;
                CurrentMonthTax = (Convert.ToInt64(CurrentMonthRawTax) + Convert.ToInt64(CurrentMonthEducationCess) + Convert.ToInt64(CurrentMonthSurcharge));
                writelog("TDS is overrided and OverrideCurentMonthRawTax->" + OverrideCurentMonthRawTax.ToString() + " and OverrideCurentMonthEducationCess->" + OverrideCurentMonthEducationCess.ToString() + " and OverrideTotalTaxDeducted->" + OverrideTotalTaxDeducted.ToString());
            }
            #endregion

            writelog("CurrentMonthTax-" + CurrentMonthTax.ToString());

            // The month's computation text is replaced by deleting the existing row and then
            // inserting a new one.
            sqlText = string.Format("delete from {0} where  EmployeeId={1} and PayrollMonth=#{2}#", "PRoll_EmployeeITComputation", EmployeeId, SalaryMonth);
            SmartOfficePayroll_ExecuteNonQuery(sqlText);

            StringBuilder ITCalculationStringBuilder2 = new StringBuilder();
            ITCalculationStringBuilder2 = this.ITCalculationStringBuilder;
            // Single quotes are removed from the computation text, not doubled, before it is
            // embedded in the insert.
            sqlText = string.Format("insert into {0}(EmployeeId,PayrollMonth,Description) select {1},'{2}','{3}'", "PRoll_EmployeeITComputation", EmployeeId, SalaryMonth, ITCalculationStringBuilder2.ToString().Replace("'", ""));
            SmartOfficePayroll_ExecuteNonQuery(sqlText);
            // The deductions row is updated only when IsCalculateTax is set. Every amount is
            // rounded with Convert.ToInt64, and IsOverrideTDS is stored as 0 or 1.
            if (IsCalculateTax)
            {
                sqlText = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set TotalTaxDeducted=" + CurrentMonthTax.ToString() + ",TaxableAmount=" + ((Convert.ToInt64(TotalTaxableIncome).ToString())) + ",RebateAmount=" + ((Convert.ToInt64(RebateAmount)).ToString()) + ",EducationCessAmount=" + ((Convert.ToInt64(EducationCessAmount)).ToString()) + ",OneTimeTaxableAmount=" + ((Convert.ToInt64(OneTimeTaxableAmountCurrentMonth)).ToString()) + ",OneTimeTax=" + ((Convert.ToInt64(OneTimeTax)).ToString()) + "," + "CurentMonthRawTax=" + ((Convert.ToInt64(CurrentMonthRawTax)).ToString()) + ",CurentMonthEducationCess=" + ((Convert.ToInt64(CurrentMonthEducationCess)).ToString()) + ",CurrentMonthSurcharge=" + ((Convert.ToInt64(CurrentMonthSurcharge)).ToString()) + ",IsOverrideTDS=" + ((Convert.ToInt64(IsOverrideTDS)).ToString()) + " where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);
            }
            // A refund is recorded when more has been deducted than the liability, after any
            // negative TDS is treated as zero.
            if (TotalTaxDeductedAsof > TDS)
            {
                if (TDS < 0)
                    TDS = 0;
                TotalTaxRefundableAmount = TotalTaxDeductedAsof - TDS;
            }
            #endregion Calculate Tax as per the Income slab

        }
    }
}
