/*
 * Seeds the payroll tax reference tables for one financial year, keyed by CurrentYear. It writes
 * income slabs split by gender, a rebate row for each regime, fifty named exemption rows, a
 * standard deduction for each regime and four surcharge bands for each regime. Each step runs a
 * count query for CurrentYear and inserts its fixed literal values only when that count comes back
 * zero, so rows already present for the year are left as they are. One string variable carries the
 * SQL text from step to step and is overwritten before every call. After every insert step has
 * passed, a company setting decides whether employee declarations are carried forward from
 * PreviousYear.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using log4net;
using MySql.Data.MySqlClient;
using System.Web.Mvc;
using ClosedXML.Excel;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.Data.OleDb;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Data.SqlClient;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Auth;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class AttendanceLogDAL : eTimeMate.DatabaseGlobal
    {
        #region Update’s New Financial Year Values FY2023 Onwards,
        /// <summary>
        /// This function's used to Update’s New Financial Year Values FY2023 Onwards,
        /// </summary>
        ///

        public void UpdateNewFinancialYearValues_FY2023_Onwards(int CurrentYear, int PreviousYear)
        {
            // The whole body sits in one try block whose catch rethrows. The
            // first failing query therefore ends the run at that step, every later step is
            // skipped, and the exception reaches the caller. Rows written before the failure stay in place.
            // A rerun fills most gaps, because each block inserts only what its own count finds
            // missing. The exceptions are the slab, rebate, standard deduction and surcharge
            // blocks, which check by year only.
            try
            {
               



                // Period strings for PreviousYear come from the same helpers as the current-year
                // ones, so both pairs share whatever text format those helpers produce.
                string PreviousFYBeginPeriod = CommonFunction.GetFinancialYearBeginDateByYear(PreviousYear);
                string PreviousFYEndPeriod = CommonFunction.GetFinancialYearEndDateByYear(PreviousYear);


                // CurrentFYBeginPeriod is written into the EffectiveFrom column of all eight
                // surcharge rows further down, wrapped in single quotes. Whatever the helper
                // returns must therefore be text that column accepts, and it must contain no quote
                // character of its own.
                string CurrentFYBeginPeriod = CommonFunction.GetFinancialYearBeginDateByYear(CurrentYear);
                string CurrentFYEndPeriod = CommonFunction.GetFinancialYearEndDateByYear(CurrentYear);


                // newFY holds the SQL for each step in turn: first a count query, then the insert
                // that the count guards. Every block assigns it again before each execute call, so
                // a block can be moved or deleted without leaving a stale statement behind, as
                // long as each call keeps its own assignment just before it.
                string newFY = "";

                // The year is concatenated unquoted here, so the count compares against the plain
                // integer text of CurrentYear. The inserts below wrap the same value in quotes
                // instead.
                newFY = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=" + CurrentYear;
                // eTime_ExecuteScalarInt returns the count as an int. Only an exact zero opens the
                // block, so a count of one and a count of twelve both skip every insert below.
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // Twelve inserts follow, two per income band: one for Male and one for Female,
                    // identical except for Gender. Each pair shares Amount_Minium, Amount_Maxium,
                    // DeductionPercentage and the age range 0 to 100. Each band starts one unit
                    // above the previous maximum, e.g. 300000 then 300001, so integer amounts
                    // never fall between two bands.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                    "  Values('" + CurrentYear.ToString() + "','0','300000','0','Male','0','100','Between 0 to 3 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // This is the same band as the row above, written for Female. Both genders get
                    // the same limits and percentage, so changing a rate or bound means editing
                    // both statements of the pair.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                   " Values('" + CurrentYear.ToString() + "','0','300000','0','Female','0','100','Between 0 to 3 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // Second band: 300001 to 600000 at percentage 5. As a worked case, an amount
                    // of 450000 satisfies 300001 <= 450000 <= 600000, so it matches only this pair
                    // of rows.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                  "  Values('" + CurrentYear.ToString() + "','300001','600000','5','Male','0','100','Between 3 to 6 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                   "  Values('" + CurrentYear.ToString() + "','300001','600000','5','Female','0','100','Between 3 to 6 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // Third band: 600001 to 900000 at 10. An amount of 750000 falls here and not
                    // in the band above, because 750000 exceeds that band's maximum of 600000.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                   "  Values('" + CurrentYear.ToString() + "','600001','900000','10','Male','0','100','Between 6 to 9 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                   "  Values('" + CurrentYear.ToString() + "','600001','900000','10','Female','0','100','Between 6 to 9 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // Fourth band: 900001 to 1200000 at 15. The SlabRemarks text is only a label;
                    // nothing in this method reads it back or checks it against the amounts.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                      "  Values('" + CurrentYear.ToString() + "','900001','1200000','15','Male','0','100','Between 9 to 12 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                   "  Values('" + CurrentYear.ToString() + "','900001','1200000','15','Female','0','100','Between 9 to 12 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // Fifth band: 1200001 to 1500000 at 20. An amount of exactly 1200000 still
                    // belongs to the 15 band above, because this band's minimum is 1200001.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                     "  Values('" + CurrentYear.ToString() + "','1200001','1500000','20','Male','0','100','Between 12 to 15 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                    "  Values('" + CurrentYear.ToString() + "','1200001','1500000','20','Female','0','100','Between 12 to 15 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // The top band starts at 1500001 at percentage 30 and has a fixed cap of
                    // 15000000 in Amount_Maxium rather than an open end. An amount above 15000000
                    // lies outside every row this block writes.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                     "  Values('" + CurrentYear.ToString() + "','1500001','15000000','30','Male','0','100','above 15 lac')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // This is the last insert of the slab block. After it the table holds twelve
                    // rows for CurrentYear, six bands for each gender, covering 0 through 15000000
                    // with no gap between integer bounds.
                    newFY = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks) " +
                   "  Values('" + CurrentYear.ToString() + "','1500001','15000000','30','Female','0','100','above 15 lac')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // The rebate rows for the two regimes live in separate tables, each with its own
                // guard. One can therefore be seeded while the other already exists for
                // CurrentYear.
                newFY = "select count(*) from PRoll_TaxRebate where FinancialYear=" + CurrentYear;
                if(eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // This writes one row: RebateAmount 12500 for taxable amounts 0 to 500000,
                    // with SurchargePercentage 7 and EducationCessPercentage 4.
                    // OlRegimeFinancialYear gets a fixed unquoted literal, not CurrentYear, while
                    // FinancialYear is quoted.
                    newFY = "insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear,OlRegimeFinancialYear) " +
                        "   Values('12500','0','500000','7','4','" + CurrentYear.ToString() + "',2019)";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // The new-regime rebate insert has no OlRegimeFinancialYear column. Its column
                // list differs from the statement above, so the two cannot share one template
                // string.
                newFY = "select count(*) from PRoll_TaxRebate_NewRegime where FinancialYear=" + CurrentYear;
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // RebateAmount is 25000, covering taxable amounts up to 700000. The surcharge
                    // and cess columns repeat the 7 and 4 of the other regime's row, so a change
                    // to either of those values must be made in both statements.
                    newFY = "insert into PRoll_TaxRebate_NewRegime(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) " +
                        "   Values('25000','0','700000','7','4','" + CurrentYear.ToString() + "')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // From here on each exemption is guarded by both EffectiveFinancialYear and
                // ExemptionName. The name in the count must match the name in its insert character
                // for character. If the two texts differ, the count stays zero and every run adds
                // another copy of the row.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear +" and ExemptionName='PF Deduction'"  ;
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // The PF row leaves ExcelExemptionCategory empty. The category rows that
                    // follow each carry a distinct key in that column instead.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('PF Deduction','150000.00','C. Deduction Under Chapter VI A','','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // The rows in 'C. Deduction Under Chapter VI A' all put 150000.00 in both
                // SeprateExemptionLimit and MaxExemptionLimit. Between them, only ExemptionName,
                // ExcelExemptionCategory and, later on, Description vary.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - 5 year Fixed Deposit in Schedule Bank'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // Numeric columns are passed as quoted strings such as '150000.00' and '0.00'.
                    // The database converts them to the column types on insert.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - 5 year Fixed Deposit in Schedule Bank','150000.00','C. Deduction Under Chapter VI A','5yearFixedDepositInScheduleBank','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");


                    
                }
                
                // Renaming this entry means changing the count and the insert together. Rows
                // already stored for CurrentYear under the old text would then no longer be found,
                // and a new row would be added beside them.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Childrean Education'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Childrean Education','150000.00','C. Deduction Under Chapter VI A','ChildreanEducation','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }


                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Deposit in NSC'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Deposit in NSC','150000.00','C. Deduction Under Chapter VI A','DepositInNSC','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Interest on NSC Reinvested'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Interest on NSC Reinvested','150000.00','C. Deduction Under Chapter VI A','InterestOnNSCReinvested','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Life Insurance Premium'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Life Insurance Premium','150000.00','C. Deduction Under Chapter VI A','LifeInsurancePremium','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Mutual Fund'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Mutual Fund','150000.00','C. Deduction Under Chapter VI A','MutualFund','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Principal Loan Repayment(Housing Loan)'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Principal Loan Repayment(Housing Loan)','150000.00','C. Deduction Under Chapter VI A','PrincipalLoanRepaymentHousingLoan','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                } 
                
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Public Provident Fund'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Public Provident Fund','150000.00','C. Deduction Under Chapter VI A',' PublicProvidentFund','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Stamp Duty & Registration Fee'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Stamp Duty & Registration Fee','150000.00','C. Deduction Under Chapter VI A','StampDutyAndRegistrationFee','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - ULIP of UTI/LIC'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - ULIP of UTI/LIC','150000.00','C. Deduction Under Chapter VI A',' ULIPOfUTI_LIC','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - SUKANYA SAMRIDDHI ACCOUNT'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - SUKANYA SAMRIDDHI ACCOUNT','150000.00','C. Deduction Under Chapter VI A','SukanyaSamriddhiAccountScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                // 80CCC is stored with the same category and limits as the 80C rows, with the
                // short key '80CCC' in ExcelExemptionCategory.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCC - Contribution to Pension Fund'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80CCC - Contribution to Pension Fund','150000.00','C. Deduction Under Chapter VI A','80CCC','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // This row opens its own lettered category, with 25000.00 in both limit columns,
                // lower than the 150000.00 of the category above.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCG - Rajiv Ghandhi Equity Saving Scheme'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80CCG - Rajiv Ghandhi Equity Saving Scheme','25000.00','D. Rajiv Ghandhi Equity Saving Scheme','80CCG','25000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                // The 80D rows go under 'E. Medical Inurance Premium'. They are the only exemption
                // rows in this method whose SeprateExemptionLimit is below MaxExemptionLimit; here
                // the values are 25000.00 against 100000.00. Every 80D row written here carries
                // 100000.00 as MaxExemptionLimit.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Medical Insurance Premium for Individual below 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Medical Insurance Premium for Individual below 60 years','25000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremium','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // Parents below 60 take the same pair of limits as the individual row above,
                // 25000.00 and 100000.00, under a separate Excel key.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Mediclaim Premium for Parents below 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Mediclaim Premium for Parents below 60 years','25000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforDependents','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // 80DD uses its own category F and equal limits of 100000.00 in both columns.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80DD - Medical Treatment/Insurance for Handicapped Dependents'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80DD - Medical Treatment/Insurance for Handicapped Dependents','100000.00','F. Medical Treatment for Handicapped Dependents','80DD','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // 80E carries 999999999.00 in both limit columns, which is nine nines. The
                // donation rows further down use 99999999.00, which is eight nines, so the two
                // large limits are not the same number.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80E - Interest on Education Loan'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80E - Interest on Education Loan','999999999.00','G. Interest on Education Loan','80E','999999999.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // The name text here, including the character after '80U', is the same in the
                // count and in the insert, so the guard matches the stored row. Any edit must
                // change both strings the same way.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80U ? Permanent Physical Disability'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80U ? Permanent Physical Disability','100000.00','H. Permanent Physical Disability','80U','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }



                // From this row on, most inserts put 'Description6' in Description, where the
                // earlier rows used an empty string. Nothing in this method reads the column back.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Deposit in NSS'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Deposit in NSS','150000.00','C. Deduction Under Chapter VI A','DepositInNSS','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Deposit in Post Office Savings Schemes'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Deposit in Post Office Savings Schemes','150000.00','C. Deduction Under Chapter VI A','PostOfficeSavingsSchemes','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // The parentheses and spaces inside this name are ordinary characters inside a
                // quoted SQL literal and need no escaping. They must still match exactly between
                // the count and the insert.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Equity Linked Savings Scheme ( ELSS )'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Equity Linked Savings Scheme ( ELSS )','150000.00','C. Deduction Under Chapter VI A','EquityLinkedSavingsScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }


                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Infrastructure Bonds'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Infrastructure Bonds','150000.00','C. Deduction Under Chapter VI A','InfrastructureBonds','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Kisan Vikas Patra (KVP)'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Kisan Vikas Patra (KVP)','150000.00','C. Deduction Under Chapter VI A','KisanVikasPatra','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Long term Infrastructure Bonds'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Long term Infrastructure Bonds','150000.00','C. Deduction Under Chapter VI A','LongTermInfrastructureBonds','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - NABARD Rural Bonds'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - NABARD Rural Bonds','150000.00','C. Deduction Under Chapter VI A','NABARDRuralBonds','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                // This 80C pension entry is a separate name from the 80CCD1 and 80CCD(2) rows
                // below. Each of these is counted and inserted on its own, so one can exist
                // without the others.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - National Pension Scheme'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - National Pension Scheme','150000.00','C. Deduction Under Chapter VI A','NationalPensionScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - NHB Scheme'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - NHB Scheme','150000.00','C. Deduction Under Chapter VI A','NHBScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Post Office Time deposit for 5 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Post Office Time deposit for 5 years','150000.00','C. Deduction Under Chapter VI A','PostOfficeDeposit','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80C - Pradhan Mantri Suraksha Bima Yojana','150000.00','C. Deduction Under Chapter VI A','PradhanMantriSurakshaBimaYojana','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }


                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCD1 - Contribution to NPS'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // This row uses category 'L. 80CCD1(B)' with 50000.00 in both limits. Two
                    // later rows also have categories beginning 'L.', but their full strings
                    // differ, so grouping by the exact category text keeps all three apart.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80CCD1 - Contribution to NPS','50000.00','L. 80CCD1(B)','ContributionToNPS','50000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                // The two 80TTA rows share category 'M. 80TTA' and the same
                // ExcelExemptionCategory. They differ only in name and limits: 10000.00 below 60
                // and 40000.00 above. ExemptionName is therefore the only column that tells them
                // apart.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80TTA - Interest on Deposits in Savings Account below 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80TTA - Interest on Deposits in Savings Account below 60 years','10000.00','M. 80TTA','InterestOnDepositsInSavingsAccount','10000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80TTA - Interest on Deposits in Savings Account above 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80TTA - Interest on Deposits in Savings Account above 60 years','40000.00','M. 80TTA','InterestOnDepositsInSavingsAccount','40000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80EE - Interest on Housing Loan'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // 80EE puts its full name into ExemptionCategory and ExcelExemptionCategory as
                    // well, instead of a lettered category and a short key.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80EE - Interest on Housing Loan','50000.00','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Preventive Health Care for Dependant Parents below 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // Preventive care for parents has a SeprateExemptionLimit of 5000.00 under the
                    // shared 100000.00 MaxExemptionLimit of the E rows.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Preventive Health Care for Dependant Parents below 60 years','5000.00','E. Medical Inurance Premium','80D_PreventiveHealthCareDependantParents','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Medical Bills - Senior Citizen'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // Its Excel key, '80D_MedicalBillsVerySeniorCitizen', is distinct from the key
                    // of the later individual medical-bills row,
                    // '80D_MedicalBillsSeniorCitizenIndividual', so the two stay apart in that
                    // column too.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Medical Bills - Senior Citizen','50000.00','E. Medical Inurance Premium','80D_MedicalBillsVerySeniorCitizen','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80GGC-Donation to Political Parties'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // 80GGC uses 99999999.00 in both limit columns, the same large value as the
                    // 80G rows below.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80GGC-Donation to Political Parties','99999999.00','J.Donation to Political Parties','80GGC','99999999.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80DDB - Expense for Medical Treatment below 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80DDB - Expense for Medical Treatment below 60 years','40000.00','I. Expense for Medical Treatment','80DDB','40000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80DDB - Expense for Medical Treatment above 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80DDB - Expense for Medical Treatment above 60 years','100000.00','I. Expense for Medical Treatment','80DDB','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                // Four 80G rows follow under 'K.80G Donation'. Across this method, only they set
                // non-zero percentage columns. DeductionPercentage and MaxExemptionOfGross are
                // 0.00 and 0.00 in this row, 50.00 and 0.00 in the next, then 100.00 and 10.00,
                // then 50.00 and 10.00.
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-Donations with 100% deduction without any qualifying limit'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80G-Donations with 100% deduction without any qualifying limit','99999999.00','K.80G Donation','80G_DonationsWith100DeductionWithoutAnyQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-Donations with 50% deduction without any qualifying limit'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // DeductionPercentage is 50.00 here and MaxExemptionOfGross stays 0.00.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80G-Donations with 50% deduction without any qualifying limit','99999999.00','K.80G Donation','80G_DonationsWith50DeductionWithoutAnyQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','50.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-100% deduction subject to 10% of adjusted gross total income'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // Both percentage columns are set here, 100.00 and 10.00. The percentages
                    // written in the name text are only text and do not feed those columns; the
                    // numbers are the separate literals near the end of the values list.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80G-100% deduction subject to 10% of adjusted gross total income','99999999.00','K.80G Donation','80G_DonationsWith100DeductionWith10PerQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','100.00','10.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-50% deduction subject to 10% of adjusted gross total income'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // This row sets 50.00 and 10.00. Its name differs from the row above only in
                    // its first percentage, so both texts must stay distinct for the two guards to
                    // work.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80G-50% deduction subject to 10% of adjusted gross total income','99999999.00','K.80G Donation','80G_DonationsWith50DeductionWith10PerQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','50.00','10.00','Description6')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Mediclaim Premium for Parents above 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // From here the inserts pass '0' instead of '0.00' for the two percentage
                    // columns. Both strings convert to the same zero.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Mediclaim Premium for Parents above 60 years','50000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforDependentsAbove60','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Mediclaim Premium for Individual above 60 years'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Mediclaim Premium for Individual above 60 years','50000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforIndividualAbove60','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Preventive Health Care for Individual'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // This preventive row for an individual has limits of 5000.00 and 100000.00,
                    // the same as the parents' preventive row, under its own Excel key.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Preventive Health Care for Individual','5000.00','E. Medical Inurance Premium','80D_PreventiveHealthCareIndividualAbove60Years','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Medical Bills - above 60 years - Individual'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // The limits are 50000.00 and 100000.00, the same pair as the senior
                    // medical-bills row written earlier. The names and Excel keys of the two rows
                    // differ, so each has its own guard.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80D - Medical Bills - above 60 years - Individual','50000.00','E. Medical Inurance Premium','80D_MedicalBillsSeniorCitizenIndividual','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(newFY, "");



                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80GG - Deduction for Rent Paid'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {
                    // This uses INSERT ... SELECT with literal values and no FROM clause, which
                    // yields exactly one row, just as a VALUES list would. Here the numbers and
                    // the year are unquoted, and the table name is spelled in different letter
                    // case from the count above it.
                    newFY = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description)" +
                            " SELECT  '80GG - Deduction for Rent Paid', 500000.00, 'L. Deduction for Rent Paid', '80GG_DeductionforRentPaid', 500000, " + CurrentYear.ToString() + ", 0, 0, 'Description6'";

                    eTime_ExecuteNonQuery(newFY, "");
                }

                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80EEB - Interest paid on loan taken for the purchase of electric vehicle'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // The Description literal is long and sits inside single quotes. It contains
                    // no apostrophe; an edit that adds one must double it, or the string will end
                    // early and the statement will not run.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit," +
                        "EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" +
                        "  Values('80EEB - Interest paid on loan taken for the purchase of electric vehicle', '150000.00', 'N. Deduction for electric vehicle', '80EEB_DeductionforElectricVehicle', '150000.00', " +
                        "'" + CurrentYear.ToString() + "', '0', '0', 'In the union budget 2019, the government has announced an incentive for purchase electric vehicle. In the budget speech,"+
                        " the finance minister has stated that advanced battery and registered e-vehicles will be incentivised under the scheme. "+
                        "A new section 80EEB has been introduced allowing a deduction for interest paid on loan taken for the purchase of electric vehicles from the AY 2020-21')";

                    eTime_ExecuteNonQuery(newFY, "");
                }
                newFY = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCD(2)-Contributions made by the employer towards NPS'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {

                    // The name here has parentheses and a hyphen without spaces, and the count
                    // uses the identical text. Both limit columns hold 99999999.00, and
                    // Description repeats the name's wording.
                    newFY = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory," +
                        "MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)     " +
                        "Values('80CCD(2)-Contributions made by the employer towards NPS', '99999999.00', 'L. 80CCD(2)-Contributions made by the employer towards NPS', '80CCD(2)_EmployerNPSContribution', '99999999.00', " +
                        "'" + CurrentYear.ToString() + "', '0', '0', 'Contributions made by the employer towards NPS')";
                    eTime_ExecuteNonQuery(newFY, "");
                }
                // Give Standered deduction Details

                newFY = "select count(*) from PRoll_TDSStanderedDeduction where EffectiveFinancialYear=" + CurrentYear;
                // The standard deduction is one row per regime per year. Each of the two tables
                // has its own guard that looks only at the year.
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {
                    // 50000.ToString() yields the text '50000', so both regimes store the same
                    // amount. Changing one regime means editing only its own statement.
                    newFY = "Insert into PRoll_TDSStanderedDeduction(DeductionAmount,EffectiveFinancialYear)    Values('" + 50000.ToString() + "','" + CurrentYear.ToString() + "')";
                    eTime_ExecuteNonQuery(newFY, "");
                }
                newFY = "select count(*) from PRoll_TDSStanderedDeduction_NewRegime where EffectiveFinancialYear=" + CurrentYear;
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {
                    // The new-regime table gets the same 50000 and year. It is counted on its own,
                    // so it is filled even when the table above was already seeded.
                    newFY = "Insert into PRoll_TDSStanderedDeduction_NewRegime(DeductionAmount,EffectiveFinancialYear)    Values('" + 50000.ToString() + "','" + CurrentYear.ToString() + "')";
                    eTime_ExecuteNonQuery(newFY, "");
                }

                // Give Surcharge Rates

                newFY = "select count(*) from SurchargeRates_NewRegime where FinancialYear='" + CurrentYear.ToString() + "'";
                // Unlike the checks above, FinancialYear is compared with a quoted string here,
                // while the inserts below write it unquoted.
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {


                    // Four surcharge bands follow, each stamped with CurrentFYBeginPeriod as
                    // EffectiveFrom: 5000000 to 10000000 at 10, 10000001 to 20000000 at 15,
                    // 20000001 to 50000000 at 25, and 50000001 to 90000000. For instance, 15000000
                    // falls in the second band, which has rate 15.
                    newFY = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','5000000.00','10000000.00','10.00'," + CurrentYear.ToString() + ",'Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','10000001.00','20000000.00','15.00'," + CurrentYear.ToString() + ",'Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','20000001.00','50000000.00','25.00'," + CurrentYear.ToString() + ",'Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // The top new-regime band keeps 25.00, the same rate as the band below it. The
                    // table written next uses 37.00 for this same range.
                    newFY = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','50000001.00','90000000.00','25.00'," + CurrentYear.ToString() + ",'Above Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");
                }

                // This table gets the same four bounds, remarks and EffectiveFrom as the
                // new-regime table; only the top band's rate differs. It is counted separately, so
                // either table can be filled alone.
                newFY = "select count(*) from SurchargeRates where FinancialYear='" + CurrentYear.ToString() + "'";
                if (eTime_ExecuteScalarInt(newFY, "") == 0)
                {


                    newFY = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','5000000.00','10000000.00','10.00'," + CurrentYear.ToString() + ",'Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','10000001.00','20000000.00','15.00'," + CurrentYear.ToString() + ",'Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");

                    newFY = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','20000001.00','50000000.00','25.00'," + CurrentYear.ToString() + ",'Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");

                    // The top band here is 50000001 to 90000000 at 37.00. An amount of 60000000
                    // matches this row in this table and the 25.00 row in the new-regime table.
                    newFY = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks)"
                     + " Values('" + CurrentFYBeginPeriod + "','50000001.00','90000000.00','37.00'," + CurrentYear.ToString() + ",'Above Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(newFY, "");
                }



                // SettingsDAL is built from the same _tenantDbContext and objSessionSystemUser
                // this object holds.
                SettingsDAL att = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

                // The boolean read under PRoll_MasterCompany and IsCarryForwardDeclaration decides
                // the last step. When it is false, the method ends after seeding and does nothing
                // with employee data.
                if (att.GetSettingsScalerBool("PRoll_MasterCompany", "IsCarryForwardDeclaration", ""))
                {
                    // This runs only after every earlier step has succeeded, because any exception
                    // above leaves the try block before reaching it. It receives both years,
                    // CurrentYear first.
                    UpdateEmployeeTDSExemptionCarryForward(CurrentYear, PreviousYear);

                }

            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so the caller sees the query call
                // that failed. The catch adds no logging or cleanup of its own.
                throw;
            }
        }








        #endregion
    }
}
