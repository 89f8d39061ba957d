using eTimeMate_Library;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// PF gross, employee PF and voluntary PF, employer pension and PF shares and EDLI for the
        /// month, from the PF/ESIC rate row in force for the employee's company (or the latest
        /// general row when the company has none). The ESIC and gratuity rates of that row are
        /// kept for CalculateESI and the arrear step.
        /// </summary>
        private void CalculatePFAndVolPF(string SalaryMonth, int EmployeeId)
        {
            if (EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Count > 0)
            {
                DataRow PF_ESICRatesRow;
                if (!Master_PRoll_PF_ESICRatesDictionary.TryGetValue(EmployeeCompanyId, out PF_ESICRatesRow))
                    PF_ESICRatesRow = Master_PRoll_PF_ESICRatesDictionary.Values.OrderByDescending(r => CommonFunction.GetDateTime(r, "EffectiveFrom")).FirstOrDefault();

                if (PF_ESICRatesRow != null)
                {
                    PFPercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "PF_EmployeePercentage", 0);
                    GrossSalaryChallan = 0;
                    PFGross = 0;

                    // The challan gross is every positive earning of a non-open head.
                    foreach (DataRow dr in EmployeeSalaryStructureHeadsDataTable.Rows)
                    {
                        DataRow dr2 = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr2 != null)
                        {
                            decimal ActualEarningAmount = Convert.ToDecimal(dr2["ActualEarningAmount"]);
                            bool IsOpenComponent = dr["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(dr["IsOpenComponent"]);
                            if (ActualEarningAmount > 0 && !IsOpenComponent)
                            {
                                if (IsRoundFigureAmount_Earned)
                                    GrossSalaryChallan = GrossSalaryChallan + Convert.ToInt64(Math.Round(ActualEarningAmount, 2));
                                else
                                    GrossSalaryChallan = GrossSalaryChallan + ActualEarningAmount;
                            }
                        }
                    }

                    // PF gross is the PF share (PFPercentage of the head) of each PF-dependent
                    // earning.
                    foreach (DataRow item in EmployeeSalaryStructureHeadsDataTable.Select("IsPFDependOn=1"))
                    {
                        DataRow dr = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=" + item["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr != null)
                        {
                            decimal ActualEarningAmount = Convert.ToDecimal(dr["ActualEarningAmount"]);
                            if (ActualEarningAmount > 0)
                            {
                                decimal HeadPFPercentage = item["PFPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(item["PFPercentage"]);
                                if (IsRoundFigureAmount_Earned)
                                    PFGross = PFGross + Convert.ToInt64((HeadPFPercentage / 100) * ActualEarningAmount);
                                else
                                    PFGross = PFGross + ((HeadPFPercentage / 100) * ActualEarningAmount);
                            }
                        }
                    }

                    string SalaryMonthDate = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd");
                    PFGross = PFGross + SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100)) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where EmployeeId=" + EmployeeId + " and IsPFDependOn='true' and SalaryMonthYear=#" + SalaryMonthDate + "#", "");

                    Master_EmployeesVolPFDictionary.TryGetValue(EmployeeId, out DataRow VolPFRow);
                    if (VolPFRow != null)
                    {
                        VolPFGross = 0;
                        if (CommonFunction.GetBool(VolPFRow, "IsPFVolPercent", false))
                        {
                            foreach (DataRow item in EmployeeSalaryStructureHeadsDataTable.Rows)
                            {
                                bool IsVolPFDependOn = item["IsVolPFDependOn"] != DBNull.Value && Convert.ToBoolean(item["IsVolPFDependOn"]);
                                if (!IsVolPFDependOn)
                                    continue;
                                DataRow dr = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=" + item["SalaryHeadId"].ToString()).FirstOrDefault();
                                if (dr != null)
                                {
                                    decimal HeadPFPercentage = item["PFPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(item["PFPercentage"]);
                                    VolPFGross = VolPFGross + (Convert.ToDecimal(dr["ActualEarningAmount"]) * (HeadPFPercentage / 100));
                                }
                            }

                            VolPFGross = VolPFGross + SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(PFPercentage/100)) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where EmployeeId=" + EmployeeId + " and IsVolPFDependOn='true' and SalaryMonthYear=#" + SalaryMonthDate + "#", "");
                        }
                    }

                    if (PFGross < 0)
                        PFGross = 0;
                    PFGross = Convert.ToInt64(PFGross);

                    EmployeePFGross = PFGross;
                    EmployerPFGross = PFGross;
                    EmployerAcc1PFGrossAmount = PFGross;

                    IsPFApplicable = false;
                    PF_EmployeeCutOff = CommonFunction.GetDecimal(PF_ESICRatesRow, "PF_EmployeeCutOff", 0);
                    // A missing restriction flag counts as restricted.
                    IsRestrictEmployeeShare = CommonFunction.GetBool(PF_ESICRatesRow, "IsRestrictEmployeeShare", true);
                    IsRestrictEmployeerShare = CommonFunction.GetBool(PF_ESICRatesRow, "IsRestrictEmployeerShare", true);

                    PF_EmployeePercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "PF_EmployeePercentage", 0);
                    PF_Employeer_PensionfundPercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "PF_Employeer_PensionfundPercentage", 0);
                    PF_Employeer_RemainingPercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "PF_Employeer_RemainingPercentage", 0);
                    // Acc No. 21 + 22: EDLI and its admin charges.
                    EDLIPercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "AccNo21Percentage", 0);

                    ESIC_CutOff = CommonFunction.GetDecimal(PF_ESICRatesRow, "ESIC_CutOff", 0);
                    ESIC_EmployeePercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "ESIC_EmployeePercentage", 0);
                    ESIC_EmployeerPercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "ESIC_EmployeerPercentage", 0);

                    Gratuity_CutOff = CommonFunction.GetDecimal(PF_ESICRatesRow, "Gratuity_CutOff", 0);
                    GratuityPercentage = CommonFunction.GetDecimal(PF_ESICRatesRow, "GratuityPercentage", 0);
                    VolPFPercentage = 0;

                    // The employee's own PF setting, when overridden, replaces the rate row's
                    // restriction flags.
                    if (IsOverridePFSetting)
                    {
                        if (IsRestrictEmployeePFContri_EmployeeWindow)
                        {
                            IsRestrictEmployeeShare = true;
                            if (EmployeePFGross > PF_EmployeeCutOff)
                                EmployeePFGross = PF_EmployeeCutOff;
                        }
                        if (IsRestrictEmployerPFContri_EmployeeWindow)
                        {
                            IsRestrictEmployeerShare = true;
                            if (EmployerPFGross > PF_EmployeeCutOff)
                                EmployerPFGross = PF_EmployeeCutOff;
                        }
                    }
                    else
                    {
                        if (IsRestrictEmployeeShare && EmployeePFGross > PF_EmployeeCutOff)
                            EmployeePFGross = PF_EmployeeCutOff;
                        if (IsRestrictEmployeerShare && EmployerPFGross > PF_EmployeeCutOff)
                            EmployerPFGross = PF_EmployeeCutOff;
                    }

                    if (IsPFNo && PFGroupId > 0)
                    {
                        IsPFApplicable = true;
                        PF_EmployeePFAmount = RoundPF(EmployeePFGross * (PF_EmployeePercentage / 100));

                        PF_EmployeeVolPFAmount = 0;
                        if (VolPFRow != null)
                        {
                            if (CommonFunction.GetBool(VolPFRow, "IsPFVolPercent", false))
                            {
                                VolPFPercentage = CommonFunction.GetDecimal(VolPFRow, "PFVolPercent", 0);
                                PF_EmployeeVolPFAmount = RoundPF(VolPFGross * (VolPFPercentage / 100));
                            }
                            else
                                PF_EmployeeVolPFAmount = CommonFunction.GetDecimal(VolPFRow, "PFVolAmount", 0);
                        }

                        decimal TotalEmployerPFAmount = RoundPF(EmployerPFGross * ((PF_Employeer_PensionfundPercentage + PF_Employeer_RemainingPercentage) / 100));
                        decimal EmployerPensionAmount = RoundPF(EmployerPFGross * (PF_Employeer_PensionfundPercentage / 100));

                        // The pension share is capped at MaxEPSContri on the MaxEPSContriWage wage,
                        // except for international workers.
                        if (!IsInternationalWorker && EmployerPensionAmount > MaxEPSContri)
                        {
                            EmployerPensionAmount = MaxEPSContri;
                            EPSWage = MaxEPSContriWage;
                        }
                        else
                        {
                            EPSWage = EmployerPFGross;
                        }

                        // From the zero-pension age on, or when flagged, no pension share is paid
                        // and the whole employer share goes to PF.
                        if (IsZeroPension || dbl_EmployeeAge >= ZeroPensionAge)
                        {
                            EmployerPensionAmount = 0;
                            EPSWage = 0;
                        }

                        PFEmployeerPensionFundAmount = EmployerPensionAmount;
                        PFEmployeerPFAmount = TotalEmployerPFAmount - EmployerPensionAmount;
                        EmprPFContri = PFEmployeerPFAmount;

                        AccNo21EDLIAmount = RoundPF(EmployerPFGross * (EDLIPercentage / 100));
                        if (AccNo21EDLIAmount > MaxEDLIContri)
                            AccNo21EDLIAmount = MaxEDLIContri;
                    }
                }
            }

            writelog("PFEmployeerPensionFundAmount-" + PFEmployeerPensionFundAmount.ToString() + " and EmprPFContri-" + EmprPFContri.ToString() + " and EPF_EPS_DiffContri-" + EPF_EPS_DiffContri.ToString());
        }

        /// <summary>
        /// PF amounts are rounded to whole rupees, halves away from zero, while
        /// IsCalculatePFRoundUp is set.
        /// </summary>
        private decimal RoundPF(decimal Amount)
        {
            return IsCalculatePFRoundUp ? Math.Round(Amount, 0, MidpointRounding.AwayFromZero) : Amount;
        }

        /// <summary>
        /// ESI gross from the ESIC-dependent earnings (each at its head's ESICPercentage) and the
        /// employee and employer ESI amounts at the rates CalculatePFAndVolPF read. Runs only for
        /// employees with an ESI number and an ESI group.
        /// </summary>
        private void CalculateESI(string SalaryMonth, int EmployeeId)
        {
            if (EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Count > 0)
            {
                if (IsESINo && ESIGroupId > 0)
                {
                    bool IsESIAttainceMonth = true;
                    ESIGross = 0;

                    bool LimitESIGross = SmartOfficePayroll_ExecuteScalarBool("select top 1 LimitESIGross from PRoll_ESIGroup where ESIGroupId=" + ESIGroupId, "");

                    // The theoretical ESI gross decides whether the employee is within the ESI
                    // ceiling.
                    decimal TotalGross = 0;
                    DataRow[] ESIDependedSalaryHeads = EmployeeSalaryStructureHeadsDataTable.Select("IsESICDependOn=1");
                    Master_EmployeeTheoriticalFixedEarningSalaryRateDetailsDictionary.TryGetValue(EmployeeId, out DataRow[] TheoriticalRows);
                    foreach (DataRow tmpdr in ESIDependedSalaryHeads)
                    {
                        int SalaryHeadId = Convert.ToInt32(tmpdr["SalaryHeadId"]);
                        decimal HeadESICPercentage = tmpdr["ESICPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(tmpdr["ESICPercentage"]);
                        DataRow dr = TheoriticalRows?.FirstOrDefault(r => Convert.ToInt32(r["SalaryHeadId"]) == SalaryHeadId);
                        if (dr != null)
                            TotalGross = TotalGross + (CommonFunction.GetDecimal(dr, "SalaryHeadAmount", 0) * (HeadESICPercentage / 100));
                    }

                    foreach (DataRow tmpdr in ESIDependedSalaryHeads)
                    {
                        DataRow dr = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=" + tmpdr["SalaryHeadId"].ToString()).FirstOrDefault();
                        if (dr != null)
                        {
                            decimal ActualEarningAmount = dr["ActualEarningAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualEarningAmount"]);
                            decimal HeadESICPercentage = tmpdr["ESICPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(tmpdr["ESICPercentage"]);
                            if (ActualEarningAmount != -1)
                                ESIGross = ESIGross + (ActualEarningAmount * (HeadESICPercentage / 100));
                        }
                    }

                    string SalaryMonthDate = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd");
                    ESIGross = ESIGross + SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount*(ESICPercentage/100)) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where EmployeeId=" + EmployeeId + " and IsESICDependOn='true' and SalaryMonthYear=#" + SalaryMonthDate + "#", "");
                    if (ESIGross < 0)
                        ESIGross = 0;

                    if (LimitESIGross && ESIGross > ESIC_CutOff)
                        ESIGross = ESIC_CutOff;

                    if (TotalGross <= ESIC_CutOff || IsESIAttainceMonth)
                    {
                        EmployeeESIAmount = ESIGross * (ESIC_EmployeePercentage / 100);
                        EmployerESIAmount = ESIGross * (ESIC_EmployeerPercentage / 100);
                    }

                    if (IsCalculateESIRoundOff)
                        EmployeeESIAmount = Convert.ToDecimal(CommonFunction.ConvertToLong(EmployeeESIAmount));

                    if (IsCalculateEmployerESIRoundOff)
                        EmployerESIAmount = Convert.ToDecimal(CommonFunction.ConvertToLong(EmployerESIAmount));

                    // Rounding up: any paise (the first two decimals) take the employee amount to
                    // the next rupee.
                    if (IsCalculateESIRoundUp && EmployeeESIAmount > 0)
                    {
                        decimal Rupees = Math.Truncate(EmployeeESIAmount);
                        decimal Paise = Math.Truncate((EmployeeESIAmount - Rupees) * 100);
                        EmployeeESIAmount = Paise > 0 ? Rupees + 1 : Rupees;
                    }

                    writelog("ESIGross-" + ESIGross.ToString() + " and EmployeeESIAmount-" + EmployeeESIAmount.ToString() + " and EmployerESIAmount-" + EmployerESIAmount.ToString());
                }
            }
        }

        /// <summary>
        /// For an employee who already has this month's present-days row, writes the computed
        /// values that differ from the stored ones. Present, absent, leave, holiday and overtime
        /// counts are left to the override-aware update that follows in CalculatePayDays.
        /// </summary>
        private void CheckAndUpdateDifferentRowEmployeeActualPresentAbsentDays(DataRow EmployeePresentDaysRow, int EmployeeId, decimal DOR_BeforeCurMonthPayPeriod, decimal EmployeePresentDays, string SalaryMonthYear, decimal SalaryCalendarDays)
        {
            var UpdateClause = new StringBuilder();
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "ActualSalaryCalendarDays", 0) != SalaryCalendarDays)
                UpdateClause.Append(",ActualSalaryCalendarDays=").Append(SalaryCalendarDays);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "SalaryPayDays", 0) != DBPayDays)
                UpdateClause.Append(",SalaryPayDays=").Append(DBPayDays);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "SalaryCalendarDays", 0) != SalaryCalendayDays)
                UpdateClause.Append(",SalaryCalendarDays=").Append(SalaryCalendayDays);
            if (CommonFunction.GetBool(EmployeePresentDaysRow, "IsOverrideValue", false) != IsOverrideValue)
                UpdateClause.Append(",IsOverrideValue=").Append(IsOverrideValue ? 1 : 0);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalLateByMins", 0) != TotalLateByMins)
                UpdateClause.Append(",TotalLateByMins=").Append(TotalLateByMins);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalEarlyByMins", 0) != TotalEarlyByMins)
                UpdateClause.Append(",TotalEarlyByMins=").Append(TotalEarlyByMins);
            if (CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalNonPayDays", 0) == 0 && CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalNonPayDays", 0) != DOR_BeforeCurMonthPayPeriod)
                UpdateClause.Append(",TotalNonPayDays=").Append(DOR_BeforeCurMonthPayPeriod);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "PenaltyDays", 0) != TotalPenaltyCount)
                UpdateClause.Append(",PenaltyDays=").Append(TotalPenaltyCount);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "ActualPayDays", 0) != EmployeePresentDays)
                UpdateClause.Append(",ActualPayDays=").Append(EmployeePresentDays);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "CoffCount", 0) != CoffCount)
                UpdateClause.Append(",CoffCount=").Append(CoffCount);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "RHOCount", 0) != RHOCount)
                UpdateClause.Append(",RHOCount=").Append(RHOCount);
            if (CommonFunction.GetString(EmployeePresentDaysRow, "Duration", "") != Duration)
                UpdateClause.Append(",Duration='").Append(Duration).Append("'");
            if (CommonFunction.GetString(EmployeePresentDaysRow, "TotalDuration", "") != TotalDuration)
                UpdateClause.Append(",TotalDuration='").Append(TotalDuration).Append("'");
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "PLBalance", 0) != PLBalance)
                UpdateClause.Append(",PLBalance=").Append(PLBalance);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "CLBalance", 0) != CLBalance)
                UpdateClause.Append(",CLBalance=").Append(CLBalance);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "SLBalance", 0) != SLBalance)
                UpdateClause.Append(",SLBalance=").Append(SLBalance);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "OtherLeaveBalance", 0) != OtherLeaveBalance)
                UpdateClause.Append(",OtherLeaveBalance=").Append(OtherLeaveBalance);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "CoffBalance", 0) != CoffBalance)
                UpdateClause.Append(",CoffBalance=").Append(CoffBalance);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "RHOBalance", 0) != RHOBalance)
                UpdateClause.Append(",RHOBalance=").Append(RHOBalance);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "GrossSalary", 0) != GrossSalary)
                UpdateClause.Append(",GrossSalary=").Append(GrossSalary);
            if (CommonFunction.GetDecimal(EmployeePresentDaysRow, "CTC", 0) != CTC)
                UpdateClause.Append(",CTC=").Append(CTC);

            if (UpdateClause.Length > 0)
            {
                string UpdateQuery = "Update PRoll_EmployeeActualPresentDays set " + UpdateClause.ToString().TrimStart(',') + " where EmployeeId = " + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonthYear + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(UpdateQuery, "");
            }
        }
    }
}
