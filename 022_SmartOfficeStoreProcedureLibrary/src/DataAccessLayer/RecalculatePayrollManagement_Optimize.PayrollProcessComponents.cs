/*
 * Runs the employee's payroll-process formulas. It selects the salary structure heads flagged for
 * calculation during payroll processing and turns each head's stored expression into plain
 * arithmetic by substituting tokens. It then evaluates the expression with NCalc and records the
 * result. Heads run in CalcWhilePayrollProcessOrder, and Earned values from day-wise heads and
 * open components are written back into a shared map, so a later head can use an earlier head's
 * result. Instance state must already be loaded before the call, including the structure, fixed
 * and actual rate tables, attendance totals, shift and leave tables and payroll month dates.
 */
#region NameSpaces...
using DocumentFormat.OpenXml;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
#endregion

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// Returns early when there are no structure heads, no month text or no head matching the
        /// filter. A failure inside one head's evaluation is logged and the loop moves on, but a
        /// failure during setup before the loop, such as in the department wage lookup, leaves the
        /// method.
        /// </summary>
        public void CalculatePayrollProcessComponents(string SalaryMonth, int EmployeeId, string StrFormulaFilterExpression = "")
        {
            // Without structure rows there is nothing to evaluate, so the method returns before
            // reading any other table.
            if (EmployeeSalaryStructureHeadsDataTable == null) return;
            if (EmployeeSalaryStructureHeadsDataTable.Rows.Count == 0) return;
            if (string.IsNullOrWhiteSpace(SalaryMonth)) return;

            // The payroll period bounds are formatted as ISO dates and are parsed back only for
            // the canteen lookup below.
            string _PayrollBeginDate = objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd");
            string _PayrollEndDate = objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd");

            // Service length runs from DOJ to the current system date, not to the payroll period,
            // so rerunning an old month still gives today's service count.
            int NoOfYearsServiceCompleted = eTimeMate_Library.CommonFunction.DateDiff_int(DateInterval.Year, DOJ.ToString("yyyy-MM-dd"), System.DateTime.Now.ToString("yyyy-MM-dd"));
            int NoOfMonthsServiceCompleted = eTimeMate_Library.CommonFunction.DateDiff_int(DateInterval.Month, DOJ.ToString("yyyy-MM-dd"), System.DateTime.Now.ToString("yyyy-MM-dd"));

            // Heads handled by the daily basic, DA slab, shift allowance and OT routines are
            // excluded, and only heads marked for calculation during payroll processing remain.
            string FilterExpression = "IsCalculateBasicDaily=0 and IsCalculateDAOnSlab=0 and IsCalculateShiftAllowance=0 and IsCalculateOTCalculation=0 and IsCalOnPayrollProcess=1";

            // The extra filter must be valid DataTable filter syntax because it is joined with
            // 'and'. A malformed filter makes Select throw before any head is evaluated.
            if (!string.IsNullOrWhiteSpace(StrFormulaFilterExpression))
                FilterExpression = FilterExpression + " and " + StrFormulaFilterExpression;
            // The sort fixes the evaluation order, which matters because later heads read Earned
            // values written by earlier ones.
            DataRow[] drsSalaryHead = EmployeeSalaryStructureHeadsDataTable.Select(FilterExpression, "CalcWhilePayrollProcessOrder");
            if (drsSalaryHead == null || drsSalaryHead.Length == 0)
                return;

            // Pre-build DataRow lookup dictionaries for fixed/theoretical tables
            Dictionary<int, DataRow> fixedEarningsLookup = BuildRowLookup(EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable, "SalaryHeadId");
            // Each lookup is null when its table is null or has no columns, which is why every use
            // below checks for null first.
            Dictionary<int, DataRow> fixedDeductionsLookup = BuildRowLookup(EmployeeTheoriticalFixedDeductionRatesDataTable, "SalaryHeadId");
            Dictionary<int, DataRow> actualEarningsLookup = BuildRowLookup(EmployeeActualEarningSalaryHeadsWithAllComponentDataTable, "SalaryHeadId");
            Dictionary<int, DataRow> actualDeductionsLookup = BuildRowLookup(EmployeeActualDeductionSalaryHeadsDataTable, "SalaryHeadId");

            // Holds all company salary heads and is used only to zero out leftover
            // CompanyDepartmentSalaryHead tokens. It is an empty array when the table is null.
            DataRow[] drsSalaryHeadAllSalaryHead = SalaryHeadsDataTable?.AsEnumerable()?.ToArray() ?? new DataRow[0];
            // Unlike drsSalaryHead, this keeps every head in the employee's structure, so
            // Component and Earned tokens exist even for heads not evaluated here.
            DataRow[] drsSalaryHeadAllSalaryHeadOfEmployeeComponents = (EmployeeSalaryStructureHeadsDataTable?.AsEnumerable())?.ToArray() ?? new DataRow[0];

            // If any expression contains CompanyDepartmentSalaryHead tokens, fetch daily wage details once (cached)
            bool containsDepartmentSalaryHead = drsSalaryHead.Any(r => r["Expression"] != DBNull.Value && r["Expression"].ToString().Contains("CompanyDepartmentSalaryHead{"));
            // Stays null unless a selected expression mentions a department head, and that null
            // later sends expressions to the zero-fill branch.
            Dictionary<string, string> companyDepartmentSalaryHeadDictionary = null;
            if (containsDepartmentSalaryHead)
            {
                CompanyDepartmentDailyWageDAL objCompanyDepartmentDailyWageDAL_ = new CompanyDepartmentDailyWageDAL(_tenantDbContext, objSessionSystemUser);
                DataTable companyDepartmentDailyWageDetails = objCompanyDepartmentDailyWageDAL_.GetCompanyDepartmentDailyWageDetailsWithEffectiveFromDate(EmployeeCompanyId, DepartmentId, SalaryMonth);
                // Keys ignore case. ToDictionary throws if a name is null or two rows share a name
                // under that comparison, and the exception leaves the method because this code is
                // outside the per-head try.
                companyDepartmentSalaryHeadDictionary = companyDepartmentDailyWageDetails.AsEnumerable()
                    .ToDictionary(
                        dr => dr.Field<string>("SalaryHeadName"),
                        dr => dr["Amount"].ToString(),
                        StringComparer.OrdinalIgnoreCase);
            }

            // Prepare shift allowance data of the employee
            DataRow[] empShiftRows = Array.Empty<DataRow>();
            // The approved shift allowance rows are copied into a table so they can be filtered by
            // ShiftId. CopyToDataTable throws on an empty sequence, hence the length check.
            DataTable empShiftDt = null;
            if (Master_EmployeeShiftAllowanceDictionary != null && Master_EmployeeShiftAllowanceDictionary.TryGetValue(EmployeeId, out var empShiftObj))
            {
                empShiftRows = empShiftObj;
                if (empShiftRows.Length > 0)
                    empShiftDt = empShiftRows.CopyToDataTable();
            }

            // Every value is captured once before the loop, so later changes to these fields do
            // not reach the expressions. {TotalLateCount} is assigned twice, and indexer
            // initialisation lets the second entry, TotalLateCount, replace
            // TotalLateCountAfterGraceTime. Employee detail values are escaped and wrapped in
            // single quotes so they compare as string literals.
            Dictionary<string, string> tokenReplacements = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                // Static / employee / department replacements
                ["{Days in Month}"] = DaysInMonth.ToString(),
                ["{Salary Calendar Days}"] = SalaryCalendayDays.ToString(),
                ["{Gross Salary}"] = GrossSalary.ToString(),
                ["{CTC}"] = CTC.ToString(),
                ["{No Of Years Service Completed}"] = NoOfYearsServiceCompleted.ToString(),
                ["{No Of Months Service Completed}"] = NoOfMonthsServiceCompleted.ToString(),
                ["{TotalPayDays}"] = TotalPayDays.ToString(),
                ["{TotalPresentDays}"] = TotalPresentDays.ToString(),
                ["{TotalPenaltyDays}"] = TotalPenaltyDays.ToString(),
                ["{TotalSalaryCalendarDays}"] = TotalSalaryCalendarDays.ToString(),
                ["{ShiftRosterWeeklyOff}"] = ShiftRosterWeeklyOff.ToString(),
                ["{TotalHolidayGroupHolidayCount}"] = TotalHolidayGroupHolidayCount.ToString(),
                ["{TotalHolidayGroupHolidayCountSalaryCalendar}"] = TotalHolidayGroupHolidayCountSalaryCalendar.ToString(),
                ["{ShiftRosterWeeklyOffSalaryCalendayDays}"] = ShiftRosterWeeklyOffSalaryCalendayDays.ToString(),
                ["{TotalLateCountAfterGraceTime}"] = TotalLateCountAfterGraceTime.ToString(),
                ["{TotalLateCount}"] = TotalLateCountAfterGraceTime.ToString(),
                ["{TotalMissedPunchCount}"] = TotalMissedPunchCount.ToString(),
                ["{PTGross}"] = PTGross.ToString(),
                ["{TotalAbsentDays}"] = TotalAbsentDays.ToString(),
                ["{TotalPaidLeaveTaken}"] = TotalPaidLeaveTaken.ToString(),
                ["{TotalLOPLeaveTaken}"] = TotalLOPLeaveCount.ToString(),
                ["{TotalLateByMins}"] = TotalLateByMins.ToString(),
                ["{TotalEarlyByMins}"] = TotalEarlyByMins.ToString(),
                ["{TotalNonPayDays}"] = TotalNonPayDays.ToString(),
                ["{TotalWeekOffCount}"] = TotalWeekOffCount.ToString(),
                ["{TotalDurationWorkedHours}"] = TotalDurationWorkedHours.ToString(),
                ["{DurationWorkedHours}"] = DurationWorkedHours.ToString(),
                ["{TotalDurationWorkedHourPart}"] = TotalDurationWorkedHourPart.ToString(),
                ["{TotalDurationWorkedMinutePart}"] = TotalDurationWorkedMinutePart.ToString(),
                ["{DurationWorkedHourPart}"] = DurationWorkedHourPart.ToString(),
                ["{DurationWorkedMinutePart}"] = DurationWorkedMinutePart.ToString(),
                ["{DailyTotalDurationWorkedHourPart}"] = DailyTotalDurationWorkedHourPart.ToString(),
                ["{DailyTotalDurationWorkedMinutePart}"] = DailyTotalDurationWorkedMinutePart.ToString(),
                ["{DailyDurationWorkedHourPart}"] = DailyDurationWorkedHourPart.ToString(),
                ["{DailyDurationWorkedMinutePart}"] = DailyDurationWorkedMinutePart.ToString(),
                ["{TotalWeekOffwithoutPaidLeaveCount}"] = TotalWeekOffwithoutPaidLeaveCount.ToString(),
                ["{TotalHolidayWithoutPaidLeaveCount}"] = TotalHolidayWithoutPaidLeaveCount.ToString(),
                ["{TotalPaidHolidaysCount}"] = TotalPaidHolidaysCount.ToString(),
                ["{TotalWeekOffPresentCount}"] = TotalWeekOffPresentCount.ToString(),
                ["{TotalWeekOffWithoutPresentCount}"] = TotalWeekOffWithoutPresentCount.ToString(),
                ["{TotalPresentWithoutWOPCount}"] = TotalPresentWithoutWOPCount.ToString(),
                ["{TotalPaidHolidaysWithPresentCount}"] = TotalPaidHolidaysWithPresentCount.ToString(),
                ["{TotalPaidHolidaysWithoutPresentCount}"] = TotalPaidHolidaysWithoutPresentCount.ToString(),
                ["{TotalLateCount}"] = TotalLateCount.ToString(),
                ["{TotalEarlyCount}"] = TotalEarlyCount.ToString(),
                ["EmpDetails{Grade}"] = "'" + EmployeeManagement.EscapeExpressionLiteral(Grade.ToString()) + "'",
                ["EmpDetails{Team}"] = "'" + EmployeeManagement.EscapeExpressionLiteral(Team.ToString()) + "'",
                ["EmpDetails{Designation}"] = "'" + EmployeeManagement.EscapeExpressionLiteral(Designation.ToString()) + "'",
                ["EmpDetails{EmployementType}"] = "'" + EmployeeManagement.EscapeExpressionLiteral(EmployementType.ToString()) + "'",
                ["Component{EmployeePF}"] = PF_EmployeePFAmount.ToString(),
                ["Component{ESI}"] = EmployeeESIAmount.ToString(),
                ["Component{EmployerPF}"] = (PFEmployeerPFAmount + PFEmployeerPensionFundAmount).ToString(),
                ["Component{EmployerESIC}"] = EmployerESIAmount.ToString(),
                ["EmpDetails{IsESI}"] = IsESINo ? "1" : "0",
                ["EmpDetails{IsPF}"] = IsPFNo ? "1" : "0",
                ["{OverTime1}"] = HourMinsOT1,
                ["{OverTime2}"] = HourMinsOT2,
                ["{OverTime3}"] = HourMinsOT3,
                ["{OverTime}"] = HourMins
            };

            // Cache daily wage details if needed
            Models.Employee objEmployeeManagement = null;
            // Set once the employee record has been fetched, so the fetch happens for at most one
            // head per call.
            bool dailyWageCached = false;

            // Pre-fill component/actual lookup from fixed tables and actual tables
            Dictionary<string, string> componentValuesBySalaryHeadName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Earned{name} holds each head's actual amount. Unlike the component map, it is
            // rewritten during the loop.
            Dictionary<string, string> actualEarnedBySalaryHeadName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // Fills Component{name} from the fixed rates and Earned{name} from the actual amounts
            // for every structure head. A head missing from a table gets 0.
            foreach (DataRow drSH in drsSalaryHeadAllSalaryHeadOfEmployeeComponents)
            {
                int shId = (drSH["SalaryHeadId"] == DBNull.Value) ? 0 : Convert.ToInt32(drSH["SalaryHeadId"]);
                string shName = Convert.ToString(drSH["SalaryHeadName"]);
                string compTokenKey = $"Component{{{shName}}}";
                string actualTokenKey = $"Earned{{{shName}}}";
                decimal fixedEarningVal = 0;

                if (fixedEarningsLookup != null && fixedEarningsLookup.TryGetValue(shId, out var row1))
                    DecimalTryGet(row1["SalaryHeadAmount"], out fixedEarningVal);

                // The fixed deduction amount is read into the same variable, so when a head
                // appears in both fixed tables the deduction amount is kept. DecimalTryGet also
                // resets the value to 0 if the amount cannot be parsed.
                if (fixedDeductionsLookup != null && fixedDeductionsLookup.TryGetValue(shId, out var row2))
                {
                    DecimalTryGet(row2["SalaryHeadAmount"], out fixedEarningVal);
                }

                decimal actualEarning = 0;
                if (actualEarningsLookup != null && actualEarningsLookup.TryGetValue(shId, out var row3))
                    DecimalTryGet(row3["ActualEarningAmount"], out actualEarning);
                // The same rule applies to actual amounts: a deduction row for the head replaces
                // the earning amount found just above.
                if (actualDeductionsLookup != null && actualDeductionsLookup.TryGetValue(shId, out var row4))
                    DecimalTryGet(row4["ActualDeductionAmount"], out actualEarning);

                // Example: a head named Basic with a fixed 15000 and an actual 12500 gives
                // Component{Basic}=15000 and Earned{Basic}=12500.
                componentValuesBySalaryHeadName[compTokenKey] = fixedEarningVal.ToString();
                actualEarnedBySalaryHeadName[actualTokenKey] = actualEarning.ToString();
            }

            // Overwrite component values from department daily wages where present
            if (companyDepartmentSalaryHeadDictionary != null && companyDepartmentSalaryHeadDictionary.Count > 0)
            {
                // Department daily wage amounts take precedence over the fixed rate for matching
                // heads.
                foreach (KeyValuePair<string, string> kv in companyDepartmentSalaryHeadDictionary)
                {
                    string cdKey = "CompanyDepartmentSalaryHead{" + kv.Key + "}";
                    // Apply department replacement immediately so it's visible for downstream token lookups
                    tokenReplacements[cdKey] = kv.Value;

                    // Also set the component token when the employee has that component
                    string compKey = "Component{" + kv.Key + "}";
                    // Only heads already in the employee's structure get their component value
                    // replaced. Other department heads reach expressions only through the
                    // CompanyDepartmentSalaryHead token.
                    if (componentValuesBySalaryHeadName.ContainsKey(compKey)) componentValuesBySalaryHeadName[compKey] = kv.Value;
                }
            }

            // These caches live for the whole call, so each shift or leave total is computed at
            // most once and reused by every later head that mentions it.
            Dictionary<string, string> activeShiftCache = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> leaveCache = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // Each head runs in its own try block, so one failing formula is logged and skipped
            // without stopping the rest.
            foreach (DataRow dr in drsSalaryHead)
            {
                try
                {
                    int FormulaId = CommonFunction.GetInt16(dr, "FormulaId", 0);
                    int TDSExemptionReferenceId = CommonFunction.GetInt16(dr, "TDSExemptionReferenceId", 0);
                    bool IsOpenComponent = CommonFunction.GetBool(dr, "IsOpenComponent", false);
                    bool IsEarning = CommonFunction.GetBool(dr, "IsEarning", false);
                    bool IsAllowNegativeValue = CommonFunction.GetBool(dr, "IsAllowNegativeValue", false);
                    bool IsShowInTotalDeduction = CommonFunction.GetBool(dr, "IsShowInTotalDeduction", false);
                    string SalaryHeadName = CommonFunction.GetString(dr, "SalaryHeadName", "");
                    int SalaryHeadId = CommonFunction.GetInt16(dr, "SalaryHeadId", 0);
                    string finalExpression = CommonFunction.GetString(dr, "Expression", "");

                    // A head with no formula id or an empty expression produces no output row at
                    // all.
                    if (FormulaId <= 0 || string.IsNullOrWhiteSpace(finalExpression))
                    {
                        continue;
                    }

                    // Lazy load daily wages only once if referenced
                    if (!dailyWageCached && (finalExpression.Contains("{DailyWage") || finalExpression.Contains("DailyWage")))
                    {
                        // The record is fetched for the first head whose expression mentions
                        // DailyWage and is kept for the rest of the call.
                        EmployeeManagement objTempEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                        objEmployeeManagement = objTempEmployeeManagement.GetEmployeeDetails(EmployeeId, "");
                        dailyWageCached = true;
                    }

                    // Canteen contributions only if referenced tokens
                    if (finalExpression.Contains("CanteenEmployeeContri") || finalExpression.Contains("CanteenEmployerContri") || finalExpression.Contains("Canteen{"))
                    {
                        // Unlike the daily wage record, canteen data is fetched again for every
                        // head that mentions it. The results go into tokenReplacements, so later
                        // heads can also resolve these tokens.
                        CanteenDAL objCanteenEmployee = new CanteenDAL(_tenantDbContext, objSessionSystemUser);
                        var canteenResult = objCanteenEmployee.GetCanteenEmployee_EmployerContr(EmployeeId.ToString(), EmployeeCodeInDevice, Convert.ToDateTime(_PayrollBeginDate), Convert.ToDateTime(_PayrollEndDate));
                        tokenReplacements["{CanteenEmployeeContri}"] = canteenResult.Item1.ToString();
                        tokenReplacements["{CanteenEmployerContri}"] = canteenResult.Item2.ToString();
                        string canteenConsumptions = canteenResult.Item3; // e.g. "BreakFast:0,dinner:0,lunch:0,Sweets:0,PreMeeting:60"
                        if (!string.IsNullOrWhiteSpace(canteenConsumptions))
                        {
                            // Each comma-separated part must have the form name:count. A part with
                            // another shape, or with a count that is not an int, is skipped and
                            // its Canteen token stays unreplaced.
                            foreach (var part in canteenConsumptions.Split(','))
                            {
                                if (string.IsNullOrWhiteSpace(part)) continue;
                                var kv = part.Split(':');
                                if (kv.Length != 2) continue;
                                string itemName = kv[0];              // e.g. BreakFast
                                if (int.TryParse(kv[1], out int cnt))
                                {
                                    tokenReplacements["Canteen{" + itemName + "}"] = cnt.ToString();
                                }
                            }
                        }
                    }

                    // Apply department substitution on expression once
                    StringBuilder expressionBuilder = new StringBuilder(finalExpression);
                    // Department tokens are resolved first, before the daily wage, shift, leave
                    // and static replacements.
                    if (companyDepartmentSalaryHeadDictionary != null)
                    {
                        foreach (var kv in companyDepartmentSalaryHeadDictionary)
                        {
                            expressionBuilder.Replace("CompanyDepartmentSalaryHead{" + kv.Key + "}", kv.Value);
                        }
                    }
                    else
                    {
                        // Without department data, every CompanyDepartmentSalaryHead token that
                        // names a known company head becomes 0.
                        if (expressionBuilder.ToString().Contains("CompanyDepartmentSalaryHead{"))
                        {
                            foreach (DataRow drSHv in drsSalaryHeadAllSalaryHead)
                                expressionBuilder.Replace($"CompanyDepartmentSalaryHead{{{drSHv["SalaryHeadName"]}}}", "0");
                        }
                    }

                    // Daily wage replacements if needed
                    if (dailyWageCached && objEmployeeManagement != null)
                    {
                        // Only DailyWage1 to DailyWage6 are replaced, and they stay untouched if
                        // the employee record came back null.
                        expressionBuilder
                            .Replace("{DailyWage1}", objEmployeeManagement.DailyWage1.ToString())
                            .Replace("{DailyWage2}", objEmployeeManagement.DailyWage2.ToString())
                            .Replace("{DailyWage3}", objEmployeeManagement.DailyWage3.ToString())
                            .Replace("{DailyWage4}", objEmployeeManagement.DailyWage4.ToString())
                            .Replace("{DailyWage5}", objEmployeeManagement.DailyWage5.ToString())
                            .Replace("{DailyWage6}", objEmployeeManagement.DailyWage6.ToString());
                    }

                    // ---------------------------
                    // Shift tokens handling
                    // ---------------------------
                    if (expressionBuilder.ToString().Contains("Shift{") && ActualShiftDataTable != null)
                    {
                        // Every shift row produces a Shift{ShiftCode} value whether or not the
                        // expression uses it. The totals for all shifts are therefore computed and
                        // cached on the first head that mentions any shift.
                        foreach (DataRow sd in ActualShiftDataTable.Rows)
                        {
                            string shiftId = sd["ShiftId"].ToString();
                            string shiftCodeToken = sd["ShiftCode"].ToString(); // original token name (not prefixed)
                            string tokenKey = $"Shift{{{shiftCodeToken}}}";

                            // use cached value if available
                            if (activeShiftCache.TryGetValue(tokenKey, out string cachedShiftVal))
                            {
                                expressionBuilder.Replace(tokenKey, cachedShiftVal);
                                continue;
                            }

                            // present days in this shift, capped by the approved shift allowance days when approval is required
                            DataRow[] dayRows = Local_AttendanceLogsDetails.Select("ShiftId=" + shiftId);
                            // Without approved shift allowance rows for this shift, the approved
                            // total is 0.
                            DataRow[] empRows = empShiftDt != null ? empShiftDt.Select("ShiftId=" + shiftId) : new DataRow[0];
                            decimal computedSum = dayRows.Sum(r => Convert.ToDecimal(r["Present"] == DBNull.Value ? 0 : r["Present"]));
                            decimal empSum = empRows.Sum(r => Convert.ToDecimal(r["Present"] == DBNull.Value ? 0 : r["Present"]));
                            // Example: 20 present days in the shift against 15 approved days gives
                            // 15 when approval is required and 20 when it is not. With approval
                            // required and no approved rows, the token becomes 0.
                            if (computedSum > empSum && IsShiftAllowanceApprovalRequired) computedSum = empSum;

                            string valueStr = computedSum.ToString();
                            // The cached string is what later heads receive for this token, even
                            // if attendance data changes during the call.
                            activeShiftCache[tokenKey] = valueStr;
                            expressionBuilder.Replace(tokenKey, valueStr);
                        }
                    }
                    // leave token replacement using cache
                    if (expressionBuilder.ToString().Contains("LeaveType{") && LeaveTypeDataTable != null)
                    {
                        foreach (DataRow ld in LeaveTypeDataTable.Rows)
                        {
                            string leaveId = ld["LeaveTypeId"].ToString();
                            string leaveCodeToken = ld["LeaveTypeCode"].ToString();
                            string tokenKey = $"LeaveType{{{leaveCodeToken}}}";

                            if (leaveCache.TryGetValue(tokenKey, out string cachedLeave))
                            {
                                expressionBuilder.Replace(tokenKey, cachedLeave);
                                continue;
                            }
                            // Leave totals sum LeaveStatus over every attendance row of that leave
                            // type. Example: rows with 1 and 0.5 give 1.5.
                            DataRow[] leaveRows = Local_AttendanceLogsDetails.Select("LeaveTypeId=" + leaveId);
                            decimal computed = leaveRows.Sum(r => Convert.ToDecimal(r["LeaveStatus"] == DBNull.Value ? 0 : r["LeaveStatus"]));
                            string valueStr = computed.ToString();
                            leaveCache[tokenKey] = valueStr;
                            expressionBuilder.Replace(tokenKey, valueStr);
                        }
                    }

                    // Apply static replacements (non-dynamic)
                    foreach (var kv in tokenReplacements)
                        expressionBuilder.Replace(kv.Key, kv.Value);

                    // Static tokens are applied before component values. A head named EmployeePF
                    // therefore resolves to the statutory PF amount and not its fixed rate,
                    // because Component{EmployeePF} has already been replaced.
                    foreach (var kv in componentValuesBySalaryHeadName)
                        expressionBuilder.Replace(kv.Key, kv.Value);

                    // Detect day-wise attendance tokens
                    bool hasDayWiseToken = finalExpression.Contains("{DailyLateByMins}") || finalExpression.Contains("{DailyEarlyByMins}")
                        || finalExpression.Contains("{DailyPresent}") || finalExpression.Contains("{DailyAbsent}")
                        || finalExpression.Contains("{DailyWeeklyOff}") || finalExpression.Contains("{DailyHoliday}")
                        || finalExpression.Contains("{DailyOT}") || finalExpression.Contains("{DailyOT1}") || finalExpression.Contains("{DailyOT2}") || finalExpression.Contains("{DailyOT3}")
                        || finalExpression.Contains("ShiftDaily{") || finalExpression.Contains("{DayWiseProductionUnit}") || finalExpression.Contains("{DayWiseDepartmentRate}")
                        || finalExpression.Contains("{DailyIsOnLeave}") || finalExpression.Contains("{DailyLeaveStatus}")
                        || finalExpression.Contains("{DailyTotalDuration}") || finalExpression.Contains("{ShiftDuration}")
                        || finalExpression.Contains("{DayName}") || finalExpression.Contains("{DailyUnitProduced}")
                        || finalExpression.Contains("{DailyMissedPunch}");

                    // Day-wise calculation path
                    if (hasDayWiseToken)
                    {
                        // Expressions with any day-wise token go to
                        // CalculateDayWiseEraningOrDeduction with the substitutions done so far.
                        // The value it returns becomes this head's Earned token, and none of the
                        // proration, rounding or table writes below run. Detection checks the
                        // original expression, not the substituted one.
                        decimal dayBasedValue = CalculateDayWiseEraningOrDeduction(EmployeeId, expressionBuilder.ToString(), SalaryHeadId, SalaryHeadName, IsEarning, IsAllowNegativeValue, IsShowInTotalDeduction, SalaryMonth, dr["CalcBasis"].ToString(), IsOpenComponent, TDSExemptionReferenceId);
                        string actualEarnTokenKey = $"Earned{{{SalaryHeadName}}}";
                        actualEarnedBySalaryHeadName[actualEarnTokenKey] = dayBasedValue.ToString();
                        continue;
                    }

                    // Re-apply dynamic actual earned replacements (with updated values) for standard path
                    foreach (var kv in actualEarnedBySalaryHeadName)
                        expressionBuilder.Replace(kv.Key, kv.Value);

                    // Square brackets become single quotes so NCalc reads bracketed text as a
                    // string literal rather than a parameter name. This happens only on the
                    // standard path, after the Earned tokens are applied.
                    expressionBuilder.Replace("[", "'").Replace("]", "'");
                    string finalSQlQuery = expressionBuilder.ToString();

                    // Remove remaining Component{...} referencing unresolved tokens to zero
                    if (finalSQlQuery.Contains("Component{"))
                    {
                        // Component tokens of company heads outside the employee's structure were
                        // never in the component map, so they become 0 here.
                        foreach (DataRow drSHc in SalaryHeadsDataTable.Rows)
                        {
                            string name = Convert.ToString(drSHc["SalaryHeadName"]);
                            name = $"Component{{{name}}}";
                            finalSQlQuery = finalSQlQuery.Replace(name, "0");
                        }
                    }

                    // The logged expression is the exact text passed to the evaluator.
                    writelog("Salary Head -->" + SalaryHeadName + " and finalExpression-->" + finalSQlQuery);


                    // --- Compute value and record results ---
                    decimal eValue = EvaluateExpressionToDecimal(finalSQlQuery);
                    // Any CalcBasis other than PayDays, including an empty value, uses the
                    // evaluated amount unchanged.
                    string calcBasis = Convert.ToString(dr["CalcBasis"]);
                    if (!IsEarning)
                    {
                        decimal deductionAmt = 0;
                        // Example: a formula giving 30000 with 30 calendar days and 25 pay days
                        // prorates to 25000. A SalaryCalendayDays of 0 throws, and the catch below
                        // logs the error and skips the head.
                        if (calcBasis == "PayDays") deductionAmt = (eValue / SalaryCalendayDays) * PayDays; else deductionAmt = eValue;
                        // Negative deductions are clamped to 0 unless the head allows them.
                        // Deductions are not rounded.
                        if (!IsAllowNegativeValue && deductionAmt < 0) deductionAmt = 0;
                        // The values follow the deduction table's column order: employee, month,
                        // head, show-in-total flag and amount.
                        EmployeeActualDeductionSalaryHeadsDataTable.Rows.Add(EmployeeId, Convert.ToDateTime(SalaryMonth), SalaryHeadId, IsShowInTotalDeduction, deductionAmt);
                    }
                    else
                    {
                        decimal eValue_new = 0;
                        // Earnings use the same proration as deductions and also log which basis
                        // was used.
                        if (calcBasis == "PayDays")
                        {
                            eValue_new = (eValue / SalaryCalendayDays) * PayDays;
                            writelog($"The formula is based on pay days and pays days is-{PayDays}");
                        }
                        else
                        {
                            eValue_new = eValue;
                            writelog($"The formula is based on SalaryCalendayDays and SalaryCalendayDays is - {SalaryCalendayDays}");
                        }
                        if (!IsAllowNegativeValue && eValue_new < 0) eValue_new = 0;
                        // Rounding happens after the negative clamp and before the writes below,
                        // so each write receives the same adjusted value.
                        eValue_new = IsRoundFigureAmount_Earned ? (decimal)CommonFunction.ConvertToLong(eValue_new) : eValue_new;
                        // Every earning head is written through this call, and only the branch
                        // below differs between open and regular components.
                        InsertEmployeeActualEarningSalaryHeads(EmployeeId, SalaryHeadId, eValue_new, SalaryMonth, IsOpenComponent, TDSExemptionReferenceId);
                        if (!IsOpenComponent)
                        {
                            if (IsRoundFigureAmount_Earned)
                                EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, SalaryHeadId, SalaryHeadName, CommonFunction.ConvertToLong(eValue_new), true, false);
                            else
                                EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, SalaryHeadId, SalaryHeadName, eValue_new, true, false);
                        }
                        else
                        {
                            // Update the earned token value of the open component
                            string compTokenKey = "Earned{" + SalaryHeadName + "}";
                            // An open component is not added to the all-component table. Instead,
                            // its new value replaces its Earned token so heads later in the order
                            // see it.
                            actualEarnedBySalaryHeadName[compTokenKey] = eValue_new.ToString();
                        }
                        // Every earning head is added here, keyed by its SalaryHeadId as text.
                        // With rounding on, the value is converted to a whole number.
                        if (IsRoundFigureAmount_Earned)
                            objProcessedCalOnPayrollProcess.Rows.Add(Convert.ToString(dr["SalaryHeadId"]), Convert.ToInt64(Math.Round(eValue_new, 2)));
                        else
                            objProcessedCalOnPayrollProcess.Rows.Add(Convert.ToString(dr["SalaryHeadId"]), eValue_new);
                    }
                }
                catch (Exception ex)
                {
                    // The message is logged and the head is dropped. Any writes already made for
                    // this head before the failure stay in place.
                    writelog($"Error evaluating payroll formula for EmployeeId={EmployeeId} SalaryHeadName={dr["SalaryHeadName"]} - {ex.Message}");
                }
            }
        }

        #region Helpers...

        /// <summary>
        /// Build a dictionary for quick SalaryHeadId -> DataRow lookup.
        /// Keeps the first row when duplicates exist.
        /// </summary>
        private Dictionary<int, DataRow> BuildRowLookup(DataTable dt, string keyColumnName)
        {
            // A null return means no lookup. A table without the key column yields an empty
            // dictionary instead, because every row is skipped.
            if (dt == null || dt.Columns.Count == 0) return null;
            var d = new Dictionary<int, DataRow>();
            try
            {
                foreach (DataRow r in dt.Rows)
                {
                    if (r == null) continue;
                    if (!dt.Columns.Contains(keyColumnName)) continue;
                    var val = r[keyColumnName];
                    if (val == DBNull.Value) continue;
                    // A key that Convert.ToInt32 cannot handle throws into the empty catch, which
                    // returns the rows collected up to that point.
                    int key = Convert.ToInt32(val);
                    // For duplicate ids the first row wins, and later rows with that id are
                    // ignored.
                    if (!d.ContainsKey(key)) d[key] = r;
                }
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Safe conversion of object into decimal (returns false if object is null or empty).
        /// </summary>
        private bool DecimalTryGet(object obj, out decimal val)
        {
            // val is 0 on every failure, so a caller reusing a variable loses its earlier value
            // when the conversion fails.
            val = 0;
            if (obj == null || obj == DBNull.Value) return false;
            if (obj is decimal) { val = (decimal)obj; return true; }
            // Other types are converted through their text form, parsed with the current culture's
            // number format.
            if (decimal.TryParse(obj.ToString(), out decimal d)) { val = d; return true; }
            return false;
        }


        #endregion




        /// <summary>
        /// Turns a fully substituted expression into a decimal. It returns 0 rather than throwing
        /// for empty input, a literal division by zero, an evaluation error or a non-numeric
        /// result.
        /// </summary>
        private decimal EvaluateExpressionToDecimal(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression)) return 0m;
            // Any expression dividing by a literal zero, such as "/0" or "/0.0", returns 0 without
            // being evaluated.
            if (Regex.IsMatch(expression, @"/0+(\.0*)?(?![\d.])"))
            {
                // The pattern matches "/0", "/00" and "/0.0" but not "/0.5" or "/100". A spaced
                // form such as "/ 0" is not matched, so it reaches NCalc.
                writelog($"Expression contains division by zero pattern: {expression}");
                return 0m;
            }

            try
            {
                // No parameters are supplied to NCalc, so an unresolved name or token left in the
                // text cannot be evaluated and ends in the catch below with 0.
                var e = new NCalc.Expression(expression);
                var res = e.Evaluate();

                if (res == null) return 0m;

                if (res is decimal) return (decimal)res;
                // Double and int results are converted directly, and other types such as long fall
                // through to the text parse below.
                if (res is double) return Convert.ToDecimal((double)res);
                if (res is int) return Convert.ToDecimal((int)res);

                if (decimal.TryParse(res.ToString(), out var d)) return d;

                // A boolean result, such as from a comparison, has the text True or False, which
                // does not parse, so it gives 0.
                return 0m;
            }
            catch (Exception ex)
            {
                writelog($"EvaluateExpressionToDecimal failed for expression '{expression}' - {ex.Message}");
                return 0m;
            }
        }


    }



}
