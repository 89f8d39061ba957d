/*
 * Computes three kinds of supplementary earnings for one employee and salary month: back-pay
 * arrears walked month by month, overtime from a stored formula, and loss-of-pay reversal. Each
 * method validates its two inputs, reads rates and history with SQL built from them, and writes
 * per-month detail rows back to the database. Each method then replaces one head-specific row for
 * the employee and month in the shared in-memory earnings table. The methods depend on class
 * fields set elsewhere (applicability flags, cut-offs, percentages, rounding length, cached
 * DataTables) and leave their running totals in fields for later steps.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class TestManagement : DatabaseGlobal

    {

    /// <summary>
    /// Throws ArgumentException unless SalaryMonth parses as a date under the invariant culture and
    /// EmployeeId parses as a 64-bit integer. The parsed values are discarded and the callers keep
    /// using the original strings, so this is only a gate that runs before any SQL is built from
    /// those strings.
    /// </summary>
    private static void EnsureSalaryMonthAndEmployeeId(string SalaryMonth, string EmployeeId)
        {
            DateTime month;
            long id;
            // Invariant culture makes acceptance independent of the machine's regional settings,
            // so the same string passes or fails everywhere.
            if (!DateTime.TryParse(SalaryMonth, CultureInfo.InvariantCulture, DateTimeStyles.None, out month))
                throw new ArgumentException("SalaryMonth is not a valid date.", "SalaryMonth");
            // NumberStyles.Integer allows surrounding whitespace and a leading sign, so "-5"
            // passes this check.
            if (!long.TryParse(EmployeeId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                throw new ArgumentException("EmployeeId is not a valid number.", "EmployeeId");
        }

    /// <summary>
    /// Rebuilds the arrear for the employee's arrear record in SalaryMonth. For each month from
    /// ArrearFromDate to ArrearToDate and each listed salary head, it inserts one amount row. It
    /// then caps and splits the PF, voluntary PF and ESIC contributions for that month, adding them
    /// into the Supplementary* fields. Finally it looks up the PT rate and writes the summed arrear
    /// into the earnings table as head 15. The structure-head table supplies the per-head CalcBasis
    /// and PF, voluntary PF and ESIC dependency flags.
    /// </summary>
    private void CalculateEmployeeArrear(string SalaryMonth,string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
                    // Runs before the running totals are cleared, so an invalid argument throws
                    // and leaves the previous totals untouched.
                    EnsureSalaryMonthAndEmployeeId(SalaryMonth, EmployeeId);

                    // These totals are fields that each month of the loop below adds to, so they
                    // must start at zero for every employee. PTGross is not zeroed here, so its
                    // starting value comes from whoever called this method.
                    SupplementaryEmployeePF = 0;
                    SupplementaryEmployerPF = 0;
                    SupplementaryEmployerPensionFundPFAmount = 0; 
                    SupplementaryVOLPF = 0;
                    SupplementaryEmployeeESI = 0;
                    SupplementaryEmployerESI = 0;
                    TotalArrearAmount = 0;
                    TotalArrearPFGrossAmountForAllmonth = 0;
                    TotalArrearESIGrossAmountForAllmonth = 0;
                    string sql = "";





                            // Clears the arrear amount rows stored for this reference month before
                            // recalculating, so running the method again does not pile up
                            // duplicate rows.
                            sql = "delete from PRoll_EmployeeArrearAmount where ArrearRefMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + "";
                            SmartOfficePayroll_ExecuteNonQuery(sql, "");

                            // The arrear is processed only when an arrear record exists for this
                            // payroll month and the IsArrearApplicable flag, rendered as 0 or 1
                            // into the SQL, is set.
                            var  ArrearExists = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeArrear where EmployeeId=" + EmployeeId  + " and PayrollMonth=#"+ SalaryMonth + "# and " +System.Convert.ToInt16(IsArrearApplicable) + "=1", "");
                            if (ArrearExists > 0)
                            {
                                DateTime ArrearFromDate = System.Convert.ToDateTime("1900-01-01");
                                DateTime ArrearToDate = System.Convert.ToDateTime("1900-01-01");
                                int ArrearId = 0;
                                DateTime SalaryMonthThru = System.Convert.ToDateTime("1900-01-01"); 
                                string SalaryHeadIds = "";
                                string SalaryHeadIdsTemp = "";
                                bool IsOndays = false;
                                decimal ArrearPayDays = 0;
                                // Only the first joined row is used. It supplies the period to
                                // walk, the reference month whose rates are compared against, the
                                // comma-separated head list, and whether the arrear is day-based.
                                sql = "select ArrearFromDate,ArrearToDate,ArrearRefMonth,SalaryHeadIds,PRoll_Arrear.ArrearId,IsOnDays, ArrearPayDays  from PRoll_EmployeeArrear inner join PRoll_Arrear on PRoll_EmployeeArrear.ArrearId=PRoll_Arrear.ArrearId   where EmployeeId=" + EmployeeId + " and PayrollMonth=#"+ SalaryMonth + "#";
                                SmartOfficePayroll_FillDataTable(sql, "",objPRoll_EmployeeArrearDataTable, "");
                                if (objPRoll_EmployeeArrearDataTable.Rows.Count > 0)
                                {
                                    ArrearFromDate = System.Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearFromDate"]);
                                    ArrearToDate = System.Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearToDate"]);
                                    SalaryMonthThru = System.Convert.ToDateTime(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearRefMonth"]);
                                    SalaryHeadIds = objPRoll_EmployeeArrearDataTable.Rows[0]["SalaryHeadIds"].ToString();
                                    // Convert.ToInt16 throws OverflowException if ArrearId exceeds
                                    // 32767.
                                    ArrearId = System.Convert.ToInt16(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearId"]);
                                    IsOndays = System.Convert.ToBoolean(objPRoll_EmployeeArrearDataTable.Rows[0]["IsOnDays"]);
                                    ArrearPayDays = System.Convert.ToDecimal(objPRoll_EmployeeArrearDataTable.Rows[0]["ArrearPayDays"]);
                                }


                                // Months advance with AddMonths(1) at the end of each pass, so the
                                // loop visits every month from the from-date to the to-date
                                // inclusive. PFGross, VolPFGross and ESICGross are declared inside
                                // the loop, so each month's contribution bases start at zero.
                                SalaryHeadIdsTemp = SalaryHeadIds;
                                //EARNINGS-ARREAR
                                while (ArrearFromDate <= ArrearToDate)
                                {


                            DataRow SalaryStructureHeadDR;
                            decimal PFGross;
                            PFGross = 0;
                            decimal VolPFGross;
                            VolPFGross = 0;
                            decimal ESICGross;
                            ESICGross = 0;

                                    SalaryHeadIdsTemp = SalaryHeadIds;
                                    // A trailing or doubled comma yields empty entries, which the
                                    // check below skips. For example, "3,5," processes heads 3 and
                                    // 5 only.
                                    foreach (string SalaryHeadId in SalaryHeadIdsTemp.Split(','))
                                    {
                                            if (!string.IsNullOrEmpty(SalaryHeadId))
                                            {
                                                   decimal SalaryHeadAmount;
                                                   SalaryHeadAmount = 0;
                                                   decimal SalaryPayDays;
                                                   SalaryPayDays = 0;

                                                    decimal LOP1Days;
                                                    LOP1Days = 0;
                                                    decimal LOP2Days;
                                                    LOP2Days = 0;
                                                    decimal LOPReversalAmount;
                                                    LOPReversalAmount = 0;
                                                   decimal SalaryCalendarDays;
                                                   SalaryCalendarDays = 0;

                                                   // Pay days and calendar days come from the actual
                                                   // attendance of the month being walked. If no row is
                                                   // found, both stay 0 and calendar days fall back to
                                                   // a default further down.
                                                   sql = "  select SalaryPayDays,SalaryCalendarDays    from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "#";
                                                   SmartOfficePayroll_FillDataTable(sql, "",objPRoll_EmployeeActualPresentDaysDataTable , "");
                                                    if (objPRoll_EmployeeActualPresentDaysDataTable.Rows.Count > 0)
                                                    {
                                                        SalaryPayDays = System.Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["SalaryPayDays"]);
                                                        SalaryCalendarDays = System.Convert.ToDecimal(objPRoll_EmployeeActualPresentDaysDataTable.Rows[0]["SalaryCalendarDays"]);
                                                    }


                                                   // Reversal days credited to this month by either the
                                                   // first or second reversal reference are added to
                                                   // its pay days. This way days already restored by a
                                                   // LOP reversal count as paid in the arrear.
                                                   LOP1Days = SmartOfficePayroll_ExecuteScalarDecimal("select LOPReversal1Days  from PRoll_EmployeeOTAndLOPReversalDetails where EmployeeId=" + EmployeeId + " and LOPReversalRefer1Month=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#", "");
                                                    LOP2Days = SmartOfficePayroll_ExecuteScalarDecimal("select LOPReversal2Days  from PRoll_EmployeeOTAndLOPReversalDetails where EmployeeId=" + EmployeeId + " and LOPReversalRefer2Month=#" + ArrearFromDate.ToString("yyyy-MM-dd") + "#", "");

                                                    SalaryPayDays = SalaryPayDays + LOP1Days + LOP2Days;

                                                   // The actual earned amount for the head in this
                                                   // month plus any LOP reversal amount for it is
                                                   // stored only as ArrearMonthEarnedAmount. It is not
                                                   // used in the arrear formula.
                                                   SalaryHeadAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads  where SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
                                                    LOPReversalAmount = SmartOfficePayroll_ExecuteScalarDecimal("select LOPReversalAmount from PRoll_EmployeeLOPReversalAmount  where SalaryHeadId=" + SalaryHeadId + " and LOPReversalRefMonth=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");

                                                    SalaryHeadAmount = SalaryHeadAmount + LOPReversalAmount;

                                                    decimal ReferenceMonthTheoraticalAmount;
                                                    ReferenceMonthTheoraticalAmount = 0;
                                                    decimal ReferenceMonthActualearnedAmount;
                                                    ReferenceMonthActualearnedAmount = 0;

                                                    // Both amounts come from the theoretical fixed-rate
                                                    // table. The first is the rate in the reference
                                                    // month, and the second is the rate in the month
                                                    // being walked. Their difference is the unpaid
                                                    // increment per month.
                                                    ReferenceMonthTheoraticalAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear=#"+ SalaryMonthThru.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
                                                    ReferenceMonthActualearnedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId=" + SalaryHeadId + " and SalaryMonthYear=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");



                                                        // When attendance gave no calendar days, this falls
                                                        // back to 30 only when IsActualDaysPerMonth is off
                                                        // and IsFixed30DaysInMonth is on. Otherwise it uses
                                                        // the month's real length. Either way the divisor
                                                        // below becomes non-zero.
                                                        if (SalaryCalendarDays == 0)
                                                        {
                                                            if (IsActualDaysPerMonth)
                                                                SalaryCalendarDays = System.Convert.ToDecimal(DateTime.DaysInMonth(ArrearFromDate.Year, ArrearFromDate.Month));
                                                            else if (IsFixed30DaysInMonth)
                                                                SalaryCalendarDays = 30;
                                                            else
                                                                SalaryCalendarDays = System.Convert.ToDecimal(DateTime.DaysInMonth(ArrearFromDate.Year, ArrearFromDate.Month));
                                                        }


                                                        decimal ArrearAmount;
                                                        ArrearAmount = 0;
                                                        // Rate-difference mode. A head whose structure row
                                                        // has CalcBasis 'PayDays' gets the difference
                                                        // prorated by days paid: reference 12000, walked
                                                        // month 10000, 30 calendar days, 27 pay days gives
                                                        // 2000/30*27 = 1800. Any other head gets the full
                                                        // 2000.
                                                        if (IsOndays == false)
                                                        {
                                                            SalaryStructureHeadDR = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId + " and CalcBasis='PayDays'").FirstOrDefault();
                                                            if (SalaryStructureHeadDR != null)
                                                                ArrearAmount = ((ReferenceMonthTheoraticalAmount - ReferenceMonthActualearnedAmount) / SalaryCalendarDays) * SalaryPayDays;
                                                            else
                                                                ArrearAmount = (ReferenceMonthTheoraticalAmount - ReferenceMonthActualearnedAmount);
                                                        }
                                                        else
                                                        {
                                                            // Day-based mode pays the reference-month rate for
                                                            // ArrearPayDays days. For example, 12000/30*5 =
                                                            // 2000, regardless of the walked month's rate.
                                                            ArrearAmount = (ReferenceMonthTheoraticalAmount / SalaryCalendarDays) * ArrearPayDays;
                                                        }

                                                    // One row per head and walked month, tagged with the
                                                    // reference month. The PF updates below match on
                                                    // those two dates, so these inserts must happen
                                                    // before the updates. ReferMonthActualAmount
                                                    // receives the arrear amount as well.
                                                    sql = "insert into PRoll_EmployeeArrearAmount(EmployeeId,SalaryHeadId,ArrearAmount,ArrearRefMonth,ArrearEarnedMonth,ArrearMonthEarnedAmount,ReferMonthTheoActualAmount,ArrearMonthPayDays,ReferMonthActualAmount)" +
                                                          "values(" + EmployeeId + "," + SalaryHeadId + "," + ArrearAmount.ToString() + ",'"+ SalaryMonthThru.ToString("yyyy-MM-dd") + "','"+ ArrearFromDate.ToString("yyyy-MM-dd") + "','" + SalaryHeadAmount.ToString() + "'," + ReferenceMonthTheoraticalAmount.ToString() + "," + SalaryPayDays.ToString() + "," + ArrearAmount.ToString() + ")";
                                                    SmartOfficePayroll_ExecuteNonQuery(sql, "");
                                                    // A head's arrear enters a contribution base only if
                                                    // the head is flagged in the salary structure and
                                                    // the arrear record itself carries the matching
                                                    // 'true' flag. Voluntary PF and ESIC follow the same
                                                    // pattern.
                                                    SalaryStructureHeadDR = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId + " and IsPFDependOn=1").FirstOrDefault();
                                                            if (SalaryStructureHeadDR != null)
                                                                {
                                                           var  IsPFDependOn = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId="+ ArrearId.ToString() + " and IsPFDependOn='true'","");
                                                                    if (IsPFDependOn == 1)
                                                                        PFGross = PFGross + ArrearAmount;
                                                                }
                                                    SalaryStructureHeadDR = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId + " and IsVolPFDependOn=1").FirstOrDefault();
                                                            if (SalaryStructureHeadDR != null)
                                                                {
                                                                var IsVolPFDependOn = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId="+ ArrearId.ToString() + " and IsVolPFDependOn='true'", "");
                                                                    if (IsVolPFDependOn == 1)
                                                                        VolPFGross = VolPFGross + ArrearAmount;
                                                                }
                                                    SalaryStructureHeadDR = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId + " and IsESICDependOn=1").FirstOrDefault();
                                                            if (SalaryStructureHeadDR != null)
                                                                {
                                                                var IsESICDependOn = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId="+ ArrearId.ToString() + " and IsESICDependOn='true'", "");
                                                                    if (IsESICDependOn == 1)
                                                                        ESICGross = ESICGross + ArrearAmount;
                                                                }
                                                    // PT inclusion depends only on the arrear record's
                                                    // flag, not on any per-head flag. PTGross is a
                                                    // field, so it keeps growing across all heads and
                                                    // months of this arrear.
                                                    var IsPTDependOn = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_Arrear where ArrearId="+ ArrearId.ToString() + " and IsPTDependOn='true'", "");
                                                            if (IsPTDependOn == 1)
                                                                 PTGross = PTGross + ArrearAmount;


                                                            // The grand total before any cap, summed over every
                                                            // head and month; it becomes the head 15 amount at
                                                            // the end.
                                                            TotalArrearAmount = TotalArrearAmount + ArrearAmount;
                                            }
                                    }




                            //Calculate PF
                            decimal PFGrossTemp;
                            PFGrossTemp = 0;
                            // The uncapped PF base is kept so the employer share can be capped
                            // separately against its own existing gross below.
                            PFGrossTemp = PFGross;
                            decimal MonthEmployeePFAmount;
                            MonthEmployeePFAmount = 0;
                            // Employee PF is computed only for a positive base. Otherwise
                            // MonthEmployeePFAmount stays 0 and the update below still runs,
                            // writing the uncapped PFGross with a zero amount.
                            if (PFGross > 0)
                            {
                                decimal SupplPFAmount;
                                if (IsRestrictEmployeeShare)
                                {
                                            decimal PFGrossAmount;
                                            PFGrossAmount = 0;
                                            decimal PFGrossAmountTotal;
                                            PFGrossAmountTotal = 0;
                                            // The PF gross already deducted in the current salary
                                            // month, not in the month being walked, is what the
                                            // cut-off is measured against.
                                            PFGrossAmount = SmartOfficePayroll_ExecuteScalarDecimal("select PFGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ SalaryMonth + "#" ,"");
                                            PFGrossAmountTotal = PFGross + PFGrossAmount;
                                            // If that gross is already at the cut-off, the arrear
                                            // adds nothing. If arrear plus existing exceeds it,
                                            // only the room left counts. For example, cut-off
                                            // 15000, existing 14000, arrear 3000 gives 17000, so
                                            // PFGross becomes 1000.
                                            if (PFGrossAmount >= PF_EmployeeCutOff)
                                            {
                                                PFGross = 0;
                                            }
                                            else if (PFGrossAmountTotal > PF_EmployeeCutOff)
                                            {
                                                PFGross = PF_EmployeeCutOff - PFGrossAmount;
                                            }
                                }
                                // PF_EmployeePercentage is a whole percentage, so 12 on a 1000
                                // base gives 120.
                                SupplPFAmount = PFGross * (PF_EmployeePercentage / 100);

                                MonthEmployeePFAmount = SupplPFAmount;
                                SupplementaryEmployeePF = SupplementaryEmployeePF + SupplPFAmount;
                            }
                            // Stamps the capped base and employee PF onto every head row of this
                            // walked month and reference month, so all heads of the month carry
                            // the same monthly figures.
                            sql = "update PRoll_EmployeeArrearAmount   set EmployeePFGrossAmount=" + PFGross.ToString() + ",EmployeePFAmount=" + MonthEmployeePFAmount.ToString() + "  where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "# and ArrearRefMonth=#"+ SalaryMonthThru.ToString("yyyy-MM-dd") + "#";
                            SmartOfficePayroll_ExecuteNonQuery(sql, "");


                            bool IsPFVolPercent = false;
                            decimal PFVolPercent;
                            PFVolPercent = 0;
                            // Takes the newest active voluntary-PF setting effective on or before
                            // the walked month. Without a row, the flag stays false and no
                            // voluntary PF is added.
                            sql = "select top 1 IsPFVolPercent,PFVolPercent from PRoll_EmployeesVolPF    where EmployeeId=" + EmployeeId + " and #"+ ArrearFromDate.ToString("yyyy-MM-dd") + "#>= EffectiveFrom and RecordStatus=1 order by EffectiveFrom desc";
                            SmartOfficePayroll_FillDataTable(sql, "", PRoll_EmployeesVolPFDataTable, "");
                            if (PRoll_EmployeesVolPFDataTable.Rows.Count > 0)
                            {
                                IsPFVolPercent = System.Convert.ToBoolean(PRoll_EmployeesVolPFDataTable.Rows[0]["IsPFVolPercent"]);
                                PFVolPercent = System.Convert.ToDecimal(PRoll_EmployeesVolPFDataTable.Rows[0]["PFVolPercent"]);
                            }
                            // Only percentage-type voluntary PF is handled here, applied to the
                            // uncapped voluntary base. For example, 1500 at 10 gives 150.
                            if (IsPFVolPercent == true && PFVolPercent > 0)
                                SupplementaryVOLPF = SupplementaryVOLPF + (VolPFGross * (PFVolPercent/100));

                            //calculate employeer
                            if (IsRestrictEmployeerShare)
                                    {
                                        decimal EmployerPFGross;
                                        EmployerPFGross = 0;
                                        decimal EmployerPFGrossAmountTotal;
                                        EmployerPFGrossAmountTotal = 0;
                                        // The employer side is capped with the same
                                        // PF_EmployeeCutOff limit, but against EmployerPFGross
                                        // already recorded for the current salary month.
                                        EmployerPFGross = SmartOfficePayroll_ExecuteScalarDecimal("select  EmployerPFGross from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ SalaryMonth + "#", "");
                                        EmployerPFGrossAmountTotal = PFGrossTemp + EmployerPFGross;
                                        // Same three-way rule as the employee cap: already at the
                                        // limit gives 0, crossing it gives the remaining room, and
                                        // otherwise the full base stays.
                                        if (EmployerPFGross >= PF_EmployeeCutOff)
                                        {
                                            PFGrossTemp = 0;
                                        }
                                        else if (EmployerPFGrossAmountTotal > PF_EmployeeCutOff)
                                        {
                                            PFGrossTemp = PF_EmployeeCutOff - EmployerPFGross;  
                                        }
                                    }

                                    decimal EmployeerPFAmount;
                                    EmployeerPFAmount = 0;
                                    decimal PensionFundPFAmount;
                                    PensionFundPFAmount = 0;

                                    // The employer base is split by two separate percentages into
                                    // pension fund and remaining PF. This runs even when the base
                                    // is zero or negative.
                                    PensionFundPFAmount = (PFGrossTemp * (PF_Employeer_PensionfundPercentage / 100));
                                    EmployeerPFAmount = (PFGrossTemp * (PF_Employeer_RemainingPercentage / 100));

                                    




                            // The per-row split stored here is the one before the pension ceiling.
                            // The ceiling below adjusts only the running totals.
                            sql = " update PRoll_EmployeeArrearAmount   set EmployerPFGrossAmount= " + PFGrossTemp.ToString() + ",EmployerPFAmount=" + EmployeerPFAmount.ToString() + ",EmployerPensionFundAmount=" + PensionFundPFAmount.ToString() + "  where EmployeeId=" + EmployeeId + " and ArrearEarnedMonth=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "# and ArrearRefMonth=#"+ SalaryMonthThru.ToString("yyyy-MM-dd") + "#";
                                    SmartOfficePayroll_ExecuteNonQuery(sql, "");

                                    // Accumulated before the ceiling check, so the check can move
                                    // an excess back out of the pension total.
                                    SupplementaryEmployerPensionFundPFAmount = SupplementaryEmployerPensionFundPFAmount + PensionFundPFAmount;
                                    SupplementaryEmployerPF = SupplementaryEmployerPF + EmployeerPFAmount;

                                    decimal TotalEngaedMonthEmployeerPensionAmount;
                                    TotalEngaedMonthEmployeerPensionAmount = 0;
                                    decimal TotalEngagedMonthEmpPensionFundAmount;
                                    TotalEngagedMonthEmpPensionFundAmount = 0;
                                    // Pension already posted for the walked month, not the current
                                    // salary month, is compared with MaxEPSContri.
                                    TotalEngaedMonthEmployeerPensionAmount = SmartOfficePayroll_ExecuteScalarDecimal("select  PFEmployeerPensionFundAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ ArrearFromDate.ToString("yyyy-MM-dd") + "#", "");
                                    TotalEngagedMonthEmpPensionFundAmount = TotalEngaedMonthEmployeerPensionAmount + PensionFundPFAmount;

                                    // If the month was already at the pension maximum, the whole
                                    // new pension share moves to employer PF. If the new share
                                    // crosses the maximum, only the excess moves. For example, max
                                    // 1250, existing 1000 and new 400 leave 250 room, so 150 moves
                                    // from pension to employer PF.
                                    if (TotalEngaedMonthEmployeerPensionAmount >= MaxEPSContri)
                                    {
                                        SupplementaryEmployerPF = SupplementaryEmployerPF + PensionFundPFAmount;
                                         SupplementaryEmployerPensionFundPFAmount = SupplementaryEmployerPensionFundPFAmount - PensionFundPFAmount;
                                    }
                                        else if (TotalEngagedMonthEmpPensionFundAmount>=MaxEPSContri)
                                        {
                                        decimal EmployerPensionAmountLessThanMaxEPPSContri;
                                        EmployerPensionAmountLessThanMaxEPPSContri = 0;
                                        decimal EPSAmountSurpassingMaxEPPSFundContri;
                                        EPSAmountSurpassingMaxEPPSFundContri = 0;

                                        EmployerPensionAmountLessThanMaxEPPSContri = MaxEPSContri - TotalEngaedMonthEmployeerPensionAmount;
                                            EPSAmountSurpassingMaxEPPSFundContri= PensionFundPFAmount - EmployerPensionAmountLessThanMaxEPPSContri;

                                            SupplementaryEmployerPF = SupplementaryEmployerPF + EPSAmountSurpassingMaxEPPSFundContri;
                                          SupplementaryEmployerPensionFundPFAmount = SupplementaryEmployerPensionFundPFAmount - EPSAmountSurpassingMaxEPPSFundContri;
                                        }





                                    //CALCULATE ESIC
                                    if (ESICGross > 0)
                                            {
                                                decimal SupplESIAmount;
                                                decimal ESICGrossAmount;
                                                ESICGrossAmount = 0;
                                                decimal ESICGrossAmountTotal;
                                                ESICGrossAmountTotal = 0;
                                                // ESIC is capped against the ESI gross of the
                                                // current salary month, using the same at-limit and
                                                // crossing rule as PF. Only the employee share is
                                                // accumulated here.
                                                ESICGrossAmount = SmartOfficePayroll_ExecuteScalarDecimal("select  ESIGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ SalaryMonth + "#", "");
                                                ESICGrossAmountTotal = ESICGross + ESICGrossAmount;
                                                if (ESICGrossAmount >= ESIC_CutOff)
                                                {
                                                    ESICGross = 0;
                                                }
                                                else if (ESICGrossAmountTotal > ESIC_CutOff)
                                                {
                                                    ESICGross = ESIC_CutOff - ESICGrossAmount;
                                                }
                                                // ESIC_EmployeePercentage is a whole percentage
                                                // applied to the capped base.
                                                SupplESIAmount = ESICGross * (ESIC_EmployeePercentage / 100);
                                                SupplementaryEmployeeESI = SupplementaryEmployeeESI + SupplESIAmount;
                                            }
                                // These all-month totals take the employee-capped PF base and the
                                // capped ESIC base, not the raw arrear.
                                TotalArrearPFGrossAmountForAllmonth = TotalArrearPFGrossAmountForAllmonth + PFGross;
                                TotalArrearESIGrossAmountForAllmonth = TotalArrearESIGrossAmountForAllmonth + ESICGross;
                                // AddMonths keeps the day of month where possible, so the loop
                                // condition compares the same day in each following month.
                                ArrearFromDate = ArrearFromDate.AddMonths(1);
                        }




                        //PT
                        PTGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupId from PRoll_CompanyPTGroup where CompanyId=" + EmployeeCompanyId.ToString() + "", "");
                        // The PT rate comes from the company's first PT group. The slab must
                        // contain the accumulated PTGross and be effective on or before
                        // SalaryMonth. PTAmount is left in a field for later deduction steps.
                        PTAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 PTRate from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab order by EffectiveFrom desc", "");
                        // Removing an existing head 15 row for this employee and month before
                        // adding one keeps a single arrear row, even if the method runs twice.
                        DataRow ArrearSalaryHead = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("EmployeeId=" + EmployeeId + " and SalaryMonthYear='" + SalaryMonth + "' and SalaryHeadId=15").FirstOrDefault();
                        if (ArrearSalaryHead != null)
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Remove(ArrearSalaryHead);
                            // The added values follow the table's column order: employee, month,
                            // head, amount rounded to RoundLength, then two flags.
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, 15, Math.Round((TotalArrearAmount), RoundLength), true, false);

        }

    }


    /// <summary>
    /// Does nothing unless IsOTApplicable. Otherwise it builds the head 2 formula text by
    /// substituting current-month head amounts, gross, CTC and calendar days. It multiplies the
    /// expression by the summed overtime counts divided by 60 and evaluates it with NCalc. The
    /// result replaces the head 2 row in the earnings table.
    /// </summary>
    private void CalculateOverTime(string SalaryMonth,string EmployeeId,DataTable objSalaryStructureHeadsDataTable)
        {
            if (IsOTApplicable)
            {
                    EnsureSalaryMonthAndEmployeeId(SalaryMonth, EmployeeId);

                    TotalOTRate = 0;
                    TotalOTHours = 0;
                    FormulaId = 0;
                    Expression = "";

                    // Indexing [0] throws if the structure table has no row for head 2, and
                    // Convert.ToInt16 throws for a FormulaId above 32767.
                    FormulaId = System.Convert.ToInt16(objSalaryStructureHeadsDataTable.Select("SalaryHeadId=2")[0]["FormulaId"]);
                    Expression = SmartOfficePayroll_ExecuteScalarString("select Expression from PRoll_Formula where FormulaId=" + FormulaId.ToString() + "", "");
                    // Every structure head is tried. Its "Component{name}" token is replaced with
                    // the head's current-month theoretical amount, or 0 when the head has no
                    // amount row. Tokens for names not in the formula leave the text unchanged.
                    foreach (DataRow SalaryHeadRow in objSalaryStructureHeadsDataTable.Rows)
                    {
                        int SalaryHeadId;
                        SalaryHeadId = 0;
                        string ComponentText;
                        ComponentText = "";

                        SalaryHeadId = System.Convert.ToInt16(SalaryHeadRow["SalaryHeadId"]);
                        decimal SalaryHeadAmount;
                        SalaryHeadAmount = 0;

                        DataRow dr;
                        dr = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("SalaryHeadId=" + SalaryHeadId.ToString()).FirstOrDefault();
                        if (dr != null)
                            SalaryHeadAmount = System.Convert.ToDecimal(dr["SalaryHeadAmount"]);
     
                        ComponentText = SmartOfficePayroll_ExecuteScalarString("select SalaryHeadName from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + "", "");
                        ComponentText = "Component{" + ComponentText + "}";
                        // Replacement is plain text, and decimals use the current culture's
                        // ToString. The result must still be a valid NCalc expression after all
                        // substitutions.
                        Expression = Expression.Replace(ComponentText, SalaryHeadAmount.ToString());

                    }
                    decimal GrossSalary;
                    decimal CTC;
                    string sql;
                    GrossSalary = 0;
                    CTC = 0;
                    // Takes the newest gross and CTC effective on or before SalaryMonth. Without a
                    // row, both are substituted as 0.
                    sql = "select top 1 GrossSalary,CTC from EmployeesGrossCTC where #" + SalaryMonth + "#>=EffectiveFrom and EmployeeId= " + EmployeeId + " order by EffectiveFrom desc";
                    SmartOfficePayroll_FillDataTable(sql, "",objEmployeesGrossCTCDataTable, "");
                    if (objEmployeesGrossCTCDataTable.Rows.Count > 0)
                    {
                        GrossSalary = System.Convert.ToDecimal(objEmployeesGrossCTCDataTable.Rows[0]["GrossSalary"]);
                        CTC = System.Convert.ToDecimal(objEmployeesGrossCTCDataTable.Rows[0]["CTC"]);
                    }

                    Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                    Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
                    Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                    Expression = Expression.Replace("{CTC}", CTC.ToString());
                    

                    // Absent and overtime totals are refreshed only when attendance rows exist.
                    // Otherwise the fields keep whatever values they already held.
                    if (Local_AttendanceLogsDetails.Rows.Count > 0)
                    {
                        TotalAbsentCount = System.Convert.ToDecimal(Local_AttendanceLogsDetails.Compute("sum(absent)", ""));
                        TotalOT1Count = System.Convert.ToInt16(Local_AttendanceLogsDetails.Compute("sum(OverTime1)", ""));
                        TotalOT2Count = System.Convert.ToInt16(Local_AttendanceLogsDetails.Compute("sum(OverTime2)", ""));
                    }
                    TotalOTCount = TotalOT1Count + TotalOT2Count;

                    string OvertimeString = "";
                    // The combined overtime count is divided by 60 before being spliced into the
                    // expression as text.
                    OvertimeString = (TotalOTCount / 60).ToString();

                    // Wrapping the substituted formula in parentheses makes the multiplier apply
                    // to the whole expression. For example, "(500) *2" evaluates to 1000.
                    Expression = "(" + Expression + ") *" + OvertimeString + "";

                    // NCalc parses and evaluates the text at run time. A leftover unreplaced token
                    // or malformed number makes evaluation fail instead of returning a value.
                    var expression1 = new NCalc.Expression(Expression);
                    var result = expression1.Evaluate();
                    TotalOTRate =System.Convert.ToDecimal(result);
                    // One head 2 row per employee and month is kept by removing any earlier one
                    // before adding the new rounded rate.
                    DataRow OverTimeSalaryHead = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("EmployeeId=" + EmployeeId + " and SalaryHeadId=2 and SalaryMonthYear='" + SalaryMonth + "'").FirstOrDefault();
                    if (OverTimeSalaryHead != null)
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Remove(OverTimeSalaryHead);
                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, 2, Math.Round((TotalOTRate), RoundLength), "true", "false");

            }

        }


        /// <summary>
        /// Computes loss-of-pay reversal for the two reference months recorded against SalaryMonth.
        /// Each month's full theoretical gross is prorated by its calendar days and multiplied by
        /// the reversed days. Only the first month's amount is written, as head 12, and only when
        /// IsLOPReversal1Applicable is set.
        /// </summary>
        private void CalculateLOPReversal(string SalaryMonth,string EmployeeId,DataTable objSalaryStructureHeadsDataTable)
        {
        EnsureSalaryMonthAndEmployeeId(SalaryMonth, EmployeeId);
        // Proceeds only when the existence query returns exactly 1.
        var LOPReversalExists = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeOTAndLOPReversalDetails where  EmployeeId = " + EmployeeId + " and PayMonth=#"+ SalaryMonth + "#", "");

            if (LOPReversalExists == 1)
            {
                decimal Reversal1Days;
                Reversal1Days = 0;
                decimal Reversal2Days;
                Reversal2Days = 0;
                DateTime Reversal1Month = System.Convert.ToDateTime("1900-01-01");
                DateTime Reversal2Month = System.Convert.ToDateTime("1900-01-01");

                decimal Reversal1MonthCalendarDays;
                Reversal1MonthCalendarDays = 0;

                decimal Reversal2MonthCalendarDays;
                Reversal2MonthCalendarDays = 0;

                    // The first matching row supplies both reversal day counts and the two months
                    // they refer back to.
                    string sql = "select  LOPReversal1Days, LOPReversal2Days ,LOPReversalRefer1Month,LOPReversalRefer2Month  from PRoll_EmployeeOTAndLOPReversalDetails where EmployeeId=" + EmployeeId + " and PayMonth=#"+ SalaryMonth + "#";
                    SmartOfficePayroll_FillDataTable(sql, "",objPRoll_EmployeeOTAndLOPReversalDetailsDataTable, "");
                    if (objPRoll_EmployeeOTAndLOPReversalDetailsDataTable.Rows.Count > 0)
                    {
                        Reversal1Days = System.Convert.ToDecimal(objPRoll_EmployeeOTAndLOPReversalDetailsDataTable.Rows[0]["LOPReversal1Days"]);
                        Reversal2Days = System.Convert.ToDecimal(objPRoll_EmployeeOTAndLOPReversalDetailsDataTable.Rows[0]["LOPReversal2Days"]);
                        Reversal1Month = System.Convert.ToDateTime(objPRoll_EmployeeOTAndLOPReversalDetailsDataTable.Rows[0]["LOPReversalRefer1Month"]);
                        Reversal2Month = System.Convert.ToDateTime(objPRoll_EmployeeOTAndLOPReversalDetailsDataTable.Rows[0]["LOPReversalRefer2Month"]);
                    }

                    // Calendar days come from each reference month's attendance row. A missing row
                    // yields 0, which skips that month's amount below.
                    Reversal1MonthCalendarDays = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryCalendarDays   from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ Reversal1Month.ToString("yyyy-MM-dd") + "#", "");
                    Reversal2MonthCalendarDays = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryCalendarDays   from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ Reversal2Month.ToString("yyyy-MM-dd") + "#", "");


                decimal EarnedGrossAmount1;
                EarnedGrossAmount1 = 0;
                decimal EarnedGrossAmount2;
                EarnedGrossAmount2 = 0;
                // The gross is the sum of every theoretical fixed head in the reference month, not
                // just one head.
                EarnedGrossAmount1 = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ Reversal1Month.ToString("yyyy-MM-dd") + "#", "");
                    EarnedGrossAmount2 = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#"+ Reversal2Month.ToString("yyyy-MM-dd") + "#", "");

                decimal LOPMonth1Amount;
                LOPMonth1Amount = 0;
                decimal LOPMonth2Amount;
                LOPMonth2Amount = 0;

                    // The calendar-day guard avoids division by zero. For example, 30000 gross
                    // over 30 days with 2 reversed days gives 2000.
                    if (Reversal1MonthCalendarDays > 0)
                        LOPMonth1Amount = (EarnedGrossAmount1 / Reversal1MonthCalendarDays) * Reversal1Days;
                    if(Reversal2MonthCalendarDays>0)
                        LOPMonth2Amount = (EarnedGrossAmount2 / Reversal2MonthCalendarDays) * Reversal2Days;
                    if (IsLOPReversal1Applicable)
                    {
                            // Clears stored per-head reversal amounts for the first reference
                            // month. The arrear calculation reads that table when adding LOP
                            // reversal amounts to a month's earnings.
                            sql = "delete from PRoll_EmployeeLOPReversalAmount where EmployeeId=" + EmployeeId + " and LOPReversalRefMonth=#"+ Reversal1Month.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(sql, "");
                        DataRow LOPReversalSalaryHead = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("EmployeeId=" + EmployeeId + " and SalaryHeadId=12 and SalaryMonthYear='" + SalaryMonth + "'").FirstOrDefault();
                        if (LOPReversalSalaryHead != null)
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Remove(LOPReversalSalaryHead);
                        // Rounds the first month's amount to RoundLength and writes it as the
                        // single head 12 row for this employee and month.
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, 12,  Math.Round((LOPMonth1Amount), RoundLength), "true", "false");
                        // DataTable is a reference type, so this shares the caller's structure
                        // table rather than copying it; changes through either name affect both.
                        objtmpPRoll_SalaryStructureHeadsLOP = objSalaryStructureHeadsDataTable;
                    }

            }

        }

    }
}
