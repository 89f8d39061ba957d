/*
 * Computes an employee's monthly statutory deductions: provident fund with voluntary PF, ESI,
 * professional tax and labour welfare fund. It reads the rate row in force for the salary month
 * and sums the month's actual earning heads that the salary structure flags as dependent on each
 * deduction. Each step matches structure rows to the shared actual-earnings table
 * objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP by SalaryHeadId and adds additional
 * earnings from the database. Results are written to class fields, not returned. In this file,
 * CalculateESI's cut-off and percentages are set only by CalculatePFAndVolPF, so the PF step must
 * run first for ESI to use the current month's rates.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Linq;
using System.Web;
using eTimeMate_Library;
using MoreLinq;




namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {

        /// <summary>
        /// Derives PF gross, caps it per employee and employer share, and splits the employer share
        /// into pension, PF account and EDLI amounts. Rates come from the latest PRoll_PF_ESICRates
        /// row effective on or before SalaryMonth. The same row also loads the ESIC and gratuity
        /// fields used later. If there are no actual earnings or no rate row, no field is computed,
        /// but the closing log line still runs with whatever the fields already hold.
        /// </summary>
        private void CalculatePFAndVolPF(string SalaryMonth,string EmployeeId,DataTable objSalaryStructureHeadsDataTable)
        {
            // Every gross in this method is built from this actual-earnings table, so an employee
            // with no actual earning rows for the month gets no PF work at all.
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
            {

                string strselect2;

                // Generic fallback query: the most recent rate row whose EffectiveFrom is on or
                // before the salary month, from any company. The month is embedded between '#'
                // marks, like the other date filters in this class.
                strselect2 = "select top 1 *  from PRoll_PF_ESICRates" +
                    " where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc";


                #region "Get CompanyId by EmployeeId"
                // The company is resolved from the employee so the rate lookup can prefer that
                // company's own rows.
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(this._tenantDbContext, objSessionSystemUser);
                int CompanyId = objEmployeeManagement.GetCompanyIdByEmployeeId(EmployeeId);
                #endregion

                #region"Check Company Specific Rules exists or not"
                string strcount;
                int CompanyRulesCount = 0;
                // Counts company-specific rows across all dates. If even one exists, the query
                // below is narrowed to this company. A company whose only rows start after the
                // salary month then finds no row, rather than falling back to the generic one.
                strcount = "select count(*)  from PRoll_PF_ESICRates where " +
                             " CompanyId=" + CompanyId.ToString();

                CompanyRulesCount = this.SmartOfficePayroll_ExecuteScalarInt(strcount);

                if (CompanyRulesCount > 0)
                {
                    strselect2 = "select top 1 *  from PRoll_PF_ESICRates" +
                    " where #" + SalaryMonth + "#>=EffectiveFrom and CompanyId=" + CompanyId.ToString() + " order by EffectiveFrom desc";
                }
                #endregion

                // Loads the chosen rate row into objPRoll_PF_ESICRatesDataTable. Every rate field
                // below reads Rows[0] of that table.
                this.SmartOfficePayroll_FillDataTable(strselect2,"", this.objPRoll_PF_ESICRatesDataTable);
                if (this.objPRoll_PF_ESICRatesDataTable.Rows.Count > 0)
                {
                    this.PFPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeePercentage"]);
                    // GrossSalaryChallan and PFGross are reset before accumulating, so values from
                    // a previous employee in the same instance are not carried over.
                    this.GrossSalaryChallan = 0;
                    PFGross = 0;

                    // Challan gross is the sum of every positive actual earning on a head that is
                    // not an open component. A null IsOpenComponent counts as not open. With
                    // rounding on, each head is rounded to two places, then to a whole number by
                    // Convert.ToInt64, which rounds ties to even. For example, heads of 10000 and
                    // 2500.49 give 12500.
                    foreach (DataRow dr in objSalaryStructureHeadsDataTable.Rows)
                    {
                        //added on 20Jan2016
                        DataRow dr2 = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + dr["SalaryHeadId"].ToString()).FirstOrDefault();
                        // Structure heads with no actual earning row for this month are skipped
                        // rather than counted as zero.
                        if (dr2 != null)
                        {
                            decimal ActualEarningAmount = Convert.ToDecimal(dr2["ActualEarningAmount"]);
                            Boolean IsOpenComponent = dr["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(dr["IsOpenComponent"]);
                            //added on 20Jan2016
                            if (ActualEarningAmount > 0 && !IsOpenComponent)
                            {


                                //Round Annual Figure.

                                if (IsRoundFigureAmount_Earned == true)
                                    this.GrossSalaryChallan = this.GrossSalaryChallan + Convert.ToInt64(Math.Round(ActualEarningAmount, 2));

                                else
                                    this.GrossSalaryChallan = this.GrossSalaryChallan + ActualEarningAmount;
                            }
                        }
                    }

                    // PF gross weights each PF-dependent head by its own PFPercentage. For
                    // example, Basic 15000 at 100 and an allowance 4000 at 50 give 15000 + 2000 =
                    // 17000. Zero or negative actual amounts are skipped.
                    DataRow[] tmpPRoll_SalaryStructureHeadsDataRowArray = objSalaryStructureHeadsDataTable.Select("IsPFDependOn=1");

                    foreach (var item in tmpPRoll_SalaryStructureHeadsDataRowArray)
                    {
                        DataRow dr = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + item["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr != null)
                        {
                            decimal ActualEarningAmount = Convert.ToDecimal(dr["ActualEarningAmount"]);
                            if (ActualEarningAmount > 0)
                            {
                                if (IsRoundFigureAmount_Earned == true)
                                {
                                    // With rounding on, each head's weighted share becomes a whole
                                    // number before it is added, using Convert.ToInt64's
                                    // round-half-to-even. So 2000.5 adds 2000 and 2001.5 adds
                                    // 2002.
                                    PFGross = PFGross + Convert.ToInt64((Convert.ToDecimal(item["PFPercentage"]) / 100) * ActualEarningAmount);
                                }

                                else
                                {
                                    PFGross = PFGross + ((Convert.ToDecimal(item["PFPercentage"]) / 100) * ActualEarningAmount);
                                }

                            }
                        }
                    }

                    //Additional Earning PF
                    decimal AdditionalEarningAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100))" +
                        " from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on " +
                        " PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId " +
                        "  where EmployeeId=" + EmployeeId + " " +
                       " and IsPFDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", "");

                    // Adds the month's additional earnings flagged IsPFDependOn, each weighted in
                    // SQL by its own PFPercentage, e.g. an arrear of 3000 at 100 adds 3000.
                    PFGross = PFGross + AdditionalEarningAmount;




                    // Picks the employee's active voluntary PF record (RecordStatus=1) whose
                    // EffectiveFrom–EffectiveTo range covers the salary month, latest start first.
                    strselect2 = "select top 1 * from PRoll_EmployeesVolPF where EmployeeId=" + EmployeeId + "" +
                   " and #" + SalaryMonth + "# between EffectiveFrom and EffectiveTo and RecordStatus=1 order by EffectiveFrom desc";
                    this.SmartOfficePayroll_FillDataTable(strselect2, "", this.objtmpPRoll_EmployeesVolPF);
                    // VolPFGross is reset only when a voluntary PF record exists. Otherwise it
                    // keeps its previous value, which is harmless only because the amount block
                    // below reads no VolPFGross without a record.
                    if (this.objtmpPRoll_EmployeesVolPF.Select("EmployeeId=" + EmployeeId).Length > 0)
                    {
                        this.VolPFGross = 0;
                        // VolPFGross matters only for percentage-based voluntary PF. Fixed-amount
                        // records skip this gross and use PFVolAmount later.
                        if (this.objtmpPRoll_EmployeesVolPF.Select("IsPFVolPercent=1").Length > 0)
                        {

                            //not use table2 alone bcoz might fail with error as same column name entering in both tables
                            var query = (from table2 in objSalaryStructureHeadsDataTable.AsEnumerable()
                                         join table1 in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.AsEnumerable() on
                                         table2["SalaryHeadId"] equals table1["SalaryHeadId"]
                                         select new { SalaryHeadAmount = Convert.ToDecimal(table1["ActualEarningAmount"]), PFPercentage = Convert.ToDecimal(table2["PFPercentage"]), IsVolPFDependOn = table2["IsVolPFDependOn"] != DBNull.Value && Convert.ToBoolean(table2["IsVolPFDependOn"]) }); //IsVolPFDependOn is selected here as we need
                            //total for both opt box till we are calculating PF and VerPF.
                            if (query != null)
                            {
                                //Convert LINQ results to a DataTable
                                objVolPFGrossDataTable = query.ToDataTable();
                                // Only heads flagged IsVolPFDependOn count. They are weighted by
                                // the same PFPercentage column used for regular PF, e.g. 15000 at
                                // 100 adds 15000 to VolPFGross.
                                foreach (DataRow dr in objVolPFGrossDataTable.Rows)
                                {
                                    if (Convert.ToBoolean(dr["IsVolPFDependOn"]) == true)
                                    {
                                        decimal SalaryHeadAmount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                                        decimal PFPercentage = Convert.ToDecimal(dr["PFPercentage"]);
                                        VolPFGross = VolPFGross + (SalaryHeadAmount * (PFPercentage / 100));
                                    }
                                }
                            }

                            // Adds additional earnings flagged IsVolPFDependOn for the month,
                            // weighted by their PFPercentage, mirroring the regular PF step above.
                            decimal VolPFAdditionalEarningAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100))" +
                                " from PRoll_ActualEmployeeAdditionalEarning  inner join PRoll_AdditionalEarning on " +
                                " PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId " +
                                "  where EmployeeId=" + EmployeeId + "" +
                               " and IsVolPFDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", "");

                            VolPFGross = VolPFGross + VolPFAdditionalEarningAmount;
                        }
                    }


                    // A negative PF gross, e.g. from negative additional earnings, is floored at
                    // zero before rounding.
                    if (this.PFGross < 0)
                        this.PFGross = 0; //Added on 15032015

                    // Rounds PF gross to a whole number with ties to even: 17000.5 becomes 17000
                    // and 17001.5 becomes 17002.
                    this.PFGross = Convert.ToInt64(PFGross); //Rounded off on 16032015

                    // The same rounded gross seeds the employee base, the employer base and the
                    // challan account base. The employee and employer bases are then capped
                    // independently below.
                    this.EmployeePFGross = this.PFGross;
                    this.EmployerPFGross = this.PFGross;
                    this.EmployerAcc1PFGrossAmount = this.PFGross;

                    this.IsPFApplicable = false;
                    this.PF_EmployeeCutOff = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeeCutOff"]);

                    try
                    {
                        // A null restriction flag is treated as true, meaning the share is capped.
                        this.IsRestrictEmployeeShare = objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeeShare"] == DBNull.Value || Convert.ToBoolean(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeeShare"]);
                        this.IsRestrictEmployeerShare = objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"] == DBNull.Value || Convert.ToBoolean(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"]);
                    }
                    catch (Exception ex)
                    {
                        //Error is that data synchronization problem.
                        this.IsRestrictEmployeeShare = objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeeShare"] == DBNull.Value || Convert.ToBoolean(Convert.ToInt16(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeeShare"].ToString().Trim()));
                        // Reached when the column holds text such as "1" or "0", which
                        // Convert.ToBoolean rejects on a string. The value is trimmed, parsed as
                        // Int16, then any non-zero number becomes true.
                        this.IsRestrictEmployeerShare = objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"] == DBNull.Value || Convert.ToBoolean(Convert.ToInt16(objPRoll_PF_ESICRatesDataTable.Rows[0]["IsRestrictEmployeerShare"].ToString().Trim()));

                    }

                    this.PF_EmployeePercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_EmployeePercentage"]);
                    this.PF_Employeer_PensionfundPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_Employeer_PensionfundPercentage"]);
                    this.PF_Employeer_RemainingPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["PF_Employeer_RemainingPercentage"]);
                    //Acc No.21+22 Total EDLI+Admin Charges
                    this.EDLIPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["AccNo21Percentage"]);

                    // The ESIC cut-off and percentages are loaded here but used by CalculateESI.
                    this.ESIC_CutOff = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_CutOff"]);
                    this.ESIC_EmployeePercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_EmployeePercentage"]);
                    this.ESIC_EmployeerPercentage = Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["ESIC_EmployeerPercentage"]);

                    // Gratuity fields default to zero when the rate row leaves them null.
                    this.Gratuity_CutOff = objPRoll_PF_ESICRatesDataTable.Rows[0]["Gratuity_CutOff"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["Gratuity_CutOff"]);
                    this.GratuityPercentage = objPRoll_PF_ESICRatesDataTable.Rows[0]["GratuityPercentage"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(objPRoll_PF_ESICRatesDataTable.Rows[0]["GratuityPercentage"]);
                    this.VolPFPercentage = 0;
                    // With IsOverridePFSetting on, the rate row's employee restriction flag is
                    // ignored and only the employee-window flag decides. With that flag off, no
                    // cap applies even if the rate row restricts. When capping, a base of 20000
                    // against a cut-off of 15000 becomes 15000.
                    if (this.IsOverridePFSetting)
                    {
                        //PF Settings will completely overriden.
                        if (this.IsRestrictEmployeePFContri_EmployeeWindow)
                        {
                            this.IsRestrictEmployeeShare = true;
                            if (this.EmployeePFGross > this.PF_EmployeeCutOff)
                                this.EmployeePFGross = this.PF_EmployeeCutOff;
                        }

                    }
                    else
                    {
                        if (this.IsRestrictEmployeeShare == true)
                        {
                            if (this.EmployeePFGross > this.PF_EmployeeCutOff)
                                this.EmployeePFGross = this.PF_EmployeeCutOff;
                        }
                    }


                    // The employer share follows the same override rule but is capped with
                    // PF_EmployeeCutOff; the rate row has no separate employer cut-off column
                    // here.
                    if (this.IsOverridePFSetting)
                    {
                        //PF Settings will completely overriden.
                        if (this.IsRestrictEmployerPFContri_EmployeeWindow)
                        {
                            this.IsRestrictEmployeerShare = true;
                            if (this.EmployerPFGross > this.PF_EmployeeCutOff)
                                this.EmployerPFGross = this.PF_EmployeeCutOff;
                        }

                    }
                    else
                    {
                        if (this.IsRestrictEmployeerShare == true)
                        {
                            if (this.EmployerPFGross > this.PF_EmployeeCutOff)
                                this.EmployerPFGross = this.PF_EmployeeCutOff;
                        }
                    }


                    // Amounts are computed only for employees with IsPFNo set and a positive
                    // PFGroupId. Otherwise IsPFApplicable stays false and none of the amount
                    // fields below are assigned in this call.
                    if (this.IsPFNo && this.PFGroupId > 0)
                    {
                        // The employee PF amount is the capped base times the employee percentage,
                        // rounded to a whole number with midpoints away from zero. For example,
                        // 15000 at 12 gives 1800, and 1234.5 would become 1235.
                        this.IsPFApplicable = true;
                        //Added On on 09/02/2016
                        this.PF_EmployeePFAmount = Math.Round(this.EmployeePFGross * (this.PF_EmployeePercentage / 100), 0, MidpointRounding.AwayFromZero);

                        this.PF_EmployeeVolPFAmount = 0;
                        // Voluntary PF is either VolPFGross times PFVolPercent, rounded away from
                        // zero, or the fixed PFVolAmount from the record. With no record it stays
                        // zero.
                        if (objtmpPRoll_EmployeesVolPF.Rows.Count > 0)
                        {
                            if (Convert.ToBoolean(objtmpPRoll_EmployeesVolPF.Rows[0]["IsPFVolPercent"]) == true)
                            {
                                this.VolPFPercentage = Convert.ToDecimal((objtmpPRoll_EmployeesVolPF.Rows[0]["PFVolPercent"]));

                                this.PF_EmployeeVolPFAmount = Math.Round(this.VolPFGross * (VolPFPercentage / 100), 0, MidpointRounding.AwayFromZero);

                            }
                            else
                                this.PF_EmployeeVolPFAmount = Convert.ToDecimal((objtmpPRoll_EmployeesVolPF.Rows[0]["PFVolAmount"]));
                        }



                        // The total employer share and the pension part are each rounded, and the
                        // PF account gets the difference, so the two parts always add to the
                        // total. For example, base 15000 with 8.33 and 3.67 gives a total of 1800
                        // and a pension of 1249.5, rounded to 1250, leaving 550 for PF.
                        decimal TotalEmployerPFAmount = Math.Round(this.EmployerPFGross * ((this.PF_Employeer_PensionfundPercentage + this.PF_Employeer_RemainingPercentage) / 100), 0, MidpointRounding.AwayFromZero);
                        decimal EmployerPensionAmount = Math.Round(this.EmployerPFGross * (this.PF_Employeer_PensionfundPercentage / 100), 0, MidpointRounding.AwayFromZero);

                        // For workers not marked international, pension is capped at MaxEPSContri
                        // and the EPS wage is reported as MaxEPSContriWage. International workers
                        // are never capped, and their EPS wage is the full employer base.
                        if (!this.IsInternationalWorker && EmployerPensionAmount > this.MaxEPSContri)
                        {
                            EmployerPensionAmount = this.MaxEPSContri;
                            this.EPSWage = this.MaxEPSContriWage;
                        }
                        else
                        {
                            this.EPSWage = this.EmployerPFGross;
                        }

                        // The zero-pension age comes from the latest setting effective on or
                        // before the salary month.
                        int ZeroPensionAge = SmartOfficePayroll_ExecuteScalarInt("select top 1 ZeroPensionAge from PRoll_PFZeroPensionSetting" +
                            " where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc", "");

                        // For employees flagged for zero pension, or whose age reaches the
                        // threshold, pension and EPS wage drop to zero. Because the PF account
                        // takes total minus pension, the whole employer share then lands in the PF
                        // account.
                        if (this.IsZeroPension || this.dbl_EmployeeAge >= ZeroPensionAge)
                        {
                            EmployerPensionAmount = 0;
                            this.EPSWage = 0;
                        }

                        this.PFEmployeerPensionFundAmount = EmployerPensionAmount;
                        this.PFEmployeerPFAmount = TotalEmployerPFAmount - EmployerPensionAmount;
                        this.EmprPFContri = this.PFEmployeerPFAmount;

                        // EDLI is the employer base times the AccNo21 percentage, rounded away
                        // from zero, and is capped at MaxEDLIContri.
                        this.AccNo21EDLIAmount = Math.Round(this.EmployerPFGross * (this.EDLIPercentage / 100), 0, MidpointRounding.AwayFromZero);
                        if (this.AccNo21EDLIAmount > this.MaxEDLIContri)
                        {
                            this.AccNo21EDLIAmount = this.MaxEDLIContri;
                        }
                    }







                }
            }



            // Logs after every call, including calls where the guards skipped all computation.
            // EPF_EPS_DiffContri is not assigned in this method, so it logs its existing value.
            writelog("PFEmployeerPensionFundAmount-" + PFEmployeerPensionFundAmount.ToString() + " and EmprPFContri-" + EmprPFContri.ToString() + " and EPF_EPS_DiffContri-" + EPF_EPS_DiffContri.ToString());
        }



        /// <summary>
        /// Computes employee and employer ESI. Two grosses are built. TotalGross comes from the
        /// month's theoretical fixed earnings and is compared with the cut-off. ESIGross comes from
        /// actual earnings plus additional earnings and is the base the percentages apply to. Each
        /// head is weighted by its ESICPercentage. ESIC_CutOff and the ESIC percentages must
        /// already be loaded by CalculatePFAndVolPF. Nothing runs unless actual earnings exist,
        /// IsESINo is set and ESIGroupId is positive.
        /// </summary>
        private void CalculateESI(string SalaryMonth,string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
            {
                if (this.IsESINo && this.ESIGroupId > 0)
                {
                    bool LimitESIGross;
                    bool IsESIAttainceMonth = true;

                    this.ESIGross = 0;


                    // Whether ESIGross is capped at the cut-off is a per-group setting read from
                    // PRoll_ESIGroup.
                    LimitESIGross = this.SmartOfficePayroll_ExecuteScalarBool("select top 1 LimitESIGross from PRoll_ESIGroup where ESIGroupId=" + ESIGroupId.ToString(), "");
                    decimal TotalGross;
                    TotalGross = 0;

                    string strTotalGross;

                    // Loads the employee's theoretical fixed earnings for the month. Rows with
                    // negative amounts are excluded.
                    strTotalGross = "select *  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails" +
                        " where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#" +
                        " and SalaryHeadAmount>=0";

                    this.SmartOfficePayroll_FillDataTable(strTotalGross,"", this.objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable);


                    //Code Changed 201BA26 as PF and ESIC calulated as per ctc.we need to calculate PF and ESIC Gross based on Theoritical Actual Earning.
                    DataRow[] tmpPRoll_SalaryStructureHeadsDataRowArray = objSalaryStructureHeadsDataTable.Select("IsESICDependOn=1");


                    // CopyToDataTable throws on an empty array, hence the guard. With no
                    // ESI-dependent heads, cte_ESIDependedSalaryHeads1DataTable is not reassigned
                    // and the loops below use whatever it held before.
                    if (tmpPRoll_SalaryStructureHeadsDataRowArray != null && tmpPRoll_SalaryStructureHeadsDataRowArray.Length > 0)
                        cte_ESIDependedSalaryHeads1DataTable = tmpPRoll_SalaryStructureHeadsDataRowArray.CopyToDataTable();


                    // TotalGross adds each ESI-dependent head's theoretical amount times its
                    // ESICPercentage, e.g. 18000 at 100 plus 4000 at 50 gives 20000. Heads without
                    // a theoretical row add nothing.
                    foreach (DataRow tmpdr in cte_ESIDependedSalaryHeads1DataTable.Rows)
                    {
                        DataRow dr = objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable.Select("SalaryHeadId=" + tmpdr["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr != null)
                            TotalGross = TotalGross + (Convert.ToDecimal(dr["SalaryHeadAmount"]) * (Convert.ToDecimal(tmpdr["ESICPercentage"]) / 100));
                    }

                    // Both fields are repointed to this call's tables, so any later reader in the
                    // class sees the theoretical details and the ESI-dependent heads for this
                    // employee and month.
                    this.objtmpPRoll_SalaryStructureHeadsDataTable = objtmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails1DataTable;
                    this.cte_ESIDependedSalaryHeadsDataTable = this.cte_ESIDependedSalaryHeads1DataTable;



                    // ESIGross uses actual earnings with the same ESICPercentage weighting. A
                    // stored amount of exactly -1 is skipped.
                    foreach (DataRow tmpdr in cte_ESIDependedSalaryHeadsDataTable.Rows)
                    {
                        DataRow dr = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + tmpdr["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr != null)
                        {
                            decimal ActualEarningAmount = (dr["ActualEarningAmount"]) == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualEarningAmount"]);
                            if (ActualEarningAmount != -1)
                                this.ESIGross = this.ESIGross + (Convert.ToDecimal(dr["ActualEarningAmount"]) * (Convert.ToDecimal(tmpdr["ESICPercentage"]) / 100));
                        }
                    }



                    strTotalGross = " select SUM(Amount*(ESICPercentage/100))" +
                        " from PRoll_ActualEmployeeAdditionalEarning " +
                        " inner join PRoll_AdditionalEarning on " +
                        " PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId " +
                        " where EmployeeId=" + EmployeeId + " and IsESICDependOn='true'" +
                        " and SalaryMonthYear=#" + SalaryMonth + "#";

                    // Adds the month's additional earnings flagged IsESICDependOn, weighted in SQL
                    // by their ESICPercentage. A negative result is then floored at zero.
                    this.ESIGross = this.ESIGross + this.SmartOfficePayroll_ExecuteScalarDecimal(strTotalGross, "");
                    if (this.ESIGross < 0)
                        this.ESIGross = 0;

                    // With LimitESIGross on for the group, a base of 22000 against a cut-off of
                    // 21000 becomes 21000. With it off, the full base is used.
                    if (LimitESIGross == true && this.ESIGross > this.ESIC_CutOff)
                        this.ESIGross = this.ESIC_CutOff;

                    // The cut-off test uses the theoretical TotalGross, not ESIGross.
                    // Month-specific actual earnings such as overtime therefore do not change
                    // which branch is taken.
                    if (TotalGross <= this.ESIC_CutOff)
                    {
                        this.EmployeeESIAmount = this.ESIGross * (this.ESIC_EmployeePercentage / 100);
                        this.EmployerESIAmount = this.ESIGross * (this.ESIC_EmployeerPercentage / 100);
                    }
                    else if (IsESIAttainceMonth == true)
                    {
                        this.EmployeeESIAmount = this.ESIGross * (this.ESIC_EmployeePercentage / 100);
                        this.EmployerESIAmount = this.ESIGross * (this.ESIC_EmployeerPercentage / 100);
                    }

                    if (this.IsCalculateESIRoundOff == true)
                    {
                        // With the round-off setting on, the employee amount becomes a whole
                        // number via CommonFunction.ConvertToLong. The employer amount has its own
                        // separate setting below.
                        this.EmployeeESIAmount = Convert.ToDecimal(CommonFunction.ConvertToLong(this.EmployeeESIAmount));
                    }

                    if (this.IsCalculateEmployerESIRoundOff == true)
                    {
                        this.EmployerESIAmount = Convert.ToDecimal(CommonFunction.ConvertToLong(this.EmployerESIAmount));
                    }

                    // Raises the employee amount to the next whole number when its first two
                    // decimal digits are non-zero, working on the decimal's string form. For
                    // example, 112.50 becomes 113, while 112.004 has digits "00" and becomes 112.
                    // An amount with no '.' in its text is left as is.
                    if (this.EmployeeESIAmount > 0)
                    {
                        string decB4Decimal_ESIAmt;
                        string decAfterDecimal_ESIAmt; //for after decimal data.
                        string[] arespilt;

                        if (this.EmployeeESIAmount.ToString().Contains("."))
                        {
                            arespilt = this.EmployeeESIAmount.ToString().Split('.');
                            decB4Decimal_ESIAmt = arespilt[0].ToString();
                            decAfterDecimal_ESIAmt = arespilt[1].ToString();

                            if (Convert.ToInt16(decAfterDecimal_ESIAmt.Substring(0, 2)) > 0)
                            {
                                this.EmployeeESIAmount = Convert.ToDecimal(decB4Decimal_ESIAmt) + 1;
                            }
                            else
                                this.EmployeeESIAmount = Convert.ToDecimal(decB4Decimal_ESIAmt);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Looks up professional tax from the group's slab table by salary-month effective date,
        /// gender and a PT gross of full actual earnings on PT-dependent heads, plus flagged
        /// additional earnings and, optionally, bonus. It also looks up a theoretical PT amount
        /// from projected fixed earnings. In the rate row's LastMonth, the slab amount is replaced
        /// by a formula result or a fixed last-month amount.
        /// </summary>
        private void CalculatePT(string SalaryMonth,string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
            {

                // Resets are needed because these are shared fields. An employee with IsZeroPT
                // set, or with no PT group, leaves here with zero PT and zero gross.
                PTAmount = 0;
                PTGross = 0;
                TheoriticalPTGross = 0;

                if (this.IsZeroPT)
                {
                    PTAmount = 0;
                    PTGross = 0;
                }
                else if (!this.IsZeroPT && this.PTGroupId > 0)
                {
                    // Unlike PF and ESI, PT gross adds each dependent head's full actual amount
                    // without any percentage weighting. Negative amounts are included.
                    DataRow[] tmpPRoll_SalaryStructureHeadsDataRowArray = objSalaryStructureHeadsDataTable.Select("IsPTDependOn=1");


                    foreach (var item in tmpPRoll_SalaryStructureHeadsDataRowArray)
                    {
                        DataRow dr = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + item["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr != null)
                        {
                            PTGross = PTGross + Convert.ToDecimal(dr["ActualEarningAmount"]);
                        }
                    }


                    // The theoretical gross comes from the projection table's own IsPTDependOn
                    // flag. It feeds only TheoriticalPTAmount and never affects PTAmount.
                    DataRow[] TheoriticalArray = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("IsPTDependOn=1");
                    foreach (DataRow drTATTemp in TheoriticalArray)
                    {
                        TheoriticalPTGross += drTATTemp["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drTATTemp["SalaryHeadAmount"]);
                    }

                    decimal AdditionalEarningAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning" +
                               "  inner join PRoll_AdditionalEarning on " +
                               " PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId" +
                               " where EmployeeId=" + EmployeeId + " and IsPTDependOn='true' and SalaryMonthYear=#" + SalaryMonth + "#", "");

                    // Adds the month's additional earnings flagged IsPTDependOn at their full
                    // amount.
                    PTGross = PTGross + AdditionalEarningAmount;



                    //Get Bonus
                    if (this.IsPTApplicableOnBonus)
                    {
                        // When PT applies on bonus, TotalBonusAmount is added after rounding to a
                        // whole number, ties to even.
                        PTGross = PTGross + Convert.ToInt64(this.TotalBonusAmount);
                    }

                    // Finds the latest effective slab whose MiniumSlab–MaxiumSlab range contains
                    // PTGross for the employee's gender. For example, with slabs 0–9999 and
                    // 10000–14999, a gross of 12000 takes the second slab's PTRate.
                    PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate" +
                        " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom" +
                        " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                        " order by EffectiveFrom desc", "");

                    TheoriticalPTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate" +
                        " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom" +
                         " and " + TheoriticalPTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                        " order by EffectiveFrom desc","");

                    // Each column of the matched slab row is fetched by a separate query with the
                    // same filter and ordering. PTGroupRateId records which slab produced
                    // PTAmount.
                    PTGroupRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate" +
                        " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom" +
                        " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                        " order by EffectiveFrom desc", "");

                    int LastMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonth from PRoll_PTGroupRate" +
                        " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                        " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                        " order by EffectiveFrom desc", "");

                    // A positive LastMonth marks a calendar month, from 1 to 12, whose PT is
                    // computed differently. Only the month number of the salary date is compared,
                    // so the rule applies every year.
                    if (LastMonth > 0)
                    {
                        if (this.SalaryMonthDateTime.Month == LastMonth)
                        {
                            int LastMonthPTFormulaId = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonthPTFormulaId from PRoll_PTGroupRate" +
                            " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                            " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                            " order by EffectiveFrom desc", "");

                            int LastMonthPTGroupRateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupRateId from PRoll_PTGroupRate" +
                            " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                            " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                            " order by EffectiveFrom desc", "");

                            // A positive formula id means the last-month PT comes from a formula
                            // over a month range. Otherwise the slab's fixed LastMonthAmount is
                            // used.
                            if (LastMonthPTFormulaId > 0)
                            {
                                int FormulaFromMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 FormulaFromMonth from PRoll_PTGroupRate" +
                               " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                               " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                               " order by EffectiveFrom desc", "");

                                int FormulaToMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 FormulaToMonth from PRoll_PTGroupRate" +
                               " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                               " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                               " order by EffectiveFrom desc", "");

                                string sFormulaToMonth = "";
                                string sFormulaFromMonth = "";

                                // Builds the formula's date window as unpadded "year-month-01"
                                // strings. When FormulaFromMonth is smaller, both ends fall in the
                                // salary year. Otherwise, including equal months, the start moves
                                // to the previous year. For example, from 3 to 2 with salary year
                                // Y gives "(Y-1)-3-01" to "Y-2-01".
                                if (FormulaFromMonth < FormulaToMonth)
                                {
                                    sFormulaFromMonth = Convert.ToDateTime(SalaryMonth).Year.ToString() + "-" + FormulaFromMonth.ToString() + "-01";
                                    sFormulaToMonth = Convert.ToDateTime(SalaryMonth).Year.ToString() + "-" + FormulaToMonth.ToString() + "-01";
                                }
                                else
                                {
                                    sFormulaFromMonth = (Convert.ToDateTime(SalaryMonth).Year - 1).ToString() + "-" + FormulaFromMonth.ToString() + "-01";
                                    sFormulaToMonth = Convert.ToDateTime(SalaryMonth).Year.ToString() + "-" + FormulaToMonth.ToString() + "-01";
                                }

                                // The formula result replaces the slab rate. PTGroupRateId keeps
                                // the slab found above.
                                PTAmount = CalculatePTFormulaValue(LastMonthPTFormulaId.ToString(),
                                    SalaryMonth, EmployeeId, sFormulaFromMonth, sFormulaToMonth);
                            }
                            else
                            {
                                //This Logic For PT Amount for Last Month if Exists.
                                decimal LastMonthAmount = Convert.ToInt32(SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonthAmount from PRoll_PTGroupRate" +
                            " where PTGroupId=" + this.PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom " +
                            " and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender + "'" +
                            " order by EffectiveFrom desc", ""));

                                // The fixed last-month amount replaces the slab rate, and the rate
                                // id is set from a query identical to the one that already filled
                                // PTGroupRateId.
                                PTAmount = LastMonthAmount;
                                PTGroupRateId = LastMonthPTGroupRateId;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Sets labour welfare contributions from the latest PRoll_LaborWelfareDetails row for the
        /// employee's state. Fixed contributions apply only when the salary month matches one of up
        /// to three contribution-period months. LWFGross is summed from LWF-dependent actual
        /// earnings, and configured formulas can then replace either contribution.
        /// </summary>
        private void calculateLabourWelFareDetails(string SalaryMonth,string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            // An LWF-exempt employee returns before the reset, so contribution fields keep
            // whatever values they already held.
            if (this.IsZeroLWF)
                return;

            this.EmployeeContribution = 0;
            this.EmployerContribution = 0;
            // These defaults are overwritten by the queries below. The period checks further down
            // treat year 1900 as a period that is not set.
            ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid3 = Convert.ToDateTime("1900-01-01");


            ContributionPeroid1 = this.SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid1" +
                " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
                this.StateId.ToString() + " order by EffectiveFrom desc", "");

            ContributionPeroid2 = this.SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid2" +
               " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
               this.StateId.ToString() + " order by EffectiveFrom desc", "");

            ContributionPeroid3 = this.SmartOfficePayroll_ExecuteScalarDateTime("select top 1 ContributionPeroid3" +
              " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
              this.StateId.ToString() + " order by EffectiveFrom desc", "");

            // A positive formula id is used at the end of this method, where it replaces the fixed
            // contribution.
            EmployeeContriFormula = this.SmartOfficePayroll_ExecuteScalarInt("select top 1 EmployeeContriFormula" +
              " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
              this.StateId.ToString() + " order by EffectiveFrom desc", "");

            EmployerContriFormula = this.SmartOfficePayroll_ExecuteScalarInt("select top 1 EmployerContriFormula" +
              " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
              this.StateId.ToString() + " order by EffectiveFrom desc", "");



            // The first period whose month equals the salary month wins, and only month numbers
            // are compared. A period set in June therefore matches every June salary month. When
            // no period matches, both contributions stay zero.
            if (ContributionPeroid1.Month == SalaryMonthDateTime.Month && ContributionPeroid1.Year != 1900)
            {
                EmployeeContribution = this.SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution" +
                 " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
                 this.StateId.ToString() + " order by EffectiveFrom desc", "");

                EmployerContribution = this.SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution" +
                 " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
                 this.StateId.ToString() + " order by EffectiveFrom desc", "");

            }
            else if (ContributionPeroid2.Month == SalaryMonthDateTime.Month && ContributionPeroid2.Year != 1900)
            {
                EmployeeContribution = this.SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution" +
               " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
               this.StateId.ToString() + " order by EffectiveFrom desc", "");

                EmployerContribution = this.SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution" +
                 " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
                 this.StateId.ToString() + " order by EffectiveFrom desc", "");
            }
            else if (ContributionPeroid3.Month == SalaryMonthDateTime.Month && ContributionPeroid3.Year != 1900)
            {
                EmployeeContribution = this.SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployeeContribution" +
                " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
                this.StateId.ToString() + " order by EffectiveFrom desc", "");

                EmployerContribution = this.SmartOfficePayroll_ExecuteScalarDecimal("select top 1 EmployerContribution" +
                 " from PRoll_LaborWelfareDetails where #" + SalaryMonth + "#>=EffectiveFrom and StateId=" +
                 this.StateId.ToString() + " order by EffectiveFrom desc", "");
            }
            // LWFGross is reset only when actual earnings exist. It adds each LWF-dependent head's
            // full actual amount, and heads without an actual row are skipped.
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
            {
                LWFGross = 0;
                DataRow[] tmpPRoll_SalaryStructureHeadsDataRowArray = objSalaryStructureHeadsDataTable.Select("IsLWFDependOn=1");
                foreach (var item in tmpPRoll_SalaryStructureHeadsDataRowArray)
                {
                    DataRow dr = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + item["SalaryHeadId"].ToString()).FirstOrDefault();
                    if (dr != null)
                    {
                        LWFGross = LWFGross + Convert.ToDecimal(dr["ActualEarningAmount"]);
                    }
                }
            }


            // A formula, when configured, sets the contribution in every month, not only in
            // contribution-period months. It replaces any fixed amount taken above.
            if (this.EmployeeContriFormula > 0)
                this.EmployeeContribution = CalculateFormulaValue(this.EmployeeContriFormula.ToString(), SalaryMonth, EmployeeId);

            if (this.EmployerContriFormula > 0)
                this.EmployerContribution = CalculateFormulaValue(this.EmployerContriFormula.ToString(), SalaryMonth, EmployeeId);

        }




    }
}
