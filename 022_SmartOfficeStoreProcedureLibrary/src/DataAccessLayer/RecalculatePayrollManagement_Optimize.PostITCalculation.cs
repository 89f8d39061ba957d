/*
 * Finishes one employee's monthly payroll after the income-tax figures have been computed. It
 * totals earnings and deductions from in-memory tables and class fields filled earlier, then
 * writes the results through the SmartOfficePayroll_ SQL helpers: negative-salary markers, the
 * monthly tax computation row, the yearly IT summary, independent earnings, the state of advance
 * recoveries and the net earnings row. Most writes check a preloaded Master_ dictionary to choose
 * between UPDATE and INSERT, or delete the month's old rows before inserting fresh ones, so a
 * recalculation replaces the month's rows instead of adding to them. It also writes back to shared
 * fields (ReturnMessage, PF_EmployeeVolPFAmount, TotalTaxDeductedAsof, SurCharge, EducationCess),
 * and writelog adds timestamped trace lines to ITCalculationStringBuilder.
 */
using System;
using System.Data;
using eTimeMate_Library;
using System.Linq;
using ClosedXML.Excel;
using System.Text;
using log4net;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize:DatabaseGlobal
    {
        /// <summary>
        /// Runs the post-tax step for one employee and one month. SalaryMonth is spliced into SQL
        /// text, usually inside #...# date literals. Several tables, dictionaries and tax fields of
        /// the class must already hold this employee's data before the call.
        /// </summary>
        private void CalculatePostITCalculation(string SalaryMonth, int EmployeeId)
        {
            // A null month becomes empty. Any '#' is removed so the value cannot end a #-delimited
            // literal early, and apostrophes are doubled for the places where the month is written
            // inside single quotes.
            SalaryMonth = (SalaryMonth ?? "").Replace("#", "").Replace("'", "''");
            string strsql = "";
            decimal TotalAdvancePaymentDeducted = 0;
            decimal TotalExpenseClaimAdvancedtoRecover = 0;
            bool IsDataPresentInAdvanceDataTable;
            DataRow[] ResultArrAdvance = null;
            decimal AdvancePremiumamount = 0;
            decimal EmployeeEarningAmount = 0;
            DataRow[] EmployeeAdvanceDeta = null;
            decimal EmployeeDeductionWhenSalaryHeadPaid = 0;

            decimal EmployeeEarningSalaryHeadAmount = 0;
            decimal ShowInNetEarningOnlyearningAmount = 0;
            if (EmployeeActualEarningSalaryHeadsWithAllComponentDataTable != null && EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Count > 0)
            {
                DataRow[] arrActaulEarning = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("IsPayInSalaryPayslip=1 or IsPayInSalaryPayslip is null");
                foreach (DataRow SmallArrayActualEarning in arrActaulEarning)
                {
                    EmployeeEarningSalaryHeadAmount += Convert.ToDecimal(SmallArrayActualEarning["ActualEarningAmount"]);
                }
                DataRow[] arrActaulEarning1 = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("IsShowInNetEarningOnly=1");
                foreach (DataRow dr in arrActaulEarning1)
                {
                    ShowInNetEarningOnlyearningAmount += Convert.ToDecimal(dr["ActualEarningAmount"]);
                }
                // Deduction heads are totalled inside the same guard. The loop runs only when the
                // earnings table has rows.
                foreach (DataRow SmallArrayActualDeduction in EmployeeActualDeductionSalaryHeadsDataTable.Rows)
                {
                    int SalaryHeadId = Convert.ToInt32(SmallArrayActualDeduction["SalaryHeadId"]);
                    bool IsOpenComponent = false;
                    // Looks up the head in the salary structure. If the head is missing, it is
                    // treated as not open.
                    DataRow FirstOrDefualtDataRow = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();

                    if (FirstOrDefualtDataRow != null)
                    {
                        // A DBNull IsOpenComponent counts as false.
                        IsOpenComponent = FirstOrDefualtDataRow["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(FirstOrDefualtDataRow["IsOpenComponent"]);
                    }

                    // A deduction counts only when IsShowInTotalDeduction is true and the head is
                    // not an open component. For example, a head with the flag set but marked open
                    // is left out of the total.
                    if (SmallArrayActualDeduction["IsShowInTotalDeduction"] != DBNull.Value && Convert.ToBoolean(SmallArrayActualDeduction["IsShowInTotalDeduction"]) && !IsOpenComponent)
                    {
                        EmployeeDeductionWhenSalaryHeadPaid += Convert.ToDecimal(SmallArrayActualDeduction["ActualDeductionAmount"]);
                    }
                }
            }
            TotalAdvancePaymentDeducted = SmartOfficePayroll_ExecuteScalarDecimal("select sum(Amount) from PRoll_ActualEmployeeAdditionalDeduction where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#", "");


            IsDataPresentInAdvanceDataTable = Master_EmployeeAdvancePaymentDetailsDictionary.TryGetValue(EmployeeId, out ResultArrAdvance);
            if (IsDataPresentInAdvanceDataTable)
                TotalExpenseClaimAdvancedtoRecover = ResultArrAdvance.Sum(r => r.Field<decimal>("AmountToRecover"));
            // With round-figure earnings, each head is converted with Convert.ToInt64, which
            // rounds to the nearest whole number, ties to even. For example, 1234.5 becomes 1234
            // and 1235.5 becomes 1236.
            if (IsRoundFigureAmount_Earned)
            {
                foreach (DataRow drEarningSalaryHead in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
                {
                    EmployeeEarningAmount += (decimal)(Convert.ToInt64(drEarningSalaryHead["ActualEarningAmount"]));
                }
               
            }
            else
            {
                foreach (DataRow drEarningSalaryHead in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
                {
                    EmployeeEarningAmount += Convert.ToDecimal(drEarningSalaryHead["ActualEarningAmount"]);
                }
            }
            // The current month's additional earning is added so the advance check sees the full
            // month's income.
            EmployeeEarningAmount += CutrentMonthAdditionalEarning;
            // Reads the same advance rows again, but rounds each AmountToRecover to a whole
            // number. With 100.50 to recover, AdvancePremiumamount gets 100 while
            // TotalExpenseClaimAdvancedtoRecover keeps 100.50.
            if (Master_EmployeeAdvancePaymentDetailsDictionary.TryGetValue(EmployeeId, out EmployeeAdvanceDeta))
            {
                foreach (DataRow dr in EmployeeAdvanceDeta)
                {
                    AdvancePremiumamount += (decimal)Convert.ToInt64(dr["AmountToRecover"]);
                }
            }
            writelog(string.Format("EmployeeEarningAmount is - {0} and AdvancePremiumamount is {1}", EmployeeEarningAmount, AdvancePremiumamount));
            bool EmloyeeSalarySatisfy = true;
            DataRow[] EmployeeNegativeAmount;
            // If a negative-salary row was loaded for this month, it is removed first. A
            // recalculation then leaves at most the row written below.
            if (Master_EmployeeNegativeSalaryDictionary.TryGetValue(EmployeeId, out EmployeeNegativeAmount))
            {
                strsql = "delete from Proll_EmployeeNegativeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            if (EmployeeEarningAmount < AdvancePremiumamount)
            {
                // Here the month is written as a quoted string, while the deletes match it as a
                // #-delimited date.
                strsql = "Insert into Proll_EmployeeNegativeSalary (EmployeeId,PayrollMonth,EmployeeEarningAmount,AdvancePremiumamount) values(" + EmployeeId + ",'" + SalaryMonth + "','" + EmployeeEarningAmount + "','" + (AdvancePremiumamount) + "')";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
                ReturnMessage = "Employee Earning is less than Employee Advance";
                TotalExpenseClaimAdvancedtoRecover = 0;
                EmloyeeSalarySatisfy = false;

            }

            // Voluntary PF is dropped for the month if earnings are below it. This changes the
            // shared field that feeds TotalDeduction.
            if (EmployeeEarningAmount < PF_EmployeeVolPFAmount)
                PF_EmployeeVolPFAmount = 0;

            decimal NetEarning = 0;
            decimal TotalDeduction = 0;
            decimal GrossTotalEarningwithCutrentMonthAdditionalEarning = 0;
            GrossTotalEarningwithCutrentMonthAdditionalEarning = EmployeeEarningSalaryHeadAmount + CutrentMonthAdditionalEarning;

            // PF and ESI parts are rounded to whole numbers by Convert.ToInt64 before adding. Tax,
            // PT, gratuity, the contribution and the recoveries are added as exact decimals.
            TotalDeduction = EmployeeDeductionWhenSalaryHeadPaid + TotalAdvancePaymentDeducted + TotalExpenseClaimAdvancedtoRecover + CurrentMonthTax + OneTimeTax + Convert.ToInt64(PF_EmployeePFAmount) + Convert.ToInt64(SupplementaryEmployeePF) + Convert.ToInt64(PF_EmployeeVolPFAmount) + Convert.ToInt64(SupplementaryEmployeeESI) + Convert.ToInt64(EmployeeESIAmount) + PTAmount + GratuityDeducted + EmployeeContribution;
            // Keeps a total that leaves out the current month's tax. It receives the same employer
            // additions as TotalDeduction.
            decimal LocalTotalDeduction = TotalDeduction - CurrentMonthTax;
            // Employer PF and pension amounts count as deductions only when the payslip shows
            // them.
            if (EmployerPF_IsShownInPayslip)
            {
                TotalDeduction = TotalDeduction + (PFEmployeerPFAmount + PFEmployeerPensionFundAmount);
                LocalTotalDeduction = LocalTotalDeduction + (PFEmployeerPFAmount + PFEmployeerPensionFundAmount);
            }
            // The same rule applies to the employer ESI amount.
            if (EmployerESIC_IsShownInPayslip)
            {
                TotalDeduction = TotalDeduction + EmployerESIAmount;
                LocalTotalDeduction += EmployerESIAmount;
            }
            // Example: gross 50000, deductions 8000 and show-only earnings 1000 give a net of
            // 43000.
            NetEarning = GrossTotalEarningwithCutrentMonthAdditionalEarning - TotalDeduction + ShowInNetEarningOnlyearningAmount;

            // A negative net replaces any negative-salary row for the month. The negative net goes
            // into the EmployeeEarningAmount column, along with the rounded advance.
            if (NetEarning < 0)
            {
                strsql = "delete from Proll_EmployeeNegativeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
                strsql = "Insert into Proll_EmployeeNegativeSalary (EmployeeId,PayrollMonth,EmployeeEarningAmount,AdvancePremiumamount) values(" + EmployeeId + ",'" + SalaryMonth + "','" + NetEarning + "','" + (AdvancePremiumamount) + "')";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            writelog(string.Format("GrossTotal - {0} , TotalDeduction - {1}, NetEarning - {2}", GrossTotalEarningwithCutrentMonthAdditionalEarning, TotalDeduction, NetEarning));

            // Year-to-date tax sums, from FinancialYearBeginMonthCheck up to and including this
            // month. Both ends are #-delimited dates.
            strsql = String.Format(@"select sum(TotalTaxDeducted) as TotalTaxDeductedAsof,sum(CurentMonthRawTax) as TotalTaxDeductedAsofITComputation,sum(CurrentMonthSurcharge) as SurCharge,sum(CurentMonthEducationCess) as EducationCess,sum(OneTimeTax) as TotalOneTimeTaxDeductedAsofITComputation  from PRoll_ActualEmployeePF_ESI_PT_Deductions   where SalaryMonthYear>= #{0}# and  SalaryMonthYear<=#{1}# and EmployeeId={2}", FinancialYearBeginMonthCheck, SalaryMonth, EmployeeId);

            decimal TotalOneTimeTaxDeductedAsofITComputation = 0;
            DataTable EmployeeOtherDeductionWhenSalaryHeadPaiddt = SmartOfficePayroll_ReturnDataTable(strsql, "");
            // An aggregate query with no GROUP BY returns one row even when nothing matches, so
            // this branch normally runs. The shared tax fields are then overwritten from the
            // database.
            if (EmployeeOtherDeductionWhenSalaryHeadPaiddt.Rows.Count > 0)
            {
                DataRow drEmployeeOtherDeductionWhenSalaryHeadPaid = EmployeeOtherDeductionWhenSalaryHeadPaiddt.Rows[0];
                TotalTaxDeductedAsof = CommonFunction.GetDecimal(drEmployeeOtherDeductionWhenSalaryHeadPaid, "TotalTaxDeductedAsof");
                TotalTaxDeductedAsofITComputation = CommonFunction.GetDecimal(drEmployeeOtherDeductionWhenSalaryHeadPaid, "TotalTaxDeductedAsofITComputation");
                SurCharge = CommonFunction.GetDecimal(drEmployeeOtherDeductionWhenSalaryHeadPaid, "SurCharge");
                EducationCess = CommonFunction.GetDecimal(drEmployeeOtherDeductionWhenSalaryHeadPaid, "EducationCess");
                TotalOneTimeTaxDeductedAsofITComputation = CommonFunction.GetDecimal(drEmployeeOtherDeductionWhenSalaryHeadPaid, "TotalOneTimeTaxDeductedAsofITComputation");
            }
            // Surcharge and cess paid so far are captured here for the tax computation row.
            decimal TaxPaidTillDateEduCess = 0;
            decimal TaxPaidTillDateSurCharge = 0;
            TaxPaidTillDateEduCess = EducationCess;
            TaxPaidTillDateSurCharge = SurCharge;

            StringBuilder EmployeeTaxComputationString = new StringBuilder();
            DataRow dr1;
            // If a tax computation row was preloaded for the employee, it is updated. Otherwise
            // one is inserted.
            if (Master_EmployeeTaxComputationDict.TryGetValue(EmployeeId, out dr1))
            {
                // Decimal values are added to the SQL text through StringBuilder.Append, so they
                // take the number format of the current culture. The PayrollMonth key comes from
                // SalaryMonthDateTime, not from SalaryMonth. TotalPTDeduction is written both to
                // TotalEmploymentTaxDeductedAsOf and to TotalPTDeduction.
                EmployeeTaxComputationString.Append("UPDATE PRoll_EmployeeTaxComputation SET ")
       .Append("TaxableIncome = ").Append(TotalTaxableIncome).Append(", ")
       .Append("CalculatedRawTax = ").Append(CalculatedRawTax).Append(", ")
       .Append("RebateAmount = ").Append(RebateAmount).Append(", ")
       .Append("TaxToBePaid = ").Append(TDS).Append(", ")
       .Append("TaxToBePaidRawTax = ").Append(TaxToBePaidRawTax).Append(", ")
       .Append("TaxToBePaidSurcharge = ").Append(TaxToBePaidSurcharge).Append(", ")
       .Append("TaxToBePaidEduCess = ").Append(EducationCessAmount).Append(", ")
       .Append("TaxPaidTillDateEduCess = ").Append(TaxPaidTillDateEduCess).Append(", ")
       .Append("TaxPaidTillDateRawTax = ").Append(TotalTaxDeductedAsofITComputation).Append(", ")
       .Append("TaxPaidTillDateRawTaxPreviousEmployment = ").Append(PreviousEmploymentRawTax).Append(", ")
       .Append("TaxPaidTillDateSurChargePreEmployment = ").Append(PreviousEmploymentSurCharge).Append(", ")
       .Append("TaxPaidTillDateEducationCessPreEmployment = ").Append(PreviousEmploymentEducationCess).Append(", ")
       .Append("BalancePayableRawTax = ").Append(TaxToBeDeducted).Append(", ")
       .Append("OtherIncomeTotal = ").Append(OtherIncomeTotal).Append(", ")
       .Append("IncomeAfterExemptionDLessEPlusF = ").Append(IncomeAfterExemptionDLessEPlusF).Append(", ")
       .Append("GrossSalaryAandC = ").Append(GrossSalaryAandC).Append(", ")
       .Append("TotalEmploymentTaxDeductedAsOf = ").Append(TotalPTDeduction).Append(", ")
       .Append("IncomeAfterGLessH = ").Append(IncomeAfterGLessH).Append(", ")
       .Append("IncomeAfterIPlusJ = ").Append(IncomeAfterIPlusJ).Append(", ")
       .Append("TotalPTDeduction = ").Append(TotalPTDeduction).Append(", ")
       .Append("TotalIncomePreviousEmployment = ").Append(TotalIncomePreviousEmployment).Append(", ")
       .Append("TotalPFPreviousEmployment = ").Append(TotalPFPreviousEmployment).Append(", ")
       .Append("TotalPTPreviousEmployment = ").Append(TotalPTPreviousEmployment).Append(", ")
      .Append("TotalExemptedAmount = ").Append(TotalExemptedAmount).Append(", ")
       .Append("PreviousEmploymentRawTax = ").Append(PreviousEmploymentRawTax).Append(", ")
       .Append("PreviousEmploymentIncomeTax = ").Append(PreviousIncomeTax).Append(", ")
       .Append("PreviousEmploymentEducationCess = ").Append(PreviousEmploymentEducationCess).Append(", ")
       .Append("TotalTaxRefundableAmount = ").Append(TotalTaxRefundableAmount).Append(", ")
       .Append("StanderedDeductionAmount = ").Append(IsNewTaxRegime ? StanderedDeductionAmountNewRegime : StanderedDeductionAmount).Append(", ")
       .Append("Section80DTotalDeducitibleAmount = ").Append(Section80DTotalDeducitibleAmount).Append(", ")
        .Append("TaxPaidTillDateSurCharge = ").Append(TaxPaidTillDateSurCharge).Append(" ")
           .Append("WHERE EmployeeId = ").Append(EmployeeId).Append(" AND PayrollMonth = '")
        .Append(SalaryMonthDateTime.ToString("yyyy-MM-dd")).Append("'");

                // Runs the UPDATE built above.
                strsql =EmployeeTaxComputationString.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            else
            {
                // INSERT ... SELECT with literal values. The order of the column list must match
                // the order of the appended values exactly; adding a column means changing both
                // lists at the same position.
                EmployeeTaxComputationString.Append("insert into PRoll_EmployeeTaxComputation(")
                .Append("EmployeeId,PayrollMonth, TaxableIncome, CalculatedRawTax, RebateAmount, TaxToBePaid, ")
                .Append("TaxToBePaidRawTax, TaxToBePaidSurcharge, TaxToBePaidEduCess, TaxPaidTillDateEduCess, ")
                .Append("TaxPaidTillDateRawTax, TaxPaidTillDateRawTaxPreviousEmployment, TaxPaidTillDateSurChargePreEmployment, ")
                .Append("TaxPaidTillDateEducationCessPreEmployment, BalancePayableRawTax, OtherIncomeTotal, ")
                .Append("IncomeAfterExemptionDLessEPlusF, GrossSalaryAandC, TotalEmploymentTaxDeductedAsOf, ")
                .Append("IncomeAfterGLessH, IncomeAfterIPlusJ, TotalPTDeduction, TotalIncomePreviousEmployment, ")
                .Append("TotalPFPreviousEmployment, TotalPTPreviousEmployment, TotalExemptedAmount, ")
                .Append("PreviousEmploymentRawTax, PreviousEmploymentIncomeTax, PreviousEmploymentEducationCess, ")
                .Append("TotalTaxRefundableAmount, StanderedDeductionAmount, Section80DTotalDeducitibleAmount, TaxPaidTillDateSurCharge)")

                .Append("Select ")
                .Append(EmployeeId).Append(", '").Append(SalaryMonthDateTime.ToString("yyyy-MM-dd")).Append("', ")
                .Append(TotalTaxableIncome).Append(", ")
                .Append(CalculatedRawTax).Append(", ")
                .Append(RebateAmount).Append(", ")
                 .Append(TDS).Append(", ")
                .Append(TaxToBePaidRawTax).Append(", ")
                .Append(TaxToBePaidSurcharge).Append(", ")
                .Append(EducationCessAmount).Append(", ")
                .Append(TaxPaidTillDateEduCess).Append(", ")
                .Append(TotalTaxDeductedAsofITComputation).Append(", ")
                .Append(PreviousEmploymentRawTax).Append(", ")
                .Append(PreviousEmploymentSurCharge).Append(", ")
                .Append(PreviousEmploymentEducationCess).Append(", ")
                 .Append(TaxToBeDeducted).Append(", ")
                .Append(OtherIncomeTotal).Append(", ")
                .Append(IncomeAfterExemptionDLessEPlusF).Append(", ")
                .Append(GrossSalaryAandC).Append(", ")
                .Append(TotalPTDeduction).Append(", ")
                .Append(IncomeAfterGLessH).Append(", ")
                .Append(IncomeAfterIPlusJ).Append(", ")
                .Append(TotalPTDeduction).Append(", ")
                .Append(TotalIncomePreviousEmployment).Append(", ")
                .Append(TotalPFPreviousEmployment).Append(", ")
                .Append(TotalPTPreviousEmployment).Append(", ")
                .Append(TotalExemptedAmount).Append(", ")
                .Append(PreviousEmploymentRawTax).Append(", ")
                .Append(PreviousIncomeTax).Append(", ")
                .Append(PreviousEmploymentEducationCess).Append(", ")
                 .Append(TotalTaxRefundableAmount).Append(", ")
            .Append(IsNewTaxRegime ? StanderedDeductionAmountNewRegime : StanderedDeductionAmount).Append(", ")
                .Append(Section80DTotalDeducitibleAmount).Append(", ")
                .Append(TaxPaidTillDateSurCharge);

                // Runs the INSERT built above.
                strsql = EmployeeTaxComputationString.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            // A negative year-to-date tax total is stored in the summary as zero.
            if (TotalTaxDeductedAsof < 0)
                TotalTaxDeductedAsof = 0;

            DataRow dr2;
            if (Master_EmployeeITSummaryDict.TryGetValue(EmployeeId, out dr2))
            {
                // The summary row is rewritten when any of the three stored values differs from the
                // new ones. If all three match, the row stays as it is.
                if (Convert.ToDecimal(dr2["TotalTaxableIncome"]) != TotalTaxableIncome || Convert.ToDecimal(dr2["TotalPayableTax"]) != TDS || Convert.ToDecimal(dr2["TotalTaxDeductedAsof"]) != TotalTaxDeductedAsof)
                {
                    // FinancialYear is added without quotes. It identifies the summary row
                    // together with EmployeeId.
                    strsql = "UPDATE PRoll_EmployeeITSummary SET " +
                     "TotalTaxableIncome = " + TotalTaxableIncome + ", " +
                     "TotalPayableTax = " + TDS + ", " +
                     "TotalTaxDeductedAsof = " + TotalTaxDeductedAsof + " " +
                     "WHERE EmployeeId = " + EmployeeId + " AND FinancialYear = " + FinancialYear + "";
                    SmartOfficePayroll_ExecuteNonQuery(strsql, "");
                }
            }
            else
            {
                // First summary row for the employee and financial year.
                strsql = "insert into PRoll_EmployeeITSummary(EmployeeId,FinancialYear,TotalTaxableIncome,TotalPayableTax,TotalTaxDeductedAsof) " +
                    "select " + EmployeeId + "," + FinancialYear + "," + TotalTaxableIncome + "," + TDS + "," + TotalTaxDeductedAsof;
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }

            decimal NewNetEarning = 0;
            decimal INewTotalEarnedAmount = 0;
            decimal GrossTotalDeductionWithSalaryHeadPaid = 0;
            decimal TotalIndependentEarnedIncome = 0;

            // Clears this month's independent earnings before rebuilding them from three sources:
            // additional earnings, expense claims and cash advance, and salary heads not paid in
            // salary.
            strsql = "delete from Proll_EmployeeIndependentEarnings where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
            SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            // Database total of earning heads with IsPaidInSalary=0. It is stored as
            // IndependentGrossTotalSalaryHead in the net earnings row.
            TotalIndependentEarnedIncome = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads inner join PRoll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0", "");
            // Filters the in-memory additional-earning table by plain string comparison on
            // SalaryMonthYear, using the cleaned month text.
            string EmployeeAdditionalEarningFilterString1 = "IsPaidInSalary=0 and SalaryMonthYear='" + SalaryMonth + "'";
            DataRow[] ActualEmployeeAdditionalEarningSalaryAsOfDataTableRow = PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable.Select(EmployeeAdditionalEarningFilterString1);
            decimal TotalActualEmployeeAdditionalEarningSalaryAsOfDataTable = ActualEmployeeAdditionalEarningSalaryAsOfDataTableRow.Sum(r => r["Amount"] != DBNull.Value ? Convert.ToDecimal(r["Amount"]) : 0);
            DataTable EmployeeEarningAdditionalEarning = new DataTable();
            DataTable EmployeeEarningSalaryHeads = new DataTable();


            // Loads additional earnings not paid in salary, together with their payment mode, so
            // each can be written as an independent earning.
            strsql = new StringBuilder().Append("select PRoll_ActualEmployeeAdditionalEarning.*, ModeOfPayment from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0").ToString();
            SmartOfficePayroll_FillDataTable(strsql, "", EmployeeEarningAdditionalEarning, "");
            foreach (DataRow SmallArray in EmployeeEarningAdditionalEarning.Rows)
            {
                decimal Amount = 0;
                int AdditionalEarningId = 0;
                string ModeOfPayment = "";

                // Convert.ToInt32 rounds the amount to a whole number, so 1500.75 is stored as
                // 1501. The id is read as a 16-bit value.
                Amount = Convert.ToInt32(SmallArray["Amount"]);
                AdditionalEarningId = Convert.ToInt16(SmallArray["AdditionalEarningId"]);
                // Apostrophes in the payment mode are doubled because the value is placed inside
                // quotes.
                ModeOfPayment = Convert.ToString(SmallArray["ModeOfPayment"]).Replace("'", "''");
                strsql = "insert into Proll_EmployeeIndependentEarnings(EmployeeId,PayrollMonth,Amount,IndependentType,IndependentId,ModeOfPayment)" +
                    "select '" + EmployeeId + "','" + SalaryMonth + "','" + Amount + "','AdditionalEarning','" + AdditionalEarningId + "','" + ModeOfPayment + "'";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            DataRow[] ResultArrExpense;
            // Expense claims for the employee come from a preloaded dictionary. A missing
            // ModeOfPayment is written as empty text.
            if (Master_EmployeeExpenseClaimDictionary.TryGetValue(EmployeeId, out ResultArrExpense))
            {
                foreach (DataRow dr in ResultArrExpense)
                {
                    decimal Amount = Convert.ToInt32(dr["Amount"]);
                    int ExpenseSubCategoryId = Convert.ToInt16(dr["ExpenseSubCategoryId"]);
                    string ModeOfPayment = dr["ModeOfPayment"] == DBNull.Value ? "" : Convert.ToString(dr["ModeOfPayment"]).Replace("'", "''");
                    // Claims that round to zero or below are skipped.
                    if (Amount > 0)
                    {
                        strsql = "insert into Proll_EmployeeIndependentEarnings(EmployeeId,PayrollMonth,Amount,IndependentType,IndependentId,ModeOfPayment)" +
                        "select '" + EmployeeId + "','" + SalaryMonth + "','" + Amount + "','ExpenseClaim','" + ExpenseSubCategoryId + "','" + ModeOfPayment + "'";
                        SmartOfficePayroll_ExecuteNonQuery(strsql, "");
                    }
                }
            }

            decimal EmployeeExpenseCashAdvance = 0;
            // Cash advances paid outside payroll are written with IndependentId 0 and a fixed
            // payment mode.
            if (Master_EmployeeExpenseAdvanceOutSidePayrollDictionary.TryGetValue(EmployeeId, out EmployeeExpenseCashAdvance))
            {
                strsql = "insert into Proll_EmployeeIndependentEarnings(EmployeeId, PayrollMonth, Amount, IndependentType, IndependentId,ModeOfPayment) " +
                                "select '" + EmployeeId.ToString() + "','" + SalaryMonth + "','" + EmployeeExpenseCashAdvance.ToString() + "','CashAdvance','0','Outside the payroll'";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            // Salary heads with IsPaidInSalary=0 are loaded with their payment mode and written as
            // SalaryHeadEarning rows.
            strsql = new StringBuilder().Append("select PRoll_EmployeeActualEarningSalaryHeads.*, ModeOfPayment from PRoll_EmployeeActualEarningSalaryHeads inner join PRoll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0").ToString();
            SmartOfficePayroll_FillDataTable(strsql, "", EmployeeEarningSalaryHeads, "");

            foreach (DataRow SmallArray in EmployeeEarningSalaryHeads.Rows)
            {
                Int64 ActualEarningSalaryHeadId = 0;
                decimal Amount = 0;
                int SalaryHeadId = 0;
                string ModeOfPayment = "";

                ActualEarningSalaryHeadId = Convert.ToInt64(SmallArray["ActualEarningSalaryHeadId"]);
                Amount = Convert.ToInt32(SmallArray["SalaryHeadAmount"]);
                SalaryHeadId = Convert.ToInt16(SmallArray["SalaryHeadId"]);
                ModeOfPayment = Convert.ToString(SmallArray["ModeOfPayment"]).Replace("'", "''");
                strsql = "insert into Proll_EmployeeIndependentEarnings(EmployeeId, PayrollMonth, Amount, IndependentType, IndependentId,ModeOfPayment) " +
                                "select " + EmployeeId.ToString() + ",'" + SalaryMonth + "'," + Amount.ToString() + ",'SalaryHeadEarning'," + SalaryHeadId.ToString() + ",'" + ModeOfPayment + "'";
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }

            // Gross and the independent additional earnings are each rounded to whole numbers,
            // then subtracted. For example, 50000.40 minus 2000 gives 48000.
            INewTotalEarnedAmount = Convert.ToInt64(GrossTotalEarningwithCutrentMonthAdditionalEarning) - Convert.ToInt64(TotalActualEmployeeAdditionalEarningSalaryAsOfDataTable);
            // The deduction total is rounded to a whole number for the final figures.
            GrossTotalDeductionWithSalaryHeadPaid = Convert.ToInt64(TotalDeduction);
            // Final net earning: rounded gross minus rounded deductions, plus the show-only
            // earnings.
            NewNetEarning = INewTotalEarnedAmount - GrossTotalDeductionWithSalaryHeadPaid + ShowInNetEarningOnlyearningAmount;
            // Net with the rounded advance added back. It is stored as
            // FinalNetEarningWithoutAdvance.
            decimal EmployeeEarningAmount1 = NewNetEarning + AdvancePremiumamount;
            writelog(string.Format("FinalNetEarning is - {0} and AdvancePremiumamount is {1}", NewNetEarning, AdvancePremiumamount));
            DataRow[] dr9;
            // Any recovery rows already written for this month are deleted first, so the rows
            // below replace them.
            if (Master_ActualEmployeeAdvancePaymentDetailsDictionary.TryGetValue(EmployeeId, out dr9))
            {
                strsql = new StringBuilder().Append("delete from PRoll_ActualEmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId).ToString();
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            if (IsDataPresentInAdvanceDataTable)
            {


                // Recovery is recorded only when the final net is not negative and the earnings
                // covered the advance. Rows are copied from the advance schedule, rounded to
                // RoundLength places and dated today, and the schedule rows are marked recovered.
                if (NewNetEarning >= 0 && EmloyeeSalarySatisfy)
                {
                    strsql = new StringBuilder().Append("insert into PRoll_ActualEmployeeAdvancePaymentDetails(EmployeeId,AdvanceId,RecoverMontYear,AmountRecovered,LastModifiedDate) ")
                                 .Append("select EmployeeId,AdvanceId,RecoverMontYear,ROUND(AmountToRecover," + RoundLength + "),'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' from PRoll_EmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId).ToString();
                    SmartOfficePayroll_ExecuteNonQuery(strsql, "");

                    strsql = new StringBuilder().Append("update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='true' where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId).ToString();
                    SmartOfficePayroll_ExecuteNonQuery(strsql, "");

                }
                else
                {
                    // Otherwise this month's scheduled recoveries stay marked as not recovered.
                    strsql = new StringBuilder().Append("update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='false' where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId).ToString();
                    SmartOfficePayroll_ExecuteNonQuery(strsql, "");
                }

            }
            // If the net is still negative while a recovery was deducted, the recovery is
            // reversed. For example, a net of -300 with 1000 recovered becomes 700, and the
            // deduction total drops by 1000.
            if (NewNetEarning < 0 && TotalExpenseClaimAdvancedtoRecover > 0)
            {
                NewNetEarning = NewNetEarning + TotalExpenseClaimAdvancedtoRecover;
                GrossTotalDeductionWithSalaryHeadPaid = GrossTotalDeductionWithSalaryHeadPaid - TotalExpenseClaimAdvancedtoRecover;

                // The tax string builder is cleared and reused for these two statements. Here the
                // month for the delete comes from SalaryMonthDateTime.
                EmployeeTaxComputationString.Clear();
                strsql = EmployeeTaxComputationString.Append("Delete from PRoll_ActualEmployeeAdvancePaymentDetails where EmployeeId=" + EmployeeId + " and RecoverMontYear=#" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "#").ToString();
                SmartOfficePayroll_ExecuteNonQuery(strsql, "");

                EmployeeTaxComputationString.Clear();
                EmployeeTaxComputationString.Append("update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='false' where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId);
                SmartOfficePayroll_ExecuteNonQuery(EmployeeTaxComputationString.ToString(), "");
                ReturnMessage = "AdvancePremiumamount is Greater than EmployeeEarningAmount";

            }

            DataRow EmployeeNetEarning;
            // Updates the preloaded net earnings row for the month, or inserts one. Both paths set
            // IsPayOut to 1 and every payment-mode flag to 0.
            if (Master_EmployeeNetEarningDictionary.TryGetValue(EmployeeId, out EmployeeNetEarning))
            {
                strsql = new StringBuilder().Append("UPDATE PRoll_EmployeeNetEarnings SET ")
                     .Append("NetEarning = ").Append(NewNetEarning).Append(", ")
                     .Append("GrossTotal = ").Append(INewTotalEarnedAmount).Append(", ")
                     .Append("TotalDeduction = ").Append(GrossTotalDeductionWithSalaryHeadPaid).Append(", ")
                     .Append("IsPayOut = 1, ")
                     .Append("IsPaidByCash = 0, ")
                     .Append("IsPaidByBankTransfer = 0, ")
                     .Append("IsSalaryOnStop = ").Append(IsSalaryOnStop).Append(", ")
                     .Append("IsPaidByCheque = 0, ")
                     .Append("IndependentGrossTotalSalaryHead = ").Append(TotalIndependentEarnedIncome).Append(", ")
                     .Append("IndependentGrossTotalAdditionalEarning = ").Append(TotalActualEmployeeAdditionalEarningSalaryAsOfDataTable).Append(", ")
                     .Append("LastModifiedDate = '").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("', ")
                     .Append("SalaryStructureId = ").Append(SalaryStructureId).Append(", ")
                     .Append("FinalNetEarningWithoutAdvance = ").Append(EmployeeEarningAmount1).Append(", ")
                     .Append("TheoriticalGrossSalary = ").Append(GrossSalary).Append(" ")
                     .Append("WHERE EmployeeId = ").Append(EmployeeId).Append(" AND PayrollMonth = #").Append(SalaryMonth).Append("#").ToString();

                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }
            else
            {
                // The values follow the order of the insert column list, the same way as the tax
                // computation insert.
                strsql = "insert into PRoll_EmployeeNetEarnings(EmployeeId,PayrollMonth,NetEarning,GrossTotal,TotalDeduction,IsPayOut,IsPaidByCash,IsPaidByBankTransfer,IsSalaryOnStop,IsPaidByCheque,IndependentGrossTotalSalaryHead,IndependentGrossTotalAdditionalEarning,LastModifiedDate,SalaryStructureId,FinalNetEarningWithoutAdvance,TheoriticalGrossSalary) select " + EmployeeId + ",'" + SalaryMonth + "'," + NewNetEarning + "," + INewTotalEarnedAmount + "," + GrossTotalDeductionWithSalaryHeadPaid + ",1,0,0," + IsSalaryOnStop + ",0," + TotalIndependentEarnedIncome + "," + TotalActualEmployeeAdditionalEarningSalaryAsOfDataTable + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "'," + SalaryStructureId + "," + EmployeeEarningAmount1 + "," + GrossSalary + "";

                SmartOfficePayroll_ExecuteNonQuery(strsql, "");
            }

            DataRow dr3;
            // An entry in the stop-salary dictionary sets IsSalaryOnStop to 1 on the row just
            // written, whatever the IsSalaryOnStop field held.
            if (Master_StopEmployeeSalaryDictionary.TryGetValue(EmployeeId, out dr3))
            {
                string sqlstrnew99 = new StringBuilder().Append("update PRoll_EmployeeNetEarnings set IsSalaryOnStop=1 where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#").ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlstrnew99, "");
            }
            DataRow dr4;
            // A held salary is flagged only while the hold row for the month has no ReleaseMode. A
            // blank or missing mode counts as not released.
            if (Master_HoldEmployeesSalaryDictionary.TryGetValue(EmployeeId, out dr4))
            {
                string strsql3 = new StringBuilder().Append("Select ReleaseMode from PRoll_HoldEmployeesSalary where EmployeeId=" + EmployeeId + " and HoldPayrollMonth=#" + SalaryMonth + "#").ToString();
                string ReleaseMode = SmartOfficePayroll_ExecuteScalarString(strsql3, "");
                if (string.IsNullOrWhiteSpace(ReleaseMode))
                {
                    string sqlstrnew10 = new StringBuilder().Append("update PRoll_EmployeeNetEarnings set IsHoldSalary=1 where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#").ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sqlstrnew10, "");
                }
            }
        }
        /// <summary>
        /// Collects trace text in memory in ITCalculationStringBuilder. Nothing is written to a
        /// file or logger here.
        /// </summary>
        private void writelog(string strMessage)
        {
            // Each entry gets a timestamp prefix. AppendLine plus Environment.NewLine leaves a
            // blank line between entries.
            strMessage = "{" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}-" + strMessage;
            ITCalculationStringBuilder.AppendLine(strMessage + Environment.NewLine);
        }
    }
}   
