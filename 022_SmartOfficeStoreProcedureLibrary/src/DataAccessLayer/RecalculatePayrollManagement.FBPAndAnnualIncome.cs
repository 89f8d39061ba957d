/*
 * Records each month's earned amounts for FBP salary heads and the proof-backed payouts made
 * against them, adds up an employee's taxable income for the financial year head by head, and
 * counts holidays in a date range. CheckAndCalculateFBP reads tables and flags held in class
 * fields, writes earned and paid rows to the database, and appends FBP rows to the
 * earnings-without-FBP table. CalculateEarnedAmountTotalAnnualIncome reads back the earned FBP
 * rows that CheckAndCalculateFBP inserts, so the current month's FBP only counts once those rows
 * exist. It adds to shared totals such as GrossSalaryAandC and TotalannualIncomeas and never
 * resets them. The holiday methods look up the employee's holiday group and count active holidays
 * that have no roster row with shift 1 for the rotation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// For each FBP structure head, the method stores this month's earned amount. If the head
        /// needs no proof, the amount is paid through the earnings table and the month's approved
        /// proofs are copied. Otherwise approved proof is paid out, capped at what is earned but
        /// still unpaid for the financial year. It depends on SalaryCalendayDays, PayDays,
        /// IsZeroSection10Exemption and FinalcialYearBeginMonth already being set on the class.
        /// </summary>
        private void CheckAndCalculateFBP(string EmployeeId, string SalaryMonth)
        {

            // This is a reference assignment, not a copy, so the theoretical-rate lookups below
            // read the same rows as the source table.
            objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;
            // CopyToDataTable throws on an empty array, hence the length check. When no non-FBP
            // rows match, the target table keeps whatever it held before.
            DataRow[] ResultDataRow = tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Select("IsFBP=0");
            if (ResultDataRow.Length > 0)
                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = ResultDataRow.CopyToDataTable();
            // IsFBP is only dropped when rows were copied. An empty table keeps its existing
            // columns, and one with no columns gets them added further down.
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Remove("IsFBP");


            foreach (DataRow dr in objtmpPRoll_SalaryStructureHeadsForFBP.Rows)
            {

                // Convert.ToInt16 throws OverflowException for ids above 32767 or below -32768, so
                // the whole loop stops on such a value.
                int SalaryStructureHeadsId = Convert.ToInt16(dr["SalaryStructureHeadsId"]);
                int SalaryHeadId = Convert.ToInt16(dr["SalaryHeadId"]);
                string SalaryHeadName = Convert.ToString(dr["SalaryHeadName"]);
                string CalcBasis = Convert.ToString(dr["CalcBasis"]);
                string ValidFrom = Convert.ToString(dr["ValidFrom"]);
                string ValidTo = Convert.ToString(dr["ValidTo"]);
                int TDSExemptionReferenceId = Convert.ToInt16(dr["TDSExemptionReferenceId"]);
                bool IsConsiderFutureTaxProjection = Convert.ToBoolean(dr["IsConsiderFutureTaxProjection"]);
                decimal NonTaxableUpperLimit = Convert.ToInt32(dr["NonTaxableUpperLimit"]);
                // A DBNull flag counts as false, so the head goes on to be calculated here.
                bool IsCalOnPayrollProcess = dr["IsCalOnPayrollProcess"] != DBNull.Value && Convert.ToBoolean(dr["IsCalOnPayrollProcess"]);
                // Only a result of 0 skips the head. Any other value lets it through to the checks
                // below.
                int IsFBP = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId + " and IsFBP='true'");
                // Excute only Flexi Benefit Plan Heads
                if (IsFBP == 0) continue;
                // Exection only 10 Exemption not Availed
                if (IsZeroSection10Exemption) continue;
                // This is calculated in payroll process head calculations
                if (IsCalOnPayrollProcess) continue;
                decimal FBPCalculatedAmount = 0;
                decimal FBPAmount = 0;
                bool IsProfSubRequired = false;
                bool IsAcceptDeclaration = false;
                // A new table is created for each head, so flags read for one head never carry
                // over to the next.
                objFBPSalaryHeadDataTable = new DataTable();
                string DataQuery = "select IsProfSubmissionRequired,IsAcceptDeclaration  from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId + "";
                SmartOfficePayroll_FillDataTable(DataQuery, "", objFBPSalaryHeadDataTable);
                if (objFBPSalaryHeadDataTable.Rows.Count > 0)
                {
                    // A missing or DBNull flag is treated as false. For IsProfSubmissionRequired,
                    // false sends the head down the direct-payment branch.
                    IsProfSubRequired = objFBPSalaryHeadDataTable.Rows[0]["IsProfSubmissionRequired"] != DBNull.Value && Convert.ToBoolean(objFBPSalaryHeadDataTable.Rows[0]["IsProfSubmissionRequired"]);
                    IsAcceptDeclaration = objFBPSalaryHeadDataTable.Rows[0]["IsAcceptDeclaration"] != DBNull.Value && Convert.ToBoolean(objFBPSalaryHeadDataTable.Rows[0]["IsAcceptDeclaration"]);
                }
                // The month-wise plan amount is only a fallback. It is replaced below when the
                // theoretical salary table has a row for this head.
                FBPAmount = SmartOfficePayroll_ExecuteScalarDecimal("select FBPAmount from PRoll_EmployeeFBPMonthWise where SalaryHeadId=" + SalaryHeadId + " and EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#");
                FBPCalculatedAmount = FBPAmount;
                decimal EligibleAmount = FBPAmount;
                // Select returns matching rows. FirstOrDefault gives null when the head has no
                // theoretical row, and then EligibleAmount stays at the plan amount.
                DataRow dr2 = objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP.Select("SalaryHeadId=" + SalaryHeadId)
                   .FirstOrDefault();
                if (dr2 != null)
                    EligibleAmount = Convert.ToDecimal(dr2["SalaryHeadAmount"]);

                FBPCalculatedAmount = EligibleAmount;
                // Proration by pay days. For example, 3000 eligible with 30 calendar days and 20
                // pay days gives 3000 / 30 * 20 = 2000. A zero SalaryCalendayDays throws
                // DivideByZeroException in decimal division.
                if (CalcBasis == "PayDays")
                    FBPCalculatedAmount = FBPCalculatedAmount / SalaryCalendayDays * PayDays;

                // Convert.ToInt64 rounds to the nearest whole number with ties to even, so 2000.5
                // is stored as 2000 and 2001.5 as 2002.
                DataQuery = "Insert into PRoll_EmployeeEarnedFBPMonthWise(EmployeeId,SalaryHeadId,SalaryMonthYear,FBPAmount) " +
                    "select " + EmployeeId + "," + SalaryHeadId + ",'" + SalaryMonth + "'," + Convert.ToInt64(FBPCalculatedAmount) + "";
                SmartOfficePayroll_ExecuteNonQuery(DataQuery);
                // Heads that need no proof are paid in full in the payslip earnings. Heads that
                // need proof are paid only against approved submissions.
                if (!IsProfSubRequired)
                {
                    // Columns are created only when the table has none at all. Seven columns are
                    // defined, while the Rows.Add calls below supply six values, leaving IsFBP
                    // unset.
                    if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Count == 0)
                    {
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("EmployeeId", typeof(int));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryMonthYear", typeof(DateTime));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryHeadId", typeof(int));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("ActualEarningAmount", typeof(decimal));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsPayInSalaryPayslip", typeof(Boolean));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsShowInNetEarningOnly", typeof(Boolean));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsFBP", typeof(Boolean));
                    }
                    // Rounding to two decimals and then converting to Int64 yields a whole number,
                    // for example 1234.56 becomes 1235.
                    if (IsRoundFigureAmount_Earned)
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, SalaryHeadId, Convert.ToInt64(Math.Round(FBPCalculatedAmount, 2)), true, false);
                    else
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, SalaryHeadId, FBPCalculatedAmount, true, false);
                    // Only proofs approved for this exact pay month are copied into the paid-proof
                    // table, one insert per proof row.
                    DataTable ApprovedProfList = SmartOfficePayroll_ReturnDataTable("select  *  from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth = #" + SalaryMonth + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + "");
                    if (ApprovedProfList.Rows.Count > 0)
                    {
                        foreach (DataRow dr3 in ApprovedProfList.Rows)
                        {
                            string InvoiceNumber = dr3["InvoiceNumber"] == DBNull.Value ? "" : (dr3["InvoiceNumber"].ToString());
                            // A DBNull InvoiceDate becomes the fixed text 1900-01-01, so the
                            // insert always has a date literal.
                            string InvoiceDate = dr3["InvoiceDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr3["InvoiceDate"]).ToString("yyyy-MM-dd");
                            // The amount is placed unquoted into the SQL text, so a DBNull amount
                            // is replaced by "0" to keep the statement valid.
                            string SubmittedProffAmount = dr3["SubmittedProffAmount"] == DBNull.Value ? "0" : (dr3["SubmittedProffAmount"].ToString());
                            string LastModifiedDate = dr3["InvoiceDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr3["InvoiceDate"]).ToString("yyyy-MM-dd");
                            string LastModifiedBy = dr3["LastModifiedBy"] == DBNull.Value ? "" : (dr3["LastModifiedBy"].ToString());
                            string Remarks = dr3["Remarks"] == DBNull.Value ? "" : (dr3["Remarks"].ToString());

                            // Single quotes in the text fields are doubled so that they stay
                            // inside their SQL string literals.
                            DataQuery = "Insert into PRoll_FBPMonthlyPaidProofDetails(EmployeeId,SalaryHeadId,PaidInMonth,SubmittedProffAmount,IsApproved,LastModifiedDate,LastModifiedBy,Remarks,InvoiceNumber,InvoiceDate) " +
                               "select " + EmployeeId + "," + SalaryHeadId + ",'" + SalaryMonth + "'," + SubmittedProffAmount + ",1,#" + LastModifiedDate + "#,'" + LastModifiedBy.Replace("'", "''") + "','" + Remarks.Replace("'", "''") + "','" + InvoiceNumber.Replace("'", "''") + "','" + InvoiceDate + "'";
                            SmartOfficePayroll_ExecuteNonQuery(DataQuery);

                        }
                    }
                }
                else
                {
                    // Totals run from the financial-year begin month through this month. They
                    // include the earned row inserted above, so that insert must come first.
                    decimal TotalFBPEarnedTillNow = SmartOfficePayroll_ExecuteScalarDecimal("select sum(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryHeadId=" + SalaryHeadId + " and EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonth + "#");
                    decimal TotalProofSubmitedTillNow = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SubmittedProffAmount)  from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between #" + FinalcialYearBeginMonth + "#  and #" + SalaryMonth + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + "");
                    decimal TotalFBPPaidTillNow = SmartOfficePayroll_ExecuteScalarDecimal("select sum(SubmittedProffAmount) from PRoll_FBPMonthlyPaidProofDetails where SalaryHeadId=" + SalaryHeadId + " and EmployeeId=" + EmployeeId + " and PaidInMonth between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonth + "# and SubmittedProffAmount>0");
                    // Worked case: earned 10000, approved proof 7000 and paid 4000 give
                    // BalanceFBPAmount 3000 and TotalBalanceFBPToBePaid 6000. Since 3000 is not
                    // above 6000, the else branch pays 3000.
                    decimal BalanceFBPAmount = TotalProofSubmitedTillNow - TotalFBPPaidTillNow;
                    decimal TotalBalanceFBPToBePaid = TotalFBPEarnedTillNow - TotalFBPPaidTillNow;
                    writelog("FBPSalaryHeadName-->" + SalaryHeadName + " and TotalFBPEarnedTillNow--->" + TotalFBPEarnedTillNow.ToString() + " and TotalProofSubmitedTillNow--->" + TotalProofSubmitedTillNow.ToString() + " and TotalFBPPaidTillNow-->" + TotalFBPPaidTillNow.ToString() + " and BalanceFBPAmount-->" + BalanceFBPAmount.ToString() + " and TotalBalanceFBPToBePaid-->" + TotalBalanceFBPToBePaid.ToString());
                    // Nothing is paid when no approved proof exists or when every approved proof
                    // has already been paid.
                    if (TotalProofSubmitedTillNow > 0 && BalanceFBPAmount > 0)
                    {
                        DataTable FBPProofAmountLisg = SmartOfficePayroll_ReturnDataTable("select top 1 InvoiceNumber,InvoiceDate  from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between #" + FinalcialYearBeginMonth + "#  and #" + SalaryMonth + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " order by PaidInMonth desc");
                        string RemarksText = "PayrollAutoAssign";
                        // The salary month string is written as the invoice date of the automatic
                        // payment row.
                        string InvoiceDateText = SalaryMonth;
                        // With proof 12000 instead, the balance is 8000, which exceeds the 6000
                        // still unpaid, so only 6000 is paid and the payout never goes beyond the
                        // earned amount.
                        if (BalanceFBPAmount > TotalBalanceFBPToBePaid)
                        {
                            // When earnings are already fully paid, so the unpaid amount is zero
                            // or less, no row is written.
                            if (TotalBalanceFBPToBePaid > 0)
                            {
                                // By position, 'Admin' goes to LastModifiedBy,
                                // 'AutoAllotPayrollCalculate' to Remarks, RemarksText to
                                // InvoiceNumber and the salary month to InvoiceDate.
                                DataQuery = "Insert into PRoll_FBPMonthlyPaidProofDetails(EmployeeId,SalaryHeadId,PaidInMonth,SubmittedProffAmount,IsApproved,LastModifiedDate,LastModifiedBy,Remarks,InvoiceNumber,InvoiceDate) " +
                                "select " + EmployeeId + "," + SalaryHeadId + ",'" + SalaryMonth + "'," + Convert.ToInt64(TotalBalanceFBPToBePaid) + ",1," + "#" + (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + "#,'Admin'" + ",'AutoAllotPayrollCalculate','" + RemarksText + "','" + InvoiceDateText + "'";
                                SmartOfficePayroll_ExecuteNonQuery(DataQuery);
                            }

                        }
                        else
                        {
                            DataQuery = "Insert into PRoll_FBPMonthlyPaidProofDetails(EmployeeId,SalaryHeadId,PaidInMonth,SubmittedProffAmount,IsApproved,LastModifiedDate,LastModifiedBy,Remarks,InvoiceNumber,InvoiceDate) " +
                                "select " + EmployeeId + "," + SalaryHeadId + ",'" + SalaryMonth + "'," + Convert.ToInt64(BalanceFBPAmount) + ",1," + "#" + (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + "#,'Admin'" + ",'AutoAllotPayrollCalculate','" + RemarksText + "','" + InvoiceDateText + "'";
                            SmartOfficePayroll_ExecuteNonQuery(DataQuery);
                        }


                    }
                }

            }
        }

        /// <summary>
        /// For each structure head, adds the financial-year-to-date taxable amount into
        /// TotalannualIncomeas and adds to GrossSalaryAandC and OneTimeTaxableAmountCurrentMonth.
        /// It also overwrites class fields such as SalaryHeadIdForAnnualIncome, IsTaxable and
        /// NonTaxableUpperLimit, so after the loop they hold the last head's values.
        /// </summary>
        private void CalculateEarnedAmountTotalAnnualIncome(string SalaryMonth, string EmployeeId, DataTable tmpPRoll_SalaryStructureHeads2)
        {
            foreach (DataRow dr in tmpPRoll_SalaryStructureHeads2.Rows)
            {

                // These are class fields, not locals, and are replaced on every pass of the loop.
                SalaryHeadIdForAnnualIncome = Convert.ToInt16(dr["SalaryHeadId"]);
                TDSExemptionReferenceId = Convert.ToInt16(dr["TDSExemptionReferenceId"]);
                string SalaryHeadName = dr["SalaryHeadName"].ToString();
                IsOnetimeTax = dr["IsOnetimeTax"] != DBNull.Value && Convert.ToBoolean(dr["IsOnetimeTax"]);
                IsFullyExempted = dr["IsFullyExempted"] != DBNull.Value && Convert.ToBoolean(dr["IsFullyExempted"]);
                SalaryStructureHeadsId = Convert.ToInt16(dr["SalaryStructureHeadsId"]);
                NonTaxableUpperLimit = Convert.ToDecimal(dr["NonTaxableUpperLimit"]);
                bool IsFBP = dr["IsFBP"] != DBNull.Value && Convert.ToBoolean(dr["IsFBP"]);
                // Taxability comes from the head's TDS reference row, not from the structure
                // table.
                IsTaxable = SmartOfficePayroll_ExecuteScalarBool("select IsTaxable from PRoll_TDSRef where TDSRefId= " + TDSExemptionReferenceId + "");
                Boolean IsAcceptDeclaration = SmartOfficePayroll_ExecuteScalarBool("select IsAcceptDeclaration from proll_Salaryheads where SalaryHeadId=" + SalaryHeadIdForAnnualIncome);
                Boolean IsProfSubRequired = SmartOfficePayroll_ExecuteScalarBool("select IsProfSubmissionRequired from proll_Salaryheads where SalaryHeadId=" + SalaryHeadIdForAnnualIncome);
                // The constant clause built from IsAcceptDeclaration makes the query match nothing
                // unless the head accepts declarations. Only then can IsFBPMonthly become 1.
                int IsFBPMonthly = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear + " and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + " and " + (IsAcceptDeclaration ? 1 : 0) + "=1");
                // For New Tax Regime , Professionals submission and FBP Monthly Head both True then  columns will be False
                if (IsNewTaxRegime)
                {
                    // Under the new regime every head is treated as fully taxable with no limit,
                    // so neither FBP path nor the declaration path applies.
                    IsProfSubRequired = IsAcceptDeclaration = IsFBP = false;
                    IsFBPMonthly = 0;
                    NonTaxableUpperLimit = 0;
                    IsTaxable = true;
                }
                // Heads with a monthly FBP declaration, TDS reference 0 or 1, and head 15 skip
                // this block. The declared heads are handled by the block further down instead.
                if (IsFBPMonthly != 1 && TDSExemptionReferenceId > 1 && TDSExemptionReferenceId != 0 && SalaryHeadIdForAnnualIncome != 15)
                {
                    // The "(flag ? 1 : 0)=0" pattern turns a C# flag into a constant SQL filter.
                    // Here one-time-tax heads add nothing to gross salary.
                    GrossSalaryAandC += SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads " + " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + " and " + (IsOnetimeTax ? 1 : 0) + "=0");
                    if (IsTaxable)
                    {
                        decimal EarnTotalAmounts = 0;
                        decimal ArrearTotalAmounts = 0;
                        decimal PreRequisiteHeadAmounts = 0;
                        int countMonth = 0;
                        EarnTotalAmounts = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads " +
                            " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + " and " + (IsTaxable ? 1 : 0) + "=1 and " + (IsFullyExempted ? 1 : 0) + "=0 and " + (IsOnetimeTax ? 1 : 0) + "=0");
                        // If the count query throws, countMonth stays 0 and no monthly limit is
                        // deducted below.
                        try
                        {

                            countMonth = SmartOfficePayroll_ExecuteScalarInt("select COUNT(distinct SalaryMonthYear) from PRoll_EmployeeActualEarningSalaryHeads " +
                                " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + " and " + (IsTaxable ? 1 : 0) + "=1 and " + (IsFullyExempted ? 1 : 0) + "=0 and " + (IsOnetimeTax ? 1 : 0) + "=0");
                        }
                        catch (Exception) { }
                        // Arrears and prerequisite open-component amounts use the same date range
                        // and constant filters as the earned amount, so they are included or
                        // excluded together with it.
                        ArrearTotalAmounts = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ArrearAmount) from PRoll_EmployeeArrearAmount " +
                            " where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + " and " + (IsTaxable ? 1 : 0) + "=1 and " + (IsFullyExempted ? 1 : 0) + "=0 and " + (IsOnetimeTax ? 1 : 0) + "=0");
                        PreRequisiteHeadAmounts = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from proll_EmployeeOpenComponentSalaryHeads  " +
                                " where IsPrerequisiteHead=1 and EmployeeId=" + EmployeeId + " and PayrollMonth between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + " and " + (IsTaxable ? 1 : 0) + "=1 and " + (IsFullyExempted ? 1 : 0) + "=0 and " + (IsOnetimeTax ? 1 : 0) + "=0");
                        decimal IncomeAmount = ArrearTotalAmounts + EarnTotalAmounts + PreRequisiteHeadAmounts;
                        // Example: limit 1600 over 5 counted months against income 12000 gives
                        // 12000 - 8000 = 4000. The result is not floored, so income 5000 would
                        // give -3000, which is then added as it is.
                        if (NonTaxableUpperLimit > 0 && !IsFBP && IncomeAmount > 0) IncomeAmount -= (NonTaxableUpperLimit * countMonth);
                        TotalannualIncomeas += IncomeAmount;
                        // Only the current month's one-time-tax amount is collected here. It is
                        // kept apart from TotalannualIncomeas.
                        OneTimeTaxableAmountCurrentMonth += SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads " +
                           " where EmployeeId=" + EmployeeId + " and SalaryMonthYear =#" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + "   and " + (IsOnetimeTax ? 1 : 0) + "=1 and " + (IsFullyExempted ? 1 : 0) + "=0");
                        writelog("EarnedAmount from earned for Salary Head " + SalaryHeadName + " Amount is " + EarnTotalAmounts.ToString() + " and Arrear Amount is " + ArrearTotalAmounts.ToString() + " and Total Amount is -" + IncomeAmount.ToString() + " and PrerequisiteAmount is -" + PreRequisiteHeadAmounts.ToString());
                    }
                    else if (((NonTaxableUpperLimit > 0 && !IsFullyExempted) && IsFBP && !FBPCheckMonth.Contains(SalaryMonthVarchar) && (DOR.Month != SalaryMonthDateTime.Month || DOR.Year != SalaryMonthDateTime.Year))
                        ||
                        (!IsProfSubRequired && !IsAcceptDeclaration)
                        ) //for FBP Only taxable amount to be considered
                    {
                        // Reached for non-taxable heads either when the head is an FBP head with a
                        // limit, is not fully exempt, has a month not listed in FBPCheckMonth, and
                        // is not in the DOR month, or when the head needs neither proof nor a
                        // declaration. Each earned FBP month is then checked against the monthly
                        // limit.
                        objPRoll_EmployeeActualEarningSalaryHeads2 = new DataTable();
                        string DataQuery = "select * from PRoll_EmployeeEarnedFBPMonthWise " +
                            " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome + "  and " + (IsFullyExempted ? 1 : 0) + "=0";
                        SmartOfficePayroll_FillDataTable(DataQuery, "", objPRoll_EmployeeActualEarningSalaryHeads2);
                        foreach (DataRow dr3 in objPRoll_EmployeeActualEarningSalaryHeads2.Rows)
                        {
                            decimal TaxableEarnedAmount = 0;
                            decimal ActualEarningAmt = Convert.ToDecimal(dr3["FBPAmount"]);
                            decimal TotalEarningWithArrearAmount = ActualEarningAmt;
                            // Arrears are matched on the same month, formatted as yyyy-MM-dd, and
                            // on the same head. A month without an arrear row adds nothing.
                            DataRow dr4 = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("ArrearEarnedMonth = '" + Convert.ToDateTime(dr3["SalaryMonthYear"]).ToString("yyyy-MM-dd") + "' and SalaryHeadId=" + Convert.ToString(dr3["SalaryHeadId"]))
                                .FirstOrDefault();
                            decimal ArrearEarnedAmount = 0;
                            if (dr4 != null)
                            {
                                ArrearEarnedAmount = Convert.ToDecimal(dr4["ArrearAmount"]);
                                TotalEarningWithArrearAmount += ArrearEarnedAmount;
                            }
                            // Example: FBP 2000 plus arrear 500 is 2500, and with a limit of 1600
                            // this gives 900 taxable. When the limit is 0 or not exceeded, the
                            // taxable amount stays 0.
                            if (NonTaxableUpperLimit > 0 && TotalEarningWithArrearAmount > NonTaxableUpperLimit) TaxableEarnedAmount = TotalEarningWithArrearAmount - NonTaxableUpperLimit;
                            writelog("SalaryHead - " + SalaryHeadName + " Earned Amount is " + ActualEarningAmt.ToString() + " and Arrear Amount is - " + ArrearEarnedAmount.ToString() + " and Totalamount Amount is - " + TotalEarningWithArrearAmount.ToString() + " and NonTaxable Upper Limit is " + NonTaxableUpperLimit.ToString() + " and Taxable Earned Amount is " + TaxableEarnedAmount.ToString());
                            if (TaxableEarnedAmount > 0) TotalannualIncomeas += TaxableEarnedAmount;
                        }


                    }


                }

                // Declared monthly FBP heads are projected over the whole year, except in months
                // listed in FBPCheckMonth and in the month and year of DOR.
                if (IsFBPMonthly == 1 && (!FBPCheckMonth.Contains(SalaryMonthVarchar) && (DOR.Month != SalaryMonthDateTime.Month || DOR.Year != SalaryMonthDateTime.Year)))
                {
                    decimal Saved1TotalAmounts = 0;
                    decimal Saved2Amounts = 0;
                    decimal RemainingTotalAmounts = 0;
                    decimal FBPDeclaredTotalAmounts = 0;
                    decimal ToalFBPTaxableAmount = 0;
                    decimal ArrearTotalAmounts = 0;
                    Saved1TotalAmounts = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount)  from PRoll_EmployeeEarnedFBPMonthWise " +
                        " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "#   and #" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome);
                    Saved2Amounts = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails" +
                        " where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and SalaryHeadId=" + SalaryHeadIdForAnnualIncome);
                    ArrearTotalAmounts = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ArrearAmount) from PRoll_EmployeeArrearAmount " +
                        " where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonth + "#   and SalaryHeadId=" + SalaryHeadIdForAnnualIncome);
                    // Projection example: earned 8000 plus arrears 0 plus a theoretical 2000 for
                    // each of 4 remaining months gives 16000. A declaration of 12000 leaves 4000
                    // taxable.
                    RemainingTotalAmounts = Saved2Amounts * RemainingMonth;
                    ToalFBPTaxableAmount = Saved1TotalAmounts + ArrearTotalAmounts + RemainingTotalAmounts;
                    FBPDeclaredTotalAmounts = SmartOfficePayroll_ExecuteScalarDecimal("select FBPDeclaredAmount from PRoll_EmployeeFBPMonthly " +
                        " where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear + " and SalaryHeadId=" + SalaryHeadIdForAnnualIncome);
                    decimal TotalEarningAmts = ToalFBPTaxableAmount - FBPDeclaredTotalAmounts;
                    // A declaration larger than the projection, for example 20000 against 16000,
                    // is floored at zero rather than lowering the income.
                    if (TotalEarningAmts < 0) TotalEarningAmts = 0;
                    TotalannualIncomeas += TotalEarningAmts;
                    writelog("SalaryHeadName - " + SalaryHeadName + " FBP Declaration Amount is " + FBPDeclaredTotalAmounts.ToString() + " and FBP Total Annual(Earned+Theoritical amount is) " + ToalFBPTaxableAmount.ToString() + " Taxable FBP Amount is " + TotalEarningAmts.ToString());
                }
            }
        }
        /// <summary>
        /// Returns 0 without counting when the employee has no holiday group. Otherwise it counts
        /// active holidays of that group or of CompanyId 0 in the range, leaving out dates that
        /// have a ShiftId 1 row for the rotation in the roster.
        /// </summary>
        public int GetAssignedHolidaysBetweenDate(string EmployeeId, string FromDate, string ToDate, int ShiftRotationMasterId)
        {
            string DataQuery = "select HolidayGroup from Employees " +
                " where EmployeeId=" + EmployeeId;
            int HolidayGroupId = SmartOfficePayroll_ExecuteScalarInt(DataQuery);

            int HolidaysCount = 0;
            if (HolidayGroupId > 0)
            {
                // The extra HolidayDate bound cuts off holidays after the end of the DOR day, so
                // dates past DOR are not counted even inside the range.
                DataQuery = string.Format(@"select Count(*) from holidays 
                where (CompanyId=0 or HolidayGroupId={0}) and HolidayDate Between #{1}# and #{2}# and HolidayDate<=#{3} 23:59# and holidays.RecordStatus=1 
                and HolidayDate not in (select ShiftDate from ShiftRosterShifts  
                where ShiftId=1 and ShiftDate between #{4}# and #{5}# and ShiftRotationMasterId={6})", HolidayGroupId, FromDate, ToDate, DOR.ToString("yyyy-MM-dd"), FromDate, ToDate, ShiftRotationMasterId);
                HolidaysCount = SmartOfficePayroll_ExecuteScalarInt(DataQuery);
            }
            return HolidaysCount;
        }
        /// <summary>
        /// Same count without the DOR cut-off. When the employee has no holiday group, it falls
        /// back to the employee's company holidays plus those with CompanyId 0.
        /// </summary>
        public int GetSalaryCalendayDaysAssignedHolidaysBetweenDate(string EmployeeId, string FromDate, string ToDate, int ShiftRotationMasterId)
        {
            string DataQuery = "select HolidayGroup from Employees " +
                " where EmployeeId=" + EmployeeId;
            int HolidayGroupId = SmartOfficePayroll_ExecuteScalarInt(DataQuery);
            DataQuery = "select CompanyId from Employees " +
                " where EmployeeId=" + EmployeeId;
            int CompanyId = SmartOfficePayroll_ExecuteScalarInt(DataQuery);
            int HolidaysCount = 0;
            // The two queries differ only in the first filter, holiday group versus company, so a
            // group always takes precedence over the company.
            if (HolidayGroupId > 0)
                DataQuery = string.Format(@"select Count(*) from holidays 
                where (CompanyId=0 or HolidayGroupId={0}) and HolidayDate Between #{1}# and #{2}#  and holidays.RecordStatus=1 
                and HolidayDate not in (select ShiftDate from ShiftRosterShifts  
                where ShiftId=1 and ShiftDate between #{3}# and #{4}# and ShiftRotationMasterId={5})", HolidayGroupId, FromDate, ToDate, FromDate, ToDate, ShiftRotationMasterId);
            else
                DataQuery = string.Format(@"select Count(*) from holidays 
                where (CompanyId=0 or CompanyId={0}) and HolidayDate Between #{1}# and #{2}#  and holidays.RecordStatus=1 
                and HolidayDate not in (select ShiftDate from ShiftRosterShifts  
                where ShiftId=1 and ShiftDate between #{3}# and #{4}# and ShiftRotationMasterId={5})", CompanyId, FromDate, ToDate, FromDate, ToDate, ShiftRotationMasterId);
            HolidaysCount = SmartOfficePayroll_ExecuteScalarInt(DataQuery);

            return HolidaysCount;

        }
        /// <summary>
        /// Converts a database value to decimal, returning 0 for null, DBNull or text that does not
        /// parse, because TryParse sets the result to 0 on failure. Parsing uses the current
        /// culture.
        /// </summary>
        private decimal SafeDecimal(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            decimal.TryParse(value.ToString(), out var result);
            return result;
        }
    }
}
