/*
 * Recalculates one employee's payroll figures for one salary month against shared class state: it
 * records actual earned salary head amounts, works out monthly FBP earnings and the proof amounts
 * paid against them, builds up taxable annual income over the salary structure, and counts
 * holidays in a date range. Each write first looks up a value already loaded into a dictionary
 * keyed by employee and salary head. If the stored value differs it issues an UPDATE, and if no
 * key exists it issues an INSERT. The SQL text is built by string concatenation and run through
 * SmartOfficePayroll_ExecuteNonQuery. The dictionaries, EmployeeSalaryStructureHeadsDataTable and
 * fields such as PayDays, DOR and FinalcialYearBeginMonth must be filled before these methods run.
 * CalculateEarnedAmountTotalAnnualIncome adds onto GrossSalaryAandC and TotalannualIncomeas rather
 * than resetting them.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// Writes one salary head amount into one of two tables, chosen by IsOpenComponent: open
        /// components go to proll_EmployeeOpenComponentSalaryHeads and the rest to
        /// PRoll_EmployeeActualEarningSalaryHeads. A cached amount for (EmployeeId, SalaryHeadId)
        /// leads to an UPDATE only when the amount changed. No cached amount leads to an INSERT.
        /// The cache dictionaries are read here and never changed.
        /// </summary>
        private void InsertEmployeeActualEarningSalaryHeads(int EmployeeId, int SalaryHeadId, decimal ActualEarnedValue, string SalaryMonth, bool IsOpenComponent, int TDSExemptionReferenceId)
        {
            string sql_command = "";
            if (!IsOpenComponent)
            {
                // The tuple key (EmployeeId, SalaryHeadId) gives the amount already stored for
                // this month. Its absence is what sends the call to the INSERT path.
                if (Master_EmployeeActualEarningDictionary.TryGetValue((EmployeeId, SalaryHeadId), out decimal val))
                {
                    // Only the incoming value is rounded before the comparison. For example, a
                    // cached 1500.00 against 1500.004 rounds to 1500.00 and nothing is written,
                    // while 1500.006 rounds to 1500.01 and triggers the UPDATE, which writes the
                    // unrounded 1500.006.
                    if (val != Math.Round(ActualEarnedValue, 2))
                    {
                        // The month is wrapped in # date delimiters in this UPDATE, while the
                        // INSERT below puts it in single quotes.
                        sql_command = string.Format(@"UPDATE PRoll_EmployeeActualEarningSalaryHeads SET SalaryHeadAmount = {0}  WHERE EmployeeId = {1}   AND SalaryHeadId = {2}  AND SalaryMonthYear = #{3}#", ActualEarnedValue, EmployeeId, SalaryHeadId, SalaryMonth);
                        SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                    }
                }
                else
                {
                    // IsSalaryStop takes the class-level IsSalaryOnStop field, not a parameter, so
                    // every inserted head of the current employee gets the same flag.
                    // StringBuilder.Append(bool) writes it as the text True or False.
                    sql_command = new StringBuilder("insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop) select ")
                       .Append(EmployeeId).Append(",'").Append(SalaryMonth).Append("',").Append(SalaryHeadId).Append(",").Append(ActualEarnedValue).Append(",").Append(IsSalaryOnStop).ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                }
            }
            else
            {
                // Defaults to 0 and becomes 1 only when the TDS exemption reference row exists and
                // its TDSRef column equals "Tax-Prerequisite". Later annual-income sums read this
                // flag through IsPrerequisiteHead.
                int PrerequusiteHead = 0;
                if (Master_TDSRefDictionary.TryGetValue(TDSExemptionReferenceId, out DataRow ts))
                {
                    string TDSRef = CommonFunction.GetString(ts, "TDSRef", "");
                    PrerequusiteHead = TDSRef == "Tax-Prerequisite" ? 1 : 0;
                }

                // Unlike the non-open branch, this comparison uses the exact incoming value, so
                // any difference in the decimal places causes an UPDATE.
                if (Master_EmployeeOpenComponentSalaryHeadAmountDictionary.TryGetValue((EmployeeId, SalaryHeadId), out decimal val))
                {
                    if (val != ActualEarnedValue)
                    {
                        sql_command = string.Format(@"UPDATE proll_EmployeeOpenComponentSalaryHeads SET SalaryHeadAmount = {0}  WHERE EmployeeId = {1}   AND SalaryHeadId = {2}  AND PayrollMonth = #{3}#", ActualEarnedValue, EmployeeId, SalaryHeadId, SalaryMonth);
                        SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                    }
                }
                else
                {
                    sql_command = new StringBuilder("insert into proll_EmployeeOpenComponentSalaryHeads(EmployeeId,PayrollMonth,SalaryHeadId,SalaryHeadAmount,IsPrerequisiteHead) select ")
                        .Append(EmployeeId).Append(",'").Append(SalaryMonth).Append("',").Append(SalaryHeadId).Append(",").Append(ActualEarnedValue).Append(",").Append(PrerequusiteHead).ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                }
            }
        }

        /// <summary>
        /// For each salary structure head listed in Master_FBPSalaryHeadsDictionary, works out this
        /// month's FBP amount, stores it in PRoll_EmployeeEarnedFBPMonthWise and then records paid
        /// amounts. Heads that need no proof get an in-memory earnings row plus copies of their
        /// submitted proofs. Heads that need proof get an automatic paid row, sized from
        /// year-to-date totals. Nothing happens for an employee who has no entry in
        /// Master_EmployeeFBPMonthlyDictionary.
        /// </summary>
        private void CheckAndCalculateFBP(int EmployeeId, string SalaryMonth)
        {
            string sql_command = "";

            foreach (DataRow modelMaster in EmployeeSalaryStructureHeadsDataTable.Rows)
            {
                // Convert.ToInt16 requires the stored ids to fit in -32768..32767, otherwise it
                // throws OverflowException.
                int SalaryStructureHeadsId = Convert.ToInt16(modelMaster["SalaryStructureHeadsId"]);
                int FBPSalaryHeadId = Convert.ToInt16(modelMaster["SalaryHeadId"]);
                string SalaryHeadName = Convert.ToString(modelMaster["SalaryHeadName"]);
                string CalcBasis = Convert.ToString(modelMaster["CalcBasis"]);
                string ValidFrom1 = Convert.ToString(modelMaster["ValidFrom"]);
                string ValidTo1 = Convert.ToString(modelMaster["ValidTo"]);
                int TDSExemptionReferenceId = Convert.ToInt16(modelMaster["TDSExemptionReferenceId"]);
                bool IsConsiderFutureTaxProjection = Convert.ToBoolean(modelMaster["IsConsiderFutureTaxProjection"]);
                decimal NonTaxableUpperLimit = (decimal)Convert.ToInt32(modelMaster["NonTaxableUpperLimit"]);
                // A DBNull in IsCalOnPayrollProcess counts as false, so such heads are processed
                // here.
                bool IsCalculateOnPayroll = modelMaster["IsCalOnPayrollProcess"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsCalOnPayrollProcess"]);

                if (Master_FBPSalaryHeadsDictionary.TryGetValue(FBPSalaryHeadId, out DataRow dr))
                {
                    // IsZeroSection10Exemption is a class field, not a value of the head. When it
                    // is set, every FBP head of the employee is skipped for this call.
                    if (IsZeroSection10Exemption)
                    {
                        continue;
                    }

                    if (IsCalculateOnPayroll)
                    {
                        continue;
                    }

                    decimal FBPCalculatedAmount = 0;
                    decimal FBPDeclaredAmount = 0;
                    bool IsProfSubmission = CommonFunction.GetBool(dr, "IsProfSubmissionRequired", false);
                    bool IsAcceptDeclaration = CommonFunction.GetBool(dr, "IsAcceptDeclaration", false);

                    if (Master_EmployeeFBPMonthlyDictionary.TryGetValue(EmployeeId, out var fbps))
                    {
                        // Takes the first declaration row for this head. The declared amount stays
                        // 0 when the employee declared other heads but not this one.
                        var FBP = fbps.FirstOrDefault(r => r.Field<int>("SalaryHeadId") == FBPSalaryHeadId);
                        if (FBP != null)
                            FBPDeclaredAmount = FBP.Field<decimal>("FBPAmount");
                        FBPCalculatedAmount = FBPDeclaredAmount;
                        decimal EligibleAmount = FBPDeclaredAmount;
                        // A theoretical fixed-earning row for the head replaces the declared
                        // amount as the base. Without such a row the declared amount is used, and
                        // the earnings name stays empty.
                        DataRow FBPTheoriticalAmoutDatarow = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("SalaryHeadId=" + FBPSalaryHeadId.ToString()).FirstOrDefault();
                        string SalaryHeadNameForEarning = "";

                        if (FBPTheoriticalAmoutDatarow != null)
                        {
                            EligibleAmount = Convert.ToDecimal(FBPTheoriticalAmoutDatarow["SalaryHeadAmount"]);
                            SalaryHeadNameForEarning = Convert.ToString(FBPTheoriticalAmoutDatarow["SalaryHeadName"]);
                        }

                        FBPCalculatedAmount = EligibleAmount;

                        // Prorates by days worked. For example, a base of 3000 with
                        // SalaryCalendayDays 30 and PayDays 20 gives 3000 / 30 * 20 = 2000.
                        // SalaryCalendayDays must be nonzero, since decimal division by zero
                        // throws DivideByZeroException.
                        if (CalcBasis == "PayDays")
                            FBPCalculatedAmount = (FBPCalculatedAmount / SalaryCalendayDays) * PayDays;

                        // The UPDATE path writes the full decimal amount. The INSERT path stores
                        // Convert.ToInt64 of it, which rounds half to even, so 2000.5 becomes 2000
                        // and 2001.5 becomes 2002.
                        if (Master_EmployeeEarnedFBPMonthWiseAmountDictionary.TryGetValue((EmployeeId, FBPSalaryHeadId), out decimal val))
                        {
                            if (FBPCalculatedAmount != val)
                            {
                                sql_command = string.Format(@"UPDATE PRoll_EmployeeEarnedFBPMonthWise SET FBPAmount = {0}  WHERE EmployeeId = {1}   AND SalaryHeadId = {2}  AND SalaryMonthYear = #{3}#", FBPCalculatedAmount, EmployeeId, FBPSalaryHeadId, SalaryMonth);
                                SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                            }
                        }
                        else
                        {
                            sql_command = new StringBuilder("Insert into PRoll_EmployeeEarnedFBPMonthWise(EmployeeId,SalaryHeadId,SalaryMonthYear,FBPAmount) select ")
                                .Append(EmployeeId).Append(",").Append(FBPSalaryHeadId).Append(",'").Append(SalaryMonth).Append("',").Append(Convert.ToInt64(FBPCalculatedAmount)).ToString();
                            SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                        }

                        // A head without proof submission counts as earned at once. Its amount is
                        // appended to EmployeeActualEarningSalaryHeadsWithAllComponentDataTable,
                        // and the values must follow that table's column order.
                        if (!IsProfSubmission)
                        {
                            // With round-figure earning, the amount is first rounded to 2 decimals
                            // and then converted to a whole number by Convert.ToInt64.
                            if (IsRoundFigureAmount_Earned)
                                EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, FBPSalaryHeadId, SalaryHeadNameForEarning, Convert.ToInt64(Math.Round(FBPCalculatedAmount, 2)), true, false);
                            else
                                EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, FBPSalaryHeadId, SalaryHeadNameForEarning, FBPCalculatedAmount, true, false);

                            var key = (EmployeeId, FBPSalaryHeadId);
                            // Each stored proof row for this employee and head is copied into
                            // PRoll_FBPMonthlyPaidProofDetails against the current month, marked
                            // IsApproved = 1.
                            if (Master_FBPEmployeeProfSubmissionDetailsDictionary.TryGetValue(key, out DataRow[] SubmitProofs))
                            {
                                foreach (DataRow dr1 in SubmitProofs)
                                {
                                    string INVOICENUMBER = dr1["InvoiceNumber"] == DBNull.Value ? "" : dr1["InvoiceNumber"].ToString();
                                    // A missing invoice date falls back to 1900-01-01, and missing
                                    // text fields fall back to empty strings.
                                    string INVOICEDATE = dr1["InvoiceDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr1["InvoiceDate"]).ToString("yyyy-MM-dd");
                                    string SubmittedProffAmount = dr1["SubmittedProffAmount"] == DBNull.Value ? "0" : dr1["SubmittedProffAmount"].ToString();
                                    // LastModifiedDate is taken from the InvoiceDate column, so it
                                    // always equals INVOICEDATE.
                                    string LastModifiedDate = dr1["InvoiceDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr1["InvoiceDate"]).ToString("yyyy-MM-dd");
                                    string LastModifiedBy = dr1["LastModifiedBy"] == DBNull.Value ? "" : dr1["LastModifiedBy"].ToString();
                                    string Remarks = dr1["Remarks"] == DBNull.Value ? "" : dr1["Remarks"].ToString();
                                    // Single quotes in the free-text fields are doubled so they
                                    // stay inside their SQL literals. The amount string is
                                    // appended as read from the row.
                                    sql_command = new StringBuilder().Append("Insert into PRoll_FBPMonthlyPaidProofDetails(EmployeeId,SalaryHeadId,PaidInMonth,SubmittedProffAmount,IsApproved,LastModifiedDate,LastModifiedBy,Remarks,InvoiceNumber,InvoiceDate) select ")
                                        .Append(EmployeeId).Append(",").Append(FBPSalaryHeadId).Append(",'").Append(SalaryMonth).Append("',").Append(SubmittedProffAmount).Append(",1,#").Append(LastModifiedDate).Append("#,'").Append(LastModifiedBy.Replace("'", "''")).Append("','").Append(Remarks.Replace("'", "''")).Append("','").Append(INVOICENUMBER.Replace("'", "''")).Append("','").Append(INVOICEDATE).Append("'").ToString();
                                    SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                                }
                            }
                        }
                        else
                        { 
                            // These three year-to-date sums run from FinalcialYearBeginMonth
                            // through SalaryMonth inclusive. The earned sum includes the month row
                            // written just above, so that upsert has to come first.
                            decimal TotalFBPEarnedTillNow = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select sum(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryHeadId=")
                                .Append(FBPSalaryHeadId).Append(" and EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear between #").Append(FinalcialYearBeginMonth).Append("# and #").Append(SalaryMonth).Append("#").ToString(),"");
                            decimal TotalProofSubmitedTillNow = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select SUM(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between #")
                                .Append(FinalcialYearBeginMonth).Append("# and #").Append(SalaryMonth).Append("# and IsApproved=1 and EmployeeId=").Append(EmployeeId).Append(" and SalaryHeadId=")
                                .Append(FBPSalaryHeadId).ToString(),"");
                            decimal TotalFBPPaidTillNow = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select sum(SubmittedProffAmount) from PRoll_FBPMonthlyPaidProofDetails where SalaryHeadId=")
                                .Append(FBPSalaryHeadId).Append(" and EmployeeId=").Append(EmployeeId).Append(" and PaidInMonth between #").Append(FinalcialYearBeginMonth).Append("# and #").Append(SalaryMonth).Append("# and SubmittedProffAmount>0").ToString(), "");

                            // BalanceFBPAmount is approved proof not yet paid out, and
                            // TotalBalanceFBPToBePaid is earned FBP not yet paid out.
                            decimal BalanceFBPAmount = TotalProofSubmitedTillNow - TotalFBPPaidTillNow;
                            decimal TotalBalanceFBPToBePaid = TotalFBPEarnedTillNow - TotalFBPPaidTillNow;

                            writelog(string.Format("FBPSalaryHeadName --> {0} and TotalFBPEarnedTillNow ---> {1} and TotalProofSubmitedTillNow ---> {2} and TotalFBPPaidTillNow --> {3} and BalanceFBPAmount --> {4} and TotalBalanceFBPToBePaid --> {5}", SalaryHeadName, TotalFBPEarnedTillNow, TotalProofSubmitedTillNow, TotalFBPPaidTillNow, BalanceFBPAmount, TotalBalanceFBPToBePaid));

                            // Pays the smaller of the two balances. For example, earned 6000,
                            // approved proof 5000 and paid 2000 give balances 3000 and 4000, so
                            // 3000 is inserted. Raising approved proof to 8000 makes the balance
                            // 6000, so the earned balance of 4000 is inserted instead.
                            if (TotalProofSubmitedTillNow > decimal.Zero && BalanceFBPAmount > decimal.Zero)
                            {
                                DataTable dt = SmartOfficePayroll_ReturnDataTable(new StringBuilder("select top 1 InvoiceNumber,InvoiceDate from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth between #")
                                    .Append(FinalcialYearBeginMonth).Append("# and #").Append(SalaryMonth).Append("# and IsApproved=1 and EmployeeId=").Append(EmployeeId).Append(" and SalaryHeadId=").Append(FBPSalaryHeadId).Append(" order by PaidInMonth desc").ToString(),"");
                                // Automatic paid rows are tagged with this fixed invoice number,
                                // use the salary month as their invoice date, and use 'Admin' and
                                // 'AutoAllotPayrollCalculate' as author and remark.
                                string INVOICENUMBER = "PayrollAutoAssign";
                                string INVOICEDATE = SalaryMonth;
                                /*Balance FBP amount is the difference between submitted and paid amounts, it can never be negative 
                                 * therefore, no need to handle negative scenarios*/
                                if (BalanceFBPAmount > TotalBalanceFBPToBePaid)
                                {
                                    // The earned balance can be zero or below when payments
                                    // already cover earnings, and then no row is written.
                                    if (TotalBalanceFBPToBePaid > decimal.Zero)
                                    {
                                        // The amount is stored as a whole number through
                                        // Convert.ToInt64, and LastModifiedDate is the local clock
                                        // at the time of the call.
                                        sql_command = new StringBuilder().Append("Insert into PRoll_FBPMonthlyPaidProofDetails(EmployeeId,SalaryHeadId,PaidInMonth,SubmittedProffAmount,IsApproved,LastModifiedDate,LastModifiedBy,Remarks,InvoiceNumber,InvoiceDate) select ")
                                            .Append(EmployeeId).Append(",").Append(FBPSalaryHeadId).Append(",'").Append(SalaryMonth).Append("',").Append(Convert.ToInt64(TotalBalanceFBPToBePaid)).Append(",1,#")
                                            .Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("#,'Admin','AutoAllotPayrollCalculate','").Append(INVOICENUMBER).Append("','").Append(INVOICEDATE).Append("'").ToString();
                                        SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                                    }
                                }
                                else
                                {
                                    sql_command = new StringBuilder().Append("Insert into PRoll_FBPMonthlyPaidProofDetails(EmployeeId,SalaryHeadId,PaidInMonth,SubmittedProffAmount,IsApproved,LastModifiedDate,LastModifiedBy,Remarks,InvoiceNumber,InvoiceDate) select ")
                                        .Append(EmployeeId).Append(",").Append(FBPSalaryHeadId).Append(",'").Append(SalaryMonth).Append("',").Append(Convert.ToInt64(BalanceFBPAmount)).Append(",1,#")
                                        .Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("#,'Admin','AutoAllotPayrollCalculate','").Append(INVOICENUMBER).Append("','").Append(INVOICEDATE).Append("'").ToString();
                                    SmartOfficePayroll_ExecuteNonQuery(sql_command, "");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every salary structure head and adds its taxable earnings from the financial-year
        /// start through SalaryMonth to TotalannualIncomeas, and also adds to GrossSalaryAandC.
        /// Per-head values are stored in class fields such as SalaryHeadIdForAnnualIncome,
        /// NonTaxableUpperLimit and IsOnetimeTax, which keep the last head's values after the loop.
        /// A head is handled in one of three ways: the regular earnings path, the month-wise FBP
        /// path, or the declared-FBP projection path.
        /// </summary>
        private void CalculateEarnedAmountTotalAnnualIncome(string SalaryMonth, int EmployeeId)
        {
            foreach (DataRow modelMaster in EmployeeSalaryStructureHeadsDataTable.Rows)
            {
                SalaryHeadIdForAnnualIncome = Convert.ToInt16(modelMaster["SalaryHeadId"]);
                TDSExemptionReferenceId = Convert.ToInt16(modelMaster["TDSExemptionReferenceId"]);
                string SalaryHeadName = Convert.ToString(modelMaster["SalaryHeadName"]);
                string TDSRef = modelMaster["TDSRef"].ToString();
                IsOnetimeTax = modelMaster["IsOnetimeTax"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsOnetimeTax"]);
                IsFullyExempted = modelMaster["IsFullyExempted"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsFullyExempted"]);
                bool IsAcceptDecleration = modelMaster["IsAcceptDeclaration"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsAcceptDeclaration"]);
                bool IsProfSubmissionRequired = modelMaster["IsProfSubmissionRequired"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsProfSubmissionRequired"]);
                bool IsTaxable = modelMaster["IsTaxable"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsTaxable"]);
                SalaryStructureHeadsId = Convert.ToInt16(modelMaster["SalaryStructureHeadsId"]);
                NonTaxableUpperLimit = Convert.ToDecimal(modelMaster["NonTaxableUpperLimit"]);
                bool IsFBP = modelMaster["IsFBP"] != DBNull.Value && Convert.ToBoolean(modelMaster["IsFBP"]);
                int IsDecleared = 0;
                // The appended "1=1" or "0=1" makes the lookup match only when the head accepts
                // declarations. So IsDecleared is 1 only for a declared head that accepts
                // declarations.
                if (IsFBP)
                    IsDecleared = SmartOfficePayroll_ExecuteScalarInt(new StringBuilder("select 1 from PRoll_EmployeeFBPMonthly where EmployeeId=").Append(EmployeeId).Append(" and FinancialYear=").Append(FinancialYear).Append(" and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).Append(" and ").Append(IsAcceptDecleration ? 1 : 0).Append("=1").ToString(), "");

                // Under the new tax regime every head is treated as plainly taxable: no
                // declaration, no proof, no FBP and no non-taxable limit. Such heads therefore
                // take the regular earnings path below.
                if (IsNewTaxRegime)
                {
                    IsProfSubmissionRequired = IsAcceptDecleration = IsFBP = false;
                    IsDecleared = 0;
                    NonTaxableUpperLimit = 0;
                    IsTaxable = true;
                }

                if (IsDecleared != 1)
                {
                    // Heads whose TDS exemption reference is 0 or 1 add nothing to gross or annual
                    // income here.
                    if (TDSExemptionReferenceId > 1)
                    {
                        if (TDSExemptionReferenceId != 0)
                        {
                            // Salary head 15 is left out of both gross salary and annual income.
                            if (SalaryHeadIdForAnnualIncome != 15)
                            {
                                // The "{3}=0" term becomes the constant 0=0 or 1=0, so
                                // one-time-tax heads add nothing to gross salary. Every row of a
                                // regular head in the date window is summed, and DBNull amounts
                                // count as 0.
                                string where = string.Format(@"SalaryHeadId = {0} AND SalaryMonthYear >= '{1:yyyy-MM-dd}'  AND SalaryMonthYear <= '{2:yyyy-MM-dd}' AND  {3}=0", SalaryHeadIdForAnnualIncome, FinancialYearBeginMonthCheck, SalaryMonth, IsOnetimeTax ? 1 : 0);
                                GrossSalaryAandC = GrossSalaryAandC + EmployeeActualEarningSalaryAsOfDataTable.Select(where)
                                .Sum(r => r["SalaryHeadAmount"] != DBNull.Value ? Convert.ToDecimal(r["SalaryHeadAmount"]) : 0);

                                
                                if (IsTaxable)
                                {
                                    decimal ActualEarningandArrearAmount = 0;
                                    where = string.Format(@"SalaryHeadId = {0} AND SalaryMonthYear >= '{1:yyyy-MM-dd}'  AND SalaryMonthYear <= '{2:yyyy-MM-dd}' AND  {3}=1 AND  {4}=0 AND  {5}=0", SalaryHeadIdForAnnualIncome, FinancialYearBeginMonthCheck, SalaryMonth, IsTaxable ? 1 : 0, IsFullyExempted ? 1 : 0, IsOnetimeTax ? 1 : 0);
                                    var rows = EmployeeActualEarningSalaryAsOfDataTable.Select(where);
                                    decimal ActualEarningAmount = rows
                                    .Sum(r => r["SalaryHeadAmount"] != DBNull.Value ? Convert.ToDecimal(r["SalaryHeadAmount"]) : 0);

                                    // Counts distinct earned months so the monthly non-taxable
                                    // limit can be applied once per month.
                                    int SalaryMonthCounts = rows.Select(r => r.Field<DateTime>("SalaryMonthYear")).Distinct().Count();

                                    where = string.Format(@"SalaryHeadId = {0} AND ArrearEarnedMonth >= '{1:yyyy-MM-dd}'  AND ArrearEarnedMonth <= '{2:yyyy-MM-dd}' AND  {3}=1 AND  {4}=0 AND  {5}=0", SalaryHeadIdForAnnualIncome, FinancialYearBeginMonthCheck, SalaryMonth, IsTaxable ? 1 : 0, IsFullyExempted ? 1 : 0, IsOnetimeTax ? 1 : 0);
                                    DataRow[] PRoll_EmployeeArrearAmountDataRow = PRoll_EmployeeArrearEarningSalaryAsOfDataTable.Select(where);
                                    decimal ArrearAmount = PRoll_EmployeeArrearAmountDataRow.Sum(r => r["ArrearAmount"] != DBNull.Value ? Convert.ToDecimal(r["ArrearAmount"]) : 0);

                                    // For "Tax-Prerequisite" heads, the open-component amounts
                                    // flagged IsPrerequisiteHead are added from the database under
                                    // the same window and flag conditions.
                                    if (TDSRef == "Tax-Prerequisite")
                                        ActualEarningandArrearAmount = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select SUM(SalaryHeadAmount) from proll_EmployeeOpenComponentSalaryHeads where IsPrerequisiteHead=1 and EmployeeId=").Append(EmployeeId).Append(" and PayrollMonth between #").Append(FinancialYearBeginMonthCheck).Append("# and #").Append(SalaryMonth).Append("# and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).Append(" and ").Append(IsTaxable ? 1 : 0).Append("=1 and ").Append(IsFullyExempted ? 1 : 0).Append("=0 and ").Append(IsOnetimeTax ? 1 : 0).Append("=0").ToString(), "");

                                    decimal EarningandArrearAmount = ArrearAmount + ActualEarningAmount + ActualEarningandArrearAmount;
                                    // The limit is taken off per earned month for non-FBP heads
                                    // with a positive total. For example, 3 months of 2000 with a
                                    // limit of 1600 give 6000 - 4800 = 1200.
                                    if (NonTaxableUpperLimit > decimal.Zero && IsFBP == false && EarningandArrearAmount > decimal.Zero)
                                        EarningandArrearAmount = EarningandArrearAmount - (NonTaxableUpperLimit * SalaryMonthCounts);

                                    TotalannualIncomeas = TotalannualIncomeas + EarningandArrearAmount;

                                    /*Calculate OneTime Income in current month*/
                                    if (IsOnetimeTax && !IsFullyExempted)
                                    {
                                        /*check Salary head amount for current month*/
                                        where = string.Format(@"SalaryHeadId = {0} AND SalaryMonthYear = '{1}'", SalaryHeadIdForAnnualIncome, SalaryMonth);
                                        // Sets OneTimeTaxableAmountCurrentMonth to this head's
                                        // amount for the current month only. It overwrites rather
                                        // than adds, so the last qualifying head sets the final
                                        // value.
                                        DataRow[] PRoll_EmployeeActualEarningSalaryHeadsRowsDataRows = EmployeeActualEarningSalaryAsOfDataTable.Select(where);
                                        OneTimeTaxableAmountCurrentMonth = PRoll_EmployeeActualEarningSalaryHeadsRowsDataRows.Sum(r => r["SalaryHeadAmount"] != DBNull.Value ? Convert.ToDecimal(r["SalaryHeadAmount"]) : 0);
                                    }
                                    writelog(string.Format("EarnedAmount from earned for Salary Head {0} Amount is {1} and Arrear Amount is {2} and Total Amount is -{3} and PrerequisiteAmount is -{4}", SalaryHeadName, ActualEarningAmount, ArrearAmount, EarningandArrearAmount, ActualEarningandArrearAmount));
                                }
                                else if ((NonTaxableUpperLimit > decimal.Zero && IsFullyExempted == false && IsFBP && (!FBPCheckMonth.Contains(SalaryMonthVarchar) && (DOR.Month != SalaryMonthDateTime.Month || !(DOR.Year == SalaryMonthDateTime.Year)))) || (!IsAcceptDecleration && !IsProfSubmissionRequired))
                                {
                                    // Reached for non-taxable heads in two cases. The first is an
                                    // FBP head with a positive limit, not fully exempted, whose
                                    // month is not in FBPCheckMonth and does not fall in the DOR
                                    // month. The second is a head that neither accepts
                                    // declarations nor requires proof.
                                    DataTable PRoll_EmployeeEarnedFBPMonthWiseDataTable = new DataTable();
                                    // The "{IsFullyExempted}=0" term returns no rows for fully
                                    // exempted heads.
                                    string FBPEmployeEarning = new StringBuilder("select * from PRoll_EmployeeEarnedFBPMonthWise  where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear between #").Append(FinancialYearBeginMonthCheck).Append("# and #").Append(SalaryMonth).Append("# and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).Append("  and ").Append(IsFullyExempted ? 1 : 0).Append("=0").ToString();
                                    SmartOfficePayroll_FillDataTable(FBPEmployeEarning, "", PRoll_EmployeeEarnedFBPMonthWiseDataTable, "");

                                    foreach (DataRow drc in PRoll_EmployeeEarnedFBPMonthWiseDataTable.Rows)
                                    {
                                        decimal TaxableEarnedFBPAmount = 0;
                                        decimal FBPEarnedAmount = Convert.ToDecimal(drc["FBPAmount"]);
                                        decimal FBPAmount = FBPEarnedAmount;
                                        // Adds the arrear earned in the same month for the same
                                        // head, using the first matching row only.
                                        DataRow PRoll_EmployeeArrearEarningSalaryAsOfDataRow = PRoll_EmployeeArrearEarningSalaryAsOfDataTable.Select(new StringBuilder("ArrearEarnedMonth = '").Append(Convert.ToDateTime(drc["SalaryMonthYear"]).ToString("yyyy-MM-dd")).Append("' and SalaryHeadId=").Append(Convert.ToString(drc["SalaryHeadId"])).ToString()).FirstOrDefault();
                                        decimal ArrearAmountforFBP = 0;
                                        if (PRoll_EmployeeArrearEarningSalaryAsOfDataRow != null)
                                        {
                                            ArrearAmountforFBP = Convert.ToDecimal(PRoll_EmployeeArrearEarningSalaryAsOfDataRow["ArrearAmount"]);
                                            FBPAmount = FBPAmount + ArrearAmountforFBP;
                                        }
                                        // Only the excess over the monthly limit is taxable. For
                                        // example, FBP 1500 plus arrear 500 gives 2000, and
                                        // against a limit of 1600 that makes 400 taxable. With a
                                        // limit of 0 nothing is added.
                                        if (NonTaxableUpperLimit > decimal.Zero && FBPAmount > NonTaxableUpperLimit)
                                            TaxableEarnedFBPAmount = FBPAmount - NonTaxableUpperLimit;
                                        writelog(string.Format("SalaryHead - {0} Earned Amount is {1} and Arrear Amount is - {2} and Totalamount Amount is - {3} and NonTaxable Upper Limit is {4} and Taxable Earned Amount is {5}", SalaryHeadName, FBPEarnedAmount, ArrearAmountforFBP, FBPAmount, NonTaxableUpperLimit, TaxableEarnedFBPAmount));
                                        if (TaxableEarnedFBPAmount > decimal.Zero)
                                            TotalannualIncomeas = TotalannualIncomeas + TaxableEarnedFBPAmount;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (IsFBP && (!FBPCheckMonth.Contains(SalaryMonthVarchar) && (DOR.Month != SalaryMonthDateTime.Month || !(DOR.Year == SalaryMonthDateTime.Year))))
                {
                    // A declared FBP head outside FBPCheckMonth and the DOR month is projected
                    // over the whole year. The projection is earned FBP plus arrears to date plus
                    // this month's theoretical amount times RemainingMonth, and anything above the
                    // declared amount is taxable. For example, 12000 + 0 + 2000 * 6 = 24000
                    // against a declaration of 20000 gives 4000.
                    decimal FBPEarnedAmount = 0;
                    decimal TheoriticalAmount = 0;
                    decimal TheoriticalAmountTotalMPayMonthRemaining = 0;
                    decimal TotalEarnedAmountUptocurrentMonth = 0;
                    decimal ArrearAmountforFBP = 0;
                    // These sums are read from the database, not from the in-memory tables used by
                    // the other paths.
                    FBPEarnedAmount = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear between #").Append(FinancialYearBeginMonthCheck).Append("# and #").Append(SalaryMonth).Append("# and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).ToString(),"");
                    TheoriticalAmount = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select SUM(SalaryHeadAmount) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SalaryMonth).Append("# and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).ToString(),"");
                    ArrearAmountforFBP = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where EmployeeId=").Append(EmployeeId).Append(" and ArrearEarnedMonth between #").Append(FinancialYearBeginMonthCheck).Append("# and #").Append(SalaryMonth).Append("# and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).ToString(),"");
                    TheoriticalAmountTotalMPayMonthRemaining = TheoriticalAmount * RemainingMonth;
                    TotalEarnedAmountUptocurrentMonth = FBPEarnedAmount + ArrearAmountforFBP + TheoriticalAmountTotalMPayMonthRemaining;
                    decimal FBPdeclaredAmount = SmartOfficePayroll_ExecuteScalarDecimal(new StringBuilder("select FBPDeclaredAmount from PRoll_EmployeeFBPMonthly where EmployeeId=").Append(EmployeeId).Append(" and FinancialYear=").Append(FinancialYear).Append(" and SalaryHeadId=").Append(SalaryHeadIdForAnnualIncome).ToString(),"");
                    decimal TaxableFBPAmount = TotalEarnedAmountUptocurrentMonth - FBPdeclaredAmount;
                    // Spending below the declaration is floored at zero so it cannot lower the
                    // annual income.
                    if (TaxableFBPAmount < 0)
                        TaxableFBPAmount = 0;

                    TotalannualIncomeas = TotalannualIncomeas + TaxableFBPAmount;
                    writelog(string.Format("SalaryHeadName - {0} FBP Declaration Amount is {1} and FBP Total Annual (Earned+Theoretical amount) is {2} Taxable FBP Amount is {3}", SalaryHeadName, FBPdeclaredAmount, TotalEarnedAmountUptocurrentMonth, TaxableFBPAmount));
                }
            }
        }


        /// <summary>
        /// Looks up the employee's holiday group, and returns 0 when there is none (0 or below).
        /// Otherwise it counts active holidays of company 0 or of that group between the two dates,
        /// no later than the end of the DOR day. Dates that the roster of ShiftRotationMasterId
        /// assigns ShiftId 1 are excluded.
        /// </summary>
        public int GetAssignedHolidaysBetweenDate(int EmployeeId, string FromDate, string ToDate, int ShiftRotationMasterId)
        {
            string sql = new StringBuilder("select HolidayGroup from Employees  where EmployeeId=").Append(EmployeeId).ToString();
            int HolidayGroup = SmartOfficePayroll_ExecuteScalarInt(sql,"");
            int noHolidays = 0;
            if (HolidayGroup > 0)
            {
                sql = "select Count(*) from holidays where (CompanyId=0 or HolidayGroupId=" + HolidayGroup.ToString() + ") and HolidayDate Between #" + FromDate + "# and #" + ToDate
                       + "# and HolidayDate<=#" + DOR.ToString("yyyy-MM-dd") + " 23:59# and holidays.RecordStatus=1 "
                       + " and HolidayDate not in (select ShiftDate from ShiftRosterShifts  "
                       + " where ShiftId=1 and ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ShiftRotationMasterId=" + ShiftRotationMasterId.ToString() + ")";
                noHolidays = SmartOfficePayroll_ExecuteScalarInt(sql,"");
            }
            return noHolidays;
        }


        /// <summary>
        /// Same count as GetAssignedHolidaysBetweenDate but without the DOR cutoff, so holidays
        /// after DOR inside the range are also counted.
        /// </summary>
        public int GetSalaryCalendayDaysAssignedHolidaysBetweenDate(int EmployeeId, string FromDate, string ToDate, int ShiftRotationMasterId)
        {
            string sql = new StringBuilder("select HolidayGroup from Employees  where EmployeeId=").Append(EmployeeId).ToString();
            int HolidayGroup = SmartOfficePayroll_ExecuteScalarInt(sql, "");


            int noHolidays = 0;
            if (HolidayGroup > 0)
            {
                sql = "select Count(*) from holidays where (CompanyId=0 or HolidayGroupId=" + HolidayGroup.ToString() + ") and HolidayDate Between #" + FromDate + "# and #" + ToDate
                       + "#  and holidays.RecordStatus=1 "
                       + " and HolidayDate not in (select ShiftDate from ShiftRosterShifts  "
                       + " where ShiftId=1 and ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ShiftRotationMasterId=" + ShiftRotationMasterId.ToString() + ")";
                noHolidays = SmartOfficePayroll_ExecuteScalarInt(sql, "");
            }
            return noHolidays;
        }

        /// <summary>
        /// DataTable.Compute returns DBNull when no row matches the filter, and that case becomes
        /// 0. Both the column name and the filter are inserted into the expression as given.
        /// </summary>
        private static decimal SafeComputeSum(DataTable table, string columnName, string filter)
        {
            object result = table.Compute("SUM(" + columnName + ")", filter);
            return result == DBNull.Value ? 0m : Convert.ToDecimal(result);
        }
    }
}
