/*
 * Computes payroll amounts from text formulas by replacing placeholders with attendance,
 * production and salary figures and evaluating the result with NCalc. The day-wise method walks
 * every row of the instance's attendance table and builds and evaluates one expression per day. It
 * stores each day in proll_EarnedDayWiseProduction and sums the days. The sum is then optionally
 * prorated by pay days and clamped, then added to the shared deduction or earning tables. The PT
 * method totals present-day figures and PT amounts across the months from FromDate to ToDate,
 * fills a stored formula with them, and evaluates it. For the current month it reads
 * EmployeeActualEarningSalaryHeadsWithAllComponentDataTable, which the earning branch of the
 * day-wise method appends to, so it sees whatever rows that table holds when it is called.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.SessionState;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// Returns the period amount for one salary head. Each attendance row gets a fresh copy of
        /// FormulaExpression with that day's values substituted, is evaluated, and is written out
        /// as a day record. The daily results are summed, then prorated when CalcBasis is "PayDays"
        /// and floored at zero unless negatives are allowed. Deductions go to
        /// EmployeeActualDeductionSalaryHeadsDataTable. Earnings are saved through
        /// InsertEmployeeActualEarningSalaryHeads and added to the in-memory earning tables. It
        /// depends on instance state such as Local_AttendanceLogsDetails, PayDays and
        /// SalaryCalendayDays being filled first.
        /// </summary>
        private decimal CalculateDayWiseEraningOrDeduction(int EmployeeId, string FormulaExpression, int SalaryHeadId, string SalaryHeadName, bool IsEarning, bool IsAllowNegativeValue, bool IsShowInTotalDeduction, string SalaryMonth, string CalcBasis, bool IsOpenComponent, int TDSExemptionReferenceId)
        {
            // Running total over all attendance rows. With no rows it stays 0, and only the final
            // proration and clamping apply.
            decimal EmployeeTotalAmount = 0;
            string FinalFormulaExpression = FormulaExpression;


            DataGridDAL objdataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Used once per day to find which department the employee worked in that day.
            DeptWiseSalaryHeadRateManagement objDeptWiseSalaryHeadRateManagement = new DeptWiseSalaryHeadRateManagement(_tenantDbContext, objSessionSystemUser);

       

            // The duration values logged here are instance-level totals, not per-day figures.
            writelog("EmployeeCode - " + EmployeeCode
                + " and FormulaExpression -> " + FormulaExpression
                + " and TotalDurationWorkedHours - " + TotalDurationWorkedHours
                + " and TotalDurationWorkedHourPart - " + TotalDurationWorkedHourPart + " and TotalDurationWorkedMinutePart - " + TotalDurationWorkedMinutePart + " and DurationWorkedHourPart - " + DurationWorkedHourPart + " and DurationWorkedMinutePart - " + DurationWorkedMinutePart);
            // Declared outside the loop so the values carry from one day to the next. They are
            // reset to 0 only inside the {IsFixWage} branch. Without that placeholder, the first
            // day sets them to EmployeeCompanyId and DepartmentId, and they keep those values for
            // later days.
            int CompanyId = 0, Dept = 0;
            decimal ProducedUnit = 0;

            // Each row is one attendance day and yields one evaluation, one delete and one insert.
            foreach (DataRow dr in Local_AttendanceLogsDetails.Rows)
            {
                // Missing values become 0. Convert.ToInt16 throws OverflowException for any value
                // outside -32768 to 32767.
                int LateMints = dr["LateBy"] != DBNull.Value ? Convert.ToInt16(dr["LateBy"]) : 0;
                int TotalDurationMins = dr["TotalDuration"] != DBNull.Value ? Convert.ToInt16(dr["TotalDuration"]) : 0;
                int EarlyMints = dr["EarlyBy"] != DBNull.Value ? Convert.ToInt16(dr["EarlyBy"]) : 0;
                // The flags stay strings so they can be placed into the formula text verbatim.
                // DBNull becomes "0".
                string Present = dr["Present"] == DBNull.Value ? "0" : Convert.ToString(dr["Present"]);
                string Absent = dr["Absent"] == DBNull.Value ? "0" : Convert.ToString(dr["Absent"]);
                string Weeklyoff = dr["WeeklyOff"] == DBNull.Value ? "0" : Convert.ToString(dr["WeeklyOff"]);
                string HolidayCount = dr["Holiday"] == DBNull.Value ? "0" : Convert.ToString(dr["Holiday"]);

                string DailyIsOnLeave = dr["IsOnLeave"] == DBNull.Value ? "0" : Convert.ToString(dr["IsOnLeave"]);
                string LeaveStatus = dr["LeaveStatus"] == DBNull.Value ? "0" : Convert.ToString(dr["LeaveStatus"]);
                string LeaveTypeId = dr["LeaveTypeId"] == DBNull.Value ? "0" : Convert.ToString(dr["LeaveTypeId"]);

                string DeviceId = dr["InDeviceId"].ToString();

           
                // DBNull.ToString() returns an empty string. In that case the shift-code lookup is
                // skipped and the placeholder becomes "ShiftDaily{}".
                string ShiftId = dr["ShiftId"].ToString();
                string CompleteShiftCode = "Select ShiftCode From Shifts where ShiftId=" + ShiftId;
                string SearchString = ShiftId == "" ? "" : SmartOfficePayroll_ExecuteScalarString(CompleteShiftCode, "");
                // Placeholder for the day's own shift. It is replaced with the Present flag
                // further down, and every other shift code is later zeroed.
                string DailyShihtDurationPresent = "ShiftDaily{" + SearchString + "}";


                int MissedInPunch = dr["MissedInPunch"] != DBNull.Value ? Convert.ToInt16(dr["MissedInPunch"]) : 0;
                int MissedOutPunch = dr["MissedOutPunch"] != DBNull.Value ? Convert.ToInt16(dr["MissedOutPunch"]) : 0;
                // The yyyy-MM-dd text is used in both #...# and quoted date literals in the SQL
                // below.
                string AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd");
                int FixedWageStatus = 0;

                // Reset for each day so that days without a production record store 0 units.
                ProducedUnit = 0;

                // Restores the template, because the previous day's Replace calls consumed its
                // placeholders.
                FinalFormulaExpression = FormulaExpression;


                //Fix wage changes
                if (FinalFormulaExpression.Contains("{IsFixWage}"))
                {


                    //Check the Day Wise produced unit is in Database.
                    string sql = "Select ProducedUnit,CompanyId,DepartmentId from Proll_DayWiseProductionUnit where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "# and CompanyId>0 and DepartmentId>0";
                    // Looks for the day's production record, keeping only rows with a positive
                    // company and department.
                    DataTable dtProducedUnit = new DataTable();
                    SmartOfficePayroll_FillDataTable(sql, "", dtProducedUnit, "");

                    // Cleared for each day, so a day with no production falls back to the
                    // employee's company and department further down.
                    CompanyId = 0; Dept = 0;

                    // FixedWageStatus becomes 0 only when a row exists and ProducedUnit is
                    // positive. A missing row or ProducedUnit of 0 gives 1, and the department
                    // rates are not substituted.
                    if (dtProducedUnit.Rows.Count > 0)
                    {
                        ProducedUnit = Convert.ToDecimal(dtProducedUnit.Rows[0]["ProducedUnit"]);

                        if (ProducedUnit > 0)
                        {
                            CompanyId = Convert.ToInt32(dtProducedUnit.Rows[0]["CompanyId"]);
                            Dept = Convert.ToInt32(dtProducedUnit.Rows[0]["DepartmentId"]);

                            FixedWageStatus = 0;

                            writelog("Records found for Employee " + EmployeeCode + " and Attendance Date " + AttendanceDate + " and DailyUnitProduced - " + ProducedUnit + " and CompanyId - " + CompanyId + " and DepartmentId - " + Dept);

                            //Get the FixWages of the perticular department
                            CompanyDepartmentDailyWageDAL objCompanyDepartmentDailyWageDAL = new CompanyDepartmentDailyWageDAL(_tenantDbContext, objSessionSystemUser);
                            // Per-department wage rates, one row per salary head, each holding an
                            // Amount.
                            DataTable dtSalaryHeads = objCompanyDepartmentDailyWageDAL.GetCompanyDepartmentDailyWageDetails(CompanyId, Dept);

                            foreach (DataRow dr1 in dtSalaryHeads.Rows)
                            {
                                string SalaryHeadName2 = dr1["SalaryHeadName"].ToString();
                                string DailyUnitAmount = dr1["Amount"].ToString();

                                writelog("SalaryHeadName " + SalaryHeadName2 + " and DailyUnitAmount " + DailyUnitAmount);

                                // Puts the department rate into Component{head}. For example, a
                                // head "Basic" with Amount 500 turns Component{Basic} into 500.
                                FinalFormulaExpression = FinalFormulaExpression.Replace("Component{" + SalaryHeadName2 + "}", DailyUnitAmount);
                            }

                            writelog("EmployeeCode - " + EmployeeCode + " and AttendanceDate - " + AttendanceDate + " and FormulaExpression - " + FinalFormulaExpression);
                        }
                        else
                            FixedWageStatus = 1;
                    }
                    else
                    {
                        FixedWageStatus = 1;
                    }

                    // Component placeholders not covered by a department rate, or all of them on a
                    // fixed-wage day, become 0. Only heads listed in
                    // EmployeeSalaryStructureHeadsDataTable are matched. Any other Component{...}
                    // text remains in the formula.
                    if (FinalFormulaExpression.Contains("Component{"))
                    {
                        foreach (DataRow dr1 in EmployeeSalaryStructureHeadsDataTable.Rows)
                        {
                            string SalaryHeadNm = Convert.ToString(dr1["SalaryHeadName"]);
                            SalaryHeadNm = "Component{" + SalaryHeadNm + "}";
                            FinalFormulaExpression = FinalFormulaExpression.Replace(SalaryHeadNm, "0");
                        }
                    }
                }

                string DailyLeaveSearchString = "";
                // LeaveTypeId defaults to "0" when absent. The filter then usually finds no row,
                // and no DailyLeave placeholder is chosen.
                DataRow drLeaveType = LeaveTypeDataTable.Select("LeaveTypeId=" + LeaveTypeId).FirstOrDefault();

                // This lookup has no company or department filter and uses a quoted date, unlike
                // the fixed-wage query above.
                string strProductUnit = "Select ProducedUnit from Proll_DayWiseProductionUnit where EmployeeId=" + EmployeeId + " and AttendanceDate='" + AttendanceDate + "'";
                decimal DayWiseProductionUnit = SmartOfficePayroll_ExecuteScalarDecimal(strProductUnit, "");

                // The rate comes from the department the employee actually worked in on this date,
                // not from the employee's home department.
                int TotWrkDeptId = objDeptWiseSalaryHeadRateManagement.GetDepartmentWorkedDepartmentId(EmployeeId.ToString(), AttendanceDate);
                strProductUnit = "Select Amount from Proll_DeptWiseSalaryHeadRate where DepartmentId=" + TotWrkDeptId.ToString() + "";
                decimal DayWiseDepartmentRate = SmartOfficePayroll_ExecuteScalarDecimal(strProductUnit, "");

                if (drLeaveType != null)
                {
                    // Name of the placeholder for the day's leave type. It receives LeaveStatus
                    // below, and all other leave codes are zeroed afterwards.
                    DailyLeaveSearchString = "DailyLeave{" + drLeaveType["LeaveTypeCode"]?.ToString() + "}";
                }
                #region New Changes Done
                int DailyOverTime = dr["OverTime"] != DBNull.Value ? Convert.ToInt16(dr["OverTime"]) : 0;
                int DailyOverTime1 = dr["OverTime1"] != DBNull.Value ? Convert.ToInt16(dr["OverTime1"]) : 0;
                int DailyOverTime2 = dr["OverTime2"] != DBNull.Value ? Convert.ToInt16(dr["OverTime2"]) : 0;
                int DailyOverTime3 = dr["OverTime3"] != DBNull.Value ? Convert.ToInt16(dr["OverTime3"]) : 0;
                int ShiftDuration = dr["ShiftDuration"] != DBNull.Value ? Convert.ToInt16(dr["ShiftDuration"]) : 0;
                // Overtime is summed from the three buckets in minutes and shown in hours. For
                // example, 90 + 30 + 0 = 120 minutes gives "2".
                int OtTotal = DailyOverTime1 + DailyOverTime2 + DailyOverTime3;
                string obOtTotal = Convert.ToDouble(OtTotal / Convert.ToDouble(60)).ToString();
                string obOt1 = Convert.ToDouble(DailyOverTime1 / Convert.ToDouble(60)).ToString();
                string obOt2 = Convert.ToDouble(DailyOverTime2 / Convert.ToDouble(60)).ToString();
                string obOt3 = Convert.ToDouble(DailyOverTime3 / Convert.ToDouble(60)).ToString();
                // Minutes to hours. For example, 510 minutes gives "8.5".
                string EmployeeTotalDuration = Convert.ToDouble(TotalDurationMins / Convert.ToDouble(60)).ToString();
                string obShiftDuration = Convert.ToDouble(ShiftDuration / Convert.ToDouble(60)).ToString();
                decimal eTotalAmount = 0;

                // Uses the in-punch value when it is nonzero, otherwise the out-punch value.
                int MissedPunchCount = MissedInPunch == 0 ? MissedOutPunch : MissedInPunch;
                // The day name is wrapped in single quotes so NCalc reads it as a string literal,
                // such as 'Monday'.
                string EvalcDuplicateDayName = "'" + Convert.ToDateTime(AttendanceDate).ToString("dddd") + "'";

                // The square brackets are turned into single quotes, so formula authors can write
                // string literals such as [Sunday] to compare with {DayName}. "{DailyOT}" is not a
                // substring of "{DailyOT1}", and "{DurationWorkedHours}" is not a substring of
                // "{TotalDurationWorkedHours}", so the order of the chain does not clash.
                FinalFormulaExpression = FinalFormulaExpression.Replace("{DailyLateByMins}", LateMints.ToString()).Replace("{DailyEarlyByMins}", EarlyMints.ToString()).Replace("{DailyPresent}", Present.ToString()).Replace("{DailyAbsent}", Absent.ToString()).Replace("{DailyWeeklyOff}", Weeklyoff.ToString()).Replace("{DailyOT}", obOtTotal.ToString()).Replace("{DailyOT1}", obOt1.ToString()).Replace("{DailyOT2}", obOt2.ToString()).Replace("{DailyOT3}", obOt3.ToString()).Replace("{ShiftDuration}", obShiftDuration.ToString()).Replace("{DailyTotalDuration}", EmployeeTotalDuration.ToString()).Replace("{DayName}", EvalcDuplicateDayName).Replace("[", "'").Replace("]", "'").Replace("{DailyHoliday}", HolidayCount.ToString()).Replace("{DailyIsOnLeave}", DailyIsOnLeave.ToString()).Replace("{DailyLeaveStatus}", LeaveStatus.ToString()).Replace("{DayWiseProductionUnit}", DayWiseProductionUnit.ToString()).Replace("{DayWiseDepartmentRate}", DayWiseDepartmentRate.ToString()).Replace("{DailyMissedPunch}", MissedPunchCount.ToString()).Replace("{TotalDurationWorkedHours}", TotalDurationWorkedHours.ToString()).Replace("{DurationWorkedHours}", DurationWorkedHours.ToString()).Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString()).Replace("{Gross Salary}", GrossSalary.ToString()).Replace("{CTC}", CTC.ToString());
                // ESI and PF membership become 1 or 0 so formulas can multiply by them.
                FinalFormulaExpression = FinalFormulaExpression.Replace("EmpDetails{IsESI}", IsESINo ? "1" : "0");
                FinalFormulaExpression = FinalFormulaExpression.Replace("EmpDetails{IsPF}", IsPFNo ? "1" : "0");

                // Runs only when the day's leave type was found. It must come before the loop that
                // zeroes the remaining leave codes.
                if (!string.IsNullOrWhiteSpace(DailyLeaveSearchString))
                    FinalFormulaExpression = FinalFormulaExpression.Replace(DailyLeaveSearchString, LeaveStatus.ToString());


                // {IsFixWage} is replaced only here, after the fixed-wage branch above has already
                // used its presence to choose the logic.
                FinalFormulaExpression = FinalFormulaExpression.Replace("{IsFixWage}", FixedWageStatus.ToString()).Replace("{DailyUnitProduced}", ProducedUnit.ToString());
                FinalFormulaExpression = FinalFormulaExpression.Replace("{DailyWage1}", DailyWage1.ToString()).Replace("{DailyWage2}", DailyWage2.ToString()).Replace("{DailyWage3}", DailyWage3.ToString()).Replace("{DailyWage4}", DailyWage4.ToString()).Replace("{DailyWage5}", DailyWage5.ToString()).Replace("{DailyWage6}", DailyWage6.ToString());
                // The day's own shift placeholder receives the Present flag. Other shift
                // placeholders are zeroed next.
                FinalFormulaExpression = FinalFormulaExpression.Replace(DailyShihtDurationPresent, Present.ToString());
                // Removes line breaks so formulas entered on several lines evaluate as one
                // expression.
                FinalFormulaExpression = FinalFormulaExpression.Replace("\r\n", "");
                #endregion
                //Replace the remain one value 

                foreach (DataRow dr2 in LeaveTypeDataTable.Rows)
                {
                    // Any DailyLeave placeholder still left belongs to a leave type other than
                    // today's and counts as 0.
                    FinalFormulaExpression = FinalFormulaExpression.Replace("DailyLeave{" + dr2["LeaveTypeCode"]?.ToString() + "}", "0");
                }

                foreach (DataRow dr2 in ShiftDataTable.Rows)
                {
                    // Likewise, placeholders for shifts other than the day's shift become 0.
                    FinalFormulaExpression = FinalFormulaExpression.Replace("ShiftDaily{" + dr2["ShiftCode"]?.ToString() + "}", "0");
                }

                writelog("EmployeeCode - " + EmployeeCode + " and AttendanceDate - " + AttendanceDate + " and FormulaExpression - " + FinalFormulaExpression);


                // Evaluate runs outside the try, so parse or evaluation errors always propagate.
                NCalc.Expression expression = new NCalc.Expression(FinalFormulaExpression);
                object expressionValue = expression.Evaluate();
                try
                {
                    // If conversion fails and the text contains "/0" anywhere, the day contributes
                    // 0. Any other conversion error is rethrown.
                    eTotalAmount = Convert.ToDecimal(expressionValue);


                }
                catch (Exception ex)
                {
                    if (FinalFormulaExpression.Contains("/0"))
                    {
                    }
                    else
                        throw ex;
                }

                writelog("EmployeeCode - " + EmployeeCode + " and AttendanceDate - " + AttendanceDate + " and EvalutedValue - " + eTotalAmount);
                EmployeeTotalAmount = EmployeeTotalAmount + eTotalAmount;

                // Falls back to the employee's own company and department when no production
                // record supplied them.
                if (CompanyId == 0)
                    CompanyId = EmployeeCompanyId;

                if (Dept == 0)
                    Dept = DepartmentId;

                //Try to insert into the Day Wise Table
                string strInsert = "Delete from proll_EarnedDayWiseProduction where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "# and SalaryHeadId=" + SalaryHeadId + "";
                // Removing the existing row for this employee, date and head first lets a
                // recalculation replace the day instead of adding a second row.
                SmartOfficePayroll_ExecuteNonQuery(strInsert, "");

                // Doubles single quotes so the expression fits inside a SQL string literal, and
                // rewrites && as [&&].
                FinalFormulaExpression = FinalFormulaExpression.Replace("&&", "[&&]").Replace("'", "''");
                strInsert = "Insert into proll_EarnedDayWiseProduction(CompanyId,DepartmentId,EmployeeId,SalaryHeadId,AttendanceDate,Amount,ProducedUnit,PresentDay,FinalDailyFormulaExpression,PayrollMonth) values('"
                    + CompanyId + "','" + Dept + "','" + EmployeeId + "','" + SalaryHeadId + "','" + AttendanceDate + "','" + eTotalAmount + "','" + ProducedUnit + "','" + Present.ToString().Replace("'", "''") + "','" + FinalFormulaExpression + "','" + SalaryMonth.Replace("'", "''") + "')";
                SmartOfficePayroll_ExecuteNonQuery(strInsert, "");
            }

            // The deduction path: prorated and clamped but never rounded.
            if (IsEarning == false)
            {
                //Overwrite the EmployeeTotalAmount with Paydays Amount
                decimal EmployeeTotalAmount1 = 0;
                // Proration example: total 3000, SalaryCalendayDays 30, PayDays 25 gives 3000 / 30
                // * 25 = 2500. If SalaryCalendayDays is 0, decimal division throws
                // DivideByZeroException.
                if (CalcBasis == "PayDays")
                    EmployeeTotalAmount1 = (EmployeeTotalAmount / SalaryCalendayDays) * PayDays;
                else
                    EmployeeTotalAmount1 = EmployeeTotalAmount;


                // Negative totals become 0 unless the head allows negatives.
                if (IsAllowNegativeValue == false && EmployeeTotalAmount1 < 0)
                    EmployeeTotalAmount1 = 0;

                // The deduction row carries SalaryMonth parsed as a DateTime.
                EmployeeActualDeductionSalaryHeadsDataTable.Rows.Add(EmployeeId, Convert.ToDateTime(SalaryMonth), SalaryHeadId, IsShowInTotalDeduction, EmployeeTotalAmount1);
                return EmployeeTotalAmount1;
            }
            else
            {
                //Overwrite the EmployeeTotalAmount with Paydays Amount
                decimal EmployeeTotalAmount1 = 0;
                // Same proration rule as for deductions.
                if (CalcBasis == "PayDays")
                    EmployeeTotalAmount1 = (EmployeeTotalAmount / SalaryCalendayDays) * PayDays;
                else
                    EmployeeTotalAmount1 = EmployeeTotalAmount;


                if (IsAllowNegativeValue == false && EmployeeTotalAmount1 < 0)
                    EmployeeTotalAmount1 = 0;

                // With IsRoundFigureAmount_Earned set, the amount goes through
                // CommonFunction.ConvertToLong before it is saved.
                if (IsRoundFigureAmount_Earned)
                    EmployeeTotalAmount1 = CommonFunction.ConvertToLong(EmployeeTotalAmount1);
                else
                    EmployeeTotalAmount1 = Convert.ToDecimal(EmployeeTotalAmount1);

                EmployeeTotalAmount1 = IsRoundFigureAmount_Earned ? CommonFunction.ConvertToLong(EmployeeTotalAmount1) : EmployeeTotalAmount1;

                // Saves the final earning through InsertEmployeeActualEarningSalaryHeads before
                // the in-memory tables are updated.
                InsertEmployeeActualEarningSalaryHeads(EmployeeId, SalaryHeadId, EmployeeTotalAmount1, SalaryMonth, IsOpenComponent, TDSExemptionReferenceId);

                // Open components are kept out of the all-component table. The PT method reads
                // that table for the current month, so open components are not seen there.
                if (IsOpenComponent == false)
                    EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, SalaryHeadId, SalaryHeadName, EmployeeTotalAmount1, true, false);

                if (IsRoundFigureAmount_Earned)
                    objProcessedCalOnPayrollProcess.Rows.Add(SalaryHeadId.ToString(), EmployeeTotalAmount1);
                else
                    objProcessedCalOnPayrollProcess.Rows.Add(SalaryHeadId.ToString(), EmployeeTotalAmount1);

                return EmployeeTotalAmount1;
            }
        }

        /// <summary>
        /// Returns the professional-tax amount for the months from FromDate to ToDate. It sums the
        /// stored month summaries, PT gross and earned PT across the range, and totals each salary
        /// head across the range. These fill the formula stored under FormulaId, which NCalc then
        /// evaluates. Negative results become 0. SalaryMonth tells which month to take from the
        /// in-memory earning table instead of the database.
        /// </summary>
        private decimal CalculatePTFormulaValue(string FormulaId, string SalaryMonth, int EmployeeId, string FromDate, string ToDate)
        {
            decimal PayDay_n = 0, PresentDay_n = 0, CalenderDays_n = 0, AbsentDay_n = 0, PenaltyDays_n = 0;

            int TotalLateByMins_n = 0;
            int TotalEarlyByMins_n = 0;
            // Month summaries whose SalaryMonthYear lies between FromDate and ToDate, both ends
            // included.
            string strHelperSQLs = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "#";
            DataTable dtsalayDetails = new DataTable();
            SmartOfficePayroll_FillDataTable(strHelperSQLs, "", dtsalayDetails, "");

            foreach (DataRow dr in dtsalayDetails.Rows)
            {
                PayDay_n = PayDay_n + (dr["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SalaryPayDays"]));
                PresentDay_n = PresentDay_n + (dr["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["PresentDays"]));
                CalenderDays_n = CalenderDays_n + (dr["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SalaryCalendarDays"]));
                AbsentDay_n = AbsentDay_n + (dr["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["AbsentDays"]));
                PenaltyDays_n = PenaltyDays_n + (dr["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["PenaltyDays"]));
                // Late and early minutes go through Convert.ToInt16 per row, which throws for
                // values above 32767, but the running totals are int.
                TotalLateByMins_n = TotalLateByMins_n + (dr["TotalLateByMins"] != DBNull.Value ? Convert.ToInt16(dr["TotalLateByMins"]) : 0);
                TotalEarlyByMins_n = TotalEarlyByMins_n + (dr["TotalEarlyByMins"] != DBNull.Value ? Convert.ToInt16(dr["TotalEarlyByMins"]) : 0);
            }

            decimal TotalActualSalaryCalendarDays = 0;
            DateTime start = Convert.ToDateTime(FromDate).Date;
            DateTime end = Convert.ToDateTime(ToDate).Date;
            decimal PTGrossamount = 0, TotalEarnedPTAmount = 0;

            // Steps one month at a time from FromDate while the date is not after ToDate. For
            // example, the first of one month to the first of the month two later visits three
            // months. When ToDate's day of the month is earlier than FromDate's, for example the
            // 15th to the 1st, the last month is not visited.
            for (DateTime date = start; date <= end; date = date.AddMonths(1))
            {
                //Get the Salary Calender Days for Separate Month
                PRoll_MonthManagement objPRollMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The calendar days of each visited month are added to fill
                // {TotalActualSalaryCalendarDays}.
                decimal SalaryCalendayDays = objPRollMonthManagement.GetSalaryCalendayDaysByPayrollmonth(date.ToString("yyyy-MM-d"));
                TotalActualSalaryCalendarDays += SalaryCalendayDays;

                // PT gross is summed for every visited month, including the one that falls on
                // ToDate.
                strHelperSQLs = "Select PTGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + date.ToString("yyyy-MM-dd") + "#";
                decimal PTGrossamount1 = SmartOfficePayroll_ExecuteScalarDecimal(strHelperSQLs, "");
                PTGrossamount = PTGrossamount + PTGrossamount1;


                decimal PTAmount1 = 0;
                // Earned PT is summed only for months whose date differs from ToDate. If the loop
                // never lands exactly on ToDate, every visited month is included.
                if (date.Date != end.Date)
                {
                    strHelperSQLs = "Select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + date.ToString("yyyy-MM-dd") + "#";
                    PTAmount1 = SmartOfficePayroll_ExecuteScalarDecimal(strHelperSQLs, "");
                    TotalEarnedPTAmount = TotalEarnedPTAmount + PTAmount1;
                }

                writelog(date.ToString("MMM-yyyy") + " -- > PTGrossamount " + PTGrossamount1.ToString() + " and PTAmount-->" + PTAmount1.ToString());
            }
            writelog(string.Format("TotalPTGrossamount-->{0}", PTGrossamount));
            writelog(string.Format("TotalEarnedPTAmount -->{0}", TotalEarnedPTAmount));

            //Get the formula
            strHelperSQLs = "Select Expression from PRoll_Formula where FormulaId=" + Convert.ToInt32(FormulaId, CultureInfo.InvariantCulture);

            // Loads the formula stored under FormulaId and fills its period totals and instance
            // counters.
            string FormulaExpression = SmartOfficePayroll_ExecuteScalarString(strHelperSQLs, "");
            FormulaExpression = FormulaExpression.Replace("{Days in Month}", DaysInMonth.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalPayDays}", PayDay_n.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalPresentDays}", PresentDay_n.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalPenaltyDays}", PenaltyDays_n.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalSalaryCalendarDays}", CalenderDays_n.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalActualSalaryCalendarDays}", TotalActualSalaryCalendarDays.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalAbsentDays}", AbsentDay_n.ToString());
            FormulaExpression = FormulaExpression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());

            FormulaExpression = FormulaExpression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
            FormulaExpression = FormulaExpression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
            FormulaExpression = FormulaExpression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());

            FormulaExpression = FormulaExpression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());

            FormulaExpression = FormulaExpression.Replace("{TotalPTGrossamount}", PTGrossamount.ToString());
            FormulaExpression = FormulaExpression.Replace("{TotalPTGrossamount}", TotalEarnedPTAmount.ToString());
            // Runs before the salary-head loop. If a head named PT exists, the loop cannot consume
            // part of "{TotalEarned{PT}}", because this braced token has already been replaced.
            FormulaExpression = FormulaExpression.Replace("{TotalEarned{PT}}", TotalEarnedPTAmount.ToString());

            //Get Salary Head List
            strHelperSQLs = "select * from proll_SalaryHeads";
            DataTable dtfixedSalaryHeads = new DataTable();
            // Every salary head is read so that each TotalEarned{head} placeholder can be filled.
            SmartOfficePayroll_FillDataTable(strHelperSQLs, "", dtfixedSalaryHeads, "");
            foreach (DataRow dr in dtfixedSalaryHeads.Rows)
            {

                DateTime start1 = Convert.ToDateTime(FromDate).Date;
                DateTime end1 = Convert.ToDateTime(ToDate).Date;
                decimal TotalSalaryHeadAmount1 = 0;
                // Totals the head across the same months as above. For a past month, the stored
                // actual earning is used, falling back to the open-component amount when that is
                // 0. For the month equal to SalaryMonth, the value comes from the in-memory
                // earning table.
                for (DateTime date = start1; date <= end1; date = date.AddMonths(1))
                {
                    // A month uses the in-memory table only when its date equals SalaryMonth
                    // exactly. Otherwise that month is read from the database.
                    if (Convert.ToDateTime(SalaryMonth).Date != date.Date)
                    {
                        strHelperSQLs = "select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + date.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + dr["SalaryHeadId"].ToString() + "";
                        decimal SalaryHeadAmount = SmartOfficePayroll_ExecuteScalarDecimal(strHelperSQLs, "");

                        if (SalaryHeadAmount == 0)
                        {
                            strHelperSQLs = "select SalaryHeadAmount from proll_EmployeeOpenComponentSalaryHeads where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + date.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + dr["SalaryHeadId"].ToString() + "";
                            SalaryHeadAmount = SmartOfficePayroll_ExecuteScalarDecimal(strHelperSQLs, "");
                        }
                        TotalSalaryHeadAmount1 = TotalSalaryHeadAmount1 + SalaryHeadAmount;
                    }
                    else
                    {
                        // Takes the first in-memory row for the head. A missing row counts as 0.
                        DataRow drSearch = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"].ToString()).FirstOrDefault();
                        decimal SalaryHeadAmount = 0;
                        if (drSearch != null)
                            SalaryHeadAmount = Convert.ToDecimal(drSearch["ActualEarningAmount"]);

                        TotalSalaryHeadAmount1 = TotalSalaryHeadAmount1 + SalaryHeadAmount;
                    }
                }

                string FinalSalaryHeadName1 = "TotalEarned{" + dr["SalaryHeadName"].ToString() + "}";
                // Fills TotalEarned{head} with the range total, for example 3 months of 1000 gives
                // 3000.
                FormulaExpression = FormulaExpression.Replace(FinalSalaryHeadName1, TotalSalaryHeadAmount1.ToString());
            }


            // Component{head} is filled with the theoretical fixed rate for SalaryMonth only. The
            // period-wide loop above does not apply to it.
            if (FormulaExpression.Contains("Component{"))
            {
                foreach (DataRow dr in dtfixedSalaryHeads.Rows)
                {
                    string FinalSalaryHeadName = "Component{" + dr["SalaryHeadName"].ToString() + "}";

                    strHelperSQLs = "select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "# and SalaryHeadId=" + dr["SalaryHeadId"] + "";
                    decimal SalaryHeadAmount = SmartOfficePayroll_ExecuteScalarDecimal(strHelperSQLs, "");
                    FormulaExpression = FormulaExpression.Replace(FinalSalaryHeadName, SalaryHeadAmount.ToString());
                }

            }


            writelog("Final PT Formula Expression-->" + FormulaExpression);
            // There is no try here, so evaluation or conversion errors reach the caller.
            NCalc.Expression expression = new NCalc.Expression(FormulaExpression);
            object expressionValue = expression.Evaluate();
            decimal PTAmount = Convert.ToDecimal(expressionValue);
            writelog(string.Format("Final PT Amount-->{0}", PTAmount));
            // A negative formula result gives no PT amount.
            if (PTAmount < 0)
                PTAmount = 0;

            return PTAmount;
        }
    }
}
