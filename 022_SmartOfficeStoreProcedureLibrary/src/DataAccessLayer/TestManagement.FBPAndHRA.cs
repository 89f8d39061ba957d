/*
 * Works out, at a year-end check month, how much of each employee's flexible-benefit (FBP) heads
 * becomes taxable, and computes the HRA exemption for a financial year. Both calculations lean on
 * instance state that must be filled before the call: the salary month and financial-year fields,
 * SalaryStructureId, RemainingMonth and the objtmp DataTables of actual, arrear and theoretical
 * salary rows. Results are handed back by adding to shared fields such as TaxableFBPAmountAtEnd,
 * TotalannualIncomeas and EligibleHRAExemption, and by writing rows through the
 * SmartOfficePayroll_* helpers. Every query is assembled by string concatenation, so the three To*
 * helpers shape the caller's strings before they are embedded.
 */
using System;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class TestManagement : DatabaseGlobal
    {
        /// <summary>
        /// Reparses the value as a long and returns its text, or the literal NULL when parsing
        /// fails. For example "42" gives "42" and "4x" gives "NULL", so the result can be dropped
        /// unquoted into a SQL statement.
        /// </summary>
        static string ToSqlNumber(string value)
        {
            long number;
            if (long.TryParse(value, out number))
                return number.ToString();
            return "NULL";
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null passes through as null.
        /// </summary>
        static string ToSqlText(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Checks the text with DateTime.TryParse under the current culture but returns the
        /// quote-escaped original text, not a reformatted date. Null or unparseable input gives
        /// null.
        /// </summary>
        static string ToSqlDate(string value)
        {
            DateTime date;
            if (value == null || !DateTime.TryParse(value, out date))
                return null;
            return ToSqlText(value);
        }

        /// <summary>
        /// For each head flagged IsFBP, compares what was earned or entitled against approved proof
        /// submissions and adds the unproven remainder to the taxable totals. For heads marked
        /// pay-remaining-at-end, it also inserts that remainder as an earning for the salary month.
        /// Only heads that require proof submission and whose latest structure reference id is not
        /// 15 are processed; all others are passed over.
        /// </summary>
        void CalculateFBPAtEnd(string SalaryMonth, string EmployeeId, System.Data.DataTable objSalaryStructureHeadsDataTable)
        {
            // A non-numeric id becomes the literal NULL, and an unparseable month becomes null,
            // which concatenation turns into empty text between the # delimiters.
            EmployeeId = ToSqlNumber(EmployeeId);
            SalaryMonth = ToSqlDate(SalaryMonth);

            // The whole calculation runs only when the salary month appears in FBPCheckMonth, or
            // when it falls in the same calendar month and year as DOR; in any other month nothing
            // is read or written.
            if (FBPCheckMonth.Contains(SalaryMonthVarchar) || (DOR.Month == SalaryMonthDateTime.Month && DOR.Year == SalaryMonthDateTime.Year))
            {
                string SQL = "Select *from Proll_SalaryHeads Where IsFBP = 1";
                this.SmartOfficePayroll_FillDataTable(SQL, "", objtmpPRoll_SalaryHeads, "");
                foreach (DataRow row2 in objtmpPRoll_SalaryHeads.Rows)
                {
                    decimal Totalamount1 = 0, Totalamount2 = 0, TotalamountNew = 0, TotalSubmitted = 0;
                    bool IsProff = false;
                    bool IsPayremainingamount = false;
                    int SalaryheadId = 0;
                    // Convert.ToInt16 throws OverflowException for head ids above 32767, even
                    // though the target is an int.
                    SalaryheadId = Convert.ToInt16(row2["SalaryHeadId"]);
                    IsPayremainingamount = Convert.ToBoolean(row2["IsPayRemainingAmountTaxableAtEnd"]);
                    IsProff = Convert.ToBoolean(row2["IsProfSubmissionRequired"]);
                    decimal NonTaxableUpperLimit = 0;
                    // The per-head cap comes from the caller's structure table. A head with no row
                    // there keeps a limit of 0, which routes it to the uncapped SUM branch below.
                    var dr2 = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryheadId).FirstOrDefault();
                    if (dr2 != null)
                        NonTaxableUpperLimit = Convert.ToDecimal(dr2["NonTaxableUpperLimit"]);
                    int TDSExemptionReferenceId1 = 0;
                    // Takes the reference id from the structure row with the latest ValidFrom for
                    // the current SalaryStructureId field.
                    TDSExemptionReferenceId1 = SmartOfficePayroll_ExecuteScalarInt("select top 1 TDSExemptionReferenceId from PRoll_SalaryStructureHeads where SalaryHeadId=" + SalaryheadId + " and SalaryStructureId=" + SalaryStructureId + " order by ValidFrom desc", "");
                    decimal Declared = 0;
                    Boolean IsAcceptDeclaration = false;
                    IsAcceptDeclaration = SmartOfficePayroll_ExecuteScalarBool("select IsAcceptDeclaration from proll_Salaryheads where SalaryHeadId=" + SalaryheadId, "");
                    if (TDSExemptionReferenceId1 != 15)
                    {
                        string SqlCommand = "";
                        if (IsProff)
                        {
                            decimal Cost = 0;
                            // Heads that are not paid out at the end total the actual earnings
                            // booked so far in the year. Heads that are paid out at the end use
                            // the FBP earned month-wise instead.
                            if (IsPayremainingamount == false)
                            {
                                if (NonTaxableUpperLimit == decimal.Zero)
                                {
                                    // Prior months run from the financial-year start to the month
                                    // before the salary month. The salary month itself is summed
                                    // separately into Declared and then added in.
                                    Totalamount1 = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)  from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.AddMonths(-1).ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                    Declared = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)    from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear =#" + SalaryMonth + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                    Totalamount1 = Totalamount1 + Declared;
                                    TotalamountNew = Totalamount1;
                                }
                                else
                                {
                                    // A fresh table is created on each pass so rows from an
                                    // earlier head or employee cannot be counted again.
                                    objPRoll_EmployeeActualEarningSalaryHeadsDataTable3 = new DataTable();
                                    SqlCommand = "select * from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.AddMonths(-1).ToString("yyyy-MM-dd") + " # and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId;
                                    this.SmartOfficePayroll_FillDataTable(SqlCommand, "", objPRoll_EmployeeActualEarningSalaryHeadsDataTable3, "");
                                    foreach (DataRow row in objPRoll_EmployeeActualEarningSalaryHeadsDataTable3.Rows)
                                    {
                                        decimal cost1 = Convert.ToDecimal(row["SalaryHeadAmount"]);
                                        // Each monthly amount is capped at NonTaxableUpperLimit
                                        // before summing. With a limit of 1000, months of 1200 and
                                        // 800 add up to 1800.
                                        if (cost1 > NonTaxableUpperLimit)
                                            TotalamountNew = TotalamountNew + NonTaxableUpperLimit;
                                        else
                                            TotalamountNew = TotalamountNew + cost1;
                                    }
                                    // The salary month's own rows are capped in the same way and
                                    // kept in Declared before being added to the running total.
                                    objPRoll_EmployeeActualEarningSalaryHeadsDataTable4 = new DataTable();
                                    SqlCommand = "select * from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear =#" + SalaryMonth + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId;
                                    this.SmartOfficePayroll_FillDataTable(SqlCommand, "", objPRoll_EmployeeActualEarningSalaryHeadsDataTable4, "");
                                    foreach (DataRow row in objPRoll_EmployeeActualEarningSalaryHeadsDataTable4.Rows)
                                    {
                                        decimal Cost2 = Convert.ToDecimal(row["SalaryHeadAmount"]);
                                        if (Cost2 > NonTaxableUpperLimit)
                                            Declared = Declared + NonTaxableUpperLimit;
                                        else
                                            Declared = Declared + Cost2;
                                    }
                                    TotalamountNew = TotalamountNew + Declared;
                                }
                            }
                            else
                            {
                                // Cost is the total of approved proof submissions dated from the
                                // financial-year start to SalaryMonthEndDay.
                                Cost = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SubmittedProffAmount)  from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinalcialYearBeginMonth + "#  and #" + SalaryMonthEndDay + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                // When the salary month is the first month of the financial year,
                                // only that month's earned FBP is summed. Otherwise earlier months
                                // and the current month are summed separately and combined.
                                if (Convert.ToDateTime(FinalcialYearBeginMonth).Month == SalaryMonthDateTime.Month && Convert.ToDateTime(FinalcialYearBeginMonth).Year == SalaryMonthDateTime.Year)
                                {
                                    Totalamount1 = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + FinalcialYearBeginMonth + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                    TotalamountNew = Totalamount1;
                                }
                                else
                                {
                                    Totalamount1 = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.AddMonths(-1).ToString("yyyy-MM-dd") + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                    Declared = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                    Totalamount1 = Totalamount1 + Declared;
                                    TotalamountNew = Totalamount1;
                                }
                                // This sum includes the salary month itself, unlike the
                                // prior-month sums above.
                                decimal ActualAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                                // The unproven and unpaid remainder is clamped at zero. For
                                // example, 12000 earned minus 5000 proven minus 3000 already paid
                                // gives 4000.
                                Totalamount2 = Totalamount1 - Cost - ActualAmount;
                                if (Totalamount2 < 0)
                                    Totalamount2 = 0;
                            }
                            decimal proofamount = 0;
                            // A result of 1 marks a head with FBPType Yearly. Its entitlement is
                            // replaced by the employee's YearlyTotalAmount for FinancialYear.
                            int val = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryheadId + " and IsFBP='true' and FBPType='Yearly'", "");
                            if (val == 1)
                                Totalamount1 = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyTotalAmount   from PRoll_EmployeeFBPYearly where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId + " and FinancialYear=" + FinancialYear, "");
                            decimal Totalamount = 0;
                            // For heads that accept a declaration, proofamount is the entitlement
                            // beyond the declared yearly amount, and the entitlement is capped at
                            // that declaration. For example, an entitlement of 15000 against a
                            // declaration of 12000 gives a proofamount of 3000 and an entitlement
                            // of 12000.
                            if (IsAcceptDeclaration == true)
                            {

                                Totalamount = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyTotalAmount from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear + " and SalaryHeadId=" + SalaryheadId, "");
                                proofamount = Totalamount1 - Totalamount;
                                if (Totalamount < Totalamount1)
                                    Totalamount1 = Totalamount;
                            }
                            // This is the same approved-submission total as Cost, fetched again
                            // here because Cost is only set in the pay-remaining branch.
                            TotalSubmitted = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SubmittedProffAmount)  from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinalcialYearBeginMonth + "#  and #" + SalaryMonthEndDay + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryheadId, "");
                            decimal Amount = 0;
                            // Whenever TotalamountNew is positive it replaces Totalamount1 as the
                            // base. The Yearly and declaration adjustments above therefore only
                            // change Amount when TotalamountNew is zero.
                            Amount = Totalamount1 - TotalSubmitted;
                            if (TotalamountNew > 0)
                                Amount = TotalamountNew - TotalSubmitted;
                            if (Amount < 0)
                                Amount = 0;
                            // The submitted figure is capped at the entitlement only after Amount
                            // has been computed, so the cap affects just the
                            // TaxableFBPProffSubmission total.
                            if (TotalSubmitted > Totalamount1)
                                TotalSubmitted = Totalamount1;
                            // Convert.ToInt32 rounds the decimals to the nearest whole number,
                            // with halves going to even (2.5 gives 2, 3.5 gives 4), and throws if
                            // the value exceeds the int range.
                            TaxableFBPAmountAtEnd += Convert.ToInt32(Amount);
                            TaxableFBPEntitlement += Convert.ToInt32(Totalamount1);
                            TaxableFBPProffSubmission += Convert.ToInt32(TotalSubmitted);

                            // A positive proofamount takes priority over Totalamount2 as the
                            // amount paid out. The same figure goes both to the database and to
                            // the in-memory WithoutFBP table, whose six values end with true and
                            // false.
                            if (IsPayremainingamount == true)
                            {

                                string TmpSql = string.Empty;
                                if (proofamount > 0)
                                {
                                    TmpSql = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount) select " +
                                    EmployeeId + ",'" + SalaryMonth + "'," + SalaryheadId + ",ROUND(" + proofamount +
                                    ",@RoundLength)";
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(
                                        new object[]
                                        {EmployeeId, SalaryMonth, SalaryheadId, Math.Round(proofamount, RoundLength), true, false});
                                }
                                else
                                {
                                    TmpSql = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount) select " +
                                    EmployeeId + ",'" + SalaryMonth + "'," + SalaryheadId + ",ROUND(" + Totalamount2 +
                                    ",@RoundLength)";
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(
                                        new object[]
                                        {EmployeeId, SalaryMonth, SalaryheadId, Math.Round(Totalamount2, RoundLength), true, false});
                                }

                                this.SmartOfficePayroll_ExecuteNonQuery(TmpSql, "");

                                // Also records the head, employee and month in Proll_TaxableFBP
                                // alongside the paid-out earning.
                                TmpSql = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " +
                                        SalaryheadId + "," + EmployeeId + ",'" + SalaryMonth + "'";
                                this.SmartOfficePayroll_ExecuteNonQuery(TmpSql, "");
                            }

                            // Amount is added to the annual income total for every processed head,
                            // whether or not it was paid out this month.
                            TotalannualIncomeas = TotalannualIncomeas + Amount;

                        }
                    }

                }

            }
        }

        /// <summary>
        /// Computes the employee's HRA exemption for FinancialYear as the smallest of HRA received,
        /// rent paid less 10% of basic, and 40% or 50% of basic, with a floor of zero. Rows in the
        /// objtmp tables with TDSExemptionReferenceId 3 are summed as HRA, and rows with 2 or 12 as
        /// basic. Depending on IsCalculateHRAMonthly, the calculation is done once for the year or
        /// month by month, and each run replaces the stored rows for the year.
        /// </summary>
        void CalculateHRA(string SalaryMonth, string EmployeeId, System.Data.DataTable objSalaryStructureHeadsDataTable)
        {
            EmployeeId = ToSqlNumber(EmployeeId);

            // Annual mode projects the year from amounts already paid plus the current month's
            // theoretical amount multiplied by RemainingMonth.
            if (!IsCalculateHRAMonthly)
            {
                DateTime FromDate = Convert.ToDateTime(FinalcialYearBeginMonth);
                DateTime ToDate = Convert.ToDateTime(FinalcialYearEndMonth);
                decimal TotalAmountold = 0, TotalAmountCurrent = 0;
                DataRow[] order1 = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId=3");
                foreach (DataRow row in order1)
                    TotalAmountold += Convert.ToDecimal(row["SalaryHeadAmount"]);
                DataRow[] order = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("TDSExemptionReferenceId=3");
                foreach (DataRow row in order)
                    TotalAmountCurrent += Convert.ToDecimal(row["SalaryHeadAmount"]);
                // Projects the current month's HRA across the remaining months. For example, 5000
                // a month with 4 months left gives 20000.
                TotalAmountCurrent = TotalAmountCurrent * RemainingMonth;
                decimal ActualHRAReceived = TotalAmountold + TotalAmountCurrent;
                decimal Total1 = 0, Total2 = 0, BasicAndDAFortheMonth = 0;

                // Rent paid comes from the ActualAmount of the exemption row with TDSExemptionId
                // 1; with no such row it stays 0.
                DataRow dr = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=1").FirstOrDefault();
                if (dr != null)
                    Total1 = Convert.ToDecimal(dr["ActualAmount"]);
                // Actual basic is limited to the financial-year date range. The projected part
                // takes only the first matching theoretical row, whereas the HRA sum above adds up
                // all of them.
                DataRow[] ad1 = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear >= '" + FromDate.ToString("yyyy-MM-dd") + "' and SalaryMonthYear<='" + ToDate.ToString("yyyy-MM-dd") + "'");
                foreach (DataRow row in ad1)
                    Total2 = Total2 + Convert.ToDecimal(row["SalaryHeadAmount"]);
                DataRow ad = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("TDSExemptionReferenceId in(2,12)").FirstOrDefault();
                if (ad != null)
                    BasicAndDAFortheMonth = Convert.ToDecimal(ad["SalaryHeadAmount"]);
                BasicAndDAFortheMonth = BasicAndDAFortheMonth * RemainingMonth;
                Total2 = Total2 + BasicAndDAFortheMonth;

                // Example: rent of 120000 and basic of 300000 give 120000 minus 30000, or 90000.
                // This figure is negative whenever rent is below 10% of basic.
                decimal RentPaidlesslower10perBasic = Total1 - (Total2 * Convert.ToDecimal(0.10));

                decimal Basic40PerHRA = 0, EligibleHRAExemption1 = 0, EligibleHRAExemption2 = 0;
                // An IsMetro value of 0 uses 40% of basic and any other value uses 50%, so a basic
                // of 300000 gives a cap of 120000 or 150000.
                if (IsMetro == 0)
                    Basic40PerHRA = Total2 * Convert.ToDecimal(0.40);
                else
                    Basic40PerHRA = Total2 * Convert.ToDecimal(0.50);
                // The two comparisons take the minimum of the three limits. With 100000 received,
                // 90000 rent less 10% and a 150000 cap, the exemption is 90000.
                if (ActualHRAReceived > RentPaidlesslower10perBasic)
                    EligibleHRAExemption1 = RentPaidlesslower10perBasic;
                else
                    EligibleHRAExemption1 = ActualHRAReceived;

                if (EligibleHRAExemption1 > Basic40PerHRA)
                    EligibleHRAExemption2 = Basic40PerHRA;
                else
                    EligibleHRAExemption2 = EligibleHRAExemption1;



                EligibleHRAExemption = EligibleHRAExemption2;

                // A negative minimum, which comes from low rent, is floored to zero before it is
                // stored.
                if (EligibleHRAExemption < 0)
                    EligibleHRAExemption = 0;

                // Deleting the year's row before inserting it keeps one computation row per
                // employee and financial year, so the calculation can be rerun.
                string SalaryHeadsSQL = " delete from  PRoll_EmployeeHRATaxComputation where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
                this.SmartOfficePayroll_ExecuteNonQuery(SalaryHeadsSQL, "");
                SalaryHeadsSQL = "insert into PRoll_EmployeeHRATaxComputation(EmployeeId,ReantPaid,ActualHRAReceived,Basic40Per,RentPaidLess10Basic,FinancialYear,HRAExemption)" +
                    "select " + EmployeeId + "," + Total1 + "," + ActualHRAReceived + "," + Basic40PerHRA + "," +
                    RentPaidlesslower10perBasic + "," + FinancialYear + "," + EligibleHRAExemption;
                this.SmartOfficePayroll_ExecuteNonQuery(SalaryHeadsSQL, "");

            }
            else
            {
                DateTime FromDate = Convert.ToDateTime(FinalcialYearBeginMonth);
                DateTime ToDate = Convert.ToDateTime(FinalcialYearEndMonth);

                decimal EligibleHRAExemption1 = 0;

                bool IsMetro1 = false;
                IsMetro1 = SmartOfficePayroll_ExecuteScalarBool("select IsMetro from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");

                decimal RentPaid3 = 0, TotalAmount1 = 0, Totalbasic1 = 0, TotalAmount2 = 0;
                // Walks month by month from the financial-year start to its end, both inclusive,
                // adding one month on each pass.
                while (FromDate <= ToDate)
                {

                    // The metro flag is read from each month's rent record, so the 40% or 50% cap
                    // can change from month to month.
                    IsMetro1 = SmartOfficePayroll_ExecuteScalarBool("select IsMetro from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");


                    decimal ActualHRAReceived = 0, HRAArrear = 0, Total1 = 0, Total2 = 0, RentLess10Basic = 0, BasicAndDAFortheMonth = 0;

                    // The month's stored calculation row is deleted first so the insert at the end
                    // of the pass replaces it.
                    string SalaryHeadsSQL = " delete from Proll_MonthlyHRACalculation where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + FromDate.ToString("yyyy-MM-dd") + "#";
                    this.SmartOfficePayroll_ExecuteNonQuery(SalaryHeadsSQL, "");
                    // Months up to the salary month use actual earnings, plus arrears when the
                    // company flag is set. Later months are projected from the theoretical
                    // current-month salary.
                    if (FromDate <= SalaryMonthDateTime)
                    {
                        DataRow[] order1 = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId=3 and SalaryMonthYear='" + FromDate.ToString("yyyy-MM-dd") + "'");
                        foreach (DataRow row in order1)
                            ActualHRAReceived = ActualHRAReceived + Convert.ToDecimal(row["SalaryHeadAmount"]);
                        Boolean IsConsiderArrearforHRACalc = false;
                        // Arrears are included only when the first PRoll_MasterCompany row sets
                        // IsConsiderArrearforHRACalc; the flag is read again in each block that
                        // needs it.
                        IsConsiderArrearforHRACalc = SmartOfficePayroll_ExecuteScalarBool(" select top 1 IsConsiderArrearforHRACalc from PRoll_MasterCompany", "");
                        if (IsConsiderArrearforHRACalc)
                        {
                            DataRow[] order2 = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("TDSExemptionReferenceId=3 and ArrearEarnedMonth='" + FromDate.ToString() + "'");
                            foreach (DataRow row in order2)
                                HRAArrear = HRAArrear + Convert.ToDecimal(row["ArrearAmount"]);
                        }
                    }
                    else
                    {
                        DataRow[] order1 = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("TDSExemptionReferenceId=3");
                        foreach (DataRow row in order1)
                            ActualHRAReceived = ActualHRAReceived + Convert.ToDecimal(row["SalaryHeadAmount"]);

                    }
                    ActualHRAReceived = ActualHRAReceived + HRAArrear;
                    // The running totals TotalAmount1, TotalAmount2, Totalbasic1 and RentPaid3
                    // collect the monthly figures for the yearly summary row.
                    TotalAmount1 = TotalAmount1 + ActualHRAReceived;
                    decimal Rentpaid = 0.0M;


                    // The month's rent is read from Proll_EmployeeMonthlyRentPaid for the first
                    // day of the loop month.
                    Rentpaid = SmartOfficePayroll_ExecuteScalarDecimal("select RentPaidAmount from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");

                    TotalAmount2 = TotalAmount2 + Rentpaid;
                    if (FromDate <= SalaryMonthDateTime)
                    {
                        DataRow[] order1 = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear='" + FromDate.ToString("yyyy-MM-dd") + "'");
                        foreach (DataRow row in order1)
                            Total1 = Total1 + Convert.ToDecimal(row["SalaryHeadAmount"]);
                        Boolean IsConsiderArrearforHRACalc = false;
                        IsConsiderArrearforHRACalc = SmartOfficePayroll_ExecuteScalarBool("select top 1 IsConsiderArrearforHRACalc from PRoll_MasterCompany", "");
                        if (IsConsiderArrearforHRACalc)
                        {
                            DataRow[] order2 = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and ArrearEarnedMonth='" + FromDate.ToString("yyyy-MM-dd") + "'");
                            foreach (DataRow row in order2)
                                Total2 = Total2 + Convert.ToDecimal(row["ArrearAmount"]);
                        }
                    }
                    else
                    {
                        DataRow[] order1 = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("TDSExemptionReferenceId in(2,12)");
                        foreach (DataRow row in order1)
                            BasicAndDAFortheMonth = BasicAndDAFortheMonth + Convert.ToDecimal(row["SalaryHeadAmount"]);
                    }
                    // For past months this is actual basic plus basic arrears; for later months it
                    // is the theoretical basic. With rent of 10000 and basic of 40000, rent less
                    // 10% comes to 6000.
                    Total1 = Total1 + BasicAndDAFortheMonth + Total2;
                    RentLess10Basic = Rentpaid - Total1 * Convert.ToDecimal(0.10);
                    // RentLess10Basic is not clamped, so months with little or no rent lower the
                    // yearly RentPaid3 total.
                    RentPaid3 = RentPaid3 + RentLess10Basic;

                    decimal BasicAmount = 0, BasicArrear = 0, BasicTheoritical = 0;
                    if (FromDate <= SalaryMonthDateTime)
                    {
                        DataRow[] order1 = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear='" + FromDate.ToString("yyyy-MM-dd") + "'");
                        foreach (DataRow row in order1)
                            BasicAmount = BasicAmount + Convert.ToDecimal(row["SalaryHeadAmount"]);
                        Boolean IsConsiderArrearforHRACalc = false;
                        IsConsiderArrearforHRACalc = SmartOfficePayroll_ExecuteScalarBool("select top 1 IsConsiderArrearforHRACalc from PRoll_MasterCompany", "");
                        if (IsConsiderArrearforHRACalc)
                        {
                            DataRow[] order2 = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and ArrearEarnedMonth='" + FromDate.ToString() + "'");
                            foreach (DataRow row in order2)
                                BasicArrear = BasicArrear + Convert.ToDecimal(row["ArrearAmount"]);
                        }
                    }
                    else
                    {
                        DataRow[] order1 = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("TDSExemptionReferenceId in(2,12)");
                        foreach (DataRow row in order1)
                            BasicTheoritical = BasicTheoritical + Convert.ToDecimal(row["SalaryHeadAmount"]);
                    }
                    // BasicAmount rebuilds the same month's basic from the same tables, and it is
                    // this figure that drives the percentage cap.
                    BasicAmount = BasicAmount + BasicTheoritical + BasicArrear;


                    decimal Basic40PerHRA = 0, EligibleHRAExemption2 = 0;
                    if (IsMetro1 == false)
                        Basic40PerHRA = BasicAmount * Convert.ToDecimal(0.40);
                    else
                        Basic40PerHRA = BasicAmount * Convert.ToDecimal(0.50);
                    Totalbasic1 = Totalbasic1 + Basic40PerHRA;

                    decimal EligibleHRAExemptionMonth = 0;
                    if (ActualHRAReceived > RentLess10Basic)
                        EligibleHRAExemptionMonth = RentLess10Basic;
                    else
                        EligibleHRAExemptionMonth = ActualHRAReceived;

                    // The monthly exemption is the minimum of HRA received, rent less 10% and the
                    // cap, floored at zero.
                    if (EligibleHRAExemptionMonth > Basic40PerHRA)
                        EligibleHRAExemption2 = Basic40PerHRA;
                    else
                        EligibleHRAExemption2 = EligibleHRAExemptionMonth;

                    if (EligibleHRAExemption2 < 0)
                        EligibleHRAExemption2 = 0;
                    // Each month's exemption is rounded to a whole number with halves going to
                    // even (4500.5 gives 4500) before it is added. EligibleHRAExemption is updated
                    // on every pass, so it holds the running total.
                    EligibleHRAExemption1 = EligibleHRAExemption1 + Convert.ToInt64(EligibleHRAExemption2);

                    EligibleHRAExemption = EligibleHRAExemption1;




                    // Stores the month's inputs and its own exemption, not the running total,
                    // under PayrollMonth.
                    SalaryHeadsSQL = "insert into Proll_MonthlyHRACalculation(PayrollMonth, EmployeeId, ActualHRAReceived, RentPaidAmount, BasicAmount, RentPaidLess10Basic, Basic40Per,EligibleHRAExemption) select" +
                           " '" + FromDate.ToString("yyyy-MM-dd") + "'," + EmployeeId + "," +
                           ActualHRAReceived +
                           "," + Rentpaid + "," + BasicAmount + "," + RentLess10Basic + "," + Basic40PerHRA + "," + EligibleHRAExemption2;
                    this.SmartOfficePayroll_ExecuteNonQuery(SalaryHeadsSQL, "");

                    FromDate = FromDate.AddMonths(1);

                }

                // Once the loop ends, the yearly row is replaced with the summed rent, HRA
                // received, caps and rent-less-10% figures, together with the accumulated
                // exemption.
                string cmd = "delete from  PRoll_EmployeeHRATaxComputation where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
                this.SmartOfficePayroll_ExecuteNonQuery(cmd, "");

                cmd = "insert into PRoll_EmployeeHRATaxComputation(EmployeeId,ReantPaid,ActualHRAReceived,Basic40Per,RentPaidLess10Basic,FinancialYear,HRAExemption)" +
                    "select " + EmployeeId + "," + TotalAmount2 + "," + TotalAmount1 + "," + Totalbasic1 + "," +
                    RentPaid3 + "," + FinancialYear + " ," + EligibleHRAExemption;
                this.SmartOfficePayroll_ExecuteNonQuery(cmd, "");

            }
        }


    }
}
