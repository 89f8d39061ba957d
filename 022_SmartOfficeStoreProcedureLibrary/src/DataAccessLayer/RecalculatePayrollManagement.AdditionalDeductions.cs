using System;
using System.Data;
using System.Globalization;
using System.Linq;
using eTimeMate_Library;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Books the unsettled balance of the employee's approved expense advances that are due
        /// for recovery in this payroll month as the "Expense Advance Recovered" additional
        /// deduction of the month, and marks those advances recovered.
        /// </summary>
        private void ExpenseAdvanceRecovered(string EmployeeId, string SalaryMonthYear)
        {
            EmployeeId = Convert.ToInt32(EmployeeId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            SalaryMonthYear = DateTime.Parse(SalaryMonthYear, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            string SQL = "select sum(BalanceAmountForProffSubmit) from PRoll_EmployeeExpenseAdvance where IsApproved=1 and EmployeeId=" + EmployeeId + " and BalanceRecoveredPayrollMonth=#" + SalaryMonthYear + "#";
            decimal expenseAdvanceAmount = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
            // A zero or negative total balance books nothing and leaves the advances unmarked.
            if (expenseAdvanceAmount > 0)
            {
                writelog("BalanceAmountForProffSubmit-->" + expenseAdvanceAmount.ToString());
                SQL = "Select AdditionalDeductionId from PRoll_AdditionalDeductions where AdditionalDeductionName='Expense Advance Recovered'";
                int AdditionalDeductionId = SmartOfficePayroll_ExecuteScalarInt(SQL, "");

                // The month's entry is replaced, so a rerun does not add a second row.
                SQL = "Delete from PRoll_EmployeeAdditionalDeductions where AdditionalDeductionId=" + AdditionalDeductionId + " and EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonthYear + "#";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                SQL = "insert into PRoll_EmployeeAdditionalDeductions(EmployeeId,AdditionalDeductionId,PayMonth,Amount,IsTaxable) values(" + EmployeeId + "," + AdditionalDeductionId + ",'" + SalaryMonthYear + "'," + expenseAdvanceAmount.ToString(CultureInfo.InvariantCulture) + ",0)";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                SQL = "Update PRoll_EmployeeExpenseAdvance set IsBalanceAmountRecovered=1 where IsApproved=1 and EmployeeId=" + EmployeeId + " and BalanceRecoveredPayrollMonth=#" + SalaryMonthYear + "#";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
        }

        /// <summary>
        /// Rebuilds the employee's additional deductions for the salary month in
        /// PRoll_ActualEmployeeAdditionalDeduction: a fixed amount as entered, or the value of its
        /// formula. Deductions marked for the full and final settlement are left out.
        /// </summary>
        private void CalculateAdditionalDeduction(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
        {
            EmployeeId = Convert.ToInt32(EmployeeId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            SalaryMonth = DateTime.Parse(SalaryMonth, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            SmartOfficePayroll_ExecuteNonQuery("delete from PRoll_ActualEmployeeAdditionalDeduction where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");

            DataTable objDataTable = new DataTable();
            string SQL = "Select PRoll_EmployeeAdditionalDeductions.*,Expression from PRoll_EmployeeAdditionalDeductions left join proll_Formula on PRoll_EmployeeAdditionalDeductions.FormulaId=proll_Formula.FormulaId where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "# and (IsIncludeInFFS=0 or IsIncludeInFFS is null)";
            SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

            foreach (DataRow rAdditionalDeduction in objDataTable.Rows)
            {
                decimal Amount = rAdditionalDeduction["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(rAdditionalDeduction["Amount"]);
                int FormulaId = rAdditionalDeduction["FormulaId"] == DBNull.Value ? 0 : Convert.ToInt32(rAdditionalDeduction["FormulaId"]);
                int AdditionalDeductionId = rAdditionalDeduction["AdditionalDeductionId"] == DBNull.Value ? 0 : Convert.ToInt32(rAdditionalDeduction["AdditionalDeductionId"]);

                if (FormulaId == 0)
                {
                    InsertActualEmployeeAdditionalDeduction(EmployeeId, AdditionalDeductionId, SalaryMonth, Amount);
                }
                else if (FormulaId > 0)
                {
                    string FromMonth = rAdditionalDeduction["FromMonth"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(rAdditionalDeduction["FromMonth"]).ToString("yyyy-MM-dd");
                    string ToMonth = rAdditionalDeduction["ToMonth"] == DBNull.Value ? (rAdditionalDeduction["FromMonth"] == DBNull.Value ? "3000-01-01" : SalaryMonth) : Convert.ToDateTime(rAdditionalDeduction["ToMonth"]).ToString("yyyy-MM-dd");
                    string Formula = rAdditionalDeduction["Expression"] == DBNull.Value ? "" : Convert.ToString(rAdditionalDeduction["Expression"]);

                    // Attendance totals of the salary month.
                    decimal TotalPayDays = 0, TotalPresentDays = 0, TotalPenaltyDays = 0, TotalSalaryCalendarDays = 0, TotalAbsentDays = 0;
                    DataTable dtPresentDays = new DataTable();
                    SmartOfficePayroll_FillDataTable("Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#", "", dtPresentDays, "");
                    foreach (DataRow row in dtPresentDays.Rows)
                    {
                        TotalPayDays += row["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryPayDays"]);
                        TotalPresentDays += row["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PresentDays"]);
                        TotalSalaryCalendarDays += row["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryCalendarDays"]);
                        TotalAbsentDays += row["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["AbsentDays"]);
                        TotalPenaltyDays += row["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PenaltyDays"]);
                    }

                    Formula = Formula.Replace("{Days in Month}", DaysInMonth.ToString());
                    Formula = Formula.Replace("{TotalPayDays}", TotalPayDays.ToString());
                    Formula = Formula.Replace("{TotalPresentDays}", TotalPresentDays.ToString());
                    Formula = Formula.Replace("{TotalPenaltyDays}", TotalPenaltyDays.ToString());
                    Formula = Formula.Replace("{TotalSalaryCalendarDays}", TotalSalaryCalendarDays.ToString());
                    Formula = Formula.Replace("{TotalAbsentDays}", TotalAbsentDays.ToString());
                    Formula = Formula.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                    Formula = Formula.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                    Formula = Formula.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                    Formula = Formula.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                    Formula = Formula.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                    Formula = Formula.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());

                    // Canteen contributions of the payroll period, and Canteen{Item} counts.
                    if (Formula.Contains("CanteenEmployeeContri") || Formula.Contains("CanteenEmployerContri") || Formula.Contains("Canteen{"))
                    {
                        eTimeMate_Library.Data_Access_Layler.CanteenDAL objCanteenDAL = new eTimeMate_Library.Data_Access_Layler.CanteenDAL(_tenantDbContext, objSessionSystemUser);
                        Tuple<decimal, decimal, string> results = objCanteenDAL.GetCanteenEmployee_EmployerContr(EmployeeId, EmployeeCodeInDevice, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate));
                        Formula = Formula.Replace("{CanteenEmployeeContri}", results.Item1.ToString());
                        Formula = Formula.Replace("{CanteenEmployerContri}", results.Item2.ToString());
                        string Allitems = results.Item3;
                        if (!string.IsNullOrWhiteSpace(Allitems))
                        {
                            foreach (string item in Allitems.Split(','))
                            {
                                if (!string.IsNullOrWhiteSpace(item))
                                {
                                    string key = item.Split(':')[0];
                                    int Amount1 = Convert.ToInt32(item.Split(':')[1]);
                                    Formula = Formula.Replace("Canteen{" + key + "}", Amount1.ToString());
                                }
                            }
                        }
                    }

                    // An empty formula skips only this deduction, as for additional earnings.
                    if (string.IsNullOrWhiteSpace(Formula))
                        continue;

                    decimal Calcamt = 0;
                    if (Formula.Contains("Component{"))
                    {
                        // Component{Head} takes this month's theoretical fixed amount of the head.
                        DataTable dtEarningSalaryHeads = new DataTable();
                        SmartOfficePayroll_FillDataTable("select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#", "", dtEarningSalaryHeads, "");
                        foreach (DataRow row in dtEarningSalaryHeads.Rows)
                            Formula = Formula.Replace("Component{" + row["SalaryHeadName"].ToString() + "}", Convert.ToDecimal(row["SalaryHeadAmount"]).ToString());
                        Formula = Formula.Replace("{Gross Salary}", GrossSalary.ToString());
                        Formula = Formula.Replace("{CTC}", CTC.ToString());
                        Formula = Formula.Replace("{No Of Years Service Completed}", NoOfYears.ToString());
                        Formula = Formula.Replace("{No Of Months Service Completed}", NoOfMonths.ToString());
                        Formula = Formula.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                        writelog("Additional Deduction Formula - " + Formula);
                        Calcamt = Convert.ToDecimal(new NCalc.Expression(Formula).Evaluate());
                    }
                    else if (Formula.Contains("TotalEarned{"))
                    {
                        // TotalEarned{Head} is the head's earning summed over FromMonth to ToMonth;
                        // the month being processed comes from this run's earnings. A head named
                        // PT sums the PT deducted.
                        decimal PTGTotal = 0;
                        DataTable dtSalaryHeads = new DataTable();
                        SmartOfficePayroll_FillDataTable("select * from proll_SalaryHeads", "", dtSalaryHeads, "");
                        DateTime EDate = Convert.ToDateTime(ToMonth).Date;
                        // {TotalPTGrossamount} and {TotalEarned{PT}} are the PT deducted over the
                        // range without its last month. They are filled before the heads, so a
                        // head named PT does not break the braced form.
                        for (DateTime SDate = Convert.ToDateTime(FromMonth).Date; SDate < EDate; SDate = SDate.AddMonths(1))
                            PTGTotal += SmartOfficePayroll_ExecuteScalarDecimal("Select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SDate.ToString("yyyy-MM-dd") + "#", "");
                        Formula = Formula.Replace("{TotalPTGrossamount}", PTGTotal.ToString());
                        Formula = Formula.Replace("{TotalEarned{PT}}", PTGTotal.ToString());
                        foreach (DataRow dr in dtSalaryHeads.Rows)
                        {
                            DateTime SDate = Convert.ToDateTime(FromMonth).Date;
                            decimal LTotal = 0;
                            string SalaryHeadId = dr["SalaryHeadId"].ToString();
                            string SalaryHeadName = dr["SalaryHeadName"].ToString();
                            for (; SDate <= EDate; SDate = SDate.AddMonths(1))
                            {
                                if (Convert.ToDateTime(SalaryMonth).Date != SDate.Date)
                                {
                                    SQL = "select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SDate.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + SalaryHeadId;
                                    if (SalaryHeadName == "PT")
                                        SQL = "select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SDate.ToString("yyyy-MM-dd") + "#";
                                    LTotal += SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                                }
                                else
                                {
                                    DataRow SalaryHeadDetails = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                                    if (SalaryHeadDetails != null)
                                        LTotal += Convert.ToDecimal(SalaryHeadDetails["ActualEarningAmount"]);
                                    else if (SalaryHeadName == "PT")
                                        LTotal += PTAmount;
                                }
                            }
                            Formula = Formula.Replace("TotalEarned{" + SalaryHeadName + "}", LTotal.ToString());
                        }
                        writelog("Additional Deduction Formula Total Earned -" + Formula);
                        Calcamt = Convert.ToDecimal(new NCalc.Expression(Formula).Evaluate());
                    }
                    else
                    {
                        // The formula is evaluated for each month from FromMonth to ToMonth with
                        // that month's Earned{Head} amounts and attendance, and the results are
                        // added up.
                        DateTime SDate = Convert.ToDateTime(FromMonth).Date;
                        DateTime EDate = Convert.ToDateTime(ToMonth).Date;
                        for (; SDate <= EDate; SDate = SDate.AddMonths(1))
                        {
                            string sqlExcute = Formula;
                            if (Convert.ToDateTime(SalaryMonth).Date != SDate.Date)
                            {
                                DataTable dtEarningSalaryHeads = new DataTable();
                                SmartOfficePayroll_FillDataTable("select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeActualEarningSalaryHeads inner join proll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SDate.ToString("yyyy-MM-dd") + "#", "", dtEarningSalaryHeads, "");
                                foreach (DataRow row in dtEarningSalaryHeads.Rows)
                                    sqlExcute = sqlExcute.Replace("Earned{" + row["SalaryHeadName"].ToString() + "}", Convert.ToDecimal(row["SalaryHeadAmount"]).ToString());
                            }
                            else
                            {
                                SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                                foreach (DataRow row in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                                {
                                    string SalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt16(row["SalaryHeadId"]), "");
                                    sqlExcute = sqlExcute.Replace("Earned{" + SalaryHeadName + "}", Convert.ToDecimal(row["ActualEarningAmount"]).ToString());
                                }
                            }

                            DataTable dtMonthPresentDays = new DataTable();
                            SmartOfficePayroll_FillDataTable("Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SDate.ToString("yyyy-MM-dd") + "#", "", dtMonthPresentDays, "");
                            if (dtMonthPresentDays.Rows.Count > 0)
                            {
                                DataRow row = dtMonthPresentDays.Rows[0];
                                sqlExcute = sqlExcute.Replace("{SalaryPayDays}", (row["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryPayDays"])).ToString());
                                sqlExcute = sqlExcute.Replace("{AbsentDays}", (row["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["AbsentDays"])).ToString());
                                sqlExcute = sqlExcute.Replace("{PresentDays}", (row["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PresentDays"])).ToString());
                                sqlExcute = sqlExcute.Replace("{SalaryCalendarDays}", (row["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryCalendarDays"])).ToString());
                            }
                            sqlExcute = sqlExcute.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                            sqlExcute = sqlExcute.Replace("{Gross Salary}", GrossSalary.ToString());
                            sqlExcute = sqlExcute.Replace("{CTC}", CTC.ToString());
                            sqlExcute = sqlExcute.Replace("{No Of Years Service Completed}", NoOfYears.ToString());
                            sqlExcute = sqlExcute.Replace("{No Of Months Service Completed}", NoOfMonths.ToString());

                            // A month missing an earning head adds nothing instead of failing.
                            if (!sqlExcute.Contains("Earned{") && !sqlExcute.Contains("Component{"))
                            {
                                writelog("Additional Deduction Formula - " + sqlExcute);
                                Calcamt += Convert.ToDecimal(new NCalc.Expression(sqlExcute).Evaluate());
                            }
                        }
                    }

                    InsertActualEmployeeAdditionalDeduction(EmployeeId, AdditionalDeductionId, SalaryMonth, Calcamt);
                    // The PT deduction's amount is what TotalEarned{PT} reads for this month in
                    // the deductions after it.
                    if (AdditionalDeductionId == PT_AdditionalDeductionId)
                        PTAmount = Calcamt;
                }
            }
        }

        private void InsertActualEmployeeAdditionalDeduction(string EmployeeId, int AdditionalDeductionId, string SalaryMonth, decimal Amount)
        {
            string SQL = "insert into PRoll_ActualEmployeeAdditionalDeduction(EmployeeId,AdditionalDeductionId,SalaryMonthYear,Amount,IsSalaryStop) values(" + EmployeeId + "," + AdditionalDeductionId.ToString() + ",'" + SalaryMonth + "'," + Amount.ToString(CultureInfo.InvariantCulture) + "," + IsSalaryOnStop.ToString() + ")";
            SmartOfficePayroll_ExecuteNonQuery(SQL, "");
        }
    }
}
