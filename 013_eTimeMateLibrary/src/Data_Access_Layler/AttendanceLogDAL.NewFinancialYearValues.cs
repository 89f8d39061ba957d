/*
 * Rolls payroll tax setup and employee tax declarations forward from one financial year into the
 * next. The single method first seeds several year-keyed master tables with fixed rows: income tax
 * slabs, the tax rebate, TDS exemption types and the standard deduction. Count queries guard these
 * inserts, so rows that already exist for CurrentYear are left as they are and a rerun adds only
 * what is missing. It then copies each working employee's previous-year exemption declarations
 * onto the same-named current-year exemption. It also spreads one previous-year rent row across
 * every month of the new year. One try block wraps every step, so the first exception stops all
 * later steps without being reported.
 */
using eTimeMate;
using System;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class AttendanceLogDAL : DatabaseGlobal
    {
        /// <summary>
        /// CurrentYear keys every row written. PreviousYear is read only in two places: to find the
        /// exemption declarations to copy and to locate the rent row that seeds the monthly rent
        /// table. Nothing here checks that PreviousYear is CurrentYear minus one; any two year
        /// values are used as given. The method returns nothing and gives no sign of how many rows
        /// it wrote or whether it stopped early.
        /// </summary>
        public void UpdateNewFinancialYearValues(int CurrentYear, int PreviousYear)
        {
            // Each statement is sent through the eTime_ helpers on its own, and the shown code
            // opens no transaction around them. If any query throws, execution jumps to the empty
            // catch at the end. Rows inserted before that point stay in the database, and nothing
            // after it runs. A rerun resumes cleanly because every insert below is preceded by an
            // existence check.
            try
            {
                string FinancialYearBeginDate1 = CommonFunction.GetFinancialYearBeginDateByYear(PreviousYear);
                // Only the previous year's end date is read later. It picks the single month whose
                // rent row is copied forward into the new year.
                string FinancialYearEndDate1 = CommonFunction.GetFinancialYearEndDateByYear(PreviousYear);

                // These two strings bound the monthly rent loop further down. Both pass through
                // Convert.ToDateTime, so whatever format CommonFunction returns must parse under
                // the current culture, or the loop throws and the catch ends the method.
                string FinancialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(CurrentYear);
                string FinancialYearEndDate = CommonFunction.GetFinancialYearEndDateByYear(CurrentYear);
                // The whole slab table for the year is guarded as one group. If even one slab row
                // already exists for CurrentYear, none of the twelve below are inserted, so a
                // partly filled slab set is never completed by a rerun.
                string _strQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=" + CurrentYear.ToString() + "";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // Slabs come in Male/Female pairs with identical bands, age range 0 to 100,
                    // and six bands in all. The bands run 0 to 250000 at 0, 250001 to 500000 at 5,
                    // 500001 to 750000 at 10, 750001 to 1000000 at 15, 1000001 to 1250000 at 20,
                    // 1250001 to 1500000 at 25, and 1500001 to 8000000 at 30. All values are sent
                    // as quoted text and left to the database to convert.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','0','250000','0','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','0','250000','0','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    // Each band's minimum is the previous band's maximum plus one. Whole amounts
                    // therefore fall in exactly one band: 250000 belongs to the first band and
                    // 250001 to the second.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','250001','500000','5','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','250001','500000','5','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    // Same band, third pair: 500001 to 750000 at a DeductionPercentage of 10,
                    // inserted for Male and then for Female.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','500001','750000','10','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','500001','750000','10','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    // Fourth pair: 750001 to 1000000 at 15, again one row per gender with the full
                    // 0 to 100 age range.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','750001','1000000','15','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','750001','1000000','15','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    // Fifth pair: 1000001 to 1250000 at 20. The male and female rows stay
                    // identical apart from the Gender text.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','1000001','1250000','20','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','1000001','1250000','20','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    // Sixth pair: 1250001 to 1500000 at 25, following the same
                    // one-above-previous-maximum pattern.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','1250001','1500000','25','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','1250001','1500000','25','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    // The top band ends at 8000000. No row inserted here covers amounts above that
                    // figure, so a lookup against these slabs alone would find nothing for larger
                    // incomes.
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','1500001','8000000','30','Male','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                    _strQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)   Values('" + CurrentYear.ToString() + "','1500001','8000000','30','Female','0','100')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                // The rebate table is treated as holding one row per FinancialYear. A single
                // existing row for CurrentYear blocks the insert.
                _strQuery = "select count(*) from PRoll_TaxRebate where FinancialYear=" + CurrentYear.ToString() + "";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The row sets a rebate of 12500 for taxable amounts from 0 to 500000, with
                    // SurchargePercentage 7 and EducationCessPercentage 4. The last column is an
                    // unquoted integer literal written unchanged every year; unlike FinancialYear,
                    // it is not derived from CurrentYear.
                    _strQuery = "Insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear,OlRegimeFinancialYear)    Values('12500','0','500000','7','4','" + CurrentYear.ToString() + "',2019)";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                // From here on, each exemption type is checked by the pair
                // (EffectiveFinancialYear, ExemptionName), so a rerun fills in only the names
                // still absent. The name in the count query and the name in the insert must match
                // character for character. If they differ, the check never finds the row and a
                // duplicate is inserted on every run.
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='PF Deduction'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // Every exemption row fills the same nine columns. SeprateExemptionLimit and
                    // MaxExemptionLimit are the two caps. DeductionPercentage and
                    // MaxExemptionOfGross are 0 except for the 80G donation rows further down.
                    // This first row leaves ExcelExemptionCategory and Description empty.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('PF Deduction','150000.00','C. Deduction Under Chapter VI A','','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - 5 year Fixed Deposit in Schedule Bank'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The 80C rows share the category 'C. Deduction Under Chapter VI A' and
                    // 150000.00 for both limits. They differ only in ExemptionName and
                    // ExcelExemptionCategory.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - 5 year Fixed Deposit in Schedule Bank','150000.00','C. Deduction Under Chapter VI A','5yearFixedDepositInScheduleBank','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Childrean Education'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The ExemptionName spelling here is the key matched both by this check and by
                    // the declaration copy further down. Renaming it in one place but not the
                    // others breaks the match.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Childrean Education','150000.00','C. Deduction Under Chapter VI A','ChildreanEducation','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Deposit in NSC'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This is another 80C row with the shared 150000.00 limits. Its
                    // ExcelExemptionCategory is a compact form of the name without spaces.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Deposit in NSC','150000.00','C. Deduction Under Chapter VI A','DepositInNSC','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Interest on NSC Reinvested'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This follows the same 80C pattern. Only the name and the Excel category
                    // change from the rows around it.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Interest on NSC Reinvested','150000.00','C. Deduction Under Chapter VI A','InterestOnNSCReinvested','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Life Insurance Premium'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The 80C life insurance row uses the same shared category and limits as the
                    // other 80C rows.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Life Insurance Premium','150000.00','C. Deduction Under Chapter VI A','LifeInsurancePremium','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Mutual Fund'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The 80C mutual fund row has the same limits and an empty Description, like
                    // the rows above it.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Mutual Fund','150000.00','C. Deduction Under Chapter VI A','MutualFund','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Principal Loan Repayment(Housing Loan)'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The ExemptionName contains parentheses, and they are part of the exact text
                    // the count query compares against.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Principal Loan Repayment(Housing Loan)','150000.00','C. Deduction Under Chapter VI A','PrincipalLoanRepaymentHousingLoan','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Public Provident Fund'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The ExcelExemptionCategory stored here begins with a space character. Code
                    // that compares this column against text must include that leading space to
                    // match this row.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Public Provident Fund','150000.00','C. Deduction Under Chapter VI A',' PublicProvidentFund','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Stamp Duty & Registration Fee'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The ExemptionName contains an ampersand inside the SQL literal, and the
                    // ExcelExemptionCategory spells it out as 'And'.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Stamp Duty & Registration Fee','150000.00','C. Deduction Under Chapter VI A','StampDutyAndRegistrationFee','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - ULIP of UTI/LIC'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The ExcelExemptionCategory also begins with a space here, and the name
                    // contains a slash. Both characters are stored exactly as written.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - ULIP of UTI/LIC','150000.00','C. Deduction Under Chapter VI A',' ULIPOfUTI_LIC','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - SUKANYA SAMRIDDHI ACCOUNT'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The name is upper case. A case-sensitive comparison on ExemptionName would
                    // treat it as different from a mixed-case spelling.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - SUKANYA SAMRIDDHI ACCOUNT','150000.00','C. Deduction Under Chapter VI A','SukanyaSamriddhiAccountScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80CCC - Contribution to Pension Fund'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // 80CCC stays in the shared 80C category with 150000.00 limits, but its
                    // ExcelExemptionCategory is just the section code.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80CCC - Contribution to Pension Fund','150000.00','C. Deduction Under Chapter VI A','80CCC','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80CCG - Rajiv Ghandhi Equity Saving Scheme'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This row leaves the 80C category for its own category, with 25000.00 for
                    // both limits.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80CCG - Rajiv Ghandhi Equity Saving Scheme','25000.00','D. Rajiv Ghandhi Equity Saving Scheme','80CCG','25000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Medical Insurance Premium for Individual below 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The first 80D row keeps a SeprateExemptionLimit of 25000.00 but a
                    // MaxExemptionLimit of 100000.00. Several 80D rows below share the 100000.00
                    // maximum while each keeps its own separate limit.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Medical Insurance Premium for Individual below 60 years','25000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremium','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Mediclaim Premium for Parents below 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This uses the same 25000.00 / 100000.00 pair and the same 'E. Medical
                    // Inurance Premium' category text as the individual row. Category matching
                    // elsewhere must use that exact spelling.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Mediclaim Premium for Parents below 60 years','25000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforDependents','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80DD - Medical Treatment/Insurance for Handicapped Dependents'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // 80DD has its own category, with 100000.00 for both limits.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80DD - Medical Treatment/Insurance for Handicapped Dependents','100000.00','F. Medical Treatment for Handicapped Dependents','80DD','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80E - Interest on Education Loan'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // 999999999.00 is the largest limit written in this method. It gives the
                    // education loan interest row a cap far above any other row here.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80E - Interest on Education Loan','999999999.00','G. Interest on Education Loan','80E','999999999.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80U ? Permanent Physical Disability'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The '?' in this name is stored literally. Both the count query and the
                    // insert carry the same character, and that keeps the rerun guard working.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80U ? Permanent Physical Disability','100000.00','H. Permanent Physical Disability','80U','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Deposit in NSS'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // From this row on, most inserts write the literal 'Description6' into
                    // Description, while the rows above write an empty string.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Deposit in NSS','150000.00','C. Deduction Under Chapter VI A','DepositInNSS','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Deposit in Post Office Savings Schemes'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This is an 80C row in the shared category with the same 150000.00 limits and
                    // 'Description6'.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Deposit in Post Office Savings Schemes','150000.00','C. Deduction Under Chapter VI A','PostOfficeSavingsSchemes','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Equity Linked Savings Scheme ( ELSS )'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The name contains parentheses and spaces around the abbreviation. These are
                    // part of the exact-match key.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Equity Linked Savings Scheme ( ELSS )','150000.00','C. Deduction Under Chapter VI A','EquityLinkedSavingsScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Infrastructure Bonds'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This is the infrastructure bonds row. The longer 'Long term' variant below
                    // is a separate name and gets its own row.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Infrastructure Bonds','150000.00','C. Deduction Under Chapter VI A','InfrastructureBonds','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Kisan Vikas Patra (KVP)'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This 80C row has the same limits and Description. The abbreviation in
                    // parentheses is part of the name.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Kisan Vikas Patra (KVP)','150000.00','C. Deduction Under Chapter VI A','KisanVikasPatra','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Long term Infrastructure Bonds'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This is separate from the shorter 'Infrastructure Bonds' row because the
                    // check compares the full ExemptionName, not a prefix.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Long term Infrastructure Bonds','150000.00','C. Deduction Under Chapter VI A','LongTermInfrastructureBonds','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - NABARD Rural Bonds'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // Another row in the 80C group with the shared 150000.00 limits.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - NABARD Rural Bonds','150000.00','C. Deduction Under Chapter VI A','NABARDRuralBonds','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - National Pension Scheme'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This National Pension Scheme row sits in the 80C category. The 80CCD1
                    // contribution further down is a different row with its own category.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - National Pension Scheme','150000.00','C. Deduction Under Chapter VI A','NationalPensionScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - NHB Scheme'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // Another 80C row following the same pattern.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - NHB Scheme','150000.00','C. Deduction Under Chapter VI A','NHBScheme','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Post Office Time deposit for 5 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The Excel category is shortened to 'PostOfficeDeposit' and no longer mirrors
                    // the full name.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Post Office Time deposit for 5 years','150000.00','C. Deduction Under Chapter VI A','PostOfficeDeposit','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The last of the 80C group. It still uses the shared category and 150000.00
                    // limits.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80C - Pradhan Mantri Suraksha Bima Yojana','150000.00','C. Deduction Under Chapter VI A','PradhanMantriSurakshaBimaYojana','150000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80CCD1 - Contribution to NPS'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // 80CCD1 has its own category 'L. 80CCD1(B)' and 50000.00 for both limits,
                    // separate from the 80C total.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80CCD1 - Contribution to NPS','50000.00','L. 80CCD1(B)','ContributionToNPS','50000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80TTA - Interest on Deposits in Savings Account below 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The two 80TTA rows share category and ExcelExemptionCategory. They differ
                    // only in ExemptionName and limits: 10000.00 for this row, 40000.00 for the
                    // next.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80TTA - Interest on Deposits in Savings Account below 60 years','10000.00','M. 80TTA','InterestOnDepositsInSavingsAccount','10000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80TTA - Interest on Deposits in Savings Account above 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The ExcelExemptionCategory is the same as the row above, so only
                    // ExemptionName or the limit tells these two rows apart.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80TTA - Interest on Deposits in Savings Account above 60 years','40000.00','M. 80TTA','InterestOnDepositsInSavingsAccount','40000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80EE - Interest on Housing Loan'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The 80EE row uses its full name as ExemptionName, ExemptionCategory and
                    // ExcelExemptionCategory. Its Description is empty.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80EE - Interest on Housing Loan','50000.00','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000.00','" + CurrentYear.ToString() + "','0.00','0.00','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Preventive Health Care for Dependant Parents below 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The preventive health care row has a separate limit of 5000.00 within the
                    // shared 100000.00 80D maximum.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Preventive Health Care for Dependant Parents below 60 years','5000.00','E. Medical Inurance Premium','80D_PreventiveHealthCareDependantParents','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Medical Bills - Senior Citizen'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The name says 'Senior Citizen', but the ExcelExemptionCategory uses
                    // 'VerySeniorCitizen'. The limits are 50000.00 separate and 100000.00 maximum.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Medical Bills - Senior Citizen','50000.00','E. Medical Inurance Premium','80D_MedicalBillsVerySeniorCitizen','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80GGC-Donation to Political Parties'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // 99999999.00 has one digit fewer than the education-loan limit. It is the cap
                    // used for the 80GGC row and the four 80G rows.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80GGC-Donation to Political Parties','99999999.00','J.Donation to Political Parties','80GGC','99999999.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80DDB - Expense for Medical Treatment below 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The two 80DDB rows share category and ExcelExemptionCategory '80DDB'. The
                    // below-60 row is capped at 40000.00.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80DDB - Expense for Medical Treatment below 60 years','40000.00','I. Expense for Medical Treatment','80DDB','40000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80DDB - Expense for Medical Treatment above 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The above-60 variant is capped at 100000.00 and is distinguished from the
                    // row above only by name and limit.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80DDB - Expense for Medical Treatment above 60 years','100000.00','I. Expense for Medical Treatment','80DDB','100000.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80G-Donations with 100% deduction without any qualifying limit'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This is the first of four 80G rows. The last two columns before Description
                    // encode each variant: this one keeps DeductionPercentage and
                    // MaxExemptionOfGross at 0.00.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80G-Donations with 100% deduction without any qualifying limit','99999999.00','K.80G Donation','80G_DonationsWith100DeductionWithoutAnyQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','0.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80G-Donations with 50% deduction without any qualifying limit'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This variant sets DeductionPercentage to 50.00 and MaxExemptionOfGross to
                    // 0.00, matching the 50% wording in its name.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80G-Donations with 50% deduction without any qualifying limit','99999999.00','K.80G Donation','80G_DonationsWith50DeductionWithoutAnyQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','50.00','0.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80G-100% deduction subject to 10% of adjusted gross total income'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This variant sets DeductionPercentage 100.00 and MaxExemptionOfGross 10.00,
                    // the two figures in its name.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80G-100% deduction subject to 10% of adjusted gross total income','99999999.00','K.80G Donation','80G_DonationsWith100DeductionWith10PerQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','100.00','10.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80G-50% deduction subject to 10% of adjusted gross total income'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The final 80G variant sets 50.00 and 10.00, again matching the percentages
                    // in its name.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80G-50% deduction subject to 10% of adjusted gross total income','99999999.00','K.80G Donation','80G_DonationsWith50DeductionWith10PerQualifyingLimit','99999999.00','" + CurrentYear.ToString() + "','50.00','10.00','Description6')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Mediclaim Premium for Parents above 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The last columns are written as '0' rather than '0.00', with an empty
                    // Description. The database receives the same numeric value either way.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Mediclaim Premium for Parents above 60 years','50000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforDependentsAbove60','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Mediclaim Premium for Individual above 60 years'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This individual-above-60 row uses 50000.00 separate and 100000.00 maximum,
                    // like the parents-above-60 row.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Mediclaim Premium for Individual above 60 years','50000.00','E. Medical Inurance Premium','80D_MedicalInsurancePremiumforIndividualAbove60','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Preventive Health Care for Individual'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The name has no age, but the ExcelExemptionCategory mentions 'Above60Years'.
                    // The separate limit is 5000.00.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Preventive Health Care for Individual','5000.00','E. Medical Inurance Premium','80D_PreventiveHealthCareIndividualAbove60Years','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80D - Medical Bills - above 60 years - Individual'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // The Excel category here differs from the earlier 'Medical Bills - Senior
                    // Citizen' row, so the two stay distinct in both columns.
                    _strQuery = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80D - Medical Bills - above 60 years - Individual','50000.00','E. Medical Inurance Premium','80D_MedicalBillsSeniorCitizenIndividual','100000.00','" + CurrentYear.ToString() + "','0','0','')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                _strQuery = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentYear.ToString() + " and ExemptionName='80GG - Deduction for Rent Paid'";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // This insert uses INSERT ... SELECT of literal values instead of VALUES. It
                    // still adds exactly one row, with numbers and the year unquoted. The
                    // 500000.00 limit applies to both caps.
                    _strQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80GG - Deduction for Rent Paid', 500000.00, 'L. Deduction for Rent Paid', '80GG_DeductionforRentPaid', 500000, " + CurrentYear.ToString() + ", 0, 0, 'Description6'";
                    eTime_ExecuteNonQuery(_strQuery);
                }
                //Insert Records For Selected Financial Year Using Previous Financial Year Data
                _strQuery = "select * from PRoll_EmployeeTDSExemption where  FinancialYear=" + PreviousYear.ToString() + "";
                // This copy runs after all exemption master rows for CurrentYear are written,
                // because it maps each old exemption to its current-year counterpart. Any
                // exemption that was not seeded above, and does not otherwise exist for
                // CurrentYear, is skipped for every employee.
                foreach (System.Data.DataRow _drPreviousYar in eTime_ReturnDataTable(_strQuery).Rows)
                {
                    // EmployeeId and TDSExemptionId are kept as text and pasted straight into
                    // later SQL strings.
                    string _EmployeeId = _drPreviousYar["EmployeeId"].ToString();
                    string _PreviousTDSExemptionId = _drPreviousYar["TDSExemptionId"].ToString();
                    // A NULL amount is carried forward as 0, so an undeclared amount becomes an
                    // explicit zero in the new year.
                    decimal _DeclaredAmount = _drPreviousYar["DeclaredAmount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(_drPreviousYar["DeclaredAmount"]);
                    decimal _ActualAmount = _drPreviousYar["ActualAmount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(_drPreviousYar["ActualAmount"]);
                    // A fresh EmployeeDAL is built for every declaration row. An employee with ten
                    // declarations is therefore looked up ten times.
                    EmployeeDAL _objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    // The comparison is an exact, case-sensitive match on "Working". Declarations
                    // of employees with any other status are not copied.
                    if (_objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(_EmployeeId)).Status == "Working")
                    {
                        // The mapping goes by name. The subquery takes the previous exemption's
                        // ExemptionName, and the outer query finds the current-year row with that
                        // same name. For example, an old row named '80C - Mutual Fund' maps to
                        // whichever current-year row carries that exact name.
                        _strQuery = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName=(select ExemptionName from PRoll_TDSExemption where TDSExemptionId=" + _PreviousTDSExemptionId + ") and EffectiveFinancialYear=" + CurrentYear.ToString() + "";
                        int _CurrnetYearTDSExemptionId = eTime_ExecuteScalarInt(_strQuery);
                        // The code treats a result of zero or less as no matching exemption in
                        // CurrentYear and copies nothing for that declaration.
                        if (_CurrnetYearTDSExemptionId > 0)
                        {
                            // If the employee already has this exemption for CurrentYear, the copy
                            // is skipped. Amounts entered for the new year are never overwritten,
                            // and a rerun adds no duplicates.
                            _strQuery = "Select count(*) from PRoll_EmployeeTDSExemption where EmployeeId=" + _EmployeeId + " and FinancialYear=" + CurrentYear.ToString() + " and TDSExemptionId=" + _CurrnetYearTDSExemptionId.ToString();
                            if (eTime_ExecuteScalarInt(_strQuery) == 0)
                            {
                                // Declared and actual amounts carry over unchanged, but
                                // IsProofSubmitted is reset to 0 so the new year starts without
                                // proof.
                                _strQuery = "insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted) Values(" + _EmployeeId + "," + CurrentYear.ToString() + "," + _CurrnetYearTDSExemptionId.ToString() + "," + _DeclaredAmount.ToString() + "," + _ActualAmount.ToString() + ",0)";
                                eTime_ExecuteNonQuery(_strQuery);
                            }
                        }
                    }
                }
                // The rent pass selects employees by RecordStatus=1 and Status='Working' directly
                // in SQL. This differs from the per-row status lookup used for exemptions above.
                _strQuery = "select EmployeeId from Employees where  RecordStatus=1 and Status='Working'";
                foreach (System.Data.DataRow _dr in eTime_ReturnDataTable(_strQuery).Rows)
                {
                    string _EmployeeId = _dr["EmployeeId"].ToString();
                    // Copies only the rent row whose RentPaidMonth equals the first day of the
                    // previous financial year's final month. An employee with rent rows for other
                    // months but none on that date gets no rent rows for the new year.
                    DateTime _PrevYearEnd = Convert.ToDateTime(FinancialYearEndDate1).Date;
                    // The month key is the first day of the month containing the previous year's
                    // end date. For an end date in month M of year Y, the lookup is for day 1 of M
                    // in Y.
                    _strQuery = "select * from Proll_EmployeeMonthlyRentPaid where  EmployeeId=" + _EmployeeId + " and RentPaidMonth=#" + new DateTime(_PrevYearEnd.Year, _PrevYearEnd.Month, 1).ToString("yyyy-MM-dd") + "#";
                    System.Data.DataTable _dtEmployeeRentHistoryForMonth = eTime_ReturnDataTable(_strQuery);
                    // If several rows match that month, only the first row returned is used as the
                    // template.
                    if (_dtEmployeeRentHistoryForMonth.Rows.Count > 0)
                    {
                        System.Data.DataRow _dr1 = _dtEmployeeRentHistoryForMonth.Rows[0];
                        if (_dr1 != null)
                        {
                            decimal _RentPaidAmount = _dr1["RentPaidAmount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(_dr1["RentPaidAmount"]);
                            decimal _DeclaredAmount = _dr1["DeclaredAmount"] == System.DBNull.Value ? 0 : Convert.ToDecimal(_dr1["DeclaredAmount"]);
                            // NULL IsMetro becomes 0. The value is read as a 16-bit integer and
                            // stored in an int for the insert.
                            int _IsMetro = _dr1["IsMetro"] == System.DBNull.Value ? 0 : Convert.ToInt16(_dr1["IsMetro"]);

                            DateTime _sDate = Convert.ToDateTime(FinancialYearBeginDate).Date;
                            DateTime _eDate = Convert.ToDateTime(FinancialYearEndDate).Date;
                            // The loop starts at the current year's begin date and advances one
                            // month at a time, stopping once past the end date. A begin date on
                            // day 1 with an end date on the last day eleven months later gives
                            // twelve iterations. The begin date's day-of-month is kept in each
                            // RentPaidMonth. AddMonths clamps a day 31 to the month's last day,
                            // and later steps keep that clamped day.
                            for (DateTime _CurrDate = _sDate; _CurrDate <= _eDate; _CurrDate = _CurrDate.AddMonths(1))
                            {
                                // Each month is checked on its own, so months already present for
                                // the employee are kept and only missing months receive the
                                // template values.
                                _strQuery = "Select EmployeeMonthlyRentPaidId from Proll_EmployeeMonthlyRentPaid where EmployeeId=" + _EmployeeId + " and RentPaidMonth=#" + _CurrDate.ToString("yyyy-MM-dd") + "#";
                                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                                {
                                    // Every missing month gets the same rent, declared amount and
                                    // metro flag taken from the template row.
                                    _strQuery = "Insert into Proll_EmployeeMonthlyRentPaid(EmployeeId,RentPaidMonth,RentPaidAmount,DeclaredAmount,IsMetro) values(" + _EmployeeId + ",'" + _CurrDate.ToString("yyyy-MM-dd") + "','" + _RentPaidAmount.ToString() + "','" + _DeclaredAmount.ToString() + "'," + _IsMetro.ToString() + ")";
                                    eTime_ExecuteNonQuery(_strQuery);
                                }
                            }
                        }
                    }
                }

                // The standard deduction is treated as one row per EffectiveFinancialYear. An
                // existing row for CurrentYear is left unchanged.
                _strQuery = "select count(*) from PRoll_TDSStanderedDeduction where EffectiveFinancialYear=" + CurrentYear.ToString() + "";
                if (eTime_ExecuteScalarInt(_strQuery) == 0)
                {
                    // 50000.ToString() yields the text 50000, quoted like the year, so the row
                    // stores a deduction amount of 50000.
                    _strQuery = "Insert into PRoll_TDSStanderedDeduction(DeductionAmount,EffectiveFinancialYear)    Values('" + 50000.ToString() + "','" + CurrentYear.ToString() + "')";
                    eTime_ExecuteNonQuery(_strQuery);
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
