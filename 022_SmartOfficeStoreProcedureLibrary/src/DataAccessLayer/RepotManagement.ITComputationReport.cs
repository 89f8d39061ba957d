/*
 * Builds the data set for an employee income-tax computation report by running a series of SQL
 * queries against the payroll tables. Each query covers the same employees, and each one is
 * limited either by the BeginMonth–EndMonth range or by FinancialYear. The employee-id list is
 * normalised once and then concatenated into every query's IN (...) clause. Several secondary
 * result sets are merged into primary tables so that related rows share one table. The FBP
 * month-wise amounts are then overwritten from the earned-FBP rows. The tables are added to the
 * DataSet in a fixed order, and the connection is opened before the first query and closed in a
 * finally block after the last one.
 */
using System;
using System.Linq;
using System.Data;
using System.Globalization;
using eTimeMate_Library.ClassObj;
using System.Security.Cryptography;
using ClosedXML.Excel;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement : DatabaseGlobal
    {

        #region User Object Inilization

        #endregion

        /// <summary>
        /// Turns a comma-separated id string into a canonical list of integers. It splits on
        /// commas, drops empty pieces, trims whitespace and single quotes, parses each piece as a
        /// long with invariant culture, and rejoins the results. For example, " 12, '34',,56 "
        /// becomes "12,34,56". Any piece that is not an integer throws an ArgumentException. A
        /// null, empty or whitespace-only input is returned unchanged.
        /// </summary>
        private static string ToEmployeeIdList(string employeeIds)
        {
            // This early return skips the parsing, so the raw value flows into the IN (...)
            // clauses as given.
            if (string.IsNullOrWhiteSpace(employeeIds))
                return employeeIds;
            // Trim('\'') also lets quoted ids pass, so "'7'" yields 7. A string made only of
            // commas and quotes produces an empty result.
            return string.Join(",", employeeIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim().Trim('\''))
                .Where(p => p.Length > 0)
                .Select(p =>
                {
                    long id;
                    // NumberStyles.Integer accepts a leading sign and surrounding whitespace, so
                    // "+12" is re-emitted as "12". The round trip through long guarantees that
                    // only digits, with an optional minus sign, are concatenated into SQL.
                    if (!long.TryParse(p, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                        throw new ArgumentException("EmployeeId must be a comma-separated list of numeric ids.", "EmployeeId");
                    return id.ToString(CultureInfo.InvariantCulture);
                }));
        }

        /// <summary>
        /// Returns 24 unnamed tables. Month-based queries use BeginMonth..EndMonth inclusive, and
        /// yearly tables use FinancialYear. A SalaryStructureId of 0 removes the salary-structure
        /// filter from the two exemption-head queries. IsFromITComputation limits the header query
        /// to a single row.
        /// </summary>
        public DataSet EmployeeITcomputationReport(String EmployeeId,int SalaryStructureId, DateTime BeginMonth, DateTime EndMonth, int FinancialYear, bool IsFromITComputation = false)
        {
            UpdateNullValues();
            // The id list must be normalised before any query is built, because every statement
            // below splices EmployeeId directly into its SQL text.
            EmployeeId = ToEmployeeIdList(EmployeeId);
            DataSet ds = new DataSet();
            // OpenConnection runs inside the try so that the finally block closes the connection
            // even if it fails. A query exception propagates to the caller, which then receives no
            // DataSet.
            try
            {
                OpenConnection();
                DataTable dt = new DataTable();

                DataTable dt1 = new DataTable();

                DataTable dt2 = new DataTable();
                DataTable dt3 = new DataTable();
                DataTable dt4 = new DataTable();
                DataTable dt5 = new DataTable();
                DataTable dt6 = new DataTable();
                DataTable dt7 = new DataTable();
                DataTable dt8 = new DataTable();
                DataTable dt9 = new DataTable();
                DataTable dt10 = new DataTable();
                DataTable dt12 = new DataTable();
                DataTable dt15 = new DataTable();
                DataTable dt16 = new DataTable();
                DataTable dt17 = new DataTable();
                DataTable dt18 = new DataTable();
                DataTable dt19 = new DataTable();
                DataTable dt20 = new DataTable();
                DataTable dt21 = new DataTable();
                DataTable dt22 = new DataTable();
                DataTable dt23 = new DataTable();
                DataTable dt24 = new DataTable();
              

                string strSql = "";

                // With Top 1 and "order by PayrollMonth desc", only one row comes back, and the
                // limit applies across all listed employees together rather than per employee.
                // Without the flag, every matching row for every employee is returned.
                if (IsFromITComputation)
                    strSql = "Select Top 1      PreviousEmploymentIncomeTax,EmployeeCode, EmployeeName,EmployeePhotoVersion, Employees.EmployeeId, Gender, DOB, DOJ,DOC, Designation, PANNo,Location,   TaxableIncome,TotalTaxRefundableAmount,TaxPaidTillDateSurCharge, CalculatedRawTax, RebateAmount,  TaxToBePaid, TaxToBePaidRawTax, TaxToBePaidSurcharge,  TaxToBePaidEduCess, TaxPaidTillDateRawTax,TaxPaidTillDateEduCess, TaxPaidTillDateRawTaxPreviousEmployment, TaxPaidTillDateEducationCessPreEmployment,  TaxPaidTillDateSurChargePreEmployment, BalancePayableRawTax,OtherIncomeTotal, IncomeAfterExemptionDLessEPlusF,GrossSalaryAandC, TotalEmploymentTaxDeductedAsOf,IncomeAfterGLessH,TotalPTDeduction,IncomeAfterIPlusJ,  TotalIncomePreviousEmployment,TotalPFPreviousEmployment,TotalPTPreviousEmployment,TotalExemptedAmount,PreviousEmploymentRawTax,PreviousEmploymentIncomeTax,PreviousEmploymentEducationCess,StanderedDeductionAmount,Section80DTotalDeducitibleAmount FROM         PRoll_EmployeeTaxComputation INNER JOIN  Employees ON PRoll_EmployeeTaxComputation.EmployeeId = Employees.EmployeeId  where PRoll_EmployeeTaxComputation.EmployeeId in(" + EmployeeId + ") and DOR>=#" + BeginMonth.ToString("yyyy-MM-dd") + "# and (PayrollMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# or PayrollMonth is null) order by PayrollMonth desc";
                else
                    strSql = "Select     PreviousEmploymentIncomeTax,EmployeeCode, EmployeeName,EmployeePhotoVersion, Employees.EmployeeId, Gender, DOB, DOJ,DOC, Designation, PANNo,Location,  TaxableIncome,TotalTaxRefundableAmount,TaxPaidTillDateSurCharge, CalculatedRawTax, RebateAmount,  TaxToBePaid, TaxToBePaidRawTax, TaxToBePaidSurcharge,  TaxToBePaidEduCess, TaxPaidTillDateRawTax,TaxPaidTillDateEduCess, TaxPaidTillDateRawTaxPreviousEmployment, TaxPaidTillDateEducationCessPreEmployment,  TaxPaidTillDateSurChargePreEmployment, BalancePayableRawTax,OtherIncomeTotal, IncomeAfterExemptionDLessEPlusF,GrossSalaryAandC, TotalEmploymentTaxDeductedAsOf,IncomeAfterGLessH,TotalPTDeduction,IncomeAfterIPlusJ,  TotalIncomePreviousEmployment,TotalPFPreviousEmployment,TotalPTPreviousEmployment,TotalExemptedAmount,PreviousEmploymentRawTax,PreviousEmploymentIncomeTax,PreviousEmploymentEducationCess,StanderedDeductionAmount,Section80DTotalDeducitibleAmount FROM         PRoll_EmployeeTaxComputation INNER JOIN  Employees ON PRoll_EmployeeTaxComputation.EmployeeId = Employees.EmployeeId  where PRoll_EmployeeTaxComputation.EmployeeId in(" + EmployeeId + ") and DOR>=#" + BeginMonth.ToString("yyyy-MM-dd") + "# and (PayrollMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# or PayrollMonth is null) order by PayrollMonth desc";

                SmartOfficePayroll_FillDataTable( strSql, "", dt,"");

                // Other-income rows are filtered by FinancialYear alone, not by the month range.
                strSql = "select * from PRoll_EmployeeOtherIncome where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString();

                SmartOfficePayroll_FillDataTable( strSql, "", dt1, "");

                // The inner join keeps only heads that exist in PRoll_SalaryHeads. Rows whose
                // SalaryHeadAmount is -1 are excluded.
                strSql = "select PRoll_EmployeeActualEarningSalaryHeads.* from PRoll_EmployeeActualEarningSalaryHeads inner join PRoll_SalaryHeads on  PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId  where EmployeeId in (" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# and SalaryHeadAmount<>-1    order by SalaryMonthYear asc";

                SmartOfficePayroll_FillDataTable( strSql, "", dt2, "");

                MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
                // The company's gratuity salary-head id is used twice: at 91 to tag gratuity
                // payments as earnings, and at 168–170 to tag gratuity exemptions.
                int GratutySaalryHeard = objMasterCompanyManagement.GetMasterCompanyDetails().GratuitySalaryHeadId;

                DataTable dt2C = new DataTable();
                // The select list is aliased to dt2's column names, so the Merge at 94 appends
                // these rows as extra earning rows with ActualEarningSalaryHeadId 0. Only
                // disbursements whose PaymentMode is 'Include in FFS' are taken.
                strSql = "select 0 as ActualEarningSalaryHeadId,EmployeeId,PayMonth as SalaryMonthYear," + GratutySaalryHeard.ToString() + " as SalaryHeadId,GratuityAmount as SalaryHeadAmount from PRoll_EmployeeGratuityDisbrusment  where EmployeeId in (" + EmployeeId + ") and PayMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# and PaymentMode='Include in FFS'    order by PayMonth asc";
                SmartOfficePayroll_FillDataTable( strSql, "", dt2C, "");

                // DataTable.Merge matches columns by name, and by default it adds any column that
                // is missing from dt2.
                dt2.Merge(dt2C);

                DataTable dt2L = new DataTable();
                // Leave-encashment payments follow the same pattern, but their head id is the
                // literal 14 rather than a value read from company settings.
                strSql = "select 0 as ActualEarningSalaryHeadId,EmployeeId,PayMonth as SalaryMonthYear,14 as SalaryHeadId,EncashmentAmount as SalaryHeadAmount from proll_EmployeeLeaveEncashment  where EmployeeId in (" + EmployeeId + ") and PayMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# and PaymentMode='Include in FFS'    order by PayMonth asc";
                SmartOfficePayroll_FillDataTable( strSql, "", dt2L, "");
                dt2.Merge(dt2L);

                // Heads 2, 14, 15 and 22 are excluded from the theoretical fixed earnings. Head 14
                // is the same id that is given to the leave-encashment rows at 97 and 161.
                strSql = "select PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.* from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join PRoll_SalaryHeads on    PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId  where EmployeeId in (" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# and SalaryHeadAmount<>-1 and PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId Not in(2,14,15,22)  order by SalaryMonthYear asc ";

                SmartOfficePayroll_FillDataTable( strSql, "", dt3, "");

                // Each deduction is summed from its regular and supplementary parts. For example,
                // a PF_EmployeePFAmount of 1800 plus a SupplementaryEmployeePFAmount of 200 gives
                // an EmployeePFAmount of 2000. TotTaxDeducted adds raw tax, education cess and
                // surcharge.
                strSql = "select SalaryMonthYear,EmployeeId,(PF_EmployeePFAmount+SupplementaryEmployeePFAmount) as EmployeePFAmount,(PF_EmployeeVolPFAmount+SupplementaryVOLPF) as EmployeeVolPFAmount,(EmployeeESIAmount+SupplementaryEmployeeESIAmount) as EmpESIAmount,PTAmount,(CurentMonthRawTax+CurentMonthEducationCess+CurrentMonthSurcharge) as TotTaxDeducted from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  order by SalaryMonthYear asc";

                SmartOfficePayroll_FillDataTable( strSql, "", dt4, "");

                // Ascending AbsentDays with Top 1 picks the month in the range that has the fewest
                // absent days across the listed employees.
                strSql = "select top 1 SalaryMonthYear from PRoll_EmployeeActualPresentDays where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# order by AbsentDays";

                // Convert.ToDateTime turns a null scalar into DateTime.MinValue. The check that
                // follows then falls back to BeginMonth, so dt5 still queries a real month.
                DateTime dtMonthCalc = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(strSql, ""));

                if (dtMonthCalc == DateTime.MinValue)
                    dtMonthCalc = BeginMonth;

                // This uses the same column shape as dt4, but only for the single month chosen
                // above.
                strSql = " select SalaryMonthYear,EmployeeId,(PF_EmployeePFAmount+SupplementaryEmployeePFAmount) as EmployeePFAmount,(PF_EmployeeVolPFAmount+SupplementaryVOLPF) as EmployeeVolPFAmount,(EmployeeESIAmount+SupplementaryEmployeeESIAmount) as EmpESIAmount,PTAmount,(CurentMonthRawTax+CurentMonthEducationCess+CurrentMonthSurcharge) as TotTaxDeducted  from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear=#" + dtMonthCalc.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataTable( strSql, "", dt5, "");

                strSql = "Select * from PRoll_EmployeeTheoriticalFixedDeductionRates  where EmployeeId in (" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#   order by SalaryMonthYear asc ";

                SmartOfficePayroll_FillDataTable( strSql, "", dt6, "");

                strSql = "select * from PRoll_EmployeeHRATaxComputation where EmployeeId in (" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString() + " ";

                SmartOfficePayroll_FillDataTable( strSql, "", dt7, "");

                // Only exemption ids greater than 1 with a positive declared amount are kept. A
                // zero or blank declaration is therefore absent from dt8.
                strSql = "SELECT     EmployeeId,ExemptionName, ExemptionCategory,SeprateExemptionLimit,MaxExemptionLimit, DeclaredAmount,ActualAmount,DeductibleAmount  FROM         PRoll_EmployeeTDSExemption INNER JOIN  PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString() + " and PRoll_EmployeeTDSExemption.TDSExemptionId>1  and DeclaredAmount>0 ";

                SmartOfficePayroll_FillDataTable( strSql, "", dt8, "");

                // The exemption name and category are string literals, so self-occupied
                // housing-loan interest rows carry the same descriptive columns as dt8's exemption
                // rows. They do not include the two limit columns.
                strSql = "SELECT     EmployeeId,'Interest on Housing Loan Self Occupied Property' as ExemptionName, 'B. Deduction Under Section 24' as ExemptionCategory, InterestPaidDuringYear as DeclaredAmount,TotalEligibleDeduction as ActualAmount,TotalEligibleDeduction as DeductibleAmount FROM         PRoll_EmployeeSelfOccupiedHouseProperty  where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString() + "    and TotalEligibleDeduction<>0  ";

                SmartOfficePayroll_FillDataTable( strSql, "", dt9, "");

                // All three amounts are negated. A stored ITDeductionAmount of -50000, for
                // example, is reported as 50000 in the declared, actual and deductible columns.
                // Rows whose amount is 0 are skipped.
                strSql = "SELECT     EmployeeId,'Interest on Housing Loan Let Out Property' as ExemptionName, 'B. Deduction Under Section 24' as ExemptionCategory, -ITDeductionAmount as DeclaredAmount,-ITDeductionAmount as ActualAmount,-ITDeductionAmount as DeductibleAmount FROM         PRoll_EmployeeLetOutHouseProperty  where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString() + "    and ITDeductionAmount<>0";

                SmartOfficePayroll_FillDataTable( strSql, "", dt10, "");
                
                // The let-out rows reach the result only through dt9, because dt10 is not added to
                // the DataSet.
                dt9.Merge(dt10);

                // Selects non-taxable heads that are flagged for the section 10 exemption display,
                // taking only structure heads whose ValidFrom..ValidTo range contains EndMonth.
                strSql = "SELECT EmployeeId,PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadAmount, PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear, PRoll_TDSRef.TDSRefId FROM ((PRoll_EmployeeActualEarningSalaryHeads INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId   where TDSRefId>1 and IsTaxable='false' and IsDisplayInFormSec10Exemption='true' and PRoll_EmployeeActualEarningSalaryHeads.EmployeeId in(" + EmployeeId + ") and #" + EndMonth.ToString("yyyy-MM-dd") + "# between ValidFrom and ValidTo and PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " order by ValidFrom desc";
                // Because the structure id is appended as text, a value of 0 produces exactly "and
                // PRoll_SalaryStructureHeads.SalaryStructureId=0". Replace strips that clause, so
                // heads from every structure match.
                if (SalaryStructureId == 0)
                    strSql = strSql.Replace("and PRoll_SalaryStructureHeads.SalaryStructureId=0", "");
                SmartOfficePayroll_FillDataTable( strSql, "", dt12, "");

                // Any exception from this block is caught and discarded. When that happens, dt12
                // simply lacks the proof-based rows, and the rest of the report continues.
                try
                {
                    DataTable dt12C = new DataTable();
                    // Unlike the query at 142, this one has no month or validity-date filter. Only
                    // approved proofs are included, and the amounts are aliased to dt12's column
                    // names.
                    strSql = "SELECT EmployeeId,PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount as SalaryHeadAmount, PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth as SalaryMonthYear, PRoll_TDSRef.TDSRefId FROM ((PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN PRoll_SalaryStructureHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId   where TDSRefId>1 and IsTaxable='false' and IsDisplayInFormSec10Exemption='true' and PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId in(" + EmployeeId + ") and IsApproved=1  and PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString();
                    if (SalaryStructureId == 0)
                        strSql = strSql.Replace("and PRoll_SalaryStructureHeads.SalaryStructureId=0", "");
                    // The table name in the built text is swapped before execution, so the rows
                    // are actually read from PRoll_FBPMonthlyPaidProofDetails.
                    SmartOfficePayroll_FillDataTable(strSql.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dt12C, "");
                    dt12.Merge(dt12C);
                }
                catch (Exception) { }
               
               

                DataTable dt13C = new DataTable();
                // Leave-encashment exempted amounts are shaped like dt12 rows, with the literal
                // head 14 and TDSRefId 11, and are filtered by PayMonth within the range.
                strSql = "SELECT EmployeeId,14 as SalaryHeadId, 'Leave Encashment' as SalaryHeadName, ExemptedAmount as SalaryHeadAmount, PayMonth as SalaryMonthYear, 11 as TDSRefId from PRoll_EmployeeLeaveEncashment     where  EmployeeId in(" + EmployeeId + ") and PayMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataTable( strSql, "", dt13C, "");
                dt12.Merge(dt13C);

                DataTable dt13C2 = new DataTable();
                SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                string SalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(GratutySaalryHeard);

                // Single quotes in the looked-up head name are doubled so the SQL literal stays
                // intact. For example, "Employee's Gratuity" becomes 'Employee''s Gratuity'. A
                // null name becomes an empty string.
                strSql = "SELECT EmployeeId," + GratutySaalryHeard.ToString() + " as SalaryHeadId, '"+ (SalaryHeadName ?? "").Replace("'", "''") + "' as SalaryHeadName, ExemptedAmount as SalaryHeadAmount, PayMonth as SalaryMonthYear, 11 as TDSRefId from PRoll_EmployeeGratuityDisbrusment     where  EmployeeId in(" + EmployeeId + ") and PayMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataTable(strSql, "", dt13C2, "");
                dt12.Merge(dt13C2);

               

                // The full salary-head master is loaded with no filter.
                strSql = "  select * from PRoll_SalaryHeads";

                SmartOfficePayroll_FillDataTable( strSql, "", dt15, "");

                // This query delimits its dates with single quotes rather than the # marks the
                // other range queries use. Both ends of the range are inclusive.
                strSql = "  SELECT     EmployeeFBPMonthWiseId, EmployeeId, LTABlockId, PRoll_EmployeeFBPMonthWise.SalaryHeadId, SalaryMonthYear, FBPAmount,SalaryHeadName FROM         PRoll_EmployeeFBPMonthWise INNER JOIN   PRoll_SalaryHeads ON PRoll_EmployeeFBPMonthWise.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId  where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear >= '" + BeginMonth.ToString("yyyy-MM-dd") + "' and  SalaryMonthYear<='" + EndMonth.ToString("yyyy-MM-dd") + "'";

                SmartOfficePayroll_FillDataTable( strSql, "", dt16, "");

                strSql = "  SELECT     EmployeeId,PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, SubmittedProffAmount,InvoiceDate,IsApproved, SalaryHeadName,PaidInMonth FROM         PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN    PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where EmployeeId in(" + EmployeeId + ")";

                // The same table-name swap as at 153 applies here. The proof rows are not limited
                // by date or financial year.
                SmartOfficePayroll_FillDataTable(strSql.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dt17, "");

                // These are yearly FBP totals for the financial year. Every row carries the same
                // literal SalaryMonthYear text instead of a real month.
                strSql = "  select PRoll_EmployeeFBPMonthly.EmployeeId,PRoll_EmployeeFBPMonthly.SalaryHeadId,SalaryHeadName,YearlyTotalAmount as SalaryHeadAmount,'1900-0-01' as SalaryMonthYear from PRoll_EmployeeFBPMonthly inner join PRoll_SalaryHeads on  PRoll_EmployeeFBPMonthly.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId  where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString() + " and IsFBP=1";

                SmartOfficePayroll_FillDataTable( strSql, "", dt18, "");

                strSql = "  select * from PRoll_ActualEmployeeAdditionalEarning where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataTable( strSql, "", dt19, "");

                // Arrears are filtered by the month in which they were earned (ArrearEarnedMonth),
                // not by a salary month.
                strSql = "  select * from PRoll_EmployeeArrearAmount where EmployeeId in(" + EmployeeId + ") and ArrearEarnedMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#";

                SmartOfficePayroll_FillDataTable( strSql, "", dt20, "");

                // The additional-earning and company master tables are loaded whole.
                strSql = " select * from PRoll_AdditionalEarning";

                SmartOfficePayroll_FillDataTable( strSql, "", dt21, "");

                strSql = "   select * from PRoll_MasterCompany";

                SmartOfficePayroll_FillDataTable( strSql, "", dt22, "");

                strSql = " select EmployeeId,FBPAmount as SalaryHeadAmount,PRoll_EmployeeEarnedFBPMonthWise.SalaryHeadId,SalaryMonthYear,SalaryHeadName from PRoll_EmployeeEarnedFBPMonthWise inner join Proll_SalaryHeads on PRoll_EmployeeEarnedFBPMonthWise.SalaryHeadId=Proll_SalaryHeads.SalaryHeadId   where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  order by SalaryMonthYear asc";

                SmartOfficePayroll_FillDataTable( strSql, "", dt23, "");

                // Only open-component heads flagged as prerequisite are selected. The result has
                // no EmployeeId column, so rows for different listed employees cannot be told
                // apart.
                strSql = "Select SalaryHeadName,SalaryHeadAmount,PayrollMonth,Proll_SalaryHeads.SalaryHeadId from proll_EmployeeOpenComponentSalaryHeads inner join Proll_SalaryHeads on proll_EmployeeOpenComponentSalaryHeads.SalaryHeadId=Proll_SalaryHeads.SalaryHeadId   where IsPrerequisiteHead=1 and EmployeeId in(" + EmployeeId + ") and PayrollMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  order by PayrollMonth asc";

                SmartOfficePayroll_FillDataTable( strSql, "", dt24, "");

                // Monthly HRA exemption inputs and results are fetched for each payroll month in
                // the range.
                strSql = "Select EmployeeId,PayrollMonth,ActualHRAReceived,RentPaidAmount,BasicAmount,RentPaidLess10Basic,Basic40Per,EligibleHRAExemption from Proll_MonthlyHRACalculation where EmployeeId in(" + EmployeeId + ") and PayrollMonth between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  order by PayrollMonth asc";
                DataTable dt25 = new DataTable();
                SmartOfficePayroll_FillDataTable( strSql, "", dt25, "");

                // TDS rows are ordered by DeductionPercentage, so they come back in ascending rate
                // order.
                strSql = "Select * from Proll_EmployeeTDSCalculation where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString() + " order by DeductionPercentage";
                DataTable dt26 = new DataTable();
                SmartOfficePayroll_FillDataTable( strSql, "", dt26, "");

                strSql = "Select * from Proll_EmployeeTDSCalculationSurcharge where EmployeeId in(" + EmployeeId + ") and FinancialYear=" + FinancialYear.ToString();
                DataTable dt27 = new DataTable();
                SmartOfficePayroll_FillDataTable( strSql, "", dt27, "");

                strSql = " select EmployeeId,FBPAmount as SalaryHeadAmount,PRoll_EmployeeEarnedFBPMonthWise.SalaryHeadId,SalaryMonthYear,SalaryHeadName from PRoll_EmployeeEarnedFBPMonthWise inner join Proll_SalaryHeads on PRoll_EmployeeEarnedFBPMonthWise.SalaryHeadId=Proll_SalaryHeads.SalaryHeadId   where EmployeeId in(" + EmployeeId + ") and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  order by SalaryMonthYear asc";

                SmartOfficePayroll_FillDataTable( strSql, "", dt23, "");


                // For each planned FBP row in dt16, the code looks up the earned-FBP row in dt23
                // with the same month, employee and head, and overwrites FBPAmount with the earned
                // amount. When no match exists, the planned amount stays. A DBNull earned amount
                // is written as 0.
                foreach (DataRow drFBP in dt16.Rows)
                {
                    // The month is rendered as yyyy-MM-dd so that it can be compared with
                    // SalaryMonthYear inside the DataTable.Select filter string.
                    string drFBP_PaidInMonth = Convert.ToDateTime(drFBP["SalaryMonthYear"]).ToString("yyyy-MM-dd");
                    string drFBP_SalaryHeadId = drFBP["SalaryHeadId"].ToString();
                    string drFBP_EmployeeId = drFBP["EmployeeId"].ToString();

                    // The ids are inserted unquoted because they are numeric. FirstOrDefault uses
                    // the first match, so repeated identical rows in dt23 do not change the value
                    // that is written.
                    DataRow drFBPMonth = dt23.Select("SalaryMonthYear='" + drFBP_PaidInMonth + "' and EmployeeId=" + drFBP_EmployeeId+" and SalaryHeadId="+ drFBP_SalaryHeadId).FirstOrDefault();
                    if (drFBPMonth != null)
                        drFBP["FBPAmount"] = drFBPMonth["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drFBPMonth["SalaryHeadAmount"]);
                }


                // Each DataTable is created without a name, so its index in the DataSet is set by
                // the add order: 0 for dt, 9 for dt9 (which includes the let-out rows), and 10 for
                // dt12. dt20 is added after dt23, which places it at index 19, and dt24 through
                // dt27 fill indexes 20 to 23.
                ds.Tables.Add(dt);
                ds.Tables.Add(dt1);
                ds.Tables.Add(dt2);
                ds.Tables.Add(dt3);
                ds.Tables.Add(dt4);
                ds.Tables.Add(dt5);
                ds.Tables.Add(dt6);
                ds.Tables.Add(dt7);
                ds.Tables.Add(dt8);
                ds.Tables.Add(dt9);
                ds.Tables.Add(dt12);
                ds.Tables.Add(dt15);
                ds.Tables.Add(dt16);
                ds.Tables.Add(dt17);
                ds.Tables.Add(dt18);
                ds.Tables.Add(dt19);
                ds.Tables.Add(dt21);
                ds.Tables.Add(dt22);
                ds.Tables.Add(dt23);
                ds.Tables.Add(dt20);
                ds.Tables.Add(dt24);
                ds.Tables.Add(dt25);
                ds.Tables.Add(dt26);
                ds.Tables.Add(dt27);

              

            }
            finally { CloseConnection(); }

            // The DataSet is returned only when every query succeeded. The connection has already
            // been closed by the finally block at this point.
            return ds;
        }


    }
}
