/*
 * Computes one employee's statutory payroll deductions for a single salary month: provident fund
 * (the employee share, voluntary PF and the employer pension and PF split), ESI, professional tax
 * and labour welfare contributions. Each method builds a gross from salary heads flagged for that
 * deduction, matching them against the actual-earnings table. It then adds the flagged additional
 * earnings and incentives for the month, summed in SQL, and applies rates from effective-dated
 * settings tables. Results go into class fields, not return values, and each step appends a trace
 * line to objStringBuilder. CalculatePFAndVolPF loads the ESIC cut-off and percentages that
 * CalculateESI later reads, so it has to run first. The PFGross, ESIGross and PTGross fields are
 * added to and never reset here, so their starting values carry into the results.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using MoreLinq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class TestManagement : DatabaseGlobal
    {
        /// <summary>
        /// Builds the PF gross, caps it per the restriction flags, and then fills the employee PF,
        /// voluntary PF, employer pension, employer PF and AccNo amounts. The employee and employer
        /// amounts are only recomputed when IsPFNo is true and PFGroupId is positive. Otherwise
        /// those fields keep whatever values they already held.
        /// </summary>
        private void CalculatePFAndVolPF(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            // Picks the latest rate row whose EffectiveFrom is on or before the salary month.
            // Dates are wrapped in # as date literals. Every Rows[0] read below assumes this query
            // returned a row, and an empty table makes them throw.
            string StoreProcedureNameOrQueryStr = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc";
            SmartOfficePayroll_FillDataTable(StoreProcedureNameOrQueryStr, "", objPRoll_PF_ESICRatesDataTable, "");
            PFPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeePercentage"]);
            // Only heads flagged IsPFDependOn count, each weighted by its own PFPercentage. For
            // example, an actual amount of 10000 at PFPercentage 50 adds 5000 to PFGross.
            DataRow[] cte_PFDependedSalaryHeads = objSalaryStructureHeadsDataTable.Select("IsPFDependOn=1");
            foreach (DataRow dr in cte_PFDependedSalaryHeads)
            {
                // Heads that have no row in the actual-earnings table are skipped, so they add
                // nothing to the gross.
                DataRow drActualEmployeeSalaryHeadsData = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + dr["SalaryHeadId"] + "").FirstOrDefault();
                if (drActualEmployeeSalaryHeadsData != null)
                    PFGross = PFGross + (Convert.ToDecimal(dr["PFPercentage"]) / 100) * Convert.ToDecimal(drActualEmployeeSalaryHeadsData["SalaryHeadAmount"]);
            }

            decimal ExecuteScalarValue;
            // Adds PF-flagged additional earnings for this employee and month, each weighted by
            // the PFPercentage of its earning type.
            ExecuteScalarValue = Convert.ToDecimal(SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100)) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on  PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId "
                                    + "  where EmployeeId=" + EmployeeId + " and IsPFDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", ""));
            PFGross = PFGross + ExecuteScalarValue;


            decimal ExecuteScalarValue2;
            // Incentives are added the same way, so PFGross covers salary heads, additional
            // earnings and incentives.
            ExecuteScalarValue2 = Convert.ToDecimal(SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100)) from PRoll_ActualEmployeeIncentive "
                                     + " inner join PRoll_Incentive on  PRoll_ActualEmployeeIncentive.IncentiveId=PRoll_Incentive.IncentiveId "
                                     + " where EmployeeId=" + EmployeeId + " and IsPFDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", ""));
            PFGross = PFGross + ExecuteScalarValue2;

            // Negative adjustments can push the sum below zero, and the gross is floored at zero
            // before it is used anywhere.
            if (PFGross < 0) PFGross = 0;
            objStringBuilder.AppendLine("PF Gross is - " + PFGross.ToString());

            // One gross is copied into separate employee and employer fields so that each side can
            // be capped independently below.
            EmployeePFGross = PFGross;
            EmployerPFGross = PFGross;
            EmployerAcc1PFGrossAmount = PFGross;
            // Cleared here and set true only inside the PF-number-and-group branch below.
            IsPFApplicable = false;

            // A single cut-off, PF_EmployeeCutOff, is used for both the employee cap and the
            // employer cap.
            PF_EmployeeCutOff = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeeCutOff"]);
            IsRestrictEmployerShare = Convert.ToBoolean(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"]);

            IsRestrictEmployeeShare = Convert.ToBoolean(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"]);

            PF_EmployeePercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeePercentage"]);

            IsRestrictEmployeerShare = Convert.ToBoolean(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"]);

            PF_Employeer_PensionfundPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_Employeer_PensionfundPercentage"]);

            PF_Employeer_RemainingPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_Employeer_RemainingPercentage"]);
            AccNo2Percentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["AccNo2Percentage"]);
            AccNo21Percentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["AccNo21Percentage"]);
            AccNo22Percentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["AccNo22Percentage"]);
            ESIC_CutOff = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_CutOff"]);
            ESIC_EmployeePercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_EmployeePercentage"]);
            ESIC_EmployeerPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_EmployeerPercentage"]);
            // A null gratuity cut-off or percentage in the rate row becomes 0 instead of throwing
            // in Convert.ToDecimal.
            Gratuity_CutOff = objPRoll_PF_ESICRatesDataTable.Rows[0]["Gratuity_CutOff"] == System.DBNull.Value ? 0 : Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["Gratuity_CutOff"]);
            GratuityPercentage = objPRoll_PF_ESICRatesDataTable.Rows[0]["GratuityPercentage"] == System.DBNull.Value ? 0 : Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["GratuityPercentage"]);
            // Reset so a value from an earlier call does not remain when the percent-based
            // voluntary PF branch is skipped.
            VolPFPercentage = 0;

            if (IsRestrictEmployeeShare == true)
            {
                IsRestrictEmployeeShare = true;
                // For example, a gross of 20000 with a cut-off of 15000 becomes 15000, and at a
                // PF_EmployeePercentage of 12 the employee PF is 1800.
                if (EmployeePFGross > PF_EmployeeCutOff) EmployeePFGross = PF_EmployeeCutOff;
            }

            objStringBuilder.AppendLine("EmployeePFGross is - " + EmployeePFGross.ToString());

            if (IsPFNo == true && PFGroupId > 0)
            {
                IsPFApplicable = true;

                PF_EmployeePFAmount = 0;
                PF_EmployeeVolPFAmount = 0;
                // Employee PF is computed on the possibly capped employee gross, not on the raw
                // PFGross.
                PF_EmployeePFAmount = EmployeePFGross * (PF_EmployeePercentage / 100);
                // Loads the latest active voluntary PF setting for the employee that is effective
                // by the salary month. The two branches below read only the first row.
                StoreProcedureNameOrQueryStr = "select top 1 * from PRoll_EmployeesVolPF   where EmployeeId=" + EmployeeId + " and #" + SalaryMonth + "#>= EffectiveFrom and RecordStatus=1 order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(StoreProcedureNameOrQueryStr, "", objtmpPRoll_EmployeesVolPF, "");


                if (objtmpPRoll_EmployeesVolPF.Select("EmployeeId=" + EmployeeId) != null)
                {

                    // The voluntary PF gross starts from zero each time, unlike PFGross.
                    VolPFGross = 0;


                    // Percent mode takes a percentage of a separately built voluntary gross.
                    // Amount mode uses the fixed PFVolAmount only when it is positive, and
                    // otherwise PF_EmployeeVolPFAmount stays 0.
                    if (objtmpPRoll_EmployeesVolPF.Select("IsPFVolPercent='true'").Length > 0)
                    {
                        VolPFPercentage = Convert.ToDecimal(objtmpPRoll_EmployeesVolPF.Rows[0]["PFVolPercent"]);
                        // Joins the objtmpPRoll_SalaryStructureHeadsDataTable field (not the
                        // method parameter) to actual earnings on SalaryHeadId. CalculateESI
                        // reassigns that field, so which table this join reads depends on the
                        // order of calls.
                        var IQueryable_VolPFGross = (from objSalaryHeadsTable in objtmpPRoll_SalaryStructureHeadsDataTable.AsEnumerable()
                                                     join objActaulEarning in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.AsEnumerable()
                                                     on objSalaryHeadsTable["SalaryHeadId"]
                                                         equals objActaulEarning["SalaryHeadId"]
                                                     select new
                                                     {
                                                         // The amount comes from the structure-side row,
                                                         // while the percentage and the voluntary flag come
                                                         // from the actual-earnings row. A null flag counts
                                                         // as false.
                                                         SalaryHeadAmount = Convert.ToDecimal(objSalaryHeadsTable["ActualEarningAmount"]),
                                                         PFPercentage = Convert.ToDecimal(objActaulEarning["PFPercentage"]),
                                                         IsVolPFDependOn = (objActaulEarning["IsVolPFDependOn"] == System.DBNull.Value) ? false : Convert.ToBoolean(objActaulEarning["IsVolPFDependOn"])
                                                     });

                        if (IQueryable_VolPFGross != null)
                        {
                            // MoreLinq's ToDataTable turns the anonymous projection into a
                            // DataTable whose column names are the property names, which the loop
                            // reads by name.
                            objVolPFGrossDataTable = IQueryable_VolPFGross.ToDataTable();
                            foreach (DataRow dr in objVolPFGrossDataTable.Rows)
                            {
                                if (Convert.ToBoolean(dr["IsVolPFDependOn"]) == true)
                                {
                                    var SalaryHeadAmount1 = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                    var PFPercentage1 = Convert.ToDecimal(dr["PFPercentage"]);
                                    // For example, a SalaryHeadAmount of 10000 at PFPercentage 100
                                    // adds 10000.
                                    VolPFGross = VolPFGross + (SalaryHeadAmount1 * (PFPercentage1 / 100));
                                }

                            }
                        }
                        // Only additional earnings are added here, with no incentives, unlike the
                        // PF gross above.
                        VolPFGross = VolPFGross + SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100)) from PRoll_ActualEmployeeAdditionalEarning  inner join PRoll_AdditionalEarning on  PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId   where EmployeeId=" + EmployeeId + " and IsVolPFDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", "");
                        // For example, a VolPFGross of 10000 at a VolPFPercentage of 5 gives a
                        // voluntary PF of 500.
                        PF_EmployeeVolPFAmount = VolPFGross * (Convert.ToDecimal(VolPFPercentage) / 100);
                    }
                    else if (objtmpPRoll_EmployeesVolPF.Select("IsPFVolPercent='false' and PFVolAmount>0").Length > 0)
                    {
                        // The fixed voluntary amount is taken as stored, with no gross and no cap
                        // involved.
                        PF_EmployeeVolPFAmount = Convert.ToDecimal(objtmpPRoll_EmployeesVolPF.Rows[0]["PFVolAmount"]);
                    }

                }
            }

            if (IsPFNo == true && PFGroupId > 0)
            {
                // The employer amounts are zeroed first so that each path below starts from a
                // clean value.
                PFEmployeerPensionFundAmount = 0;
                PFEmployeerPFAmount = 0;
                AccNo2Amount = 0;
                AccNo21Amount = 0;
                AccNo22Amount = 0;

                // Either flag alone caps the employer gross, and both use the same cut-off as the
                // employee side.
                if (IsRestrictEmployerShare == true)
                {
                    if (EmployerPFGross > PF_EmployeeCutOff) EmployerPFGross = PF_EmployeeCutOff;
                }
                if (IsEmployerPFRestrict == true)
                {
                    if (EmployerPFGross > PF_EmployeeCutOff) EmployerPFGross = PF_EmployeeCutOff;
                }
                objStringBuilder.AppendLine("EmployerPFGross is - " + EmployerPFGross.ToString());

                // The pension share is computed first. Any part of it that is not allowed moves
                // into the excess, which is then added to the employer PF.
                PFEmployeerPensionFundAmount = EmployerPFGross * (PF_Employeer_PensionfundPercentage / 100);
                decimal PFEmployeerPensionFundExcessAmount = 0;
                // With zero pension, the whole pension share moves to the excess.
                if (IsZeroPension == true)
                {
                    PFEmployeerPensionFundExcessAmount = PFEmployeerPensionFundAmount;
                    PFEmployeerPensionFundAmount = 0;
                }
                else if (EmployeeAge < SmartOfficePayroll_ExecuteScalarInt("select top 1 ZeroPensionAge from PRoll_PFZeroPensionSetting where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc", ""))
                {
                    // Below the zero-pension age, the pension is capped at MaxEPSContri. For
                    // example, a pension of 1500 with a cap of 1250 leaves 1250 as pension and 250
                    // as excess.
                    if (PFEmployeerPensionFundAmount > MaxEPSContri)
                    {
                        PFEmployeerPensionFundExcessAmount = PFEmployeerPensionFundAmount - MaxEPSContri;
                        PFEmployeerPensionFundAmount = MaxEPSContri;
                    }
                }
                else if (EmployeeAge >= SmartOfficePayroll_ExecuteScalarInt("select top 1 ZeroPensionAge from PRoll_PFZeroPensionSetting where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc", ""))
                {
                    // At or above the zero-pension age, the whole pension share moves to the
                    // excess. The age setting is queried again for this test.
                    PFEmployeerPensionFundExcessAmount = PFEmployeerPensionFundAmount;
                    PFEmployeerPensionFundAmount = 0;
                }

                if (PFEmployeerPensionFundExcessAmount < 0) PFEmployeerPensionFundExcessAmount = 0;
                decimal PF_Employeer_RemainingPercentage1 = 0;
                PF_Employeer_RemainingPercentage1 = PF_Employeer_RemainingPercentage;
                // The employer PF is the remaining percentage of the employer gross plus the
                // excess, so no part of the employer share is lost. For example, 550 plus an
                // excess of 250 gives 800.
                PFEmployeerPFAmount = EmployerPFGross * ((PF_Employeer_RemainingPercentage1) / 100);
                PFEmployeerPFAmount = PFEmployeerPFAmount + PFEmployeerPensionFundExcessAmount;
                // AccNo2 is based on the employee gross, while AccNo21 and AccNo22 are based on
                // the employer gross, so the caps affect them differently.
                AccNo2Amount = (EmployeePFGross * AccNo2Percentage / 100);
                AccNo21Amount = (EmployerPFGross * AccNo21Percentage / 100);
                AccNo22Amount = (EmployerPFGross * AccNo22Percentage / 100);


            }
        }
        /// <summary>
        /// Runs only when IsESINo is true and ESIGroupId is positive. A theoretical gross, built
        /// from fixed rate details, is compared with ESIC_CutOff. An actual gross, built from
        /// actual earnings plus additional earnings and incentives, gives the employee and employer
        /// contributions. ESIC_CutOff and both ESIC percentages come from fields filled by
        /// CalculatePFAndVolPF.
        /// </summary>
        private void CalculateESI(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            if ((IsESINo == true) && ESIGroupId > 0)
            {
                bool IsLimitESIGross = false;
                // This flag starts true and is never changed, so the else-if branch below runs
                // whenever the theoretical test fails.
                bool IsLimitESIGross_IsESIDependedSalaryHeadsSum = true;
                // When true, the actual ESI gross is capped at ESIC_CutOff before the rates are
                // applied.
                IsLimitESIGross = SmartOfficePayroll_ExecuteScalarBool("select top 1 LimitESIGross from PRoll_ESIGroup where ESIGroupId=" + ESIGroupId.ToString(), "");
                decimal TheoriticalGrossESI = 0;
                string SqlText;
                TheoriticalGrossESI = 0;

                // Loads the employee's theoretical fixed earnings for the month. These are used
                // only for the cut-off comparison and for the table reassignment below.
                SqlText = "select *  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                SmartOfficePayroll_FillDataTable(SqlText, "", objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable, "");

                // CopyToDataTable throws on an empty sequence, so it is called only when some head
                // is flagged. Otherwise the field keeps the table it held from before.
                DataRow[] drs = objSalaryStructureHeadsDataTable.Select("IsESICDependOn=1");
                if (drs != null && drs.Length > 0)
                    cte_ESIDependedSalaryHeads1DataTable = drs.CopyToDataTable();

                foreach (DataRow dr in cte_ESIDependedSalaryHeads1DataTable.Rows)
                {
                    DataRow drActualEmployeeSalaryHeadsData = objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"] + "").FirstOrDefault();

                    // Each theoretical amount is weighted by the head's ESICPercentage. For
                    // example, 8000 at 100 adds 8000.
                    if (drActualEmployeeSalaryHeadsData != null)
                        TheoriticalGrossESI = TheoriticalGrossESI + (Convert.ToDecimal(drActualEmployeeSalaryHeadsData["SalaryHeadAmount"]) * (Convert.ToDecimal(dr["ESICPercentage"]) / 100));
                }

                // Replaces the class field that the voluntary PF join in CalculatePFAndVolPF
                // reads, so any later PF calculation joins against theoretical rate details.
                objtmpPRoll_SalaryStructureHeadsDataTable = objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable;
                cte_ESIDependedSalaryHeadsDataTable = cte_ESIDependedSalaryHeads1DataTable;
                foreach (DataRow dr in cte_ESIDependedSalaryHeadsDataTable.Rows)
                {
                    DataRow drActualEmployeeSalaryHeadsData = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + dr["SalaryHeadId"] + "").FirstOrDefault();
                    if (drActualEmployeeSalaryHeadsData != null)
                        ESIGross = ESIGross + (Convert.ToDecimal(drActualEmployeeSalaryHeadsData["SalaryHeadAmount"]) * (Convert.ToDecimal(dr["ESICPercentage"]) / 100));
                }

                SqlText = " select SUM(Amount*(ESICPercentage/100))  from PRoll_ActualEmployeeAdditionalEarning  inner join PRoll_AdditionalEarning on  PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId   where EmployeeId=" + EmployeeId + " and IsESICDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#";
                // Adds ESIC-weighted additional earnings and then incentives for the month.
                ESIGross = ESIGross + SmartOfficePayroll_ExecuteScalarDecimal(SqlText, "");
                SqlText = " select SUM(Amount*(ESICPercentage/100))  from PRoll_ActualEmployeeIncentive  inner join PRoll_Incentive on  PRoll_ActualEmployeeIncentive.IncentiveId=PRoll_Incentive.IncentiveId   where EmployeeId=" + EmployeeId + " and IsESICDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#";
                ESIGross = ESIGross + SmartOfficePayroll_ExecuteScalarDecimal(SqlText, "");

                if (ESIGross < 0) ESIGross = 0;
                if (IsLimitESIGross == true)
                {
                    // For example, a gross of 30000 with a cut-off of 25000 becomes 25000, but
                    // only when the group limits the gross.
                    if (ESIGross > ESIC_CutOff) ESIGross = ESIC_CutOff;
                }
                // Eligibility is judged on the theoretical gross, while the contribution itself is
                // a percentage of the actual gross.
                if (TheoriticalGrossESI <= ESIC_CutOff)
                {
                    EmployeeESIAmount = ESIGross * (ESIC_EmployeePercentage / 100);
                    EmployerESIAmount = ESIGross * (ESIC_EmployeerPercentage / 100);
                    objStringBuilder.AppendLine("ESIGross is - " + ESIGross.ToString());
                }
                else if (IsLimitESIGross_IsESIDependedSalaryHeadsSum == true)
                {
                    EmployeeESIAmount = ESIGross * (ESIC_EmployeePercentage / 100);
                    EmployerESIAmount = ESIGross * (ESIC_EmployeerPercentage / 100);
                    objStringBuilder.AppendLine("ESIGross is - " + ESIGross.ToString());
                }

            }

        }
        /// <summary>
        /// Zeroes PT when IsZeroPT is true. Otherwise, with a PT group, it sums the unweighted PT
        /// gross and looks up the slab rate by gross, month and Gender. It then applies a
        /// last-month override and the half-yearly rule. With no group and IsZeroPT false, the PT
        /// fields keep their prior values.
        /// </summary>
        private void CalculatePT(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            if (IsZeroPT == true)
            {
                PTAmount = 0;
                PTGross = 0;
            }
            else if (IsZeroPT == false && PTGroupId > 0)
            {
                // Unlike PF and ESI, PT heads carry no percentage, so each flagged actual amount
                // adds in full.
                DataRow[] drs = objSalaryStructureHeadsDataTable.Select("IsPTDependOn=1");

                foreach (DataRow dr in drs)
                {
                    DataRow drActualEmployeeSalaryHeadsData = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + dr["SalaryHeadId"] + "").FirstOrDefault();
                    if (drActualEmployeeSalaryHeadsData != null)
                        PTGross = PTGross + Convert.ToDecimal(drActualEmployeeSalaryHeadsData["SalaryHeadAmount"]);

                }
                decimal ExecuteScalarValue;
                // Additional earnings and incentives flagged for PT are also added at full amount.
                ExecuteScalarValue = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning  inner join PRoll_AdditionalEarning on  PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where EmployeeId=" + EmployeeId + " and IsPTDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", "");
                PTGross = PTGross + ExecuteScalarValue;
                decimal ExecuteScalarValue2;
                ExecuteScalarValue2 = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeIncentive  inner join PRoll_Incentive on  PRoll_ActualEmployeeIncentive.IncentiveId=PRoll_Incentive.IncentiveId where EmployeeId=" + EmployeeId + " and IsPTDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", "");
                PTGross = PTGross + ExecuteScalarValue2;

                string ReturnPeriod = "";
                // The group's return period decides between the monthly slab and the half-yearly
                // logic below.
                ReturnPeriod = SmartOfficePayroll_ExecuteScalarString("select ReturnPeriod from PRoll_PTGroup where PTGroupId=" + PTGroupId.ToString() + "", "");

                // The slab lookup takes the latest effective rate row whose MiniumSlab to
                // MaxiumSlab range contains PTGross for this Gender. The gross is inserted into
                // the SQL as text.
                PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString()
                                    + " and #" + SalaryMonth + "#>=EffectiveFrom and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "' order by EffectiveFrom desc", "");
                PTGroupRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString()
                                    + " and #" + SalaryMonth + "#>=EffectiveFrom and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "' order by EffectiveFrom desc", "");

                objStringBuilder.AppendLine("PTGross is - " + PTGross.ToString());
                Int32 IsLastMonth = 0;
                decimal LastMonthAmount = 0;
                Int32 PTGroupRateId1 = 0;


                // LastMonth holds a month number, with 0 meaning no override. The same slab row
                // also supplies LastMonthAmount and its rate id.
                IsLastMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonth from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                                                  " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "' order by EffectiveFrom desc", "");
                LastMonthAmount = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonthAmount from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                                                  " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "' order by EffectiveFrom desc", "");
                PTGroupRateId1 = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                                                  " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "' order by EffectiveFrom desc", "");

                if (IsLastMonth > 0)
                {
                    // For example, with LastMonth set to 2, a February salary month replaces
                    // PTAmount with LastMonthAmount and records that row's id.
                    if (SalaryMonthDateTime.Month == IsLastMonth)
                    {
                        PTAmount = LastMonthAmount;
                        PTGroupRateId = PTGroupRateId1;
                    }
                }

                // if PT has hearlyly deduction on septmber and March
                if (ReturnPeriod == "Half Yearly")
                {
                    // In half-yearly mode PT is zero in every month except September and March,
                    // which overrides any last-month amount.
                    PTAmount = 0;
                    if (SalaryMonthDateTime.Month == 9)
                    {

                        string FromDate = "";
                        string ToDate = "";
                        // Sums the stored PT gross from April to August of FinancialYear and adds
                        // this month's gross, so the slab is matched against six months of
                        // earnings.
                        FromDate = FinancialYear.ToString() + "-04-01";
                        ToDate = FinancialYear.ToString() + "-08-01";
                        PTGrossHalfYearly = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(PTGrossAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions "
                                                     + " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#", "");
                        PTGrossHalfYearly = PTGrossHalfYearly + PTGross;
                        PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString()
                                                  + " and  #" + SalaryMonth + "#>=EffectiveFrom and " + PTGrossHalfYearly.ToString() + " between MiniumSlab and MaxiumSlab  and Gender='" + Gender + "' order by EffectiveFrom desc", "");
                    }
                    else if (SalaryMonthDateTime.Month == 3)
                    {
                        string FromDate = "";
                        string ToDate = "";
                        // For March, the saved months run from October of the previous year to
                        // February of FinancialYear, plus the current month.
                        FromDate = (FinancialYear - 1).ToString() + "-10-01";
                        ToDate = FinancialYear.ToString() + "-02-01";
                        PTGrossHalfYearly = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(PTGrossAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions "
                                                    + " where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#", "");
                        PTGrossHalfYearly = PTGrossHalfYearly + PTGross;
                        // The rate looked up from the six-month gross becomes the whole half-year
                        // deduction, charged in this month.
                        PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString()
                                                    + " and  #" + SalaryMonth + "#>=EffectiveFrom and " + PTGrossHalfYearly.ToString() + " between MiniumSlab and MaxiumSlab  and Gender='" + Gender + "' order by EffectiveFrom desc", "");
                    }
                }
            }
            // Logged on every path, including the zero-PT case.
            objStringBuilder.AppendLine("PTAmount is - " + PTAmount.ToString());
        }
        private void calculateLabourWelFareDetails(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            // When IsZeroLWF is true, the method returns before anything is reset, so both
            // contribution fields keep their earlier values.
            if (IsZeroLWF == true) return;
            EmployeeContribution = 0;
            EmployerContribution = 0;
            // A year of 1900 marks an unset period, and the tests below ignore any period that
            // still carries that year.
            ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid3 = Convert.ToDateTime("1900-01-01");

            // Up to three contribution months come from the latest effective labour welfare row
            // for the employee's state.
            ContributionPeroid1 = SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid1 from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
            ContributionPeroid2 = SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid2 from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
            ContributionPeroid3 = SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid3 from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");

            // Only the month is compared, so a period recurs every year. The first matching period
            // wins, and every branch loads the same contribution columns from that row.
            if ((ContributionPeroid1.Month == SalaryMonthDateTime.Month) && (ContributionPeroid1.Year != 1900))
            {
                EmployeeContribution = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
                EmployerContribution = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
                objStringBuilder.AppendLine("ContributionPeroid1 - " + ContributionPeroid1.ToString() + " and EmployeeContribution-" + EmployeeContribution.ToString() + " and EmployerContribution - " + EmployerContribution.ToString());
            }
            else if ((ContributionPeroid2.Month == SalaryMonthDateTime.Month) && (ContributionPeroid2.Year != 1900))
            {
                EmployeeContribution = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
                EmployerContribution = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
                objStringBuilder.AppendLine("ContributionPeroid2 - " + ContributionPeroid2.ToString() + " and EmployeeContribution-" + EmployeeContribution.ToString() + " and EmployerContribution - " + EmployerContribution.ToString());
            }
            else if ((ContributionPeroid3.Month == SalaryMonthDateTime.Month) && (ContributionPeroid3.Year != 1900))
            {
                EmployeeContribution = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
                EmployerContribution = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" + StateId.ToString() + " order by EffectiveFrom desc", "");
                objStringBuilder.AppendLine("ContributionPeroid3 - " + ContributionPeroid3.ToString() + " and EmployeeContribution-" + EmployeeContribution.ToString() + " and EmployerContribution - " + EmployerContribution.ToString());
            }

        }
    }
}
