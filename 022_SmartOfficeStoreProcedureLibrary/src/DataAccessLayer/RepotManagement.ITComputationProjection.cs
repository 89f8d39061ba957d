/*
 * Gathers the raw inputs of an income-tax computation projection for one employee and one
 * financial year into a single DataSet. EmployeeITcomputationReportProjection opens the payroll
 * connection, runs a series of SQL queries keyed by employee id, month range and financial year,
 * and fills one DataTable per query. Some queries depend on earlier results: the salary structure
 * id, the earliest month in the range, and the gender and age from the employee row shape what
 * later queries return. Nine tables are added to the DataSet in a fixed order, so callers read
 * them by position, and the connection is closed in a finally block whether or not a query fails.
 */
using System.Web.Mvc;
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ClosedXML.Excel;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using NCalc;
using System.Data.OleDb;
using System.Device.Location;
using System.Dynamic;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RepotManagement : DatabaseGlobal
    {
        #region"Employee ITcomputationReport Projection for TDS Form16"
        /// <summary>
        /// The returned tables sit at fixed positions: 0 theoretical deduction rates by month, 1
        /// non-taxable Section 10 exemption heads, 2 earning head amounts by month, 3 earning heads
        /// of the earliest month with their PF/ESIC/PT settings, 4 employee and company flags, 5
        /// declared exemptions, 6 housing-loan rows plus other income, 7 matching tax slabs, and 8
        /// rebate and cess for the year. There is no catch, so any query failure propagates to the
        /// caller.
        /// </summary>
        public DataSet EmployeeITcomputationReportProjection(int EmployeeId, DateTime BeginMonth, DateTime EndMonth, int FinancialYear)
        {
            // Created outside the try so it can be returned after the finally block.
            DataSet ds = new DataSet();
            try
            {
                // Every query below runs on this connection, and the CloseConnection call in
                // finally pairs with it.
                OpenConnection();
                DataTable SalaryComputationDetailsDataTable = new DataTable();
                DataTable TDSExemptionFixedChildrenEducationAmountDT = new DataTable();
                DataTable ComputationDetailsDT = new DataTable();
                DataTable EmployeeTaxComputationDataTable = new DataTable();
                DataTable EmployeeTaxComputationDataTable1 = new DataTable();
                DataTable EmployeeTDSExemptionDataTable = new DataTable();
                DataTable ITSlabDataTable = new DataTable();
                DataTable TaxRebateDataTable = new DataTable();
                DataTable EmployeeTaxComputationDataTable2 = new DataTable();
                DataTable TotalIncomeSummeryDataTable = new DataTable();
                DataTable SelfOccupiedHousePropertyDataTable = new DataTable();
                DataTable LetOutHousePropertyDataTable = new DataTable();
                DataTable SalaryHeadsDataTable = new DataTable();
                DataTable EmployeeFBPMonthWiseDataTable = new DataTable();
                DataTable MasterCompanyDataTable = new DataTable();
                DataTable EmployeeMonthlyRentPaidDataTable = new DataTable();



                // Dates are spliced in as #yyyy-MM-dd# literals, and BETWEEN includes both
                // BeginMonth and EndMonth.
                string strsql = "Select * from PRoll_EmployeeTheoriticalFixedDeductionRates " +
                           " where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  " +
                           "  order by SalaryMonthYear asc ";
                SmartOfficePayroll_FillDataTable(strsql, "", SalaryComputationDetailsDataTable);
                int MaxSalaryStructureId = 0;
                EmployeeManagement empln = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // This id restricts the next query to heads defined in the structure returned for
                // this employee, so exemption flags come from that structure only.
                MaxSalaryStructureId = empln.GetSalaryStructureIdByEmployeeId(EmployeeId);

                // Keeps earning heads that link to a TDS reference above 1, have IsTaxable 'false'
                // and are flagged for display as Section 10 exemptions; head 22 is excluded here
                // and in the single-month query below.
                strsql = "SELECT PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear, PRoll_TDSRef.TDSRefId " +
                                      "FROM ((PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) INNER JOIN PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId " +
                                      "  where TDSRefId>1 and IsTaxable='false' and IsDisplayInFormSec10Exemption='true' and SalaryStructureId=" + MaxSalaryStructureId.ToString() + "  and PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId Not in (22) and PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", TDSExemptionFixedChildrenEducationAmountDT);



                // All earning-head amounts in the range, oldest first; the inner join drops rows
                // whose head has no match in PRoll_SalaryHeads.
                strsql = "select PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.* from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join PRoll_SalaryHeads on    PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId  where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  " +
                           "  order by SalaryMonthYear asc ";
                SmartOfficePayroll_FillDataTable(strsql, "", ComputationDetailsDT);
                // Top 1 with ascending order returns the earliest salary month in the range, and
                // the next query takes its head list from that single month.
                DateTime MaxMonth = SmartOfficePayroll_ExecuteScalarDateTime("Select Top 1 SalaryMonthYear from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId = " + EmployeeId.ToString() + " and SalaryMonthYear between #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "#  " +
                           "order by SalaryMonthYear asc", "");
                // Returns one row per head for that month, with its PF, ESIC and PT dependency
                // flags and percentages, calculation type and formula id.
                strsql = "SELECT PRoll_SalaryStructureHeads.SalaryHeadId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_SalaryStructureHeads.PFPercentage, PRoll_SalaryStructureHeads.IsPFDependOn, PRoll_SalaryStructureHeads.IsESICDependOn, PRoll_SalaryStructureHeads.ESICPercentage, PRoll_SalaryStructureHeads.IsPTDependOn, PRoll_SalaryStructureHeads.CalcType, PRoll_SalaryStructureHeads.FormulaId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear " +
                         "FROM PRoll_SalaryHeads INNER JOIN (PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId " +
                         "  where EmployeeId = " + EmployeeId.ToString() + " and SalaryMonthYear = #" + MaxMonth.ToString("yyyy-MM-dd") + "#  and PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId Not in (22)";
                SmartOfficePayroll_FillDataTable(strsql, "", EmployeeTaxComputationDataTable);



                strsql = "SELECT Employees.EmployeeId, Employees.IsZeroPT, Companies.PTGroupId, Companies.PFGroupId, Employees.Gender, Employees.DOB, Employees.IsZeroPension , Employees.PANNo " +
                         "FROM Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId where Employees.EmployeeId =" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", EmployeeTaxComputationDataTable1);

                // These defaults hold when the employee query returns no row: Gender stays Male
                // and DOB stays DateTime.MinValue, so the computed age becomes very large and only
                // a slab whose MaxAge reaches it can match.
                string Gender = "Male";
                DateTime DOB = DateTime.MinValue;
                // If more than one row comes back, the last row's values are the ones kept.
                foreach (DataRow Row in EmployeeTaxComputationDataTable1.Rows)
                {
                    DOB = Convert.ToDateTime(Row["DOB"]);
                    Gender = Convert.ToString(Row["Gender"]);
                }
                // Age is counted to the end of the month range, so the slab chosen follows the
                // period being computed rather than the date the report is run.
                int age = CommonFunction.DateDiff_int(DateInterval.Year, DOB, EndMonth.Date);

                // Keeps only exemptions declared for this financial year with DeclaredAmount above
                // zero and an exemption id above 1. The separate and maximum limits come from the
                // PRoll_TDSExemption master.
                strsql = "SELECT     ExemptionName, ExemptionCategory,SeprateExemptionLimit,MaxExemptionLimit, DeclaredAmount,ActualAmount,DeductibleAmount " +
                           " FROM         PRoll_EmployeeTDSExemption INNER JOIN " +
                           " PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + " and PRoll_EmployeeTDSExemption.TDSExemptionId>1  and DeclaredAmount>0 ";
                SmartOfficePayroll_FillDataTable(strsql, "", EmployeeTDSExemptionDataTable);

                // The constant ExemptionName and ExemptionCategory give housing-loan rows the same
                // columns as exemption rows. The actual amount is named ActualAmountSelf here and
                // ActualAmountLet in the let-out query, so after the merge each row fills only its
                // own column.
                strsql = "SELECT     'Interest on Housing Loan Self Occupied Property' as ExemptionName, 'B. Deduction Under Section 24' as ExemptionCategory, InterestPaidDuringYear as DeclaredAmount,TotalEligibleDeduction as ActualAmountSelf,TotalEligibleDeduction as DeductibleAmount " +
                          "FROM         PRoll_EmployeeSelfOccupiedHouseProperty  where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + "    and TotalEligibleDeduction<>0  ";
                SmartOfficePayroll_FillDataTable(strsql, "", SelfOccupiedHousePropertyDataTable);

                // Amounts are negated: a stored ITDeductionAmount of -200000 appears as 200000 in
                // DeclaredAmount and DeductibleAmount, and a positive value turns negative.
                strsql = "SELECT     'Interest on Housing Loan Let Out Property' as ExemptionName, 'B. Deduction Under Section 24' as ExemptionCategory, -ITDeductionAmount as DeclaredAmount,-ITDeductionAmount as ActualAmountLet,-ITDeductionAmount as DeductibleAmount " +
                         "FROM         PRoll_EmployeeLetOutHouseProperty  where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + "    and ITDeductionAmount<>0";
                SmartOfficePayroll_FillDataTable(strsql, "", LetOutHousePropertyDataTable);

                // Reads the other-income rows for the year, with whatever columns select *
                // returns.
                strsql = "select * from PRoll_EmployeeOtherIncome where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", TotalIncomeSummeryDataTable);

                // With no primary keys, DataTable.Merge appends rows and by default adds any
                // columns the target lacks. The result is one table mixing self-occupied, let-out
                // and other-income rows, with DBNull in the columns a row does not have.
                SelfOccupiedHousePropertyDataTable.Merge(LetOutHousePropertyDataTable);
                SelfOccupiedHousePropertyDataTable.Merge(TotalIncomeSummeryDataTable);


                // A slab must match the exact financial year, the employee's gender and an age
                // inside MinAge..MaxAge inclusive. Gender is quote-doubled because it is spliced
                // into the SQL. At age 60, every slab with MinAge <= 60 <= MaxAge is returned, so
                // overlapping bands all come back.
                strsql = "select * from PRoll_ITSlab where " + FinancialYear.ToString() + "=EffectiveFromFinancialYear and Gender='" + (Gender ?? "").Replace("'", "''") + "' and " + age.ToString() + " between MinAge and MaxAge ";
                SmartOfficePayroll_FillDataTable(strsql, "", ITSlabDataTable);

                // Reads the rebate bounds and the education cess percentage for the same financial
                // year, with no gender or age filter.
                strsql = "select  RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage  from PRoll_TaxRebate where FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", TaxRebateDataTable);

                // Reads stored tax computation results joined to the employee's personal and job
                // details, filtered by employee only and not by financial year.
                strsql = "SELECT     EmployeeCode, EmployeeName,EmployeePhotoVersion, Employees.EmployeeId, Gender, DOB, DOJ,DOC, Designation, PANNo,Location,   TaxableIncome,TotalTaxRefundableAmount, CalculatedRawTax, RebateAmount,  TaxToBePaid, TaxToBePaidRawTax, TaxToBePaidSurcharge,  TaxToBePaidEduCess, TaxPaidTillDateRawTax,TaxPaidTillDateEduCess, TaxPaidTillDateRawTaxPreviousEmployment, TaxPaidTillDateEducationCessPreEmployment,  TaxPaidTillDateSurChargePreEmployment, BalancePayableRawTax,OtherIncomeTotal, IncomeAfterExemptionDLessEPlusF,GrossSalaryAandC, TotalEmploymentTaxDeductedAsOf,IncomeAfterGLessH,TotalPTDeduction,IncomeAfterIPlusJ,  TotalIncomePreviousEmployment,TotalPFPreviousEmployment,TotalPTPreviousEmployment,TotalExemptedAmount,PreviousEmploymentRawTax,PreviousEmploymentIncomeTax,PreviousEmploymentEducationCess " +
                         "FROM         PRoll_EmployeeTaxComputation INNER JOIN  Employees ON PRoll_EmployeeTaxComputation.EmployeeId = Employees.EmployeeId  where PRoll_EmployeeTaxComputation.EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", EmployeeTaxComputationDataTable2);

                // Reads all rent-paid rows for the employee across every year.
                strsql = "SELECT     * " +
                         "FROM         Proll_EmployeeMonthlyRentPaid where EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", EmployeeMonthlyRentPaidDataTable);



                // Reads the whole salary head master, unfiltered.
                strsql = "  select * from PRoll_SalaryHeads" ;
                SmartOfficePayroll_FillDataTable(strsql, "", SalaryHeadsDataTable);

                // Reads month-wise FBP amounts with LTA block ids and head names for every month
                // on record for the employee.
                strsql = "  SELECT     EmployeeFBPMonthWiseId, EmployeeId, LTABlockId, PRoll_EmployeeFBPMonthWise.SalaryHeadId, SalaryMonthYear, FBPAmount,SalaryHeadName "+
                        "FROM         PRoll_EmployeeFBPMonthWise INNER JOIN "+
                        "  PRoll_SalaryHeads ON PRoll_EmployeeFBPMonthWise.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId "+
                        "  where EmployeeId=" + EmployeeId.ToString();
                SmartOfficePayroll_FillDataTable(strsql, "", EmployeeFBPMonthWiseDataTable);



                // Reads the entire master company table.
                strsql = "   select * from PRoll_MasterCompany";
                SmartOfficePayroll_FillDataTable(strsql, "", MasterCompanyDataTable);


                // The order of these Add calls sets each table's index in ds. The tables are
                // unnamed, so the DataSet gives them default names, and callers depend on
                // position. Reordering these lines shifts every index a caller uses.
                ds.Tables.Add(SalaryComputationDetailsDataTable);
                ds.Tables.Add(TDSExemptionFixedChildrenEducationAmountDT);
                ds.Tables.Add(ComputationDetailsDT);
                ds.Tables.Add(EmployeeTaxComputationDataTable);
                ds.Tables.Add(EmployeeTaxComputationDataTable1);
                ds.Tables.Add(EmployeeTDSExemptionDataTable);
                // Position 6 holds the merged housing-loan and other-income table, not only
                // self-occupied rows.
                ds.Tables.Add(SelfOccupiedHousePropertyDataTable);
                ds.Tables.Add(ITSlabDataTable);
                ds.Tables.Add(TaxRebateDataTable);             


            }
            finally
            {
                // Runs on success and on exception, so the connection opened at the top is always
                // released.
                CloseConnection();
            }
            return ds;
        }
        #endregion"


    }
}
