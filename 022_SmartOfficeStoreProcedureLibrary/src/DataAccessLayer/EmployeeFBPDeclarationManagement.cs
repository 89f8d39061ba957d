/*
 * Computes and stores per-employee, per-salary-head benefit entitlements and declarations against
 * the PRoll_* payroll tables, using SQL built from strings and run through the base class helpers.
 * GetBPDeclaration sums each month's actual earnings or earned month-wise FBP plus arrears, caps
 * each month at a non-taxable upper limit, projects the remaining months from the last earning
 * month, and joins the stored declaration row. GetBPDeclarationList narrows that result to one
 * employee. UpdateEmployeeFBPDeclarationMonthly recomputes a yearly entitlement with its own
 * month-by-month rules, clamps the declared annual amount to it, and upserts
 * PRoll_EmployeeFBPMonthly. InsertEmployeeArrearAmount replaces a month's arrears and shifts the
 * stored entitlement by the difference. Most methods bracket their work with OpenConnection and
 * CloseConnection.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using EmployeeFBPDeclarationMonthly = SmartOfficeStoreProcedureLibrary.Models.EmployeeFBPDeclarationMonthly;
using EmployeeFBPDeclaration = SmartOfficeStoreProcedureLibrary.Models.EmployeeFBPDeclaration;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    /// <summary>
    /// Data-access manager built on DatabaseGlobal. Each public method works from its arguments and
    /// the database alone, so calls may come in any order. The tenant context and session user are
    /// handed on to every helper manager it creates.
    /// </summary>
    public class EmployeeFBPDeclarationManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so that helper managers created inside methods, such as SalaryHeadManagement,
        /// AssignSalaryHeadsManagement and EmployeeManagement, run against the same tenant as this
        /// instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user forwarded to helper managers together with the tenant context. It may be
        /// null, because the constructor parameter defaults to null.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once in the constructor with the same tenant and user. The two update methods
        /// that take declaration objects use it to record the object after the write.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Both arguments are optional, so a default-constructed instance passes null to the base
        /// class and to every helper manager it creates.
        /// </summary>
        public EmployeeFBPDeclarationManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Builds one row per active employee and per qualifying salary head. EntitledAmount is the
        /// capped monthly amounts already earned in the financial year plus a projection for the
        /// months after the last earning month. The stored yearly, declared and actual amounts for
        /// that employee, head and year are then joined in, with zero where no stored row exists.
        /// </summary>
        public DataTable GetBPDeclaration(string FBPType, int FinancialYear, int RecordPerPage = 0, string EmployeeFilterExpression = "")
        {
            // Column order matters here. The Rows.Add call further down fills these columns by
            // position, so EntitledAmount lands in YearlyTotalEntitlement and the stored
            // YearlyTotalAmount lands in the long column after it.
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("EmployeeFBPMonthlyId", typeof(int));
            dtResult.Columns.Add("EmployeeId", typeof(int));
            dtResult.Columns.Add("SalaryHeadId", typeof(int));
            dtResult.Columns.Add("EmployeeCode", typeof(string));
            dtResult.Columns.Add("EmployeeName", typeof(string));
            dtResult.Columns.Add("SalaryHeadName", typeof(string));
            dtResult.Columns.Add("YearlyTotalEntitlement", typeof(string));
            dtResult.Columns.Add("YearlyTotalAmount", typeof(long));
            dtResult.Columns.Add("FBPDeclaredAmount", typeof(long));
            dtResult.Columns.Add("FinancialYear", typeof(string));
            dtResult.Columns.Add("YearlyActualAmount", typeof(long));
            DataTable dtResultSource = new DataTable();
            DataTable dtDeclaration = new DataTable();
            DataTable dtSalaryHeads = new DataTable();
            string sql = "select * from Employees where RecordStatus=1";
            // The filter is appended after " and ", so it must be a complete SQL predicate on
            // Employees columns. GetBPDeclarationList passes a predicate of the form
            // "EmployeeId=5".
            if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
                sql += " and " + EmployeeFilterExpression;
            // Rewrites the query prefix to limit the row count. With RecordPerPage 50 the query
            // becomes "Select top 50 * from Employees where RecordStatus=1 ...". A value of 0 or
            // less leaves the query unlimited.
            if (RecordPerPage > 0)
                sql = sql = sql.Replace("select * from", "Select top " + RecordPerPage.ToString() + " * from");
            SmartOfficePayroll_FillDataTable(sql, "", dtResultSource, "");
            // Only heads of the requested FBPType that are FBP heads and accept declarations are
            // included. Single quotes in the type are doubled so the value stays inside its string
            // literal.
            sql = "select * from Proll_SalaryHeads where FBPType='" + (FBPType ?? "").Replace("'", "''") + "' and IsFBP=1 and IsAcceptDeclaration=1";
            SmartOfficePayroll_FillDataTable(sql, "", dtSalaryHeads, "");
            // Loads every stored declaration row for all employees and years in one query. The
            // loop below then looks rows up in memory with DataTable.Select instead of querying
            // once per pair.
            sql = "select EmployeeFBPMonthlyId,EmployeeId,SalaryHeadId,YearlyTotalAmount,FBPDeclaredAmount,FinancialYear,YearlyActualAmount from PRoll_EmployeeFBPMonthly";
            SmartOfficePayroll_FillDataTable(sql, "", dtDeclaration, "");
            foreach (DataRow drEmployee in dtResultSource.Rows)
            {
                int EmployeeId = Convert.ToInt32(drEmployee["EmployeeId"]);
                string EmployeeCode = Convert.ToString(drEmployee["EmployeeCode"]);
                string EmployeeName = Convert.ToString(drEmployee["EmployeeName"]);
                // A null structure id becomes 0. A non-null value is read through Convert.ToInt16,
                // so it must fit the Int16 range or the conversion throws.
                int SalaryStructureId = drEmployee["SalaryStructureId"] == DBNull.Value ? 0 : Convert.ToInt16(drEmployee["SalaryStructureId"]);
                foreach (DataRow drSalaryHeads in dtSalaryHeads.Rows)
                {
                    int SalaryHeadId = Convert.ToInt32(drSalaryHeads["SalaryHeadId"]);
                    string SalaryHeadName = Convert.ToString(drSalaryHeads["SalaryHeadName"]);
                    decimal EntitledAmount = 0;
                    SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                    string FinancialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
                    string FinancialYearEndDate = CommonFunction.GetFinancialYearEndYearDateByYear(FinancialYear);
                    string FinancialYearCurrentDate = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
                    // A null SalaryCalculateFrom becomes the fixed fallback date in the literal.
                    // When that date is later than FYEndDate, the month loop below runs zero times
                    // and CalcAmount stays 0.
                    DateTime SalaryCalculateFrom = Convert.ToDateTime(drEmployee["SalaryCalculateFrom"] == DBNull.Value ? "3000-01-01" : drEmployee["SalaryCalculateFrom"]);
                    DateTime FYComDate = Convert.ToDateTime(FinancialYearBeginDate);
                    DateTime FYEndDate = Convert.ToDateTime(FinancialYearCurrentDate);
                    // The non-taxable limit is looked up with the unshifted financial-year begin
                    // date, before the check below can move FYComDate forward to
                    // SalaryCalculateFrom.
                    decimal NonTax = objSalaryHeadManagement.GetNonTaxableUpperLimitBySalaryHead(SalaryStructureId, FYComDate.ToString("yyyy-MM-dd"), SalaryHeadId);
                    decimal CalcAmount = 0;
                    // For an employee whose salary calculation starts mid-year, counting begins at
                    // that start date. The later LastFBPDate query also uses the shifted
                    // FinancialYearBeginDate as its lower bound.
                    if (SalaryCalculateFrom > FYComDate)
                    {
                        FYComDate = SalaryCalculateFrom;
                        FinancialYearBeginDate = Convert.ToDateTime(SalaryCalculateFrom).ToString("yyyy-MM-dd");
                    }
                    // Steps one month at a time, inclusive of FYEndDate. Each step reuses the day
                    // of month of the starting date, so a start on the 15th queries the 15th of
                    // each later month.
                    for (var dt = FYComDate; dt <= FYEndDate; dt = dt.AddMonths(1))
                    {
                        decimal SalaryAmt = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)   from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear = #" + dt.ToString("yyyy-MM-dd") + "#");
                        decimal ArrearAmt = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ArrearAmount)   from PRoll_EmployeeArrearAmount where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and ArrearEarnedMonth = #" + dt.ToString("yyyy-MM-dd") + "#");
                        // The earned month-wise FBP table is used only when the actual earning sum
                        // for that month is zero. Arrears are added either way.
                        if (SalaryAmt == 0)
                            SalaryAmt = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount)   from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear = #" + dt.ToString("yyyy-MM-dd") + "#");
                        decimal CurrentMonthAmount = ArrearAmt + SalaryAmt;
                        // Caps each month separately. With NonTax 2000, a month of 1500 salary
                        // plus 1000 arrears counts as 2000. A NonTax of 0 disables the cap.
                        if (CurrentMonthAmount > NonTax && NonTax > 0)
                            CurrentMonthAmount = NonTax;
                        CalcAmount = CalcAmount + CurrentMonthAmount;
                    }
                    // Finds the latest month in the window that has an actual earning row for this
                    // head. The fixed rate for that month becomes the basis for projecting the
                    // remaining months.
                    DateTime LastFBPDate = SmartOfficePayroll_ExecuteScalarDateTime("select Top 1 SalaryMonthYear   from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear between #" + FinancialYearBeginDate + "# and #" + FinancialYearEndDate + "# order by SalaryMonthYear desc");
                    decimal FBPAmount = 0;
                    // The rate is read only when LastFBPDate's year is not the compared value.
                    // When it matches, FBPAmount stays 0 and LastFBPDate is reset to the month
                    // before SalaryCalculateFrom.
                    if (LastFBPDate.Year != 1900)
                        FBPAmount = SmartOfficePayroll_ExecuteScalarDecimal("select top 1 SalaryHeadAmount   from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear = #" + LastFBPDate.ToString("yyyy-MM-dd") + "#");
                    if (LastFBPDate.Year == 1900)
                        LastFBPDate = SalaryCalculateFrom.AddMonths(-1);
                    if (FBPAmount > NonTax && NonTax > 0)
                        FBPAmount = NonTax;
                    // Projects the capped rate over the months left. If DateDiff_int returns 3 and
                    // the rate is 2000, FBPAmount becomes 6000. A return of 15 is clamped to 12,
                    // giving 24000, and a return of 0 or less zeroes the projection.
                    int MonthsCount = CommonFunction.DateDiff_int(DateInterval.Month, LastFBPDate.ToString("yyyy-MM-dd"), FinancialYearCurrentDate);
                    if (MonthsCount > 12)
                        MonthsCount = 12;
                    if (MonthsCount > 0)
                        FBPAmount = FBPAmount * Convert.ToDecimal(MonthsCount);
                    else
                        FBPAmount = 0;
                    EntitledAmount = CalcAmount + FBPAmount;
                    // Any matching stored rows are filtered here, but only the first one is used.
                    // When none match, every stored amount and the id stay 0.
                    DataRow[] drDecTemp = dtDeclaration.Select("EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and FinancialYear=" + FinancialYear.ToString());
                    DataRow drDec = drDecTemp.FirstOrDefault();
                    decimal Amt = 0, DecAmt = 0, ActualAmt = 0;
                    int EmployeeFBPMonthlyId = 0;
                    if (drDec != null)
                    {
                        Amt = drDec["YearlyTotalAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drDec["YearlyTotalAmount"]);
                        EmployeeFBPMonthlyId = drDec["EmployeeFBPMonthlyId"] == DBNull.Value ? 0 : Convert.ToInt32(drDec["EmployeeFBPMonthlyId"]);
                        DecAmt = drDec["FBPDeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drDec["FBPDeclaredAmount"]);
                        ActualAmt = drDec["YearlyActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drDec["YearlyActualAmount"]);
                    }
                    dtResult.Rows.Add(EmployeeFBPMonthlyId, EmployeeId, SalaryHeadId, EmployeeCode, EmployeeName, SalaryHeadName, EntitledAmount, Amt, DecAmt, FinancialYear, ActualAmt);
                }
            }
            try
            {
                OpenConnection();
            }
            finally
            {
                CloseConnection();
            }
            return dtResult;
        }
        /// <summary>
        /// Reuses GetBPDeclaration with an EmployeeId predicate and no row limit. The resulting
        /// rows are converted into model objects with CommonFunction.ConvertDataTable.
        /// </summary>
        public List<EmployeeFBPDeclarationMonthly> GetBPDeclarationList(string FBPType, int EmployeeId, int FinancialYear)
        {
            List<EmployeeFBPDeclarationMonthly> objLst = new List<EmployeeFBPDeclarationMonthly>();
            string sql = "EmployeeId=" + EmployeeId.ToString();
            DataTable Result = GetBPDeclaration(FBPType, FinancialYear, 0, sql);
            objLst = CommonFunction.ConvertDataTable<EmployeeFBPDeclarationMonthly>(Result);
            return objLst;
        }
        /// <summary>
        /// Updates the declaration row matched by EmployeeId, SalaryHeadId and EffectiveFrom. The
        /// key columns are rewritten with the same values, so only ProofSubmittedAmount,
        /// LatsUpdatedOn and Remarks change. The audit entry is written inside the try block, so
        /// the connection is closed even when logging throws.
        /// </summary>
        public void UpdateEmployeeFBPDeclaration(EmployeeFBPDeclaration objEmployeeFBPDeclaration)
        {
            try
            {
                OpenConnection();
                string sql = "UPDATE PRoll_EmployeeFBPDeclaration SET    EmployeeId = " + objEmployeeFBPDeclaration.EmployeeId.ToString() + ", SalaryHeadId = " + objEmployeeFBPDeclaration.SalaryHeadId.ToString() + ", ProofSubmittedAmount =  " + objEmployeeFBPDeclaration.ProofSubmittedAmount.ToString() + ", EffectiveFrom =  " + objEmployeeFBPDeclaration.EffectiveFrom.ToString() + ", LatsUpdatedOn = " + objEmployeeFBPDeclaration.LatsUpdatedOn.ToString() + ",Remarks='" + (objEmployeeFBPDeclaration.Remarks ?? "").Replace("'", "''") + "' WHERE  EmployeeId =  " + objEmployeeFBPDeclaration.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclaration.SalaryHeadId.ToString() + " and EffectiveFrom=" + objEmployeeFBPDeclaration.EffectiveFrom.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(sql);
                objAuditLogManagement.AddAuditLogEntry(objEmployeeFBPDeclaration, null, "", "", "", 0);
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Recomputes the yearly entitlement for one employee and head, then clamps AnnualDeclared
        /// on the passed object to it, so the caller sees the clamped value. Finally it inserts or
        /// updates the PRoll_EmployeeFBPMonthly row for that year and writes an audit entry.
        /// </summary>
        public void UpdateEmployeeFBPDeclarationMonthly(EmployeeFBPDeclarationMonthly objEmployeeFBPDeclarationMonthly)
        {
            try
            {
                OpenConnection();
                decimal FYTotalAmount = 0, CalcAmount = 0;
                string FinancialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(objEmployeeFBPDeclarationMonthly.FinancialYear);
                string FinancialYearEndDate = CommonFunction.GetFinancialYearEndYearDateByYear(objEmployeeFBPDeclarationMonthly.FinancialYear);

                string FinancialYearBeginDate1 = CommonFunction.GetFinancialYearBeginDateByYear(objEmployeeFBPDeclarationMonthly.FinancialYear);
                string FinancialYearEndDate1 = CommonFunction.GetFinancialYearEndYearDateByYear(objEmployeeFBPDeclarationMonthly.FinancialYear);
                AssignSalaryHeadsManagement objAssignSalaryheadManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                EmployeeManagement objEmpMgmt = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The employee record supplies SalaryStructureId for the limit lookups and
                // SalaryCalculateFrom for the month count further down.
                Employee objEmployee = objEmpMgmt.GetEmployeeDetails(objEmployeeFBPDeclarationMonthly.EmployeeId);
                DateTime fromdt = Convert.ToDateTime(FinancialYearBeginDate);
                DateTime todt = Convert.ToDateTime(FinancialYearEndDate);
                for (var dt = fromdt; dt <= todt; dt = dt.AddMonths(1))
                {
                    string SQL = "select 1 from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId= " + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + " and SalaryMonthYear =#" + dt.ToString("yyyy-MM-dd") + "#";
                    int Execute = SmartOfficePayroll_ExecuteScalarInt(SQL);
                    // A month with an earned FBP row adds that month's FBP sum plus arrears
                    // without any cap. Any other scalar result falls through to the
                    // salary-processed checks in the else branch.
                    if (Execute == 1)
                    {
                        string FBPSQl = "select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId= " + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + " and SalaryMonthYear =#" + dt.ToString("yyyy-MM-dd") + "#";
                        CalcAmount = CalcAmount + SmartOfficePayroll_ExecuteScalarDecimal(FBPSQl);
                        string ArrearSql = "select  SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + " and ArrearEarnedMonth = #" + dt.ToString("yyyy-MM-dd") + "#";
                        CalcAmount = CalcAmount + SmartOfficePayroll_ExecuteScalarDecimal(ArrearSql);
                    }
                    else
                    {
                        string ActualSal = "select 1  from PRoll_ActualEmployeePF_ESI_PT_Deductions  where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + "  and SalaryMonthYear =#" + dt.ToString("yyyy-MM-dd") + "#";
                        int ActSalGen = SmartOfficePayroll_ExecuteScalarInt(ActualSal);
                        decimal Amt = 0;
                        // When a deduction row exists for the month, the actual earning amount of
                        // this head plus arrears is used. Otherwise the month-wise FBP amount for
                        // that month is taken, or else the latest month-wise amount in the
                        // financial year.
                        if (ActSalGen == 1)
                        {
                            string FBPSqlCurr = "select SalaryHeadAmount  from PRoll_EmployeeActualEarningSalaryHeads  where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + "  and SalaryMonthYear =#" + dt.ToString("yyyy-MM-dd") + "#";
                            Amt = SmartOfficePayroll_ExecuteScalarDecimal(FBPSqlCurr);
                            string ArrearSql = "select  SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + " and ArrearEarnedMonth = #" + dt.ToString("yyyy-MM-dd") + "#";
                            decimal ArrearAmt = SmartOfficePayroll_ExecuteScalarDecimal(ArrearSql);
                            Amt = Amt + ArrearAmt;
                        }
                        else
                        {
                            string FBPSql = "select 1 from PRoll_EmployeeFBPMonthWise  where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + "  and SalaryMonthYear = #" + dt.ToString("yyyy-MM-dd") + "#";
                            int FBPGen = SmartOfficePayroll_ExecuteScalarInt(FBPSql);
                            if (FBPGen == 1)
                            {
                                string FBPSqlCurr = "select FBPAmount from PRoll_EmployeeFBPMonthWise  where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + "  and SalaryMonthYear = #" + dt.ToString("yyyy-MM-dd") + "#";
                                Amt = SmartOfficePayroll_ExecuteScalarDecimal(FBPSqlCurr);
                            }
                            else
                            {
                                string FBPSqlPrev = "select top 1 FBPAmount from PRoll_EmployeeFBPMonthWise  where EmployeeId=" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + "  and SalaryMonthYear between #" + FinancialYearBeginDate + "# and #" + todt.ToString("yyyy-MM-dd") + "# order by SalaryMonthYear desc";
                                Amt = SmartOfficePayroll_ExecuteScalarDecimal(FBPSqlPrev);
                            }
                        }
                        // The limit is fetched on each month of the loop. A positive limit caps
                        // only these non-earned months; with a limit of 1500, an amount of 1800
                        // counts as 1500.
                        int NonTax = objAssignSalaryheadManagement.GetNonTaxableUpperLimit(objEmployee.SalaryStructureId, objEmployeeFBPDeclarationMonthly.SalaryHeadId);
                        if (NonTax > 0 && Amt > NonTax)
                            Amt = NonTax;
                        CalcAmount = CalcAmount + Amt;
                    }
                }
                DateTime FYEnddate = Convert.ToDateTime(FinancialYearEndDate1);
                FYTotalAmount = CalcAmount;
                // Counts months from the employee's SalaryCalculateFrom to the financial-year end,
                // clamped to 12. Unlike GetBPDeclaration, the count is not forced to zero when it
                // is negative.
                int NoOfMonths = CommonFunction.DateDiff_int(DateInterval.Month, objEmployee.SalaryCalculateFrom, FYEnddate);
                if (NoOfMonths > 12)
                    NoOfMonths = 12;
                int NonTax1 = objAssignSalaryheadManagement.GetNonTaxableUpperLimit(objEmployee.SalaryStructureId, objEmployeeFBPDeclarationMonthly.SalaryHeadId);
                // Yearly ceiling equals the limit times the months counted. With NonTax1 1500 and
                // 12 months it is 18000, so a CalcAmount of 20000 is stored as 18000, and an
                // AnnualDeclared of 19000 is cut to 18000.
                int LastMonthAmt = NonTax1 * NoOfMonths;

                if (FYTotalAmount > LastMonthAmt && NonTax1 > 0)
                    FYTotalAmount = LastMonthAmt;
                // This clamp runs even when NonTax1 is 0 and the total was left uncapped.
                if (objEmployeeFBPDeclarationMonthly.AnnualDeclared > FYTotalAmount)
                    objEmployeeFBPDeclarationMonthly.AnnualDeclared = FYTotalAmount;
                // Upsert keyed by EmployeeId, SalaryHeadId and FinancialYear. Any count above zero
                // updates every matching row, and a count of zero inserts a new one.
                string sql = "SELECT COUNT(*) FROM PRoll_EmployeeFBPMonthly WHERE  EmployeeId =  " + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + " and FinancialYear=" + objEmployeeFBPDeclarationMonthly.FinancialYear.ToString() + " ";
                int UpdateCount = SmartOfficePayroll_ExecuteScalarInt(sql);
                if (UpdateCount > 0)
                {
                    string UpdateSql = " UPDATE PRoll_EmployeeFBPMonthly SET FBPDeclaredAmount=" + objEmployeeFBPDeclarationMonthly.FBPDeclaredAmount.ToString() + ",YearlyTotalEntitlement = " + FYTotalAmount.ToString() + ", YearlyTotalAmount = " + objEmployeeFBPDeclarationMonthly.AnnualDeclared.ToString() + ",Remarks= '" + (objEmployeeFBPDeclarationMonthly.Remarks ?? "").Replace("'", "''") + "',YearlyActualAmount=" + objEmployeeFBPDeclarationMonthly.YearlyActualAmount.ToString() + "  WHERE  EmployeeId =  " + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + " and SalaryHeadId=" + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + " and FinancialYear=" + objEmployeeFBPDeclarationMonthly.FinancialYear.ToString() + " ";
                    SmartOfficePayroll_ExecuteNonQuery(UpdateSql);
                }
                else
                {
                    string InsertSql = "insert into PRoll_EmployeeFBPMonthly(EmployeeId, SalaryHeadId, YearlyTotalEntitlement, YearlyTotalAmount, FinancialYear, Remarks,FBPDeclaredAmount,YearlyActualAmount) Values  (" + objEmployeeFBPDeclarationMonthly.EmployeeId.ToString() + "," + objEmployeeFBPDeclarationMonthly.SalaryHeadId.ToString() + ",'" + FYTotalAmount.ToString() + "','" + objEmployeeFBPDeclarationMonthly.AnnualDeclared.ToString() + "','" + objEmployeeFBPDeclarationMonthly.FinancialYear.ToString() + "','" + (objEmployeeFBPDeclarationMonthly.Remarks ?? "").Replace("'", "''") + "'," + objEmployeeFBPDeclarationMonthly.FBPDeclaredAmount.ToString() + "," + objEmployeeFBPDeclarationMonthly.YearlyActualAmount.ToString() + ")";
                    SmartOfficePayroll_ExecuteNonQuery(InsertSql);
                }
                objAuditLogManagement.AddAuditLogEntry(objEmployeeFBPDeclarationMonthly, null, "", "", "", 0);
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Overload that writes only YearlyActualAmount to the existing rows for the key.
        /// SalaryHeadId is parsed with int.Parse, so a non-numeric string throws FormatException
        /// before any update runs, and a missing row is left missing.
        /// </summary>
        public void UpdateEmployeeFBPDeclarationMonthly(int EmployeeId, string SalaryHeadId, int FinancialYear, decimal Amount)
        {
            try
            {
                OpenConnection();
                string sql = "Update PRoll_EmployeeFBPMonthly set YearlyActualAmount=" + Amount.ToString() + " where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + int.Parse(SalaryHeadId).ToString() + " and FinancialYear=" + FinancialYear.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sql);
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Replaces the arrears for one employee, head and earned month with a single row.
        /// ArrearRefMonth is set to the earned month.
        /// </summary>
        public void InsertEmployeeArrearAmount(int EmployeeId, int SalaryHeadId, decimal ArrearAmount, DateTime ArrearEarnedMonth)
        {
            try
            {
                OpenConnection();
                // The year key used to find the monthly declaration row is the calendar year of
                // the arrear month. It does not go through the financial-year helpers.
                string FinancialYear = ArrearEarnedMonth.ToString("yyyy");
                // The old sum must be read before the delete below. If the old rows total 300 and
                // the new amount is 500, the stored entitlement rises by 200, and a new amount of
                // 100 lowers it by 200.
                decimal OldArrearAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and ArrearEarnedMonth='" + ArrearEarnedMonth.ToString("yyyy-MM-dd") + "'");
                string sql1 = "delete from PRoll_EmployeeArrearAmount where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and ArrearEarnedMonth='" + ArrearEarnedMonth.ToString("yyyy-MM-dd") + "'";
                SmartOfficePayroll_ExecuteNonQuery(sql1);

                string sql = "insert into PRoll_EmployeeArrearAmount(EmployeeId,SalaryHeadId,ArrearAmount,ArrearRefMonth,ArrearEarnedMonth) Values(" + EmployeeId.ToString() + "," + SalaryHeadId.ToString() + "," + ArrearAmount.ToString() + ",'" + ArrearEarnedMonth.ToString("yyyy-MM-dd") + "','" + ArrearEarnedMonth.ToString("yyyy-MM-dd") + "')";
                SmartOfficePayroll_ExecuteNonQuery(sql);
                string SQl = "SELECT COUNT(*) FROM PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear + " and SalaryHeadId=" + SalaryHeadId.ToString() + " ";
                int cnt = SmartOfficePayroll_ExecuteScalarInt(SQl);
                // The entitlement is adjusted only when a declaration row already exists. With no
                // row, the arrear is stored and no declaration row is created.
                if (cnt > 0)
                {
                    string sql3 = " update PRoll_EmployeeFBPMonthly set YearlyTotalEntitlement=YearlyTotalEntitlement+(" + (ArrearAmount - OldArrearAmount).ToString() + ") where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear + " and SalaryHeadId=" + SalaryHeadId.ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sql3);
                }
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Removes one declaration row by its id. An id with no matching row changes nothing.
        /// </summary>
        public void DeleteFBPDeclarationMonthly(long EmployeeFBPMonthlyId)
        {
            string sql = "Delete from PRoll_EmployeeFBPMonthly where  EmployeeFBPMonthlyId=" + EmployeeFBPMonthlyId.ToString();
            SmartOfficePayroll_ExecuteNonQuery(sql);
        }
        /// <summary>
        /// Lists an employee's declarations for one financial year. A union all joins Yearly-type
        /// heads, which also need IsPayRemainingAmountTaxableAtEnd, with Monthly-type heads, which
        /// also need an active employee record.
        /// </summary>
        public List<EmployeeFBPDeclaration> GetEmployeeFBPDeclarationDetails(int EmployeeId, string EffectiveFrom)
        {
            DataSet dsRecord = new DataSet();
            List<EmployeeFBPDeclaration> objLst = new List<EmployeeFBPDeclaration>();
            try
            {
                OpenConnection();
                // Parsing the value as an integer before splicing it into the query makes a
                // non-numeric EffectiveFrom throw FormatException. In that case no query runs.
                string FinancialYearValue = int.Parse(EffectiveFrom).ToString();
                string Query = "SELECT PRoll_SalaryHeads.SalaryHeadName,PRoll_SalaryHeads.SalaryHeadId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode,PRoll_EmployeeFBPYearly.YearlyTotalEntitlement as AnnualEntitlement,PRoll_EmployeeFBPYearly.YearlyTotalAmount as AnnualDeclared FROM PRoll_EmployeeFBPYearly right JOIN  PRoll_SalaryHeads ON PRoll_EmployeeFBPYearly.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN Employees ON PRoll_EmployeeFBPYearly.EmployeeId = Employees.EmployeeId where PRoll_EmployeeFBPYearly.EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYearValue + " and IsProfSubmissionRequired=1 and IsPayRemainingAmountTaxableAtEnd=1 and IsFBP=1 and FBPType='Yearly' and IsAcceptDeclaration=1 union all  SELECT     PRoll_SalaryHeads.SalaryHeadName,PRoll_SalaryHeads.SalaryHeadId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode,PRoll_EmployeeFBPMonthly.YearlyTotalEntitlement as AnnualEntitlement,PRoll_EmployeeFBPMonthly.YearlyTotalAmount as AnnualDeclared FROM PRoll_EmployeeFBPMonthly right JOIN PRoll_SalaryHeads ON PRoll_EmployeeFBPMonthly.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN  Employees ON PRoll_EmployeeFBPMonthly.EmployeeId = Employees.EmployeeId where  Employees.RecordStatus=1 and  PRoll_EmployeeFBPMonthly.EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYearValue + "  and IsProfSubmissionRequired=1  and IsFBP=1 and FBPType='Monthly' and IsAcceptDeclaration=1";
                SmartOfficePayroll_FillDataset(Query, "", dsRecord);
                objLst = CommonFunction.ConvertDataTable<EmployeeFBPDeclaration>(dsRecord.Tables[0]);
            }
            finally
            {
                // The list has already been converted from the table, so disposing the DataSet
                // here does not affect the result.
                dsRecord.Dispose();
                CloseConnection();
            }
            return objLst;
        }
        /// <summary>
        /// Returns the same two groups as a DataTable with the year compared as a quoted literal.
        /// Only the Monthly query selects FBPDeclaredAmount, so the merged Yearly rows carry null
        /// in that column. Monthly rows come first in the result.
        /// </summary>
        public DataTable GetEmployeeFBPDeclarationDetailsDataTable(int EmployeeId, string EffectiveFrom)
        {
            DataSet dsRecord = new DataSet();
            List<EmployeeFBPDeclaration> objLst = new List<EmployeeFBPDeclaration>();
            try
            {
                OpenConnection();
                string Query = "SELECT PRoll_SalaryHeads.SalaryHeadName,PRoll_SalaryHeads.SalaryHeadId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode,PRoll_EmployeeFBPYearly.YearlyTotalEntitlement as AnnualEntitlement,PRoll_EmployeeFBPYearly.YearlyTotalAmount as AnnualDeclared FROM PRoll_EmployeeFBPYearly right JOIN PRoll_SalaryHeads ON PRoll_EmployeeFBPYearly.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN Employees ON PRoll_EmployeeFBPYearly.EmployeeId = Employees.EmployeeId where PRoll_EmployeeFBPYearly.EmployeeId= " + EmployeeId.ToString() + " and FinancialYear='" + (EffectiveFrom ?? "").Replace("'", "''") + "' and IsProfSubmissionRequired=1 and IsPayRemainingAmountTaxableAtEnd=1 and IsFBP=1 and FBPType='Yearly' and IsAcceptDeclaration=1";
                DataTable dtYearly = new DataTable();
                SmartOfficePayroll_FillDataTable(Query, "", dtYearly);
                string YearMonthly = "SELECT PRoll_SalaryHeads.SalaryHeadName,PRoll_SalaryHeads.SalaryHeadId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, PRoll_EmployeeFBPMonthly.YearlyTotalEntitlement as AnnualEntitlement,PRoll_EmployeeFBPMonthly.YearlyTotalAmount as AnnualDeclared,FBPDeclaredAmount FROM PRoll_EmployeeFBPMonthly right JOIN PRoll_SalaryHeads ON PRoll_EmployeeFBPMonthly.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN Employees ON PRoll_EmployeeFBPMonthly.EmployeeId = Employees.EmployeeId where PRoll_EmployeeFBPMonthly.EmployeeId=" + EmployeeId.ToString() + " and FinancialYear='" + (EffectiveFrom ?? "").Replace("'", "''") + "' and IsProfSubmissionRequired=1  and IsFBP=1 and FBPType='Monthly' and IsAcceptDeclaration=1  ";
                DataTable dtMonthly = new DataTable();
                SmartOfficePayroll_FillDataTable(YearMonthly, "", dtMonthly);
                // Merge appends the Yearly rows into dtMonthly and adds any columns dtYearly has
                // that dtMonthly lacks. dtMonthly is then the only table in dsRecord.
                dtMonthly.Merge(dtYearly);
                dsRecord.Tables.Add(dtMonthly);
            }
            finally
            {
                // Disposing the DataSet does not remove its tables, so Tables[0] is still returned
                // after the finally block.
                dsRecord.Dispose();
                CloseConnection();
            }
            return dsRecord.Tables[0];
        }
    }
}
