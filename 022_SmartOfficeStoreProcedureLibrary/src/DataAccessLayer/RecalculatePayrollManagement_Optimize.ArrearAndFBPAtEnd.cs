/*
 * Recalculates one employee's arrears for a payroll month. From them it builds the extra PF,
 * voluntary PF, ESI and PT amounts, and in qualifying months it adds the unproven part of FBP
 * heads to taxable income. Both methods rely on class fields set elsewhere (group ids, cut-offs,
 * percentages, flags, the per-employee dictionaries and data tables), write results back into
 * shared fields, and send SQL text with #date# literals straight to the payroll tables.
 * CalculateEmployeeArrear works one arrear month at a time: it inserts one row per salary head,
 * then updates those rows with that month's PF and ESI figures, and finally replaces head 15 in
 * the in-memory earnings table with the rounded total. CalculateFBPAtEnd counts rows in
 * PRoll_EmployeeArrearAmount as part of the FBP amount already paid, so arrear rows stored for a
 * head in the financial year raise that head's taxable remainder.
 */
using eTimeMate_Library;
using NCalc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using MoreLinq;
using System.Text;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        #region Employee Arrear Amount Fixation PF and EIS Calculation
        /// <summary>
        /// Rebuilds the arrear rows for SalaryMonth and EmployeeId, and leaves the totals in the
        /// Supplementary* fields, TotalArrearAmount, the two TotalArrear…ForAllmonth fields,
        /// PTGross and PTAmount. PTGross is only ever added to here, never reset, so it keeps
        /// whatever value it held on entry.
        /// </summary>
        private void CalculateEmployeeArrear(string SalaryMonth, int EmployeeId)
        {
            string SqlQuery = "";

            int Ret = 0;

            // These accumulators are summed across every arrear month below, so they are cleared
            // first; otherwise totals from a previous call would carry into this employee.
            SupplementaryEmployeePF = decimal.Zero;
            SupplementaryEmployerPF = decimal.Zero;
            SupplementaryEmployerPensionFundPFAmount = decimal.Zero;
            SupplementaryVOLPF = decimal.Zero;
            SupplementaryEmployeeESI = decimal.Zero;
            SupplementaryEmployerESI = decimal.Zero;
            TotalArrearAmount = decimal.Zero; TotalArrearPFGrossAmountForAllmonth = decimal.Zero; TotalArrearESIGrossAmountForAllmonth = decimal.Zero;

            // Read once per call; it decides whether the ESI arrear base is capped at ESIC_CutOff
            // further down.
            bool LimitESIGross = SmartOfficePayroll_ExecuteScalarBool("select top 1 LimitESIGross from PRoll_ESIGroup where ESIGroupId=" + ESIGroupId, "");

            System.Data.DataRow[] Emparear;
            #region Remove Employee ARrear
            // If the in-memory dictionary already holds arrear rows for this month, the stored
            // rows are deleted so the inserts below do not duplicate them. This runs even when
            // IsArrearApplicable is false.
            if (Master_EmployeeArrearAmountCuurentMonthDictionary.TryGetValue(EmployeeId, out Emparear))
            {
                // Dates are written as yyyy-MM-dd between # marks. Convert.ToDateTime throws if
                // SalaryMonth cannot be parsed as a date.
                SqlQuery = "delete from PRoll_EmployeeArrearAmount where PayrollMonth=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId;
                SmartOfficePayroll_ExecuteNonQuery(SqlQuery, "");
            }
            #endregion

            System.Data.DataRow[] emparearsalheads;
            #region Employee Arrear Amount and PF Element Calculations

            // Arrears are computed only when arrears are enabled and the employee has an entry in
            // Master_EmployeeArrearDictionary. Every arrear setting is read from the first row of
            // that entry.
            if (IsArrearApplicable)
            {
                if (Master_EmployeeArrearDictionary.TryGetValue(EmployeeId, out emparearsalheads))
                {
                    writelog("Calculating arrear");
                        // 1900-01-01 marks "no date". The partial-month check below relies on its
                        // year being 1900.
                        DateTime ArrearFromDate = Convert.ToDateTime("1900-01-01");
                        DateTime ArrearToDate = Convert.ToDateTime("1900-01-01");
                        DateTime ArrearPartialMonth = Convert.ToDateTime("1900-01-01");
                        int ArrearId = 0;
                        DateTime ArrearRefMonth = Convert.ToDateTime("1900-01-01");
                        String SalaryHeadIds = "";
                        Boolean Isondays = false;
                        decimal ArrearPayDays = decimal.Zero;
                        decimal ArrearPartialDays = decimal.Zero;
                        ArrearFromDate = CommonFunction.GetDateTime(emparearsalheads[0], "ArrearFromDate");
                        ArrearToDate = CommonFunction.GetDateTime(emparearsalheads[0], "ArrearToDate");
                        ArrearRefMonth = CommonFunction.GetDateTime(emparearsalheads[0], "ArrearRefMonth");
                        SalaryHeadIds = CommonFunction.GetString(emparearsalheads[0], "SalaryHeadIds");
                        ArrearId = CommonFunction.GetInt16(emparearsalheads[0], "ArrearId");
                        Isondays = CommonFunction.GetBool(emparearsalheads[0], "IsOnDays");
                        ArrearPayDays = CommonFunction.GetDecimal(emparearsalheads[0], "ArrearPayDays");
                        ArrearPartialMonth = CommonFunction.GetDateTime(emparearsalheads[0], "ArrearPartialMonth");
                        ArrearPartialDays = CommonFunction.GetDecimal(emparearsalheads[0], "ArrearPartialDays");
                        // Moves the start back to the partial month when there are partial days, a
                        // real partial month, and that month is earlier. Example: from 2023-04-01
                        // with partial month 2023-03-01 and 10 partial days, the loop starts at
                        // March.
                        if (ArrearPartialDays > decimal.Zero)
                            if (ArrearPartialMonth.Year != 1900)
                                if (ArrearPartialMonth < ArrearFromDate)
                                    ArrearFromDate = ArrearPartialMonth;
                        // Steps one month at a time, inclusive of ArrearToDate, using
                        // ArrearFromDate itself as the loop variable. April to June gives three
                        // passes; if the start is after the end, nothing is computed, but head 15
                        // is still rewritten with zero.
                        for (; ArrearFromDate <= ArrearToDate; ArrearFromDate = ArrearFromDate.AddMonths(1))
                        {
                            // PF, ESI and the employer share are capped per month, so their bases
                            // restart at zero each month. PTGross and TotalArrearAmount keep
                            // growing across months.
                            decimal PFGross = decimal.Zero;
                            decimal PFAmount = decimal.Zero;
                            decimal ESIGross = decimal.Zero;
                            decimal Remainingammount = decimal.Zero;
                            decimal ArrearMonthEarnedAmount = decimal.Zero;
                            decimal ReferMonthTheoraticalAmount = decimal.Zero;
                            decimal ArrearMonthPayDays = decimal.Zero;
                            decimal ArrearMonthCalendarDays = decimal.Zero;
                            decimal ArrearMonthNonPayDays = decimal.Zero;
                            objPRoll_EmployeeActualPresentDaysDataTable = new DataTable();
                            SqlQuery = "select SalaryPayDays,SalaryCalendarDays,TotalNonPayDays,ActualSalaryCalendarDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#";
                            SmartOfficePayroll_FillDataTable(SqlQuery, "", objPRoll_EmployeeActualPresentDaysDataTable, "");

                            // If there is no present-days row for the month, pay days, calendar
                            // days and non-pay days all stay zero.
                            if (objPRoll_EmployeeActualPresentDaysDataTable.Rows.Count > 0)
                            {
                                ArrearMonthPayDays = Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["SalaryPayDays"]);
                                ArrearMonthCalendarDays = Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["ActualSalaryCalendarDays"]);
                                ArrearMonthNonPayDays = Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["TotalNonPayDays"]);
                            }
                            // When this arrear month is SalaryCalculateFrom and no calendar
                            // formula is set, the calendar days come from PRoll_Month instead of
                            // the present-days row.
                            if (SalaryCalculateFrom.Date == ArrearFromDate.Date && SalaryStructure_SalaryCalendarFormulaId == 0)
                            {
                                SqlQuery = "select SalaryCalendayDays from PRoll_Month where PayrollMonth=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#";
                                ArrearMonthCalendarDays = SmartOfficePayroll_ExecuteScalarDecimal(SqlQuery, "");
                            }
                            writelog("Calculating arrear ArrearMonthPayDays - " + ArrearMonthPayDays + " and ArrearMonthSalaryCalenderDays - " + ArrearMonthCalendarDays + " and Month - and ArrearFromDate - " + ArrearFromDate.ToString("yyyy-MM-dd"));
                            decimal ArrearProratedDays = decimal.Zero;
                            // Fallback when calendar days are still zero. The first and last
                            // branches are the same, so 30 is used only when IsFixed30DaysInMonth
                            // is set without IsActualDaysPerMonth (February 2024 otherwise gives
                            // 29). After this the divisor used in the pay-day cases below is never
                            // zero.
                            if (ArrearMonthCalendarDays == decimal.Zero)
                            {
                                if (IsActualDaysPerMonth)
                                    ArrearMonthCalendarDays = DateTime.DaysInMonth(ArrearFromDate.Year, ArrearFromDate.Month);
                                else if (IsFixed30DaysInMonth)
                                    ArrearMonthCalendarDays = 30;
                                else
                                    ArrearMonthCalendarDays = DateTime.DaysInMonth(ArrearFromDate.Year, ArrearFromDate.Month);
                            }



                            // SalaryHeadIds is a comma-separated list. Blank entries are skipped.
                            // int.Parse trims whitespace and drops leading zeros (" 07" becomes
                            // "7") and throws FormatException on any non-numeric entry.
                            foreach (string SalaryheadIdText in SalaryHeadIds.Split(','))
                            {
                                if (!string.IsNullOrWhiteSpace(SalaryheadIdText))
                                {
                                    string SalaryheadId = int.Parse(SalaryheadIdText).ToString();
                                    decimal ArrearMonthEarnedAmount1 = decimal.Zero;
                                    ArrearProratedDays = decimal.Zero;
                                    // What was actually paid for this head in the arrear month,
                                    // plus any LOP reversal booked against that month for the same
                                    // head.
                                    ArrearMonthEarnedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads  where SalaryHeadId=" + SalaryheadId + " and SalaryMonthYear=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId.ToString(), "");
                                    decimal ArrearMonthLOPReversalAmount = SmartOfficePayroll_ExecuteScalarDecimal("select LOPReversalAmount from PRoll_EmployeeLOPReversalAmount  where SalaryHeadId=" + SalaryheadId + " and LOPReversalRefMonth=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId.ToString(), "");

                                    ArrearMonthEarnedAmount = ArrearMonthEarnedAmount + ArrearMonthLOPReversalAmount;

                                    // The rate comes from ArrearRefMonth, not the arrear month, so
                                    // one reference rate is applied to every month in the range.
                                    ReferMonthTheoraticalAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId=" + SalaryheadId + " and SalaryMonthYear=#" + ArrearRefMonth.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId.ToString(), "");
                                    // Partial month, not on days: amount = rate / (calendar +
                                    // non-pay days) × partial days, with nothing subtracted.
                                    // Example: 12000 / (30 + 0) × 10 = 4000. ArrearProratedDays
                                    // stays zero in this case.
                                    if (!Isondays && ArrearPartialDays > decimal.Zero && ArrearFromDate == ArrearPartialMonth)
                                    {
                                        DataRow sh = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryheadId + " and CalcBasis='PayDays'").FirstOrDefault();
                                        ReferMonthTheoraticalAmount = ReferMonthTheoraticalAmount / (ArrearMonthCalendarDays + ArrearMonthNonPayDays) * ArrearPartialDays;
                                        ArrearMonthEarnedAmount1 = ReferMonthTheoraticalAmount;
                                    }
                                    else if (!Isondays)
                                    {
                                        DataRow sh = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryheadId + " and CalcBasis='PayDays'").FirstOrDefault();
                                        if (sh != null)
                                            ArrearProratedDays = ReferMonthTheoraticalAmount / ArrearMonthCalendarDays * ArrearMonthPayDays;
                                        else
                                            ArrearProratedDays = ReferMonthTheoraticalAmount;
                                        ArrearMonthEarnedAmount1 = ArrearProratedDays - ArrearMonthEarnedAmount;
                                    }
                                    else
                                    {
                                        ArrearProratedDays = ReferMonthTheoraticalAmount / ArrearMonthCalendarDays * ArrearPayDays;
                                        ArrearMonthEarnedAmount1 = ReferMonthTheoraticalAmount / ArrearMonthCalendarDays * ArrearPayDays;
                                    }


                                    // One row per head per month. Convert.ToInt64 rounds the
                                    // stored amounts to whole numbers, half to even (2000.5
                                    // becomes 2000, 2001.5 becomes 2002), but the totals in memory
                                    // use the unrounded values. The column ReferMonthActualAmount
                                    // receives ArrearProratedDays.
                                    SqlQuery = "insert into PRoll_EmployeeArrearAmount(EmployeeId,SalaryHeadId,ArrearAmount,PayrollMonth,ArrearRefMonth,ArrearEarnedMonth,ArrearMonthEarnedAmount,ReferMonthTheoActualAmount,ArrearMonthPayDays,ReferMonthActualAmount) " +
                                        "values(" + EmployeeId + "," + SalaryheadId + "," + Convert.ToInt64(ArrearMonthEarnedAmount1) + ",'" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "','" + ArrearRefMonth.ToString("yyyy-MM-dd") + "','" + ArrearFromDate.ToString("yyyy-MM-dd") + "','" + Convert.ToInt64(ArrearMonthEarnedAmount) + "'," + Convert.ToInt64(ReferMonthTheoraticalAmount) + "," + ArrearMonthPayDays + "," + Convert.ToInt64(ArrearProratedDays) + ")";
                                    SmartOfficePayroll_ExecuteNonQuery(SqlQuery, "");
                                    //===Employee Arrear PF and ESI Calculation
                                    
                                    bool PFDependonSalaryhead =false;
                                    // A head adds to the PF base only when it is PF-applicable for
                                    // this employee and month and the arrear itself is flagged
                                    // IsPFDependOn; both checks must pass.
                                    SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser) ;
                                    PFDependonSalaryhead = objSalaryHeadManagement.IsPFApplicable_ForArrearCalculation(EmployeeId.ToString(), ArrearFromDate.ToString("yyyy-MM-dd"), SalaryheadId);
                                    if (PFDependonSalaryhead)
                                    {
                                        Ret = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsPFDependOn='true'", "");
                                        if (Ret == 1)
                                            PFGross = PFGross + ArrearMonthEarnedAmount1;
                                    }
                                    // The voluntary PF base uses heads flagged IsVolPFDependOn in
                                    // the salary structure, again only if the arrear carries the
                                    // same flag.
                                    DataRow[] expr = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryheadId + " and IsVolPFDependOn=1");
                                    DataRow esh = expr.FirstOrDefault();
                                    if (esh != null)
                                    {
                                        Ret = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsVolPFDependOn='true'", "");
                                        if (Ret == 1)
                                            PFAmount = PFAmount + ArrearMonthEarnedAmount1;
                                    }
                                    // The ESI base follows the same two-step test as PF: head
                                    // applicability for the month, then the arrear's
                                    // IsESICDependOn flag.
                                    bool ESIDependonSalaryhead = false;
                                    ESIDependonSalaryhead = objSalaryHeadManagement.IsESIApplicable_ForArrearCalculation(EmployeeId.ToString(), ArrearFromDate.ToString("yyyy-MM-dd"), SalaryheadId);
                                    if (ESIDependonSalaryhead)
                                    {
                                        Ret = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsESICDependOn='true'", "");
                                        if (Ret == 1)
                                            ESIGross = ESIGross + ArrearMonthEarnedAmount1;
                                    }
                                    // The PT base depends only on the arrear's flag, not on the
                                    // head. It is read after the loop to pick the PT slab.
                                    Ret = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId=" + ArrearId.ToString() + " and IsPTDependOn='true'", "");
                                    if (Ret == 1)
                                        PTGross = PTGross + ArrearMonthEarnedAmount1;
                                    // Sums the unrounded per-head amounts, including negative
                                    // ones, over all months.
                                    TotalArrearAmount += ArrearMonthEarnedAmount1;
                                }
                            }
                            // Keeps the PF gross before the employee-side cap changes PFGross, so
                            // the employer share can be capped on its own terms.
                            Remainingammount = decimal.Zero;
                            Remainingammount = PFGross;
                            // A month whose heads net to zero or less produces no PF contribution
                            // at all.
                            if (PFGross > decimal.Zero)
                            {
                                decimal Emp_PF_Percentage = decimal.Zero;
                                decimal Empr_PensionPF_Percentage = decimal.Zero;
                                decimal Emp_Mini_PensionPF_Percentage = decimal.Zero;
                                // Caps the month's PF base so that actual PF gross plus arrear
                                // does not exceed PF_EmployeeCutOff. Example: cut-off 15000,
                                // actual 12000, arrear 5000 gives a total of 17000, so PFGross
                                // becomes 3000; if the actual is already 15000, PFGross becomes 0.
                                if (IsRestrictEmployeeShare)
                                {
                                    decimal ActualPFGrossAmount = decimal.Zero;
                                    decimal TotalPFGross = decimal.Zero;
                                    SqlQuery = "select PFGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#";
                                    ActualPFGrossAmount = SmartOfficePayroll_ExecuteScalarDecimal(SqlQuery, "");
                                    TotalPFGross = PFGross + ActualPFGrossAmount;
                                    if (ActualPFGrossAmount >= PF_EmployeeCutOff)
                                        PFGross = decimal.Zero;
                                    else
                                    {
                                        if (TotalPFGross > PF_EmployeeCutOff)
                                            PFGross = PF_EmployeeCutOff - ActualPFGrossAmount;
                                    }
                                }

                                // Uses the latest rate row in effect on the arrear month. Only the
                                // employee's company's rows are used if that company has any
                                // rates; otherwise all companies' rows are used. With no row,
                                // every percentage stays zero and so does every contribution.
                                DataTable dt = new DataTable();
                                SqlQuery = "select top 1 *  from PRoll_PF_ESICRates where #" + ArrearFromDate.ToString("yyyy-MM-dd") + "#>=EffectiveFrom order by EffectiveFrom desc";
                                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                                Int32 CompanyId = objEmployeeManagement.GetCompanyIdByEmployeeId(EmployeeId, "");
                                string SqlCommamdText = "select count(*)  from PRoll_PF_ESICRates where  CompanyId=" + CompanyId;
                                int Retvalue = SmartOfficePayroll_ExecuteScalarInt(SqlCommamdText, "");
                                if (Retvalue > 0)
                                    SqlQuery = "select top 1 *  from PRoll_PF_ESICRates where #" + ArrearFromDate.ToString("yyyy-MM-dd") + "#>=EffectiveFrom and CompanyId=" + CompanyId + " order by EffectiveFrom desc";
                                SmartOfficePayroll_FillDataTable(SqlQuery, "", dt, "");
                                if (dt.Rows.Count > 0)
                                {
                                    Emp_PF_Percentage = Convert.ToDecimal(dt.Rows[0]["PF_EmployeePercentage"]);
                                    Empr_PensionPF_Percentage = Convert.ToDecimal(dt.Rows[0]["PF_Employeer_PensionfundPercentage"]);
                                    Emp_Mini_PensionPF_Percentage = Convert.ToDecimal(dt.Rows[0]["PF_Employeer_RemainingPercentage"]);
                                }
                                decimal SuppEmployeePFAmount1 = decimal.Zero;
                                // Example: 3000 × 12 / 100 = 360.
                                SuppEmployeePFAmount1 = PFGross * (Emp_PF_Percentage / 100);
                                SupplementaryEmployeePF = SupplementaryEmployeePF + SuppEmployeePFAmount1;
                                // With a PF number and group, every row for this employee, earned
                                // month and payroll month receives the same month-level figures.
                                // Otherwise the running employee total is set to zero, which also
                                // drops amounts added for earlier months.
                                if (IsPFNo && PFGroupId > 0)
                                {
                                    SqlQuery = "update PRoll_EmployeeArrearAmount set EmployeePFGrossAmount=" + PFGross + ",EmployeePFAmount=" + SuppEmployeePFAmount1 + " where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "# and PayrollMonth=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                                    SmartOfficePayroll_ExecuteNonQuery(SqlQuery, "");
                                }
                                else
                                    SupplementaryEmployeePF = decimal.Zero;
                                bool IsPFVolPercent = false;
                                decimal PFVolPercent = decimal.Zero;
                                DataTable dt1 = new DataTable();
                                // Takes the latest active voluntary PF record in effect on the
                                // arrear month. Only percentage-mode records add anything, and the
                                // voluntary base is not capped.
                                SqlQuery = "select top 1 IsPFVolPercent,PFVolPercent from PRoll_EmployeesVolPF where EmployeeId=" + EmployeeId + " and #" + ArrearFromDate.ToString("yyyy-MM-dd") + "#>= EffectiveFrom and RecordStatus=1 order by EffectiveFrom desc";
                                SmartOfficePayroll_FillDataTable(SqlQuery, "", dt1, "");
                                if (dt1.Rows.Count > 0)
                                {
                                    IsPFVolPercent = Convert.ToBoolean(dt1.Rows[0]["IsPFVolPercent"]);
                                    PFVolPercent = Convert.ToDecimal(dt1.Rows[0]["PFVolPercent"]);
                                }
                                if (IsPFVolPercent && PFVolPercent > decimal.Zero)
                                    SupplementaryVOLPF = SupplementaryVOLPF + (PFAmount * (PFVolPercent / 100));
                                // The employer-side cap compares EmployerPFGross against the same
                                // PF_EmployeeCutOff, and it works on Remainingammount, so the two
                                // shares can be capped differently.
                                if (IsRestrictEmployeerShare)
                                {
                                    decimal ActualPFGrossAmount = decimal.Zero;
                                    decimal TotalPFGross = decimal.Zero;
                                    SqlQuery = "select EmployerPFGross from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#";
                                    ActualPFGrossAmount = SmartOfficePayroll_ExecuteScalarDecimal(SqlQuery, "");
                                    TotalPFGross = Remainingammount + ActualPFGrossAmount;
                                    if (ActualPFGrossAmount >= PF_EmployeeCutOff)
                                        Remainingammount = decimal.Zero;
                                    else
                                    {
                                        if (TotalPFGross > PF_EmployeeCutOff)
                                            Remainingammount = PF_EmployeeCutOff - ActualPFGrossAmount;
                                    }

                                }
                                decimal NEmployerPensionFundAmount = decimal.Zero;
                                decimal NEmployerPFAmount = decimal.Zero;

                                // Splits the employer share by the two percentages. Example: 3000
                                // at 8.33 and 3.67 gives 249.9 to pension and 110.1 to PF.
                                // IsZeroPension moves the whole pension part into PF.
                                NEmployerPensionFundAmount = Remainingammount * (Empr_PensionPF_Percentage / 100);
                                NEmployerPFAmount = Remainingammount * (Emp_Mini_PensionPF_Percentage / 100);
                                if (IsZeroPension)
                                {
                                    NEmployerPFAmount = NEmployerPFAmount + NEmployerPensionFundAmount;
                                    NEmployerPensionFundAmount = decimal.Zero;
                                }

                                decimal NEmployerPensionFundAmount1 = decimal.Zero;
                                decimal TotalEPSPFAmount = decimal.Zero;
                                // Applies the MaxEPSContri ceiling to the pension amount already
                                // booked for the month, except for international workers. If the
                                // month is already at the ceiling, the whole new pension share
                                // moves to PF. If the new share crosses the ceiling, only the gap
                                // stays as pension. Example: max 1250, booked 1100, new 249.9
                                // leaves 150 as pension and moves 99.9 to PF.
                                NEmployerPensionFundAmount1 = SmartOfficePayroll_ExecuteScalarDecimal("select PFEmployeerPensionFundAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#", "");
                                TotalEPSPFAmount = NEmployerPensionFundAmount1 + NEmployerPensionFundAmount;
                                if (NEmployerPensionFundAmount1 >= MaxEPSContri && !IsInternationalWorker)
                                {
                                    NEmployerPFAmount = NEmployerPFAmount + NEmployerPensionFundAmount;
                                    NEmployerPensionFundAmount = decimal.Zero;
                                }
                                else
                                {
                                    if (TotalEPSPFAmount >= MaxEPSContri && !IsInternationalWorker)
                                    {
                                        decimal diffAmount = decimal.Zero;
                                        decimal diffAmount1 = decimal.Zero;
                                        diffAmount = MaxEPSContri - NEmployerPensionFundAmount1;
                                        diffAmount1 = NEmployerPensionFundAmount - diffAmount;
                                        NEmployerPFAmount = NEmployerPFAmount + diffAmount1;
                                        NEmployerPensionFundAmount = diffAmount;
                                    }
                                }
                                SupplementaryEmployerPensionFundPFAmount = SupplementaryEmployerPensionFundPFAmount + NEmployerPensionFundAmount;
                                SupplementaryEmployerPF = SupplementaryEmployerPF + NEmployerPFAmount;
                                // As on the employee side, without a PF number and group the
                                // running employer totals are set to zero, including amounts from
                                // earlier months.
                                if (IsPFNo && PFGroupId > 0)
                                {
                                    SqlQuery = "update PRoll_EmployeeArrearAmount set EmployerPFGrossAmount=" + Remainingammount + ",EmployerPFAmount=" + NEmployerPFAmount + ",EmployerPensionFundAmount=" + NEmployerPensionFundAmount + " where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "# and PayrollMonth=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                                    SmartOfficePayroll_ExecuteNonQuery(SqlQuery, "");
                                }
                                else
                                {
                                    SupplementaryEmployerPensionFundPFAmount = decimal.Zero;
                                    SupplementaryEmployerPF = decimal.Zero;
                                }

                            }
                            // Caps ESI only when the group sets LimitESIGross, so the month's
                            // actual ESI gross plus arrear stays at or under ESIC_CutOff. Example:
                            // cut-off 21000, actual 20000, arrear 3000 gives an ESIGross of 1000.
                            if (ESIGross > decimal.Zero)
                            {
                                decimal ActualESIGrossAmount = decimal.Zero;
                                SqlQuery = "select  ESIGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#";
                                ActualESIGrossAmount = SmartOfficePayroll_ExecuteScalarDecimal(SqlQuery, "");
                                decimal TotalESIGross = ESIGross + ActualESIGrossAmount;
                                if (LimitESIGross)
                                {
                                    if (ActualESIGrossAmount >= ESIC_CutOff)
                                        ESIGross = decimal.Zero;
                                    else
                                    {
                                        if (TotalESIGross > ESIC_CutOff)
                                            ESIGross = ESIC_CutOff - ActualESIGrossAmount;
                                    }
                                }
                                decimal SuppEmployeeESIAmount1 = decimal.Zero;
                                SuppEmployeeESIAmount1 = ESIGross * (ESIC_EmployeePercentage / 100);
                                decimal SuppEmployerESIAmount1 = decimal.Zero;
                                SuppEmployerESIAmount1 = ESIGross * (ESIC_EmployeerPercentage / 100);

                                // Unlike PF, the ESI totals below are added even without an ESI
                                // number or group; only the row update depends on them.
                                if (IsESINo && ESIGroupId > 0)
                                {
                                    SqlQuery = "update PRoll_EmployeeArrearAmount set ESIGrossAmount=" + ESIGross + ",SuppEmployeeESIAmount=" + SuppEmployeeESIAmount1 + ",SuppEmployerESIAmount=" + SuppEmployerESIAmount1 + " where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "# and PayrollMonth=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                                    SmartOfficePayroll_ExecuteNonQuery(SqlQuery, "");
                                }
                                SupplementaryEmployeeESI = SupplementaryEmployeeESI + SuppEmployeeESIAmount1;
                                SupplementaryEmployerESI = SupplementaryEmployerESI + SuppEmployerESIAmount1;
                            }

                            // These totals add the capped employee-side PF base, not
                            // Remainingammount.
                            TotalArrearPFGrossAmountForAllmonth = TotalArrearPFGrossAmountForAllmonth + PFGross;
                            TotalArrearESIGrossAmountForAllmonth = TotalArrearESIGrossAmountForAllmonth + ESIGross;
                        }
                        // The PT rate is taken from the slab that holds the accumulated PTGross,
                        // using the latest rate in effect on the salary month for the company's
                        // first PT group. The result replaces PTAmount.
                        PTGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupId from PRoll_CompanyPTGroup where CompanyId=" + EmployeeCompanyId, "");
                        PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId + " and #" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#>=EffectiveFrom and " + PTGross + " between MiniumSlab and MaxiumSlab order by EffectiveFrom desc", "");
                        // Removes at most one existing head 15 row, then adds a fresh one holding
                        // TotalArrearAmount rounded to RoundLength places. Math.Round rounds
                        // midpoints to even.
                        DataRow r = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=15").FirstOrDefault();
                        if (r != null)
                            EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Remove(r);
                        EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, 15, "Arrear", Math.Round(TotalArrearAmount, RoundLength), true, false);
                    }
            }

            #endregion
        }

        #endregion

        #region CalculateFBPAtEnd
        /// <summary>
        /// Runs only when SalaryMonthVarchar is listed in FBPCheckMonth or the salary month shares
        /// its month and year with DOR. It then looks at every row of FBPSalaryHeadsDataTable and
        /// may add each head's unproven remainder to TotalannualIncomeas.
        /// </summary>
        private void CalculateFBPAtEnd(string SalaryMonth, int EmployeeId)
        {
            if (FBPCheckMonth.Contains(SalaryMonthVarchar) || (DOR.Month == SalaryMonthDateTime.Month && DOR.Year == SalaryMonthDateTime.Year))
                foreach (DataRow Row in FBPSalaryHeadsDataTable.Rows)
                {
                    string query = "";
                    bool IsProfSubmissionRequired = false, IsPayRemainingAmountTaxableAtEnd = false, IsAcceptDeclaration = false;
                    int SalaryHeadId = 0;
                    string SalaryHeadName = "";
                    // Convert.ToInt16 throws OverflowException for ids above 32767. DBNull flags
                    // are read as false.
                    SalaryHeadId = Convert.ToInt16(Row["SalaryHeadId"]);
                    SalaryHeadName = Convert.ToString(Row["SalaryHeadName"]);
                    IsPayRemainingAmountTaxableAtEnd = Row["IsPayRemainingAmountTaxableAtEnd"] != DBNull.Value ? Convert.ToBoolean(Row["IsPayRemainingAmountTaxableAtEnd"]) : false;
                    IsProfSubmissionRequired = Row["IsProfSubmissionRequired"] != DBNull.Value ? Convert.ToBoolean(Row["IsProfSubmissionRequired"]) : false;
                    IsAcceptDeclaration = CommonFunction.GetBool(Row, "IsAcceptDeclaration");
                    // Under the new regime all three flags are cleared, so the declaration block
                    // below is skipped for every head and nothing is added.
                    if (IsNewTaxRegime)
                    {
                        IsAcceptDeclaration = IsProfSubmissionRequired = IsPayRemainingAmountTaxableAtEnd = false;
                    }
                    decimal NonTaxableUpperLimit = decimal.Zero;
                    // If the head is not in the salary structure, the limit and the reference id
                    // both stay zero and the head is processed.
                    DataRow r = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    int TDSExemptionReferenceId = 0;
                    if (r != null)
                    {
                        NonTaxableUpperLimit = Convert.ToDecimal(r["NonTaxableUpperLimit"]);
                        TDSExemptionReferenceId = CommonFunction.GetInt16(r, "TDSExemptionReferenceId");
                    }
                    // Heads whose exemption reference is 15 are skipped before any query runs.
                    if (TDSExemptionReferenceId == 15)
                    {
                        continue;
                    }
                    if (IsAcceptDeclaration || IsProfSubmissionRequired)
                    {
                        // Proof amount: approved submissions with invoice dates from the
                        // financial-year start to the month end. A positive manual yearly actual
                        // amount replaces this, and failing that a positive yearly total amount
                        // does.
                        decimal SubmittedProffAmountEmployeeSubmited = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthEndDay + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId, "");
                        decimal SubmittedProffAmountEmployeeManual = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyActualAmount from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYear, "");
                        decimal SubmittedProffAmountEmployeeManualAdjusetd = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyTotalAmount from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYear, "");
                        if (SubmittedProffAmountEmployeeManual > decimal.Zero)
                            SubmittedProffAmountEmployeeSubmited = SubmittedProffAmountEmployeeManual;
                        else if (SubmittedProffAmountEmployeeManualAdjusetd > decimal.Zero)
                            SubmittedProffAmountEmployeeSubmited = SubmittedProffAmountEmployeeManualAdjusetd;
                        // Paid amount: FBP earned from the financial-year start through the salary
                        // month, plus arrear rows for the same head earned in that range. Example:
                        // 24000 paid plus 1000 arrear, minus 18000 proven, leaves 7000 remaining;
                        // a negative result is raised to zero.
                        decimal TotalPayedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId, "");
                        decimal tatalarrearfbpamount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where ArrearEarnedMonth between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId, "");
                        TotalPayedAmount = TotalPayedAmount + tatalarrearfbpamount;
                        decimal RemainingTaxableFBPAmount = TotalPayedAmount - SubmittedProffAmountEmployeeSubmited;
                        if (RemainingTaxableFBPAmount < decimal.Zero)
                            RemainingTaxableFBPAmount = decimal.Zero;
                        // Pay-at-end heads get an earnings row only when the remainder is
                        // positive, but always get a Proll_TaxableFBP row, even for zero. A head
                        // that requires proof but is neither pay-at-end nor accept-declaration
                        // adds nothing.
                        if (IsPayRemainingAmountTaxableAtEnd)
                        {
                            if (RemainingTaxableFBPAmount > decimal.Zero)
                            {
                                InsertEmployeeActualEarningSalaryHeads(EmployeeId, SalaryHeadId, RemainingTaxableFBPAmount, SalaryMonth, false, 0);
                            }
                            query = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + SalaryHeadId + "," + EmployeeId + ",'" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "'";
                            SmartOfficePayroll_ExecuteNonQuery(query, "");

                            TotalannualIncomeas += RemainingTaxableFBPAmount;
                            writelog("RemainingTaxableFBPAmount for Salary Head - " + SalaryHeadName + " and RemainingTaxableFBPAmount - " + RemainingTaxableFBPAmount);
                        }
                        else if (IsAcceptDeclaration && !IsPayRemainingAmountTaxableAtEnd)
                        {
                            TotalannualIncomeas += RemainingTaxableFBPAmount;
                            writelog("RemainingTaxableFBPAmount for Salary Head - " + SalaryHeadName + " and RemainingTaxableFBPAmount - " + RemainingTaxableFBPAmount);
                        }
                    }

                }
        }
        #endregion
    }
}
