/*
 * Loads everything the payroll recalculation needs for one salary month and for the employees
 * picked by a SQL predicate, and caches it in the class's fields. Most results are in-memory
 * dictionaries keyed by employee id, company, state, salary structure, rotation, or an (employee,
 * head) tuple. It first works out the month bounds, sets a few null columns, reads company payroll
 * settings and the payroll month record, and throws if attendance for that month is locked. The
 * financial year and payroll period are computed early and feed most later queries, so the
 * sections must run in this order. Nothing is returned; the rest of the recalculation reads the
 * fields this method fills.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using SmartOfficeStoreProcedureLibrary;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize:DatabaseGlobal
    {
        /// <summary>
        /// Fills the Master_ dictionaries and lookup tables for SalaryMonthDateTime, which must be
        /// set before the call. empInClause is inserted verbatim after WHERE or AND in every
        /// per-employee query, so it must be a valid predicate for each of those tables.
        /// CloudAccountName is passed only to getDataGridRecordsWithSQL. Any query error or
        /// duplicate key throws out of the method. Dictionaries assigned before that point keep
        /// their new contents, and later ones keep their previous values.
        /// </summary>
        private void LoadAlMasterTableAndDictionary(string empInClause,string CloudAccountName)
        {
            #region Set Variables
            // CurrentUserName is refreshed from the session login only in cloud mode; otherwise it
            // keeps whatever value it already had.
            if (DatabaseGlobal.IsCloudApp)
            CurrentUserName = objSessionSystemUser.LoginName;
            // Builds the last calendar day of the salary month as text: for month 4 the yyyy-04
            // prefix is followed by -30, and for month 2 of a leap year by -29. This end day is
            // the upper bound of the between-ranges in the month-scoped queries near the end.
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString();
            SalaryMonthVarchar = "";
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString();
            // The same day count as a number, for example 31 for month 1.
            DaysInMonth = DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);
            // Company ids that are null in the PF/ESIC rate table become 0 before anything is
            // read. This lets the rate rows loaded later be keyed with Field<int>("CompanyId"),
            // which throws on a null. The update runs even when the month turns out to be locked
            // below.
            string query = "update PRoll_PF_ESICRates set CompanyId=0 where CompanyId is null";
            SmartOfficePayroll_ExecuteNonQuery(query, "");
            #endregion

            #region Load Payroll,Default Company Settings & Month details
            // The salary month date in yyyy-MM-dd form. It is the value placed between # signs in
            // most queries below and the key used to fetch the payroll month record.
            string SalaryMonthDate = SalaryMonthDateTime.ToString("yyyy-MM-dd");
            SettingsDAL objSettBLL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            IsIncludeWOAInAbsent = objSettBLL.IsIncludeWOAInAbsent("");
            AttendanceLockOn = objSettBLL.GetSettingsScalerInt("MasterSettings", "AttendanceLockOn", "");
            PRoll_MonthManagement objPROLLMonthMngBLl = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            // The payroll month record supplies the payroll period, which need not match the
            // calendar month. Its begin and end dates bound the attendance, multi-shift,
            // no-work-day, shift-roster and shift-allowance queries and choose the attendance
            // tables.
            objPRoll_Month = objPROLLMonthMngBLl.GetPRoll_MonthDetailsByMonth(SalaryMonthDate, "");
            PayrollBeginDate = objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd");
            PayrollEndDate = objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd");
            // A locked month stops the load before any master dictionary is filled. By this point
            // only the PF/ESIC company-id update has run.
            if (objPRoll_Month.IsAttendanceLocked)
            {
                throw new Exception("Attendance has been locked for this Month.");
            }
            // Null HRA flags are set to 1 first, so the read just below gives true for those rows
            // instead of false from the DBNull test.
            query = new StringBuilder("update PRoll_MasterCompany set IsCalculateHRAMonthly=1 where IsCalculateHRAMonthly is null").ToString();
            SmartOfficePayroll_ExecuteNonQuery(query, "");
            string TaxCalculationMonth = "";
            query = "select top 1 GratuitySalaryHeadId,IsShiftAllowanceApprovalRequired,TaxCalculationMonth,IsShowZeroTheoriticalInPayslip,IsCalculateHRAMonthly,PT_AdditionalDeductionId,MaxLossOnPropertyAmount,Max80EEAmount,FBPCheckMonth from PRoll_MasterCompany";
            DataTable dtPRollMasterCompany = SmartOfficePayroll_FillDataTable(query, "");
            // Rows[0] requires PRoll_MasterCompany to hold at least one row. On an empty table it
            // throws IndexOutOfRangeException and nothing further loads.
            DataRow dr = dtPRollMasterCompany.Rows[0];
            TaxCalculationMonth = dr["TaxCalculationMonth"] == DBNull.Value ? "" : Convert.ToString(dr["TaxCalculationMonth"]);
            // Each boolean setting is true only when the column is non-null and converts to true;
            // null counts as false.
            IsShowZeroTheoriticalInPayslip = dr["IsShowZeroTheoriticalInPayslip"] != DBNull.Value && Convert.ToBoolean(dr["IsShowZeroTheoriticalInPayslip"]);
            IsCalculateHRAMonthly = dr["IsCalculateHRAMonthly"] != DBNull.Value && Convert.ToBoolean(dr["IsCalculateHRAMonthly"]);
            // Convert.ToInt16 limits these head ids to the Int16 range, and a stored value above
            // 32767 throws OverflowException. A null id becomes 0.
            PT_AdditionalDeductionId = dr["PT_AdditionalDeductionId"] != DBNull.Value ? Convert.ToInt16(dr["PT_AdditionalDeductionId"]) : 0;
            // Null amount limits become 0.
            MaxLossOnPropertyAmount = dr["MaxLossOnPropertyAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["MaxLossOnPropertyAmount"]);
            Max80EEAmount = dr["Max80EEAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Max80EEAmount"]);
            IsShiftAllowanceApprovalRequired = dr["IsShiftAllowanceApprovalRequired"] != DBNull.Value && Convert.ToBoolean(dr["IsShiftAllowanceApprovalRequired"]);
            GratuitySalaryHeadId = dr["GratuitySalaryHeadId"] != DBNull.Value ? Convert.ToInt16(dr["GratuitySalaryHeadId"]) : 0;
            // A null FBPCheckMonth defaults to the list ",3,", written with the same leading and
            // trailing commas the month test below relies on.
            FBPCheckMonth = dr["FBPCheckMonth"] == DBNull.Value ? ",3," : Convert.ToString(dr["FBPCheckMonth"]);
            #region code on 05-jun-2021
            string strFBPCheckMonth = "";
            // The current month is wrapped in commas, for example ",6,", and searched for in
            // TaxCalculationMonth with a comma added in front. With "3,6,9,12," the searched text
            // is ",3,6,9,12," and ",6," is found at index 2. The commas stop ",1," from matching
            // inside ",11,". A stored list without a trailing comma misses its last month: "3,6"
            // becomes ",3,6", which has no ",6,".
            strFBPCheckMonth = "," + (SalaryMonthDateTime.Month).ToString() + ",";
            int FBPCheckMonthIndex = 0;
            FBPCheckMonthIndex = ("," + TaxCalculationMonth).IndexOf(strFBPCheckMonth);

            // IsCalculateTax is only ever set to true here. When the month is not listed, its
            // earlier value is kept rather than reset to false.
            if (FBPCheckMonthIndex >= 0)
            {
                IsCalculateTax = true;
            }
            // A stored value of just "," turns tax calculation on whatever the month. The
            // FBPCheckMonth value read above plays no part in this test.
            if (TaxCalculationMonth==",")
            { 
                IsCalculateTax = true ; 
            }
            #endregion

            // FinancialYear is derived from the salary month. It must be set before the tax
            // regime, IT summary, previous income, exemption, slab, rebate, surcharge and TDS
            // exemption queries, which all filter on it.
            FinancialYear = CommonFunction.GetFinancialYearByPayrollMonth(SalaryMonthDateTime);
            FinalcialYearBeginMonth = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            FinalcialYearEndMonth = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            // The ...Check fields get the same year bounds as the two fields above. They bound the
            // year-to-date arrear, prerequisite open-component and rent-paid queries.
            FinancialYearBeginMonthCheck = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            FinancialYearEndMonthCheck = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);

            SalaryHeadManagement objSHMBLL = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            // Ids of the arrear and leave-encashment salary heads, fetched once for use during the
            // recalculation.
            ArrearSalaryHeadId = objSHMBLL.GetArrearSalaryHeadId();
            LeaveEncashmentSalaryHeadId = objSHMBLL.GetLeaveEncashmentSalaryHeadId();
            #endregion

            #region Load Employee Master DataTable
            // One DataGridDAL instance serves every getDataGridRecordsWithSQL call below. The few
            // reads through SmartOfficePayroll_FillDataTable and the ExecuteScalar helpers pass an
            // empty string instead of CloudAccountName.
            DataGridDAL objDGBLL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Selects one row per employee matched by empInClause, joined to the employee's
            // company for state, metro flag and the ESI, PF and PT group ids. The inner join drops
            // employees whose CompanyId has no Companies row, so they get no entry in the employee
            // dictionary. IsMetro is returned twice, once under the alias EmployeeMetroFlag.
            query = "SELECT e.DailyWage1,e.DailyWage2,e.DailyWage3,e.DailyWage4,e.DailyWage5,e.DailyWage6,e.IsMetro,e.DepartmentId,e.EmployeeId,e.SalaryStructureId,e.IsEmployerPFRestrict,e.IsInternationalWorker,e.IsOverridePFSetting,e.IsRestrictPFcontri,e.IsZeroPension,e.IsZeroLWF,e.IsMetro AS EmployeeMetroFlag,e.IsExcludePayroll,e.IsZeroPT,e.EmployeeCode,e.EmployeeCodeInDevice,e.EmployeeName,e.PANNo,e.Gender,e.CategoryId,e.ResignationSubmittedOn,e.FinalSettlementSalaryHoldFrom,e.IsFinalSettlementDone,e.SalaryCalculateFrom,e.DOR,e.TentativeLeavingDate,e.DOJ,e.DOB,e.IsPFNo,e.IsESINo,e.ISGratuity,e.ShiftRotationMasterId,e.IsTDSNotApplicable,e.CompanyId,e.ShiftType,e.ModeOfSalaryCalculation,e.Status,e.Grade,e.Team,e.Designation,e.EmployementType,c.StateId,c.IsMetro AS CompanyMetroFlag,c.ESIGroupId,c.PFGroupId,c.PTGroupId FROM Employees e WITH(NOLOCK) INNER JOIN Companies c WITH(NOLOCK) ON e.CompanyId=c.CompanyId WHERE " + empInClause;

            // On SQL Server the query is replaced by one that also left-joins grade, team,
            // designation, employment type and location to return their codes. The left joins keep
            // employees with no match and give them null codes. On other database types,
            // GradeCode, TeamCode, DesignationCode, EmploymentTypeCode and LocationCode are not
            // columns of the rows at all.
            if (DatabaseGlobal.DatabaseType == "SQL Server")
                query = "SELECT e.DailyWage1,e.DailyWage2,e.DailyWage3,e.DailyWage4,e.DailyWage5,e.DailyWage6,e.IsMetro,e.DepartmentId,e.EmployeeId,g.GradeCode,t.TeamCode,d.DesignationCode,em.EmploymentTypeCode,l.LocationCode,e.SalaryStructureId,e.IsEmployerPFRestrict,e.IsInternationalWorker,e.IsOverridePFSetting,e.IsRestrictPFcontri,e.IsZeroPension,e.IsZeroLWF,e.IsMetro AS EmployeeMetroFlag,e.IsExcludePayroll,e.IsZeroPT,e.EmployeeCode,e.EmployeeCodeInDevice,e.EmployeeName,e.PANNo,e.Gender,e.CategoryId,e.ResignationSubmittedOn,e.FinalSettlementSalaryHoldFrom,e.IsFinalSettlementDone,e.SalaryCalculateFrom,e.DOR,e.TentativeLeavingDate,e.DOJ,e.DOB,e.IsPFNo,e.IsESINo,e.ISGratuity,e.ShiftRotationMasterId,e.IsTDSNotApplicable,e.CompanyId,e.ShiftType,e.ModeOfSalaryCalculation,e.Status,e.Grade,e.Team,e.Designation,e.EmployementType,c.StateId,c.IsMetro AS CompanyMetroFlag,c.ESIGroupId,c.PFGroupId,c.PTGroupId FROM Employees e WITH(NOLOCK) INNER JOIN Companies c WITH(NOLOCK) ON e.CompanyId=c.CompanyId left JOIN Grade g WITH(NOLOCK) ON e.Grade=g.GradeId left JOIN Designations d WITH(NOLOCK) ON e.Designation=d.DesignationId left JOIN EmploymentType em WITH(NOLOCK) ON e.EmployementType=em.EmploymentTypeId left JOIN Team t WITH(NOLOCK) ON e.Team=t.TeamId left JOIN Locations l WITH(NOLOCK) ON e.Location=l.LocationId   WHERE " + empInClause;

            DataTable dtAllEmployee = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Each employee's DataRow is stored under its EmployeeId. ToDictionary throws
            // ArgumentException if two rows share an id, and Field<int> throws if the id is null.
            // The same one-row-per-key rule applies to every ToDictionary below that is not
            // preceded by GroupBy.
            Master_AllEmployeeDictionary = dtAllEmployee.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);

            // A second read of the company settings keeps the whole first row for later lookups.
            // It adds the full-pay multi-shift, ESI round-off and carry-forward settings to
            // columns already read into fields above. Rows[0] again requires at least one row.
            query = "SELECT TOP 1 FullPayMultiShiftId,IsCalculateESIRoundOff,IsCalculateEmployerESIRoundOff,IsShiftAllowanceApprovalRequired,FBPCheckMonth,IsCarryForwardLastYearSettings FROM PRoll_MasterCompany";
            DataTable dt = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            proll_MastercompanyDataRow = dt.Rows[0];

            // Tax regime choices for the financial year. An employee without a row has no key, so
            // direct indexing with that id throws KeyNotFoundException.
            query = string.Format("SELECT EmployeeId, IsNewTaxRegime FROM Proll_EmployeeTaxRegime where FinancialYear={0}", FinancialYear);
            DataTable dtTaxRegime = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_AllEmployeeTaxRegimeDictionary= dtTaxRegime.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Category master
            // All categories are loaded, not only those of the selected employees, keyed by
            // CategoryId.
            query=$"SELECT CategoryId,IsRoundFigureAmount_Earned, MonthlyGraceTime FROM Categories";
            DataTable dtCategoryMaster = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_AllCategoryDictionary= dtCategoryMaster.AsEnumerable().ToDictionary(r => r.Field<int>("CategoryId"), r => r);
            #endregion

            #region Salary Structure

            // Every salary structure with its formula expression. The left join keeps structures
            // that have no matching formula, giving them a null Expression.
            query = $"select PRoll_SalaryStructure.*,Expression from PRoll_SalaryStructure left join Proll_Formula on  PRoll_SalaryStructure.formulaId=Proll_Formula.FormulaId";
            DataTable dt_Master_SalaryStructure = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_SalaryStructureDictionary= dt_Master_SalaryStructure.AsEnumerable().ToDictionary(r => r.Field<int>("SalaryStructureId"), r => r);
            #endregion

            #region Proll_Month
            query = $"SELECT * FROM PRoll_Month";
            DataTable dt_Master_Proll_Month = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Every payroll month keyed by its PayrollMonth DateTime, so a lookup must use exactly
            // the stored date and time value.
            Master_Proll_MonthDictionary= dt_Master_Proll_Month.AsEnumerable().ToDictionary(r => r.Field<DateTime>("PayrollMonth"), r => r);
            #endregion

            #region PRoll_TDSRef
            query = $"SELECT * FROM PRoll_TDSRef";
            DataTable dt_Master_PRoll_TDSRef = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // All TDS reference rows keyed by TDSRefId, independent of the selected employees.
            Master_TDSRefDictionary= dt_Master_PRoll_TDSRef.AsEnumerable().ToDictionary(r => r.Field<int>("TDSRefId"), r => r);
            #endregion

            #region EmployeeNetEarnings
            // Net earnings already recorded for this salary month, at most one row per employee.
            query = $"select * from PRoll_EmployeeNetEarnings where " + empInClause + " and PayrollMonth = #" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeNetEarnings = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeNetEarningDictionary= dt_Master_EmployeeNetEarnings.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region PRoll_StopEmployeeSalary
            query = $"select * from PRoll_StopEmployeeSalary where " + empInClause + " and PayrollMonth <= #" + SalaryMonthDate + "#";
            DataTable dt_Master_PRoll_StopEmployeeSalary = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Stop records are read for every month up to and including the salary month, and only
            // the latest one per employee is kept. With stops recorded for months 2 and 5 and a
            // salary month of 6, the month-5 row is stored.
            Master_StopEmployeeSalaryDictionary= dt_Master_PRoll_StopEmployeeSalary.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.OrderByDescending(r => r.Field<DateTime>("PayrollMonth")).First());
            #endregion

            #region PRoll_HoldEmployeesSalary
            query = $"select * from PRoll_HoldEmployeesSalary where " + empInClause + " and HoldPayrollMonth = #" + SalaryMonthDate + "#";
            DataTable dt_Master_PRoll_HoldEmployeesSalary = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Salary holds apply only when their HoldPayrollMonth equals the salary month exactly.
            Master_HoldEmployeesSalaryDictionary= dt_Master_PRoll_HoldEmployeesSalary.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeLTAAdjustment
            // LTA adjustment, IT computation and tax computation rows are each read for this
            // salary month only, one per employee.
            query = $"SELECT * FROM Proll_EmployeeLTAAdjustment where " + empInClause + " and PayrollMonth=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeLTAAdjustment = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeLTAAdjustmentDictionary= dt_Master_EmployeeLTAAdjustment.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeITComputation
            query = $"SELECT * FROM PRoll_EmployeeITComputation where " + empInClause + " and PayrollMonth=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeITComputation = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeITComputationDict= dt_Master_EmployeeITComputation.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeTaxComputationDict
            query = $"SELECT * FROM PRoll_EmployeeTaxComputation where " + empInClause + " and PayrollMonth=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeTaxComputationDict = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeTaxComputationDict= dt_Master_EmployeeTaxComputationDict.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_Employee_IT_Summary
            // The IT summary is per financial year rather than per month.
            query = string.Format("SELECT * FROM PRoll_EmployeeITSummary where {0} and FinancialYear={1}", empInClause, FinancialYear);
            DataTable dt_Master_EmployeeITSummaryDict = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeITSummaryDict= dt_Master_EmployeeITSummaryDict.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeGross
            // For each employee, the correlated subquery picks the GrossSalary and CTC row with
            // the latest EffectiveFrom not after the salary month date. With revisions effective
            // in months 1 and 7 and a salary month of 5, the month-1 row is used. Two rows sharing
            // that latest date would collide in ToDictionary.
            query = string.Format("SELECT EmployeeId, GrossSalary, CTC FROM EmployeesGrossCTC AS e WHERE {0} and EffectiveFrom = (SELECT MAX(EffectiveFrom) FROM EmployeesGrossCTC WHERE EmployeeId = e.EmployeeId AND #{1:yyyy-MM-dd}# >= EffectiveFrom);", empInClause, SalaryMonthDateTime);
            DataTable dt_Master_EmployeeGrossCTC = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeGrossCTCDictionary = dt_Master_EmployeeGrossCTC.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeLeaveBalance

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryBLL=new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // The leave year is worked out from the salary month date by the leave-entry layer.
            // Balances therefore come from the leave year that contains that date, not from the
            // financial year.
            int leaveyear = objEmployeeLeaveEntryBLL.GetLeaveYearAsPerFromDate(SalaryMonthDateTime.ToString("yyyy-MM-dd"), "");

            query = $"select EmployeeId,LeaveBalance,LeaveTypeId from EmployeesleavesBalance where {empInClause} and leaveyear = {leaveyear}";
            DataTable dt_Master_EmployeeLeaveBalance = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Balances are grouped per employee, so each array holds one row for each leave type
            // that has a balance.
            Master_EmployeeLeaveBalanceDictionary = dt_Master_EmployeeLeaveBalance.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            #endregion

            #region Master_EmployeeFBPProofSubmissionDetail
            query = $"select  *  from PRoll_FBPEmployeeProfSubmissionDetails where PaidInMonth = #" + SalaryMonthDate + $"# and IsApproved=1 and " + empInClause;
            DataTable dt_Master_FBPEmployeeProfSubmissionDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Only approved proof rows paid in the salary month are taken, grouped by the pair of
            // employee and salary head.
            var dd =
                   dt_Master_FBPEmployeeProfSubmissionDetails.AsEnumerable()
                   .GroupBy(r => (r.Field<int>("EmployeeId"), r.Field<int>("SalaryHeadId")));
            // Entries are written through the indexer into the dictionary the field already holds
            // instead of replacing it, so the field must hold an instance before this runs. A pair
            // seen again overwrites its earlier array.
            foreach (var group in dd)
            {
                // Key: (int EmployeeId, int SalaryHeadId)
                // Value: array of DataRow
                Master_FBPEmployeeProfSubmissionDetailsDictionary[group.Key] = group.ToArray();
            }
            #endregion

            #region Master_EmployeeExpenseClaim
            // Approved expense claims for this month whose subcategory is not marked as paid in
            // salary, grouped per employee.
            query = $"select PRoll_EmployeeExpenseClaim.*,PRoll_ExpenseSubCategory.IsPaidInSalary from PRoll_EmployeeExpenseClaim inner join PRoll_ExpenseSubCategory on PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId=PRoll_ExpenseSubCategory.ExpenseSubCategoryId  where  " + empInClause + " and PayrollMonth= #" + SalaryMonthDate + "# and IsPaidInSalary=0 and IsApproved='true'";
            DataTable dt_Master_EmployeeExpenseClaim = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeExpenseClaimDictionary = dt_Master_EmployeeExpenseClaim.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_Employee_OverridePayDays
            // Three views of PRoll_EmployeeActualPresentDays for the month: rows whose pay days
            // are overridden, rows whose present days are overridden, and all rows. Each view is
            // keyed by employee, so the table may hold at most one row per employee for the month.
            query = $"select * from PRoll_EmployeeActualPresentDays where " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "# and IsOverrideValue=1";
            DataTable dt_Master_EmployeeOverridePayDays = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeOverridePayDaysDictionary = dt_Master_EmployeeOverridePayDays.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_Employee_OverridePresentDays
            query = $"select * from PRoll_EmployeeActualPresentDays where IsOverridePresentDays=1 and " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeOverridePresentDays = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeOverridePresentDaysDictionary = dt_Master_EmployeeOverridePresentDays.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_Employee_PresentDays
            query = $"select * from PRoll_EmployeeActualPresentDays where  " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeePresentDays = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeePresentDaysDictionary = dt_Master_EmployeePresentDays.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeActual_Earning
            query = $"select EmployeeId,SalaryHeadId,SalaryHeadAmount from PRoll_EmployeeActualEarningSalaryHeads where  " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeActualEarning = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Keyed by the (employee, salary head) pair with the amount as the value.
            // Field<decimal> throws on a null SalaryHeadAmount, and a repeated pair throws in
            // ToDictionary.
            Master_EmployeeActualEarningDictionary = dt_Master_EmployeeActualEarning.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<int>("SalaryHeadId")), row => row.Field<decimal>("SalaryHeadAmount"));
            #endregion

            #region Master_Attendance
            // Attendance is kept in tables named after month and year, so the payroll period can
            // span two tables. A period beginning in month 3 and ending in month 4 of year Y reads
            // AttendanceLogs_3_Y and AttendanceLogs_4_Y. Both queries apply the full period range,
            // so each table contributes only the dates it holds.
            int beginMonth = objPRoll_Month.PayrollBeginDate.Month;
            int beginYear = objPRoll_Month.PayrollBeginDate.Year;
            int endMonth = objPRoll_Month.PayrollEndDate.Month;
            int endYear = objPRoll_Month.PayrollEndDate.Year;
            
            string tableName = "AttendanceLogs_" + beginMonth + "_" + beginYear;
            string tableTwoName = "AttendanceLogs_" + endMonth + "_" + endYear;
            bool IsSingleTable = objSettBLL.GetSettingsScalerBool("mastersettings", "IsSingleAttTable", "");
            // With the single-table setting both names become AttendanceLogs, so the second query
            // below is skipped.
            if (IsSingleTable)
                tableName = tableTwoName = "AttendanceLogs";
            // Starts as an empty table so that the merge and the dictionary below still work when
            // the first read fails.
            DataTable dtMaster_Attendance_NextMonth=new DataTable();
            try
            {
                query = "Select EmployeeId,AttendanceDate,WeeklyOff,Holiday,IsOnLeave,LateBy,EarlyBy,shiftId,absent,present,Penalty,InDeviceId,OverTime1,OverTime2,OverTime3,OverTime,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveStatus2,CompOff,IsOnCompOff,LeaveTypeId,LeaveTypeId2,Duration,TotalDuration,ShiftDuration,MissedInPunch,MissedOutPunch,ComplinFreeOverTime,OTProductionIncentive from " + tableName + " where " + empInClause + " and AttendanceDate between #" + PayrollBeginDate + "# and #" + PayrollEndDate + "#";
                dtMaster_Attendance_NextMonth = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            }
            catch (Exception Ex)
            {
                // A failed read passes the table name and the exception to CheckExistenceOfTable,
                // and loading continues with the attendance table as it was.
                AttendanceLogDAL objAttendanceLogBLL=new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                objAttendanceLogBLL.CheckExistenceOfTable(tableName, "", Ex, "");
            }
            // Reached only when the period spans two months and the per-month table layout is in
            // use.
            if (tableName != tableTwoName)
            {
                try
                {
                    query = "Select EmployeeId,AttendanceDate,WeeklyOff,Holiday,IsOnLeave,LateBy,EarlyBy,shiftId,absent,present,Penalty,InDeviceId,OverTime1,OverTime2,OverTime3,OverTime,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveStatus2,CompOff,IsOnCompOff,LeaveTypeId,LeaveTypeId2,Duration,TotalDuration,ShiftDuration,MissedInPunch,MissedOutPunch,ComplinFreeOverTime,OTProductionIncentive from " + tableTwoName + " where " + empInClause + " and AttendanceDate between #" + PayrollBeginDate + "# and #" + PayrollEndDate + "#";
                    DataTable dtEndMonthAttendance = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
                    // Merge appends the end month's rows. If the first read failed and the table
                    // still has no columns, Merge also brings in the schema.
                    dtMaster_Attendance_NextMonth.Merge(dtEndMonthAttendance);
                }
                catch (Exception Ex)
                {
                    AttendanceLogDAL objAttendanceLogBLL=new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    objAttendanceLogBLL.CheckExistenceOfTable(tableTwoName, "", Ex, "");
                }
            }
            // All attendance days of the period are grouped per employee. If both reads failed,
            // the table has no rows and the dictionary is simply empty.
            Master_EmployeeAttendanceDetailsDictionary = dtMaster_Attendance_NextMonth.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_MultiShiftAttendanceLogsDetails
            // Multi-shift punches and no-work dates are limited to the payroll period, not the
            // calendar month, and grouped per employee.
            query = "Select * from MultiShiftAttendanceLogs where " + empInClause + " and AttendanceDate between #" + PayrollBeginDate + "# and #" + PayrollEndDate + "#";
            DataTable dt_Master_MultiShiftEmployeeAttendanceDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_MultiShiftEmployeeAttendanceDetailsDictionary = dt_Master_MultiShiftEmployeeAttendanceDetails.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeeNoWorkDays
            query = "Select * from EmployeeNoWorkDates where " + empInClause + " and AttendanceDate between #" + PayrollBeginDate + "# and #" + PayrollEndDate + "#";
            DataTable dt_Master_EmployeeNoWorkDays = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeNoWorkDaysDictionary = dt_Master_EmployeeNoWorkDays.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeeAdvancePaymentDetails
            // Advance recoveries scheduled for this salary month, grouped per employee.
            query = "Select * from PRoll_EmployeeAdvancePaymentDetails where " + empInClause + " and RecoverMontYear = #" + SalaryMonthDate + "# ";
            DataTable dt_Master_EmployeeAdvancePaymentDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeAdvancePaymentDetailsDictionary = dt_Master_EmployeeAdvancePaymentDetails.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_ShiftRosterShifts
            // Roster shifts are not filtered by employee. Every rotation with shifts dated in the
            // payroll period is loaded and grouped by ShiftRotationMasterId, the same id carried
            // on the employee rows.
            query = "Select * from ShiftRosterShifts where  ShiftDate between #" + PayrollBeginDate + "# and #" + PayrollEndDate + "#";
            DataTable dtMaster_ShiftRosterShifts = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_ShiftRosterShiftsDictionary = dtMaster_ShiftRosterShifts.AsEnumerable().GroupBy(r => r.Field<int>("ShiftRotationMasterId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_SalaryStructureHeadsDictionary
            // Structure heads joined with their salary head and structure, plus the optional
            // formula and TDS reference. A head row is included when either the payroll begin date
            // or the end date falls inside its ValidFrom to ValidTo range. SalaryHeadAmount comes
            // back as an empty-string column, not read from any table.
            query = "Select IsAllowNegativeValue,TDSRefId,IsTaxable,IsActive_TDSRef,TDSRef,IsProfSubmissionRequired,IsAcceptDeclaration,SalaryStructureHeadsId, PRoll_SalaryStructureHeads.SalaryHeadId,NonTaxableUpperLimit,IsPayRemainingAmountTaxableAtEnd,IsCarryForwardValueNextMonth,IsIncludeInCTCOnly,IsOnetimeTax,IsVolPFDependOn,NonTaxableUpperLimitYearly,IsFullyExempted,IsLWFDependOn,IsPayInSalaryPayslip,IsShowInNetEarningOnly,IsShowInTotalDeduction, PRoll_SalaryStructureHeads.SalaryStructureId,IsOpenComponent, ValidFrom, ValidTo, CalcBasis, CalcType,IsConsiderFutureTaxProjection,  PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage, ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId,IsPFDependOn,PFPercentage,IsESICDependOn,ESICPercentage,IsPTDependOn,IsGratuityDependOn,GratuityPercentage, FormulaName,Component,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,SubCategory,DisplayOrderId,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,CalcType,'' as SalaryHeadAmount ,IsCalOnPayrollProcess,CalcWhilePayrollProcessOrder,IsCalculateBasicDaily,IsValidateTheoriticalPayrollProcess,IsCalculateDAOnSlab,IsCalculateShiftAllowance,IsCalculateOTCalculation FROM         ((PRoll_SalaryStructureHeads left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId LEFT JOIN PRoll_TDSRef TDSRef    ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = TDSRef.TDSRefId where    #" + PayrollBeginDate + "# between ValidFrom and ValidTo or #" + PayrollEndDate + "# between ValidFrom and ValidTo";
            DataTable dt_Master_SalaryStructureHeads = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_SalaryStructureHeadsDictionary = dt_Master_SalaryStructureHeads.AsEnumerable().GroupBy(r => r.Field<int>("SalaryStructureId")).ToDictionary(g => g.Key, g => g.ToArray());
            // The DataTable.Select filter keeps heads calculated during the payroll process,
            // except those flagged for daily basic, DA slab, shift allowance or OT calculation.
            // Each structure's list is sorted by CalcWhilePayrollProcessOrder ascending, so a head
            // with order 1 comes before one with order 2. A null order value makes Field<int>
            // throw.
            string strexpr= "IsCalOnPayrollProcess=1 and (IsCalculateBasicDaily=0 and IsCalculateDAOnSlab=0 and IsCalculateShiftAllowance=0 and IsCalculateOTCalculation=0)";
            var rows = dt_Master_SalaryStructureHeads.Select(strexpr);
            Master_SalaryStructureHeadsCalcWhileProcessDictionary = rows.AsEnumerable().GroupBy(r => r.Field<int>("SalaryStructureId")).ToDictionary(g => g.Key, g => g.OrderBy(r => r.Field<int>("CalcWhilePayrollProcessOrder")).ToArray());
            #endregion

            #region Master_EmployeeTheoriticalEarning
            // Theoretical earning rates for the month leave out amounts of 0 and -1 and the salary
            // head with id 22.
            query = "SELECT * FROM         PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where " + empInClause + " and SalaryMonthYear = #" + SalaryMonthDate + "#  and SalaryHeadAmount not in (0, -1) and SalaryHeadId Not in (22)";
            DataTable dt_Master_EmployeeTheoriticalFixedEarningSalaryRateDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeTheoriticalFixedEarningSalaryRateDetailsDictionary = dt_Master_EmployeeTheoriticalFixedEarningSalaryRateDetails.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeeTheoriticalDeduction
            // Theoretical deduction rates keep only amounts of zero or more.
            query = "Select * from PRoll_EmployeeTheoriticalFixedDeductionRates where " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "# and SalaryHeadAmount>=0";
            DataTable dt_Master_EmployeeTheoriticalFixedDeductionRates = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeTheoriticalFixedDeductionRatesDictionary = dt_Master_EmployeeTheoriticalFixedDeductionRates.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeeExpenseAdvance
            // Approved expense advances whose balance is recovered in this salary month.
            query = "select * from PRoll_EmployeeExpenseAdvance where IsApproved = 1 and " + empInClause + " and BalanceRecoveredPayrollMonth = #" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeExpenseAdvance = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeExpenseAdvanceDictionary = dt_Master_EmployeeExpenseAdvance.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            // Approved cash advances paid outside the payroll this month are summed per employee:
            // rows of 1,000 and 500 give 1,500 under that employee id. Field<decimal> throws if an
            // Amount is null.
            query = "select Amount,EmployeeId from PRoll_EmployeeExpenseAdvance  WHERE AdvanceType='Cash' and " + empInClause + " and ModeOfPayment='Outside the payroll' and IsApproved=1 AND PayrollMonth=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeExpenseAdvanceOutSidePayroll = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeExpenseAdvanceOutSidePayrollDictionary = dt_Master_EmployeeExpenseAdvanceOutSidePayroll
                .AsEnumerable()
                .GroupBy(r => r.Field<int>("EmployeeId"))
                .ToDictionary(g => g.Key, g => g.Sum(r => r.Field<decimal>("Amount")));

            #endregion

            #region Master_FBPSalaryHeads
            query = "Select * from PRoll_SalaryHeads where IsFBP=1";
            // The FBP heads are kept both as the raw DataTable and as a dictionary keyed by
            // SalaryHeadId. The same is done for all salary heads below.
            FBPSalaryHeadsDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_FBPSalaryHeadsDictionary = FBPSalaryHeadsDataTable.AsEnumerable().ToDictionary(r => r.Field<int>("SalaryHeadId"), r => r);
            #endregion

            #region Master_SalaryHeads
            query = "Select * from PRoll_SalaryHeads";
            SalaryHeadsDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_SalaryHeadsDictionary = SalaryHeadsDataTable.AsEnumerable().ToDictionary(r => r.Field<int>("SalaryHeadId"), r => r);

            #endregion

            #region Master_AdditionalEarning
            // Additional earnings paid this month, except those marked for inclusion in the final
            // settlement. Each row carries its formula expression (null when it has no formula)
            // and the earning's name.
            query = "select PRoll_EmployeeAdditionalEarnings.*, PRoll_Formula.Expression, PRoll_AdditionalEarning.AdditionalEarningName from PRoll_EmployeeAdditionalEarnings inner join PRoll_AdditionalEarning on PRoll_EmployeeAdditionalEarnings.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId left join PRoll_Formula on PRoll_EmployeeAdditionalEarnings.FormulaId = PRoll_Formula.FormulaId where ModeOfPayment<>'Include in FFS' and " + empInClause + " and PayMonth = #" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeAdditionalEarnings = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeAdditionalEarningsDictionary = dt_Master_EmployeeAdditionalEarnings.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            query = "select PRoll_ActualEmployeeAdditionalEarning.*,Expression from PRoll_ActualEmployeeAdditionalEarning left join PRoll_Formula on PRoll_ActualEmployeeAdditionalEarning.FormulaId=PRoll_Formula.FormulaId where " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeActualAdditionalEarnings = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Actual additional earnings keyed by (employee, additional earning) with Amount as
            // the value. A repeated pair or a null amount throws.
            Master_EmployeeActualAdditionalEarningsDictionary = dt_Master_EmployeeActualAdditionalEarnings.AsEnumerable().ToDictionary(r => (r.Field<int>("EmployeeId"), r.Field<int>("AdditionalEarningId")), r => r.Field<decimal>("Amount"));


            // Only approved shift allowances dated within the payroll period are loaded.
            query = "Select* from Proll_EmployeeShiftAllowance where " + empInClause + " and IsApproved = 1 and AttendanceDate between #" + PayrollBeginDate + "# and #" + PayrollEndDate + "#";
            DataTable dt_Master_EmployeeShiftAllowance = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeShiftAllowanceDictionary = dt_Master_EmployeeShiftAllowance.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeePFClasificationPercentage
            // For each company, the rate rows with the latest EffectiveFrom on or before the
            // salary month. The null-to-0 update at the start keeps CompanyId non-null here.
            // Several rows sharing one company's latest date would collide in ToDictionary.
            query = "SELECT p.* FROM PRoll_PF_ESICRates AS p WHERE p.EffectiveFrom = (    SELECT MAX(p2.EffectiveFrom)    FROM PRoll_PF_ESICRates AS p2    WHERE p2.CompanyId = p.CompanyId      AND p2.EffectiveFrom <= #" + SalaryMonthDate + "#)";
            DataTable dt_Master_PRoll_PF_ESICRates = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_PRoll_PF_ESICRatesDictionary = dt_Master_PRoll_PF_ESICRates.AsEnumerable().ToDictionary(r => r.Field<int>("CompanyId"), r => r);
            #endregion

            #region Master_EmployeeArrear
            query = "select EmployeeId,ArrearFromDate,ArrearToDate,ArrearRefMonth,SalaryHeadIds,PRoll_Arrear.ArrearId,IsOnDays, ArrearPayDays,ArrearPartialMonth,ArrearPartialDays  from PRoll_EmployeeArrear inner join PRoll_Arrear on PRoll_EmployeeArrear.ArrearId=PRoll_Arrear.ArrearId   where " + empInClause + " and PayrollMonth=#" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeArrearForMonth = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeArrearDictionary = dt_Master_EmployeeArrearForMonth.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_PTGroupRate
            // Rates are chosen per PT group and gender at their latest effective date, then
            // grouped by group only. Each group's array therefore holds the current row for each
            // gender.
            query = "SELECT p.* FROM PRoll_PTGroupRate AS p WHERE   p.EffectiveFrom=(SELECT MAX(p2.EffectiveFrom) FROM PRoll_PTGroupRate AS p2 WHERE p2.PTGroupId=p.PTGroupId AND p2.Gender=p.Gender  AND p2.EffectiveFrom<=#" + SalaryMonthDate + "#)";
            DataTable dt_Master_PTGroupRate = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_PTGroupRateDictionary = dt_Master_PTGroupRate.AsEnumerable().GroupBy(r => r.Field<int>("PTGroupId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_AdditionalDeductions
            query = "Select PRoll_EmployeeAdditionalDeductions.*,Expression from PRoll_EmployeeAdditionalDeductions left join proll_Formula on PRoll_EmployeeAdditionalDeductions.FormulaId=proll_Formula.FormulaId  where " + empInClause + "  and PayMonth = #" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeAdditionalDeductions = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Additional deductions for this pay month with their formula expression, grouped per
            // employee.
            Master_EmployeeAdditionalDeductionsDictionary = dt_Master_EmployeeAdditionalDeductions.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_OverrideTDSPRoll_PF_ESICRates
            // The override-TDS view is a subset of the full statutory-deduction rows loaded just
            // below; both are keyed by employee.
            query = "SELECT * FROM PRoll_ActualEmployeePF_ESI_PT_Deductions where IsOverrideTDS=1 and " + empInClause + " and SalaryMonthYear = #" + SalaryMonthDate + "#";
            DataTable dt_Master_OverrideTDSPRoll_PF_ESICRates = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_OverrideTDSPRoll_PF_ESICRatesDictionary = dt_Master_OverrideTDSPRoll_PF_ESICRates.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_ActualEmployeePF_ESIC
            query = "SELECT * FROM PRoll_ActualEmployeePF_ESI_PT_Deductions where  " + empInClause + " and SalaryMonthYear = #" + SalaryMonthDate + "#";
            DataTable dt_Master_ActualEmployeePF_ESIC = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_ActualEmployeePF_ESICDictionary = dt_Master_ActualEmployeePF_ESIC.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeLeaveEncashment
            // Leave encashments paid this month, excluding those handled in the final settlement.
            query = "select * from PRoll_EmployeeLeaveEncashment where " + empInClause + " and PayMonth=#" + SalaryMonthDate + "#  and PaymentMode<>'Include in FFS' ";
            DataTable dt_Master_EmployeeLeaveEncashment = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeLeaveEncashmentDictionary = dt_Master_EmployeeLeaveEncashment.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeeLeaveEncashment
            query = "select * from PRoll_EmployeeGratuityDisbrusment where " + empInClause + " and PayMonth=#" + SalaryMonthDate + "#  and PaymentMode<>'Include in FFS' ";
            DataTable dt_Master_EmployeeGratuityDisbrusmentDictionary = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Gratuity disbursements for this month, at most one per employee.
            Master_EmployeeGratuityDisbrusmentDictionary = dt_Master_EmployeeGratuityDisbrusmentDictionary.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeFBPMonthly
            query = "select * from PRoll_EmployeeFBPMonthWise where " + empInClause + " and SalaryMonthYear=#" + SalaryMonthDate + "#  ";
            DataTable dt_Master_EmployeeFBPMonthlyDictionary = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // FBP month-wise rows for this salary month, grouped per employee.
            Master_EmployeeFBPMonthlyDictionary = dt_Master_EmployeeFBPMonthlyDictionary.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion
           

            #region Master_EALIncome
            #region Master_EmployeeArrearAmount
            // Arrear amounts earned from the first month of the financial year through the salary
            // month, as year-to-date figures.
            query = "select * from PRoll_EmployeeArrearAmount where " + empInClause + "  and ArrearEarnedMonth between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonthDate + "#";
            DataTable dt_Master_EmployeeArrearAmount = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeArrearAmountDictionary = dt_Master_EmployeeArrearAmount.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            // Prerequisite open-component heads over the same year-to-date range, grouped per
            // employee.
            query =  "select * from proll_EmployeeOpenComponentSalaryHeads where IsPrerequisiteHead=1 and  " + empInClause + "  and PayrollMonth between #" + FinancialYearBeginMonthCheck + "# and #" + SalaryMonthDate + "#";
            DataTable PrerequisiteOCDataTableClone = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_PrerequisiteEmployeeOpenComponentSalaryHeadsDictionary= PrerequisiteOCDataTableClone.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            query = string.Format("select * from PRoll_PreviousEmploymentIncomes where {0}  and FinancialYear={1}", empInClause, FinancialYear);
            DataTable dt_Master_PreviousEmploymentIncomes = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Several previous employers in the year: the amounts of the later rows are added to the first.
            Master_PreviousEmploymentIncomesDictionary = dt_Master_PreviousEmploymentIncomes.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g =>
            {
                // The sums are written into the first DataRow itself, so the loaded DataTable
                // changes too, and g.First() returns that same row each time. For example,
                // IncomeTax rows of 20,000 and 5,000 leave the first row at 25,000. A null in the
                // first row counts as 0, and a null in a later row is skipped. A single-row
                // employee gets their row unchanged.
                foreach (DataRow r in g.Skip(1))
                    foreach (string c in new[] { "IncomeAfterExemption", "ProvidentFund", "ProfessionalTax", "RawTax", "EducationCess", "SurCharge", "IncomeTax" })
                        if (r[c] != DBNull.Value)
                            g.First()[c] = (g.First()[c] == DBNull.Value ? 0 : Convert.ToDecimal(g.First()[c])) + Convert.ToDecimal(r[c]);
                return g.First();
            });
            #endregion

            #region Master_OtherIncomeDetails
            query = string.Format("select * from PRoll_EmployeeOtherIncome where {0}  and FinancialYear={1}", empInClause, FinancialYear);
            DataTable dt_Master_OtherIncomeDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Other income for the financial year, one row per employee.
            Master_EmployeeOtherIncomeDictionary = dt_Master_OtherIncomeDetails.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);

            #endregion

            #region Master_LabourWelfare
            query = "select * from PRoll_LaborWelfareDetails";
            DataTable dt_Master_LabourWelfareDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Labour welfare rows are filtered in memory to those effective on or before the
            // salary month, and the latest per state is kept. With rows effective in months 1 and
            // 7 and a salary month of 5, the month-1 row is stored. A null EffectiveFrom throws in
            // Field<DateTime>.
            Master_laborWelfareDictionary = dt_Master_LabourWelfareDetails.AsEnumerable().Where(r => r.Field<DateTime>("EffectiveFrom") <= SalaryMonthDateTime).GroupBy(r => r.Field<int>("StateId")).ToDictionary(g => g.Key, g => g.OrderByDescending(r => r.Field<DateTime>("EffectiveFrom")).First());
            #endregion

            #region Master_EmployeeMonthyRentPaid
            // Rent paid with a positive amount across the whole financial year, including months
            // after the salary month.
            query = "select * from Proll_EmployeeMonthlyRentPaid where RentPaidAmount>0 and  " + empInClause + "  and RentPaidMonth between #" + FinancialYearBeginMonthCheck + "# and #" + FinancialYearEndMonthCheck + "#";
            DataTable dt_Master_EmployeeMonthlyRentPaid = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeMonthlyRentPaidDictionary = dt_Master_EmployeeMonthlyRentPaid.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_EmployeeLetOutHouseProperty
            // House property deductions, let-out and self-occupied, for the financial year, one
            // row per employee each.
            query = string.Format("select EmployeeId,ITDeductionAmount from PRoll_EmployeeLetOutHouseProperty where {0}  and FinancialYear={1}", empInClause, FinancialYear);
            DataTable dt_Master_EmployeeLetOutHouseProperty = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeLetOutHousePropertyDictionary = dt_Master_EmployeeLetOutHouseProperty.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_EmployeeSelfOccupiedHouseProperty
            query = string.Format("select EmployeeId,TotalEligibleDeduction from PRoll_EmployeeSelfOccupiedHouseProperty where {0}  and FinancialYear={1}", empInClause, FinancialYear);
            DataTable dt_Master_EmployeeSelfOccupiedHouseProperty = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeSelfOccupiedHousePropertyDictionary = dt_Master_EmployeeSelfOccupiedHouseProperty.AsEnumerable().ToDictionary(r => r.Field<int>("EmployeeId"), r => r);
            #endregion

            #region Master_StanderedDeduction
            // Standard deduction amounts for the old and new regimes of the financial year, read
            // as scalars.
            query = string.Format("select DeductionAmount from PRoll_TDSStanderedDeduction where  EffectiveFinancialYear={0}", FinancialYear);
            StanderedDeductionAmount = SmartOfficePayroll_ExecuteScalarDecimal(query, "");
            query = string.Format("select DeductionAmount from PRoll_TDSStanderedDeduction_NewRegime where  EffectiveFinancialYear={0}", FinancialYear);
            StanderedDeductionAmountNewRegime = SmartOfficePayroll_ExecuteScalarDecimal(query, "");
            #endregion

            #region Master_EmployeeTDSExemption
            // Employee exemption declarations joined with their exemption definitions for the
            // year. Rows where neither the declared nor the actual amount is above zero are
            // dropped.
            query = string.Format("select SeprateExemptionLimit,MaxExemptionOfGross,DeductionPercentage,PRoll_EmployeeTDSExemption.*,ExemptionCategory,ExemptionSubCategory,ExemptionSubCategoryMaxLimit,ExemptionName,ExcelExemptionCategory,MaxExemptionLimit  from PRoll_EmployeeTDSExemption  inner join PRoll_TDSExemption on PRoll_EmployeeTDSExemption.TDSExemptionId=PRoll_TDSExemption.TDSExemptionId  where {0} and FinancialYear={1}   and (DeclaredAmount>0 or ActualAmount>0)", empInClause, FinancialYear);
            DataTable dt_Master_EmployeeTDSExemption = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeTDSExemptionDictionary = dt_Master_EmployeeTDSExemption.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region IT Slabs
                // Old-regime slabs always come from the rows with the fixed
                // EffectiveFromFinancialYear literal, whatever FinancialYear is, while new-regime
                // slabs follow FinancialYear. Both are grouped by Gender and sorted ascending by
                // Amount_Minium, so each array runs from the lowest slab up. A null Gender would
                // be a null key, which ToDictionary rejects.
                query = "select * from PRoll_ITSlab where   EffectiveFromFinancialYear=2019";
                DataTable dt_Master_ITSlabOldRegime = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
                Master_ITSlabOldRegimeDictionary = dt_Master_ITSlabOldRegime.AsEnumerable().GroupBy(r => r.Field<string>("Gender")).ToDictionary(g => g.Key, g => g.OrderBy(r => r.Field<decimal>("Amount_Minium")).ToArray());

                query = $"select * from PRoll_ITSlab where   EffectiveFromFinancialYear={FinancialYear}";
                DataTable dt_Master_ITSlabNewRegime = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
                Master_ITSlabNewRegimeDictionary = dt_Master_ITSlabNewRegime.AsEnumerable().GroupBy(r => r.Field<string>("Gender")).ToDictionary(g => g.Key, g => g.OrderBy(r => r.Field<decimal>("Amount_Minium")).ToArray());
            #endregion

            #region Master_EmployeesVolPF
            // Active voluntary PF records whose effective range covers the salary month and whose
            // EffectiveFrom is the employee's latest start not after it. The dictionary then keeps
            // one row per employee, the one with the highest EffectiveFrom.
            query = "SELECT p.* FROM PRoll_EmployeesVolPF AS p WHERE " + empInClause + " AND p.RecordStatus = 1 AND #" + SalaryMonthDate + "# BETWEEN p.EffectiveFrom AND p.EffectiveTo AND p.EffectiveFrom = (SELECT MAX(p2.EffectiveFrom) FROM PRoll_EmployeesVolPF AS p2 WHERE p2.EmployeeId = p.EmployeeId AND p2.RecordStatus = 1 AND p2.EffectiveFrom <= #"+SalaryMonthDate+"#) ORDER BY p.EmployeeId, p.EffectiveFrom DESC";
            DataTable dt_Master_EmployeesVolPF = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeesVolPFDictionary = dt_Master_EmployeesVolPF.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.OrderByDescending(r => r.Field<DateTime>("EffectiveFrom")).First());
            #endregion

            #region Rebate
            query = string.Format("select  RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage  from PRoll_TaxRebate where FinancialYear={0}", FinancialYear);
            // Rebate settings for both regimes are kept as whole DataTables for the year.
            objPRoll_TaxRebate = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            query = string.Format("select  RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage  from PRoll_TaxRebate_NewRegime where FinancialYear={0}", FinancialYear);
            objPRoll_TaxRebateNewRegime = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);

            #endregion

            #region Surcharge

            query = string.Format("Select top 1 * from SurchargeRates where FinancialYear={0}", FinancialYear);
            // Only the first surcharge row for the year is kept, for each regime.
            SurchargeRateDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);

            
            query = string.Format("Select top 1 * from  SurchargeRates_NewRegime where FinancialYear={0}", FinancialYear);
            SurchargeRateNewRegimeDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            #endregion

            #region ActualSift
            query = "select * from shifts where IsNonUsableShift=0 and RecordStatus=1";
            // Two shift tables: active usable shifts only, and all active shifts including the
            // non-usable ones.
            ActualShiftDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);


            query = "select * from shifts where  RecordStatus=1";
            ShiftDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            #endregion

            #region LeaveType
            // All active leave types.
            query = "select * from LeaveTypes where  RecordStatus=1";
            LeaveTypeDataTable = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            #endregion

            #region LOP LEave Type

            query = "Select LeaveTypeId from leavetypes where recordstatus=1 and islossofpay=1";
            DataTable dtLOPLeaveType = new DataTable();
            SmartOfficePayroll_FillDataTable(query, "", dtLOPLeaveType, "");
            // Loss-of-pay leave type ids are appended to the field as a comma-separated list: ids
            // 4 and 7 add "4,7," and TrimEnd removes the final comma. The loop appends to the
            // field's existing value instead of resetting it.
            foreach (DataRow dr1 in dtLOPLeaveType.Rows)
                LOPLeaveTypeIds = LOPLeaveTypeIds + dr1["LeaveTypeId"].ToString() + ",";
            LOPLeaveTypeIds = LOPLeaveTypeIds.TrimEnd(',');
            #endregion

            #region CalcWhileProcessforPF_ESI_FormulaId,CalcWhileProcessforArrearFormulaId

            // Finds a formula whose expression contains Component{EmployerPF}. A result of 0 is
            // treated as no match, and the search falls back to EmployeePF, then EmployerESIC,
            // then ESI, stopping at the first non-zero id.
            query = "select FormulaId from PRoll_Formula where Expression like '%Component{EmployerPF}%'";
            CalcWhileProcessforPF_ESI_FormulaId = SmartOfficePayroll_ExecuteScalarInt(query, "");
            if (CalcWhileProcessforPF_ESI_FormulaId == 0)
            {
                query = "select FormulaId from PRoll_Formula where Expression like '%Component{EmployeePF}%'";
                CalcWhileProcessforPF_ESI_FormulaId = SmartOfficePayroll_ExecuteScalarInt(query, "");

                if (CalcWhileProcessforPF_ESI_FormulaId == 0)
                {
                    query = "select FormulaId from PRoll_Formula where Expression like '%Component{EmployerESIC}%'";
                    CalcWhileProcessforPF_ESI_FormulaId = SmartOfficePayroll_ExecuteScalarInt(query, "");

                    if (CalcWhileProcessforPF_ESI_FormulaId == 0)
                    {
                        query = "select FormulaId from PRoll_Formula where Expression like '%Component{ESI}%'";
                        CalcWhileProcessforPF_ESI_FormulaId = SmartOfficePayroll_ExecuteScalarInt(query, "");
                    }
                }
            }
            #endregion

            #region CalcWhileProcessforArrearFormulaId
            // The arrear and PTGross formula ids are found the same way by a LIKE match on the
            // expression text.
            query = "select FormulaId from PRoll_Formula where Expression like '%{Arrear}%'";
            CalcWhileProcessforArrearFormulaId = SmartOfficePayroll_ExecuteScalarInt(query, "");
            #endregion

            #region CalcWhileProcessforPTGrossFormulaId

            query = "select FormulaId from PRoll_Formula where Expression like '%{PTGross}%'";
            CalcWhileProcessforPTGrossFormulaId = SmartOfficePayroll_ExecuteScalarInt(query, "");
            #endregion

            #region PFTDSExemptionId
            // Exemption ids for the financial year are looked up by their exact ExemptionName,
            // taking the first match.
            query = string.Format("Select top 1 TDSExemptionId from PRoll_TDSExemption where EffectiveFinancialYear={0} and ExemptionName='PF Deduction'",FinancialYear);
            PFTDSExemptionId = SmartOfficePayroll_ExecuteScalarInt(query, "");
            #endregion
            #region TDSExemptionId80GG
            query = string.Format("Select top 1 TDSExemptionId from PRoll_TDSExemption where EffectiveFinancialYear={0} and ExemptionName='80GG - Deduction for Rent Paid'", FinancialYear);
            TDSExemptionId80GG = SmartOfficePayroll_ExecuteScalarInt(query, "");
            #endregion

            #region Master_EmployeeOpenComponentSalaryHeads
            
            // Open-component heads for the salary month, from SalaryMonthDate to the end day built
            // at the start. The same rows feed a per-employee array and an (employee, head) to
            // amount map. The map throws if a pair repeats or an amount is null.
            query = "select * from proll_EmployeeOpenComponentSalaryHeads where " + empInClause + " and PayrollMonth between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dtPRollEmpOCSalaryHeads = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeOpenComponentSalaryHeadsDictionary = dtPRollEmpOCSalaryHeads.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            Master_EmployeeOpenComponentSalaryHeadAmountDictionary = dtPRollEmpOCSalaryHeads.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<int>("SalaryHeadId")), row => row.Field<decimal>("SalaryHeadAmount")); 
            #endregion
            #region Master_TaxableFBP
            
            // Taxable FBP rows use the same month range, grouped per employee.
            query = "select * from Proll_TaxableFBP where " + empInClause + " and SalaryMonthYear between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dtPRollTaxableFBP = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_TaxableFBPDictionary = dtPRollTaxableFBP.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            #endregion

            #region Master_EmployeeEarnedFBPMonthWise
            // Earned FBP rows feed both a per-employee array and an (employee, head) map of
            // FBPAmount, with the same uniqueness and non-null rules.
            query = "select * from PRoll_EmployeeEarnedFBPMonthWise where " + empInClause + " and SalaryMonthYear between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dt_Master_EmployeeEarnedFBPMonthWise = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeEarnedFBPMonthWiseDictionary = dt_Master_EmployeeEarnedFBPMonthWise.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            Master_EmployeeEarnedFBPMonthWiseAmountDictionary = dt_Master_EmployeeEarnedFBPMonthWise.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<int>("SalaryHeadId")), row => row.Field<decimal>("FBPAmount"));
            #endregion

            #region Master_FormulaDictionary
            query = "select FormulaId,Expression from proll_Formula";
            DataTable dt_Master_FormulaDictionary = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            // Every formula expression keyed by FormulaId; a null Expression is stored as null.
            Master_FormulaDictionary = dt_Master_FormulaDictionary.AsEnumerable().ToDictionary(r => r.Field<int>("FormulaId"), r => r.Field<string>("Expression"));
            #endregion

            #region Master_FBPMonthlyPaidProofDetails
            // FBP proofs paid within the salary month range, grouped per employee.
            query = "select * from PRoll_FBPMonthlyPaidProofDetails where " + empInClause + " and PaidInMonth between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dt_Master_FBPMonthlyPaidProofDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_FBPMonthlyPaidProofDetailsDictionary = dt_Master_FBPMonthlyPaidProofDetails.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_ActualEmployeeDeduction
            // Actual deduction heads for the month, kept both grouped per employee and as an
            // (employee, head) to amount map.
            query = "select * from PRoll_EmployeeActualDeductionSalaryHeads where " + empInClause + " and SalaryMonthYear between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dt_Master_ActualEmployeeDeduction = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeActualDeductionSalaryHeadsDictionary = dt_Master_ActualEmployeeDeduction.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            Master_EmployeeActualDeductionDictionary= dt_Master_ActualEmployeeDeduction.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<int>("SalaryHeadId")), row => row.Field<decimal>("SalaryHeadAmount"));
            #endregion
            #region Master_EmployeeArrearAmountCurrentMonth
            // Arrear amounts whose PayrollMonth falls in this salary month, as opposed to the
            // year-to-date earned arrears loaded earlier.
            query = "select * from PRoll_EmployeeArrearAmount  where " + empInClause + " and PayrollMonth between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dtMaster_EmployeeArrearAmountCurrentMonth = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeArrearAmountCuurentMonthDictionary = dtMaster_EmployeeArrearAmountCurrentMonth.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region Master_ActualEmployeeAdditonalDeduction
            // Actual additional deductions, kept both grouped per employee and as an (employee,
            // additional deduction) to amount map.
            query = "select * from PRoll_ActualEmployeeAdditionalDeduction where " + empInClause + " and SalaryMonthYear between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dt_Master_ActualEmployeeAdditionalDeduction = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_ActualEmployeeAdditionalDeductionDictionary = dt_Master_ActualEmployeeAdditionalDeduction.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            Master_EmployeeActualAdditionalDeductionDictionary= dt_Master_ActualEmployeeAdditionalDeduction.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<int>("AdditionalDeductionId")), row => row.Field<decimal>("Amount"));
            #endregion

            #region Master_EmployeeNegativeSalary
            // Negative-salary rows for the month, grouped per employee.
            query = "select * from Proll_EmployeeNegativeSalary  where " + empInClause + " and PayrollMonth between #" + SalaryMonthDate + "# and #" + SalaryMonthEndDay + "#";
            DataTable dt_Master_EmployeeNegativeSalary = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeNegativeSalaryDictionary = dt_Master_EmployeeNegativeSalary.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion

            #region PRoll_ActualEmployeeAdvancePaymentDetails
            // Actual advance recoveries for this month, grouped per employee.
            query = "select * from PRoll_ActualEmployeeAdvancePaymentDetails  where " + empInClause + " and RecoverMontYear= #" + SalaryMonthDate + "#";
            DataTable dt_Master_ActualEmployeeAdvancePaymentDetails = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_ActualEmployeeAdvancePaymentDetailsDictionary = dt_Master_ActualEmployeeAdvancePaymentDetails.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            #endregion
            // Each flag is read for one fixed salary head id, and only when that head is shown in
            // total deductions.
            query = "Select IsPayInSalaryPayslip from proll_salaryheads where SalaryHeadId=9 and IsShowInTotalDeduction=1";
            EmployerPF_IsShownInPayslip = SmartOfficePayroll_ExecuteScalarBool(query, "");
            query = "Select IsPayInSalaryPayslip from proll_salaryheads where SalaryHeadId=10 and IsShowInTotalDeduction=1";
            EmployerESIC_IsShownInPayslip = SmartOfficePayroll_ExecuteScalarBool(query, "");

            // TDS surcharge calculation rows for the financial year, grouped per employee.
            query = $"select * from Proll_EmployeeTDSCalculationSurcharge  where {empInClause} and FinancialYear= {FinancialYear}";
            DataTable dt_Master_EmployeeTDSCalculationSurcharge = objDGBLL.getDataGridRecordsWithSQL(query, CloudAccountName);
            Master_EmployeeTDSCalculationSurchargeDictionary = dt_Master_EmployeeTDSCalculationSurcharge.AsEnumerable().GroupBy(r => r.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            // Takes the zero-pension age from the latest setting effective on or before the salary
            // month.
            ZeroPensionAge = SmartOfficePayroll_ExecuteScalarInt("select top 1 ZeroPensionAge from PRoll_PFZeroPensionSetting where #"+SalaryMonthDate+"#>=EffectiveFrom order by EffectiveFrom desc", "");
        }
    }
}
