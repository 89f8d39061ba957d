/*
 * Builds a two-table DataSet of yearly tax figures for one employee and one financial year. It
 * loads the master company and the employee's joined row, then walks the twelve months from April
 * and adds up gross salary from heads flagged for gross display. In the same walk it gathers
 * monthly exemption rows, which are then collapsed into one row per head and adjusted by declared
 * or yearly amounts. The exemption total is taken from gross, previous-employment income is added,
 * and the tax figures are read from the stored tax computation row. Chapter VI-A sums and
 * house-property amounts are gathered only under the old regime, and the summary row is then
 * produced by a SELECT of literals. The connection is opened first and closed in the finally
 * block.
 */
using System;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement : DatabaseGlobal
    {
        /// <summary>
        /// FinancialYear is the calendar year in which the year starts: 2023 covers 2023-04-01 to
        /// 2024-03-31. The returned DataSet holds the exemptions table at index 0 and a one-row
        /// summary at index 1. There is no catch block, so any failed query or conversion reaches
        /// the caller, and the DataSet is not returned in that case. ResponsiblePersonName and the
        /// other trailing parameters do not appear in the queries or columns built below.
        /// </summary>
        public DataSet Form16Report(int EmployeeId, int FinancialYear, string ResponsiblePersonName, string ResponsiblePersonFatherName, string ResponsiblePersonDesignation, string Place)
        {
            // Tables are added only near the end of the try block: the exemptions after the
            // previous-employment step, and the summary last. A failure earlier means the caller
            // gets the exception, not a partly filled set.
            DataSet dsReturn = new DataSet();
            try
            {
                // Every helper query below runs on the connection opened here. The matching
                // CloseConnection sits in finally, so the connection is released even when a
                // conversion throws partway through.
                OpenConnection();
                // These defaults stay in place when the employee query returns no row. The summary
                // then shows empty text, and the start of the period falls back to April 1,
                // because DateTime.MinValue is never on or after periodFrom.
                string PANNo = "";
                string EmployeeCode = "";
                string EmployeeName = "";
                string Status = "";
                string CompanyAddress = "";
                DateTime EmployeeDOJ = DateTime.MinValue;
                DateTime EmployeeDOR = DateTime.MinValue;
                string ComapnyNameWithBranchAddress = "";
                int SalaryStructureId = 0;
                DataTable dtEmployeeOfficial = new DataTable();
                string CompanyName = "";
                string MasterCompanyName = "";
                string MasterCompanyAddress = "";
                string MasterCompanyPanno = "";
                string MasterCompanyTANStatus = "";
                string EmployeeAddress = "";



                // Both managers and the EmployeeManagement instance created later share the same
                // tenant context and session user as this repository. Their lookups therefore read
                // the same tenant's data that the raw queries here read.
                MasterCompanyManagement myCompany = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
                SalaryHeadManagement SalaryHead = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                // The arrear head id is needed before the month loop. Inside the loop, rows for
                // this head are skipped, so arrears enter gross only through the separate arrear
                // table, matched by ArrearEarnedMonth.
                int ArrearSalaryHeadId = SalaryHead.GetArrearSalaryHeadId();

                // The master company supplies the name, PAN, TAN status and address that go into
                // the summary row. These values pass through ToSqlLiteralText before they are
                // placed into the literal SELECT.
                var objMasterCompany = myCompany.GetMasterCompanyDetails();
                MasterCompanyName = objMasterCompany.MasterCompanyName;
                MasterCompanyPanno = objMasterCompany.Panno;
                MasterCompanyTANStatus = objMasterCompany.TANStatus;
                MasterCompanyAddress = objMasterCompany.MasterCompanyAddress;
                // Both joins are INNER joins. An employee whose company or department row is
                // missing therefore returns no row, and every employee field keeps the defaults
                // set above.
                string strSql = "SELECT Employees.*, Companies.CompanySName, Companies.CompanyAddress, Departments.DepartmentSName FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataTable(strSql, "", dtEmployeeOfficial, "");
                bool IsOptedNewRegime = false;
                bool IsNotApplicableForOldTax = false;
                bool IsOptedForNewRegime = false;

                EmployeeManagement myEmployee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The regime flag is read once and copied into both IsOptedNewRegime and
                // IsNotApplicableForOldTax. Every later regime check gives the same answer
                // whichever of the variables it reads. When the flag is true, the exemption,
                // professional-tax, Chapter VI-A and house-property steps are all skipped.
                IsOptedForNewRegime = myEmployee.IsOptedForNewRegime(EmployeeId, FinancialYear);

                IsOptedNewRegime = IsOptedForNewRegime;
                IsNotApplicableForOldTax = IsOptedForNewRegime;
                // Only the first row is read. The joins on the employee id are expected to return
                // at most one row.
                if (dtEmployeeOfficial.Rows.Count > 0)
                {
                    PANNo = Convert.ToString(dtEmployeeOfficial.Rows[0]["PANNo"]);
                    EmployeeCode = Convert.ToString(dtEmployeeOfficial.Rows[0]["EmployeeCode"]);
                    EmployeeName = Convert.ToString(dtEmployeeOfficial.Rows[0]["EmployeeName"]);
                    Status = Convert.ToString(dtEmployeeOfficial.Rows[0]["Status"]);
                    // Convert.ToInt16 limits the structure id to 32767; a larger stored value
                    // throws OverflowException. A null becomes 0, and the month loop then relies
                    // on the per-month lookup to supply a structure id.
                    SalaryStructureId = dtEmployeeOfficial.Rows[0]["SalaryStructureId"] == DBNull.Value ? 0 : Convert.ToInt16(dtEmployeeOfficial.Rows[0]["SalaryStructureId"]);
                    CompanyAddress = Convert.ToString(dtEmployeeOfficial.Rows[0]["CompanyAddress"]);
                    // Null DOJ and DOR map to DateTime.MinValue. For DOR that value acts as the
                    // marker for "no relieving date" in the period check below.
                    EmployeeDOJ = dtEmployeeOfficial.Rows[0]["DOJ"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dtEmployeeOfficial.Rows[0]["DOJ"].ToString());
                    EmployeeDOR = dtEmployeeOfficial.Rows[0]["DOR"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dtEmployeeOfficial.Rows[0]["DOR"].ToString());
                    EmployeeAddress = dtEmployeeOfficial.Rows[0]["ResidentialAddress"] == DBNull.Value ? "" : Convert.ToString(dtEmployeeOfficial.Rows[0]["ResidentialAddress"]);
                }



                int joinyear = Convert.ToInt16(EmployeeDOJ.Year);



                // With FinancialYear 2023 this gives 2023-04-01, and periodTo gives 2024-03-31.
                // Both are shown in dd-MM-yyyy form, as 01-04-2023 and 31-03-2024, unless a join
                // or relieving date inside the year replaces them.
                var periodFrom = Convert.ToDateTime(FinancialYear.ToString() + "-04-01");
                var periodTo = Convert.ToDateTime((FinancialYear + 1).ToString() + "-03-31");

                var StrPeriodFrom = periodFrom.ToString("dd-MM-yyyy");
                var StrPeriodEnd = periodTo.ToString("dd-MM-yyyy");
                // The start moves to the joining date for a mid-year joiner. For example, DOJ
                // 2023-07-15 in the 2023 year makes the start "15-07-2023", while an earlier
                // joining date keeps "01-04-2023".
                if (EmployeeDOJ >= periodFrom)
                    StrPeriodFrom = EmployeeDOJ.ToString("dd-MM-yyyy");
                // The end moves to the relieving date only when one exists and falls on or before
                // periodTo. For example, DOR 2023-12-31 gives "31-12-2023".
                if (EmployeeDOR != DateTime.MinValue && EmployeeDOR <= periodTo)
                    StrPeriodEnd = EmployeeDOR.ToString("dd-MM-yyyy");
                // The assessment year is derived from the year of periodTo. For FinancialYear
                // 2023, periodTo is in 2024, so the text is "2024 - 2025".
                string AssesmentYear = Convert.ToString(periodTo.Year) + " - " + Convert.ToString(periodTo.Year + 1);

                // CompanyName has not been assigned by this point, so the master company name
                // fills it. It is then joined with the address of the employee's own company row,
                // giving "<master name> & <company address>".
                if (string.IsNullOrWhiteSpace(CompanyName))
                    CompanyName = MasterCompanyName;
                ComapnyNameWithBranchAddress = CompanyName + " & " + CompanyAddress;




                //grosssalary
                decimal GrossSalarySection17 = 0;
                decimal GrossSalarySection17_2 = 0;
                decimal GrossSalarySection17_3 = 0;
                decimal TotalGrossSalary = 0;

                //Allowencetaxexemption
                decimal AllowenceExemptedHRA = 0;
                decimal AllowenceExemptedLTA = 0;
                decimal AllowenceExemptedConveyance = 0;
                decimal AllowenceExemptedMedical = 0;
                decimal BalanceGrossLessAllowence = 0;
                decimal TotalIncomePreviousEmployment = 0;
                decimal DeductionUnderEntertainmentAllowence = 0;
                decimal DeductionUnderProfessionalTax = 0;
                decimal TotalDeduction = 0;
                decimal IncomeAfterTotalDeduction = 0;
                decimal OtherIncomedByEmployee = 0;
                decimal GrossTotalAfterTotalIncome = 0;
                string TaxPayableInVerification = "";

                //section 80C
                string Section80CName = "";
                string Section80CGrossAmount = "";
                string Section80CQualifyingAmount = "";
                // The 80C deductible total stays a decimal because it is capped at 150000 after
                // summing. It is written into the summary through the added columns at the end,
                // not through the literal SELECT.
                decimal Section80CDeductibleAmount = 0;

                decimal TotalDeductibleAmountUnderChapterV1A = 0;

                string Section80CCCName = "";
                string Section80CCCGrossAmount = "";
                string Section80CCCQualifyingAmount = "";
                string Section80CCCDeductibleAmount = "";




                string Section80CCGName = "";
                string Section80CCGGrossAmount = "";
                string Section80CCGQualifyingAmount = "";
                decimal Section80CCGDeductibleAmount = 0;

                string Section80DName = "";
                decimal Section80DDeductibleAmount = 0;

                string Section80EName = "";
                string Section80EGrossAmount = "";
                string Section80EQualifyingAmount = "";
                string Section80EDeductibleAmount = "";

                string Section80EEDeductibleAmount = "";


                string Section80DDName = "";
                string Section80DDGrossAmount = "";
                string Section80DDQualifyingAmount = "";
                string Section80DDDeductibleAmount = "";

                decimal Section80CCDDeductibleAmount = 0;

                string Section80GName = "";
                string Section80GGrossAmount = "";
                string Section80GQualifyingAmount = "";
                string Section80GDeductibleAmount = "";

                string Section80GGCName = "";
                string Section80GGCGrossAmount = "";
                string Section80GGCQualifyingAmount = "";
                string Section80GGCDeductibleAmount = "";

                string Section80UName = "";
                string Section80UGrossAmount = "";
                string Section80UQualifyingAmount = "";
                string Section80UDeductibleAmount = "";

                string Section80DDBName = "";
                string Section80DDBGrossAmount = "";
                string Section80DDBQualifyingAmount = "";
                string Section80DDBDeductibleAmount = "";

                // This variable receives TotalExemptedAmount from the stored tax computation row.
                // After rounding, it becomes the Chapter VI-A total taken from taxable income. The
                // per-section sums gathered later do not feed into it.
                decimal TotalDeductibleAmountUnderChapterV1A1 = 0;

                decimal TotalIncomeAfterDeductibleAmountUnderChapterV1A = 0;
                decimal TaxOnTotalIncome = 0;
                decimal TaxAfterRebate = 0;
                decimal EducationCessAmount = 0;
                decimal TotalTaxPayable = 0;
                decimal TaxPayableFinalAmount = 0;
                decimal ReliefUnderSection89 = 0;
                decimal Section80CTotalGrossAmount = 0;
                decimal Section80CTotalDeductibleAmount = 0;
                decimal Section80CCCTotalQualifiedAmount = 0;
                decimal Section80CCCTotalGrossdAmount = 0;
                decimal Section80CCCTotalDeducitibleAmount = 0;
                decimal Section80CCGTotalQualifiedAmount = 0;
                decimal Section80CCGTotalGrossdAmount = 0;
                decimal Section80CCGTotalDeductibleAmount = 0;
                decimal Section80DTotalQualifiedAmount = 0;
                decimal Section80DTotalGrossAmount = 0;
                decimal Section80DTotalDeductibleAmount = 0;
                decimal Section80ETotalQualifiedAmount = 0;
                decimal Section80ETotalGrossAmount = 0;
                decimal Section80ETotalDeductibleAmount = 0;
                decimal Section80EETotalQualifiedAmount = 0;
                decimal Section80EETotalGrossAmount = 0;
                decimal Section80EETotalDeductibleAmount = 0;
                decimal Section80DDTotalQualifiedAmount = 0;
                decimal Section80DDTotalGrossAmount = 0;
                decimal Section80DDTotalDeductibleAmount = 0;
                decimal Section80GTotalQualifiedAmount = 0;
                decimal Section80GTotalGrossAmount = 0;
                decimal Section80GTotalDeductibleAmount = 0;
                decimal Section80GGCTotalQualifiedAmount = 0;
                decimal Section80GGCTotalGrossAmount = 0;
                decimal Section80GGCTotalDeductibleAmount = 0;
                decimal Section80UTotalQualifiedAmount = 0;
                decimal Section80UTotalGrossAmount = 0;
                decimal Section80UTotalDeductibleAmount = 0;
                decimal Section80DDBTotalQualifiedAmount = 0;
                decimal Section80DDBTotalGrossAmount = 0;
                decimal RebateAmount = 0;
                decimal StanderedDeductionAmount = 0;
                decimal TaxableIncome = 0;
                decimal Section80DDBTotalDeductibleAmount = 0;



                // This table becomes Tables[0] of the result. It holds one row per exempted head
                // after the yearly collapse, plus the HRA row under the old regime. Under the new
                // regime it stays empty.
                var dtExemptedAllowances = new DataTable();
                dtExemptedAllowances.Columns.Add("SalaryHeadId", typeof(int));
                dtExemptedAllowances.Columns.Add("AllowanceName", typeof(string));
                dtExemptedAllowances.Columns.Add("ExemptedAmount", typeof(decimal));

                // The month loop below steps from April 1 by whole months while the date is on or
                // before the upper bound. For 2023 it visits 2023-04-01 through 2024-03-01, twelve
                // iterations, and stops at 2024-04-01. The same bound strings also go into the #
                // delimited ranges of the year queries.
                var dtExemptedPeriodFrom = FinancialYear.ToString() + "-04-01";
                var dtExemptedPeriodTo = (FinancialYear + 1).ToString() + "-03-30";
                DateTime exemptedPeriodFrom = Convert.ToDateTime(dtExemptedPeriodFrom);
                DateTime exemptedPeriodTo = Convert.ToDateTime(dtExemptedPeriodTo);

                strSql = "select top 1 SalaryMonthYear from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId.ToString() + " order by SalaryMonthYear desc";
                var objPayrollProcessDate = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(strSql, ""));
                // The whole year of actual earnings is loaded once and then filtered in memory per
                // head and per month with DataTable.Select. This avoids one query per head per
                // month for the amounts.
                strSql = "SELECT  PRoll_EmployeeActualEarningSalaryHeads.*,PRoll_SalaryHeads.SalaryHeadName FROM PRoll_EmployeeActualEarningSalaryHeads INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#";
                DataTable dtSalaryHeads = new DataTable();
                SmartOfficePayroll_FillDataTable(strSql, "", dtSalaryHeads, "");

                // Arrear rows are keyed by the month they were earned, not the month they were
                // paid. The month loop therefore adds each arrear to gross for its earned month.
                strSql = "SELECT  PRoll_EmployeeArrearAmount.*,PRoll_SalaryHeads.SalaryHeadName FROM PRoll_EmployeeArrearAmount INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId.ToString() + " and ArrearEarnedMonth between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#";
                DataTable dtArrearHeads = new DataTable();
                SmartOfficePayroll_FillDataTable(strSql, "", dtArrearHeads, "");

                strSql = "select  PRoll_EmployeeActualDeductionSalaryHeads.*,PRoll_SalaryHeads.SalaryHeadName  FROM PRoll_EmployeeActualDeductionSalaryHeads INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#";
                DataTable dtAdhocDeductions = new DataTable();
                SmartOfficePayroll_FillDataTable(strSql, "", dtAdhocDeductions, "");

                strSql = "select *  from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#";
                DataTable dtHeadDeduction = new DataTable();
                SmartOfficePayroll_FillDataTable(strSql, "", dtHeadDeduction, "");

                DataTable dtAmountFBP = new DataTable();
                // FBPAmount is aliased to SalaryHeadAmount so that rows from this table and from
                // dtSalaryHeads can be read with the same column name in the gross loop, whichever
                // table the filter picked.
                strSql = " select FBPAmount as SalaryHeadAmount,SalaryMonthYear,SalaryHeadName,Proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeEarnedFBPMonthWise inner join Proll_SalaryHeads on PRoll_EmployeeEarnedFBPMonthWise.SalaryHeadId=Proll_SalaryHeads.SalaryHeadId   where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#  order by SalaryMonthYear asc";
                SmartOfficePayroll_FillDataTable(strSql, "", dtAmountFBP, "");



                // dtTaxExempted receives one row per head per month from the loop. dtHeadsTaxable
                // then holds one yearly row per head after the collapse step, and its rows are
                // copied into dtExemptedAllowances.
                var dtHeadsTaxable = new DataTable();
                dtHeadsTaxable.Columns.Add("SalaryHeadId", typeof(int));
                dtHeadsTaxable.Columns.Add("AllowanceName", typeof(string));
                dtHeadsTaxable.Columns.Add("ExemptedAmount", typeof(decimal));

                var dtTaxExempted = new DataTable();
                dtTaxExempted.Columns.Add("SalaryHeadId", typeof(int));
                dtTaxExempted.Columns.Add("AllowanceName", typeof(string));
                dtTaxExempted.Columns.Add("ExemptedAmount", typeof(decimal));

                // Each pass handles the first day of one month. The Select filters compare
                // SalaryMonthYear to that exact date, so stored rows only match when they are
                // dated on the first of the month.
                while (exemptedPeriodFrom <= exemptedPeriodTo)
                {
                    // A positive id for this month replaces the current structure. Otherwise the
                    // previous month's id, or the employee's own id on the first pass, carries
                    // forward. For example, if a change appears from October, then April to
                    // September use the old heads and October onwards the new ones.
                    int DynamicSalaryStructureId = myEmployee.GetSalaryStructureIdByPayrollProcessMonth(EmployeeId, exemptedPeriodFrom.ToString("yyyy-MM-dd"));
                    if (DynamicSalaryStructureId > 0)
                        SalaryStructureId = DynamicSalaryStructureId;
                    // The head list reflects the structure as of this month. A head added mid-year
                    // therefore contributes to gross and exemptions only from the month it
                    // appears.
                    DataTable dtheads = myEmployee.GetSalaryStructureHeadsDataTable(SalaryStructureId, exemptedPeriodFrom.ToString("yyyy-MM-dd"), true, "");
                    foreach (DataRow drHeads in dtheads.Rows)
                    {
                        int SalaryStructureHeadsId = 0;
                        int SalaryHeadId = 0;
                        int TDSExemptionReferenceId = 0;
                        int NonTaxableUpperLimit = 0;
                        // Each id is converted with Convert.ToInt16, so values above 32767 throw
                        // OverflowException. NonTaxableUpperLimit uses Convert.ToInt32 instead.
                        SalaryStructureHeadsId = Convert.ToInt16(drHeads["SalaryStructureHeadsId"]);
                        SalaryHeadId = Convert.ToInt16(drHeads["SalaryHeadId"]);
                        TDSExemptionReferenceId = Convert.ToInt16(drHeads["TDSExemptionReferenceId"]);
                        NonTaxableUpperLimit = Convert.ToInt32(drHeads["NonTaxableUpperLimit"]);
                        bool IsFBP = Convert.ToBoolean(drHeads["IsFBP"]);
                        // A null flag counts as false, so such a head reads its amounts from the
                        // actual earnings table, not the FBP table.
                        bool IsPayRemainingAmountTaxableAtEnd = drHeads["IsPayRemainingAmountTaxableAtEnd"] != DBNull.Value && Convert.ToBoolean(drHeads["IsPayRemainingAmountTaxableAtEnd"]);
                        string SalaryHeadName = Convert.ToString(drHeads["SalaryHeadName"]);
                        DataTable dtAmount = new DataTable();


                        // The reference row decides whether the head counts toward gross. A result
                        // of 1 means it is flagged. Any other result, including no row, leaves the
                        // head out of gross for this month.
                        strSql = "select 1 from PRoll_TDSRef where IsDisplayInForm16Gross=1 and TDSRefId=" + TDSExemptionReferenceId.ToString();
                        var objSalaryHeadforForm16 = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                        if (objSalaryHeadforForm16 == 1)
                        {
                            // Continue ends this head's whole pass for the month. The arrear head
                            // therefore also skips the exemption check below, not just the gross
                            // addition.
                            if (SalaryHeadId == ArrearSalaryHeadId) continue;
                            DataRow[] dr;
                            // FBP heads whose remaining amount is paid at the end use the monthly
                            // earned FBP figures. All other heads use actual earnings. Either
                            // source adds its SalaryHeadAmount values, and arrears for the same
                            // head and month are added on top.
                            if (IsFBP && IsPayRemainingAmountTaxableAtEnd)
                                dr = dtAmountFBP.Select("SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear='" + exemptedPeriodFrom.ToString("yyyy-MM-dd") + "'");
                            else
                                dr = dtSalaryHeads.Select("SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear='" + exemptedPeriodFrom.ToString("yyyy-MM-dd") + "'");
                            DataRow[] drArrear = dtArrearHeads.Select("SalaryHeadId=" + SalaryHeadId.ToString() + " and ArrearEarnedMonth='" + exemptedPeriodFrom.ToString("yyyy-MM-dd") + "'");
                            foreach (DataRow drHead in dr)
                                GrossSalarySection17 += Convert.ToDecimal(drHead["SalaryHeadAmount"]);
                            foreach (DataRow drHead in drArrear)
                                GrossSalarySection17 += Convert.ToDecimal(drHead["ArrearAmount"]);

                        }


                        string ExemptedName = "";
                        decimal ExemptedAmount = 0;

                        // The second reference flag marks heads whose amounts feed the exemption
                        // rows. It is applied only when the employee has not opted for the new
                        // regime.
                        strSql = "select 1 from PRoll_TDSRef where IsDisplayInFormSec10Exemption=1 and TDSRefId=" + TDSExemptionReferenceId.ToString();
                        var objSalaryHeadforExemption = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                        if (objSalaryHeadforExemption == 1 && IsOptedForNewRegime == false)
                        {
                            // Exemption amounts always come from actual earnings, even for FBP
                            // heads that took their gross figure from the FBP table.
                            DataRow[] dr = dtSalaryHeads.Select("SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear='" + exemptedPeriodFrom.ToString("yyyy-MM-dd") + "'");
                            string SalaryAllowName = "";
                            decimal TotalAmount = 0;

                            // The declared amount for this head and year is fetched in every month
                            // the head is flagged. It does not change across months.
                            strSql = string.Format("select FBPDeclaredAmount from PRoll_EmployeeFBPMonthly where EmployeeId={0} and SalaryHeadId={1} and FinancialYear={2}", EmployeeId, SalaryHeadId, FinancialYear);
                            var totalafterDeclared = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                            foreach (DataRow drsal in dr)
                            {
                                // A positive limit caps each monthly row. For example, with a
                                // limit of 1600, a row of 2000 adds 1600 and a row of 1200 adds
                                // 1200. A zero limit adds the full amount.
                                if (NonTaxableUpperLimit > 0)
                                {
                                    decimal temp = Convert.ToDecimal(drsal["SalaryHeadAmount"]);
                                    TotalAmount += (temp >= NonTaxableUpperLimit ? NonTaxableUpperLimit : temp);
                                }
                                else
                                    TotalAmount += Convert.ToDecimal(drsal["SalaryHeadAmount"]);

                                // A positive declared amount overwrites the month's running total
                                // after each row. With a declared 19200, the month's row therefore
                                // holds 19200 whatever the earnings were. The yearly step then
                                // replaces the summed months with the declared figure again.
                                if (totalafterDeclared > 0) TotalAmount = totalafterDeclared;
                                SalaryAllowName = Convert.ToString(drsal["SalaryHeadName"]);
                            }
                            // The name is set only inside the row loop. A month with no matching
                            // earning row therefore adds no exemption row, and that month
                            // contributes nothing to the yearly sum.
                            if (!string.IsNullOrWhiteSpace(SalaryAllowName))
                            {
                                dtTaxExempted.Rows.Add(SalaryHeadId, SalaryAllowName, TotalAmount);
                            }

                        }






                    }
                    exemptedPeriodFrom = exemptedPeriodFrom.AddMonths(1);
                }

                // Under the new regime no monthly exemption rows exist and this step is skipped,
                // so dtHeadsTaxable stays empty.
                if (IsOptedForNewRegime == false)
                {
                    // Distinct head ids collapse the month-by-month rows into one yearly row per
                    // head. A positive YearlyTotalAmount, else a positive FBP declared amount,
                    // replaces the summed months.
                    DataTable dtHeadsExTXmore1 = dtTaxExempted.DefaultView.ToTable(true, "SalaryHeadId");
                    foreach (DataRow drtaximore1 in dtHeadsExTXmore1.Rows)
                    {
                        string salheadid = drtaximore1["SalaryHeadId"].ToString();
                        if (!string.IsNullOrWhiteSpace(salheadid))
                        {
                            DataRow[] dr = dtTaxExempted.Select("SalaryHeadId=" + salheadid);
                            // Worked case: three months of 1600 sum to 4800. A declared 19200 then
                            // replaces that, and a positive YearlyTotalAmount of 15000 replaces it
                            // again, because that query runs last.
                            decimal TotalAmount = 0;
                            string Name = "";
                            foreach (DataRow drsal in dr)
                            {
                                Name = drsal["AllowanceName"].ToString();
                                TotalAmount += Convert.ToDecimal(drsal["ExemptedAmount"]);
                            }
                            var declaredForYear = SmartOfficePayroll_ExecuteScalarDecimal(string.Format("select FBPDeclaredAmount from PRoll_EmployeeFBPMonthly where EmployeeId={0} and SalaryHeadId={1} and FinancialYear={2}", EmployeeId, salheadid, FinancialYear), "");
                            if (declaredForYear > 0)
                                TotalAmount = declaredForYear;
                            var totalafterDeclared = SmartOfficePayroll_ExecuteScalarDecimal("select  YearlyTotalAmount from PRoll_EmployeeFBPMonthly  where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + " and SalaryHeadId=" + salheadid, "");
                            if (totalafterDeclared > 0)
                                TotalAmount = totalafterDeclared;
                            // salheadid is still the text taken from the distinct view. The
                            // table's int column converts it back when the row is added.
                            dtHeadsTaxable.Rows.Add(salheadid, Name, TotalAmount);
                        }

                    }
                }


                // Taxable additional earnings over the same date range are added to gross as a
                // single sum, separate from the structure heads.
                strSql = "select SUM (Amount) from PRoll_EmployeeAdditionalEarnings inner join proll_AdditionalEarning on PRoll_EmployeeAdditionalEarnings.AdditionalEarningId=proll_AdditionalEarning.AdditionalEarningId where IsTaxable=true and EmployeeId=" + EmployeeId.ToString() + " and PayMonth between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#";
                var OtherEarningsTaxable = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                GrossSalarySection17 += OtherEarningsTaxable;

                // Each yearly head is copied into the exemptions table. Heads that require proof
                // and also accept declarations have their amount replaced first.
                foreach (DataRow drHeadsExTX in dtHeadsTaxable.Rows)
                {
                    int id = Convert.ToInt16(drHeadsExTX["SalaryHeadId"]);
                    decimal Amount = Convert.ToDecimal(drHeadsExTX["ExemptedAmount"]);
                    string Name = Convert.ToString(drHeadsExTX["AllowanceName"]);
                    strSql = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + id.ToString() + " and IsProfSubmissionRequired='true'";
                    var objSalaryHeadTaxExempted = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                    if (objSalaryHeadTaxExempted == 1)
                    {
                        decimal TotalAproved = 0;
                        strSql = "select sum(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails  where EmployeeId=" + EmployeeId.ToString() + " and InvoiceDate between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "# and IsApproved='true' and SalaryHeadId=" + id.ToString();
                        TotalAproved = SmartOfficePayroll_ExecuteScalarDecimal(strSql.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "");



                        // For heads needing both proof and declaration, Amount takes the returned
                        // YearlyTotalAmount without the positive check used in the collapse step.
                        // Whatever this query returns becomes the head's exemption.
                        strSql = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + id.ToString() + " and IsAcceptDeclaration='true'";
                        var objSalaryHeadTaxExemptedDeclaration = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                        if (objSalaryHeadTaxExemptedDeclaration == 1)
                        {
                            var totalafterDeclared = SmartOfficePayroll_ExecuteScalarDecimal("select  YearlyTotalAmount from PRoll_EmployeeFBPMonthly  where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + " and SalaryHeadId=" + id.ToString(), "");
                            Amount = totalafterDeclared;

                        }
                    }




                    // Rows keep the yearly head id and allowance name. Their ExemptedAmount values
                    // are summed below to form the exemption total taken from gross.
                    dtExemptedAllowances.Rows.Add(id, Name, Amount);
                }


                // The HRA row is added under the old regime with head id 1000 and the value read
                // from the HRA computation table. It joins the same sum as the salary-head
                // exemptions.
                if (IsOptedForNewRegime == false)
                {
                    //fixed HRA exemption
                    strSql = "select HRAExemption from PRoll_EmployeeHRATaxComputation where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                    var HRAExemption = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                    dtExemptedAllowances.Rows.Add(1000, "HRA Exemption", HRAExemption);
                }


                // TotalTaxPayable holds the exemption total only for a short while. It is reset to
                // zero before the tax computation values are read. Compute is called only when
                // rows exist, because summing zero rows yields DBNull, and Convert.ToDecimal
                // throws on DBNull.
                TotalTaxPayable = 0;
                if (dtExemptedAllowances.Rows.Count > 0)
                    TotalTaxPayable = Convert.ToDecimal(dtExemptedAllowances.Compute("sum(ExemptedAmount)", ""));
                // Example: gross 600000 minus exemptions 50000 gives 550000. Adding
                // previous-employment income after exemption of 200000 then gives 750000.
                BalanceGrossLessAllowence = GrossSalarySection17 - TotalTaxPayable;
                DataTable dtPreviousIncome = new DataTable();
                decimal IncomeAfterExemption = 0;
                decimal ProvidentFund = 0;
                decimal EmployeeProfessionalTax = 0;
                // Previous-employment income, provident fund and professional tax are read per
                // row. The professional tax is later added to this employer's professional tax
                // under the old regime.
                strSql = "select IncomeAfterExemption,ProvidentFund,ProfessionalTax from PRoll_PreviousEmploymentIncomes where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_FillDataTable(strSql, "", dtPreviousIncome, "");
                // With more than one previous-employment row, the values of all rows are added
                // together.
                foreach (DataRow drPrevious in dtPreviousIncome.Rows)
                {
                    IncomeAfterExemption += Convert.ToDecimal(drPrevious["IncomeAfterExemption"]);
                    ProvidentFund += Convert.ToDecimal(drPrevious["ProvidentFund"]);
                    EmployeeProfessionalTax += Convert.ToDecimal(drPrevious["ProfessionalTax"]);


                }
                BalanceGrossLessAllowence += IncomeAfterExemption;
                // Adding the exemptions table here makes it Tables[0]. The summary table added at
                // the end becomes Tables[1], so callers can rely on that order.
                dsReturn.Tables.Add(dtExemptedAllowances);
                // Rows are sorted newest payroll month first, and only the first row is read. That
                // first row supplies every tax figure in the summary. Rows with a null
                // PayrollMonth are also included by the filter.
                strSql = "select *  from PRoll_EmployeeTaxComputation where EmployeeId=" + EmployeeId.ToString() + "  and (PayrollMonth between #" + periodFrom.ToString("yyyy-MM-dd") + "# and #" + periodTo.ToString("yyyy-MM-dd") + "# or PayrollMonth is null) order by PayrollMonth desc";
                DataTable dtEmployeeTaxComputation = new DataTable();
                SmartOfficePayroll_FillDataTable(strSql, "", dtEmployeeTaxComputation, "");
                // All tax figures are zeroed first. When no computation row exists, the summary
                // reports zero tax and zero Chapter VI-A total.
                TaxOnTotalIncome = 0;
                TaxAfterRebate = 0;
                EducationCessAmount = 0;
                TotalTaxPayable = 0;
                TaxPayableFinalAmount = 0;
                RebateAmount = 0;
                if (dtEmployeeTaxComputation.Rows.Count > 0)
                {
                    TaxOnTotalIncome = Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["CalculatedRawTax"]);
                    // ReliefUnderSection89 and RebateAmount are both read from the RebateAmount
                    // column. Only the second read maps null to zero.
                    ReliefUnderSection89 = Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["RebateAmount"]);
                    TaxAfterRebate = Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TaxToBePaidRawTax"]);
                    EducationCessAmount = Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TaxToBePaidEduCess"]);
                    TotalTaxPayable = Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TaxToBePaid"]);
                    TotalDeductibleAmountUnderChapterV1A1 = (dtEmployeeTaxComputation.Rows[0]["TotalExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TotalExemptedAmount"]));
                    TaxPayableInVerification = Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TaxToBePaid"]).ToString();
                    StanderedDeductionAmount = dtEmployeeTaxComputation.Rows[0]["StanderedDeductionAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["StanderedDeductionAmount"]);
                    RebateAmount = dtEmployeeTaxComputation.Rows[0]["RebateAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["RebateAmount"]);
                    TaxableIncome = dtEmployeeTaxComputation.Rows[0]["TaxableIncome"] == DBNull.Value ? 0 : Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TaxableIncome"]);

                }



                // Professional tax for the year comes from the monthly PF/ESI/PT deductions, plus
                // the amount carried from previous employment. Under the new regime it stays zero.
                if (IsOptedNewRegime == false)
                {
                    //Professional Tax
                    strSql = "select sum(PTAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + dtExemptedPeriodFrom + "# and #" + dtExemptedPeriodTo + "#";
                    DeductionUnderProfessionalTax = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                    DeductionUnderProfessionalTax += EmployeeProfessionalTax;
                }


                OtherIncomedByEmployee = 0;


                // Example: professional tax 2500 plus a standard deduction of 50000 gives a total
                // deduction of 52500. Taking that from a balance of 750000 leaves 697500.
                TotalDeduction = DeductionUnderEntertainmentAllowence + DeductionUnderProfessionalTax + StanderedDeductionAmount;
                IncomeAfterTotalDeduction = BalanceGrossLessAllowence - TotalDeduction;

                decimal OtherIncome = 0;
                strSql = "select (OtherIncome1+OtherIncome2) from PRoll_EmployeeOtherIncome  where FinancialYear=" + FinancialYear.ToString() + " and EmployeeId=" + EmployeeId.ToString();
                OtherIncome = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");



                //Deductions under Chapter VI-A

                decimal Section80CTotalQualifiedAmount = 0;

                // The section sums gathered here feed only the summary columns. The Chapter VI-A
                // total used for taxable income comes from TotalExemptedAmount in the tax
                // computation row.
                if (IsOptedForNewRegime == false)
                {
                    // The 80C group matches names containing "80C -" plus the exact name "PF
                    // Deduction". Null declared or deductible amounts count as zero, while
                    // ActualAmount is converted without a null check.
                    strSql = "select ExemptionName,DeclaredAmount,ActualAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName ALIKE '%80C -%' or ExemptionName='PF Deduction')";
                    DataTable dtSection80C = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80C, "");
                    foreach (DataRow drSection80C in dtSection80C.Rows)
                    {
                        Section80CTotalQualifiedAmount += Convert.ToDecimal(drSection80C["ActualAmount"]);
                        Section80CTotalGrossAmount += (drSection80C["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80C["DeclaredAmount"]));
                        Section80CDeductibleAmount += (drSection80C["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80C["DeductibleAmount"]));
                    }
                    // The summed deductible is capped after all rows are added. For example,
                    // 120000 plus 60000 gives 180000, which is reported as 150000.
                    if (Section80CDeductibleAmount > 150000)
                        Section80CDeductibleAmount = 150000;


                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80D -%')";
                    DataTable dtSection80D = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80D, "");
                    foreach (DataRow drSection80D in dtSection80D.Rows)
                    {
                        Section80DTotalQualifiedAmount += Convert.ToDecimal(drSection80D["ActualAmount"]);
                        Section80DTotalGrossAmount += Convert.ToDecimal(drSection80D["DeclaredAmount"]);
                        Section80DDeductibleAmount += (drSection80D["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80D["DeductibleAmount"]));
                    }

                    // Rows matching 80G- or 80GGC- both land here, and their deductible amounts
                    // accumulate into Section80CCGDeductibleAmount. The gross figure adds
                    // ActualAmount and DeclaredAmount together. Rows matching 80GGC- are also
                    // summed again by the dedicated query below.
                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + "and   (ExemptionName like '%80G-%' or ExemptionName like '%80GGC-%')";
                    DataTable dtSection80G = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80G, "");
                    foreach (DataRow drSection80G in dtSection80G.Rows)
                    {
                        Section80GTotalQualifiedAmount += Convert.ToDecimal(drSection80G["ActualAmount"]);
                        Section80GTotalGrossAmount += Convert.ToDecimal(drSection80G["ActualAmount"]) + Convert.ToDecimal(drSection80G["DeclaredAmount"]);
                        Section80CCGDeductibleAmount += (drSection80G["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80G["DeductibleAmount"]));
                    }

                    // Only the deductible amount of 80CCD1 rows is kept. It appears in the summary
                    // as Section80CCDDeductibleAmount.
                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80CCD1 -%')";
                    DataTable dtSection80CCD1 = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80CCD1, "");
                    foreach (DataRow drSection80CCD in dtSection80CCD1.Rows)
                    {
                        Section80CCDDeductibleAmount += (drSection80CCD["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80CCD["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80GGC-%')";
                    DataTable dtSection80GGC = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80GGC, "");
                    foreach (DataRow drSection80GGC in dtSection80GGC.Rows)
                    {
                        Section80GGCTotalQualifiedAmount += Convert.ToDecimal(drSection80GGC["ActualAmount"]);
                        Section80GGCTotalGrossAmount += Convert.ToDecimal(drSection80GGC["ActualAmount"]);
                        Section80GGCTotalDeductibleAmount += (drSection80GGC["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80GGC["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80CCC -%')";
                    DataTable dtSection80CCC = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80CCC, "");
                    foreach (DataRow drSection80CCC in dtSection80CCC.Rows)
                    {
                        Section80CCCTotalQualifiedAmount += Convert.ToDecimal(drSection80CCC["ActualAmount"]);
                        Section80CCCTotalGrossdAmount += Convert.ToDecimal(drSection80CCC["DeclaredAmount"]);
                        Section80CCCTotalDeducitibleAmount += (drSection80CCC["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80CCC["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80CCG -%')";
                    DataTable dtSection80CCG = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80CCG, "");
                    foreach (DataRow drSection80CCG in dtSection80CCG.Rows)
                    {
                        Section80CCGTotalQualifiedAmount += Convert.ToDecimal(drSection80CCG["ActualAmount"]);
                        Section80CCGTotalGrossdAmount += Convert.ToDecimal(drSection80CCG["DeclaredAmount"]);
                        Section80CCGTotalDeductibleAmount += (drSection80CCG["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80CCG["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80E -%')";
                    DataTable dtSection80E = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80E, "");
                    foreach (DataRow drSection80E in dtSection80E.Rows)
                    {
                        // The string variable collects each row's deductible value followed by
                        // "$". For example, two rows of 50000 and 20000 give "50000$20000$" in the
                        // summary column, while the numeric total is kept separately.
                        Section80EDeductibleAmount += (drSection80E["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80E["DeductibleAmount"])) + "$";
                        Section80ETotalQualifiedAmount += Convert.ToDecimal(drSection80E["ActualAmount"]);
                        Section80ETotalGrossAmount += Convert.ToDecimal(drSection80E["DeclaredAmount"]);
                        Section80ETotalDeductibleAmount += (drSection80E["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80E["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80EE -%')";
                    DataTable dtSection80EE = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80EE, "");
                    foreach (DataRow drSection80EE in dtSection80EE.Rows)
                    {
                        Section80EEDeductibleAmount += (drSection80EE["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80EE["DeductibleAmount"])) + "$";
                        Section80EETotalQualifiedAmount += Convert.ToDecimal(drSection80EE["ActualAmount"]);
                        Section80EETotalGrossAmount += Convert.ToDecimal(drSection80EE["DeclaredAmount"]);
                        Section80EETotalDeductibleAmount += (drSection80EE["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80EE["DeductibleAmount"]));
                    }

                    // This pattern has no " -" suffix, unlike the others, so any exemption name
                    // containing "80U" matches.
                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80U%')";
                    DataTable dtSection80U = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80U, "");
                    foreach (DataRow drSection80U in dtSection80U.Rows)
                    {
                        Section80UTotalQualifiedAmount += Convert.ToDecimal(drSection80U["ActualAmount"]);
                        Section80UTotalGrossAmount += Convert.ToDecimal(drSection80U["ActualAmount"]);
                        Section80UTotalDeductibleAmount += (drSection80U["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80U["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80DD -%')";
                    DataTable dtSection80DD = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80DD, "");
                    foreach (DataRow drSection80DD in dtSection80DD.Rows)
                    {
                        Section80DDTotalQualifiedAmount += Convert.ToDecimal(drSection80DD["ActualAmount"]);
                        Section80DDTotalGrossAmount += Convert.ToDecimal(drSection80DD["ActualAmount"]);
                        Section80DDTotalDeductibleAmount += (drSection80DD["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80DD["DeductibleAmount"]));
                    }

                    strSql = "select ActualAmount,DeclaredAmount,DeductibleAmount FROM  PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId  where EmployeeId=" + EmployeeId.ToString() + " and PRoll_EmployeeTDSExemption.FinancialYear=" + FinancialYear.ToString() + " and   (ExemptionName like '%80DDB -%')";
                    DataTable dtSection80DDB = new DataTable();
                    SmartOfficePayroll_FillDataTable(strSql, "", dtSection80DDB, "");
                    foreach (DataRow drSection80DDB in dtSection80DDB.Rows)
                    {
                        Section80DDBTotalGrossAmount += Convert.ToDecimal(drSection80DDB["ActualAmount"]);
                        Section80DDBTotalQualifiedAmount += Convert.ToDecimal(drSection80DDB["ActualAmount"]);
                        Section80DDBTotalDeductibleAmount += (drSection80DDB["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drSection80DDB["DeductibleAmount"]));
                    }
                }


                decimal OtherIncome1 = 0;

                decimal InterestPaidLetOut = 0;
                decimal InterestPaidSelfOccupied = 0;
                // Let-out and self-occupied house-property amounts are read only under the old
                // regime. Under the new regime both stay zero.
                if (IsOptedForNewRegime == false)
                {
                    //If Rent/Municipal tax has been paid during the year on the let out property, it can be claimed as deduction & deducted from annual value. Calculation is done accordingly. 
                    strSql = "select ITDeductionAmount from PRoll_EmployeeLetOutHouseProperty where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                    InterestPaidLetOut = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                    strSql = "select TotalEligibleDeduction from PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                    InterestPaidSelfOccupied = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                }
                strSql = "select sum(OtherIncome1)+sum(OtherIncome2) from PRoll_EmployeeOtherIncome where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                OtherIncome1 = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                // Other income adds the let-out amount and subtracts the self-occupied deduction,
                // and the result can be negative. For example, 10000 plus 5000 minus 200000 gives
                // -185000.
                OtherIncomedByEmployee = OtherIncome1 + InterestPaidLetOut - InterestPaidSelfOccupied;


                GrossTotalAfterTotalIncome = IncomeAfterTotalDeduction + OtherIncomedByEmployee;
                // Convert.ToInt64 on a decimal rounds to the nearest whole number, with ties going
                // to the even number. So 1234.5 becomes 1234 and 1235.5 becomes 1236. The same
                // rounding applies to the tax figures below.
                TotalDeductibleAmountUnderChapterV1A = Convert.ToDecimal(Convert.ToInt64(TotalDeductibleAmountUnderChapterV1A1));
                // Taxable income after Chapter VI-A is gross total income minus the rounded
                // TotalExemptedAmount. The result is rounded again in the same way.
                TotalIncomeAfterDeductibleAmountUnderChapterV1A = GrossTotalAfterTotalIncome - TotalDeductibleAmountUnderChapterV1A;
                TotalIncomeAfterDeductibleAmountUnderChapterV1A = Convert.ToDecimal(Convert.ToInt64(TotalIncomeAfterDeductibleAmountUnderChapterV1A));
                TaxOnTotalIncome = Convert.ToDecimal(Convert.ToInt64(TaxOnTotalIncome));
                ReliefUnderSection89 = Convert.ToDecimal(Convert.ToInt64(ReliefUnderSection89));
                EducationCessAmount = Convert.ToDecimal(Convert.ToInt64(EducationCessAmount));
                TotalTaxPayable = Convert.ToDecimal(Convert.ToInt64(TotalTaxPayable));

                // This variable holds the employment period text, such as "01-04-2023 to
                // 31-03-2024". It is written out as the Periodwiththeemployer column.
                string Section80CDDeductibleAmount = "";
                Section80CDDeductibleAmount = StrPeriodFrom + " to " + StrPeriodEnd;

                // The summary row comes back from the database as a SELECT of quoted literals, so
                // every column is text. Decimal values use ToString under the current culture, so
                // the decimal separator in the output follows that culture. TotalGrossSalary
                // repeats GrossSalarySection17.
                strSql = "select   '" + EmployeeId.ToString() + "' as EmployeeId,'" + ToSqlLiteralText(MasterCompanyName) + "' as MasterCompanyName, '" + StrPeriodFrom + "' as PeriodOfEmploymentYearFrom, '" + StrPeriodEnd + "' as PeriodOfEmploymentYearTo, '" + ToSqlLiteralText(EmployeeAddress) + "' as EmployeeAddress, '" + ToSqlLiteralText(MasterCompanyAddress) + "' as MasterCompanyAddress, '" + ToSqlLiteralText(MasterCompanyPanno) + "' as CompanyPanno , '" + ToSqlLiteralText(MasterCompanyTANStatus) + "' as CompanyTanno , '" + ToSqlLiteralText(ComapnyNameWithBranchAddress) + "' as ComapnyNameWithBranchAddress , '" + AssesmentYear + "' as AssessmentYear , '" + Section80CDDeductibleAmount + "' as Periodwiththeemployer ,  '" + ToSqlLiteralText(EmployeeCode) + "' as EmployeeCode,'" + ToSqlLiteralText(EmployeeName) + "' as EmployeeName,'" + ToSqlLiteralText(PANNo) + "' as PANNo,'" + GrossSalarySection17.ToString() + "' as GrossSalarySection17,'" + GrossSalarySection17_2.ToString() + "' as GrossSalarySection17_2,'" + GrossSalarySection17_3.ToString() + "' as GrossSalarySection17_3,'" + GrossSalarySection17.ToString() + "' as TotalGrossSalary,'" + AllowenceExemptedHRA.ToString() + "' as AllowenceExemptedHRA,'" + AllowenceExemptedLTA.ToString() + "' as AllowenceExemptedLTA,'" + AllowenceExemptedConveyance.ToString() + "' as AllowenceExemptedConveyance,'" + AllowenceExemptedMedical.ToString() + "' as AllowenceExemptedMedical,'" + BalanceGrossLessAllowence.ToString() + "' as BalanceGrossLessAllowence,'" + IncomeAfterExemption.ToString() + "' as TotalIncomePreviousEmployment,'" + DeductionUnderEntertainmentAllowence.ToString() + "' as DeductionUnderEntertainmentAllowence,'" + DeductionUnderProfessionalTax.ToString() + "' as DeductionUnderProfessionalTax,'" + TotalDeduction.ToString() + "' as TotalDeduction,'" + IncomeAfterTotalDeduction.ToString() + "' as IncomeAfterTotalDeduction,'" + OtherIncomedByEmployee.ToString() + "' as OtherIncomedByEmployee,'" + GrossTotalAfterTotalIncome.ToString() + "' as GrossTotalAfterTotalIncome,'" + TaxPayableInVerification + "' as TaxPayableInVerification,'" + Section80CCCName + "' as Section80CCCName,'" + Section80CCCGrossAmount + "' as Section80CCCGrossAmount,'" + Section80CCCQualifyingAmount + "' as Section80CCCQualifyingAmount ,'" + Section80CCCDeductibleAmount + "' as Section80CCCDeductibleAmount ,'" + Section80CCGName + "' as Section80CCGName ,'" + Section80CCGGrossAmount + "' as Section80CCGGrossAmount ,'" + Section80CCGQualifyingAmount + "' as Section80CCGQualifyingAmount ,'" + Section80CCGDeductibleAmount.ToString() + "' as Section80CCGDeductibleAmount ,'" + Section80DName + "' as Section80DName ,'" + Section80DDeductibleAmount.ToString() + "' as Section80DDeductibleAmount ,'" + Section80EName + "' as Section80EName,'" + Section80EGrossAmount + "' as Section80EGrossAmount ,'" + Section80EQualifyingAmount + "' as Section80EQualifyingAmount ,'" + Section80EDeductibleAmount + "' as Section80EDeductibleAmount ,'" + Section80DDName + "' as Section80DDName,'" + Section80DDGrossAmount + "' as Section80DDGrossAmount ,'" + Section80DDQualifyingAmount + "' as Section80DDQualifyingAmount ,'" + Section80DDDeductibleAmount + "' as Section80DDDeductibleAmount ,'" + Section80CCDDeductibleAmount.ToString() + "' as Section80CCDDeductibleAmount ,'" + Section80GName + "' as Section80GName,'" + Section80GGrossAmount + "' as Section80GGrossAmount ,'" + Section80GQualifyingAmount + "' as Section80GQualifyingAmount ,'" + Section80GDeductibleAmount + "' as Section80GDeductibleAmount ,'" + Section80GGCName + "' as Section80GGCName,'" + Section80GGCGrossAmount + "' as Section80GGCGrossAmount ,'" + Section80GGCQualifyingAmount + "' as Section80GGCQualifyingAmount ,'" + Section80GGCDeductibleAmount + "' as Section80GGCDeductibleAmount ,'" + Section80UName + "' as Section80UName,'" + Section80UGrossAmount + "' as Section80UGrossAmount ,'" + Section80UQualifyingAmount + "' as Section80UQualifyingAmount ,'" + Section80UDeductibleAmount + "' as Section80UDeductibleAmount ,'" + Section80DDBName + "' as Section80DDBName,'" + Section80DDBGrossAmount + "' as Section80DDBGrossAmount ,'" + Section80DDBQualifyingAmount + "' as Section80DDBQualifyingAmount ,'" + Section80DDBDeductibleAmount + "' as Section80DDBDeductibleAmount ,'" + TotalDeductibleAmountUnderChapterV1A.ToString() + "' as TotalDeductibleAmountUnderChapterV1A ,'" + TotalIncomeAfterDeductibleAmountUnderChapterV1A.ToString() + "' as TotalIncomeAfterDeductibleAmountUnderChapterV1A ,'" + TaxOnTotalIncome.ToString() + "' as TaxOnTotalIncome,'" + TaxAfterRebate.ToString() + "' as TaxAfterRebate,'" + EducationCessAmount.ToString() + "' as EducationCessAmount,'" + TotalTaxPayable.ToString() + "' as TotalTaxPayable ,'" + TaxPayableFinalAmount.ToString() + "' as TaxPayableFinalAmount ,'" + ReliefUnderSection89.ToString() + "' as ReliefUnderSection89,'" + Section80CTotalGrossAmount.ToString() + "' as Section80CTotalGrossAmount,'" + Section80CTotalDeductibleAmount.ToString() + "' as Section80CTotalDeductibleAmount,'" + Section80CCCTotalQualifiedAmount.ToString() + "' as Section80CCCTotalQualifiedAmount,'" + Section80CCCTotalGrossdAmount.ToString() + "' as Section80CCCTotalGrossdAmount,'" + Section80CCCTotalDeducitibleAmount.ToString() + "' as Section80CCCTotalDeducitibleAmount,'" + Section80CCGTotalQualifiedAmount.ToString() + "' as Section80CCGTotalQualifiedAmount,'" + Section80CCGTotalGrossdAmount.ToString() + "' as Section80CCGTotalGrossdAmount,'" + Section80CCGTotalDeductibleAmount.ToString() + "' as Section80CCGTotalDeductibleAmount,'" + Section80DTotalQualifiedAmount.ToString() + "' as Section80DTotalQualifiedAmount,'" + Section80DTotalGrossAmount.ToString() + "' as Section80DTotalGrossAmount ,'" + Section80DTotalDeductibleAmount.ToString() + "' as Section80DTotalDeductibleAmount,'" + Section80ETotalQualifiedAmount.ToString() + "' as Section80ETotalQualifiedAmount,'" + Section80ETotalGrossAmount.ToString() + "' as Section80ETotalGrossAmount,'" + Section80ETotalDeductibleAmount.ToString() + "' as Section80ETotalDeductibleAmount,'" + Section80EETotalQualifiedAmount.ToString() + "' as Section80EETotalQualifiedAmount,'" + Section80EETotalGrossAmount.ToString() + "' as Section80EETotalGrossAmount,'" + Section80EETotalDeductibleAmount.ToString() + "' as Section80EETotalDeductibleAmount,'" + Section80DDTotalQualifiedAmount.ToString() + "' as Section80DDTotalQualifiedAmount,'" + Section80DDTotalGrossAmount.ToString() + "' as Section80DDTotalGrossAmount,'" + Section80DDTotalDeductibleAmount.ToString() + "' as Section80DDTotalDeductibleAmount,'" + Section80GTotalQualifiedAmount.ToString() + "' as Section80GTotalQualifiedAmount,'" + Section80GTotalGrossAmount.ToString() + "' as Section80GTotalGrossAmount,'" + Section80GTotalDeductibleAmount.ToString() + "' as Section80GTotalDeductibleAmount,'" + Section80GGCTotalQualifiedAmount.ToString() + "' as Section80GGCTotalQualifiedAmount,'" + Section80GGCTotalGrossAmount.ToString() + "' as Section80GGCTotalGrossAmount,'" + Section80GGCTotalDeductibleAmount.ToString() + "' as Section80GGCTotalDeductibleAmount,'" + Section80UTotalQualifiedAmount.ToString() + "' as Section80UTotalQualifiedAmount,'" + Section80UTotalGrossAmount.ToString() + "' as Section80UTotalGrossAmount,'" + Section80UTotalDeductibleAmount.ToString() + "' as Section80UTotalDeductibleAmount ,'" + Section80DDBTotalQualifiedAmount.ToString() + "' as Section80DDBTotalQualifiedAmount,'" + InterestPaidSelfOccupied.ToString() + "' as DeductionUnderSection24SelfOccupied,'" + Section80DDBTotalGrossAmount.ToString() + "' as Section80DDBTotalGrossAmount,'" + RebateAmount.ToString() + "' as RebateAmount,'" + TaxableIncome.ToString() + "' as TaxableIncome,'" + Section80DDBTotalDeductibleAmount.ToString() + "' as Section80DDBTotalDeductibleAmount";
                DataTable dtEmployee = new DataTable();
                SmartOfficePayroll_FillDataTable(strSql, "", dtEmployee, "");
                // Columns added without a type are string columns, so the capped 80C decimal is
                // stored as text. Setting Rows[0] requires the literal SELECT to have returned its
                // single row.
                dtEmployee.Columns.Add("Section80CName");
                dtEmployee.Columns.Add("Section80CGrossAmount");
                dtEmployee.Columns.Add("Section80CQualifyingAmount");
                dtEmployee.Columns.Add("Section80CDeductibleAmount");

                dtEmployee.Rows[0]["Section80CName"] = Section80CName;
                dtEmployee.Rows[0]["Section80CGrossAmount"] = Section80CGrossAmount;
                dtEmployee.Rows[0]["Section80CQualifyingAmount"] = Section80CQualifyingAmount;
                dtEmployee.Rows[0]["Section80CDeductibleAmount"] = Section80CDeductibleAmount;
                // The summary table is added second, after the exemptions table, so it is
                // Tables[1] of the result.
                dsReturn.Tables.Add(dtEmployee);
            }
            finally
            {
                // The connection is closed on both success and failure. Exceptions are not caught
                // here and continue to the caller after closing.
                CloseConnection();
            }
            return dsReturn;
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal: "it's"
        /// becomes "it''s". A null becomes an empty string, so the literal is still well formed.
        /// </summary>
        private static string ToSqlLiteralText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
