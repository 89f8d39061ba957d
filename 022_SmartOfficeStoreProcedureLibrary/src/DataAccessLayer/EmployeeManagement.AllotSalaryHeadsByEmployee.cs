/*
 * Computes the theoretical fixed earning and deduction amounts of one employee's salary heads for
 * each month in a range, and stores them. AllotAmountToSalaryHeadsByEmployeeId checks that the
 * months exist, loads the employee's attributes and the category round-figure flag, and calls
 * SendMail, which also writes audit rows. For each month it then loads the salary structure heads,
 * fills LumpSum and Manual amounts, and evaluates formula heads with NCalc: first those based on
 * CTC or gross salary, then up to ten passes over heads that refer to other heads. Earnings are
 * written through the insert helper and deductions through UpdateDeductionHeads, all on one
 * connection that is opened before the month loop and closed in the finally block.
 * UpdateEmployeeTheoriticalManual separately adds an increment to one stored earning head and
 * replaces that head's rows from a given month onward.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, for
        /// example a'b becomes a''b. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Escapes backslashes and single quotes so the value can sit inside a quoted NCalc string
        /// literal. A null value becomes an empty string.
        /// </summary>
        internal static string EscapeExpressionLiteral(string value)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added in front
            // of each quote is not doubled again. For example, it's becomes it\'s, not it\\'s.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Does nothing, sending no mail and writing no audit row, unless the IsCheckerMaker
        /// company setting is true and a notification email is configured. Otherwise it sends one
        /// mail and then writes audit rows. With a non-empty employee list, it writes one row per
        /// employee and includes ScreenName. With a null or empty list, it writes a single row for
        /// EmployeeId and leaves out ScreenName.
        /// </summary>
        public void SendMail(string EmployeeId, string PayrollMonth, string ScreenName, string BodyContent, List<Employee> objEmployeeList, string AccountName = "")
        {
            SettingManagement objSettingManagement = new SettingManagement(_tenantDbContext, objSessionSystemUser);
            bool IsCheckerMaker = objSettingManagement.GetSettingsScalerBool("proll_MasterCompany", "IsCheckerMaker", AccountName);
            if (!IsCheckerMaker)
                return;

            string ToEmail = objSettingManagement.GetSettingsScalerStr("proll_MasterCompany", "Email", AccountName);
            if (string.IsNullOrWhiteSpace(ToEmail))
                return;

            var smtpDetails = objSettingManagement.GetMailSettingsDetails(AccountName);
            // PayrollMonth must be a string that Convert.ToDateTime can parse, and it is shown as
            // a three-letter month and a four-digit year. A value that is not a date throws here,
            // before any mail is sent or audit row is written.
            string subject = "Salary Changes--SMARTOFFICE PAYROLL from the Month - " + Convert.ToDateTime(PayrollMonth).ToString("MMM-yyyy") + " In the Screen -" + ScreenName;
            subject = "Salary Changes--SMARTOFFICE PAYROLL from the Month - " + Convert.ToDateTime(PayrollMonth).ToString("MMM-yyyy") + " In the Screen -" + ScreenName + " By System User-" + objSessionSystemUser.LoginName;
            // The mail is sent before the audit inserts, so if sending throws, no audit rows are
            // written for this change.
            CommonFunction.SendMail(smtpDetails.SenderEmail, smtpDetails.HostName, smtpDetails.SMTPPort, Convert.ToBoolean(smtpDetails.EnableSSL),
            smtpDetails.SenderEmailUserName, smtpDetails.SenderEmailPassword, ToEmail, subject, BodyContent);
            string safePayrollMonth = EscapeSqlLiteral(PayrollMonth);
            string safeScreenName = EscapeSqlLiteral(ScreenName);
            if (objEmployeeList != null && objEmployeeList.Count > 0)
            {
                foreach (var emp in objEmployeeList)
                {
                    // emp.EmployeeId goes into the statement unquoted, as a number. The
                    // modification time is the local clock of the machine running this code, in
                    // yyyy-MM-dd HH:mm:ss form.
                    string strQuery = "Insert into proll_EmployeeSalaryChangeAudit(EmployeeId,LastModifiedDate,PayrollMonth,ScreenName) values(" + emp.EmployeeId + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + safePayrollMonth + "','" + safeScreenName + "')";
                    SmartOfficePayroll_ExecuteNonQuery(strQuery, AccountName);
                }
            }
            else
            {
                // Here the employee id is a quoted string, and ScreenName is not written.
                string strQuery = "Insert into proll_EmployeeSalaryChangeAudit(EmployeeId,LastModifiedDate,PayrollMonth) values('" + EscapeSqlLiteral(EmployeeId) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + safePayrollMonth + "')";
                SmartOfficePayroll_ExecuteNonQuery(strQuery, AccountName);
            }
        }

        /// <summary>
        /// Recomputes and stores the heads for each month from MainEffectiveFrom to
        /// MainEffectiveTo. SalaryCalendarDays and PayDays are used only when
        /// IsCalculateEarnedGross is true. In that case every head with CalcBasis PayDays is scaled
        /// by amount / SalaryCalendarDays * PayDays, so a SalaryCalendarDays of 0 makes the decimal
        /// division throw. TakePreValue is passed unchanged to the earnings insert.
        /// </summary>
        public void AllotAmountToSalaryHeadsByEmployeeId(int EmployeeId, DateTime MainEffectiveFrom, DateTime MainEffectiveTo, String ScreenName, decimal SalaryCalendarDays = 0, decimal PayDays = 0, bool IsCalculateEarnedGross = false, bool TakePreValue = true, bool IsCalculateArrear = false)
        {

            // The finally block closes the connection that is opened before the month loop,
            // whether the loop finishes or throws.
            try
            {
                #region MonthManagement

                PRoll_MonthManagement objPRoll_Month = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // Only the first and last months of the range are checked here.
                // UpdateDeductionHeads checks each month again before its deductions are written.
                bool MonthExists = objPRoll_Month.IsMonthExists(MainEffectiveFrom.ToString("yyyy-MM-dd"));
                if (!MonthExists)
                    throw new Exception(MainEffectiveFrom.ToString("yyyy-MM-dd") + " Month is not created. Invalid Month");

                MonthExists = objPRoll_Month.IsMonthExists(MainEffectiveTo.ToString("yyyy-MM-dd"));
                if (!MonthExists)
                    throw new Exception(MainEffectiveTo.ToString("yyyy-MM-dd") + " Month is not created. Invalid Month");
                #endregion

                #region "CheckWheterRoundFigureIsApplicable"
                // The category flag decides how Component{...} references are substituted later.
                // When it is true, the referenced head amount is rounded to a whole number with
                // Convert.ToInt64.
                string strQry = "Select CategoryId from Employees where EmployeeId=" + EmployeeId.ToString();
                int CategoryId = this.SmartOfficePayroll_ExecuteScalarInt(strQry);
                strQry = "Select IsRoundFigureSalaryHeadAmount from categories where CategoryId=" + CategoryId.ToString();
                bool IsCategoryWiseRoundFigureEnabled = this.SmartOfficePayroll_ExecuteScalarBool(strQry);
                #endregion
                Employee objEmployee = GetEmployeeDetails(EmployeeId);
                // The notification goes out before any amount is computed. It passes a null
                // employee list, so SendMail takes its single-row audit branch for this employee.
                SendMail(objEmployee.EmployeeId.ToString(), MainEffectiveFrom.ToString("yyyy-MM-dd"), ScreenName, "Employee Code-->" + objEmployee.EmployeeCode + ",EmployeeName-->" + objEmployee.EmployeeName + " Salary is modified", null);

                // Blank attributes become empty strings so that the lookups below and the literal
                // escaping never receive null. IsMetro defaults to false.
                if (string.IsNullOrWhiteSpace(objEmployee.Grade))
                    objEmployee.Grade = string.Empty;
                if (string.IsNullOrWhiteSpace(objEmployee.Team))
                    objEmployee.Team = string.Empty;
                if (string.IsNullOrWhiteSpace(objEmployee.Designation))
                    objEmployee.Designation = string.Empty;
                if (objEmployee.IsMetro == null)
                    objEmployee.IsMetro = false;

                GradeDAL objGradeDAL = new GradeDAL(_tenantDbContext, objSessionSystemUser);
                // These four lookups overwrite the employee fields. The EmpDetails{...}
                // placeholders are later filled with whatever these lookups return, not with the
                // raw stored values.
                objEmployee.Grade = objGradeDAL.GetGradeCodeById(objEmployee.Grade);

                TeamDAL objTeamDAL = new TeamDAL(_tenantDbContext, objSessionSystemUser);
                objEmployee.Team = objTeamDAL.GetTeamByName(objEmployee.Team);

                DesignationDAL objDesignationDAL = new DesignationDAL(_tenantDbContext, objSessionSystemUser);
                objEmployee.Designation = objDesignationDAL.GetDesignationByName(objEmployee.Designation);

                EmploymentTypeDAL objEmploymentTypeDAL = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
                objEmployee.EmployementType = objEmploymentTypeDAL.GetEmploymentTypeByName(objEmployee.EmployementType);

                // One connection serves every month of the loop.
                OpenConnection();
                DataSet objDataSet = new DataSet();
                // The loop steps one calendar month at a time and includes the end month when its
                // day does not exceed the start day. AddMonths clamps to the month length, so a
                // start on day 31 moves to the last day of a shorter month and keeps that earlier
                // day for the rest of the loop.
                for (DateTime EffectiveFrom = MainEffectiveFrom; EffectiveFrom <= MainEffectiveTo; EffectiveFrom = EffectiveFrom.AddMonths(1))
                {
                    #region
                    // The month record supplies SalaryCalendayDays for the {Salary Calendar Days}
                    // placeholder.
                    PRoll_Month objPRoll_MonthDetails = objPRoll_Month.GetPRoll_MonthDetailsByMonth(EffectiveFrom.ToString("yyyy-MM-dd"));
                    #endregion
                    {
                        // The dataset is replaced each month. Its first table holds one row per
                        // structure head, and SalaryHeadAmount is overwritten in place below.
                        objDataSet = this.GetSalaryStructureHeadsDataSet(objEmployee.SalaryStructureId, EffectiveFrom.ToString("yyyy-MM-dd"), false);

                        foreach (DataRow objDataRow in objDataSet.Tables[0].Rows)
                        {
                            // For a LumpSum head the fixed amount is used as given. With earned
                            // gross and a PayDays basis it is prorated: a lump sum of 3000 with 30
                            // calendar days and 20 pay days gives 3000 / 30 * 20 = 2000.
                            if (objDataRow["CalcType"].ToString() == "LumpSum")
                            {
                                objDataRow["SalaryHeadAmount"] = Convert.ToDecimal(objDataRow["LumpSum"]);
                                if (IsCalculateEarnedGross && objDataRow["CalcBasis"].ToString().Equals("PayDays"))
                                {
                                    objDataRow["SalaryHeadAmount"] = Convert.ToDecimal(objDataRow["LumpSum"]) / SalaryCalendarDays * PayDays;
                                }
                            }
                            else if (objDataRow["CalcType"].ToString() == "Manual")
                            {
                                decimal SalaryHeadAmount = 0.0M;
                                string strHeadQry = "";
                                // A Manual head takes the amount already stored for the same head,
                                // employee and month. Earnings are read from the earning rate
                                // table and deductions from the deduction rate table. Heads of any
                                // other CalcType keep their loaded amount and are filled by the
                                // expression passes below.
                                if (Convert.ToBoolean(objDataRow["IsEarning"]))
                                    strHeadQry = "select top 1 SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails " +
                                             "  where SalaryHeadId=" + objDataRow["SalaryHeadId"].ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + EffectiveFrom.ToString("yyyy-MM-dd") + "#";
                                else
                                    strHeadQry = "select top 1 SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedDeductionRates " +
                                            "  where SalaryHeadId=" + objDataRow["SalaryHeadId"].ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + EffectiveFrom.ToString("yyyy-MM-dd") + "#";

                                SalaryHeadAmount = this.SmartOfficePayroll_ExecuteScalarDecimal(strHeadQry);
                                objDataRow["SalaryHeadAmount"] = SalaryHeadAmount;
                                if (IsCalculateEarnedGross && objDataRow["CalcBasis"].ToString().Equals("PayDays"))
                                {
                                    // The same pay-days proration is applied to the stored manual
                                    // amount.
                                    objDataRow["SalaryHeadAmount"] = (SalaryHeadAmount / SalaryCalendarDays * PayDays);
                                }

                            }
                        }
                    }

                    #region "If Not calculate earned gross"
                    if (objDataSet.Tables.Count > 0)
                    {
                        EmployeeGrossCTC objEmployeeGrossCTC = new EmployeeGrossCTC();

                        DataSet ctcDataSet = new DataSet();
                        string strQry2 = "";
                        // Without earned gross, the CTC row used is the latest one that took
                        // effect on or before this month and has a positive gross salary. With
                        // earned gross, only the row for exactly this month counts.
                        if (!IsCalculateEarnedGross)
                            strQry2 = "select top 1 * from EmployeesGrossCTC where EmployeeId=" + EmployeeId.ToString() +
                            " and #" + EffectiveFrom.ToString("yyyy-MM-dd") + "#>=EffectiveFrom and GrossSalary>0 order by EffectiveFrom desc";
                        else
                            strQry2 = "select top 1 * from PRoll_EmployeesEarnedGrossCTC where EmployeeId=" + EmployeeId.ToString() + " and #" + EffectiveFrom.ToString("yyyy-MM-dd") + "#=SalaryMonthYear and GrossSalary>0";

                        this.SmartOfficePayroll_FillDataset(strQry2, "", ctcDataSet);
                        // When no row matches, CTC and gross salary are both 0, so formulas based
                        // on them evaluate as if the salary were zero.
                        if (ctcDataSet.Tables[0].Rows.Count > 0)
                        {
                            objEmployeeGrossCTC.EmployeeId = Convert.ToInt32(ctcDataSet.Tables[0].Rows[0]["EmployeeId"]);
                            objEmployeeGrossCTC.CTC = Convert.ToDecimal(ctcDataSet.Tables[0].Rows[0]["CTC"]);
                            objEmployeeGrossCTC.GrossSalary = Convert.ToDecimal(ctcDataSet.Tables[0].Rows[0]["GrossSalary"]);
                        }
                        else
                        {
                            objEmployeeGrossCTC.EmployeeId = EmployeeId;
                            objEmployeeGrossCTC.CTC = 0;
                            objEmployeeGrossCTC.GrossSalary = 0;
                            objEmployeeGrossCTC.EffectiveFrom = EffectiveFrom;
                        }

                        // Writes made through this view go to the underlying table rows, so the
                        // Table.Select calls below see the amounts computed here.
                        DataView objSalaryStructureHeadsDataView = new DataView(objDataSet.Tables[0], "", "", DataViewRowState.CurrentRows);
                        foreach (DataRowView drv in objSalaryStructureHeadsDataView)
                        {
                            // The first pass evaluates only heads whose expressions use CTC or
                            // gross salary and refer to no other head. These depend on nothing
                            // that is still being computed.
                            if ((drv["Expression"].ToString().Contains("{CTC}") || drv["Expression"].ToString().Contains("{Gross Salary}")) && !drv["Expression"].ToString().Contains("Component"))
                            {
                                string Expression = drv["Expression"].ToString();
                                // Stored expressions use $$ in place of a single quote.
                                Expression = Expression.Replace("$$", "'");
                                // Boolean employee flags are substituted as 1 or 0, so expressions
                                // can test them numerically.
                                Expression = Expression.Replace("EmpDetails{IsMetro}", (objEmployee.IsMetro) ? "1" : "0");
                                Expression = Expression.Replace("EmpDetails{IsPF}", (objEmployee.ISPFNo) ? "1" : "0");
                                Expression = Expression.Replace("EmpDetails{IsESI}", (objEmployee.ISESINo) ? "1" : "0");
                                // These attendance and overtime placeholders are fixed at 0 here,
                                // so any term built on them adds nothing to the theoretical
                                // amount.
                                Expression = Expression.Replace("{ShortFallDays}", "0");
                                Expression = Expression.Replace("{Salary Calendar Days}", objPRoll_MonthDetails.SalaryCalendayDays.ToString());

                                Expression = Expression.Replace("{OverTime1}", "0");
                                Expression = Expression.Replace("{OverTime2}", "0");
                                Expression = Expression.Replace("{OverTime3}", "0");
                                Expression = Expression.Replace("{TotalPaidHolidaysWithPresentCount}", "0");
                                Expression = Expression.Replace("{TotalWeekOffPresentCount}", "0");
                                Expression = Expression.Replace("{OverTime}", "0");
                                Expression = Expression.Replace("{ComplinFreeOverTime}", "0");
                                Expression = Expression.Replace("{OTProductionIncentive}", "0");


                                Expression = Expression.Replace("EmpDetails{IsPF}", (objEmployee.ISPFNo) ? "1" : "0");
                                Expression = Expression.Replace("EmpDetails{IsESI}", (objEmployee.ISESINo) ? "1" : "0");
                                Expression = Expression.Replace("EmpDetails{IsMetro}", (objEmployee.IsMetro) ? "1" : "0");
                                Expression = Expression.Replace("{DayName}", "''");
                                // Square brackets are turned into quotes before the employee values
                                // are substituted, so bracketed text reaches NCalc as a string
                                // literal instead of a parameter name.
                                Expression = Expression.Replace("[", "'");
                                Expression = Expression.Replace("]", "'");
                                // Text attributes are wrapped as quoted NCalc literals. Escaping
                                // keeps a value that contains a quote or a backslash as one
                                // literal.
                                Expression = Expression.Replace("EmpDetails{Grade}", "'" + EscapeExpressionLiteral(objEmployee.Grade) + "'");
                                Expression = Expression.Replace("EmpDetails{Team}", "'" + EscapeExpressionLiteral(objEmployee.Team) + "'");
                                Expression = Expression.Replace("EmpDetails{Designation}", "'" + EscapeExpressionLiteral(objEmployee.Designation) + "'");
                                Expression = Expression.Replace("{ShortFallDays}", "0");
                                Expression = Expression.Replace("EmpDetails{EmployementType}", "'" + EscapeExpressionLiteral(objEmployee.EmployementType) + "'");
                                #region
                                // CTC and gross salary are substituted using the decimal's default
                                // ToString.
                                Expression = Expression.Replace("{CTC}", objEmployeeGrossCTC.CTC.ToString()).Replace("{Gross Salary}", objEmployeeGrossCTC.GrossSalary.ToString());
                                NCalc.Expression e = new NCalc.Expression(Expression);
                                // The Min, Max and SOIf handlers are attached only when that name
                                // appears in the expression text. The test is a substring match,
                                // so a name such as Maximum also attaches Max.
                                if (Expression.Contains("Min"))
                                    e.EvaluateFunction += Min;
                                if (Expression.Contains("Max"))
                                    e.EvaluateFunction += Max;
                                if (Expression.Contains("SOIf"))
                                    e.EvaluateFunction += SOIf;

                                object objH = e.Evaluate();
                                // The evaluated result is stored as a decimal. A result that
                                // Convert.ToDecimal cannot convert throws here and ends the whole
                                // allotment.
                                drv["SalaryHeadAmount"] = Convert.ToDecimal(objH);
                                #endregion
                            }

                        }

                        // Holds the heads that already have a non-negative amount. Only these can
                        // be substituted into Component{...} references. Null amounts are
                        // excluded, because a comparison with null is not true.
                        DataRow[] dr = objSalaryStructureHeadsDataView.Table.Select("SalaryHeadAmount>=0");
                        //Select eligible componenets
                        for (int i = 1; i <= 10; i++)
                        {
                            foreach (DataRowView drv in objSalaryStructureHeadsDataView)
                            {
                                string Expression = drv["Expression"].ToString();
                                // A head is pending only when its amount text is empty, -1, -1.00
                                // or -1.01. Any other negative value is left as it is and is also
                                // kept out of dr.
                                if (drv["SalaryHeadAmount"].ToString() == "" || drv["SalaryHeadAmount"].ToString() == "-1.00" || drv["SalaryHeadAmount"].ToString() == "-1.01" || drv["SalaryHeadAmount"].ToString() == "-1")
                                {
                                    Expression = Expression.Replace("[", "'");
                                    Expression = Expression.Replace("]", "'");
                                    // The attribute replacements take effect on the first row of
                                    // dr and do nothing on later rows. Only the Component{name}
                                    // replacement changes from row to row.
                                    foreach (DataRow drd in dr)
                                    {
                                        Expression = Expression.Replace("EmpDetails{IsPF}", (objEmployee.ISPFNo) ? "1" : "0");
                                        Expression = Expression.Replace("EmpDetails{IsESI}", (objEmployee.ISESINo) ? "1" : "0");
                                        Expression = Expression.Replace("{Salary Calendar Days}", objPRoll_MonthDetails.SalaryCalendayDays.ToString());
                                        Expression = Expression.Replace("EmpDetails{IsMetro}", (objEmployee.IsMetro) ? "1" : "0");
                                        Expression = Expression.Replace("EmpDetails{Designation}", "'" + EscapeExpressionLiteral(objEmployee.Designation) + "'");
                                        Expression = Expression.Replace("EmpDetails{Grade}", "'" + EscapeExpressionLiteral(objEmployee.Grade) + "'");
                                        Expression = Expression.Replace("{DayName}", "''");
                                        Expression = Expression.Replace("{ShortFallDays}", "0");
                                        Expression = Expression.Replace("EmpDetails{Team}", "'" + EscapeExpressionLiteral(objEmployee.Team) + "'");
                                        Expression = Expression.Replace("EmpDetails{EmployementType}", "'" + EscapeExpressionLiteral(objEmployee.EmployementType) + "'");
                                        Expression = Expression.Replace("{Gross Salary}", objEmployeeGrossCTC.GrossSalary.ToString());
                                        Expression = Expression.Replace("{CTC}", objEmployeeGrossCTC.CTC.ToString());
                                        // A referenced head's amount replaces Component{name}.
                                        // With round figures enabled, Convert.ToInt64 rounds half
                                        // to even, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                                        Expression = Expression.Replace("Component{" + drd["SalaryHeadName"].ToString() + "}", ((IsCategoryWiseRoundFigureEnabled) ? Convert.ToInt64(drd["SalaryHeadAmount"]).ToString() : Convert.ToDecimal(drd["SalaryHeadAmount"]).ToString()));
                                    }

                                    // If any Component{...} reference is still unfilled, the head
                                    // stays pending and is tried again in the next pass.
                                    if (!Expression.Contains("Component{"))
                                    {
                                        string strResult;
                                        // An empty expression gives 0 instead of being passed to
                                        // NCalc.
                                        if (string.IsNullOrWhiteSpace(Expression))
                                        {
                                            strResult = "0";
                                        }
                                        else
                                        {
                                            NCalc.Expression e = new NCalc.Expression(Expression);
                                            if (Expression.Contains("Min"))
                                                e.EvaluateFunction += Min;
                                            if (Expression.Contains("Max"))
                                                e.EvaluateFunction += Max;
                                            if (Expression.Contains("SOIf"))
                                                e.EvaluateFunction += SOIf;
                                            strResult = e.Evaluate().ToString();
                                        }
                                        // A NaN result is stored as 0.
                                        if (strResult == "NaN")
                                            strResult = "0";
                                        // This conversion only tests whether the result is
                                        // numeric. Text that is not a number, such as True from a
                                        // comparison, is stored as 0.
                                        try
                                        {
                                            decimal n = Convert.ToDecimal(strResult);
                                        }
                                        catch (Exception)
                                        {
                                            strResult = "0";
                                        }
                                        drv["SalaryHeadAmount"] = Convert.ToDecimal(strResult);

                                        // Refreshing dr right after each result lets later heads
                                        // in the same pass refer to this one.
                                        dr = objSalaryStructureHeadsDataView.Table.Select("SalaryHeadAmount>=0");
                                    }
                                }
                            }
                        }


                        // A missing amount counts as 0. A missing ValidFrom or ValidTo is replaced
                        // by a far-past or far-future bound, so that side of the range never
                        // excludes the head.
                        DataRow[] objDataRow = objSalaryStructureHeadsDataView.Table.Select("IsEarning=true");
                        List<SalayHeadAllot> objData = new List<SalayHeadAllot>();
                        foreach (DataRow row in objDataRow)
                        {
                            objData.Add(new SalayHeadAllot()
                            {
                                SalaryHeadId = Convert.ToInt16(row["SalaryHeadId"]),
                                SalaryHeadAmount = row["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryHeadAmount"]),
                                ValidFrom = row["ValidFrom"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(row["ValidFrom"]),
                                ValidTo = row["ValidTo"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(row["ValidTo"]),
                            });
                        }
                        IEnumerable<dynamic> salaryHeadIds;
                        // Keeps the rows valid in this month, sorts them by ValidFrom with the
                        // latest first, and numbers each head's rows from 1. GroupBy keeps that
                        // order inside each group, so rn 1 is the row with the latest ValidFrom.
                        // For example, if head 5 has two rows covering the month, the one that
                        // started later is used.
                        salaryHeadIds = (from g in objData.Where(obj => EffectiveFrom >= obj.ValidFrom && EffectiveFrom <= obj.ValidTo).OrderByDescending(x => x.ValidFrom).GroupBy(x => x.SalaryHeadId)
                                         let count = g.Count()
                                         select new { g, count })
                            .SelectMany(t => t.g.Select(b => b)
                                      .Zip(Enumerable.Range(1, t.count),
                                      (j, i) => new { j.SalaryHeadId, j.SalaryHeadAmount, rn = i }));
                        // Builds two parallel comma lists with a trailing comma, for example 3,7,
                        // with the two amounts in the same order. With no valid heads, both lists
                        // stay empty.
                        string strSalaryHeadId = ""; string strSalaryHeadAmount = "";
                        foreach (var row in salaryHeadIds)
                        {
                            if (row.rn == 1)
                            {
                                strSalaryHeadId += row.SalaryHeadId + ",";
                                strSalaryHeadAmount += row.SalaryHeadAmount + ",";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(strSalaryHeadId))
                        {
                            if (!strSalaryHeadId.EndsWith(","))
                                strSalaryHeadId += ",";
                        }

                        // Earnings for the month are written first, tagged with the fixed source
                        // name AllotamountByEmployeeId.
                        PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsAssignSalaryHeadsInsert(EmployeeId.ToString(),
                            EffectiveFrom.ToString("yyyy-MM-dd"), strSalaryHeadId, strSalaryHeadAmount,
                            TakePreValue, "AllotamountByEmployeeId");
                        // Deductions are then written from the same view, so they use the amounts
                        // computed above.
                        UpdateDeductionHeads(objSalaryStructureHeadsDataView, EffectiveFrom, EmployeeId.ToString());
                    }
                    #endregion
                }
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Checks the month again, then writes the non-earning heads for one month. From each
        /// head's rows valid on EffectiveFrom, it uses the one with the latest ValidFrom, with the
        /// same defaults and numbering as the earnings step.
        /// </summary>
        private void UpdateDeductionHeads(DataView objSalaryStructureHeadsDataView, DateTime EffectiveFrom, string EmployeeId)
        {
            #region MonthManagement
            PRoll_MonthManagement objPRoll_Month = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            bool MonthExists = objPRoll_Month.IsMonthExists(EffectiveFrom.ToString("yyyy-MM-dd"));
            if (!MonthExists)
                throw new Exception(EffectiveFrom.ToString("yyyy-MM-dd") + " Month is not created. Invalid Month");
            #endregion
            DataRow[] objDataRow = objSalaryStructureHeadsDataView.Table.Select("IsEarning=false");
            List<SalayHeadAllot> objData = new List<SalayHeadAllot>();
            foreach (DataRow row in objDataRow)
            {
                objData.Add(new SalayHeadAllot()
                {
                    SalaryHeadId = Convert.ToInt16(row["SalaryHeadId"]),
                    SalaryHeadAmount = row["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryHeadAmount"]),
                    ValidFrom = row["ValidFrom"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(row["ValidFrom"]),
                    ValidTo = row["ValidTo"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(row["ValidTo"]),
                });
            }
            IEnumerable<dynamic> salaryHeadIds;
            salaryHeadIds = (from g in objData.Where(obj => EffectiveFrom >= obj.ValidFrom && EffectiveFrom <= obj.ValidTo).OrderByDescending(x => x.ValidFrom).GroupBy(x => x.SalaryHeadId)
                             let count = g.Count()
                             select new { g, count })
                .SelectMany(t => t.g.Select(b => b)
                          .Zip(Enumerable.Range(1, t.count),
                          (j, i) => new { j.SalaryHeadId, j.SalaryHeadAmount, rn = i }));

            string strSalaryHeadId = ""; string strSalaryHeadAmount = "";
            foreach (var row in salaryHeadIds)
            {
                if (row.rn == 1)
                {
                    strSalaryHeadId += row.SalaryHeadId + ",";
                    strSalaryHeadAmount += row.SalaryHeadAmount + ",";
                }
            }

            // The lists are comma-separated with a trailing comma, in matching order, and both are
            // empty when no deduction head is valid in the month.
            AllotEmployeeTheoriticalFixedDeductionSalaryRateDetailsAssignSalaryHeadsCurrentMonthInsert(EmployeeId, EffectiveFrom.ToString("yyyy-MM-dd"), strSalaryHeadId, strSalaryHeadAmount);
        }

        /// <summary>
        /// Treats SalaryHeadAmount as an increment. It adds the increment to the head's earliest
        /// stored amount on or after EffectiveFrom, deletes every row for that head from
        /// EffectiveFrom onward, and inserts a single row for EffectiveFrom. Rows for later months
        /// are not recreated.
        /// </summary>
        public void UpdateEmployeeTheoriticalManual(String EmployeeId, String EffectiveFrom, String SalaryHeadId, String SalaryHeadAmount)
        {
            #region MonthManagement
            PRoll_MonthManagement objPRoll_Month = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            bool MonthExists = objPRoll_Month.IsMonthExists(EffectiveFrom);
            if (!MonthExists)
                throw new Exception(EffectiveFrom + " Month is not created. Invalid Month");
            #endregion

            string safeEmployeeId = EscapeSqlLiteral(EmployeeId);
            string safeEffectiveFrom = EscapeSqlLiteral(EffectiveFrom);
            string safeSalaryHeadId = EscapeSqlLiteral(SalaryHeadId);

            string Qry = "Select top 1 SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId='" + safeEmployeeId +
                        "' and SalaryHeadId='" + safeSalaryHeadId + "' and SalaryMonthYear>=#" + safeEffectiveFrom + "# order by SalaryMonthYear";


            // Several rows can match the >= condition. The earliest of them is used as the base.
            decimal Amount = this.SmartOfficePayroll_ExecuteScalarDecimal(Qry);
            // SalaryHeadAmount must be numeric. A bad value throws here, before anything is
            // deleted.
            Amount = Amount + Convert.ToDecimal(SalaryHeadAmount);


            // The delete uses the same on-or-after condition as the read, so the base amount comes
            // from one of the rows removed here.
            Qry = "Delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId='" + safeEmployeeId +
                   "' and SalaryHeadId='" + safeSalaryHeadId + "' and SalaryMonthYear>=#" + safeEffectiveFrom + "#";
            this.SmartOfficePayroll_ExecuteNonQuery(Qry);

            // Convert.ToInt32 rounds half to even: a base of 1000 plus 250.5 gives 1250.5, which
            // is stored as 1250, while 1251.5 would be stored as 1252.
            Qry = "Insert into PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount) values('" +
                safeEmployeeId + "','" +
                safeEffectiveFrom + "','" +
                safeSalaryHeadId + "','" +
                Convert.ToInt32(Amount).ToString()
                + "')";
            this.SmartOfficePayroll_ExecuteNonQuery(Qry);

            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            // SalaryHeadId is converted to an int only here, after the delete and insert have
            // already run, so a non-numeric id throws with the table already changed.
            string strSalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt32(SalaryHeadId));

            // The audit text records the increment that was passed in, not the new stored total.
            string strAuditLog = "SalaryHeadAmount - " + SalaryHeadAmount + " and SalaryMonthYear " + EffectiveFrom + " and SalaryHeadName " + strSalaryHeadName + " from UpdateEmployeeTheoriticalManual Screen";

            this.objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, strAuditLog);


        }

    }
}
