/*
 * Works out every salary head that is calculated during the payroll run for one employee and
 * salary month. Each head's formula text becomes a numeric expression, and NCalc evaluates it.
 * Heads are filtered and ordered from the structure table, and attendance totals come from
 * PRoll_EmployeeActualPresentDays and the class-level Local_AttendanceLogsDetails. Placeholders
 * are then replaced with component, attendance, employee, overtime, statutory, canteen, shift,
 * leave and department wage values. Formulas with daily placeholders go to
 * CalculateDayWiseEraningOrDeduction. The others are evaluated here, pro-rated when CalcBasis is
 * PayDays, and added to the class's shared deduction or earning tables, so heads later in the
 * order can read earlier results.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// SalaryMonth is parsed with Convert.ToDateTime and EmployeeId with Convert.ToInt32, so
        /// both must hold parseable text. StrFormulaFilterExpression is joined to a DataTable
        /// filter after "and", so it must be a valid, non-empty filter fragment of its own. The
        /// method also reads FromDate, ToDate and many other class fields, which must already be
        /// set for this employee before it is called.
        /// </summary>
        private void CalculatePayrollProcessComponents(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable2, string StrFormulaFilterExpression)
        {
            // Keeps only heads that no dedicated routine handles (basic daily, DA slab, shift
            // allowance, OT) and that are flagged for the payroll process. They are sorted by
            // CalcWhilePayrollProcessOrder, so a head whose formula uses Earned{X} must come after
            // X. If no row matches, the method does nothing at all.
            DataRow[] objSalaryStructureHeadDataRowCollection = objSalaryStructureHeadsDataTable2.Select("IsCalculateBasicDaily=0 and IsCalculateDAOnSlab=0 and IsCalculateShiftAllowance=0 and IsCalculateOTCalculation=0 and IsCalOnPayrollProcess=1 and " + StrFormulaFilterExpression, "CalcWhilePayrollProcessOrder");
            if (objSalaryStructureHeadDataRowCollection.Length > 0)
            {
                // Company-wide switch read from the first company master row. A value of 1 makes
                // Shift{...} counts further down capped at the approved shift allowance days.
                int objIsShiftAllowanceApprovalRequired = 0;
                string strRetrieveIsShiftAllowanceApprovalRequired = "";
                strRetrieveIsShiftAllowanceApprovalRequired = "Select top 1 IsShiftAllowanceApprovalRequired from PRoll_MasterCompany";
                objIsShiftAllowanceApprovalRequired = SmartOfficePayroll_ExecuteScalarInt(strRetrieveIsShiftAllowanceApprovalRequired);

                DataTable objEmployeeShiftAllowanceDataTable = new DataTable();

                string strRetrieveEmployeeActualPresent = "";
                // Loads only approved shift allowance rows for the employee in the
                // FromDate..ToDate period, covering whole days from 00:00 to 23:59. The Shift{...}
                // block later uses them as the cap on attended shift days.
                strRetrieveEmployeeActualPresent = "Select * from Proll_EmployeeShiftAllowance where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and IsApproved=1 and AttendanceDate between #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + " 00:00# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + " 23:59#";
                SmartOfficePayroll_FillDataTable(strRetrieveEmployeeActualPresent, "", objEmployeeShiftAllowanceDataTable);

                string strRetrieveEmployeeActualPresent1 = "";
                // Loads the present-days summary rows whose SalaryMonthYear equals the salary
                // month date. These feed the Total... placeholders below.
                strRetrieveEmployeeActualPresent1 = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and SalaryMonthYear =#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "#";
                DataTable SalaryTotalPaymentDetailsDataTable = new DataTable();
                SmartOfficePayroll_FillDataTable(strRetrieveEmployeeActualPresent1, "", SalaryTotalPaymentDetailsDataTable);

                // Month totals start at zero, so an employee with no summary rows gets 0 for every
                // one of these placeholders. TotalLateCount and TotalEarlyCount are filled from
                // the attendance logs, not from this table.
                decimal TotalPayDays = 0;
                decimal TotalPresentDays = 0;
                decimal TotalSalaryCalendayDays = 0;
                decimal TotalAbsentDays = 0;
                decimal TotalPaidLeaveTaken = 0;
                decimal TotalLOPLeaveTaken = 0;
                int TotalLateByMins = 0;
                int TotalEarlyByMins = 0;
                int TotalLateCount = 0;
                int TotalEarlyCount = 0;
                decimal TotalNonPayDays = 0;
                decimal TotalPenaltyDays = 0;

                // Adds every summary row into the totals and treats DBNull as 0. If several rows
                // exist for the same month, their values are added together, not replaced.
                foreach (DataRow objDataRow in SalaryTotalPaymentDetailsDataTable.Rows)
                {
                    TotalPayDays = TotalPayDays + (objDataRow["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["SalaryPayDays"]));
                    TotalPresentDays = TotalPresentDays + (objDataRow["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["PresentDays"]));
                    TotalSalaryCalendayDays = TotalSalaryCalendayDays + (objDataRow["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["SalaryCalendarDays"]));
                    TotalAbsentDays = TotalAbsentDays + (objDataRow["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["AbsentDays"]));
                    TotalNonPayDays = TotalNonPayDays + (objDataRow["TotalNonPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["TotalNonPayDays"]));
                    TotalPaidLeaveTaken = TotalPaidLeaveTaken + (objDataRow["TotalPaidLeaveTaken"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["TotalPaidLeaveTaken"]));
                    TotalLOPLeaveTaken = TotalLOPLeaveTaken + (objDataRow["TotalLOPLeaveCount"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["TotalLOPLeaveCount"]));
                    TotalLateByMins = TotalLateByMins + (objDataRow["TotalLateByMins"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["TotalLateByMins"]));
                    TotalEarlyByMins = TotalEarlyByMins + (objDataRow["TotalEarlyByMins"] == DBNull.Value ? 0 : Convert.ToInt32(objDataRow["TotalEarlyByMins"]));
                    TotalPenaltyDays = TotalPenaltyDays + (objDataRow["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataRow["PenaltyDays"]));
                }
                // Single-shift employees get late, early and grace-time counts from the daily
                // logs. Multi-shift employees go to the branch below, which only adds up overtime
                // durations.
                if (Local_AttendanceLogsDetails.Rows.Count > 0 && ShiftType == "Single Shift in a Day")
                {
                    // Running sum of late minutes across the logs, in row order. It is compared
                    // against the monthly grace allowance MonthlyGraceTime.
                    int MonthlyGraceTime1 = 0;
                    // Shared field reset here so the grace-time count does not carry over from an
                    // earlier employee or call.
                    TotalLateCountAfterGraceTime = 0;

                    foreach (DataRow objDataRow in Local_AttendanceLogsDetails.Rows)
                    {
                        // Convert.ToInt16 throws OverflowException for a minute value outside the
                        // Int16 range.
                        int LateBy;
                        if (objDataRow["LateBy"] != DBNull.Value)
                            LateBy = Convert.ToInt16(objDataRow["LateBy"]);
                        else
                            LateBy = 0;
                        MonthlyGraceTime1 += LateBy;
                        // A late day counts only once the cumulative late minutes pass the
                        // allowance. Example with MonthlyGraceTime 30 and late minutes 10, 15, 10,
                        // 5: the running sums are 10, 25, 35 and 40, so the count is 2. When
                        // MonthlyGraceTime is 0, nothing is counted.
                        if (MonthlyGraceTime1 > MonthlyGraceTime && LateBy > 0 && MonthlyGraceTime > 0) TotalLateCountAfterGraceTime++;

                        int EarlyBy;
                        if (objDataRow["EarlyBy"] != DBNull.Value)
                            EarlyBy = Convert.ToInt16(objDataRow["EarlyBy"]);
                        else
                            EarlyBy = 0;

                        // These counts include every day with any lateness or early leaving,
                        // whatever the grace allowance.
                        if (LateBy > 0) TotalLateCount++;
                        if (EarlyBy > 0) TotalEarlyCount++;
                    }
                }
                else if (Local_AttendanceLogsDetails.Rows.Count > 0 && ShiftType != "Single Shift in a Day")
                {
                    // Each log row has up to nine shift slots, MultiShiftId1..9, each with a
                    // matching ...Duration column. Every slot column must exist in the table,
                    // because the names are built by string concatenation.
                    foreach (DataRow objDataRow in Local_AttendanceLogsDetails.Rows)
                    {
                        for (int multiIndex = 1; multiIndex <= 9; multiIndex++)
                        {
                            // Durations of slots whose shift id differs from FullPayMultiShiftId
                            // are added to the shared TotalOT1Count. That field is not reset here,
                            // so it keeps adding onto its current value.
                            if (objDataRow["MultiShiftId" + multiIndex.ToString()].ToString() != FullPayMultiShiftId.ToString())
                                TotalOT1Count = TotalOT1Count + Convert.ToInt16(objDataRow["MultiShiftId" + multiIndex.ToString() + "Duration"]);
                        }
                    }
                }
                // Heads are evaluated one at a time in the sorted order. Each earning result is
                // added to the in-memory earnings table, where the Earned{...} lookups of later
                // heads find it.
                foreach (DataRow objSalaryStructureHeadDataRow in objSalaryStructureHeadDataRowCollection)
                {
                    // A missing FormulaId counts as 0 and a missing Expression as empty. Either
                    // case makes the head be skipped.
                    int FormulaId = objSalaryStructureHeadDataRow["FormulaId"] == DBNull.Value ? 0 : Convert.ToInt32(objSalaryStructureHeadDataRow["FormulaId"]);
                    string Expression = objSalaryStructureHeadDataRow["Expression"] == DBNull.Value ? "" : Convert.ToString(objSalaryStructureHeadDataRow["Expression"]);
                    if (FormulaId > 0)
                    {
                        if (String.IsNullOrWhiteSpace(Expression))
                        {
                            continue;
                        }
                        else
                        {
                            // The head's master record supplies IsEarning, IsAllowNegativeValue,
                            // the name used in log lines, and the id of deduction rows.
                            int SalaryHeadId = objSalaryStructureHeadDataRow["SalaryHeadId"] == DBNull.Value ? 0 : Convert.ToInt32(objSalaryStructureHeadDataRow["SalaryHeadId"]);
                            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                            SalaryHead objSalaryHead = objSalaryHeadManagement.GetSalaryHeadDetails(SalaryHeadId);

                            // Loops over all structure heads, not only the filtered ones. Every
                            // Component{Name} and Earned{Name} token in the current formula gets
                            // that head's amount, or 0 if the head has no amount.
                            foreach (DataRow objSalaryStructureHeadDataRow1 in objSalaryStructureHeadsDataTable2.Rows)
                            {
                                // Creates the seven columns lazily on first use. The Select below
                                // needs the SalaryHeadId column to exist even while the table has
                                // no rows.
                                if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Count == 0)
                                {
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("EmployeeId", typeof(Int32));
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryMonthYear", typeof(DateTime));
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryHeadId", typeof(Int32));
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("ActualEarningAmount", typeof(Decimal));
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsPayInSalaryPayslip", typeof(bool));
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsShowInNetEarningOnly", typeof(bool));
                                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsFBP", typeof(bool));
                                }
                                // The fixed earning and fixed deduction rates fill x2, and the
                                // actual earning and deduction amounts fill x3. Each lookup takes
                                // the first matching row, or null when there is none.
                                DataRow objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataRow = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("SalaryHeadId=" + Convert.ToString(objSalaryStructureHeadDataRow1["SalaryHeadId"])).FirstOrDefault();
                                DataRow objactualEarningDataRow = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId='" + Convert.ToString(objSalaryStructureHeadDataRow1["SalaryHeadId"]) + "'").FirstOrDefault();
                                DataRow objPRoll_EmployeeTheoriticalFixedDeductionRatesDataRow = objcte_PRoll_EmployeeTheoriticalFixedDeductionRates.Select("SalaryHeadId=" + Convert.ToString(objSalaryStructureHeadDataRow1["SalaryHeadId"])).FirstOrDefault();
                                DataRow objactualDeductionDataRow = objtmpPRoll_EmployeeActualDeductionSalaryHeads.Select("SalaryHeadId='" + Convert.ToString(objSalaryStructureHeadDataRow1["SalaryHeadId"]) + "'").FirstOrDefault();
                                // Both default to 0, so a head with no rate and no actual amount
                                // is substituted as 0.
                                decimal x2 = 0, x3 = 0;
                                // For a head named Basic, the tokens are "Component{Basic}" (fixed
                                // amount) and "Earned{Basic}" (amount worked out so far this run).
                                string uniqueCompString = "Component{" + Convert.ToString(objSalaryStructureHeadDataRow1["SalaryHeadName"]) + "}";
                                string uniqueEranedString = "Earned{" + Convert.ToString(objSalaryStructureHeadDataRow1["SalaryHeadName"]) + "}";
                                if (objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataRow != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataRow["SalaryHeadAmount"].ToString())) x2 = Convert.ToDecimal(objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataRow["SalaryHeadAmount"]);// Fixed Component
                                }
                                // The deduction lookups run after the earning ones. When a head
                                // has rows in both tables, the deduction amount is the value kept
                                // in x2 or x3.
                                if (objPRoll_EmployeeTheoriticalFixedDeductionRatesDataRow != null)
                                { /// Fixed for Deduction
                                    if (!string.IsNullOrWhiteSpace(objPRoll_EmployeeTheoriticalFixedDeductionRatesDataRow["SalaryHeadAmount"].ToString())) x2 = Convert.ToDecimal(objPRoll_EmployeeTheoriticalFixedDeductionRatesDataRow["SalaryHeadAmount"]);// Fixed Component
                                }
                                if (objactualEarningDataRow != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(objactualEarningDataRow["ActualEarningAmount"].ToString())) x3 = Convert.ToDecimal(objactualEarningDataRow["ActualEarningAmount"]); /// Non Fixed Components
                                }
                                if (objactualDeductionDataRow != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(objactualDeductionDataRow["ActualDeductionAmount"].ToString())) x3 = Convert.ToDecimal(objactualDeductionDataRow["ActualDeductionAmount"]); /// Non Fixed Components
                                }


                                // An open component whose own formula refers to department wages
                                // is worked out on the spot. Its CompanyDepartmentSalaryHead{Name}
                                // tokens are replaced with the wage amounts effective for the
                                // employee's company, department and month. The result is then
                                // evaluated and used as both its Component and Earned value.
                                if (objSalaryStructureHeadDataRow1["IsOpenComponent"].ToString() == "1" && objSalaryStructureHeadDataRow1["Expression"].ToString().Contains("CompanyDepartmentSalaryHead{"))
                                {
                                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                                    Employee o1 = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                                    string DailyExpression = objSalaryStructureHeadDataRow1["Expression"].ToString();
                                    CompanyDepartmentDailyWageDAL companyDepartmentDailyWageDAL = new CompanyDepartmentDailyWageDAL(_tenantDbContext, objSessionSystemUser);
                                    DataTable CompanyDepartment = companyDepartmentDailyWageDAL.GetCompanyDepartmentDailyWageDetailsWithEffectiveFromDate(o1.CompanyId, o1.DepartmentId, SalaryMonth);
                                    foreach (DataRow objDataRow in CompanyDepartment.Rows)
                                    {
                                        string SalaryHeadName = objDataRow["SalaryHeadName"].ToString();
                                        string Amount = objDataRow["Amount"].ToString();
                                        // Amount is inserted as the text stored in the row, so it
                                        // must be a number NCalc can parse.
                                        DailyExpression = DailyExpression.Replace("CompanyDepartmentSalaryHead{" + SalaryHeadName + "}", Amount);
                                    }

                                    NCalc.Expression expr = new NCalc.Expression(DailyExpression);
                                    var outcomeTemp = expr.Evaluate();
                                    decimal decOutcomeTemp = Convert.ToDecimal(outcomeTemp);
                                    // Overrides any fixed or actual amount found above, so for
                                    // this kind of head the department wage formula decides the
                                    // value.
                                    x2 = x3 = decOutcomeTemp;
                                }

                                // Formulas containing {IsFixWage} skip component substitution
                                // entirely. Otherwise, with Basic fixed at 15000 and earned at
                                // 12500, "Earned{Basic}*0.12" becomes "12500*0.12".
                                if (!Expression.Contains("{IsFixWage}"))
                                    Expression = Expression.Replace(uniqueCompString, x2.ToString()).Replace(uniqueEranedString, x3.ToString());
                            }
                            // Global month values held in class fields replace their placeholders.
                            // The closing brace in each token keeps prefixes apart:
                            // "{TotalHolidayGroupHolidayCount}" does not match inside
                            // "{TotalHolidayGroupHolidayCountSalaryCalendar}", so the order of
                            // these lines does not change the result.
                            Expression = Expression.Replace("{Days in Month}", DaysInMonth.ToString());
                            Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                            Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
                            Expression = Expression.Replace("{CTC}", CTC.ToString());
                            Expression = Expression.Replace("{No Of Years Service Completed}", NoOfYears.ToString());
                            Expression = Expression.Replace("{No Of Months Service Completed}", NoOfMonths.ToString());
                            // From here on, several tokens take the local totals added up above,
                            // not class fields.
                            Expression = Expression.Replace("{TotalPayDays}", TotalPayDays.ToString());
                            Expression = Expression.Replace("{TotalPresentDays}", TotalPresentDays.ToString());
                            Expression = Expression.Replace("{TotalPenaltyDays}", TotalPenaltyDays.ToString());
                            Expression = Expression.Replace("{TotalSalaryCalendarDays}", TotalSalaryCalendayDays.ToString());
                            Expression = Expression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                            Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                            Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                            Expression = Expression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
                            // This value comes from the single-shift branch above. For multi-shift
                            // employees it is not reset in this method.
                            Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                            Expression = Expression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                            Expression = Expression.Replace("{PTGross}", PTGross.ToString());
                            Expression = Expression.Replace("{TotalAbsentDays}", TotalAbsentDays.ToString());
                            Expression = Expression.Replace("{TotalPaidLeaveTaken}", TotalPaidLeaveTaken.ToString());
                            Expression = Expression.Replace("{TotalLOPLeaveTaken}", TotalLOPLeaveTaken.ToString());
                            Expression = Expression.Replace("{TotalLateByMins}", TotalLateByMins.ToString());
                            Expression = Expression.Replace("{TotalEarlyByMins}", TotalEarlyByMins.ToString());
                            Expression = Expression.Replace("{TotalNonPayDays}", TotalNonPayDays.ToString());
                            Expression = Expression.Replace("{TotalWeekOffCount}", TotalWeekOffCount.ToString());
                            Expression = Expression.Replace("{TotalDurationWorkedHours}", TotalDurationWorkedHours.ToString());
                            Expression = Expression.Replace("{DurationWorkedHours}", DurationWorkedHours.ToString());
                            Expression = Expression.Replace("{TotalDurationWorkedHourPart}", TotalDurationWorkedHourPart.ToString());
                            Expression = Expression.Replace("{TotalDurationWorkedMinutePart}", TotalDurationWorkedMinutePart.ToString());
                            Expression = Expression.Replace("{DurationWorkedHourPart}", DurationWorkedHourPart.ToString());
                            Expression = Expression.Replace("{DurationWorkedMinutePart}", DurationWorkedMinutePart.ToString());
                            Expression = Expression.Replace("{DailyTotalDurationWorkedHourPart}", DailyTotalDurationWorkedHourPart.ToString());
                            Expression = Expression.Replace("{DailyTotalDurationWorkedMinutePart}", DailyTotalDurationWorkedMinutePart.ToString());
                            Expression = Expression.Replace("{DailyDurationWorkedHourPart}", DailyDurationWorkedHourPart.ToString());
                            Expression = Expression.Replace("{DailyDurationWorkedMinutePart}", DailyDurationWorkedMinutePart.ToString());
                            Expression = Expression.Replace("{TotalWeekOffwithoutPaidLeaveCount}", TotalWeekOffwithoutPaidLeaveCount.ToString());
                            Expression = Expression.Replace("{TotalHolidayWithoutPaidLeaveCount}", TotalHolidayWithoutPaidLeaveCount.ToString());
                            Expression = Expression.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
                            Expression = Expression.Replace("{TotalWeekOffPresentCount}", TotalWeekOffPresentCount.ToString());
                            Expression = Expression.Replace("{TotalWeekOffWithoutPresentCount}", TotalWeekOffWithoutPresentCount.ToString());
                            Expression = Expression.Replace("{TotalPresentWithoutWOPCount}", TotalPresentWithoutWOPCount.ToString());
                            Expression = Expression.Replace("{TotalPaidHolidaysWithPresentCount}", TotalPaidHolidaysWithPresentCount.ToString());
                            Expression = Expression.Replace("{TotalPaidHolidaysWithoutPresentCount}", TotalPaidHolidaysWithoutPresentCount.ToString());
                            // These counts are filled only in the single-shift branch. For
                            // multi-shift employees they stay 0.
                            Expression = Expression.Replace("{TotalLateCount}", TotalLateCount.ToString());
                            Expression = Expression.Replace("{TotalEarlyCount}", TotalEarlyCount.ToString());
                            // Formulas write string literals in square brackets. These become
                            // NCalc single quotes here, before the employee details are added.
                            Expression = Expression.Replace("[", "'");
                            // Every bracket in the formula is converted, including any that
                            // earlier substitutions inserted. For example,
                            // "EmpDetails{Grade}==[A1]" ends up as a comparison of two quoted
                            // strings.
                            Expression = Expression.Replace("]", "'");
                            // Each employee attribute goes through EscapeExpressionLiteral before
                            // it is wrapped in quotes, so formulas compare it as an NCalc string.
                            Expression = Expression.Replace("EmpDetails{Grade}", "'" + EmployeeManagement.EscapeExpressionLiteral(Grade.ToString()) + "'");
                            Expression = Expression.Replace("EmpDetails{Team}", "'" + EmployeeManagement.EscapeExpressionLiteral(Team.ToString()) + "'");
                            Expression = Expression.Replace("EmpDetails{Designation}", "'" + EmployeeManagement.EscapeExpressionLiteral(Designation.ToString()) + "'");
                            Expression = Expression.Replace("EmpDetails{EmployementType}", "'" + EmployeeManagement.EscapeExpressionLiteral(EmployementType.ToString()) + "'");

                            // The overtime values are already strings and are inserted unchanged.
                            // "{OverTime}" cannot match inside "{OverTime1}" because of its
                            // closing brace.
                            Expression = Expression.Replace("{OverTime1}", HourMinsOT1).Replace("{OverTime2}", HourMinsOT2).Replace("{OverTime3}", HourMinsOT3).Replace("{OverTime}", HourMins);
                            Expression = Expression.Replace("{ComplinFreeOverTime}", ComplinFreeOverTime.ToString()).Replace("{OTProductionIncentive}", OTProductionIncentive.ToString());
                            // Statutory amounts from earlier PF and ESI steps. Any structure head
                            // with one of these names was already replaced at the component step,
                            // so its amount takes precedence.
                            Expression = Expression.Replace("Component{EmployeePF}", PF_EmployeePFAmount.ToString());
                            Expression = Expression.Replace("Component{ESI}", EmployeeESIAmount.ToString());
                            // The employer PF figure is the sum of the employer PF part and the
                            // pension fund part.
                            Expression = Expression.Replace("Component{EmployerPF}", (PFEmployeerPFAmount + PFEmployeerPensionFundAmount).ToString());
                            Expression = Expression.Replace("Component{EmployerESIC}", EmployerESIAmount.ToString());



                            // The employee record is loaded again for the daily wage rates, the
                            // ESI and PF flags, and the company and department ids used below.
                            EmployeeManagement objEmployeeManagementForWage = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                            Employee oEmployeeForWage = objEmployeeManagementForWage.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                            Expression = Expression.Replace("{DailyWage1}", oEmployeeForWage.DailyWage1.ToString()).Replace("{DailyWage2}", oEmployeeForWage.DailyWage2.ToString()).Replace("{DailyWage3}", oEmployeeForWage.DailyWage3.ToString()).Replace("{DailyWage4}", oEmployeeForWage.DailyWage4.ToString()).Replace("{DailyWage5}", oEmployeeForWage.DailyWage5.ToString()).Replace("{DailyWage6}", oEmployeeForWage.DailyWage6.ToString());


                            // The flags become 1 or 0, so formulas can multiply by them or compare
                            // them.
                            Expression = Expression.Replace("EmpDetails{IsESI}", (oEmployeeForWage.ISESINo == true ? "1" : "0"));
                            Expression = Expression.Replace("EmpDetails{IsPF}", (oEmployeeForWage.ISPFNo == true ? "1" : "0"));
                            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);


                            // The canteen lookup runs only when the formula names a canteen token.
                            // The tuple holds the employee contribution, the employer
                            // contribution, and a comma-separated list of description:value pairs.
                            if (Expression.Contains("CanteenEmployeeContri") || Expression.Contains("CanteenEmployerContri") || Expression.Contains("Canteen{"))
                            {
                                eTimeMate_Library.Data_Access_Layler.CanteenDAL objCanteenDAL = new eTimeMate_Library.Data_Access_Layler.CanteenDAL(_tenantDbContext, objSessionSystemUser);
                                Tuple<decimal, decimal, string> results = objCanteenDAL.GetCanteenEmployee_EmployerContr(EmployeeId, EmployeeCodeInDevice, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate));

                                Expression = Expression.Replace("{CanteenEmployeeContri}", results.Item1.ToString());
                                Expression = Expression.Replace("{CanteenEmployerContri}", results.Item2.ToString());

                                string eventLookupDetails = results.Item3.ToString();
                                if (!string.IsNullOrWhiteSpace(eventLookupDetails))
                                {
                                    // An item such as "Tea:30" replaces Canteen{Tea} with 30.
                                    // Blank items are skipped, but a non-blank item needs a colon
                                    // followed by an integer, or Split or Convert.ToInt32 throws.
                                    foreach (string eventLookupItem in eventLookupDetails.Split(','))
                                    {
                                        if (!string.IsNullOrWhiteSpace(eventLookupItem))
                                        {
                                            string eventDescription = eventLookupItem.Split(':')[0].ToString();
                                            int Value = Convert.ToInt32(eventLookupItem.Split(':')[1]);
                                            Expression = Expression.Replace("Canteen{" + eventDescription + "}", Value.ToString());
                                        }
                                    }
                                }
                            }

                            // Each Shift{Code} token gets the number of present days the employee
                            // worked in that shift. Only shifts that are usable and active are
                            // loaded, so tokens for other shifts stay in the text.
                            if (Expression.Contains("Shift{"))
                            {
                                DataTable objShiftDataTable = new DataTable();
                                objDataGridDAL.getDataGridRecordsWithSQL("select * from shifts where IsNonUsableShift=0 and RecordStatus=1", ref objShiftDataTable);
                                foreach (DataRow objDataRow in objShiftDataTable.Rows)
                                {
                                    string ShiftId = objDataRow["ShiftId"].ToString();
                                    string ShiftCode = "Shift{" + objDataRow["ShiftCode"].ToString() + "}";
                                    // Present is added as a decimal, so part days such as 0.5
                                    // count in part. DBNull counts as 0.
                                    DataRow[] ShiftPresent = Local_AttendanceLogsDetails.Select("ShiftId=" + ShiftId); /// Actual Attend
                                    DataRow[] ShiftPresentActual = objEmployeeShiftAllowanceDataTable.Select("ShiftId=" + ShiftId);
                                    decimal Shift = 0;
                                    decimal ShiftActual = 0;
                                    foreach (DataRow objDataRow1 in ShiftPresent)
                                        Shift = Shift + Convert.ToDecimal((objDataRow1["Present"] == DBNull.Value ? 0 : objDataRow1["Present"]));
                                    foreach (DataRow objDataRow1 in ShiftPresentActual)
                                        ShiftActual = ShiftActual + Convert.ToDecimal((objDataRow1["Present"] == DBNull.Value ? 0 : objDataRow1["Present"]));
                                    // With approval required, logs showing 20 days on a shift but
                                    // only 18 approved give 18. Without approval required, the
                                    // figure stays 20.
                                    if ((Shift > ShiftActual) && objIsShiftAllowanceApprovalRequired == 1)
                                        Shift = ShiftActual;
                                    Expression = Expression.Replace(ShiftCode, Shift.ToString());
                                }
                            }

                            // Each LeaveType{Code} token gets the sum of LeaveStatus over the log
                            // rows for that leave type, covering active leave types only.
                            if (Expression.Contains("LeaveType{"))
                            {
                                DataTable objLeaveTypeDataTable = new DataTable();
                                objDataGridDAL.getDataGridRecordsWithSQL("select * from LeaveTypes where  RecordStatus=1", ref objLeaveTypeDataTable);
                                foreach (DataRow objDataRow in objLeaveTypeDataTable.Rows)
                                {
                                    string LeaveTypeId = objDataRow["LeaveTypeId"].ToString();
                                    string LeaveTypeCode = "LeaveType{" + objDataRow["LeaveTypeCode"].ToString() + "}";
                                    DataRow[] LeaveStatus = Local_AttendanceLogsDetails.Select("LeaveTypeId=" + LeaveTypeId);
                                    decimal LeaveCount = 0;

                                    foreach (DataRow objDataRow1 in LeaveStatus)
                                        LeaveCount = LeaveCount + Convert.ToDecimal((objDataRow1["LeaveStatus"] == DBNull.Value ? 0 : objDataRow1["LeaveStatus"]));
                                    Expression = Expression.Replace(LeaveTypeCode, LeaveCount.ToString());
                                }
                            }
                            // Department wage tokens use the amounts effective for the employee's
                            // company, department and salary month.
                            if (Expression.Contains("CompanyDepartmentSalaryHead{"))
                            {
                                CompanyDepartmentDailyWageDAL companyDepartmentDailyWageDAL = new CompanyDepartmentDailyWageDAL(_tenantDbContext, objSessionSystemUser);
                                DataTable CompanyDepartment = companyDepartmentDailyWageDAL.GetCompanyDepartmentDailyWageDetailsWithEffectiveFromDate(oEmployeeForWage.CompanyId, oEmployeeForWage.DepartmentId, SalaryMonth);
                                foreach (DataRow objDataRow in CompanyDepartment.Rows)
                                {
                                    string SalaryHeadName = objDataRow["SalaryHeadName"].ToString();
                                    string Amount = objDataRow["Amount"].ToString();
                                    Expression = Expression.Replace("CompanyDepartmentSalaryHead{" + SalaryHeadName + "}", Amount);
                                }
                            }
                            // Any department token still left, meaning a head with no department
                            // wage row, is set to 0 for every known salary head name, so the
                            // formula can still be evaluated.
                            if (Expression.Contains("CompanyDepartmentSalaryHead{"))
                            {
                                DataTable dtCompanyDepartmentSalaryHead = objSalaryHeadManagement.GetAllSalaryHeads();
                                foreach (DataRow objDataRow in dtCompanyDepartmentSalaryHead.Rows)
                                {
                                    string SalaryHeadName = objDataRow["SalaryHeadName"].ToString();
                                    string Amount = "0";
                                    Expression = Expression.Replace("CompanyDepartmentSalaryHead{" + SalaryHeadName + "}", Amount);
                                }

                            }
                            // Makes sure the earnings table has its seven columns before rows are
                            // added to it further down.
                            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Count == 0)
                            {
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("EmployeeId", typeof(Int32));
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryMonthYear", typeof(DateTime));
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryHeadId", typeof(Int32));
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("ActualEarningAmount", typeof(Decimal));
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsPayInSalaryPayslip", typeof(bool));
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsShowInNetEarningOnly", typeof(bool));
                                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsFBP", typeof(bool));
                            }
                            // The per-day branch is taken when the formula contains at least one
                            // daily token, such as {DailyPresent}, ShiftDaily{, {DayName} or
                            // {DailyMissedPunch}. That routine receives the partly resolved
                            // formula and the CalcBasis. This method adds no row of its own for
                            // such a head.
                            if (!(!Expression.Contains("{DailyLateByMins}") && !Expression.Contains("{DailyEarlyByMins}") && !Expression.Contains("{DailyPresent}") && !Expression.Contains("{DailyAbsent}") && !Expression.Contains("{DailyWeeklyOff}") && !Expression.Contains("{DailyHoliday}") && !Expression.Contains("{DailyOT}") && !Expression.Contains("{DailyOT1}") && !Expression.Contains("{DailyOT2}") && !Expression.Contains("{DailyOT3}") && !Expression.Contains("ShiftDaily{") && !Expression.Contains("{DayWiseProductionUnit}") && !Expression.Contains("{DayWiseDepartmentRate}") && !Expression.Contains("{DailyIsOnLeave}") && !Expression.Contains("{DailyLeaveStatus}") && !Expression.Contains("{DailyTotalDuration}") && !Expression.Contains("{ShiftDuration}") && !Expression.Contains("{DayName}") && !Expression.Contains("{DailyUnitProduced}")) || Expression.Contains("{DailyMissedPunch}"))
                            {
                                CalculateDayWiseEraningOrDeduction(EmployeeId, Expression, objSalaryHead, SalaryMonth, objSalaryStructureHeadDataRow["CalcBasis"].ToString(), objSalaryStructureHeadsDataTable2);
                            }
                            else
                            {
                                #region Update Employees Salary Month Payroll Calculations Earning and Deduction Details (Pay Stop System)
                                // Component{Name} tokens for heads that are not in the employee's
                                // structure are set to 0, taking the names from every row of
                                // PRoll_SalaryHeads.
                                if (Expression.Contains("Component{"))
                                {
                                    DataTable tmpSalaryHeadsDataTable = new DataTable();
                                    string Query = "select * from PRoll_SalaryHeads";
                                    SmartOfficePayroll_FillDataTable(Query, "", tmpSalaryHeadsDataTable);
                                    foreach (DataRow type in tmpSalaryHeadsDataTable.Rows)
                                    {
                                        string header = Convert.ToString(type["SalaryHeadName"]);
                                        header = "Component{" + header + "}";
                                        Expression = Expression.Replace(header, "0");
                                    }
                                }
                                // Evaluate is outside the try block, so a formula NCalc cannot
                                // parse or run throws out of this method.
                                NCalc.Expression expr = new NCalc.Expression(Expression);
                                var outcomeTemp = expr.Evaluate();
                                decimal decPayrollProcessEarningAmount = 0;
                                try
                                {
                                    decPayrollProcessEarningAmount = Convert.ToDecimal(outcomeTemp);
                                }
                                catch (Exception ex)
                                {
                                    // A conversion failure is ignored only when the formula text
                                    // contains "/0". The amount then stays 0. Any other failure is
                                    // rethrown.
                                    if (!Expression.Contains("/0"))
                                        throw ex;
                                }
                                // Expression is not used again after this point except in the log
                                // line, so the quote-to-brace change only affects the logged text.
                                Expression = Expression.Replace("'", "{");
                                writelog("Payroll Process Formula - " + Expression + " and PayrollProcessEarningAmount-" + decPayrollProcessEarningAmount.ToString() + " and SalaryHeadName-" + objSalaryHead.SalaryHeadName);

                                // Deductions are only added to the in-memory deduction table here.
                                // Earnings below are also written to the database.
                                if (!objSalaryHead.IsEarning)
                                {
                                    decimal SalaryHeadAmount = 0;
                                    // Pro-rating formula: amount / SalaryCalendayDays * PayDays.
                                    // With 1200, 30 calendar days and 27 pay days, the result is
                                    // 1200 / 30 * 27 = 1080. A SalaryCalendayDays of 0 makes the
                                    // decimal division throw DivideByZeroException.
                                    if (objSalaryStructureHeadDataRow["CalcBasis"].ToString() == "PayDays")
                                        SalaryHeadAmount = (decPayrollProcessEarningAmount / SalaryCalendayDays) * PayDays;
                                    else
                                        SalaryHeadAmount = decPayrollProcessEarningAmount;

                                    // Negative results become 0 unless the head allows negative
                                    // values.
                                    if ((!objSalaryHead.IsAllowNegativeValue) && (SalaryHeadAmount < 0))
                                        SalaryHeadAmount = 0;
                                    // The values are positional, so they must follow the column
                                    // order of objtmpPRoll_EmployeeActualDeductionSalaryHeads.
                                    objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows.Add(Convert.ToInt32(EmployeeId), Convert.ToDateTime(SalaryMonth), objSalaryHead.SalaryHeadId, objSalaryHead.IsShowInTotalDeduction, SalaryHeadAmount);
                                }
                                else
                                {
                                    decimal ActualPayrollProcessEarningAmount = 0;
                                    // Uses the same PayDays pro-rating as deductions. For example,
                                    // 5000 over 31 calendar days with 29 pay days gives about
                                    // 4677.42.
                                    if (objSalaryStructureHeadDataRow["CalcBasis"].ToString() == "PayDays")
                                    {
                                        ActualPayrollProcessEarningAmount = (decPayrollProcessEarningAmount / SalaryCalendayDays) * PayDays;
                                        writelog("The formula is based on pay days and pays days is-" + PayDays.ToString());
                                    }
                                    else
                                    {
                                        ActualPayrollProcessEarningAmount = decPayrollProcessEarningAmount;
                                        writelog("The formula is based on SalaryCalendayDays and SalaryCalendayDays is-" + SalaryCalendayDays.ToString());
                                    }

                                    if ((!objSalaryHead.IsAllowNegativeValue) && (ActualPayrollProcessEarningAmount < 0))
                                        ActualPayrollProcessEarningAmount = 0;
                                    string strInsertEmployeeSalaryHeadEarning = "";
                                    writelog(" ActualPayrollProcessEarningAmount-" + ActualPayrollProcessEarningAmount.ToString());
                                    // When IsRoundFigureAmount_Earned is set, the stored amount
                                    // goes through CommonFunction.ConvertToLong. Otherwise the
                                    // full decimal is stored. The row also records IsSalaryOnStop
                                    // for this employee.
                                    if (IsRoundFigureAmount_Earned)
                                        strInsertEmployeeSalaryHeadEarning = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop) select " + Convert.ToInt32(EmployeeId).ToString() + ",'" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "'," + objSalaryStructureHeadDataRow["SalaryHeadId"].ToString() + "," + CommonFunction.ConvertToLong(ActualPayrollProcessEarningAmount).ToString() + "," + IsSalaryOnStop.ToString();
                                    else
                                        strInsertEmployeeSalaryHeadEarning = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop) select " + Convert.ToInt32(EmployeeId).ToString() + ",'" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "'," + objSalaryStructureHeadDataRow["SalaryHeadId"].ToString() + "," + Convert.ToDecimal(ActualPayrollProcessEarningAmount).ToString() + "," + IsSalaryOnStop.ToString();
                                    SmartOfficePayroll_ExecuteNonQuery(strInsertEmployeeSalaryHeadEarning);


                                    // Mirrors the stored amount in memory so the Earned{...}
                                    // substitution of later heads in this run can see it. The six
                                    // values fill the first six columns and leave IsFBP at its
                                    // default.
                                    if (IsRoundFigureAmount_Earned)
                                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, Convert.ToInt32(objSalaryStructureHeadDataRow["SalaryHeadId"]), CommonFunction.ConvertToLong(ActualPayrollProcessEarningAmount), true, false);
                                    else
                                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, Convert.ToInt32(objSalaryStructureHeadDataRow["SalaryHeadId"]), Convert.ToDecimal(ActualPayrollProcessEarningAmount), true, false);


                                    // In the rounded path, Math.Round first rounds to 2 decimals
                                    // and Convert.ToInt64 then rounds to the nearest whole number,
                                    // ties to even. So 1234.56 gives 1235 and 1234.50 gives 1234.
                                    if (IsRoundFigureAmount_Earned)
                                        objProcessedCalOnPayrollProcess.Rows.Add(Convert.ToString(objSalaryStructureHeadDataRow["SalaryHeadId"]), Convert.ToInt64(Math.Round(Convert.ToDecimal(ActualPayrollProcessEarningAmount), 2)));
                                    else
                                        objProcessedCalOnPayrollProcess.Rows.Add(Convert.ToString(objSalaryStructureHeadDataRow["SalaryHeadId"]), ActualPayrollProcessEarningAmount);
                                }
                                #endregion Pay Stop System
                            }
                        }
                    }
                }
            }
        }
    }
}
