/*
 * Finishes one employee's monthly payroll using tax, PF, ESI and PT figures and earning and
 * deduction tables that are already held in fields of the partial class. It totals earnings and
 * deductions from those tables and from database sums, and records negative-salary cases. It
 * writes a tax-computation row and the yearly IT summary, then records earnings paid outside the
 * payslip. Next it decides whether this month's advance recovery stands, writes the net-earnings
 * row and flags stopped or held salaries. Most writes first delete the employee's rows for the
 * month, so a rerun replaces them. A separate routine stores the month's earned LTA amount,
 * pro-rated by pay days when configured.
 */
using System;
using System.Data;
using log4net;
using System.Data.SqlClient;
using System.Linq;
using MoreLinq;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Runs its steps in a fixed order: gross and deduction totals, negative-salary records,
        /// tax rows, independent earnings, the advance-recovery decision, net earnings, and then
        /// stop and hold flags. Each later step reads totals built by earlier ones. SalaryMonth and
        /// EmployeeId are joined straight into the SQL text, so they must already be in the form
        /// the queries expect. objSalaryStructureHeadsDataTable is used only to look up
        /// IsOpenComponent for each deduction head.
        /// </summary>
        private void CalculatePostITCalculation(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            decimal GrossTotal = 0;
            decimal NetEarning = 0;
            decimal IndependentVariablePayEarning = 0;
            decimal IndependentGrossTotalEarning = 0;
            decimal IndependentDeductionsTotal = 0;
            decimal TotalDeduction = 0;
            decimal FinalNetEarning = 0;
            decimal FinalNetEarningWithoutAdvance = 0;
            decimal AdditionalEarningAmount = 0;
            decimal AdditionalDeductionAmount = 0;
            decimal AdvanceRecoveryAmount = 0;
            decimal LoanRecoveryAmount = 0;
            decimal EmployeeEarningAmount = 0;
            decimal AdvancePremiumamount = 0;

            // If the earning table is null or empty, GrossTotal, NetEarning and the table-based
            // part of TotalDeduction all stay zero.
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP != null && objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
            {
                // A null IsPayInSalaryPayslip counts as paid in the payslip, so those rows still
                // add to GrossTotal.
                DataRow[] drGrossTotal = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("IsPayInSalaryPayslip=1 or IsPayInSalaryPayslip is null");
                foreach (DataRow dr in drGrossTotal)
                    GrossTotal += Convert.ToDecimal(dr["ActualEarningAmount"]);
                // These amounts are kept out of the deductions and are added back to the net
                // figure after deductions are subtracted.
                DataRow[] drNetEarning = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("IsShowInNetEarningOnly=1");
                foreach (DataRow drNet in drNetEarning)
                    NetEarning += Convert.ToDecimal(drNet["ActualEarningAmount"]);


                // Deduction heads are summed only when the earning table has rows, because this
                // loop sits inside that check.
                foreach (DataRow row in objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows)
                {

                    int SalaryHeadId = Convert.ToInt32(row["SalaryHeadId"]);
                    // A head that is missing from the structure table, or whose IsOpenComponent is
                    // null, is treated as not open. Only heads that are not open and are flagged
                    // IsShowInTotalDeduction are added. For example, deductions of 500 (not open)
                    // and 300 (open) add 500.
                    DataRow oSalaryStructureHeadsDataTable = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    bool IsOpenComponent = false;
                    if (oSalaryStructureHeadsDataTable != null)
                        IsOpenComponent = oSalaryStructureHeadsDataTable["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(oSalaryStructureHeadsDataTable["IsOpenComponent"]);
                    // skipping closed component from the TotalDeduction calculation
                    if (row["IsShowInTotalDeduction"] != DBNull.Value && Convert.ToBoolean(row["IsShowInTotalDeduction"]) && !IsOpenComponent)
                        TotalDeduction += Convert.ToDecimal(row["ActualDeductionAmount"]);



                }
            }


            // Additional earnings are added to GrossTotal later. Additional deductions, loan
            // recoveries and scheduled advance recoveries for the month are added to
            // TotalDeduction.
            AdditionalEarningAmount = SmartOfficePayroll_ExecuteScalarDecimal("select sum(Amount) from PRoll_ActualEmployeeAdditionalEarning where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#","");




            AdditionalDeductionAmount = SmartOfficePayroll_ExecuteScalarDecimal("select sum(Amount) from PRoll_ActualEmployeeAdditionalDeduction where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#","");




            LoanRecoveryAmount = SmartOfficePayroll_ExecuteScalarDecimal("select sum(AmountRecovered)  from PRoll_ActualEmployeeLoanPaymentDetails where EmployeeId=" + EmployeeId + " and RecoverMontYear=#" + SalaryMonth + "#","");




            // This is the scheduled advance recovery. It is set to zero further down when earnings
            // cannot cover the advances.
            AdvanceRecoveryAmount = SmartOfficePayroll_ExecuteScalarDecimal("select sum(AmountToRecover)  from PRoll_EmployeeAdvancePaymentDetails where EmployeeId=" + EmployeeId + " and RecoverMontYear=#" + SalaryMonth + "#","");


            EmployeeEarningAmount = 0;
            // Convert.ToInt64 rounds each amount to the nearest whole number, with ties going to
            // the even number. So 1200.5 becomes 1200 and 1201.5 becomes 1202 before summing.
            // Unlike GrossTotal, every earning row is counted here, whatever its payslip flag.
            if (IsRoundFigureAmount_Earned)
            {
                foreach (DataRow dr in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                    EmployeeEarningAmount += (decimal)(Convert.ToInt64(dr["ActualEarningAmount"]));
            }
            else
            {
                foreach (DataRow dr in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                    EmployeeEarningAmount += Convert.ToDecimal(dr["ActualEarningAmount"]);
            }
            // CutrentMonthAdditionalEarning is a class field set before this method runs.
            EmployeeEarningAmount = EmployeeEarningAmount + CutrentMonthAdditionalEarning;


            AdvancePremiumamount = 0;

            // Reads the same AmountToRecover values as AdvanceRecoveryAmount, but each row is
            // rounded with Convert.ToInt64 first. So 250.5 and 100.5 give 250 + 100 = 350.
            string qry = "Select * from PRoll_EmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            DataTable dtable = new DataTable();
            SmartOfficePayroll_FillDataTable(qry, "", dtable,"");

            foreach (DataRow dr in dtable.Rows)
                AdvancePremiumamount += (decimal)(Convert.ToInt64(dr["AmountToRecover"]));

            writelog("EmployeeEarningAmount is - " + EmployeeEarningAmount + " and AdvancePremiumamount is " + AdvancePremiumamount);
            // Starts as true and becomes false when earnings cannot cover the advances. Despite
            // its name, true is the value that lets advance recovery go ahead further down.
            bool Isnegative = true;

            // The month's row is cleared here and again before the second insert, so the method
            // leaves at most one negative-salary row for the employee and month.
            string strQuery = "delete from Proll_EmployeeNegativeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
            
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

            // Example: earnings of 5,000 against advances of 6,000 record a row holding the raw
            // earnings and set ReturnMessage. Zeroing AdvanceRecoveryAmount keeps the advance out
            // of TotalDeduction.
            if (EmployeeEarningAmount < AdvancePremiumamount)
            {
                strQuery = "Insert into Proll_EmployeeNegativeSalary (EmployeeId,PayrollMonth,EmployeeEarningAmount,AdvancePremiumamount) values(" + EmployeeId + ",'" + SalaryMonth + "','" + EmployeeEarningAmount + "','" + AdvancePremiumamount + "')";
                SmartOfficePayroll_ExecuteNonQuery(strQuery, "");
                ReturnMessage = "Employee Earning is less than Employee Advance";

                AdvanceRecoveryAmount = 0;
                Isnegative = false;
            }




            // Voluntary PF is dropped in full, not in part, when it exceeds earnings. Earnings of
            // 3,000 against voluntary PF of 4,000 give 0.
            if (EmployeeEarningAmount < PF_EmployeeVolPFAmount) PF_EmployeeVolPFAmount = 0;

            GrossTotal = GrossTotal + AdditionalEarningAmount;

            // PF, supplementary PF, voluntary PF and both ESI amounts are rounded to whole units
            // with Convert.ToInt64 before they are added. Tax, one-time tax, PT, gratuity and
            // employee contribution are added as held.
            TotalDeduction = TotalDeduction + AdditionalDeductionAmount + LoanRecoveryAmount + AdvanceRecoveryAmount + CurrentMonthTax + OneTimeTax
                            + (decimal)(Convert.ToInt64(PF_EmployeePFAmount)) + (decimal)(Convert.ToInt64(SupplementaryEmployeePF)) + (decimal)(Convert.ToInt64(PF_EmployeeVolPFAmount))
                            + (decimal)(Convert.ToInt64(SupplementaryEmployeeESI)) + (decimal)(Convert.ToInt64(EmployeeESIAmount)) + PTAmount + GratuityDeducted + EmployeeContribution;

            // NetEarning heads are added after the subtraction because they were kept out of
            // GrossTotal.
            FinalNetEarningWithoutAdvance = GrossTotal - TotalDeduction + NetEarning;

            bool Isemployeedeposit=true;
            strQuery = "Select IsPayInSalaryPayslip from proll_salaryheads where SalaryHeadId=9 and IsShowInTotalDeduction=1";
            // When head 9 exists with IsShowInTotalDeduction set and its IsPayInSalaryPayslip is
            // true, the employer PF and pension amounts are added to deductions and taken off the
            // pre-advance net.
            Isemployeedeposit = SmartOfficePayroll_ExecuteScalarBool(strQuery, "");

            if (Isemployeedeposit)
            {
                TotalDeduction = TotalDeduction + PFEmployeerPFAmount+ PFEmployeerPensionFundAmount;
                FinalNetEarningWithoutAdvance = FinalNetEarningWithoutAdvance - PFEmployeerPFAmount - PFEmployeerPensionFundAmount;
            }

            Isemployeedeposit = true;
            strQuery = "Select IsPayInSalaryPayslip from proll_salaryheads where SalaryHeadId=10 and IsShowInTotalDeduction=1";
            // The same rule applies to head 10, using the employer ESI amount.
            Isemployeedeposit = SmartOfficePayroll_ExecuteScalarBool(strQuery, "");
            if (Isemployeedeposit)
            {
                TotalDeduction = TotalDeduction + EmployerESIAmount;
                FinalNetEarningWithoutAdvance = FinalNetEarningWithoutAdvance - EmployerESIAmount;
            }




            // A negative pre-advance net replaces any row written above, and the net figure is now
            // stored in the EmployeeEarningAmount column. Example: gross 20,000 and deductions
            // 21,500 store -1,500.
            if (FinalNetEarningWithoutAdvance < 0)
            {
                strQuery = "delete from Proll_EmployeeNegativeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
              
                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

                strQuery = "Insert into Proll_EmployeeNegativeSalary (EmployeeId,PayrollMonth,EmployeeEarningAmount,AdvancePremiumamount) values(" + EmployeeId + ",'" + SalaryMonth + "','" + FinalNetEarningWithoutAdvance + "','" + AdvancePremiumamount + "')";

                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

                
            }

            writelog("GrossTotal - " + GrossTotal + " , TotalDeduction - " + TotalDeduction + ", NetEarning - " + FinalNetEarningWithoutAdvance);

            /*******Update Income Tax Summary********/

            string cmdCommand1 = "select sum(TotalTaxDeducted) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            // The four tax sums run from FinancialYearBeginMonthCheck through SalaryMonth
            // inclusive, so a row already stored for this month counts toward the year-to-date
            // totals.
            TotalTaxDeductedAsof = SmartOfficePayroll_ExecuteScalarDecimal(cmdCommand1,"");




            string cmdCommand2 = "select SUM(CurentMonthRawTax) from PRoll_ActualEmployeePF_ESI_PT_Deductions   where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            TotalTaxDeductedAsofITComputation = SmartOfficePayroll_ExecuteScalarDecimal(cmdCommand2, "");

            string cmdCommand3 = "select sum(CurrentMonthSurcharge) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            SurCharge = SmartOfficePayroll_ExecuteScalarDecimal(cmdCommand3, "");


            string cmdComman4 = "select sum(CurentMonthEducationCess) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            EducationCess = SmartOfficePayroll_ExecuteScalarDecimal(cmdComman4, "");

            // cess and scharge hold the year-to-date education cess and surcharge, and are written
            // to the TaxPaidTillDate columns.
            decimal cess = 0;
            decimal scharge = 0;
            cess = EducationCess;
            scharge = SurCharge;


            // The values are matched to the column list by position, so both lists must change
            // together when a field is added. No delete comes before this insert, so each run adds
            // another row for the month.
            strQuery = "insert into PRoll_EmployeeTaxComputation(EmployeeId,PayrollMonth, TaxableIncome, CalculatedRawTax, RebateAmount, TaxToBePaid, TaxToBePaidRawTax, TaxToBePaidSurcharge,TaxToBePaidEduCess,TaxPaidTillDateEduCess, TaxPaidTillDateRawTax,TaxPaidTillDateRawTaxPreviousEmployment, TaxPaidTillDateSurChargePreEmployment,TaxPaidTillDateEducationCessPreEmployment,BalancePayableRawTax, OtherIncomeTotal, IncomeAfterExemptionDLessEPlusF, GrossSalaryAandC, TotalEmploymentTaxDeductedAsOf,IncomeAfterGLessH,IncomeAfterIPlusJ,TotalPTDeduction,TotalIncomePreviousEmployment,TotalPFPreviousEmployment,TotalPTPreviousEmployment,TotalExemptedAmount,PreviousEmploymentRawTax,PreviousEmploymentIncomeTax,PreviousEmploymentEducationCess,TotalTaxRefundableAmount,StanderedDeductionAmount,Section80DTotalDeducitibleAmount,TaxPaidTillDateSurCharge)"
            + "select " + EmployeeId + ",'" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "'," + TotalTaxableIncome + "," + CalculatedRawTax + "," + RebateAmount + "," + TDS + "," + TaxToBePaidRawTax + "," + TaxToBePaidSurcharge + "," + EducationCessAmount + "," + cess + "," + TotalTaxDeductedAsofITComputation + "," + PreviousEmploymentRawTax + "," + PreviousEmploymentSurCharge + "," + PreviousEmploymentEducationCess + "," + TaxToBeDeducted + "," + OtherIncomeTotal + "," + IncomeAfterExemptionDLessEPlusF + "," + GrossSalaryAandC + "," + TotalPTDeduction + "," + IncomeAfterGLessH + "," + IncomeAfterIPlusJ + "," + TotalPTDeduction + "," + TotalIncomePreviousEmployment + "," + TotalPFPreviousEmployment + "," + TotalPTPreviousEmployment + "," + TotalExemptedAmount + "," + PreviousEmploymentRawTax + "," + PreviousIncomeTax + "," + PreviousEmploymentEducationCess + "," + TotalTaxRefundableAmount + "," + StanderedDeductionAmount + "," + Section80DTotalDeducitibleAmount + "," + scharge;
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
            
            // The clamp to zero applies only to the summary row below. The computation row uses a
            // separate year-to-date figure.
            if (TotalTaxDeductedAsof < 0) TotalTaxDeductedAsof = 0;
            // The summary is keyed by employee and FinancialYear and is rewritten on every run, so
            // it holds the figures from the latest month processed.
            strQuery = "Delete from PRoll_EmployeeITSummary where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");


            strQuery = "insert into  PRoll_EmployeeITSummary(EmployeeId,FinancialYear,TotalTaxableIncome,TotalPayableTax,TotalTaxDeductedAsof) select " + EmployeeId + "," + FinancialYear + "," + TotalTaxableIncome + "," + TDS + "," + TotalTaxDeductedAsof;
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

            /*******Added for To store independent Earnings********/


            decimal IndependentSalaryHeadEarning = 0;
            // Independent earnings are items with IsPaidInSalary=0. The month's rows are cleared,
            // then rebuilt from four sources: additional earnings, approved expense claims, cash
            // advances and salary heads.
            strQuery = " delete from Proll_EmployeeIndependentEarnings where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");



            // This total is stored in the net-earnings row. The additional-earning total below is
            // also subtracted from gross when the independent gross is worked out.
            IndependentSalaryHeadEarning = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads " +
            " inner join PRoll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId " +
            " where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0","");





            IndependentVariablePayEarning = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning " +
                                              " inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId " +
                                              "  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0","");


            strQuery = "select PRoll_ActualEmployeeAdditionalEarning.*,ModeOfPayment " +
                                              " from PRoll_ActualEmployeeAdditionalEarning " +
                                              " inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId " +
                                              "  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0";
            // The shared field table is filled here and walked straight away, one insert per row.
            SmartOfficePayroll_FillDataTable(strQuery, "",objtmpIndependentEmployeeAdditionalEarnings,"");

            foreach (DataRow dr in objtmpIndependentEmployeeAdditionalEarnings.Rows)
            {
                decimal IndependentEarningAmount = 0;
                int IndependentType = 0;
                string ModeOfPayment = "";




                // Convert.ToInt32 rounds the amount to a whole number, ties to even, so 1,234.5 is
                // stored as 1,234. The id must fit in Int16 (up to 32,767) or Convert.ToInt16
                // throws OverflowException.
                IndependentEarningAmount = Convert.ToInt32(dr["Amount"]);
                IndependentType =Convert.ToInt16(dr["AdditionalEarningId"]);
                // Single quotes in ModeOfPayment are doubled before it goes into the SQL literal,
                // so they do not end the string early.
                ModeOfPayment = Convert.ToString(dr["ModeOfPayment"]);


                strQuery = "insert into Proll_EmployeeIndependentEarnings(EmployeeId, PayrollMonth, Amount, IndependentType, IndependentId,ModeOfPayment)" +
                           "select '" + EmployeeId + "','" + SalaryMonth + "','" + IndependentEarningAmount + "','AdditionalEarning','" + IndependentType + "','"+ ModeOfPayment.Replace("'", "''") +"'";
                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
            }
            /******Expense INDependent*********/
            DataTable DataTableEmployeeExpenseClaimInformation = new DataTable();
            // Only approved claims not paid in salary are read. SalaryMonth must parse with
            // Convert.ToDateTime under the current culture before it is reformatted as yyyy-MM-dd.
            strQuery = "select PRoll_EmployeeExpenseClaim.*,PRoll_ExpenseSubCategory.IsPaidInSalary from PRoll_EmployeeExpenseClaim" +
                 " inner join PRoll_ExpenseSubCategory on PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId=PRoll_ExpenseSubCategory.ExpenseSubCategoryId " +
                 " where " +
                 " EmployeeId in (" + EmployeeId + ") and PayrollMonth= #" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and IsPaidInSalary=0 and IsApproved='true'";
            SmartOfficePayroll_FillDataTable(strQuery, "",DataTableEmployeeExpenseClaimInformation,"");

            foreach (DataRow dr in DataTableEmployeeExpenseClaimInformation.Rows)
            {
                decimal IndependentEarningAmount = 0;
                int IndependentType = 0;
                string ModeOfPayment = "";

                IndependentEarningAmount = Convert.ToInt32(dr["Amount"]);
                IndependentType = Convert.ToInt16(dr["ExpenseSubCategoryId"]);
                // A null mode is stored as an empty string.
                ModeOfPayment = (dr["ModeOfPayment"] == DBNull.Value) ? "" : Convert.ToString(dr["ModeOfPayment"]);


                strQuery = "insert into Proll_EmployeeIndependentEarnings(EmployeeId, PayrollMonth, Amount, IndependentType, IndependentId,ModeOfPayment)" +
                            "select '" + EmployeeId + "','" + SalaryMonth + "','" + IndependentEarningAmount + "','ExpenseClaim','" + IndependentType + "','"+ ModeOfPayment.Replace("'", "''") +"'";
                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
            }

            /*****For Cash Advance Independent******/
            strQuery = "select sum(Amount) from PRoll_EmployeeExpenseAdvance " +
            " WHERE AdvanceType='Cash' and EmployeeId=" + EmployeeId + " and ModeOfPayment='Outside the payroll'" +
            " and IsApproved=1 AND PayrollMonth=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
            // One CashAdvance row with IndependentId 0 is inserted every run, whatever value this
            // sum returns.
            decimal DataTableEmployeeEarnedCashAdvanceAmount = SmartOfficePayroll_ExecuteScalarDecimal(strQuery,"");

            decimal IndependentEarningAmount_1 = 0;
            IndependentEarningAmount_1 = DataTableEmployeeEarnedCashAdvanceAmount;
            strQuery = "insert into Proll_EmployeeIndependentEarnings(EmployeeId, PayrollMonth, Amount, IndependentType, IndependentId,ModeOfPayment)" +
                        "select '" + EmployeeId + "','" + SalaryMonth + "','" + IndependentEarningAmount_1 + "','CashAdvance','0','Outside the payroll'";
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");


            /*****For Salary Head Component***************************/

            strQuery = "select PRoll_EmployeeActualEarningSalaryHeads.*,ModeOfPayment " +
                    " from PRoll_EmployeeActualEarningSalaryHeads " +
                    " inner join PRoll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId " +
                    " where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and IsPaidInSalary=0";
            // Rows are stored as SalaryHeadEarning, with the head id as IndependentId. The amount
            // is rounded by Convert.ToInt32 as above.
            SmartOfficePayroll_FillDataTable(strQuery, "", objtmpIndependentSalaryHeads,"");

            foreach (DataRow dr in objtmpIndependentSalaryHeads.Rows)
            {
                long ActualEarningSalaryHeadId = 0;
                decimal IndependentEarningAmount = 0;
                int IndependentType = 0;
                string ModeOfPayment = "";




                ActualEarningSalaryHeadId = Convert.ToInt64(dr["ActualEarningSalaryHeadId"]);
                IndependentEarningAmount = Convert.ToInt32(dr["SalaryHeadAmount"]);
                IndependentType = Convert.ToInt16(dr["SalaryHeadId"]);
                ModeOfPayment = Convert.ToString(dr["ModeOfPayment"]);

                strQuery = "insert into Proll_EmployeeIndependentEarnings(EmployeeId, PayrollMonth, Amount, IndependentType, IndependentId,ModeOfPayment) select " + EmployeeId + ",'" + SalaryMonth + "'," + IndependentEarningAmount + ",'SalaryHeadEarning'," + IndependentType + ",'"+ModeOfPayment.Replace("'", "''")+"'";

                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
            }


            // Both totals are rounded before subtracting. GrossTotal 25,000.6 becomes 25,001 and
            // variable pay 1,000.4 becomes 1,000, giving 24,001. TotalFinalNetEarning adds the
            // rounded advance amounts back onto the net.
            IndependentGrossTotalEarning = (decimal)(Convert.ToInt64(GrossTotal) - Convert.ToInt64(IndependentVariablePayEarning));
            IndependentDeductionsTotal = (decimal)(Convert.ToInt64(TotalDeduction));
            FinalNetEarning = IndependentGrossTotalEarning - IndependentDeductionsTotal + NetEarning;
            decimal TotalFinalNetEarning = FinalNetEarning + AdvancePremiumamount;
            writelog("FinalNetEarning is - " + FinalNetEarning + " and AdvancePremiumamount is " + AdvancePremiumamount);

            // The month's actual recoveries are removed and the schedule is marked unrecovered, so
            // the decision below starts from the same state on every run.
            strQuery = "delete from PRoll_ActualEmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

            strQuery = "update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='false'  where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

            // Recovery is recorded only when the net is not negative and earnings covered the
            // advances. Each scheduled row is copied with today's date and rounded to RoundLength
            // decimals, then marked recovered.
            if (FinalNetEarning >= 0 & Isnegative )
            {
                strQuery = "select count(*) from PRoll_EmployeeAdvancePaymentDetails where IsRecovered='true' and  RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                int isavancerecovered = SmartOfficePayroll_ExecuteScalarInt(strQuery,"");
                if (isavancerecovered == 0)
                {
                    strQuery = "insert into PRoll_ActualEmployeeAdvancePaymentDetails(EmployeeId,AdvanceId,RecoverMontYear,AmountRecovered,LastModifiedDate) "+
                                "  select EmployeeId,AdvanceId,RecoverMontYear,ROUND(AmountToRecover,RoundLength),'" + DateTime.Now.ToString("yyyy-MM-dd") + "' from PRoll_EmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                    // The RoundLength placeholder in the SQL text is replaced with the field's
                    // value before the query runs.
                    strQuery = strQuery.Replace("RoundLength", RoundLength.ToString());
                    SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

                    strQuery = "update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='true'  where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                    SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
                }
            }

            // A negative net undoes the advance recovery. A net of -800 with a 1,000 recovery
            // becomes 200 and deductions drop by 1,000, and the recorded recoveries are removed
            // and marked unrecovered.
            if (FinalNetEarning <0 && AdvanceRecoveryAmount > 0)
            {
                IndependentDeductionsTotal = IndependentDeductionsTotal - AdvanceRecoveryAmount;
                FinalNetEarning = FinalNetEarning + AdvanceRecoveryAmount;
                strQuery = "Delete from PRoll_ActualEmployeeAdvancePaymentDetails where EmployeeId=" + EmployeeId + " and RecoverMontYear=#" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "# ";

                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");

                strQuery = "update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='false'  where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                SmartOfficePayroll_ExecuteNonQuery(strQuery,"");
                ReturnMessage = "AdvancePremiumamount is Greater than EmployeeEarningAmount";
            }

            // The net-earnings row is replaced on every run. GrossTotal receives the independent
            // gross, TotalDeduction the rounded deductions, and FinalNetEarningWithoutAdvance the
            // net with advances added back.
            strQuery = "delete from PRoll_EmployeeNetEarnings where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");



            strQuery = "insert into PRoll_EmployeeNetEarnings(EmployeeId,PayrollMonth,NetEarning,GrossTotal,TotalDeduction,IsPayOut,IsPaidByCash,IsPaidByBankTransfer,IsSalaryOnStop,IsPaidByCheque,IndependentGrossTotalSalaryHead,IndependentGrossTotalAdditionalEarning,LastModifiedDate,SalaryStructureId,FinalNetEarningWithoutAdvance,TheoriticalGrossSalary) " +
                       "select " + EmployeeId + ",'" + SalaryMonth + "'," + FinalNetEarning + "," + IndependentGrossTotalEarning + "," + IndependentDeductionsTotal + ",1,0,0,0," + IsSalaryOnStop + "," + IndependentSalaryHeadEarning + "," + IndependentVariablePayEarning + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "'," + SalaryStructureId + "," + TotalFinalNetEarning + "," + GrossSalary;
            SmartOfficePayroll_ExecuteNonQuery(strQuery,"");


            // The comparison uses <= on the month, so a stop entered for any earlier month also
            // flags this month.
            string strQueryStopEmployeeSalary = "Select count(*) from PRoll_StopEmployeeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth<=#" + SalaryMonth + "#";
            int StopEmployeeSalaryCount = SmartOfficePayroll_ExecuteScalarInt(strQueryStopEmployeeSalary,"");
            if (StopEmployeeSalaryCount > 0)
            {
                string strEmployeeNetEarning = "update PRoll_EmployeeNetEarnings set IsSalaryOnStop=1 where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";

                SmartOfficePayroll_ExecuteNonQuery(strEmployeeNetEarning,"");

            }

            /***************Hold Salary*************************/
            strQueryStopEmployeeSalary = "Select Count(*) from PRoll_HoldEmployeesSalary where EmployeeId=" + EmployeeId + " and HoldPayrollMonth=#" + SalaryMonth + "#";
            // A hold applies only to this exact month, and the flag is set only while ReleaseMode
            // is blank, so a released hold leaves the row unflagged.
            StopEmployeeSalaryCount = SmartOfficePayroll_ExecuteScalarInt(strQueryStopEmployeeSalary,"");
            if (StopEmployeeSalaryCount > 0)
            {
                strQueryStopEmployeeSalary = "Select ReleaseMode from PRoll_HoldEmployeesSalary where EmployeeId=" + EmployeeId + " and HoldPayrollMonth=#" + SalaryMonth + "#";
                string ReleaseModeis = SmartOfficePayroll_ExecuteScalarString(strQueryStopEmployeeSalary,"");

                if (string.IsNullOrWhiteSpace(ReleaseModeis))
                {
                    string strEmployeeNetEarning = "update PRoll_EmployeeNetEarnings set IsHoldSalary=1 where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";

                    SmartOfficePayroll_ExecuteNonQuery(strEmployeeNetEarning,"");
                }



            }


        }



        /// <summary>
        /// Each entry gets a braced timestamp prefix. Adding Environment.NewLine before AppendLine
        /// leaves a blank line after each entry in ITCalculationStringBuilder.
        /// </summary>
        private void writelog(string strMessage)
        {
            strMessage = "{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}-" + strMessage;
            ITCalculationStringBuilder.AppendLine(strMessage + Environment.NewLine);
        }

        /// <summary>
        /// Only a C# null is replaced by the default; DBNull.Value is returned unchanged.
        /// </summary>
        private object ISNULL(object objval, object defaultvalue)
        {
            if (objval == null)
                return defaultvalue;
            else
                return objval;
        }

        /// <summary>
        /// CalculatePayDays runs for the month before the PayDays field is read below. The LTA head
        /// is the one with TDSExemptionReferenceId 15 that has the latest ValidFrom.
        /// </summary>
        public void CalculateEarnedLTAAmount(string EmployeeId, string SalaryMonthYear)
        {

            CalculatePayDays(EmployeeId, SalaryMonthYear, 0);
            int LTASalaryHeadId = 0;

            string strCommand = "Select top 1 SalaryHeadId from proll_salarystructureheads where TDSExemptionReferenceId=15 order by ValidFrom desc";

            
            LTASalaryHeadId = SmartOfficePayroll_ExecuteScalarInt(strCommand,"");


            strCommand = "Select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId =" + LTASalaryHeadId + " and SalaryMonthYear=#" + SalaryMonthYear + "#";
            
            decimal LTAFullAmount = SmartOfficePayroll_ExecuteScalarDecimal(strCommand,"");

            decimal OneMonthLTAAmount = 0;
            string CalcBasisIs = "";


            strCommand = "Select top 1 CalcBasis from proll_salarystructureheads where TDSExemptionReferenceId=15 order by ValidFrom desc";
            CalcBasisIs = SmartOfficePayroll_ExecuteScalarString(strCommand,"");
            
            // The match is exact and case-sensitive. Example: full amount 3,000,
            // SalaryCalendayDays 30 and PayDays 20 give 3,000 / 30 × 20 = 2,000. Any other basis
            // stores the full amount. A SalaryCalendayDays of zero makes the decimal division
            // throw DivideByZeroException.
            if (CalcBasisIs == "PayDays")
                OneMonthLTAAmount = (LTAFullAmount / SalaryCalendayDays) * PayDays;
            else
            {
                OneMonthLTAAmount = LTAFullAmount;
            }

            // The row for this employee, month and head is replaced, so reruns do not add
            // duplicates.
            strCommand = "Delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# and SalaryHeadId=" + LTASalaryHeadId;
            
            SmartOfficePayroll_ExecuteNonQuery(strCommand,"");
            

            strCommand = "Insert into PRoll_EmployeeEarnedFBPMonthWise(EmployeeId,SalaryMonthYear,SalaryHeadId,FBPAmount) " +
                                                " values(" + EmployeeId + ",'" + SalaryMonthYear + "'," + LTASalaryHeadId + "," + OneMonthLTAAmount + ")";
            SmartOfficePayroll_ExecuteNonQuery(strCommand,"");


        }
    }
}
