/*
 * Recalculates one employee's additional deductions for a payroll month and books any unsettled
 * expense advance balance as a deduction. CalculateAdditionalDeduction takes the employee's
 * deduction rows from a preloaded dictionary. Fixed amounts are written as they are. Formula rows
 * have their placeholder tags replaced with attendance totals, canteen figures, salary head
 * amounts and class-level values, and the text is then evaluated with NCalc. A stored row is
 * updated only when its amount differs, and a missing row is inserted. Both methods depend on
 * shared class state (objPRoll_Month, DOJ, DOR, the Master_ dictionaries, GrossSalary, CTC,
 * PTAmount and others) being filled before they run.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
    {
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
        {
        #region Methods

        /// <summary>
        /// Calculate the Additional Deduction and insert into PRoll_ActualEmployeeAdditionalDeduction table which is userDefine or formula based.
        /// </summary>
        /// <param name="SalaryMonth"></param>
        /// <param name="EmployeeId"></param>
        private void CalculateAdditionalDeduction(string SalaryMonth, int EmployeeId)
            {

            // The pay period bounds from objPRoll_Month are used only for the canteen lookup
            // below, so objPRoll_Month must be set before this method is called.
            string BeginDate = objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd");
            string EndDate = objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd");

            // Service length between DOJ and DOR is computed once per call, in whole years and
            // whole months. It fills the {No Of Years Service Completed} and {No Of Months Service
            // Completed} tags in both formula branches.
            int TotalNoOfYear = CommonFunction.DateDiff_int(DateInterval.Year, DOJ.ToString("yyyy-MM-dd"), DOR.ToString("yyyy-MM-dd"));
            int TotalNoOfMonth = CommonFunction.DateDiff_int(DateInterval.Month, DOJ.ToString("yyyy-MM-dd"), DOR.ToString("yyyy-MM-dd"));

            Models.Employee objEmployee = new Models.Employee();

            // An employee with no entry in the deduction dictionary gets nothing written, and any
            // rows already stored for the month stay as they are.
            if (Master_EmployeeAdditionalDeductionsDictionary.TryGetValue(EmployeeId, out DataRow[] rows))
            {
                // One SQL string is reused for every query and statement issued in the loop.
                string SQL = "";

                foreach (DataRow rAdditionalDeduction in rows)
                {

                    // Null columns become 0. A FormulaId of 0 selects the fixed-amount path, and a
                    // positive value selects the formula path. A negative FormulaId matches
                    // neither branch, so the row is skipped.
                    decimal Amount = rAdditionalDeduction["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(rAdditionalDeduction["Amount"]);
                    int FormulaId = rAdditionalDeduction["FormulaId"] == DBNull.Value ? 0 : Convert.ToInt32(rAdditionalDeduction["FormulaId"]);
                    int AdditionalDeductionId = rAdditionalDeduction["AdditionalDeductionId"] == DBNull.Value ? 0 : Convert.ToInt32(rAdditionalDeduction["AdditionalDeductionId"]);

                    // Reads the amount already stored for this employee and deduction. When there
                    // is no entry, IsExist is false and actualSalaryHeadAmount is 0. Every branch
                    // below uses IsExist to choose between UPDATE and INSERT.
                    bool IsExist = Master_EmployeeActualAdditionalDeductionDictionary.TryGetValue((EmployeeId, AdditionalDeductionId), out decimal actualSalaryHeadAmount);

                    if (FormulaId == 0)
                    {
                        if (IsExist)
                        {
                            // The row is rewritten only when the amount changes. A change in
                            // IsSalaryOnStop alone is therefore not written to an existing row.
                            if (Amount != actualSalaryHeadAmount)
                            {
                                ///update
                                SQL = $"UPDATE PRoll_ActualEmployeeAdditionalDeduction SET  Amount = {Amount}, IsSalaryStop = {IsSalaryOnStop} WHERE EmployeeId = {EmployeeId} AND AdditionalDeductionId = {AdditionalDeductionId} AND SalaryMonthYear = '{SalaryMonth}'";
                                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                            }
                        }
                        else
                        {
                            // Values are concatenated straight into the statement. Only
                            // SalaryMonth is wrapped in quotes; the numbers and IsSalaryOnStop go
                            // in as their ToString forms.
                            SQL = new StringBuilder().Append("insert into PRoll_ActualEmployeeAdditionalDeduction(EmployeeId,AdditionalDeductionId,SalaryMonthYear,Amount,IsSalaryStop) values(").Append(EmployeeId).Append(",").Append(AdditionalDeductionId).Append(",'").Append(SalaryMonth).Append("',").Append(Amount).Append(",").Append(IsSalaryOnStop).Append(")").ToString();
                            SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                        }

                    }
                    else if (FormulaId > 0)
                    {
                        // When FromMonth is null it falls back to a far-future month. A null
                        // ToMonth becomes SalaryMonth when FromMonth is set, so a range with no
                        // end runs up to the month being processed; with both null the range is
                        // that single far-future month.
                        string FromMonth = rAdditionalDeduction["FromMonth"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(rAdditionalDeduction["FromMonth"]).ToString("yyyy-MM-dd");
                        string ToMonth = rAdditionalDeduction["ToMonth"] == DBNull.Value ? (rAdditionalDeduction["FromMonth"] == DBNull.Value ? "3000-01-01" : SalaryMonth) : Convert.ToDateTime(rAdditionalDeduction["ToMonth"]).ToString("yyyy-MM-dd");
                        ///exp 
                        string Formula = rAdditionalDeduction["Expression"] == DBNull.Value ? "" : Convert.ToString(rAdditionalDeduction["Expression"]);
                        //Start-From PRoll-EmployeeActualPresentDays
                        decimal TotalPayDays = 0;
                        // These totals are sums over every present-days row stored for the salary
                        // month. They feed the brace tags replaced below.
                        decimal TotalPresentDays = 0;
                        decimal TotalPenaltyDays = 0;
                        decimal TotalSalaryCalendarDays = 0;
                        decimal TotalAbsentDays = 0;

                        ///get PresentDays,AbsentDays ect
                        SQL = new StringBuilder("Select * from PRoll_EmployeeActualPresentDays where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SalaryMonth).Append("#").ToString();

                        DataTable dtPresentDays = new DataTable();
                        // The salary month is wrapped in # delimiters in this query, while the
                        // UPDATE statements above quote it with single quotes.
                        SmartOfficePayroll_FillDataTable(SQL, "", dtPresentDays, "");

                        // Null columns count as 0. For example, two rows with PresentDays 10 and
                        // 12 give a TotalPresentDays of 22.
                        foreach (DataRow row in dtPresentDays.Rows)
                        {
                            TotalPayDays = TotalPayDays + (row["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryPayDays"]));
                            TotalPresentDays = TotalPresentDays + (row["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PresentDays"]));
                            TotalSalaryCalendarDays = TotalSalaryCalendarDays + (row["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryCalendarDays"]));
                            TotalAbsentDays = TotalAbsentDays + (row["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["AbsentDays"]));
                            TotalPenaltyDays = TotalPenaltyDays + (row["PenaltyDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PenaltyDays"]));
                        }

                        //Replace the Tags Related 
                        Formula = Formula.Replace("{Days in Month}", DaysInMonth.ToString());
                        // Replacement is plain text substitution. Any tag left unreplaced stays in
                        // the string and reaches NCalc as it is. DaysInMonth, ShiftRosterWeeklyOff
                        // and the other class-level counters must already hold this month's
                        // values.
                        Formula = Formula.Replace("{TotalPayDays}", TotalPayDays.ToString());
                        Formula = Formula.Replace("{TotalPresentDays}", TotalPresentDays.ToString());
                        Formula = Formula.Replace("{TotalPenaltyDays}", TotalPenaltyDays.ToString());
                        Formula = Formula.Replace("{TotalSalaryCalendarDays}", TotalSalaryCalendarDays.ToString());
                        Formula = Formula.Replace("{TotalAbsentDays}", TotalAbsentDays.ToString());
                        Formula = Formula.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                        Formula = Formula.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                        Formula = Formula.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                        Formula = Formula.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                        // The closing brace is part of each tag, so
                        // {TotalHolidayGroupHolidayCount} cannot match inside the longer
                        // {TotalHolidayGroupHolidayCountSalaryCalendar}. The order of these two
                        // replacements therefore does not matter.
                        Formula = Formula.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                        Formula = Formula.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
                        //Replacing the Canteen Recent Data 
                        if (Formula.Contains("CanteenEmployeeContri") || Formula.Contains("CanteenEmployerContri") || Formula.Contains("Canteen{"))
                        {
                            // The canteen query runs only when the formula refers to canteen data,
                            // so other formulas skip it entirely.
                            eTimeMate_Library.Data_Access_Layler.CanteenDAL CantemDAL = new eTimeMate_Library.Data_Access_Layler.CanteenDAL(_tenantDbContext, objSessionSystemUser);
                            // Item1 fills {CanteenEmployeeContri}, Item2 fills
                            // {CanteenEmployerContri}, and Item3 is a comma-separated list of
                            // key:amount pairs for the per-item Canteen{key} tags.
                            var TResult = CantemDAL.GetCanteenEmployee_EmployerContr(EmployeeId.ToString(), EmployeeCodeInDevice, Convert.ToDateTime(BeginDate), Convert.ToDateTime(EndDate));
                            Formula = Formula.Replace("{CanteenEmployeeContri}", TResult.Item1.ToString());
                            Formula = Formula.Replace("{CanteenEmployerContri}", TResult.Item2.ToString());
                            //PlusCanteenDataRemoveFromComp
                            string Allitems = TResult.Item3.ToString();
                            if (!string.IsNullOrWhiteSpace(Allitems))
                            {
                                // For example, an Item3 of "Tea:40,Lunch:120," turns Canteen{Tea}
                                // into 40 and Canteen{Lunch} into 120, and the trailing empty item
                                // is skipped. An item without a colon throws an index error, and a
                                // non-integer amount throws a format error.
                                foreach (string item in Allitems.Split(','))
                                {
                                    if (!string.IsNullOrWhiteSpace(item))
                                    {
                                        string key = item.Split(':')[0].ToString();
                                        int Amount1 = Convert.ToInt32(item.Split(':')[1]);
                                        Formula = Formula.Replace("Canteen{" + key + "}", Amount1.ToString());
                                    }
                                }
                            }
                        }
                        //and Replace Componet with Value
                        string sqlExcute = Formula;
                        // sqlExcute keeps the formula as it stood after the shared tags were
                        // replaced. An empty expression is skipped after the present-days query
                        // has run, and no row is written, so an amount stored earlier for the
                        // month remains.
                        if (string.IsNullOrWhiteSpace(Formula))
                            continue;
                            // The formula's tags choose one of three paths. Component{...} uses
                            // this month's theoretical fixed rates. TotalEarned{...} sums each
                            // head over the month range. Any other formula is evaluated month by
                            // month over the range and the results are added together.
                            if (sqlExcute.Contains("Component{"))
                            {
                                SQL = new StringBuilder("select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SalaryMonth).Append("#").ToString();
                                DataTable dtEarningSalaryHeads = new DataTable();
                                // Loads the theoretical fixed earning rates for the salary month,
                                // joined to the head names so each can be matched to its
                                // Component{Name} tag.
                                SmartOfficePayroll_FillDataTable(SQL, "", dtEarningSalaryHeads, "");
                                foreach (DataRow row in dtEarningSalaryHeads.Rows)
                                {
                                    string SalaryHeadName = "Component{" + row["SalaryHeadName"].ToString() + "}";
                                    // A null SalaryHeadAmount makes Convert.ToDecimal throw. A
                                    // head missing from this table leaves its Component tag in the
                                    // formula.
                                    decimal Actaulamount = Convert.ToDecimal(row["SalaryHeadAmount"]);
                                    Formula = Formula.Replace(SalaryHeadName, Actaulamount.ToString());
                                }
                                Formula = Formula.Replace("{Gross Salary}", GrossSalary.ToString());
                                Formula = Formula.Replace("{CTC}", CTC.ToString());
                                Formula = Formula.Replace("{No Of Years Service Completed}", TotalNoOfYear.ToString());
                                Formula = Formula.Replace("{No Of Months Service Completed}", TotalNoOfMonth.ToString());
                                Formula = Formula.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                                // Example: "Component{Basic} * 12 / 100" with Basic 25000 becomes
                                // "25000 * 12 / 100", which evaluates to 3000.
                                NCalc.Expression ex = new NCalc.Expression(Formula);
                                object o = ex.Evaluate();
                                decimal Calcamt = Convert.ToDecimal(o);
                                // Same write rule as the fixed path: update only on a changed
                                // amount, insert when there is no stored row.
                                if (IsExist)
                                {
                                    if (Calcamt != actualSalaryHeadAmount)
                                    {
                                        ///update
                                        SQL = $"UPDATE PRoll_ActualEmployeeAdditionalDeduction SET  Amount = {Calcamt}, IsSalaryStop = {IsSalaryOnStop} WHERE EmployeeId = {EmployeeId} AND AdditionalDeductionId = {AdditionalDeductionId} AND SalaryMonthYear = '{SalaryMonth}'";
                                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                                    }
                                }
                                else
                                {
                                    SQL = new StringBuilder().Append("insert into PRoll_ActualEmployeeAdditionalDeduction(EmployeeId,AdditionalDeductionId,SalaryMonthYear,Amount,IsSalaryStop) values(").Append(EmployeeId).Append(",").Append(AdditionalDeductionId).Append(",'").Append(SalaryMonth).Append("',").Append(Calcamt).Append(",").Append(IsSalaryOnStop).Append(")").ToString();
                                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                                }
                                // When this row is the deduction identified by
                                // PT_AdditionalDeductionId, its amount is kept in PTAmount. The
                                // TotalEarned path of a later row reads it for the current month's
                                // "PT" head, so the order of the rows matters.
                                if (AdditionalDeductionId == PT_AdditionalDeductionId)
                                    PTAmount = Calcamt;

                            }
                            else
                            {
                                /// say Lic Emp and Vol for Salary Month.
                                decimal LICEmp = 0;
                                // The range runs from FromMonth to ToMonth in steps of one month,
                                // inclusive. When FromMonth is after ToMonth the loops never run
                                // and LICEmp stays 0.
                                DateTime SDate = Convert.ToDateTime(FromMonth).Date;
                                DateTime EDate = Convert.ToDateTime(ToMonth).Date;
                                decimal LICATotal = 0;
                                decimal PTGTotal = 0;
                                // TotalEarned path: every TotalEarned{Head} tag is replaced by
                                // that head's total over the range, and the whole formula is
                                // evaluated once.
                                if (Formula.Contains("TotalEarned{"))
                                {
                                    // Every salary head in the master table is processed, whether
                                    // or not the formula names it.
                                    SQL = $"select * from proll_SalaryHeads";
                                    DataTable dtSalaryHeads = new DataTable();
                                    SmartOfficePayroll_FillDataTable(SQL, "", dtSalaryHeads, "");
                                    foreach (DataRow dr in dtSalaryHeads.Rows)
                                    {
                                        // The range and the per-head totals are reset for each
                                        // head because the inner loop leaves SDate past EDate.
                                        SDate = Convert.ToDateTime(FromMonth).Date;
                                        EDate = Convert.ToDateTime(ToMonth).Date;
                                        PTGTotal = 0;
                                        decimal LTotal = 0;
                                        string SalaryHeadId = dr["SalaryHeadId"].ToString();
                                        string SalaryHeadName = dr["SalaryHeadName"].ToString();
                                        //Totalearedcalculatefromdata
                                        for (; SDate <= EDate; SDate = SDate.AddMonths(1))
                                        {
                                            // For months other than the salary month, stored
                                            // earnings are read from the database. The salary
                                            // month itself comes from
                                            // EmployeeActualEarningSalaryHeadsWithAllComponentDataTable,
                                            // which this class fills elsewhere.
                                            if (Convert.ToDateTime(SalaryMonth).Date != SDate.Date)
                                            {
                                                SQL = new StringBuilder().Append("select SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("# and SalaryHeadId=").Append(SalaryHeadId).ToString();
                                                // A head named exactly "PT" reads the PTAmount
                                                // column of the PF/ESI/PT deductions table instead
                                                // of the earnings table.
                                                if (SalaryHeadName == "PT")
                                                    SQL = new StringBuilder().Append("select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                                decimal AEarnedget = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                                                LTotal = LTotal + AEarnedget;
                                            }
                                            else
                                            {
                                                //everytime fire the sql quey that we are storing in dt and using here
                                                DataRow SalaryHeadDetails = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select(new StringBuilder("SalaryHeadId=").Append(SalaryHeadId).ToString()).FirstOrDefault();
                                                // For the salary month, a head found in the
                                                // in-memory table contributes its
                                                // ActualEarningAmount. A head named "PT" that is not
                                                // found falls back to the PTAmount field, and any
                                                // other missing head adds 0.
                                                decimal Earnedaount = 0;
                                                if (SalaryHeadDetails != null)
                                                    Earnedaount = Convert.ToDecimal(SalaryHeadDetails["ActualEarningAmount"]);
                                                else
                                                {
                                                    if (SalaryHeadName == "PT")
                                                        Earnedaount = PTAmount;
                                                }
                                                LTotal = LTotal + Earnedaount;
                                            }
                                            //PT Amount calc if has any component for licmon calc get PTgross
                                            SQL = new StringBuilder().Append("Select PTGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                            decimal PTGross = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                                            LICATotal = LICATotal + PTGross;
                                            //getptamount-
                                            decimal MonthPTAmount = 0;
                                            // PT amounts are added for every month except the
                                            // last. For example, a three-month range adds the
                                            // first two months.
                                            if (SDate.Date != EDate.Date)
                                            {
                                                SQL = new StringBuilder().Append("Select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                                MonthPTAmount = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                                                // This total is reset for each salary head, so it
                                                // holds a single pass over the range.
                                                PTGTotal = PTGTotal + MonthPTAmount;
                                            }

                                        }
                                        // Example: Basic earning 20000, 20000 and 21000 over three
                                        // months turns TotalEarned{Basic} into 61000.
                                        SalaryHeadName = "TotalEarned{" + SalaryHeadName + "}";
                                        Formula = Formula.Replace(SalaryHeadName, LTotal.ToString());
                                    }
                                    // PTGTotal holds the value from the last head's pass. Because
                                    // the PT query does not depend on the head, every pass gives
                                    // the same sum.
                                    Formula = Formula.Replace("{TotalPTGrossamount}", PTGTotal.ToString());                            //PtGrossInFormula
                                    Formula = Formula.Replace("{TotalEarned{PT}}", PTGTotal.ToString());                            //PtGrossInFormula
                                    writelog("Additional Deduction Formula Total Earned -" + Formula + " ");
                                    // The formula is evaluated once for the whole range, and its
                                    // result becomes the amount to store.
                                    NCalc.Expression ex = new NCalc.Expression(Formula);
                                    object o = ex.Evaluate();
                                    decimal Calcamt = Convert.ToDecimal(o);

                                    LICEmp += Convert.ToDecimal(o);

                                }
                                LICATotal = 0;
                                PTGTotal = 0;
                                // sqlExcute still holds the formula from before the TotalEarned
                                // replacements, so this branch and the TotalEarned branch never
                                // both run for one row.
                                if (!sqlExcute.Contains("TotalEarned{"))
                                {
                                    SDate = Convert.ToDateTime(FromMonth).Date;
                                    EDate = Convert.ToDateTime(ToMonth).Date;
                                    for (; SDate <= EDate; SDate = SDate.AddMonths(1))
                                    {
                                        // Each month starts again from the unmodified formula, so
                                        // one month's substituted values never carry into the
                                        // next.
                                        sqlExcute = Formula;
                                        // my practice :while pass the earning heads pass the conditional checking e.g if else in formula tags with earned . 
                                        SQL = new StringBuilder().Append("select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeActualEarningSalaryHeads inner join proll_SalaryHeads on PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                        DataTable dtEarningSalaryHeads = new DataTable();
                                        // Loads the month's stored earnings together with head
                                        // names, used to fill the Earned{Name} tags for past
                                        // months.
                                        SmartOfficePayroll_FillDataTable(SQL, "", dtEarningSalaryHeads, "");
                                        SQL = new StringBuilder().Append("Select * from PRoll_EmployeeActualPresentDays where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                        dtPresentDays = new DataTable();
                                        SmartOfficePayroll_FillDataTable(SQL, "", dtPresentDays, "");
                                        // Past months use the stored earnings. The salary month
                                        // uses the in-memory component table, resolving each
                                        // head's name with one lookup per row.
                                        if (Convert.ToDateTime(SalaryMonth).Date != SDate.Date)
                                        {
                                            //We can get Actual Earning From Data Itself from PROLL-EmployeeActualEarningSalaryHeads
                                            foreach (DataRow row in dtEarningSalaryHeads.Rows)
                                            {
                                                string SalaryHeadName = "Earned{" + row["SalaryHeadName"].ToString() + "}";
                                                decimal Actaulamount = Convert.ToDecimal(row["SalaryHeadAmount"]);
                                                sqlExcute = sqlExcute.Replace(SalaryHeadName, Actaulamount.ToString());
                                            }
                                        }
                                        else
                                        {
                                            foreach (DataRow row in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
                                            {
                                                string SalaryHeadId = row["SalaryHeadId"].ToString();
                                                SalaryHeadManagement salDL = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                                                // The head id is converted with Convert.ToInt16, so
                                                // an id outside the Int16 range throws an overflow
                                                // error.
                                                string SalaryHeadName = salDL.GetSalaryHeadNameBySalaryHeadId(Convert.ToInt16(SalaryHeadId), "");
                                                SalaryHeadName = "Earned{" + SalaryHeadName + "}";
                                                decimal componentamount = Convert.ToDecimal(row["ActualEarningAmount"]);
                                                sqlExcute = sqlExcute.Replace(SalaryHeadName, componentamount.ToString());
                                            }
                                        }
                                        // Only the first present-days row of the month is used
                                        // here, unlike the summed totals above.
                                        if (dtPresentDays.Rows.Count > 0)
                                        {
                                            DataRow row = dtPresentDays.Rows[0];
                                            decimal SalaryPayDays = row["SalaryPayDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryPayDays"]);
                                            decimal AbsentDays = row["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["AbsentDays"]);
                                            decimal PresentDays = row["PresentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PresentDays"]);
                                            decimal SalaryCalendarDays = row["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SalaryCalendarDays"]);
                                            // These names are replaced as bare words without
                                            // braces, so any remaining text that contains them is
                                            // also changed. "AbsentDays" is handled before
                                            // "PresentDays", and neither name contains the other.
                                            sqlExcute = sqlExcute.Replace("SalaryPayDays", SalaryPayDays.ToString());
                                            sqlExcute = sqlExcute.Replace("AbsentDays", AbsentDays.ToString());
                                            sqlExcute = sqlExcute.Replace("PresentDays", PresentDays.ToString());
                                            sqlExcute = sqlExcute.Replace("SalaryCalendarDays", SalaryCalendarDays.ToString());
                                        }
                                        sqlExcute = sqlExcute.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
                                        sqlExcute = sqlExcute.Replace("{Gross Salary}", GrossSalary.ToString());
                                        sqlExcute = sqlExcute.Replace("{CTC}", CTC.ToString());
                                        sqlExcute = sqlExcute.Replace("{CTC}", CTC.ToString());
                                        sqlExcute = sqlExcute.Replace("{No Of Years Service Completed}", TotalNoOfYear.ToString());
                                        sqlExcute = sqlExcute.Replace("{No Of Months Service Completed}", TotalNoOfMonth.ToString());

                                        // A month is evaluated only when no Earned{ or Component{
                                        // tag is left. A month with a missing earnings row adds
                                        // nothing. Example: "Earned{Basic} * 0.05" over three
                                        // months of 20000 gives 1000 each month, so LICEmp is
                                        // 3000.
                                        if (!sqlExcute.Contains("Earned{") && !sqlExcute.Contains("Component{"))
                                        {
                                            writelog("Additional Deduction Formula - " + sqlExcute);
                                            NCalc.Expression ex = new NCalc.Expression(sqlExcute);
                                            object o = ex.Evaluate();
                                            decimal Calcamt = Convert.ToDecimal(o);
                                            LICEmp += Convert.ToDecimal(o);
                                        }

                                        //getptamount-
                                        //PT ,lic monthwise get
                                        SQL = new StringBuilder().Append("Select PTGrossAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                        decimal PTGross = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                                        LICATotal = LICATotal + PTGross;
                                        //getptamount-
                                        decimal PTAmount = 0;
                                        if (SDate.Date != EDate.Date)
                                        {
                                            SQL = new StringBuilder().Append("Select PTAmount from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SDate.ToString("yyyy-MM-dd")).Append("#").ToString();
                                            PTAmount = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                                            PTGTotal = PTGTotal + PTAmount;
                                        }
                                    }
                                }
                                // The summed amount is stored with the same rule: update when the
                                // value differs, insert when there is no stored row. A total of 0
                                // is still written.
                                if (IsExist)
                                {
                                    if (LICEmp != actualSalaryHeadAmount)
                                    {
                                        ///update
                                        SQL = $"UPDATE PRoll_ActualEmployeeAdditionalDeduction SET  Amount = {LICEmp}, IsSalaryStop = {IsSalaryOnStop} WHERE EmployeeId = {EmployeeId} AND AdditionalDeductionId = {AdditionalDeductionId} AND SalaryMonthYear = '{SalaryMonth}'";
                                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                                    }
                                }
                                else
                                {
                                    SQL = new StringBuilder().Append("insert into PRoll_ActualEmployeeAdditionalDeduction(EmployeeId,AdditionalDeductionId,SalaryMonthYear,Amount,IsSalaryStop) values(").Append(EmployeeId).Append(",").Append(AdditionalDeductionId).Append(",'").Append(SalaryMonth).Append("',").Append(LICEmp).Append(",").Append(IsSalaryOnStop).Append(")").ToString();
                                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                                }
                                // The PTAmount field is updated here too, so a later row can use
                                // it in its TotalEarned path.
                                if (AdditionalDeductionId == PT_AdditionalDeductionId)
                                    PTAmount = LICEmp;
                            }

                    }
                }

            }
            }

        /// <summary>
        /// Books the unsettled expense advance balance as the "Expense Advance Recovered" additional deduction of the month.
        /// </summary>
        /// <param name="EmployeeId"></param>
        /// <param name="SalaryMonthYear"></param>
        private void ExpenseAdvanceRecovered(int EmployeeId,string SalaryMonthYear)
            {
            // An employee with no expense advance rows in the preloaded dictionary gets no
            // deduction row and no status update.
            if (Master_EmployeeExpenseAdvanceDictionary.TryGetValue(EmployeeId, out DataRow[] rows))
            {
                // Balances are added across all of the employee's advance rows; for example, 1500
                // and 500 give 2000. Field<decimal> throws when a balance is null.
                decimal expenseAdvanceAmount = rows.Sum(r => r.Field<decimal>("BalanceAmountForProffSubmit"));
                // A total of zero or less writes nothing, so an earlier row for the month is left
                // as it is.
                if (expenseAdvanceAmount > 0)
                {
                    writelog($"BalanceAmountForProffSubmit-->{expenseAdvanceAmount}");
                    // The deduction id is looked up by its fixed name on every call.
                    string SQL = new StringBuilder("Select AdditionalDeductionId from PRoll_AdditionalDeductions where AdditionalDeductionName='Expense Advance Recovered'").ToString();

                    int AdditionalDeductionId = SmartOfficePayroll_ExecuteScalarInt(SQL, "");

                    // Deleting before inserting keeps a single row for the employee, deduction and
                    // month when the recalculation runs more than once. This writes
                    // PRoll_EmployeeAdditionalDeductions, not the
                    // PRoll_ActualEmployeeAdditionalDeduction table that
                    // CalculateAdditionalDeduction fills.
                    SQL = $"Delete from PRoll_EmployeeAdditionalDeductions where AdditionalDeductionId={AdditionalDeductionId} and EmployeeId={EmployeeId} and PayMonth=#{SalaryMonthYear}#";
                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    // The amount goes into the statement as a quoted literal, and IsTaxable is
                    // always 0.
                    SQL = $"insert into PRoll_EmployeeAdditionalDeductions(EmployeeId,AdditionalDeductionId,PayMonth,Amount,IsTaxable) values({EmployeeId},{AdditionalDeductionId},'{SalaryMonthYear}','{expenseAdvanceAmount}',0)";
                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    // Only approved advances whose BalanceRecoveredPayrollMonth equals this salary
                    // month are marked as recovered, and this happens only when the total balance
                    // was positive.
                    SQL = new StringBuilder().Append("Update PRoll_EmployeeExpenseAdvance set IsBalanceAmountRecovered=1 where IsApproved=1 and EmployeeId=").Append(EmployeeId).Append(" and BalanceRecoveredPayrollMonth=#").Append(SalaryMonthYear).Append("#").ToString();
                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                }
            }
        }

        #endregion Methods
    }
    }
