/*
 * Computes an employee's taxable income for the financial year held in class state and leaves the
 * results in shared fields such as TotalTaxableIncome, TotalExemptedAmount and
 * StanderedDeductionAmount. Under the old regime, exemption categories are processed one at a
 * time. Each employee item is capped by its declared amount and its own limit. Medical premiums
 * get age-based 80D caps, and employer NPS is capped through GetNPSEmployerContrDeductibleAmount.
 * Each category total is capped by its master limit and added to AllchapterITExemptionExceptHRA,
 * followed by house property, the standard deduction and finally 80G items, whose limits depend on
 * the income left at that point. Under the new regime only the employer NPS deduction and the
 * new-regime standard deduction are subtracted, and deductible amounts go both to
 * Proll_EmployeeTDSExemption and to the already loaded objtmpEmployeeTDSExemptionDataTable.
 */
using System.Web.Mvc;
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using log4net;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Device.Location;
using NCalc;
using Microsoft.CSharp;
using MoreLinq;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Globalization;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        private void CalculateTaxableIncome(String SalaryMonth, String EmployeeId)
        {
            // EmployeeId is normalised to plain digits once, so every query and DataTable filter
            // below that concatenates it gets an integer; text that is not an integer throws here,
            // before any update runs.
            EmployeeId = ToNumericLiteral(EmployeeId);
            bool IsCarrForwardLastYearNSavings = false;
            String Query = "", ExemptionName = "";
            Query = @"select IsCarryForwardLastYearSettings from PRoll_MasterCompany";

            IsCarrForwardLastYearNSavings = SmartOfficePayroll_ExecuteScalarBool(Query, "");

            int LastFinancialYear = FinancialYear;

            // IsNewTaxRegime picks one of two independent paths; both set TotalExemptedAmount,
            // StanderedDeductionAmount and TotalTaxableIncome.
            if (IsNewTaxRegime == false)
            {
                #region Old TaxRegime
                // 80G rows are left out because their limits are a share of taxable income, which
                // is only known after every other deduction; they are handled in the 80G region
                // further down. The rows land in the shared objPRoll_TDSExemptionDataTable, which
                // the loop below empties as it goes.
                Query = @"select * from PRoll_TDSExemption where EffectiveFinancialYear=" + FinancialYear + " and ExemptionName Not  like '%80G-%'";
                SmartOfficePayroll_FillDataTable(Query, "", objPRoll_TDSExemptionDataTable, "");

                decimal Declaration80DAmount = 0m;
                decimal Exemption80DAmount = 0m;

                // With no master rows for the year, no category totals are added and the running
                // total is used as it stands.
                if (objPRoll_TDSExemptionDataTable.Rows.Count > 0)
                {
                    // Acts as a loop that runs while rows remain: i is forced to 0 at the top and
                    // end of each pass, and all master rows of the processed category are removed,
                    // so each pass takes the first remaining row's category. After the end reset,
                    // i++ makes i 1, and the loop goes on only while Count is at least 1. Example:
                    // rows in categories A, A, B give one pass for A, which removes two rows, then
                    // one for B, then Count is 0 and the loop stops.
                    for (int i = 0; i <= (objPRoll_TDSExemptionDataTable.Rows.Count); i++)
                    {
                        #region for
                        i = 0;

                        DataRow objPRoll_TDSExemptionDataTableRow = objPRoll_TDSExemptionDataTable.Rows[i];
                        string ExemptionCategory = "";
                        string MaxExemptionLimit = "";
                        int TDSExemptionId = 0;

                        ExemptionCategory = Convert.ToString(objPRoll_TDSExemptionDataTableRow["ExemptionCategory"]);
                        MaxExemptionLimit = Convert.ToString(objPRoll_TDSExemptionDataTableRow["MaxExemptionLimit"]);
                        TDSExemptionId = Convert.ToInt16(objPRoll_TDSExemptionDataTableRow["TDSExemptionId"]);

                        // Sub-items come from the master table, not the employee table, with
                        // TDSExemptionId 1 excluded, so only items defined for this financial year
                        // are visited.
                        DataRow[] objSubExemptionDataTableRow = objPRoll_TDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + ExemptionCategory + "'");
                        foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow)
                        {
                            int SubTDSExemptionId = 0;
                            decimal SeprateExemptionLimit = 0m;
                            decimal ExemptionActualAmount = 0m;
                            decimal DeclaredAmount;
                            decimal deductionPercentage = 0m;
                            decimal MaxExemptionOfGross = 0m;
                            SubTDSExemptionId = Convert.ToInt16(objSubExemptionRow["TDSExemptionId"]);
                            // A null separate limit falls back to 99999.
                            SeprateExemptionLimit = objSubExemptionRow["SeprateExemptionLimit"] == DBNull.Value ? 99999 : Convert.ToDecimal(objSubExemptionRow["SeprateExemptionLimit"]);
                            ExemptionName = Convert.ToString(objSubExemptionRow["ExemptionName"]);
                            MaxExemptionOfGross = objSubExemptionRow["MaxExemptionOfGross"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["MaxExemptionOfGross"]);

                            deductionPercentage = objSubExemptionRow["DeductionPercentage"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["DeductionPercentage"]);
                            // The employee's own row for the item; items the employee has no row
                            // for are skipped, so nothing is written for them.
                            DataRow objtmpEmployeeTDSDataRow = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId).FirstOrDefault();
                            if (objtmpEmployeeTDSDataRow != null)
                            {
                                ExemptionActualAmount = Convert.ToDecimal(objtmpEmployeeTDSDataRow["ActualAmount"]);
                                DeclaredAmount = Convert.ToDecimal(objtmpEmployeeTDSDataRow["DeclaredAmount"]);
                            }
                            else
                                continue;

                            // The deductible figure starts as ActualAmount capped at
                            // DeclaredAmount, e.g. actual 60000 and declared 50000 give 50000.
                            if (ExemptionActualAmount > DeclaredAmount)
                                ExemptionActualAmount = DeclaredAmount;

                            // The capped value is written to the database and to the matching
                            // in-memory row, so the category total at the end of this pass, which
                            // reads DeductibleAmount from memory, sees the same figure.
                            Query = @"update Proll_EmployeeTDSExemption set DeductibleAmount=" + ExemptionActualAmount + " where TDSExemptionId="
                                + SubTDSExemptionId + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
                            SmartOfficePayroll_ExecuteNonQuery(Query, "");


                            DataRow objtmpRow = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear).FirstOrDefault();
                            if (objtmpRow != null)
                            {
                                objtmpRow["DeductibleAmount"] = ExemptionActualAmount;
                            }



                            // When the capped amount is still above the item's own limit,
                            // ActualAmount and DeductibleAmount are lowered to that limit in the
                            // database and in memory alike.
                            if (ExemptionActualAmount > SeprateExemptionLimit)
                            {
                                writelog("SeprateExemptionLimit - " + SeprateExemptionLimit);

                                DataRow objtmpTRow = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId).FirstOrDefault();
                                if (objtmpTRow != null)
                                {
                                    objtmpTRow["ActualAmount"] = SeprateExemptionLimit;
                                    objtmpTRow["DeductibleAmount"] = SeprateExemptionLimit;
                                }

                                // ActualAmount is overwritten too, so later reads of ActualAmount,
                                // such as the 80D group sums below, see the limited figure; the
                                // local ExemptionActualAmount is not lowered, so the log line
                                // after this block shows the value before the limit.
                                Query = @"update Proll_EmployeeTDSExemption set ActualAmount=" + SeprateExemptionLimit + @",DeductibleAmount=" + SeprateExemptionLimit 
                                    + " where TDSExemptionId=" + SubTDSExemptionId + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
                                SmartOfficePayroll_ExecuteNonQuery(Query, "");
                            }
                            writelog(ExemptionName + " ExemptionActualAmount - " + ExemptionActualAmount + " SeprateExemptionLimit - " + SeprateExemptionLimit);
                        }

                        // Snapshot of the running total before this category is added, used at the
                        // end of the pass to isolate what the medical category contributed.
                        decimal Actual80DTotalDeducitibleAmount = AllchapterITExemptionExceptHRA;


                        #region MedicalInsurance

                        // This exact category text selects the 80D handling; a master category
                        // with any other spelling skips it and gets only the plain category total.
                        if (ExemptionCategory == "E. Medical Inurance Premium")
                        {
                            #region PH_IndividualAbove60YearsAmt
                            // Declared preventive check-up amounts for self and parents are pooled
                            // and held to 5000 combined by trimming ActualAmount on the first row
                            // large enough to absorb the excess. Example: declared 3000 and 4000
                            // give 7000, an excess of 2000; the 3000 row covers it, so its
                            // ActualAmount becomes 1000. If no single row is at least the excess,
                            // no row changes.
                            decimal PH_IndividualAbove60YearsAmt = 0m;
                            DataRow[] objSubExemptionDataTableRowPH = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and  ExcelExemptionCategory in ('80D_PreventiveHealthCareIndividualAbove60Years','80D_PreventiveHealthCareDependantParents')");
                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRowPH)
                            {
                                decimal PH_IndividualAbove60YearsActualAmt = objSubExemptionRow["DeclaredAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["DeclaredAmount"]);

                                PH_IndividualAbove60YearsAmt += PH_IndividualAbove60YearsActualAmt;
                            }
                            if (PH_IndividualAbove60YearsAmt > 5000)
                            {
                                decimal lastSubmitionAmt = PH_IndividualAbove60YearsAmt - 5000;
                                foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRowPH)
                                {
                                    decimal Amt = objSubExemptionRow["DeclaredAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["DeclaredAmount"]);

                                    if (Amt >= lastSubmitionAmt)
                                    {
                                        objSubExemptionRow["ActualAmount"] = Amt - lastSubmitionAmt;
                                        break;
                                    }
                                }
                            }
                            #endregion

                            // Fixed 80D ceilings: 25000 for the under-60 self and parent groups
                            // and 50000 for the groups with someone aged 60 or above; the
                            // Declaration values are used for self and the Exemption values for
                            // parents.
                            Declaration80DAmount = 25000;
                            decimal Declaration80DAmountForParents = 50000;
                            Exemption80DAmount = 25000;
                            decimal Exemption80DAmountForParents = 50000;

                            // Four overlapping groupings of the employee's rows by
                            // ExcelExemptionCategory: self under 60, self 60 or above, parents
                            // under 60 and parents 60 or above, with the preventive check-up
                            // categories in more than one group. Their ActualAmount sums, after
                            // the limits applied earlier in this pass, feed the caps below.
                            DataRow[] objSubExemptionDataTableRow80D_MedicalPRemiumSelf = objtmpEmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremium','80D_PreventiveHealthCareIndividualAbove60Years')");
                            DataRow[] objSubExemptionDataTableRow80D_MedicalPRemiumSelfParents = objtmpEmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremiumforIndividualAbove60','80D_PreventiveHealthCareIndividualAbove60Years','80D_MedicalBillsSeniorCitizenIndividual')");

                            DataRow[] objSubExemptionDataTableRow80D_MedicalPRemiumParents = objtmpEmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremiumforDependents','80D_PreventiveHealthCareDependantParents')");
                            DataRow[] objSubExemptionDataTableRow80D_MedicalPRemiumParentsParents = objtmpEmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory in ('80D_MedicalInsurancePremiumforDependentsAbove60','80D_PreventiveHealthCareDependantParents','80D_MedicalBillsVerySeniorCitizen')");

                            decimal TotalMedicalremiumForSelf = 0m;
                            decimal TotalMedicalremiumForSelfParents = 0m;
                            decimal TotalMedicalremiumForParents = 0m;
                            decimal TotalMedicalremiumForParentsParents = 0m;

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumSelf)
                                TotalMedicalremiumForSelf += objSubExemptionRow["ActualAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["ActualAmount"]);

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumSelfParents)
                                TotalMedicalremiumForSelfParents += objSubExemptionRow["ActualAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["ActualAmount"]);

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumParents)
                                TotalMedicalremiumForParents += objSubExemptionRow["ActualAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["ActualAmount"]);

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumParentsParents)
                                TotalMedicalremiumForParentsParents += objSubExemptionRow["ActualAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["ActualAmount"]);

                            // Only the bucket matching the employee's age is capped; one of the
                            // two self buckets is dropped below.
                            if (TotalMedicalremiumForSelf > Declaration80DAmount && EmployeeAge < 60)
                                TotalMedicalremiumForSelf = Declaration80DAmount;
                            else if (TotalMedicalremiumForSelfParents > Declaration80DAmountForParents && EmployeeAge >= 60)
                                TotalMedicalremiumForSelfParents = Declaration80DAmountForParents;


                            // Parent caps do not depend on EmployeeAge; because of the else, the
                            // senior parent total is capped only when the under-60 parent total is
                            // within 25000.
                            if (TotalMedicalremiumForParents > Exemption80DAmount)
                                TotalMedicalremiumForParents = Exemption80DAmount;
                            else if (TotalMedicalremiumForParentsParents > Exemption80DAmountForParents)
                                TotalMedicalremiumForParentsParents = Exemption80DAmountForParents;

                            // The under-60 and above-60 groupings share rows, so keeping both
                            // would count the preventive check-up twice; for those 60 or over the
                            // larger total wins, otherwise a non-zero under-60 total wins.
                            if (EmployeeAge >= 60 && TotalMedicalremiumForSelfParents > TotalMedicalremiumForSelf)
                                TotalMedicalremiumForSelf = 0;
                            else if (TotalMedicalremiumForSelf > 0)
                                TotalMedicalremiumForSelfParents = 0;

                            // A non-zero under-60 parent total always replaces the senior parent
                            // total, whichever is larger.
                            if (TotalMedicalremiumForParents > 0)
                                TotalMedicalremiumForParentsParents = 0;

                            // Example: age 45, self premium 30000 capped to 25000, parents 20000
                            // and senior parents 20000; the senior total is dropped, giving 25000
                            // + 20000 = 45000.
                            decimal TotalMedicalremium = TotalMedicalremiumForSelf + TotalMedicalremiumForSelfParents + TotalMedicalremiumForParents + TotalMedicalremiumForParentsParents;

                            // The medical total skips the category cap below and goes straight
                            // into the running total.
                            AllchapterITExemptionExceptHRA += TotalMedicalremium;

                            // DeductibleAmount in all four groupings is zeroed in memory only, so
                            // the category sum below does not count the medical items a second
                            // time; the values written to the database earlier in this pass stay
                            // as they were.
                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumSelf)
                                objSubExemptionRow["DeductibleAmount"] = 0;

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumSelfParents)
                                objSubExemptionRow["DeductibleAmount"] = 0;

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumParents)
                                objSubExemptionRow["DeductibleAmount"] = 0;

                            foreach (DataRow objSubExemptionRow in objSubExemptionDataTableRow80D_MedicalPRemiumParentsParents)
                                objSubExemptionRow["DeductibleAmount"] = 0;
                        }

                        #endregion

                        #region NPS

                        // The helper recomputes this row's DeductibleAmount in memory and in the
                        // database; its return value is not needed here because the category total
                        // below reads that in-memory value.
                        if (ExemptionCategory == "L. 80CCD(2)-Contributions made by the employer towards NPS")
                        {
                            DataRow NPSCCD2_EmployerContri = objtmpEmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory = '80CCD(2)_EmployerNPSContribution'").FirstOrDefault();
                            GetNPSEmployerContrDeductibleAmount(NPSCCD2_EmployerContri, EmployeeId, SalaryMonth, "L. 80CCD(2)-Contributions made by the employer towards NPS");

                        }
                        #endregion
                        decimal TotalExemptionAmount = 0;
                        // Category total of the employee rows' in-memory DeductibleAmount, with
                        // null counted as 0.
                        DataRow[] allRowsOfMainCategory = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + ExemptionCategory + "'");
                        foreach (DataRow objtmpExemptionTDSRow in allRowsOfMainCategory)
                            TotalExemptionAmount += objtmpExemptionTDSRow["DeductibleAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objtmpExemptionTDSRow["DeductibleAmount"]);


                        // The category total is capped by the master limit, if it has one.
                        if (MaxExemptionLimit != "" && TotalExemptionAmount > Convert.ToDecimal(MaxExemptionLimit))
                        {
                            writelog(ExemptionCategory + " - Qualify Limit " + TotalExemptionAmount + " - MaxExemptionLimit " + MaxExemptionLimit);
                            TotalExemptionAmount = Convert.ToDecimal(MaxExemptionLimit);
                        }

                        writelog(ExemptionCategory + " - Qualify Limit " + TotalExemptionAmount);

                        // The running total is a field that this method only adds to, so its value
                        // on entry is part of the result.
                        AllchapterITExemptionExceptHRA += TotalExemptionAmount;

                        // Removing every master row of this category is what moves the loop on; a
                        // category left behind would be taken again on the next pass.
                        DataRow[] dr2 = objPRoll_TDSExemptionDataTable.Select("ExemptionCategory='" + ExemptionCategory + "'");
                        foreach (DataRow dr in dr2)
                            objPRoll_TDSExemptionDataTable.Rows.Remove(dr);

                        i = 0;
                        if (ExemptionCategory == "E. Medical Inurance Premium")
                        {
                            // The medical premium total plus whatever this category's other rows
                            // contributed, i.e. everything added to the running total during this
                            // pass.
                            Section80DTotalDeducitibleAmount = AllchapterITExemptionExceptHRA - Actual80DTotalDeducitibleAmount;
                        }

                        #endregion ForEnd
                    }
                }

                // TotalExemptedAmount takes only the category deductions; house property and the
                // standard deduction are not added to it, and 80G is added later.
                TotalExemptedAmount = AllchapterITExemptionExceptHRA;

                decimal DeductionUnderSection24LetOut = 0, DeductionUnderSection24SelfOccupied = 0;
                // House property figures are read from their own tables only when the employee has
                // no Section 24 exemption item with a positive ActualAmount.
                int count = SmartOfficePayroll_ExecuteScalarInt(@"select 1 from PRoll_EmployeeTDSExemption 
                inner join PRoll_TDSExemption on PRoll_EmployeeTDSExemption.TDSExemptionId=PRoll_TDSExemption.TDSExemptionId 
                where EmployeeId="
                + EmployeeId + " and FinancialYear=" + FinancialYear + " and ExemptionCategory like '%Deduction Under Section 24%' and ActualAmount>0", "");

                if (count == 0)
                {
                    #region is Income from house property

                    DeductionUnderSection24LetOut = SmartOfficePayroll_ExecuteScalarDecimal(@"select ITDeductionAmount from PRoll_EmployeeLetOutHouseProperty where EmployeeId=" +
                        EmployeeId + " and FinancialYear=" + FinancialYear, "");

                    // A let-out loss is negative and is limited to MaxLossOnPropertyAmount, e.g.
                    // -250000 with a limit of 200000 becomes -200000; a positive let-out income is
                    // left unchanged.
                    if (-DeductionUnderSection24LetOut > MaxLossOnPropertyAmount) DeductionUnderSection24LetOut = -MaxLossOnPropertyAmount;

                    DeductionUnderSection24SelfOccupied = SmartOfficePayroll_ExecuteScalarDecimal(@"select TotalEligibleDeduction from PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId=" +
                        EmployeeId + " and FinancialYear=" + FinancialYear, "");

                    // Self-occupied deduction and a let-out loss both lower income, and the same
                    // net amount is added to the deductions. Example: self-occupied 150000 and
                    // let-out -200000 lower IncomeAfterIPlusJ by 350000 and raise
                    // AllchapterITExemptionExceptHRA by 350000; a let-out income of 50000 would
                    // instead lower the deductions.
                    IncomeAfterIPlusJ = IncomeAfterIPlusJ - DeductionUnderSection24SelfOccupied + DeductionUnderSection24LetOut;

                    AllchapterITExemptionExceptHRA = AllchapterITExemptionExceptHRA + DeductionUnderSection24SelfOccupied - DeductionUnderSection24LetOut;
                    #endregion

                }


                writelog(" DeductionUnderChapter6A  - " + TotalExemptedAmount);
                writelog(" DeductionUnderSection24LetOut -  " + DeductionUnderSection24LetOut);
                writelog(" DeductionUnderSection24SelfOccupied -  " + DeductionUnderSection24SelfOccupied);
                writelog(" AllchapterITExemptionExceptHRA except 80G - " + AllchapterITExemptionExceptHRA);

                // Annual income less all deductions so far, then less the standard deduction; it
                // is clamped at zero so the 80G limits, which are a share of it, cannot go
                // negative.
                TotalTaxableIncome = TotalannualIncomeas - AllchapterITExemptionExceptHRA;

                //Calculate the StandedDeductionAmount;
                Query = "Select DeductionAmount from PRoll_TDSStanderedDeduction where EffectiveFinancialYear=" + FinancialYear;

                StanderedDeductionAmount = SmartOfficePayroll_ExecuteScalarDecimal(Query, "");

                TotalTaxableIncome -= StanderedDeductionAmount;

                writelog(" Taxable Income for 80G - " + TotalTaxableIncome);

                if (TotalTaxableIncome < 0)
                    TotalTaxableIncome = 0;

                #region 80G
                DataTable objPRoll_TDSExemptionDataTable80G = new DataTable();
                Query = @"select * from PRoll_TDSExemption where EffectiveFinancialYear=" + FinancialYear + " and ExemptionName   like '%80G-%'";
                SmartOfficePayroll_FillDataTable(Query, "", objPRoll_TDSExemptionDataTable80G, "");
                decimal Total80GDeducitible = 0m;
                foreach (DataRow objSubExemptionRow in objPRoll_TDSExemptionDataTable80G.Rows)
                {
                    // Without a master limit an 80G item is capped at 999999.
                    decimal MaxExemptionLimit80G = objSubExemptionRow["MaxExemptionLimit"] == DBNull.Value ? 999999 : Convert.ToDecimal(objSubExemptionRow["MaxExemptionLimit"]);
                    decimal deductionPercentage = objSubExemptionRow["DeductionPercentage"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["DeductionPercentage"]);
                    decimal MaxExemptionOfGross = objSubExemptionRow["MaxExemptionOfGross"] == DBNull.Value ? 0m : Convert.ToDecimal(objSubExemptionRow["MaxExemptionOfGross"]);
                    ExemptionName = Convert.ToString(objSubExemptionRow["ExemptionName"]);
                    int SubTDSExemptionId = Convert.ToInt16(objSubExemptionRow["TDSExemptionId"]);

                    // When MaxExemptionOfGross is set, the limit becomes that percentage of the
                    // income before 80G, halved for the item with the 50%-deduction text in its
                    // name. Example: income 800000 and 10 give 80000, halved to 40000.
                    if (MaxExemptionOfGross > 0)
                    {
                        MaxExemptionLimit80G = (TotalTaxableIncome * MaxExemptionOfGross) / 100;
                        if (ExemptionName.Contains("50% deduction subject to 10% of adjusted gross total income"))
                            MaxExemptionLimit80G = MaxExemptionLimit80G / 2;
                    }
                    // For each 80G item the employee has a row for: ActualAmount capped at
                    // DeclaredAmount (nulls as 0), scaled by DeductionPercentage when set, then
                    // capped at the limit. Example: actual and declared 100000 at 50% give 50000,
                    // cut to a 40000 limit.
                    DataRow objtmpEmployeeTDSDataRow = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId=" + SubTDSExemptionId).FirstOrDefault();
                    if (objtmpEmployeeTDSDataRow != null)
                    {
                        decimal ExemptionActualAmount = objtmpEmployeeTDSDataRow["ActualAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objtmpEmployeeTDSDataRow["ActualAmount"]);
                        decimal DeclaredAmount = objtmpEmployeeTDSDataRow["DeclaredAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(objtmpEmployeeTDSDataRow["DeclaredAmount"]);
                        if (ExemptionActualAmount > DeclaredAmount)
                            ExemptionActualAmount = DeclaredAmount;

                        decimal TempEamout = ExemptionActualAmount;

                        if (deductionPercentage > 0)
                            TempEamout = (TempEamout * deductionPercentage) / 100;

                        if (TempEamout > MaxExemptionLimit80G)
                            TempEamout = MaxExemptionLimit80G;

                        writelog(ExemptionName + " - Actual Amount -" + ExemptionActualAmount + " and MaxExemptionLimit - " + MaxExemptionLimit80G + " and Exempted Amount " + TempEamout);

                        // Only the database row is updated for 80G; the in-memory row's
                        // DeductibleAmount stays as it was.
                        Query = @"update Proll_EmployeeTDSExemption set DeductibleAmount=" + TempEamout + " where TDSExemptionId="
                            + SubTDSExemptionId + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;

                        SmartOfficePayroll_ExecuteNonQuery(Query, "");
                        Total80GDeducitible += TempEamout;
                    }
                }

                // TotalExemptedAmount now holds the category deductions plus 80G.
                TotalExemptedAmount += Total80GDeducitible;

                writelog("ITExemption for 80G - " + Total80GDeducitible);

                // Every 80G limit above used the same income base, because this subtraction
                // happens only after the loop; the result is clamped at zero again.
                TotalTaxableIncome -= Total80GDeducitible;
                if (TotalTaxableIncome < 0)
                    TotalTaxableIncome = 0;
                #endregion
                #endregion
            }
            #region New TaxRegime
            else
            {
                #region 80CCD(2)
                // Passing null makes the helper find the employee's NPS row itself; with no such
                // row it returns 0 and writes nothing.
                decimal deductible80CCD2Amount = GetNPSEmployerContrDeductibleAmount(null, EmployeeId, SalaryMonth, "L. 80CCD(2)-Contributions made by the employer towards NPS");
                TotalExemptedAmount = deductible80CCD2Amount;

                writelog("NPSEmployerDeductionAmount-->" + deductible80CCD2Amount);

                #endregion

                //Calculate the StandedDeductionAmount;
                Query = "Select DeductionAmount from PRoll_TDSStanderedDeduction_NewRegime where EffectiveFinancialYear=" + FinancialYear;
                StanderedDeductionAmount = SmartOfficePayroll_ExecuteScalarDecimal(Query, "");
                // New-regime taxable income is annual income less the employer NPS deduction and
                // the new-regime standard deduction for the financial year.
                TotalTaxableIncome = TotalannualIncomeas - deductible80CCD2Amount - StanderedDeductionAmount;
            }
            #endregion

        }

        /// <summary>
        /// Caps the employer NPS contribution on the employee's 80CCD(2) row at a percentage of the
        /// year's Basic plus DA salary, stores the result in memory and in the database, and
        /// returns it; with no such row it returns 0 without querying.
        /// </summary>
        public decimal GetNPSEmployerContrDeductibleAmount(DataRow NPSCCD2_EmployerContri, string EmployeeId, string SalaryMonth, string ExemptionCategory)
        {
            long Actual80CCD2OnEmployerNPSAmount = 0;
            if (NPSCCD2_EmployerContri == null)
                NPSCCD2_EmployerContri = objtmpEmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory = '80CCD(2)_EmployerNPSContribution'").FirstOrDefault();

            decimal Total80CCD2DeductibleAmount = 0;
            if (NPSCCD2_EmployerContri != null)
            {
                EmployeeId = ToNumericLiteral(EmployeeId);
                string SalaryMonthLiteral = ToStringLiteralContent(SalaryMonth);
                // ActualAmount must hold a number; Convert.ToInt64 rounds it to a whole amount,
                // which is the starting deductible figure.
                Actual80CCD2OnEmployerNPSAmount = Convert.ToInt64(NPSCCD2_EmployerContri["ActualAmount"]);
                Total80CCD2DeductibleAmount = Actual80CCD2OnEmployerNPSAmount;
                // Basic and DA actually paid this financial year from the start month up to and
                // including SalaryMonth, for heads of the employee's salary structure mapped to
                // the Tax - Basic or Tax - DA references.
                string Query = string.Format(@"Select sum(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadId in (Select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId in 
                (select TDSRefId from PRoll_TDSRef where TDSRef in ('Tax - Basic', 'Tax - DA')) and ValidTo>= '{0}' and SalaryStructureId = {1}) and SalaryMonthYear between '{2}' and '{3}' 
                and EmployeeId = {4} and SalaryMonthYear<='{5}'", FinalcialYearBeginMonth, SalaryStructureId, FinalcialYearBeginMonth, FinalcialYearEndMonth, EmployeeId, SalaryMonthLiteral);
                decimal TotalBasicDAEarnedAmountTiilNow = SmartOfficePayroll_ExecuteScalarDecimal(Query, "");

                // Monthly theoretical Basic plus DA for SalaryMonth only; it is multiplied by
                // RemainingMonth to project the rest of the year. Example: 300000 paid so far,
                // 50000 a month and 6 remaining months give 600000.
                Query = string.Format(@"Select sum(SalaryHeadAmount) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails 
                where SalaryHeadId in (Select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId in 
                (select TDSRefId from PRoll_TDSRef where TDSRef in ('Tax - Basic', 'Tax - DA')) and ValidTo>= '{0}' and SalaryStructureId = {1}) and SalaryMonthYear between '{2}' and '{3}' 
                and EmployeeId = {4} and SalaryMonthYear='{5}'", FinalcialYearBeginMonth, SalaryStructureId, FinalcialYearBeginMonth, FinalcialYearEndMonth, EmployeeId, SalaryMonthLiteral);
                decimal TotalBasicDATheoriticalAmount = SmartOfficePayroll_ExecuteScalarDecimal(Query, "");
                decimal TotalBasicDAAmountFinancialYear = TotalBasicDATheoriticalAmount * RemainingMonth;

                decimal TotalAmount = TotalBasicDAEarnedAmountTiilNow + TotalBasicDAAmountFinancialYear;

                Query = @"Select MasterCompanyType from PRoll_MasterCompany";
                string MasterCompanyType = SmartOfficePayroll_ExecuteScalarString(Query, "");

                // The private-sector percentage applies unless the company type is exactly
                // Government, in which case the government percentage replaces it. Example: 600000
                // at 10% allows 60000 and at 14% allows 84000; a declared 70000 becomes 60000 in
                // the first case and stays 70000 in the second.
                Query = "Select NPSPrivatePercentage from proll_NPS80CCDLimit where EffectiveFinancialYear=" + FinancialYear;
                decimal NPS80CCDPercentage = SmartOfficePayroll_ExecuteScalarDecimal(Query, "");
                NPS80CCDPercentage = NPS80CCDPercentage / 100;
                decimal TotalEligible80CCd2Amount = (TotalAmount * NPS80CCDPercentage);
                if (MasterCompanyType == "Government")
                {
                    Query = "Select NPSGovermentPercentage from proll_NPS80CCDLimit where EffectiveFinancialYear=" + FinancialYear;
                    decimal NPSGovermentPercentage = SmartOfficePayroll_ExecuteScalarDecimal(Query, "");
                    NPSGovermentPercentage = NPSGovermentPercentage / 100;
                    TotalEligible80CCd2Amount = TotalAmount * NPSGovermentPercentage;
                }

                if (Total80CCD2DeductibleAmount > TotalEligible80CCd2Amount)
                    Total80CCD2DeductibleAmount = TotalEligible80CCd2Amount;

                writelog($"NPSCCD2Contri Declared Amount {Actual80CCD2OnEmployerNPSAmount} and TotalBasicDAEarnedAmountTiilNow {TotalBasicDAEarnedAmountTiilNow} " +
                          $"and TotalBasicDATheoriticalAmount {TotalBasicDATheoriticalAmount} and RemainingMonth {RemainingMonth} " +
                          $"and TotalBasicDAAmountFinancialYearAmount {TotalAmount} and TotalEligible80CCd2Amount {TotalEligible80CCd2Amount}" +
                          $" and Total80CCD2DeductibleAmount {Total80CCD2DeductibleAmount}");

                // The in-memory update goes to the first employee row whose ExemptionCategory
                // equals the passed category, while the database update uses the TDSExemptionId of
                // the NPS row found above.
                DataRow objtmpExemptionTDSRow = objtmpEmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + ExemptionCategory + "'").FirstOrDefault();
                objtmpExemptionTDSRow["DeductibleAmount"] = Total80CCD2DeductibleAmount;

                Query = @"update Proll_EmployeeTDSExemption set DeductibleAmount=" + Total80CCD2DeductibleAmount + " where TDSExemptionId="
                + NPSCCD2_EmployerContri["TDSExemptionId"].ToString() + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            return Total80CCD2DeductibleAmount;
        }

        /// <summary>
        /// Parses the text as a 64-bit integer with the invariant culture and returns its canonical
        /// digits, so only an integer reaches the SQL text. Surrounding whitespace and a leading
        /// sign are accepted, so " 0042 " becomes "42"; non-numeric or out-of-range text throws, as
        /// does null.
        /// </summary>
        private static string ToNumericLiteral(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null, and string.Format then inserts it as empty text.
        /// </summary>
        private static string ToStringLiteralContent(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }



    }
}
