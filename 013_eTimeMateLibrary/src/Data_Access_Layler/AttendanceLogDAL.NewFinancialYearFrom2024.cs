/*
 * Seeds the payroll tax master tables for a new financial year, then runs a declaration
 * carry-forward from the previous year if a company setting asks for it. One method works through
 * the tables in a fixed order: income-tax slabs, the old- and new-regime rebate rows, the
 * exemption catalogue, the standard deduction for each regime, and the surcharge bands for each
 * regime. Each group is guarded by a count query keyed on the current year, and rows are written
 * only when that count is zero, so a rerun for the same year skips what is already there. Every
 * SQL statement is built by concatenating the year and literal values, then sent through the
 * class's execute helpers. The carry-forward call comes last, so it runs only after all master
 * rows for the year have been written.
 */
using System;
using System.Linq;
using ClosedXML.Excel;
using System.Net.Mail;
using System.Web;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data.OleDb;
using Newtonsoft.Json.Linq;
using System.Reflection.Emit;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class AttendanceLogDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// CurrentYear is the key written into, and checked in, every table touched here.
        /// PreviousYear goes into the date lookups and the carry-forward call. The method returns
        /// nothing, so a caller cannot tell which groups were newly inserted and which were skipped
        /// because rows already existed.
        /// </summary>
        public void UpdateNewFinancialYearValues_FY2024_Onwards(int CurrentYear, int PreviousYear)
        {
            // No transaction is opened, so each statement stands on its own. An exception stops
            // the method at that step and keeps what was already written. It is passed on to the
            // caller, and the carry-forward step at the end is skipped.
            try
            {
                string PreviousFinancialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(PreviousYear);
                string PreviousFinancialYearEndDate = CommonFunction.GetFinancialYearEndDateByYear(PreviousYear);

                // Of the four date strings, only the current year's begin date is used further
                // down, as the EffectiveFrom value of every surcharge row. It is placed between
                // quotes in the SQL, so the helper's string format must be one the database
                // accepts as a date.
                string CurrentFinancialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(CurrentYear);
                string CurrentFinancialYearEndDate = CommonFunction.GetFinancialYearEndDateByYear(CurrentYear);

                #region PRoll_ITSlab

                //PRoll_ITSlab
                string query = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=" + CurrentYear;
                // The guard covers the whole table for the year, not each row. If even one slab
                // row exists for CurrentYear, all fourteen inserts below are skipped. So if an
                // earlier run stopped partway through this block, a rerun does not add the missing
                // bands.
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // Fourteen rows follow: seven income bands, each written once for Male and
                    // once for Female with identical amounts and rates, all with MinAge 0 and
                    // MaxAge 100. Bands do not overlap because each minimum is the previous
                    // maximum plus one. An amount of 400000 falls in this first band at 0 percent,
                    // while 400001 falls in the next band at 5 percent.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','0','400000','0','Male','0','100','Between 0 to 4 lac')";
                    // Each insert is its own call with no transaction. A failure here leaves the
                    // rows already written in place and ends the method through the rethrow at the
                    // bottom.
                    eTime_ExecuteNonQuery(query);

                    // The Female copy of each band must match the Male row's amounts and
                    // percentage. If only one of the pair is changed, the two genders get
                    // different slabs for the same income.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','0','400000','0','Female','0','100','Between 0 to 4 lac')";
                    eTime_ExecuteNonQuery(query);

                    // The execute call for this row is at the end of the same line, after the
                    // statement text, not on a line of its own. Deleting that line when editing
                    // the text would drop the execution as well, and this band would not be
                    // written.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','400001','800000','5','Male','0','100','Between 4 to 8 lac')"; eTime_ExecuteNonQuery(query);

                    // Same layout as the row above: the statement and its execute call share one
                    // line.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','400001','800000','5','Female','0','100','Between 4 to 8 lac')"; eTime_ExecuteNonQuery(query);

                    // Worked example: a taxable amount of 1000000 lies between 800001 and 1200000,
                    // so the matching rows carry a DeductionPercentage of 10.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','800001','1200000','10','Male','0','100','Between 8 to 12 lac')";
                    eTime_ExecuteNonQuery(query);

                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','800001','1200000','10','Female','0','100','Between 8 to 12 lac')";
                    eTime_ExecuteNonQuery(query);

                    // Band from 1200001 to 1600000 at 15 percent. Its minimum is one more than the
                    // 1200000 maximum of the band before, which keeps the sequence gap-free.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','1200001','1600000','15','Male','0','100','Between 12 to 16 lac')";
                    eTime_ExecuteNonQuery(query);

                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','1200001','1600000','15','Female','0','100','Between 12 to 16 lac')";
                    eTime_ExecuteNonQuery(query);

                    // Band from 1600001 to 2000000 at 20 percent, again written for Male and then
                    // Female.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','1600001','2000000','20','Male','0','100','Between 16 to 20 lac')";
                    eTime_ExecuteNonQuery(query);
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','1600001','2000000','20','Female','0','100','Between 16 to 20 lac')";
                    eTime_ExecuteNonQuery(query);
                    // Band from 2000001 to 2400000 at 25 percent. For example, 2200000 falls here
                    // and not in the 20 percent band, whose maximum is 2000000.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','2000001','2400000','25','Male','0','100','Between 20 to 24 lac')";
                    eTime_ExecuteNonQuery(query);
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','2000001','2400000','25','Female','0','100','Between 20 to 24 lac')";
                    eTime_ExecuteNonQuery(query);
                    // The top band starts at 2400001 and is capped at 15000000 instead of being
                    // left open. An amount above 15000000 therefore lies within none of these
                    // fourteen rows.
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','2400001','15000000','30','Male','0','100','above 24 lac')";
                    eTime_ExecuteNonQuery(query);
                    query = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge,SlabRemarks)   " +
                        "Values('" + CurrentYear + "','2400001','15000000','30','Female','0','100','above 24 lac')";
                    eTime_ExecuteNonQuery(query);
                }
                #endregion


                // The old-regime rebate has its own guard on FinancialYear. It stores one row: a
                // rebate of 12500 for taxable amounts from 0 to 500000, with 7 and 4 in the
                // surcharge and education cess percentage columns.
                query = "select count(*) from PRoll_TaxRebate where FinancialYear=" + CurrentYear;
                if (eTime_ExecuteScalarInt(query) == 0)
                {

                    //Rebate upto Rs. 5 lakh, TDS=0
                    query = "Insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage," +
                        "EducationCessPercentage,FinancialYear,OlRegimeFinancialYear)    Values('12500','0','500000','7','4','" + CurrentYear + "',2019)";
                    eTime_ExecuteNonQuery(query);

                }

                #region New Regime Data

                // The new-regime rebate sits in a separate table with its own guard, so either
                // regime's rebate can exist for the year without the other.
                query = "select count(*) from PRoll_TaxRebate_NewRegime where FinancialYear=" + CurrentYear;
                if (eTime_ExecuteScalarInt(query) == 0)
                {

                    // One row: a rebate of 60000 for taxable amounts from 0 to 1200000, with the
                    // same 7 and 4 percentages as the old-regime row. Unlike that insert, this one
                    // names no OlRegimeFinancialYear column. For example, a taxable amount of
                    // 1000000 lies inside this row's range but above the old-regime maximum of
                    // 500000.
                    query = "Insert into PRoll_TaxRebate_NewRegime(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage," +
                        "EducationCessPercentage,FinancialYear)    Values('60000','0','1200000','7','4','" + CurrentYear + "')";
                    eTime_ExecuteNonQuery(query);

                }
                #endregion


                #region Old chapter vi A data 

                //proll_tdsExemption
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='PF Deduction'";
                // From here on, each exemption has its own guard on both the year and the exact
                // ExemptionName, so a rerun adds only the names still missing for the year. The
                // name in the count query and the name in the insert must match character for
                // character. If one is edited without the other, every rerun inserts another copy
                // of that row.
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // All Chapter VI A rows in this group store 150000.00 in both
                    // SeprateExemptionLimit and MaxExemptionLimit, with DeductionPercentage and
                    // MaxExemptionOfGross at 0.00. This first row is the only one of them that
                    // leaves ExcelExemptionCategory empty. Every later Chapter VI A row carries a
                    // key in that column.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('PF Deduction','150000.00','C. Deduction Under Chapter VI A','','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - 5 year Fixed Deposit in Schedule Bank'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The ExcelExemptionCategory value is a compact key for the row, separate from
                    // the display name in ExemptionName. Changing one does not change the other.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - 5 year Fixed Deposit in Schedule Bank','150000.00','C. Deduction Under Chapter VI A','5yearFixedDepositInScheduleBank','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Childrean Education'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // Like its neighbours, this row repeats the 150000.00 limit in both columns
                    // and belongs to category 'C. Deduction Under Chapter VI A'.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Childrean Education','150000.00','C. Deduction Under Chapter VI A','ChildreanEducation','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Deposit in NSC'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Deposit in NSC','150000.00','C. Deduction Under Chapter VI A','DepositInNSC','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Interest on NSC Reinvested'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Interest on NSC Reinvested','150000.00','C. Deduction Under Chapter VI A','InterestOnNSCReinvested','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Life Insurance Premium'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // Another row of category C with the shared 150000.00 limits. Its guard checks
                    // only the name and year, so the values can differ from an existing row
                    // without the guard noticing.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Life Insurance Premium','150000.00','C. Deduction Under Chapter VI A','LifeInsurancePremium','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Mutual Fund'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Mutual Fund','150000.00','C. Deduction Under Chapter VI A','MutualFund','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Principal Loan Repayment(Housing Loan)'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Principal Loan Repayment(Housing Loan)','150000.00','C. Deduction Under Chapter VI A','PrincipalLoanRepaymentHousingLoan','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Public Provident Fund'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The ExcelExemptionCategory here is stored with a leading space before
                    // PublicProvidentFund. Any exact comparison against this key must include that
                    // space.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Public Provident Fund','150000.00','C. Deduction Under Chapter VI A',' PublicProvidentFund','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Stamp Duty & Registration Fee'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Stamp Duty & Registration Fee','150000.00','C. Deduction Under Chapter VI A','StampDutyAndRegistrationFee','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - ULIP of UTI/LIC'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This row's ExcelExemptionCategory also begins with a space, which an exact
                    // match on the key must include.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - ULIP of UTI/LIC','150000.00','C. Deduction Under Chapter VI A',' ULIPOfUTI_LIC','150000.00','" + CurrentYear + "','0.00','0.00','')";

                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - SUKANYA SAMRIDDHI ACCOUNT'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - SUKANYA SAMRIDDHI ACCOUNT','150000.00','C. Deduction Under Chapter VI A','SukanyaSamriddhiAccountScheme','150000.00','" + CurrentYear + "','0.00','0.00','')";

                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCC - Contribution to Pension Fund'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The 80CCC row is filed under the same category C as the 80C rows above and
                    // carries the same 150000.00 limits.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80CCC - Contribution to Pension Fund','150000.00','C. Deduction Under Chapter VI A','80CCC','150000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }

                // From this row on, most entries have their own category letter and limits instead
                // of the shared category C values. This one stores 25000.00 in both limit columns
                // under category D.
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCG - Rajiv Ghandhi Equity Saving Scheme'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80CCG - Rajiv Ghandhi Equity Saving Scheme','25000.00','D. Rajiv Ghandhi Equity Saving Scheme','80CCG','25000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                // The 80D rows share category 'E. Medical Inurance Premium' and a
                // MaxExemptionLimit of 100000.00, while each has a smaller SeprateExemptionLimit.
                // This row and the parents-below-60 row in the next block store 25000.00.
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Medical Insurance Premium for Individual below 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Medical Insurance Premium for Individual below 60 years','25000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremium','100000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Mediclaim Premium for Parents below 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Mediclaim Premium for Parents below 60 years','25000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforDependents','100000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80DD - Medical Treatment/Insurance for Handicapped Dependents'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The handicapped-dependents row stores 100000.00 in both limit columns under
                    // category F.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80DD - Medical Treatment/Insurance for Handicapped Dependents','100000.00','F. Medical Treatment for Handicapped Dependents','80DD','100000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80E - Interest on Education Loan'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This row stores 999999999.00 in both limit columns. The 80GGC, 80G and
                    // employer NPS rows further down use 99999999.00, which has one digit fewer,
                    // so the values are not the same.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80E - Interest on Education Loan','999999999.00','G. Interest on Education Loan','80E','999999999.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80U ? Permanent Physical Disability'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The question mark in '80U ? Permanent Physical Disability' is part of the
                    // stored name. It appears the same way in the guard and the insert, so any
                    // lookup by this name must use it too.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80U ? Permanent Physical Disability','100000.00','H. Permanent Physical Disability','80U','100000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Deposit in NSS'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // From this row on, most inserts write 'Description6' into Description instead
                    // of leaving it empty. The guard does not look at Description, so the two
                    // forms never collide.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Deposit in NSS','150000.00','C. Deduction Under Chapter VI A','DepositInNSS','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Deposit in Post Office Savings Schemes'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // Category C again, with 150000.00 in both limit columns. The key
                    // 'PostOfficeSavingsSchemes' differs from the 'PostOfficeDeposit' key of the
                    // five-year time deposit row below, so the two rows stay separate.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Deposit in Post Office Savings Schemes','150000.00','C. Deduction Under Chapter VI A','PostOfficeSavingsSchemes','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Equity Linked Savings Scheme ( ELSS )'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Equity Linked Savings Scheme ( ELSS )','150000.00','C. Deduction Under Chapter VI A','EquityLinkedSavingsScheme','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Infrastructure Bonds'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Infrastructure Bonds','150000.00','C. Deduction Under Chapter VI A','InfrastructureBonds','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Kisan Vikas Patra (KVP)'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Kisan Vikas Patra (KVP)','150000.00','C. Deduction Under Chapter VI A','KisanVikasPatra','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Long term Infrastructure Bonds'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Long term Infrastructure Bonds','150000.00','C. Deduction Under Chapter VI A','LongTermInfrastructureBonds','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - NABARD Rural Bonds'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This row and the rows after it keep the category C pattern of 150000.00
                    // limits and 0.00 percentages.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - NABARD Rural Bonds','150000.00','C. Deduction Under Chapter VI A','NABARDRuralBonds','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - National Pension Scheme'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - National Pension Scheme','150000.00','C. Deduction Under Chapter VI A','NationalPensionScheme','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - NHB Scheme'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - NHB Scheme','150000.00','C. Deduction Under Chapter VI A','NHBScheme','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Post Office Time deposit for 5 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Post Office Time deposit for 5 years','150000.00','C. Deduction Under Chapter VI A','PostOfficeDeposit','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80C - Pradhan Mantri Suraksha Bima Yojana','150000.00','C. Deduction Under Chapter VI A','PradhanMantriSurakshaBimaYojana','150000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCD1 - Contribution to NPS'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The 80CCD1 row stores 50000.00 in both limit columns under its own category
                    // 'L. 80CCD1(B)', apart from the 150000.00 of category C.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80CCD1 - Contribution to NPS','50000.00','L. 80CCD1(B)','ContributionToNPS','50000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80TTA - Interest on Deposits in Savings Account below 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The 80TTA row stores 10000.00 in both limit columns under category 'M.
                    // 80TTA'.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80TTA - Interest on Deposits in Savings Account below 60 years','10000.00','M. 80TTA','InterestOnDepositsInSavingsAccount','10000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80TTB - Interest on Deposits in Savings Account above 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The 80TTB row uses the same category and the same ExcelExemptionCategory key
                    // as the 80TTA row above. It differs from that row only in ExemptionName and
                    // in its 50000.00 limits.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80TTB - Interest on Deposits in Savings Account above 60 years','50000.00','M. 80TTA','InterestOnDepositsInSavingsAccount','50000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80EE - Interest on Housing Loan'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // In the 80EE row, ExemptionCategory and ExcelExemptionCategory both hold the
                    // full exemption name, and the limit is 50000.00.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80EE - Interest on Housing Loan','50000.00','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000.00','" + CurrentYear + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Preventive Health Care for Dependant Parents below 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The preventive health care row for parents has a SeprateExemptionLimit of
                    // 5000.00 within category E's 100000.00.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Preventive Health Care for Dependant Parents below 60 years','5000.00','E. Medical Inurance Premium','80D_PreventiveHealthCareDependantParents','100000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Medical Bills - Senior Citizen'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The senior citizen medical bills row stores 50000.00 within category E's
                    // 100000.00 MaxExemptionLimit.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Medical Bills - Senior Citizen','50000.00','E. Medical Inurance Premium','80D_MedicalBillsVerySeniorCitizen','100000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80GGC-Donation to Political Parties'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The 80GGC row stores 99999999.00 in both limit columns under category
                    // 'J.Donation to Political Parties'.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80GGC-Donation to Political Parties','99999999.00','J.Donation to Political Parties','80GGC','99999999.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80DDB - Expense for Medical Treatment below 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80DDB - Expense for Medical Treatment below 60 years','40000.00','I. Expense for Medical Treatment','80DDB','40000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80DDB - Expense for Medical Treatment above 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80DDB - Expense for Medical Treatment above 60 years','100000.00','I. Expense for Medical Treatment','80DDB','100000.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-Donations with 100% deduction without any qualifying limit'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The four 80G rows share category 'K.80G Donation' and 99999999.00 limits.
                    // They differ only in DeductionPercentage and MaxExemptionOfGross, which here
                    // are 0.00 and 0.00.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80G-Donations with 100% deduction without any qualifying limit','99999999.00','K.80G Donation','80G_DonationsWith100DeductionWithoutAnyQualifyingLimit','99999999.00','" + CurrentYear + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-Donations with 50% deduction without any qualifying limit'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This 80G row stores 50.00 as DeductionPercentage and 0.00 as
                    // MaxExemptionOfGross.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80G-Donations with 50% deduction without any qualifying limit','99999999.00','K.80G Donation','80G_DonationsWith50DeductionWithoutAnyQualifyingLimit','99999999.00','" + CurrentYear + "','50.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-100% deduction subject to 10% of adjusted gross total income'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This 80G row stores 100.00 and 10.00. For an adjusted gross total income of
                    // 500000, the 10 percent figure in its name works out to 50000.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80G-100% deduction subject to 10% of adjusted gross total income','99999999.00','K.80G Donation','80G_DonationsWith100DeductionWith10PerQualifyingLimit','99999999.00','" + CurrentYear + "','100.00','10.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80G-50% deduction subject to 10% of adjusted gross total income'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This 80G row stores 50.00 and 10.00. It is the only 80G row with both
                    // percentage columns set to non-round-hundred values.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80G-50% deduction subject to 10% of adjusted gross total income','99999999.00','K.80G Donation','80G_DonationsWith50DeductionWith10PerQualifyingLimit','99999999.00','" + CurrentYear + "','50.00','10.00','Description6')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Mediclaim Premium for Parents above 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The four 80D rows from here write '0' rather than '0.00' into the two
                    // percentage columns. Their limits are 50000.00 or 5000.00 within category E's
                    // 100000.00.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Mediclaim Premium for Parents above 60 years','50000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforDependentsAbove60','100000.00','" + CurrentYear + "','0','0','')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Mediclaim Premium for Individual above 60 years'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Mediclaim Premium for Individual above 60 years','50000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforIndividualAbove60','100000.00','" + CurrentYear + "','0','0','')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Preventive Health Care for Individual'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The individual preventive health care row stores 5000.00 within category E,
                    // like the parents' version above, but under a different
                    // ExcelExemptionCategory key.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Preventive Health Care for Individual','5000.00','E. Medical Inurance Premium','80D_PreventiveHealthCareIndividualAbove60Years','100000.00','" + CurrentYear + "','0','0','')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80D - Medical Bills - above 60 years - Individual'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80D - Medical Bills - above 60 years - Individual','50000.00','E. Medical Inurance Premium','80D_MedicalBillsSeniorCitizenIndividual','100000.00','" + CurrentYear + "','0','0','')";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80GG - Deduction for Rent Paid'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // This block uses INSERT with a SELECT of constants instead of VALUES, and
                    // writes the numbers and the year without quotes. It still adds exactly one
                    // row: 500000 in both limit columns under category 'L. Deduction for Rent
                    // Paid'.
                    query = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, " +
                       "EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) " +
                       "SELECT  '80GG - Deduction for Rent Paid', 500000.00, 'L. Deduction for Rent Paid', '80GG_DeductionforRentPaid', 500000, " + CurrentYear + ", 0, 0, 'Description6'";
                    eTime_ExecuteNonQuery(query);
                }

                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80EEB - Interest paid on loan taken for the purchase of electric vehicle'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The 80EEB row stores 150000.00 in both limit columns under category N. Its
                    // Description is a long literal. Because it is spliced between single quotes,
                    // any apostrophe added to that text would end the SQL string early.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  " +
                        "Values('80EEB - Interest paid on loan taken for the purchase of electric vehicle', '150000.00', 'N. Deduction for electric vehicle', " +
                        "'80EEB_DeductionforElectricVehicle', '150000.00', '" + CurrentYear + "', '0', '0', 'In the union budget 2019, the government has announced an incentive for purchase electric vehicle. In the budget speech, the finance minister has stated that advanced battery and registered e-vehicles will be incentivised under the scheme. A new section 80EEB has been introduced allowing a deduction for interest paid on loan taken for the purchase of electric vehicles from the AY 2020-21')";
                    eTime_ExecuteNonQuery(query);
                }
                query = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear + " and ExemptionName='80CCD(2)-Contributions made by the employer towards NPS'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // The employer NPS row stores 99999999.00 limits. Its category name also
                    // starts with 'L.', as do the 80CCD1 and rent rows, but the three category
                    // strings differ as a whole.
                    query = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)     Values('80CCD(2)-Contributions made by the employer towards NPS', '99999999.00', 'L. 80CCD(2)-Contributions made by the employer towards NPS', '80CCD(2)_EmployerNPSContribution', '99999999.00', '" + CurrentYear + "', '0', '0', 'Contributions made by the employer towards NPS')";
                    eTime_ExecuteNonQuery(query);
                }
                #endregion



                //PRoll_TDSStanderedDeduction
                query = "select count(*) from PRoll_TDSStanderedDeduction where EffectiveFinancialYear=" + CurrentYear;
                // The old-regime standard deduction is one row of 50000 per year, with its own
                // guard. The integer constant is concatenated inside quotes in the same way as the
                // year.
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    //standered deduction amount in budget 2024 is new
                    query = "Insert into PRoll_TDSStanderedDeduction(DeductionAmount,EffectiveFinancialYear)    Values('" + 50000 + "','" + CurrentYear + "')";
                    eTime_ExecuteNonQuery(query);
                }

                //New Regime standered deduction amount in budget 2024 is new
                query = "select count(*) from PRoll_TDSStanderedDeduction_NewRegime where EffectiveFinancialYear=" + CurrentYear;
                // The new-regime standard deduction has its own table and guard, with one row of
                // 75000 per year. For example, a year may end up with both 50000 and 75000 stored,
                // one per regime.
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "Insert into PRoll_TDSStanderedDeduction_NewRegime(DeductionAmount,EffectiveFinancialYear)    Values('" + 75000 + "','" + CurrentYear + "')";
                    eTime_ExecuteNonQuery(query);
                }


                #region Surchage rates 

                // The surcharge guards compare FinancialYear against a quoted year, while the
                // inserts below write the year unquoted. Every band takes its EffectiveFrom from
                // the current year's begin date.
                query = "select count(*) from SurchargeRates_NewRegime where FinancialYear='" + CurrentYear + "'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    // Four new-regime bands: 5000000 to 10000000 at 10, 10000001 to 20000000 at
                    // 15, 20000001 to 50000000 at 25, and 50000001 to 90000000 at 25. For example,
                    // an amount of 15000000 lies in the second band, so its row gives 15.
                    query = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','5000000.00','10000000.00','10.00'," + CurrentYear + ",'Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQuery(query);

                    query = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','10000001.00','20000000.00','15.00'," + CurrentYear + ",'Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQuery(query);

                    query = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','20000001.00','50000000.00','25.00'," + CurrentYear + ",'Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(query);

                    // The top new-regime band keeps 25, the same rate as the band below, and is
                    // capped at 90000000. An amount above that cap lies in none of the four rows.
                    query = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','50000001.00','90000000.00','25.00'," + CurrentYear + ",'Above Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(query);
                    //output tax = TDS4 + Surcharge + Education cess, Surcharge 10% and 15% is applicable for old regime too
                }
                // The old-regime table gets the same four ranges and the same EffectiveFrom. Only
                // the top band's rate differs: 37 here against 25 in the new-regime table.
                query = "select count(*) from SurchargeRates where FinancialYear='" + CurrentYear + "'";
                if (eTime_ExecuteScalarInt(query) == 0)
                {
                    query = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                       "Values('" + CurrentFinancialYearBeginDate + "','5000000.00','10000000.00','10.00'," + CurrentYear + ",'Above Rs. 50 Lakh and up to Rs. 1 Crore')";
                    eTime_ExecuteNonQuery(query);

                    query = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','10000001.00','20000000.00','15.00'," + CurrentYear + ",'Above Rs. 1 Crore and up to Rs. 2 Crore')";
                    eTime_ExecuteNonQuery(query);

                    query = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','20000001.00','50000000.00','25.00'," + CurrentYear + ",'Above Rs. 2 Crore and up to Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(query);

                    // For example, an amount of 60000000 falls in this band and is stored with a
                    // rate of 37 here, but 25 in the new-regime table.
                    query = "insert into SurchargeRates(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate,FinancialYear,SlabRemarks) " +
                        "Values('" + CurrentFinancialYearBeginDate + "','50000001.00','90000000.00','37.00'," + CurrentYear + ",'Above Rs. 5 Crore')";
                    eTime_ExecuteNonQuery(query);
                }
                #endregion

                // The settings reader is built from this instance's _tenantDbContext and
                // objSessionSystemUser, so the flag comes through the same context that the
                // seeding above used.
                SettingsDAL clSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                //Read setting for current Financial Year Declaration data carry forward from previous Financial Year record
                bool bCarryForward = clSettingsDAL.GetSettingsScalerBool("PRoll_MasterCompany", "IsCarryForwardDeclaration", "");
                // Carry-forward runs only when the IsCarryForwardDeclaration flag is true, and
                // only after every table above has been seeded for CurrentYear. It receives both
                // years. If the flag is false, the method ends with the master data written and no
                // carry-forward.
                if (bCarryForward == true)
                {
                    UpdateEmployeeTDSExemptionCarryForward(CurrentYear, PreviousYear);
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows the same exception object with its original stack trace,
                // so the caller sees the SQL or settings call that failed.
                throw;
            }
        }

    }
}
