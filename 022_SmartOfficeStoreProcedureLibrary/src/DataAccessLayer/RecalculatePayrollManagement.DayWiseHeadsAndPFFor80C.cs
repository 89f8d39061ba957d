/*
 * Recalculates two payroll figures for one employee and month, using data the rest of the partial
 * class loads into shared fields. The day-wise routine fills a salary head's formula text with
 * each attendance day's values, evaluates it with NCalc, and stores a row per day in
 * proll_EarnedDayWiseProduction. It then adds the days into a monthly amount, which it places in
 * the deduction table or inserts as an earning. The PF routine projects the employee's PF
 * contribution for the rest of the financial year and rewrites the employee's TDS exemption row
 * for the "PF Deduction" exemption with that total.
 */
#region NameSpace Reference
using eTimeMate_Library;
using System;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Linq;
using System.Data.SqlClient;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.Data_Access_Layler;
#endregion

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement:DatabaseGlobal
    {
        /// <summary>
        /// Runs once for each row of Local_AttendanceLogsDetails, so that table must already hold
        /// the employee's days for the month before the call. Each day's formula is built from the
        /// untouched template, so one day's substitutions never carry into the next. The daily
        /// results are summed in salaryHeadDailyAmt and turned into the monthly head amount after
        /// the loop.
        /// </summary>
        private void CalculateDayWiseEraningOrDeduction(string EmployeeId, string FormulaExpression, Models.SalaryHead objSalaryHead, string SalaryMonth, string CalcBasis, DataTable objSalaryStructureHeadsDataTable2)
        {
            decimal salaryHeadDailyAmt = 0;
            decimal SalaryAmount = 0;
            string FormulaExpression2 = FormulaExpression;
            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            // Active leave types, used to look up the day's leave code and then to zero every
            // DailyLeave{...} placeholder still left in the formula.
            dt = objDataGridDAL.getDataGridRecordsWithSQL("select * from LeaveTypes where  RecordStatus=1", "");

            // All shifts, used after the day's own shift has been substituted to zero the
            // remaining ShiftDaily{...} placeholders.
            dt2 = objDataGridDAL.getDataGridRecordsWithSQL("select * from Shifts", "");
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
            int inEmployeeId = Convert.ToInt32(EmployeeId);

            DeptWiseSalaryHeadRateManagement objDeptWiseSalaryHeadRateManagement = new DeptWiseSalaryHeadRateManagement(_tenantDbContext, objSessionSystemUser);

            writelog("EmployeeCode-" + objEmployee.EmployeeCode + " and FormulaExpression-->" + FormulaExpression + " and TotalDurationWorkedHours--" + TotalDurationWorkedHours + " and TotalDurationWorkedHourPart--" + TotalDurationWorkedHourPart + " and TotalDurationWorkedMinutePart--" + TotalDurationWorkedMinutePart + " and DurationWorkedHourPart--" + DurationWorkedHourPart + " and DurationWorkedMinutePart--"+ DurationWorkedMinutePart);
            dt = objDataGridDAL.getDataGridRecordsWithSQL("select * from LeaveTypes where  RecordStatus=1", "");

            int inCompanyIdLocal = 0;
            int inDepartmentIdLocal = 0;

            foreach (DataRow dr in Local_AttendanceLogsDetails.Rows)
            {

                // Minute counts and flags are read with Convert.ToInt16, so a stored value outside
                // the Int16 range throws an OverflowException; DBNull becomes 0.
                int inLateBy = dr["LateBy"] != DBNull.Value ? Convert.ToInt16(dr["LateBy"]) : 0;
                int inTotalDuration = dr["TotalDuration"] != DBNull.Value ? Convert.ToInt16(dr["TotalDuration"]) : 0;
                int inEarlyBy = dr["EarlyBy"] != DBNull.Value ? Convert.ToInt16(dr["EarlyBy"]) : 0;
                // Status values stay strings because they are pasted into the formula text as they
                // are; DBNull becomes "0".
                string inPresent = dr["Present"] == DBNull.Value ? "0" : Convert.ToString(dr["Present"]);
                string inAbsent = dr["Absent"] == DBNull.Value ? "0" : Convert.ToString(dr["Absent"]);
                string inWeeklyOff = dr["WeeklyOff"] == DBNull.Value ? "0" : Convert.ToString(dr["WeeklyOff"]);
                string inHoliday = dr["Holiday"] == DBNull.Value ? "0" : Convert.ToString(dr["Holiday"]);
                string inIsOnLeave = dr["IsOnLeave"] == DBNull.Value ? "0" : Convert.ToString(dr["IsOnLeave"]);
                string inLeaveStatus = dr["LeaveStatus"] == DBNull.Value ? "0" : Convert.ToString(dr["LeaveStatus"]);
                string LeaveTypeId = dr["LeaveTypeId"] == DBNull.Value ? "0" : Convert.ToString(dr["LeaveTypeId"]);
                string InDeviceId = dr["InDeviceId"].ToString();
                string ShiftId = dr["ShiftId"] != DBNull.Value ? Convert.ToInt32(dr["ShiftId"]).ToString() : "";

                string Qry = "Select ShiftCode From Shifts where ShiftId=" + ShiftId;
                string ShiftCode = ShiftId == "" ? "" : SmartOfficePayroll_ExecuteScalarString(Qry, "");
                string ShiftFormula = "ShiftDaily{"+ShiftCode+ "}";

                int inMissedInPunch = dr["MissedInPunch"] != DBNull.Value ? Convert.ToInt16(dr["MissedInPunch"]) : 0;
                int inMissedOutPunch = dr["MissedOutPunch"] != DBNull.Value ? Convert.ToInt16(dr["MissedOutPunch"]) : 0;


                string dtAttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd");
                SalaryAmount = 0;
                FormulaExpression = FormulaExpression2;

                // Production-based pay is looked up only when the formula uses
                // {DailyUnitProduced}; otherwise SalaryAmount stays 0 for the day.
                if (FormulaExpression.Contains("{DailyUnitProduced}"))
                {
                    string sqlProduction = "Select ProducedUnit,CompanyId,DepartmentId from Proll_DayWiseProductionUnit where EmployeeId=" + inEmployeeId.ToString() + " and AttendanceDate=#" + dtAttendanceDate + "# and CompanyId>0 and DepartmentId>0";
                    DataTable dtProduction = new DataTable();
                    SmartOfficePayroll_FillDataTable(sqlProduction, "", dtProduction, "");
                    inCompanyIdLocal = 0;
                    inDepartmentIdLocal = 0;
                    if (dtProduction.Rows.Count > 0)
                    {
                        // SalaryAmount here holds produced units, not money; it is later
                        // substituted for {DailyUnitProduced} and stored as ProducedUnit.
                        SalaryAmount = Convert.ToDecimal(dtProduction.Rows[0]["ProducedUnit"]);
                        if (SalaryAmount > 0)
                        {
                            inCompanyIdLocal = Convert.ToInt32(dtProduction.Rows[0]["CompanyId"]);
                            inDepartmentIdLocal = Convert.ToInt32(dtProduction.Rows[0]["DepartmentId"]);
                            writelog("Records found for Employee " + objEmployee.EmployeeCode + " and Attendance Date " + dtAttendanceDate + " and DailyUnitProduced-" + SalaryAmount +" and CompanyId-"+ inCompanyIdLocal +" and DepartmentId-"+inDepartmentIdLocal);
                            CompanyDepartmentDailyWageDAL objCompanyDepartmentDailyWageDAL = new CompanyDepartmentDailyWageDAL(_tenantDbContext, objSessionSystemUser);
                            DataTable objdt = objCompanyDepartmentDailyWageDAL.GetCompanyDepartmentDailyWageDetails(inCompanyIdLocal, inDepartmentIdLocal);
                            // Each daily wage row configured for the production company and
                            // department replaces its Component{HeadName} token with the rate,
                            // e.g. Component{Basic} with Amount 450 becomes 450.
                            foreach (DataRow dr2 in objdt.Rows)
                            {
                                string SalaryHeadName = dr2["SalaryHeadName"].ToString();
                                string Amount = dr2["Amount"].ToString();
                                writelog("SalaryHeadName " + SalaryHeadName + " and DailyUnitAmount " + Amount);
                                FormulaExpression = FormulaExpression.Replace("Component{" + SalaryHeadName + "}",Amount);
                            }

                            writelog("Employeecode - " + objEmployee.EmployeeCode + " and AttendanceDate--" + dtAttendanceDate + " and FormulaExpression--" + FormulaExpression);
                        }

                    }

                    // Component tokens still left, from a missing production row, zero units or a
                    // head without a configured rate, are set to 0 for every head in the salary
                    // structure, so NCalc receives a number.
                    if (FormulaExpression.Contains("Component{"))
                    {
                        foreach (DataRow dr2 in objSalaryStructureHeadsDataTable2.Rows)
                        {
                            string SalaryHeadName = Convert.ToString(dr2["SalaryHeadName"]);
                            SalaryHeadName = "Component{" + SalaryHeadName + "}";
                            FormulaExpression = FormulaExpression.Replace(SalaryHeadName, "0");
                        }
                    }
                }

                string LeaveTypeCode = "";
                DataRow LeaveTypeDataRow = dt.Select("LeaveTypeId=" + LeaveTypeId).FirstOrDefault();
                // Units produced that day with no company or department filter; this feeds
                // {DayWiseProductionUnit}, separate from the filtered lookup above.
                string sql = "Select ProducedUnit from Proll_DayWiseProductionUnit where EmployeeId=" + inEmployeeId.ToString() + " and AttendanceDate='" + dtAttendanceDate + "'";
                decimal PRoll_DayWiseProductionUnit = SmartOfficePayroll_ExecuteScalarDecimal(sql, "");
                // Rate of the department the employee worked in that day, substituted for
                // {DayWiseDepartmentRate}.
                int deptId = objDeptWiseSalaryHeadRateManagement.GetDepartmentWorkedDepartmentId(EmployeeId, dtAttendanceDate);
                sql = "Select Amount from Proll_DeptWiseSalaryHeadRate where DepartmentId=" + deptId;
                decimal empdeptSalRate = SmartOfficePayroll_ExecuteScalarDecimal(sql, "");
                if (LeaveTypeDataRow != null)
                {
                    LeaveTypeCode = "DailyLeave{" + LeaveTypeDataRow["LeaveTypeCode"]?.ToString() + "}";
                }

                int inTotalOT = dr["OverTime"] != DBNull.Value ? Convert.ToInt16(dr["OverTime"]) : 0;
                int inTotalOT1 = dr["OverTime1"] != DBNull.Value ? Convert.ToInt16(dr["OverTime1"]) : 0;
                int inTotalOT2 = dr["OverTime2"] != DBNull.Value ? Convert.ToInt16(dr["OverTime2"]) : 0;
                int inTotalOT3 = dr["OverTime3"] != DBNull.Value ? Convert.ToInt16(dr["OverTime3"]) : 0;
                int inDailyShiftDuration = dr["ShiftDuration"] != DBNull.Value ? Convert.ToInt16(dr["ShiftDuration"]) : 0;
                // {DailyOT} is the sum of the three overtime buckets; OT1 to OT3 are also
                // available on their own.
                int TotalOT = inTotalOT1 + inTotalOT2 + inTotalOT3;

                // Minutes become hours as text, e.g. 90 minutes gives "1.5"; shift duration and
                // total duration are converted the same way.
                string dtTotalOT = System.Convert.ToDouble(TotalOT / System.Convert.ToDouble(60)).ToString();
                string dTotalOT1 = System.Convert.ToDouble(inTotalOT1/ System.Convert.ToDouble(60)).ToString();
                string dTotalOT2 = System.Convert.ToDouble(inTotalOT2 / System.Convert.ToDouble(60)).ToString();
                string dTotalOT3 = System.Convert.ToDouble(inTotalOT3 / System.Convert.ToDouble(60)).ToString();
                string dTotalDuration = System.Convert.ToDouble(inTotalDuration / System.Convert.ToDouble(60)).ToString();
                string dailyShiftDuration = System.Convert.ToDouble(inDailyShiftDuration / System.Convert.ToDouble(60)).ToString();

                decimal EvaluatedValue = 0;
                // Uses the missed-in flag when it is non-zero, else the missed-out flag.
                int DailyMissedPunch = inMissedInPunch == 0 ? inMissedOutPunch : inMissedInPunch;
                // The weekday is quoted so NCalc reads it as a string, e.g. 'Sunday'. The chain
                // below also turns [ and ] into quotes, so formula literals written in brackets
                // become NCalc strings that can be compared with {DayName}.
                string dayName = "'" + Convert.ToDateTime(dtAttendanceDate).ToString("dddd")+"'";
                //Replace punch vaiables
                FormulaExpression = FormulaExpression.Replace("{DailyLateByMins}", inLateBy.ToString()).Replace("{DailyEarlyByMins}", inEarlyBy.ToString())
                    .Replace("{DailyPresent}", inPresent.ToString()).Replace("{DailyAbsent}", inAbsent.ToString()).Replace("{DailyWeeklyOff}", inWeeklyOff.ToString())
                    .Replace("{DailyOT}", dtTotalOT.ToString()).Replace("{DailyOT1}", dTotalOT1.ToString()).Replace("{DailyOT2}", dTotalOT2.ToString())
                    .Replace("{DailyOT3}", dTotalOT3.ToString()).Replace("{ShiftDuration}", dailyShiftDuration.ToString()).Replace("{DailyTotalDuration}", dTotalDuration.ToString()).Replace("{DayName}", dayName).Replace("[", "'").Replace("]", "'")
                    .Replace("{DailyHoliday}",inHoliday.ToString()).Replace("{DailyIsOnLeave}", inIsOnLeave.ToString()).Replace("{DailyLeaveStatus}", inLeaveStatus.ToString()).Replace("{DayWiseProductionUnit}",PRoll_DayWiseProductionUnit.ToString())
                    .Replace("{DayWiseDepartmentRate}", empdeptSalRate.ToString()).Replace("{DailyMissedPunch}", DailyMissedPunch.ToString()).Replace("{TotalDurationWorkedHours}",TotalDurationWorkedHours.ToString()).Replace("{DurationWorkedHours}",DurationWorkedHours.ToString());

                // Employee ESI and PF flags become 1 or 0 so the formula can multiply by them.
                FormulaExpression = FormulaExpression.Replace("EmpDetails{IsESI}", objEmployee.ISESINo ? "1" : "0");
                FormulaExpression = FormulaExpression.Replace("EmpDetails{IsPF}", objEmployee.ISPFNo ? "1" : "0");

                if (!string.IsNullOrWhiteSpace(LeaveTypeCode.ToString())) FormulaExpression = FormulaExpression.Replace(LeaveTypeCode, inLeaveStatus);

                FormulaExpression = FormulaExpression.Replace("{DailyUnitProduced}", SalaryAmount.ToString());

                FormulaExpression = FormulaExpression.Replace(ShiftFormula, inPresent);
                // Line breaks in multi-line formulas are removed before evaluation.
                FormulaExpression = FormulaExpression.Replace("\r\n", "");
                foreach (DataRow dr2 in dt.Rows)
                {
                    FormulaExpression = FormulaExpression.Replace("DailyLeave{" + dr2["LeaveTypeCode"]?.ToString() + "}", "0");
                }
                foreach (DataRow dr2 in dt2.Rows)
                {
                    FormulaExpression = FormulaExpression.Replace("ShiftDaily{" + dr2["ShiftCode"]?.ToString() + "}", "0");
                }
                writelog("Employeecode - " + objEmployee.EmployeeCode + " and AttendanceDate--" + dtAttendanceDate + " and FormulaExpression -" + FormulaExpression);
                // The formula should now contain only numbers, strings and operators. If the
                // result cannot be converted to decimal, the exception is rethrown unless the text
                // contains "/0", in which case the day adds 0 (EvaluatedValue starts at 0 each
                // day).
                NCalc.Expression expression = new NCalc.Expression(FormulaExpression);
                object o = expression.Evaluate();
                try {
                    EvaluatedValue = Convert.ToDecimal(o);
                } catch (Exception ex) {
                    if (!FormulaExpression.Contains("/0")) throw ex;
                }
                writelog("Employeecode - " + objEmployee.EmployeeCode + " and AttendanceDate--" + dtAttendanceDate + " and EvalutedValue -" + EvaluatedValue.ToString());
                // Running monthly total of the daily results.
                salaryHeadDailyAmt = salaryHeadDailyAmt + EvaluatedValue;
                //Insert Salary Head DayWise


                if (inCompanyIdLocal == 0) inCompanyIdLocal = objEmployee.CompanyId ;
                // Uses the employee's own department when production data gave none.
                if (inDepartmentIdLocal == 0) inDepartmentIdLocal = objEmployee.DepartmentId;
                // Deletes before inserting, so a rerun keeps one row per employee, date and salary
                // head.
                sql = "Delete from proll_EarnedDayWiseProduction where EmployeeId=" + inEmployeeId.ToString() + " and AttendanceDate=#"+ dtAttendanceDate + "# and SalaryHeadId=" + objSalaryHead.SalaryHeadId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sql, "");
                // The formula is stored as a quoted SQL literal, so single quotes are doubled; &&
                // is wrapped in brackets before storage.
                FormulaExpression = FormulaExpression.Replace("&&", "[&&]").Replace("'","''");
                // Saves the day's result, produced units, Present value and the fully substituted
                // formula, so each daily figure can be traced back to its inputs.
                sql = "Insert into proll_EarnedDayWiseProduction(CompanyId,DepartmentId,EmployeeId,SalaryHeadId,AttendanceDate,Amount,ProducedUnit,PresentDay,FinalDailyFormulaExpression,PayrollMonth)" +
                    "   values('" + inCompanyIdLocal.ToString() + "','"+ inDepartmentIdLocal.ToString() + "','" + inEmployeeId.ToString() + "','" + objSalaryHead.SalaryHeadId.ToString() + "','" + dtAttendanceDate + "'" +
                    ",'" + EvaluatedValue.ToString() + "','" + SalaryAmount.ToString() + "','" + inPresent.Replace("'", "''") + "','" + FormulaExpression + "','" + SalaryMonth.Replace("'", "''") + "')";
                SmartOfficePayroll_ExecuteNonQuery(sql, "");


            }

            // Deductions go only into the in-memory deduction table; earnings are also inserted
            // directly below.
            if (objSalaryHead.IsEarning == false)
            {
                decimal Amount = decimal.Zero;
                // With "PayDays", the daily total is prorated, e.g. 3000 / 30 calendar days × 26
                // pay days = 2600. Decimal division throws DivideByZeroException if
                // SalaryCalendayDays is 0. Any other basis uses the total unchanged.
                if (CalcBasis == "PayDays")
                    Amount = (salaryHeadDailyAmt / SalaryCalendayDays) * PayDays;
                else
                    Amount = salaryHeadDailyAmt;

                // Negative results become 0 unless the head allows negative values.
                if (objSalaryHead.IsAllowNegativeValue == false && Amount < decimal.Zero)
                    Amount = decimal.Zero;

                objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows.Add(new object[]
                      { Convert.ToInt32(EmployeeId), Convert.ToDateTime(SalaryMonth), objSalaryHead.SalaryHeadId, objSalaryHead.IsShowInTotalDeduction, Amount });
            }
            else
            {

                decimal Amount = decimal.Zero;
                if (CalcBasis == "PayDays")
                    Amount = (salaryHeadDailyAmt / SalaryCalendayDays) * PayDays;
                else
                    Amount = salaryHeadDailyAmt;

                if (objSalaryHead.IsAllowNegativeValue == false && Amount < decimal.Zero)
                    Amount = decimal.Zero;

                // When round-figure earnings are set, the amount passes through
                // CommonFunction.ConvertToLong before being stored.
                if (IsRoundFigureAmount_Earned == true)
                    Amount = CommonFunction.ConvertToLong(Amount);
                else
                    Amount = Convert.ToDecimal(Amount);

                 // InvariantCulture keeps a point as the decimal separator in the SQL text,
                 // whatever the server's culture.
                 string str = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop) select " +
                    Convert.ToInt32(EmployeeId).ToString() + ",'" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "'," + objSalaryHead.SalaryHeadId.ToString() + "," +
                    Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + IsSalaryOnStop.ToString();
                SmartOfficePayroll_ExecuteNonQuery(str, "");

                // The same earning is also added to the in-memory earnings table and to
                // objProcessedCalOnPayrollProcess; both branches below add the same row.
                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(new object[]
                { EmployeeId, SalaryMonth, objSalaryHead.SalaryHeadId, Amount, true, false});

                if(IsRoundFigureAmount_Earned == true)
                    objProcessedCalOnPayrollProcess.Rows.Add(new object[]
                { objSalaryHead.SalaryHeadId.ToString(), Amount });
                else
                    objProcessedCalOnPayrollProcess.Rows.Add(new object[]
                { objSalaryHead.SalaryHeadId.ToString(), Amount });
            }

        }

        /// <summary>
        /// Builds the year's PF figure as PF already deducted plus the projected employee share for
        /// the remaining months plus future voluntary PF. It writes that total as both the declared
        /// and the actual amount of the PF Deduction exemption for FinancialYear. It reads, and may
        /// change, shared PF fields of the class.
        /// </summary>
        private void CalculatePFFor80C(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {

            string sql = "select IsCarryForwardLastYearSettings from PRoll_MasterCompany";
            bool IsCarryForwardLastYearSettings = SmartOfficePayroll_ExecuteScalarBool(sql, "");

            int _FinancialYear = FinancialYear;
            int TDSExcemptionId = 0;

            decimal MaxExcemptionLimit = decimal.Zero;
            decimal _TotalPFAmount = decimal.Zero;

            // Takes the exemption id and limit for the year; with no matching row, TDSExcemptionId
            // stays 0 and the delete and insert below use id 0.
            sql = " select top 1 TDSExemptionId,MaxExemptionLimit from PRoll_TDSExemption where EffectiveFinancialYear=" + _FinancialYear + " and ExemptionName='PF Deduction'";
            SmartOfficePayroll_FillDataTable(sql, "", objPRoll_TDSExemption, "");
            foreach (DataRow dr in objPRoll_TDSExemption.Rows)
            {
                TDSExcemptionId = Convert.ToInt16(dr["TDSExemptionId"]);
                MaxExcemptionLimit = Convert.ToDecimal(dr["MaxExemptionLimit"]);
            }

            int inEmployeeId = Convert.ToInt32(EmployeeId);
            // Deletes first so that repeated runs leave a single exemption row for the employee,
            // year and exemption.
            sql = "delete from PRoll_EmployeeTDSExemption where EmployeeId=" + inEmployeeId + " and FinancialYear=" + _FinancialYear + " and TDSExemptionId=" + TDSExcemptionId;
            SmartOfficePayroll_ExecuteNonQuery(sql, "");

            decimal decTheoriticalPFGross = decimal.Zero;
            decimal decTheoriticalVolPFGross = decimal.Zero;
            decimal decVolPFGrossForFuture = decimal.Zero;

            // PF gross is the sum, over PF-dependent heads, of projected amounts × the head's
            // PFPercentage / 100, e.g. Basic 20000 at 100% plus DA 5000 at 50% gives 22500.
            foreach (DataRow dr in objSalaryStructureHeadsDataTable.Rows)
            {
                if (Convert.ToBoolean(dr["IsPFDependOn"]))
                {
                    decimal HeadPFPercentage = Convert.ToDecimal(dr["PFPercentage"]);
                    DataRow[] ProjectionRows = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"].ToString());
                    foreach (DataRow drProjection in ProjectionRows)
                        decTheoriticalPFGross += Convert.ToDecimal(drProjection["SalaryHeadAmount"]) * (HeadPFPercentage / 100);
                }
            }

            // Voluntary PF gross takes the projected amounts of the heads it depends on in full.
            foreach (DataRow dr in objSalaryStructureHeadsDataTable.Rows)
            {
                if (Convert.ToBoolean(dr["IsVolPFDependOn"]))
                {
                    DataRow[] ProjectionRows = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("SalaryHeadId=" + dr["SalaryHeadId"].ToString());
                    foreach (DataRow drProjection in ProjectionRows)
                        decTheoriticalVolPFGross += Convert.ToDecimal(drProjection["SalaryHeadAmount"]) * decimal.One;
                }
            }

            // In percentage mode, future voluntary PF is gross × percent / 100 × remaining months,
            // e.g. 20000 × 12% × 4 = 9600; in fixed mode it is the amount × remaining months. Both
            // read percent or amount from the first row of objtmpPRoll_EmployeesVolPF.
            int res = RemainingMonth;
            if (objtmpPRoll_EmployeesVolPF.Rows.Count > 0 && objtmpPRoll_EmployeesVolPF.Select("IsPFVolPercent=1").Length != 0)
                decVolPFGrossForFuture = decTheoriticalVolPFGross * (Convert.ToDecimal(objtmpPRoll_EmployeesVolPF.Rows[0]["PFVolPercent"]) / 100) * res;
            else if (objtmpPRoll_EmployeesVolPF.Rows.Count > 0 && objtmpPRoll_EmployeesVolPF.Select("IsPFVolPercent=0 and PFVolAmount>0").Length != 0)
                decVolPFGrossForFuture = Convert.ToDecimal(objtmpPRoll_EmployeesVolPF.Rows[0]["PFVolAmount"]) * res;

            // An employee-level override replaces the shared IsRestrictEmployeeShare field, and
            // the new value stays in place for later calls.
            if (IsOverridePFSetting == true)
            {
                if (IsRestrictEmployeePFContri_EmployeeWindow == true)
                    IsRestrictEmployeeShare = true;
                else
                    IsRestrictEmployeeShare = false;
            }

            if (IsRestrictEmployeeShare == true)
            {
                // With the restriction on, PF gross is capped at PF_EmployeeCutOff.
                if (decTheoriticalPFGross > PF_EmployeeCutOff)
                    decTheoriticalPFGross = PF_EmployeeCutOff;
            }

            decimal TA = decimal.Zero;
            // Monthly employee share is rounded to a whole number by Convert.ToInt32 (halves go to
            // the even number) and multiplied by the remaining months, e.g. 15000 × 12% = 1800, ×
            // 5 = 9000.
            TA = decTheoriticalPFGross * (PF_EmployeePercentage / 100);
            TA = (Convert.ToInt32(TA) * RemainingMonth);
            writelog("PFamountAsPerTheoriticalPFGross-" + TA);
            // An employee without a PF number gets no projected share, and the shared
            // VolPFGrossAmountForFuture field is cleared as well.
            if (IsPFNo == false)
            {
                TA = decimal.Zero;
                VolPFGrossAmountForFuture = decimal.Zero;
            }

            // Negative totals are stored as 0.
            _TotalPFAmount = PFWithVOLPFAmountDeductedAsOf + TA + VolPFGrossAmountForFuture;

            if (_TotalPFAmount < decimal.Zero)
                _TotalPFAmount = decimal.Zero;

            // DeclaredAmount and ActualAmount both get the total, proof is marked as submitted,
            // and the landlord columns are left blank because they do not apply to PF.
            sql = " insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted,LanlordName,LanlordAddress,LanlordPANNumber) select " +
                inEmployeeId + "," + FinancialYear + "," + TDSExcemptionId + "," + _TotalPFAmount + "," + _TotalPFAmount + ",'true','','',''";
            SmartOfficePayroll_ExecuteNonQuery(sql, "");
        }
    }
}
