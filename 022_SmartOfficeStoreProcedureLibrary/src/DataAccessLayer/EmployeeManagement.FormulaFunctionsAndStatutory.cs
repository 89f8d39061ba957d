/*
 * Payroll code for this data access class, in two parts. The first part is a set of NCalc function
 * handlers (Min, Max, SOIf) and integer cleaning for query text. The second part is the statutory
 * calculations: PF, ESI and professional tax, plus lookups of resigning employees and overridden
 * present days. Each statutory method cleans its inputs with ToSqlNumber/ToSqlDate, builds query
 * text and runs it through the SmartOfficePayroll_* helpers. It then derives a base amount by
 * summing the employee's theoretical fixed earning amounts for the salary heads that the salary
 * structure flags for that statute. PF and ESI pick their rate row the same way: the latest row
 * effective on or before the month, restricted to the employee's company only when that company
 * has any rate rows at all.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using NCalc;
using System.Collections.Concurrent;
using System.IO;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer

{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Static, so all EmployeeManagement instances and threads share it. Keys compare by
        /// ordinal, so two formula strings differing only in letter case get separate entries.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Expression> _formulaCache
            = new ConcurrentDictionary<string, Expression>(StringComparer.Ordinal);

        /// <summary>
        /// Has the NCalc function-handler shape: it returns without setting Result when the name
        /// isn't "Min", leaving the call to any other handler. Only the first six arguments are
        /// read and each is evaluated and converted to double.
        /// </summary>
        private void Min(string name, FunctionArgs functionArgs)
        {
            if (name != "Min") return;
            // Unused slots default to 10000000 so they cannot win the minimum. For example, Min(5,
            // 8) builds {5, 8, 1e7, 1e7, 1e7, 1e7} and yields 5. A call with no arguments yields
            // 10000000, and Min(20000000) also yields 10000000.
            double div1 = 10000000, div2 = 10000000, div3 = 10000000, div4 = 10000000, div5 = 10000000, div6 = 10000000;
            if (functionArgs.Parameters.Count() >= 1)
                div1 = Convert.ToDouble(functionArgs.Parameters[0].Evaluate());
            if (functionArgs.Parameters.Count() >= 2)
                div2 = Convert.ToDouble(functionArgs.Parameters[1].Evaluate());
            if (functionArgs.Parameters.Count() >= 3)
                div3 = Convert.ToDouble(functionArgs.Parameters[2].Evaluate());
            if (functionArgs.Parameters.Count() >= 4)
                div4 = Convert.ToDouble(functionArgs.Parameters[3].Evaluate());
            if (functionArgs.Parameters.Count() >= 5)
                div5 = Convert.ToDouble(functionArgs.Parameters[4].Evaluate());
            if (functionArgs.Parameters.Count() >= 6)

                div6 = Convert.ToDouble(functionArgs.Parameters[5].Evaluate());
            double[] A = new double[6] { div1, div2, div3, div4, div5, div6 };
            functionArgs.Result = A.Min();

        }
        private void Max(string name, FunctionArgs functionArgs)
        {
            if (name != "Max") return;
            // Unused slots default to 0. Max(3, 9) yields 9, but Max(-3, -5) yields 0 because the
            // zero fillers are larger, and Max() yields 0.
            double div1 = 0, div2 = 0, div3 = 0, div4 = 0, div5 = 0, div6 = 0;
            if (functionArgs.Parameters.Count() >= 1)
                div1 = Convert.ToDouble(functionArgs.Parameters[0].Evaluate());
            if (functionArgs.Parameters.Count() >= 2)
                div2 = Convert.ToDouble(functionArgs.Parameters[1].Evaluate());
            if (functionArgs.Parameters.Count() >= 3)
                div3 = Convert.ToDouble(functionArgs.Parameters[2].Evaluate());
            if (functionArgs.Parameters.Count() >= 4)
                div4 = Convert.ToDouble(functionArgs.Parameters[3].Evaluate());
            if (functionArgs.Parameters.Count() >= 5)
                div5 = Convert.ToDouble(functionArgs.Parameters[4].Evaluate());
            if (functionArgs.Parameters.Count() >= 6)

                div6 = Convert.ToDouble(functionArgs.Parameters[5].Evaluate());
            double[] A = new double[6] { div1, div2, div3, div4, div5, div6 };
            functionArgs.Result = A.Max();

        }
        /// <summary>
        /// Handles "SOIf" only and needs at least three arguments; fewer makes the parameter
        /// indexing throw.
        /// </summary>
        private static void SOIf(string name, FunctionArgs functionArgs)
        {
            if (name != "SOIf") return;
            // All three arguments are evaluated before the condition is tested, so both branches
            // always run. An error in the branch not chosen still surfaces.
            object condition = functionArgs.Parameters[0].Evaluate();
            object trueExp = functionArgs.Parameters[1].Evaluate();
            object falseExp = functionArgs.Parameters[2].Evaluate();
            // Convert.ToBoolean accepts a bool, the strings "True"/"False", or a number where any
            // nonzero value is true.
            if (Convert.ToBoolean(condition))
                functionArgs.Result = trueExp;
            else
                functionArgs.Result = falseExp;
        }
        /// <summary>
        /// Reduces arbitrary text to a plain integer before it is concatenated into query text.
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 42" becomes
        /// "42". Anything that is not a whole long, such as "4.2", "abc", null or an overflowing
        /// value, becomes "0".
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : "0";
        }
        public List<Employee> GetEmployeePayMonth(DateTime PayMonth)
        {

            // The month is turned into a first-day and last-day pair, e.g. the first and the 29th
            // for a February in a leap year. These are used inside # date literals in the query.
            string SalaryMonthFrom = PayMonth.ToString("yyyy-MM") + "-01";
            string SalaryMonthTo= PayMonth.ToString("yyyy-MM")+ "-" + DateTime.DaysInMonth(PayMonth.Year, PayMonth.Month).ToString();
            DataTable dt = new DataTable();
            List<Employee> employeeList= new List<Employee>();

            try
            {
                OpenConnection();
                // Selects employees whose DOR falls within the pay month and whose Status is
                // exactly 'Resigning', joined to their company and department.
                string SelectString = "SELECT Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanyFName, Departments.DepartmentFName, Employees.EmployeeId,Employees.EmployeePhotoVersion, Employees.Designation, Employees.Status     " +
                               "FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments " +
                               "ON Employees.DepartmentId = Departments.DepartmentId where DOR Between #" + SalaryMonthFrom + "# and #" + SalaryMonthTo + "# and Employees.Status='Resigning'";
                 SmartOfficePayroll_FillDataTable(SelectString, "", dt);

                foreach (DataRow dr in dt.Rows)
                {
                    Employee emp = new Employee();
                    // The department's FName column is stored into the DepartmentSName property.
                    emp.DepartmentSName = dr["DepartmentFName"].ToString();

                    emp.EmployeeCode = dr["EmployeeCode"].ToString();
                    emp.EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                    emp.EmployeeName = dr["EmployeeName"].ToString();
                    emp.Designation = dr["Designation"].ToString();
                    emp.Status = dr["Status"].ToString();
                    string strsql = "";
                   // The earnings lookup compares SalaryMonthYear with PayMonth's full date
                   // including its day, unlike the month range above. It uses the EmployeeId
                   // column text as returned by the first query.
                   string SelectString2 = "SELECT PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName\r\n" +
                                                "FROM PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryHeads \r\n" +
                                                "ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId \r\n" +
                                                "where SalaryMonthYear=#" + PayMonth.ToString("yyyy-MM-dd")   + "# and EmployeeId=" + Convert.ToString(dr["EmployeeId"]);
                    DataTable dt2= new DataTable();
                    SmartOfficePayroll_FillDataTable(SelectString2, "", dt2);
                    // Concatenates one "HeadName:Amount<br>" entry per row, e.g.
                    // "Basic:15000<br>HRA:6000<br>". The description is an empty string when the
                    // employee has no earnings rows.
                    foreach(DataRow d2 in dt2.Rows)
                    strsql =strsql+ d2["SalaryHeadName"].ToString() +":"+ d2["SalaryHeadAmount"].ToString()+"<br>";
                    emp.SalaryHeadDescription = strsql;
                    employeeList.Add(emp);
                }

            }
            finally
            {
                // Runs even when a query throws, so the connection opened above is always closed
                // before the exception propagates.
                dt.Dispose();
                CloseConnection();
            }
            return employeeList;
        }
        /// <summary>
        /// This function is used to calculate PF Monthly.
        /// In this function , first we check if EmoliveeId of employee having PFNo He/She is Eligibility for PF Calculation or not. 
        /// </summary>
        /// <param name="EmployeeId">Employeeid of related employee</param>  
        /// <param name="SalaryMonth">SalaryMonth on which we are going to Calculate PF</param> 
        /// <returns>Tupple of Both PF Employee Share and Employer Shre.</returns>
        public Tuple<decimal, decimal> CalCulatePFFromGrossCTC(string EmployeeId, string SalaryMonth, string CloudAccountName = "")
        {
            EmployeeId = ToSqlNumber(EmployeeId);
            SalaryMonth = ToSqlDate(SalaryMonth);
            DataTable dt = new DataTable();
            decimal EmployeePF = 0, EmployeeCutOff = 0, EmployeerPensionFund = 0, EmployeerRemaining = 0, EmployeerPF = 0;
            bool isRestrictEmployeeShare = false, isRestrictEmployeeerShare = false;

            string SelectQuery = "select ISPFNo  from Employees where EmployeeId=" + EmployeeId;
            // When the employee's ISPFNo flag is false, no rate or salary queries run and the
            // method returns (0, 0).
            bool isPF = SmartOfficePayroll_ExecuteScalarBool(SelectQuery, CloudAccountName);
            decimal PFEmployeeShare = 0, PFEmployeerShare = 0;
            if (isPF == true)
            {
                // Default rate query: the newest row across all companies whose EffectiveFrom is
                // on or before the salary month.
                SelectQuery = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#" + ">=EffectiveFrom order by EffectiveFrom desc";
               int CompanyId= GetCompanyIdByEmployeeId(EmployeeId, CloudAccountName);
                string strSql = "select count(*)  from PRoll_PF_ESICRates where  CompanyId="+ CompanyId.ToString();
                int itrFlag= SmartOfficePayroll_ExecuteScalarInt(strSql, CloudAccountName);
                // If the company has any rate rows, only that company's rows are searched. When
                // all of them start after the salary month, dt stays empty, every rate stays 0,
                // and both shares come out as 0.
                if (itrFlag >0)
                    SelectQuery = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#" + ">=EffectiveFrom and CompanyId=" + CompanyId.ToString()+ " order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(SelectQuery, "", dt, CloudAccountName);
                if (dt.Rows.Count > 0)
                {
                    EmployeePF = Convert.ToDecimal(dt.Rows[0]["PF_EmployeePercentage"]);
                    EmployeeCutOff = Convert.ToDecimal(dt.Rows[0]["PF_EmployeeCutOff"]);
                    EmployeerPensionFund = Convert.ToDecimal(dt.Rows[0]["PF_Employeer_PensionfundPercentage"]);
                    EmployeerRemaining = Convert.ToDecimal(dt.Rows[0]["PF_Employeer_RemainingPercentage"]);
                    isRestrictEmployeeShare = Convert.ToBoolean(dt.Rows[0]["IsRestrictEmployeeShare"]);
                    isRestrictEmployeeerShare = Convert.ToBoolean(dt.Rows[0]["IsRestrictEmployeerShare"]);
                    // The employer percentage is the sum of the pension-fund and remaining
                    // percentages.
                    EmployeerPF = EmployeerPensionFund + EmployeerRemaining;
                }

                #region newcode
                SelectQuery = "SELECT SalaryStructureId FROM Employees WHERE EmployeeId=" + EmployeeId;
                int StructureId = SmartOfficePayroll_ExecuteScalarInt(SelectQuery, CloudAccountName);
                // Only structure heads whose ValidFrom..ValidTo range contains the salary month
                // are considered.
                SelectQuery = string.Format("SELECT * FROM PRoll_SalaryStructureHeads WHERE SalaryStructureId={0} and #{1}# between ValidFrom and ValidTo",StructureId,SalaryMonth);
                DataTable DTStructureForPayRoll = SmartOfficePayroll_FillDataTable(SelectQuery, CloudAccountName);
                decimal BasicSalary = 0;
                bool isDecimalFloor = true;
                if (DTStructureForPayRoll.Rows.Count > 0)
                {

                    // DataTable.Select filters the already loaded heads in memory to those marked
                    // as PF-dependent.
                    DataRow[] Structuerow = DTStructureForPayRoll.Select("IsPFDependOn=1");
                    foreach (DataRow dr1 in Structuerow)
                    {
                        SelectQuery = "Select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId +
                            " and SalaryMonthYear=#" + SalaryMonth + "# and SalaryHeadId=" + dr1["SalaryHeadId"].ToString();
                        decimal amount = SmartOfficePayroll_ExecuteScalarDecimal(SelectQuery, CloudAccountName);
                        if (amount > 0)
                        {
                            // isDecimalFloor is always true here, so the first branch runs.
                            // Convert.ToInt64 on a decimal rounds to the nearest whole number with
                            // ties to even: 50% of 12345 is 6172.5, which adds 6172.
                            if (isDecimalFloor)
                                BasicSalary = BasicSalary + (decimal)Convert.ToInt64((Convert.ToDecimal(dr1["PFPercentage"]) / 100) * amount);
                            else
                                BasicSalary = BasicSalary + ((Convert.ToDecimal(dr1["PFPercentage"]) / 100) * amount);
                        }
                    }
                    // Shares are computed on the PF base. With base 20000, employee rate 12 and
                    // cutoff 15000, the share is 2400, but when the restriction flag is set it
                    // becomes 15000 * 12 / 100 = 1800. The employer share is capped against the
                    // same employee cutoff under its own flag. If no structure heads are valid for
                    // the month, both shares stay 0.
                    PFEmployeeShare = BasicSalary * EmployeePF / 100;
                    if (isRestrictEmployeeShare == true && BasicSalary > EmployeeCutOff)
                        PFEmployeeShare = EmployeeCutOff * EmployeePF / 100;

                    PFEmployeerShare = BasicSalary * EmployeerPF / 100;
                    if (isRestrictEmployeeerShare == true && BasicSalary > EmployeeCutOff)
                        PFEmployeerShare = EmployeeCutOff * EmployeerPF / 100;
                }
                #endregion
                return Tuple.Create(PFEmployeeShare, PFEmployeerShare);
            }
            return Tuple.Create((decimal)0, (decimal)0);
        }
        public Tuple<decimal, decimal> CalCulateESIFromGrossCTC(string EmployeeId, string SalaryMonth, string CloudAccountName = "")
        {
            EmployeeId = ToSqlNumber(EmployeeId);
            SalaryMonth = ToSqlDate(SalaryMonth);
            DataTable dt = new DataTable();
            // The rate row is selected the same way as for PF, but here it is fetched before the
            // employee's ESI flag is checked.
            string SelectQuery= "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#" + ">=EffectiveFrom order by EffectiveFrom desc";
            int CompanyId = GetCompanyIdByEmployeeId(EmployeeId, CloudAccountName);
            string strSql = "select count(*)  from PRoll_PF_ESICRates where  CompanyId=" + CompanyId.ToString();
            int itrFlag = SmartOfficePayroll_ExecuteScalarInt(strSql, CloudAccountName);
            if (itrFlag > 0)
                SelectQuery = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#" + ">=EffectiveFrom and CompanyId=" + CompanyId.ToString() + " order by EffectiveFrom desc";
            SmartOfficePayroll_FillDataTable(SelectQuery, "", dt, CloudAccountName);
            decimal EmployeeESIPercentage = 0, EmployeerESIPercentage = 0, ESICutOff = 0;


          SelectQuery = "select ISESINo  from Employees where EmployeeId=" + EmployeeId;
            bool isESI = SmartOfficePayroll_ExecuteScalarBool(SelectQuery, CloudAccountName);
            decimal ESIEmployeeShare = 0, ESIEmployeerShare = 0;
            // When ISESINo is false, the method returns (0, 0) and the rate row fetched above is
            // not used.
            if (isESI == true)
            {
                if (dt.Rows.Count > 0)
                {
                    EmployeeESIPercentage = Convert.ToDecimal(dt.Rows[0]["ESIC_EmployeePercentage"]);
                    EmployeerESIPercentage = Convert.ToDecimal(dt.Rows[0]["ESIC_EmployeerPercentage"]);
                    ESICutOff = Convert.ToDecimal(dt.Rows[0]["ESIC_CutOff"]);
                }


                #region newcode
                SelectQuery = "SELECT SalaryStructureId FROM Employees WHERE EmployeeId=" + EmployeeId;
                var StuctureId = SmartOfficePayroll_ExecuteScalarInt(SelectQuery, CloudAccountName);
                SelectQuery = string.Format("SELECT * FROM PRoll_SalaryStructureHeads WHERE SalaryStructureId={0} and #{1}# between ValidFrom and ValidTo", StuctureId, SalaryMonth);
                DataTable DTStructureForPayRoll = SmartOfficePayroll_FillDataTable(SelectQuery, CloudAccountName);
                decimal BasicSalary = 0;
                bool isDecimalFloor = true;
                if (DTStructureForPayRoll.Rows.Count > 0)
                {

                    // Only heads marked ESIC-dependent contribute, each scaled by its own
                    // ESICPercentage and rounded to a whole number as in the PF calculation.
                    DataRow[] Structuerow = DTStructureForPayRoll.Select("IsESICDependOn=1");
                    foreach (DataRow dr1 in Structuerow)
                    {
                        SelectQuery = "Select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId +
                            " and SalaryMonthYear=#" + SalaryMonth + "# and SalaryHeadId=" + dr1["SalaryHeadId"].ToString();
                        decimal amount = SmartOfficePayroll_ExecuteScalarDecimal(SelectQuery, CloudAccountName);
                        if (amount > 0)
                        {
                            if (isDecimalFloor)
                                BasicSalary = BasicSalary + (decimal)Convert.ToInt64((Convert.ToDecimal(dr1["ESICPercentage"]) / 100) * amount);
                            else
                                BasicSalary = BasicSalary + ((Convert.ToDecimal(dr1["ESICPercentage"]) / 100) * amount);
                        }
                    }
                    ESIEmployeeShare = BasicSalary * EmployeeESIPercentage / 100;
                    ESIEmployeerShare = BasicSalary * EmployeerESIPercentage / 100;

                    // The cutoff applies with no restriction flag. With base 25000, cutoff 21000
                    // and employee rate 0.75, the employee share is 157.5. If no rate row was
                    // found, ESICutOff is 0, so any positive base takes this branch and both
                    // shares become 0.
                    if (BasicSalary > ESICutOff)
                    {
                        ESIEmployeeShare = ESICutOff * EmployeeESIPercentage / 100;
                        ESIEmployeerShare = ESICutOff * EmployeerESIPercentage / 100;
                    }
                }


                #endregion
                return Tuple.Create(ESIEmployeeShare, ESIEmployeerShare);
            }
            return Tuple.Create((decimal)0, (decimal)0);
        }
        public decimal CalCulatePTForEmployeeByEmployeeId(string EmployeeId, string SalaryMonth, string CloudAccountName = "")
        {
            // Convert.ToInt32 runs on the raw EmployeeId before any cleaning, so non-numeric text
            // throws here.
            var employee = GetEmployeeDetails(Convert.ToInt32(EmployeeId), CloudAccountName);
            EmployeeId = ToSqlNumber(EmployeeId);
            SalaryMonth = ToSqlDate(SalaryMonth);

            string SelectQuery = "SELECT PTGroupId FROM Companies WHERE CompanyId=" + employee.CompanyId.ToString();
            var ptGroupId = SmartOfficePayroll_ExecuteScalarInt(SelectQuery, CloudAccountName);
            // PT slabs come from the employee's company PT group and are filtered by the
            // employee's Gender text.
            SelectQuery = string.Format("SELECT * FROM PRoll_PTGroupRate WHERE PTGroupId={0}AND Gender='{1}'",ptGroupId,employee.Gender);
            DataTable pTGroupedSalaryRateDt = SmartOfficePayroll_FillDataTable(SelectQuery, CloudAccountName);

            SelectQuery = "SELECT SalaryStructureId FROM Employees WHERE EmployeeId=" + EmployeeId;
            var StuctureId = SmartOfficePayroll_ExecuteScalarInt(SelectQuery, CloudAccountName);
            // Unlike PF and ESI, all of the structure's heads are loaded with no ValidFrom/ValidTo
            // date check.
            SelectQuery = "SELECT * FROM PRoll_SalaryStructureHeads WHERE SalaryStructureId="+ StuctureId;
            DataTable StructureAllSalaryHeadDataTable = SmartOfficePayroll_FillDataTable(SelectQuery, CloudAccountName);
            bool isDecimalFloor = true;
            decimal TotalGross = 0;
            if (StructureAllSalaryHeadDataTable.Rows.Count > 0) //Get the value of each sasalary head from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails in current month 
            {
                DataRow[] Structuerow = StructureAllSalaryHeadDataTable.Select("IsPTDependOn=1");
                foreach (DataRow dr in Structuerow)
                {
                    SelectQuery = "Select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + 
                        " and SalaryMonthYear=#" + SalaryMonth+ "# and SalaryHeadId="+ dr["SalaryHeadId"].ToString();
                    decimal amount = SmartOfficePayroll_ExecuteScalarDecimal(SelectQuery, CloudAccountName);
                    if (amount > 0)
                    {
                        // Each PT-dependent head amount is rounded to a whole number (ties to
                        // even) before being added to the gross.
                        if (isDecimalFloor==true)
                            TotalGross = TotalGross + (decimal)Convert.ToInt64(amount);
                        else
                        TotalGross = TotalGross + amount;
                    }
                }
                // The first slab in returned row order wins: the gross must lie within
                // MiniumSlab..MaxiumSlab inclusive and also exceed the PTRate itself. For example,
                // slab 10001..15000 at rate 150 with a gross of 12000 returns 150. With no ORDER
                // BY in the query, overlapping slabs resolve by whatever order the query returns.
                foreach (DataRow dr in pTGroupedSalaryRateDt.Rows)
                {
                    decimal Minimum_Slab = Convert.ToDecimal(dr["MiniumSlab"]);
                    decimal Maximum_Slab = Convert.ToDecimal(dr["MaxiumSlab"]);
                    decimal PT_Salary = Convert.ToDecimal(dr["PTRate"]);
                    if (TotalGross > PT_Salary && TotalGross >= Minimum_Slab && TotalGross <= Maximum_Slab)
                    {
                        return PT_Salary;
                    }
                }

            }


            // Returned when the structure has no heads or no slab matches the gross.
            return 0;
        }
        public DataTable GetEmployeeActualPresentDaysByEmployeeIdAndSalaryMonthYear(string EmployeeId, string SalaryMonthYear)
        {
            // SalaryMonthYear is compared as a quoted string with single quotes doubled, and null
            // becomes an empty string. Only rows flagged IsOverrideValue=1 are returned.
            string SelectQuery = "select * from PRoll_EmployeeActualPresentDays where SalaryMonthYear='"+(SalaryMonthYear ?? "").Replace("'", "''")+ "' and EmployeeId="+ToSqlNumber(EmployeeId)+ " and IsOverrideValue=1";
            return SmartOfficePayroll_ReturnDataTable(SelectQuery);
        }


    }
}
