/*
 * Computes one employee's salary arrears for a payroll month and evaluates a professional tax
 * formula over a date range. CalculateEmployeeArrear resets the shared supplementary totals and
 * removes earlier arrear rows for the month. When an arrear is assigned and IsArrearApplicable is
 * true, it walks every month from the arrear start to its end and stores one
 * PRoll_EmployeeArrearAmount row per salary head and month. It then adds PF, pension, voluntary PF
 * and ESI amounts month by month, applying cut-offs, and replaces one in-memory earnings row with
 * the rounded arrear total. CalculatePTFormulaValue substitutes attendance, PT and per-head earned
 * totals into a stored formula and evaluates it with NCalc. Both methods read many instance fields
 * (cut-offs, percentages, group ids, flags), and those fields must already hold this employee's
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System.IO.Compression;
using NCalc;
using eTimeMate_Library.ClassObj;
using System.Device.Location;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Recalculates the arrear for EmployeeId in SalaryMonth. objSalaryStructureHeadsDataTable
        /// must hold the employee's structure heads with SalaryHeadId, CalcBasis and
        /// IsVolPFDependOn columns, because filter strings are run against them. The results are
        /// left in instance fields (SupplementaryEmployeePF, SupplementaryEmployerPF, pension,
        /// VOLPF, ESI, TotalArrearAmount and the all-month PF and ESI gross totals) and in PTGross,
        /// PTGroupId and PTAmount. PTGross is only added to here, so its starting value comes from
        /// the caller.
        /// </summary>
        void CalculateEmployeeArrear(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            // These totals are zeroed before anything else, so a month with no arrear leaves them
            // at 0 and repeated calls do not pile up values from an earlier employee or month.
            SupplementaryEmployeePF = 0;
            SupplementaryEmployerPF = 0; SupplementaryEmployerPensionFundPFAmount = 0; SupplementaryVOLPF = 0;
            SupplementaryEmployeeESI = 0; SupplementaryEmployerESI = 0; TotalArrearAmount = 0;
            TotalArrearPFGrossAmountForAllmonth = 0;
            TotalArrearESIGrossAmountForAllmonth = 0;
            // Reads the LimitESIGross flag of the employee's ESI group. It is used further down to
            // decide whether the ESI arrear gross gets capped at ESIC_CutOff.
            Boolean IsESICApplicable = SmartOfficePayroll_ExecuteScalarBool("select top 1 LimitESIGross from PRoll_ESIGroup where ESIGroupId=" + ESIGroupId.ToString(), "");
            // Deleting first lets a recalculation replace the month's arrear rows rather than add
            // a second set beside them. The delete runs even when no arrear applies, so an arrear
            // that was removed also loses its old rows.
            string mySQLServStmt = "delete from PRoll_EmployeeArrearAmount where PayrollMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            SmartOfficePayroll_ExecuteNonQuery(mySQLServStmt, "");
            // The query returns 1 only when an arrear is linked to this employee and month and
            // IsArrearApplicable is true. The flag is written into the SQL as "1=1" or "0=1", so a
            // false flag matches no row.
            int Cnt = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeArrear where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "# and " + (IsArrearApplicable == true ? 1 : 0).ToString() + "=1", "");
            // Any other result ends the method after the reset and the delete, with every arrear
            // total left at 0.
            if (Cnt == 1)
            {
                writelog("Calculating arrear");
                // 1900-01-01 works as a "no date" marker. If the join below returns no row, the
                // start and end both stay at this marker and the month loop runs once with an
                // empty head list, so no rows are written.
                DateTime ArrearFromDate = Convert.ToDateTime("1900-01-01");
                DateTime ArrearToDate = Convert.ToDateTime("1900-01-01");
                DateTime ArrearPartialFromMonth = Convert.ToDateTime("1900-01-01");
                int ArrearId = 0;
                DateTime ArrearRefMonth = Convert.ToDateTime("1900-01-01");
                string ArrearSalaryheadId = "";
                bool IsOnDays = false;
                decimal ArrearPayDays = 0;
                decimal ArrearPartialDays = 0;
                mySQLServStmt = "select ArrearFromDate,ArrearToDate,ArrearRefMonth,SalaryHeadIds,PRoll_Arrear.ArrearId,IsOnDays, ArrearPayDays,ArrearPartialMonth,ArrearPartialDays  from PRoll_EmployeeArrear inner join PRoll_Arrear on PRoll_EmployeeArrear.ArrearId=PRoll_Arrear.ArrearId   where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonth + "#";
                // Only the first row of the joined result is read, so one arrear per employee and
                // payroll month is assumed.
                SmartOfficePayroll_FillDataTable(mySQLServStmt, "", objPRoll_EmployeeArrearDataTable, "");
                if (objPRoll_EmployeeArrearDataTable.Rows.Count > 0)
                {
                    ArrearFromDate = Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearFromDate"]);
                    ArrearToDate = Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearToDate"]);
                    ArrearRefMonth = Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearRefMonth"]);
                    ArrearSalaryheadId = objPRoll_EmployeeArrearDataTable.Rows[0]["SalaryHeadIds"].ToString();
                    // Convert.ToInt16 throws an OverflowException for ArrearId values above 32767.
                    ArrearId = Convert.ToInt16(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearId"]);
                    IsOnDays = Convert.ToBoolean(objPRoll_EmployeeArrearDataTable.Rows[0]["IsOnDays"]);
                    ArrearPayDays = Convert.ToDecimal(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearPayDays"]);
                    // A null partial month becomes the 1900 marker and null partial days become 0.
                    // Either one turns off the partial-month handling below.
                    ArrearPartialFromMonth = objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearPartialMonth"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearPartialMonth"]);
                    ArrearPartialDays = objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearPartialDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearPartialDays"]);
                }
                // Moves the loop start back so that the partial month is processed too. Example:
                // the range starts in April, the partial month is March and there are 10 partial
                // days, so the loop starts in March.
                if (ArrearPartialDays > 0 && ArrearPartialFromMonth.Year != 1900 && ArrearPartialFromMonth < ArrearFromDate)
                    ArrearFromDate = ArrearPartialFromMonth;
                // AddMonths keeps the day of month, or clamps it to a shorter month's last day.
                // Each month's queries match SalaryMonthYear on that exact date.
                for (DateTime tmpSalaryMonth = ArrearFromDate; tmpSalaryMonth <= ArrearToDate; tmpSalaryMonth = tmpSalaryMonth.AddMonths(1))
                {
                    // These are reset for every arrear month. The PF, VOLPF and ESI gross sums
                    // collect only the heads of the current month.
                    decimal ArrearMonthEarnedAmount = 0;
                    decimal ActualEarningAmount = 0;
                    decimal SuppEmployeePFAmount = 0;
                    decimal SuppVOLPFAmount = 0;
                    decimal SuppEmployeeESIAmount = 0;
                    decimal ArrearMonthPayDays = 0;
                    decimal ArrearMonthSalaryCalenderDays = 0;
                    decimal ReferMonthActualAmount = 0;
                    decimal SalaryCalendarLOPDays = 0;
                    decimal TotalNDDays = 0;
                    // A new table each month keeps the previous month's attendance row from being
                    // reused when this month has none.
                    objPRoll_EmployeeActualPresentDaysDataTable = new DataTable();
                    mySQLServStmt = @"  select SalaryPayDays,SalaryCalendarDays,TotalNonPayDays,ActualSalaryCalendarDays    from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#";
                    SmartOfficePayroll_FillDataTable(mySQLServStmt, "", objPRoll_EmployeeActualPresentDaysDataTable, "");
                    // With no attendance row, pay days and non-pay days stay 0 and calendar days
                    // falls back below. PayDays-based heads then work out to an actual earning of
                    // 0.
                    if (objPRoll_EmployeeActualPresentDaysDataTable.Rows.Count > 0)
                    {
                        ArrearMonthPayDays = Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["SalaryPayDays"]);
                        // ActualSalaryCalendarDays, not SalaryCalendarDays, is the divisor used
                        // for proration.
                        ArrearMonthSalaryCalenderDays = Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["ActualSalaryCalendarDays"]);
                        TotalNDDays = Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["TotalNonPayDays"]);

                    }
                    // For the month that equals SalaryCalculateFrom, when no salary calendar
                    // formula is set, the calendar days come from PRoll_Month and override the
                    // attendance value.
                    if (SalaryCalculateFrom.Date == tmpSalaryMonth.Date && SalaryStructure_SalaryCalendarFormulaId == 0)
                    {
                        mySQLServStmt = "select SalaryCalendayDays from PRoll_Month where PayrollMonth=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#";
                        ArrearMonthSalaryCalenderDays = SmartOfficePayroll_ExecuteScalarDecimal(mySQLServStmt, "");
                    }
                    writelog("Calculating arrear ArrearMonthPayDays - " + ArrearMonthPayDays.ToString() + " and ArrearMonthSalaryCalenderDays - " + ArrearMonthSalaryCalenderDays.ToString() + " and Month -  and ArrearFromDate - " + tmpSalaryMonth.ToString("yyyy-MM-dd"));

                    decimal ReferMonthTheoActualAmount = 0;
                    // This fallback keeps the divisions below from dividing by zero. Only
                    // IsFixed30DaysInMonth without IsActualDaysPerMonth gives 30. Every other case
                    // gives the real length of the month, for example 28 for a non-leap February.
                    if (ArrearMonthSalaryCalenderDays == 0)
                    {
                        if (IsActualDaysPerMonth)
                            ArrearMonthSalaryCalenderDays = DateTime.DaysInMonth(tmpSalaryMonth.Year, tmpSalaryMonth.Month);
                        else
                        {
                            if (IsFixed30DaysInMonth)
                                ArrearMonthSalaryCalenderDays = 30;
                            else
                                ArrearMonthSalaryCalenderDays = DateTime.DaysInMonth(tmpSalaryMonth.Year, tmpSalaryMonth.Month);
                        }
                    }
                    // The head ids are stored comma-separated. Blank entries are skipped, so
                    // "3,,7," processes heads 3 and 7.
                    foreach (string salaryheadid in ArrearSalaryheadId.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(salaryheadid))
                        {
                            ActualEarningAmount = 0;
                            // ArrearMonthEarnedAmount is what was paid for this head in the arrear
                            // month. ReferMonthTheoActualAmount is the head's theoretical rate in
                            // ArrearRefMonth, which is the rate the arrear brings this month up
                            // to.
                            ArrearMonthEarnedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads  where SalaryHeadId=" + salaryheadid + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
                            ReferMonthTheoActualAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId=" + salaryheadid + " and SalaryMonthYear=#" + ArrearRefMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
                            // Partial month on a non-days arrear: the reference rate is prorated
                            // over calendar days plus non-pay days and multiplied by the partial
                            // days. Example: rate 30000, 30 calendar days, 0 non-pay days and 10
                            // partial days give 10000. ActualEarningAmount stays 0 and nothing
                            // already earned is subtracted.
                            if (!IsOnDays && ArrearPartialDays > 0 && tmpSalaryMonth == ArrearPartialFromMonth)
                            {
                                DataRow PayDaysDT = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + salaryheadid + " and CalcBasis='PayDays'").FirstOrDefault();
                                ReferMonthTheoActualAmount = (ReferMonthTheoActualAmount / (ArrearMonthSalaryCalenderDays + TotalNDDays)) * ArrearPartialDays;
                                ReferMonthActualAmount = ReferMonthTheoActualAmount;
                            }
                            else if (!IsOnDays)
                            {
                                // A head counts as PayDays-based when the structure table has it
                                // with CalcBasis 'PayDays'.
                                DataRow PayDaysDT = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + salaryheadid + " and CalcBasis='PayDays'").FirstOrDefault();
                                // Example: rate 31000, 31 calendar days and 20 pay days give an
                                // actual earning of 20000. If 15000 was paid, the arrear is 5000.
                                // Heads that are not PayDays-based take the full rate, and a
                                // difference below zero gives a negative arrear.
                                if (PayDaysDT != null)
                                    ActualEarningAmount = (ReferMonthTheoActualAmount / ArrearMonthSalaryCalenderDays) * ArrearMonthPayDays;
                                else
                                    ActualEarningAmount = ReferMonthTheoActualAmount;
                                ReferMonthActualAmount = ActualEarningAmount - ArrearMonthEarnedAmount;
                            }
                            else
                            {
                                // Days-based arrear: the fixed ArrearPayDays from the arrear
                                // record replace the month's pay days, and the earned amount is
                                // not subtracted. Example: 30000 / 30 * 5 = 5000.
                                ActualEarningAmount = (ReferMonthTheoActualAmount / ArrearMonthSalaryCalenderDays) * ArrearPayDays;
                                ReferMonthActualAmount = (ReferMonthTheoActualAmount / ArrearMonthSalaryCalenderDays) * ArrearPayDays;
                            }


                            // The ArrearAmount column receives ReferMonthActualAmount, while the
                            // ReferMonthActualAmount column receives ActualEarningAmount.
                            // Convert.ToInt64 rounds the stored amounts to whole numbers, with
                            // halves going to the even number. The running totals below keep the
                            // unrounded decimals.
                            mySQLServStmt = "insert into PRoll_EmployeeArrearAmount(EmployeeId,SalaryHeadId,ArrearAmount,PayrollMonth,ArrearRefMonth,ArrearEarnedMonth,ArrearMonthEarnedAmount,ReferMonthTheoActualAmount,ArrearMonthPayDays,ReferMonthActualAmount)values(" + EmployeeId + "," + salaryheadid + "," + Convert.ToInt64(ReferMonthActualAmount) + ",'" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "','" + ArrearRefMonth.ToString("yyyy-MM-dd") + "','" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "','" + Convert.ToInt64(ArrearMonthEarnedAmount) + "'," + Convert.ToInt64(ReferMonthTheoActualAmount) + "," + ArrearMonthPayDays + "," + Convert.ToInt64(ActualEarningAmount) + ")";
                            SmartOfficePayroll_ExecuteNonQuery(mySQLServStmt, "");
                            bool IsCurrentMonthSalaryHeadPFApplicable = false;
                            SalaryHeadManagement tmpSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                            // A head's PF eligibility is checked for the arrear month itself. The
                            // arrear only counts toward PF gross when the arrear record also has
                            // IsPFDependOn set.
                            IsCurrentMonthSalaryHeadPFApplicable = tmpSalaryHeadManagement.IsPFApplicable_ForArrearCalculation(EmployeeId, tmpSalaryMonth.ToString("yyyy-MM-dd"), salaryheadid);
                            if (IsCurrentMonthSalaryHeadPFApplicable)
                            {
                                Cnt = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsPFDependOn='true'", "");
                                if (Cnt == 1)
                                    SuppEmployeePFAmount += ReferMonthActualAmount;
                            }
                            // Voluntary PF eligibility comes from the structure table that was
                            // passed in, not from a per-month lookup. It also needs the arrear's
                            // IsVolPFDependOn flag.
                            var tmpsalaryheadid = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + salaryheadid + " and IsVolPFDependOn=1").FirstOrDefault();
                            if (tmpsalaryheadid != null)
                            {
                                Cnt = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsVolPFDependOn='true'", "");
                                if (Cnt == 1)
                                    SuppVOLPFAmount += ReferMonthActualAmount;
                            }
                            bool IsCurrentMonthSalaryHeadESIApplicable = false;
                            // ESI works the same way: the head must be ESI-applicable in that
                            // month and the arrear must have IsESICDependOn set.
                            IsCurrentMonthSalaryHeadESIApplicable = tmpSalaryHeadManagement.IsESIApplicable_ForArrearCalculation(EmployeeId, tmpSalaryMonth.ToString("yyyy-MM-dd"), salaryheadid);
                            if (IsCurrentMonthSalaryHeadESIApplicable)
                            {
                                Cnt = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsESICDependOn='true'", "");
                                if (Cnt == 1)
                                    SuppEmployeeESIAmount += ReferMonthActualAmount;
                            }

                            // PT eligibility depends only on the arrear record. The amount goes
                            // into the PTGross field, which picks the PT slab after the loop.
                            Cnt = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsPTDependOn='true'", "");
                            if (Cnt == 1)
                                PTGross += ReferMonthActualAmount;

                            // The total includes every head, whatever its statutory flags, so
                            // negative differences lower it.
                            TotalArrearAmount += ReferMonthActualAmount;

                        }

                    }
                    // Checking Arrear Applicable for PF and ESIC Calculations
                    bool IsPF_IsEmployeeESIC_IsEmployerESIC_Applicable = false;
                    bool IsPFApplicable = false;
                    bool IsVOLPFApplicable = false;

                    // This copy keeps the uncapped PF gross. The employer share is worked out from
                    // it, so the employee cut-off applied next does not change the employer base.
                    decimal tmpSuppEmployeePFAmount;
                    tmpSuppEmployeePFAmount = new decimal();
                    tmpSuppEmployeePFAmount = SuppEmployeePFAmount;
                    if (SuppEmployeePFAmount > 0)
                    {
                        if (IsRestrictEmployeeShare)
                        {
                            decimal tmpGross = 0;
                            decimal tmpFinalGross = 0;
                            tmpGross = SmartOfficePayroll_ExecuteScalarDecimal("select PFGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#", "");
                            tmpFinalGross = SuppEmployeePFAmount + tmpGross;
                            // PF cap example: cut-off 15000, 12000 already in the month's PF gross
                            // and an arrear of 5000 make 17000. The arrear PF gross is cut to
                            // 3000. If the month already reached 15000, it becomes 0.
                            if (tmpGross >= PF_EmployeeCutOff)
                                SuppEmployeePFAmount = 0;
                            else
                            {
                                if (tmpFinalGross > PF_EmployeeCutOff)
                                    SuppEmployeePFAmount = PF_EmployeeCutOff - tmpGross;
                            }
                        }
                        decimal EmployeePercentage = 0;
                        decimal EmployeerPensionFundPercentage = 0;
                        decimal EmployeerRemainingPercentage = 0;
                        DataTable tmpPFESICDataTable = new DataTable();
                        // By default the query takes the latest rate row effective on or before
                        // the arrear month, across all companies.
                        mySQLServStmt = "select top 1 *  from PRoll_PF_ESICRates where #" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#>=EffectiveFrom order by EffectiveFrom desc";
                        EmployeeManagement _EmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                        int CompanyId = _EmployeeManagement.GetCompanyIdByEmployeeId(EmployeeId, "");
                        // If the employee's company has its own rate rows, the query is limited to
                        // that company.
                        string sqry = "select count(*)  from PRoll_PF_ESICRates where  CompanyId=" + CompanyId.ToString();
                        int Ccount = SmartOfficePayroll_ExecuteScalarInt(sqry, "");
                        if (Ccount > 0)
                            mySQLServStmt = "select top 1 *  from PRoll_PF_ESICRates where #" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#>=EffectiveFrom and CompanyId=" + CompanyId.ToString() + " order by EffectiveFrom desc";
                        SmartOfficePayroll_FillDataTable(mySQLServStmt, "", tmpPFESICDataTable, "");
                        // With no rate row, all three percentages stay 0, so every PF and pension
                        // amount for the month works out to 0.
                        if (tmpPFESICDataTable.Rows.Count > 0)
                        {
                            EmployeePercentage = Convert.ToDecimal(tmpPFESICDataTable.Rows[0]["PF_EmployeePercentage"]);
                            EmployeerPensionFundPercentage = Convert.ToDecimal(tmpPFESICDataTable.Rows[0]["PF_Employeer_PensionfundPercentage"]);
                            EmployeerRemainingPercentage = Convert.ToDecimal(tmpPFESICDataTable.Rows[0]["PF_Employeer_RemainingPercentage"]);
                        }
                        decimal tmpSupplementaryEmployeePF = 0;
                        tmpSupplementaryEmployeePF = SuppEmployeePFAmount * (EmployeePercentage / 100);
                        SupplementaryEmployeePF += tmpSupplementaryEmployeePF;
                        // When the employee has a PF number and group, every head row of this
                        // arrear month gets the same month-level PF figures. Without them, the
                        // running total is set to 0, which also drops amounts added for earlier
                        // months.
                        if (IsPFNo && PFGroupId > 0)
                        {
                            mySQLServStmt = "update PRoll_EmployeeArrearAmount   set EmployeePFGrossAmount=" + SuppEmployeePFAmount + ",EmployeePFAmount=" + tmpSupplementaryEmployeePF + "  where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "# and PayrollMonth=#" + SalaryMonth + "#";
                            SmartOfficePayroll_ExecuteNonQuery(mySQLServStmt, "");
                        }
                        else
                            SupplementaryEmployeePF = 0;

                        bool tmpIsPFVolPercent = false;
                        decimal tmpPFVolPercent = 0;
                        // Takes the latest active voluntary PF setting effective on or before the
                        // arrear month, read into the shared PRoll_EmployeesVolPFDataTable.
                        mySQLServStmt = "select top 1 IsPFVolPercent,PFVolPercent from PRoll_EmployeesVolPF    where EmployeeId=" + EmployeeId + " and #" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#>= EffectiveFrom and RecordStatus=1 order by EffectiveFrom desc";
                        SmartOfficePayroll_FillDataTable(mySQLServStmt, "", PRoll_EmployeesVolPFDataTable, "");
                        if (PRoll_EmployeesVolPFDataTable.Rows.Count > 0)
                        {
                            tmpIsPFVolPercent = Convert.ToBoolean(PRoll_EmployeesVolPFDataTable.Rows[0]["IsPFVolPercent"]);
                            tmpPFVolPercent = Convert.ToDecimal(PRoll_EmployeesVolPFDataTable.Rows[0]["PFVolPercent"]);
                        }
                        // Only percentage-based voluntary PF is added. It uses SuppVOLPFAmount
                        // without any cut-off, and it is only reached in months whose PF gross is
                        // positive.
                        if (tmpIsPFVolPercent && tmpPFVolPercent > 0)
                            SupplementaryVOLPF += SuppVOLPFAmount * (tmpPFVolPercent / 100);
                        // The employer cap reads EmployerPFGross for the month but compares it
                        // against PF_EmployeeCutOff, using the same rule as the employee cap.
                        if (IsRestrictEmployeerShare)
                        {
                            decimal tmpGross = 0;
                            decimal tmpFinalGross = 0;
                            tmpGross = SmartOfficePayroll_ExecuteScalarDecimal("select  EmployerPFGross from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#", "");
                            tmpFinalGross = tmpSuppEmployeePFAmount + tmpGross;
                            if (tmpGross >= PF_EmployeeCutOff)
                                tmpSuppEmployeePFAmount = 0;
                            else
                            {
                                if (tmpFinalGross > PF_EmployeeCutOff)
                                    tmpSuppEmployeePFAmount = PF_EmployeeCutOff - tmpGross;
                            }
                        }
                        decimal tmpSupplementaryEmployerPensionFundPFAmount = 0;
                        decimal tmpSupplementaryEmployerPF = 0;
                        // The employer gross is split by the two employer percentages. Example:
                        // gross 3000 with 8 and 4 percent gives 240 of pension and 120 of employer
                        // PF.
                        tmpSupplementaryEmployerPensionFundPFAmount = tmpSuppEmployeePFAmount * (EmployeerPensionFundPercentage / 100);
                        tmpSupplementaryEmployerPF = tmpSuppEmployeePFAmount * (EmployeerRemainingPercentage / 100);
                        // With zero pension, the whole employer share goes to employer PF.
                        if (IsZeroPension)
                        {
                            tmpSupplementaryEmployerPF += tmpSupplementaryEmployerPensionFundPFAmount;
                            tmpSupplementaryEmployerPensionFundPFAmount = 0;
                        }
                        decimal tmpPFEmployeerPensionFundAmount;
                        decimal TotalArrearPensionAmount = 0;
                        tmpPFEmployeerPensionFundAmount = SmartOfficePayroll_ExecuteScalarDecimal("select  PFEmployeerPensionFundAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#", "");
                        TotalArrearPensionAmount = tmpPFEmployeerPensionFundAmount + tmpSupplementaryEmployerPensionFundPFAmount;
                        // Pension is capped at MaxEPSContri per month unless the employee is an
                        // international worker. Example: cap 1250, 1000 already paid and 400 of
                        // arrear pension. Only 250 stays as pension and the other 150 moves to
                        // employer PF. If 1250 or more was already paid, all 400 moves.
                        if (tmpPFEmployeerPensionFundAmount >= MaxEPSContri && !IsInternationalWorker)
                        {
                            tmpSupplementaryEmployerPF += tmpSupplementaryEmployerPensionFundPFAmount;
                            tmpSupplementaryEmployerPensionFundPFAmount = 0;
                        }
                        else if (TotalArrearPensionAmount >= MaxEPSContri && !IsInternationalWorker)
                        {
                            decimal TotalPensionAmount = MaxEPSContri - tmpPFEmployeerPensionFundAmount;
                            decimal ExtraPensionAmount = tmpSupplementaryEmployerPensionFundPFAmount - TotalPensionAmount;
                            tmpSupplementaryEmployerPF += ExtraPensionAmount;
                            tmpSupplementaryEmployerPensionFundPFAmount = TotalPensionAmount;
                        }
                        SupplementaryEmployerPensionFundPFAmount += tmpSupplementaryEmployerPensionFundPFAmount;
                        SupplementaryEmployerPF += tmpSupplementaryEmployerPF;
                        // As with the employee share, lacking a PF number or group clears both
                        // running employer totals, including the amounts of earlier months.
                        if (IsPFNo && PFGroupId > 0)
                        {
                            mySQLServStmt = " update PRoll_EmployeeArrearAmount   set EmployerPFGrossAmount= " + tmpSuppEmployeePFAmount + ",EmployerPFAmount=" + tmpSupplementaryEmployerPF + ",EmployerPensionFundAmount=" + tmpSupplementaryEmployerPensionFundPFAmount + "  where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "# and PayrollMonth=#" + SalaryMonth + "#";
                            SmartOfficePayroll_ExecuteNonQuery(mySQLServStmt, "");
                        }
                        else
                        {
                            SupplementaryEmployerPensionFundPFAmount = 0;
                            SupplementaryEmployerPF = 0;
                        }
                    }

                    // The ESI gross is checked only after every head of the month has been summed.
                    if (SuppEmployeeESIAmount > 0)
                    {

                        decimal tmpGross = SmartOfficePayroll_ExecuteScalarDecimal("select  ESIGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "#", "");
                        decimal tmpFinalGross = SuppEmployeeESIAmount + tmpGross;
                        // The ESI cap applies only when the group limits ESI gross. Example:
                        // cut-off 21000, 20000 already earned and 3000 of arrear leave 1000
                        // subject to ESI.
                        if (IsESICApplicable)
                        {
                            if (tmpGross >= ESIC_CutOff)
                                SuppEmployeeESIAmount = 0;
                            else
                            {
                                if (tmpFinalGross > ESIC_CutOff)
                                    SuppEmployeeESIAmount = ESIC_CutOff - tmpGross;
                            }
                        }
                        // ESI rates come from the ESIC_ percentage fields, not from
                        // PRoll_PF_ESICRates.
                        decimal tmpSupplementaryEmployeeESIAmount = SuppEmployeeESIAmount * (ESIC_EmployeePercentage / 100);
                        decimal tmpSupplementaryEmployerESIAmount = SuppEmployeeESIAmount * (ESIC_EmployeerPercentage / 100);
                        // Unlike PF, the running ESI totals below still grow when the employee has
                        // no ESI number or group. Only the row update is skipped.
                        if (IsESINo && ESIGroupId > 0)
                        {
                            mySQLServStmt = " update PRoll_EmployeeArrearAmount   set ESIGrossAmount= " + SuppEmployeeESIAmount + ",SuppEmployeeESIAmount=" + tmpSupplementaryEmployeeESIAmount + ",SuppEmployerESIAmount=" + tmpSupplementaryEmployerESIAmount + "  where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "# and PayrollMonth=#" + SalaryMonth + "#";
                            SmartOfficePayroll_ExecuteNonQuery(mySQLServStmt, "");
                        }

                        SupplementaryEmployeeESI += tmpSupplementaryEmployeeESIAmount;
                        SupplementaryEmployerESI += tmpSupplementaryEmployerESIAmount;
                    }
                    // These totals add the employee-capped PF gross and the capped ESI gross of
                    // every month, including months that skipped the blocks above.
                    TotalArrearPFGrossAmountForAllmonth += SuppEmployeePFAmount;
                    TotalArrearESIGrossAmountForAllmonth += SuppEmployeeESIAmount;
                }
                // The PT group is taken from EmployeeCompanyId, not from the CompanyId looked up
                // inside the loop.
                PTGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupId from PRoll_CompanyPTGroup where CompanyId=" + EmployeeCompanyId.ToString(), "");
                // Picks the latest PT rate effective on or before SalaryMonth whose slab holds the
                // accumulated PTGross. PTGross is written into the SQL as literal text.
                PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab order by EffectiveFrom desc", "");

                // Any existing head-15 row for this employee and month is removed first, so only
                // one such row remains after the Add.
                DataRow tmpSalaryHeadAmount = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("EmployeeId=" + EmployeeId + " and SalaryMonthYear='" + SalaryMonth + "' and SalaryHeadId=15").FirstOrDefault();
                if (tmpSalaryHeadAmount != null)
                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Remove(tmpSalaryHeadAmount);
                // The values are added by position and must follow the table's column order. The
                // total is rounded to RoundLength decimals with Math.Round, whose default sends
                // halves to the even digit.
                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, ArrearSalaryHeadId, Math.Round(TotalArrearAmount, RoundLength), true, false);
            }
        }

        /// <summary>
        /// Computes a PT amount for EmployeeId between FromDate and ToDate by filling the
        /// placeholders of the PRoll_Formula expression for FormulaId and evaluating it with NCalc.
        /// SalaryMonth chooses which month reads current-run earnings from memory and which month
        /// supplies Component{} rates. A negative result is returned as 0.
        /// </summary>
        private decimal CalculatePTFormulaValue(string FormulaId, string SalaryMonth, string EmployeeId, string FromDate, string ToDate)
        {
            decimal tmpPayDays = 0; decimal tmpPresentDays = 0; decimal tmpSalaryCalenderDays = 0;
            decimal tmpAbsentDays = 0; decimal tmpPenaltyDays = 0;
            int TotalLateByMins = 0;
            int TotalEarlyByMins = 0;
            // Attendance figures are summed over every month row in the range, and null columns
            // count as 0.
            string selectStatement = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FromDate + "# and #" + ToDate + "#";
            DataTable ActualPresentDataTAble = new DataTable();
            SmartOfficePayroll_FillDataTable(selectStatement, "", ActualPresentDataTAble, "");
            foreach (DataRow ActualDr in ActualPresentDataTAble.Rows)
            {
                tmpPayDays += ActualDr["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ActualDr["SalaryPayDays"]);
                tmpPresentDays += ActualDr["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ActualDr["PresentDays"]);
                tmpSalaryCalenderDays += ActualDr["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ActualDr["SalaryCalendarDays"]);
                tmpAbsentDays += ActualDr["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ActualDr["AbsentDays"]);
                tmpPenaltyDays += ActualDr["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(ActualDr["PenaltyDays"]);
                // Convert.ToInt16 throws an OverflowException for a month whose minute total is
                // above 32767.
                TotalLateByMins += ActualDr["TotalLateByMins"] != DBNull.Value ? Convert.ToInt16(ActualDr["TotalLateByMins"]) : 0;
                TotalEarlyByMins += ActualDr["TotalEarlyByMins"] != DBNull.Value ? Convert.ToInt16(ActualDr["TotalEarlyByMins"]) : 0;
            }

            decimal tmpActualSalaryCalendarDays = 0;
            DateTime PayrollmonthfromDate = Convert.ToDateTime(FromDate).Date;
            DateTime PayrollmonthfromTDate = Convert.ToDateTime(ToDate).Date;
            decimal TotalPTGrossamount = 0;
            decimal TotalEarnedPTAmount = 0;
            // Walks the range month by month and adds salary calendar days and PT gross for every
            // month in it.
            for (DateTime tmpMonth = PayrollmonthfromDate; tmpMonth <= PayrollmonthfromTDate; tmpMonth = tmpMonth.AddMonths(1))
            {
                PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                decimal tmptmpActualSalaryCalendarDays = objPRoll_MonthManagement.GetSalaryCalendayDaysByPayrollmonth(tmpMonth.ToString("yyyy-MM-d"));
                tmpActualSalaryCalendarDays += tmptmpActualSalaryCalendarDays;
                selectStatement = @"Select PTGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear = #" + tmpMonth.ToString("yyyy-MM-dd") + "#";
                decimal tmpPTGrossamount = SmartOfficePayroll_ExecuteScalarDecimal(selectStatement, "");
                TotalPTGrossamount += tmpPTGrossamount;
                decimal tmpPTAmount = 0;
                // PT already deducted is summed for every month except ToDate. Example: over April
                // to June, PT gross covers all three months and earned PT covers April and May.
                if (tmpMonth.Date != PayrollmonthfromTDate.Date)
                {
                    selectStatement = @"Select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear = #" + tmpMonth.ToString("yyyy-MM-dd") + "#";
                    tmpPTAmount = SmartOfficePayroll_ExecuteScalarDecimal(selectStatement, "");
                    TotalEarnedPTAmount += tmpPTAmount;
                }
                writelog(tmpMonth.ToString("MMM-yyyy") + " -- > PTGrossamount " + tmpPTGrossamount.ToString() + " and PTAmount-->" + tmpPTAmount.ToString());
            }
            writelog("TotalPTGrossamount-->" + TotalPTGrossamount.ToString());
            writelog("TotalEarnedPTAmount -->" + TotalEarnedPTAmount.ToString());
            // Placeholders are filled by plain text replacement, and decimal.ToString follows the
            // current culture's number format. Every token must therefore become text NCalc can
            // parse.
            selectStatement = "Select Expression from PRoll_Formula where FormulaId=" + FormulaId;
            string PFStatutoryLimitExpression = SmartOfficePayroll_ExecuteScalarString(selectStatement, "");

            // The closing brace in each token stops a shorter token such as {ShiftRosterWeeklyOff}
            // from matching inside a longer one such as {ShiftRosterWeeklyOffSalaryCalendayDays}.
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{Days in Month}", DaysInMonth.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalPayDays}", tmpPayDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalPresentDays}", tmpPresentDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalPenaltyDays}", tmpPenaltyDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalSalaryCalendarDays}", tmpSalaryCalenderDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalActualSalaryCalendarDays}", tmpActualSalaryCalendarDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalAbsentDays}", tmpAbsentDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalPTGrossamount}", TotalPTGrossamount.ToString());
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalPTGrossamount}", TotalEarnedPTAmount.ToString());
            // This runs before the per-head loop, so the braced {TotalEarned{PT}} form is already
            // filled with the earned PT amount. The loop only replaces TotalEarned{Name} text that
            // is still left.
            PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace("{TotalEarned{PT}}", TotalEarnedPTAmount.ToString());

            selectStatement = "select * from proll_SalaryHeads";
            DataTable SalaryHeadsDT = new DataTable();
            SmartOfficePayroll_FillDataTable(selectStatement, "", SalaryHeadsDT, "");
            // For every salary head, the loop sums its earnings over the range and substitutes
            // that sum for TotalEarned{head name}.
            foreach (DataRow Drs in SalaryHeadsDT.Rows)
            {
                DateTime tmpSalaryMonth = Convert.ToDateTime(FromDate).Date;
                DateTime ToSalaryMonth = Convert.ToDateTime(ToDate).Date;
                decimal TotalEarnedAmount = 0;
                for (; tmpSalaryMonth <= ToSalaryMonth; tmpSalaryMonth = tmpSalaryMonth.AddMonths(1))
                {

                    // Months other than SalaryMonth are read from stored earnings. When a stored
                    // amount is 0, the open-component table is tried instead.
                    if (Convert.ToDateTime(SalaryMonth).Date != tmpSalaryMonth.Date)
                    {
                        selectStatement = "select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + Drs["SalaryHeadId"].ToString();
                        decimal EarningAmount = SmartOfficePayroll_ExecuteScalarDecimal(selectStatement, "");
                        if (EarningAmount == 0)
                        {
                            selectStatement = "select SalaryHeadAmount from proll_EmployeeOpenComponentSalaryHeads  where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + tmpSalaryMonth.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + Drs["SalaryHeadId"].ToString();
                            EarningAmount = SmartOfficePayroll_ExecuteScalarDecimal(selectStatement, "");
                        }
                        TotalEarnedAmount += EarningAmount;
                    }
                    else
                    {
                        // For SalaryMonth, the current run's in-memory table is used. It is
                        // filtered only by SalaryHeadId, so the first row for that head is taken.
                        DataRow tmpSalaryHeadAmount = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + Drs["SalaryHeadId"].ToString()).FirstOrDefault();
                        decimal tmptmptmpActualEarningAmount = 0;
                        if (tmpSalaryHeadAmount != null)
                            tmptmptmpActualEarningAmount = Convert.ToDecimal(tmpSalaryHeadAmount["ActualEarningAmount"]);
                        TotalEarnedAmount += tmptmptmpActualEarningAmount;
                    }
                }
                string EarnedSalaryHead = "TotalEarned{" + Drs["SalaryHeadName"].ToString() + "}";
                PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace(EarnedSalaryHead, TotalEarnedAmount.ToString());
            }

            // A Component{head name} token becomes the head's theoretical rate for SalaryMonth
            // only, not a total over the range.
            if (PFStatutoryLimitExpression.Contains("Component{"))
            {
                foreach (DataRow Drs in SalaryHeadsDT.Rows)
                {

                    string SalaryHead = "Component{" + Drs["SalaryHeadName"].ToString() + "}";
                    selectStatement = "select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and SalaryHeadId=" + Drs["SalaryHeadId"].ToString();
                    decimal SalaryHeadAmount = SmartOfficePayroll_ExecuteScalarDecimal(selectStatement, "");
                    PFStatutoryLimitExpression = PFStatutoryLimitExpression.Replace(SalaryHead, SalaryHeadAmount.ToString());
                }

            }
            writelog("Final PT Formula Expression-->" + PFStatutoryLimitExpression);
            // NCalc evaluates the filled expression. Convert.ToDecimal throws if the result is not
            // numeric.
            Expression e = new Expression(PFStatutoryLimitExpression);
            object o = e.Evaluate();
            decimal tmp = Convert.ToDecimal(o);
            writelog("Final PT Amount-->" + tmp.ToString());
            // A negative PT amount is returned as 0.
            if (tmp < 0)
                tmp = 0;
            return tmp;

        }
    }
}
