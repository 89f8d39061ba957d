/*
 * Handles employee salary advances: it checks a request against the employee's advance policy,
 * stores it in PRoll_EmployeeAdvance, builds its monthly recovery rows in
 * PRoll_EmployeeAdvancePaymentDetails, and edits, prepays, closes, deletes and reads them back.
 * AddEmployeeAdvance runs duplicate and policy checks, inserts one advance per listed employee
 * and, when the advance is approved and recoverable, calls InsertMonthlyPremium, which writes each
 * month through PRoll_EmployeeAdvancePaymentDetailsInsert. UpdateEmployeeAdvance re-adds through
 * AddEmployeeAdvance, then deletes the old rows, and relies on AddEmployeeAdvance's exact success
 * text. SQL is built as text and run through inherited DatabaseGlobal helpers; most writes first
 * check a payroll month lock and then log through the instance's audit manager.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using MoreLinq;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    /// <summary>
    /// Builds on DatabaseGlobal for the connection and the SmartOfficePayroll_* query helpers.
    /// Methods that open the connection do it inside try and close it in finally, so a thrown lock
    /// or validation error still releases it.
    /// </summary>
    public class EmployeeAdvanceManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so each method can construct the sibling managers (employee, policy, salary heads,
        /// month, advance, settings) against the same tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user handed to every sibling manager created in this class and to the audit
        /// manager.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once in the constructor and shared by every method that writes an audit entry.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Passes the tenant to DatabaseGlobal and builds the audit manager with the same tenant
        /// and user, so audit entries go to the same tenant as the data changes.
        /// </summary>
        public EmployeeAdvanceManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null input returns null, which C# string concatenation then
        /// adds as empty text, giving ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated id list for an IN clause: blank entries are dropped, and
        /// each remaining entry is trimmed and parsed as Int32, so " 3, 7,,12" becomes "3,7,12". A
        /// null input is treated as empty and gives an empty string. A non-numeric entry makes
        /// Convert.ToInt32 throw FormatException before any SQL runs.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", (ids ?? "").Split(',')
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => Convert.ToInt32(s.Trim()).ToString()));
        }

        /// <summary>
        /// Returns an empty string when the request passes every policy rule, otherwise the message
        /// of the first rule that fails. The rules run in this order: another unapproved request,
        /// months of service, gross-salary multiple, running advance, yearly total, installment
        /// count. Checks against stored rows exclude EmployeeAdvanceId, so an advance being
        /// re-added on update is not counted against itself; for a new advance that id is 0.
        /// </summary>
        public string ValidateEmployeeAdvancePolicy(EmployeeAdvance objEmployeeAdvance, Models.Employee objEmployee)
        {
            // The policy is loaded by the employee's AdvancePolicyId; AddEmployeeAdvance only
            // calls this method when that id is greater than zero.
            AdvancePolicyManagement objAdvancePolicyManagement = new AdvancePolicyManagement(_tenantDbContext, objSessionSystemUser);
            var advancePolicyDetails = objAdvancePolicyManagement.GetGetAdvancePolicyDetails(objEmployee.AdvancePolicyId);

            // Any other advance for this employee with IsApproved=0 blocks the request, whatever
            // its advance type.
            string sqltext = string.Format("select TOP 1  1 from PRoll_EmployeeAdvance where EmployeeId={0} and IsApproved=0 and EmployeeAdvanceId<>{1}", objEmployeeAdvance.EmployeeId, objEmployeeAdvance.EmployeeAdvanceId);
            bool IsExists = SmartOfficePayroll_ExecuteScalarBool(sqltext);
            if (IsExists)
                return "one of your existing salary advances is currently in Applied status. So You are Not unable to process a new salary advance request at this time";

            // Months of service are counted from date of joining to today, both passed as
            // yyyy-MM-dd text; a CompletedMonth of 0 turns this rule off.
            double diffMonths = CommonFunction.DateDiff(DateInterval.Month, objEmployee.DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
            // Example: CompletedMonth 6 and an employee who joined 4 months ago gives 6 > 4, so
            // the request is refused.
            if (advancePolicyDetails.CompletedMonth > 0 && advancePolicyDetails.CompletedMonth > diffMonths)
                return $"{objEmployee.EmployeeName}({objEmployee.EmployeeCode}) you are not eligible at this time. The current policy requires a minimum number of {advancePolicyDetails.CompletedMonth} completed months to qualify for an advance";

            // A multiple of 0 turns the gross-salary cap off. The gross used is the latest
            // EmployeesGrossCTC row by EffectiveFrom.
            if (advancePolicyDetails.MaxAdvanceNTimeGross > 0)
            {
                string sqltextAmt = string.Format(@"select top 1 GrossSalary from EmployeesGrossCTC where  employeeid = {0} order by EffectiveFrom desc", objEmployeeAdvance.EmployeeId);
                decimal GrossSalary = SmartOfficePayroll_ExecuteScalarDecimal(sqltextAmt);
                // Gross is rounded to a whole number before multiplying, so a gross of 25000.60
                // with a multiple of 2 gives 25001 * 2 = 50002. The principal may equal but not
                // exceed that.
                int amountNTimes = Convert.ToInt32(GrossSalary) * advancePolicyDetails.MaxAdvanceNTimeGross;
                if (objEmployeeAdvance.PrincipalAmount > amountNTimes)
                    return $"{objEmployee.EmployeeName}({objEmployee.EmployeeCode}) The principal amount of your request, which stands at {objEmployeeAdvance.PrincipalAmount}, exceeds the maximum allowable limit based on your gross salary, which is {amountNTimes}";
            }

            // When the policy does not allow a new advance alongside a running one, any
            // installment row for the employee whose IsRecovered is 0 or null blocks the request.
            // Rows with a null EmployeeAdvanceId are counted too.
            if (!Convert.ToBoolean(advancePolicyDetails.IsAllowAdvanceIfRunningAdvance))
            {
                string sqltextRuningAdvance = string.Format(@"select 1 from PRoll_EmployeeAdvancePaymentDetails  where  employeeid={0}  and (IsRecovered=0 or IsRecovered is null) and (EmployeeAdvanceId<>{1} or EmployeeAdvanceId is null)", objEmployee.EmployeeId, objEmployeeAdvance.EmployeeAdvanceId);
                bool IsRuningAdvance = SmartOfficePayroll_ExecuteScalarBool(sqltextRuningAdvance);
                if (IsRuningAdvance)
                    return objEmployee.EmployeeName + "(" + objEmployee.EmployeeCode + ") it cannot be processed at this time. According to our advance policy, additional advances are not permitted while a current advance is still outstanding.";
            }

            // The yearly cap uses the calendar year of AppliedOn, not IssueDate.
            // UpdateEmployeeAdvance reloads AppliedOn from the stored row, so an edit is judged
            // against the year the advance was first applied in.
            if (advancePolicyDetails.MaxEligibleAdvanceAmount > 0)
            {
                DateTime issueDate = Convert.ToDateTime(objEmployeeAdvance.AppliedOn);
                string YearStartDate = issueDate.Year.ToString() + "-01-01";
                string YearEndDate = issueDate.Year.ToString() + "-12-31"; ;

                // For AppliedOn in year Y the window is 'Y-01-01' to 'Y-12-31'. Only installment
                // amounts scheduled inside that window count, so a next-year installment of an
                // older advance is left out.
                string sqltextMaxEligibleAmt = string.Format(@"select  sum(AmountToRecover)  from PRoll_EmployeeAdvancePaymentDetails where EmployeeId={0} and RecoverMontYear between '{1}' and '{2}' and (EmployeeAdvanceId<>{3} or EmployeeAdvanceId is null)", objEmployee.EmployeeId, YearStartDate, YearEndDate, objEmployeeAdvance.EmployeeAdvanceId);
                decimal totalRecoveredAmt = SmartOfficePayroll_ExecuteScalarDecimal(sqltextMaxEligibleAmt);
                // Example: 30000 already scheduled this year plus a new principal of 25000 is
                // 55000, which exceeds a limit of 50000, so the request is refused.
                if ((totalRecoveredAmt + objEmployeeAdvance.PrincipalAmount) > advancePolicyDetails.MaxEligibleAdvanceAmount)
                    return $"{objEmployee.EmployeeName}({objEmployee.EmployeeCode}) your advance request cannot be applied, as it exceeds the allowable limit of {advancePolicyDetails.MaxEligibleAdvanceAmount}";
            }

            // This comparison has no zero guard, so a policy with MaxNoOfInstallmentForAdvance of
            // 0 refuses any request with one or more installments.
            if (objEmployeeAdvance.NoOfInstallement > advancePolicyDetails.MaxNoOfInstallmentForAdvance)
                return $"{objEmployee.EmployeeName}({objEmployee.EmployeeCode}) according to our advance policy, you are eligible to apply for a maximum of {advancePolicyDetails.MaxNoOfInstallmentForAdvance} installments";

            // An empty string is the pass signal; AddEmployeeAdvance tests it with
            // IsNullOrWhiteSpace.
            return "";
        }

        /// <summary>
        /// Creates one advance row per id in EmployeeIds, copying every other field from the same
        /// object, and returns either the success text or the first error message. The object is
        /// changed as it goes: EmployeeId and EmployeeAdvanceId are overwritten for each employee.
        /// Returning early on an error leaves the rows already inserted for earlier ids in place.
        /// UpdateEmployeeAdvance compares the result with "Advance Updated Successfully.", so that
        /// text must stay exactly as it is.
        /// </summary>
        public string AddEmployeeAdvance(EmployeeAdvance objEmployeeAdvance)
        {
            try
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                OpenConnection();
                // With the MS Access database type the calculation mode is forced to "1", which
                // never equals "Fixed Interest". InsertMonthlyPremium therefore takes the
                // reducing-balance path whenever interest is above zero.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                    objEmployeeAdvance.InretestCalculationModes = "1";

                DateTime RecoverFrom = objEmployeeAdvance.RecoverFrom;
                AssignSalaryHeadsManagement objHeadsManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                // Refuses the whole batch if the payroll month of RecoverFrom is locked, before
                // any employee is processed.
                bool monthIslocked = objHeadsManagement.udf_IsAnyMonthIsLocked(objEmployeeAdvance.RecoverFrom);
                if (monthIslocked)
                    return "payroll has been locked for this Month.";

                // Upper bound for a new advance. UpdateEmployeeAdvance applies a tighter bound of
                // 24 before calling this method.
                if (objEmployeeAdvance.NoOfInstallement > 200)
                    return "NoOfInstallement is more than 200";

                // A trailing comma, as UpdateEmployeeAdvance supplies in "id,", gives an empty
                // entry that the blank check skips.
                foreach (var EmployeeId in objEmployeeAdvance.EmployeeIds.Split(','))
                {
                    if (string.IsNullOrWhiteSpace(EmployeeId))
                        continue;
                    // The current employee is written onto the shared object because
                    // ValidateEmployeeAdvancePolicy and InsertMonthlyPremium read EmployeeId from
                    // it.
                    objEmployeeAdvance.EmployeeId = Convert.ToInt32(EmployeeId.Trim());
                    var employee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(objEmployeeAdvance.EmployeeId), "");
                    // Counts an identical advance for the same employee: same advance type,
                    // principal, issue date and recovery start, excluding the current
                    // EmployeeAdvanceId. Dates go between # marks in yyyy-MM-dd form.
                    String SQLTEXT = string.Format("Select count(*) from PRoll_EmployeeAdvance where EmployeeId={0} and AdvanceId={1} and PrincipalAmount={2} and EmployeeAdvanceId<>{3} ", objEmployeeAdvance.EmployeeId, objEmployeeAdvance.AdvanceId, objEmployeeAdvance.PrincipalAmount, objEmployeeAdvance.EmployeeAdvanceId)
                    + "and IssueDate=#" + objEmployeeAdvance.IssueDate.ToString("yyyy-MM-dd") + "# and RecoverFrom=#" + objEmployeeAdvance.RecoverFrom.ToString("yyyy-MM-dd") + "#";

                    int val = SmartOfficePayroll_ExecuteScalarInt(SQLTEXT);
                    if (val > 0)
                        return "Advance is already exists.";

                    // Policy checks run only for employees that have a policy; an AdvancePolicyId
                    // of 0 skips them.
                    if (employee.AdvancePolicyId > 0)
                    {
                        string validateMesage = ValidateEmployeeAdvancePolicy(objEmployeeAdvance, employee);
                        if (!string.IsNullOrWhiteSpace(validateMesage))
                            return validateMesage;
                    }

                    // Text fields pass through EscapeSqlText and numbers and booleans use
                    // ToString. Dates are wrapped in # marks, and the timestamps carry hours,
                    // minutes and seconds.
                    SQLTEXT = " INSERT INTO PRoll_EmployeeAdvance (EmployeeId, AdvanceId, IssueDate, PrincipalAmount, RateOfInterest, RecoverFrom, IsNoToRecover, LumpSum, NoOfInstallement, Remarks , InretestCalculationModes,LastModifiedOn,LastModifiedBy,Isapproved,ApprovedOn,ApprovalStatus,ApprovedBy,AppliedOn,AccountNumber) values(" + Convert.ToInt32(EmployeeId.Trim()).ToString() + ","
                            + objEmployeeAdvance.AdvanceId.ToString() + ",#" + objEmployeeAdvance.IssueDate.ToString("yyyy-MM-dd") + "#," + objEmployeeAdvance.PrincipalAmount.ToString()
                            + "," + objEmployeeAdvance.RateOfInterest.ToString() + ",#" + objEmployeeAdvance.RecoverFrom.ToString("yyyy-MM-dd") + "#," + objEmployeeAdvance.IsNoToRecover.ToString()
                            + "," + objEmployeeAdvance.LumpSum.ToString() + "," + objEmployeeAdvance.NoOfInstallement.ToString() + ",'"
                            + EscapeSqlText(objEmployeeAdvance.Remarks) + "' , '" + EscapeSqlText(objEmployeeAdvance.InretestCalculationModes) + "',#" + objEmployeeAdvance.LastModifiedOn.ToString("yyyy-MM-dd HH:mm:ss")
                            + "#,'" + EscapeSqlText(objEmployeeAdvance.LastModifiedBy) + "'," + objEmployeeAdvance.IsApproved.ToString() + ",#" + objEmployeeAdvance.ApprovedOn.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSqlText(objEmployeeAdvance.ApprovalStatus) + "','" + EscapeSqlText(objEmployeeAdvance.ApprovedBy) + "',#" + objEmployeeAdvance.AppliedOn.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSqlText(objEmployeeAdvance.AccountNumber) + "')";

                    // Both branches insert the same row and store the new identity on the object.
                    // A schedule is built only when the advance is recoverable and already
                    // approved. An unapproved request therefore gets its rows only when it is
                    // added again as approved, for example by UpdateEmployeeAdvance.
                    if (objEmployeeAdvance.IsNoToRecover)
                    {
                        objEmployeeAdvance.EmployeeAdvanceId = SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(SQLTEXT);
                    }
                    else
                    {
                        objEmployeeAdvance.EmployeeAdvanceId = SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(SQLTEXT);
                        // InsertMonthlyPremium links every installment to
                        // objEmployeeAdvance.EmployeeAdvanceId, so the identity from the insert
                        // must be stored before this call.
                        if (objEmployeeAdvance.IsApproved)
                        {
                            InsertMonthlyPremium(objEmployeeAdvance, EmployeeId);
                        }
                    }
                    // The advance name is read for each employee only to build the audit text.
                    AdvanceManagement objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                    var AdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(objEmployeeAdvance.AdvanceId);

                    string remarks = string.Format("AdvanceName - {0} and PrincipalAmount {1} and IssueDate {2}  and NoOfInstallement {3} from AddEmployeeAdvance Screen",
                        AdvanceName, objEmployeeAdvance.PrincipalAmount, objEmployeeAdvance.IssueDate.ToString("yyyy-MM-dd"), objEmployeeAdvance.NoOfInstallement);
                    objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, remarks);
                }
            }
            finally
            {
                CloseConnection();
            }
            // Reached when every id in the list was inserted, or when the list had no non-blank
            // ids, in which case nothing is written.
            return "Advance Updated Successfully.";
        }

        /// <summary>
        /// Builds the recovery schedule: one installment row per month for NoOfInstallement months,
        /// starting at RecoverFrom. The monthly amount is LumpSum / NoOfInstallement when there is
        /// no interest, and a fixed-interest EMI when the mode is "Fixed Interest". Otherwise it is
        /// a reducing-balance EMI, with per-month principal, interest and balance taken from an
        /// amortization table. If interest and LumpSum are both 0, the amount stays 0.
        /// </summary>
        public void InsertMonthlyPremium(EmployeeAdvance objEmployeeAdvance, string EmployeeId)
        {
            DataTable dtReducingPrincipal = new DataTable();
            // The table starts empty, so the per-row loop uses the advance's own values unless the
            // reducing-balance branch fills it. Without interest, a LumpSum of 12000 over 12
            // installments gives 1000 a month; decimal division keeps the fraction, so 10000 over
            // 3 gives 3333.33 with all its repeating digits.
            decimal MonthlyRecoverAmount = 0;

            //non interest lump sum 
            if (objEmployeeAdvance.LumpSum > 0 && objEmployeeAdvance.NoOfInstallement > 0 && objEmployeeAdvance.RateOfInterest == 0)
                MonthlyRecoverAmount = objEmployeeAdvance.LumpSum / objEmployeeAdvance.NoOfInstallement;

            //interest calculations
            if (objEmployeeAdvance.RateOfInterest > 0)
            {
                // The mode text must match "Fixed Interest" exactly. Any other value, including
                // the "1" set for MS Access, selects the reducing-balance calculation.
                if (objEmployeeAdvance.InretestCalculationModes == "Fixed Interest")
                    MonthlyRecoverAmount = Convert.ToDecimal(CommonFunction.emi_calculator_FixedInterestRate(Convert.ToSingle(objEmployeeAdvance.PrincipalAmount), Convert.ToSingle(objEmployeeAdvance.RateOfInterest), Convert.ToSingle(objEmployeeAdvance.NoOfInstallement)));
                else
                {
                    // Amounts are passed as single-precision floats, and the reducing-balance EMI
                    // comes back as a whole number (long).
                    long Amt = CommonFunction.emi_calculator_ReducingBalance(Convert.ToSingle(objEmployeeAdvance.PrincipalAmount), Convert.ToSingle(objEmployeeAdvance.RateOfInterest), Convert.ToSingle(objEmployeeAdvance.NoOfInstallement));
                    MonthlyRecoverAmount = Convert.ToDecimal(Amt);

                    // The table is indexed by month below, so it must hold at least
                    // NoOfInstallement rows with ReducingPrincipalAmount, InterestAmount and
                    // BalancePrincipalAmount columns.
                    dtReducingPrincipal = CommonFunction.AmortizationSchedule(Convert.ToInt64(objEmployeeAdvance.PrincipalAmount), Convert.ToSingle(objEmployeeAdvance.RateOfInterest), Convert.ToSingle(objEmployeeAdvance.NoOfInstallement));
                }
            }

            // A local copy, so the loop can advance the month without changing the object.
            DateTime RecoverFrom = objEmployeeAdvance.RecoverFrom;
            // The last month is the start plus N−1: with 3 installments starting in month M, the
            // rows fall in M, M+1 and M+2. With 0 installments RecoverTo is a month before the
            // start, and no rows are written.
            DateTime RecoverTo = RecoverFrom.AddMonths(objEmployeeAdvance.NoOfInstallement - 1);
            int monthcount = 0;

            while (RecoverFrom <= RecoverTo)
            {
                // Defaults when there is no amortization table: principal and balance are the full
                // principal, and the interest column receives RateOfInterest itself.
                decimal ReducingPrincipalAmount = objEmployeeAdvance.PrincipalAmount;
                decimal InterestAmount = objEmployeeAdvance.RateOfInterest;
                decimal BalancePrincipalAmount = objEmployeeAdvance.PrincipalAmount;
                // Only the reducing-balance path fills the table; monthcount picks the row for the
                // current month, starting at 0.
                if (dtReducingPrincipal != null && dtReducingPrincipal.Rows.Count > 0)
                {
                    ReducingPrincipalAmount = Convert.ToDecimal(dtReducingPrincipal.Rows[monthcount]["ReducingPrincipalAmount"]);
                    InterestAmount = Convert.ToDecimal(dtReducingPrincipal.Rows[monthcount]["InterestAmount"]);
                    BalancePrincipalAmount = Convert.ToDecimal(dtReducingPrincipal.Rows[monthcount]["BalancePrincipalAmount"]);
                }

                // IsRecovered is written from IsNoToRecover. From AddEmployeeAdvance this method
                // is reached only when IsNoToRecover is false, so it is written as 0.
                // LastModifiedBy is left empty and IsRecoveredOtherSource is 0.
                PRoll_EmployeeAdvancePaymentDetailsInsert(EmployeeId, objEmployeeAdvance.AdvanceId, RecoverFrom.ToString("yyyy-MM-dd"), MonthlyRecoverAmount, Convert.ToInt16(objEmployeeAdvance.IsNoToRecover), 0,
                        DateTime.Now.Date.ToString("yyyy-MM-dd"), objEmployeeAdvance.Remarks, "", objEmployeeAdvance.EmployeeAdvanceId,
                        ReducingPrincipalAmount, InterestAmount, BalancePrincipalAmount);

                // AddMonths keeps the day of month where it can and otherwise clamps to the
                // month's last day. A start on the 31st therefore moves to the 28th or 29th in
                // February and stays on that day afterwards. The loop still yields N rows, because
                // RecoverTo was computed directly from the start.
                RecoverFrom = RecoverFrom.AddMonths(1);
                monthcount++;
            }
        }

        /// <summary>
        /// Writes one installment row for an advance and month. The caller passes the month as
        /// yyyy-MM-dd text, and it is stored as given.
        /// </summary>
        public void PRoll_EmployeeAdvancePaymentDetailsInsert(string EmployeeId, int AdvanceId, string RecoverMontYear, decimal AmountToRecover, int IsRecovered, int IsRecoveredOtherSource,
            string LastModifiedDate, string Remarks, string LastModifiedBy, int EmployeeAdvanceId, decimal ReducingPrincipalAmount, decimal InterestAmount, decimal BalancePrincipalAmount)
        {
            decimal LumpSum = 0;
            decimal RateOfInterest = 0;
            decimal PrincipalAmount = 0;
            int NoOfInstallement = 0;

            DataTable dt = new DataTable();
            String SQLTEXT = "select LumpSum,RateOfInterest,PrincipalAmount,NoOfInstallement   from PRoll_EmployeeAdvance where EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();
            SmartOfficePayroll_FillDataTable(SQLTEXT, "", dt);

            if (dt.Rows.Count > 0)
            {
                LumpSum = Convert.ToDecimal(dt.Rows[0]["LumpSum"]);
                RateOfInterest = Convert.ToDecimal(dt.Rows[0]["RateOfInterest"]);
                PrincipalAmount = Convert.ToDecimal(dt.Rows[0]["PrincipalAmount"]);
                NoOfInstallement = Convert.ToInt16(dt.Rows[0]["NoOfInstallement"]);
            }

            // Removes any existing row for the same EmployeeAdvanceId and month first, so calling
            // this twice for one month leaves one row rather than two.
            SQLTEXT = string.Format("Delete from PRoll_EmployeeAdvancePaymentDetails where  EmployeeAdvanceId={0} and RecoverMontYear=#{1}#", EmployeeAdvanceId, RecoverMontYear);
            SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

            // Values are concatenated in column order. EmployeeId is trimmed and reparsed, and
            // Remarks and LastModifiedBy go through EscapeSqlText.
            SQLTEXT = "INSERT INTO PRoll_EmployeeAdvancePaymentDetails (EmployeeId, AdvanceId, RecoverMontYear, AmountToRecover"
                 + ",IsRecovered, LastModifiedDate, Remarks, LastModifiedBy,EmployeeAdvanceId,IsRecoveredOtherSource"
                 + ",ReducingPrincipalAmount,InterestAmount,BalancePrincipalAmount)"
                 + "values( " + Convert.ToInt32(EmployeeId.Trim()).ToString() + ", " + AdvanceId.ToString() + ", '" + RecoverMontYear + "', " + AmountToRecover.ToString()
                 + ", " + IsRecovered.ToString() + ", '" + LastModifiedDate + "', '" + EscapeSqlText(Remarks) + "', '" + EscapeSqlText(LastModifiedBy) + "', " + EmployeeAdvanceId.ToString()
                 + "," + IsRecoveredOtherSource.ToString()
                 + "," + ReducingPrincipalAmount.ToString()
                 + "," + InterestAmount.ToString()
                 + "," + BalancePrincipalAmount.ToString() + ")";

            SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);
        }
        /// <summary>
        /// Returns unrecovered totals keyed by employee id for the listed employees. An employee
        /// with no rows whose IsRecovered is 0 has no key, so looking that id up with the indexer
        /// throws KeyNotFoundException. Rows whose IsRecovered is null are not counted here.
        /// </summary>
        public Dictionary<int, decimal> GetEmployeeAdvanceBalanceDict(string EmployeeIds)
        {
            string SQLTEXT = " select sum(AmountToRecover) as PendingAmount,EmployeeId"
                 + "   from PRoll_EmployeeAdvancePaymentDetails"
                 + " where EmployeeId in (" + ToIdList(EmployeeIds) + ") and  IsRecovered=0 GROUP BY EmployeeId";

            DataTable dt = SmartOfficePayroll_ReturnDataTable(SQLTEXT);
            // GROUP BY gives one row per employee, so ToDictionary sees no duplicate keys.
            // Field<int> and Field<decimal> need the columns to come back as exactly those types.
            var dict = dt.AsEnumerable().ToDictionary(row => row.Field<int>("EmployeeId"), row => row.Field<decimal>("PendingAmount"));
            return dict;
        }
        /// <summary>
        /// Sum of every unrecovered installment amount for one employee across all advances,
        /// returned as an int.
        /// </summary>
        public int GetEmployeeAdvanceBalance(int EmployeeId)
        {
            decimal balanceValue = 0;
            try
            {
                OpenConnection();
                String SQLTEXT = " select sum(AmountToRecover) as PendingAmount"
                     + "   from PRoll_EmployeeAdvancePaymentDetails"
                     + " where EmployeeId= " + EmployeeId.ToString() + " and IsRecovered=0";

                balanceValue = SmartOfficePayroll_ExecuteScalarDecimal(SQLTEXT);
            }
            finally
            {
                CloseConnection();
            }
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour: 1234.5 becomes 1234 and 1235.5 becomes 1236.
            return Convert.ToInt32(balanceValue);
        }

        /// <summary>
        /// Looks up an advance type id by its code, with the code quoted after EscapeSqlText.
        /// </summary>
        public int GetAdvanceIdByAdvanceCode(string AdvanceCode)
        {
            try
            {
                OpenConnection();
                String SQLTEXT = " select AdvanceId   from proll_Advance where AdvanceCode= '" + EscapeSqlText(AdvanceCode) + "'";

                return SmartOfficePayroll_ExecuteScalarInt(SQLTEXT);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Edits an advance by checking the change, adding a fresh copy through AddEmployeeAdvance,
        /// and then deleting the old advance and its schedule, so the advance gets a new
        /// EmployeeAdvanceId. Non-admin calls also go through the multi-approver flow and may stop
        /// there. The lock, installment, recovered-premium and add checks report failures as
        /// returned text rather than exceptions.
        /// </summary>
        public string UpdateEmployeeAdvance(EmployeeAdvance objEmployeeAdvance, bool IsRequestCameFromAdmin)
        {
            try
            {
                OpenConnection();
                // Non-admin callers are accepted only when the IsEnableApprovedByMail setting
                // under MasterSettings is on; otherwise an exception is thrown.
                if (!IsRequestCameFromAdmin)
                {
                    SettingManagement objSettingManagement = new SettingManagement(_tenantDbContext, objSessionSystemUser);
                    bool enableMultiApprover = objSettingManagement.GetSettingsScalerBool("MasterSettings", "IsEnableApprovedByMail");
                    if (!enableMultiApprover)
                        throw new Exception("User Session has been expired");
                }

                // The current stored values, used only to detect a request that changes nothing.
                var ActualEmployeeAdvance = GetEmployeeAdvanceDetails(objEmployeeAdvance.EmployeeAdvanceId);
                // When every listed field equals its stored value, the method reports success
                // without touching the database. Fields outside this list, such as RateOfInterest
                // or Remarks, are not compared.
                if (ActualEmployeeAdvance.IssueDate == objEmployeeAdvance.IssueDate && ActualEmployeeAdvance.AdvanceId == objEmployeeAdvance.AdvanceId
                    && ActualEmployeeAdvance.PrincipalAmount == objEmployeeAdvance.PrincipalAmount && ActualEmployeeAdvance.RecoverFrom == objEmployeeAdvance.RecoverFrom
                    && ActualEmployeeAdvance.IsNoToRecover == objEmployeeAdvance.IsNoToRecover && ActualEmployeeAdvance.LumpSum == objEmployeeAdvance.LumpSum
                    && ActualEmployeeAdvance.NoOfInstallement == objEmployeeAdvance.NoOfInstallement && ActualEmployeeAdvance.IsApproved == objEmployeeAdvance.IsApproved &&
                    ActualEmployeeAdvance.ApprovalStatus == objEmployeeAdvance.ApprovalStatus)
                    return " Salary Advance Updated Successfully.";

                // The lock is checked on the requested RecoverFrom, not the stored one.
                DateTime RecoverFrom = objEmployeeAdvance.RecoverFrom;
                AssignSalaryHeadsManagement objHeadsManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                bool monthIslocked = objHeadsManagement.udf_IsAnyMonthIsLocked(RecoverFrom);
                if (monthIslocked)
                    return "payroll has been locked for this Month., 18, 0";

                // Edits allow at most 24 installments, fewer than the 200 that AddEmployeeAdvance
                // accepts for a new advance.
                if (objEmployeeAdvance.NoOfInstallement > 24)
                    return "NoOfInstallement is more than 24";

                // Any recovered installment of this advance blocks the edit, because the delete
                // after the re-add removes every installment row of the old advance, recovered
                // ones included.
                string SQLTEXT = "Select count(*) from PRoll_EmployeeAdvancePaymentDetails where IsRecovered=1 and EmployeeId=" + objEmployeeAdvance.EmployeeId.ToString() + " and AdvanceId=" + objEmployeeAdvance.AdvanceId.ToString() + " and EmployeeAdvanceId=" + objEmployeeAdvance.EmployeeAdvanceId.ToString();
                int val = SmartOfficePayroll_ExecuteScalarInt(SQLTEXT);
                if (val > 0)
                    return "Advance Cannot be deleted, Since some of the premium has been paid.";

                // For non-admin callers the change goes to the multi-approver flow. detailsId is a
                // WHERE fragment that identifies the request, and sql is the insert into
                // PRoll_EmployeeAdvance_Approver; both are handed to EmployeeManagement.
                if (!IsRequestCameFromAdmin)
                {
                    // Matches the request by employee, advance type, both dates, principal, lump
                    // sum and installment count.
                    String detailsId = String.Format("EmployeeId={0} and AdvanceId={1}", objEmployeeAdvance.EmployeeId, objEmployeeAdvance.AdvanceId) +
                        String.Format(" and IssueDate='{0}' and RecoverFrom='{1}' and PrincipalAmount='{2}'",
                        objEmployeeAdvance.IssueDate.ToString("yyyy-MM-dd"), objEmployeeAdvance.RecoverFrom.ToString("yyyy-MM-dd"), objEmployeeAdvance.PrincipalAmount) +
                        String.Format(" and LumpSum='{0}' and NoOfInstallement='{1}'", objEmployeeAdvance.LumpSum, objEmployeeAdvance.NoOfInstallement);
                    String sql = "insert into PRoll_EmployeeAdvance_Approver(EmployeeId,AdvanceId,IssueDate,RecoverFrom,LumpSum,NoOfInstallement,PrincipalAmount) " +
                          String.Format("values({0},{1},'{2}','{3}',{4},{5},{6})", objEmployeeAdvance.EmployeeId, objEmployeeAdvance.AdvanceId, objEmployeeAdvance.IssueDate.ToString("yyyy-MM-dd"),
                        objEmployeeAdvance.RecoverFrom.ToString("yyyy-MM-dd"), objEmployeeAdvance.LumpSum, objEmployeeAdvance.NoOfInstallement, objEmployeeAdvance.PrincipalAmount);

                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                    // The flow receives the approve or decline flag, the modifying employee's id
                    // and the manager's remarks; its boolean result decides the next step.
                    bool IsEnableMultiApprover = objEmployeeManagement.Approve_Decline_MultiApproverDetails(objEmployeeAdvance.EmployeeId.ToString(), "SalaryAdvance", "PRoll_EmployeeAdvance_Approver", detailsId, sql, Convert.ToBoolean(objEmployeeAdvance.IsApproved), objEmployeeAdvance.LastModifiedBy_EmployeeId, objEmployeeAdvance.ManagerRemarks);
                    // When the request is approved and the call returned false, the method returns
                    // success without re-adding or deleting anything. A decline, or an approval
                    // with a true result, continues to the re-add.
                    if (Convert.ToBoolean(objEmployeeAdvance.IsApproved) && !IsEnableMultiApprover)
                    {
                        return " Salary Advance Updated Successfully.";
                    }
                }

                // The re-add targets only this employee; the trailing comma produces a blank entry
                // that AddEmployeeAdvance skips.
                objEmployeeAdvance.EmployeeIds = objEmployeeAdvance.EmployeeId.ToString() + ",";
                // AppliedOn comes from the stored row, so the re-added advance keeps its original
                // application time, which also sets the year for the yearly cap check.
                SQLTEXT = "select AppliedOn from PRoll_EmployeeAdvance where EmployeeAdvanceId = " + objEmployeeAdvance.EmployeeAdvanceId.ToString();
                objEmployeeAdvance.AppliedOn = SmartOfficePayroll_ExecuteScalarDateTime(SQLTEXT);

                // The edited advance is added first (its checks pass over this advance's own rows),
                // and this advance is deleted only once the new one is in.
                int EmployeeAdvanceId = objEmployeeAdvance.EmployeeAdvanceId;
                // AddEmployeeAdvance overwrites objEmployeeAdvance.EmployeeAdvanceId with the new
                // identity, which is why the old id was copied to a local first. Any result other
                // than the exact success text is passed back, and nothing old is deleted.
                string AddResult = AddEmployeeAdvance(objEmployeeAdvance);
                if (AddResult != "Advance Updated Successfully.")
                    return AddResult;
                // Installments are removed first and then the advance row, both by the saved old
                // id; the new advance and its schedule are untouched.
                SQLTEXT = "delete from PRoll_EmployeeAdvancePaymentDetails where EmployeeAdvanceId =" + EmployeeAdvanceId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);
                SQLTEXT = "delete from PRoll_EmployeeAdvance where EmployeeAdvanceId =" + EmployeeAdvanceId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);
            }
            finally
            {
                CloseConnection();
            }
            return " Salary Advance Updated Successfully.";
        }

        /// <summary>
        /// Saves a manual edit of one installment. It checks the month lock, optionally carries the
        /// amount that was cut into a new month after the last one, then updates the row's month,
        /// amount, recovered flag, adjustment flags and remarks, and logs the change. It throws
        /// when the month is locked.
        /// </summary>
        public void UpdateEmployeeAdvancePaymentDetailsById(EmployeeAdvancePaymentDetails objEmployeeAdvancePaymentDetails)
        {
            try
            {
                OpenConnection();
                var ActualValues = GetEmployeeAdvancePaymentDetailById(objEmployeeAdvancePaymentDetails.EmployeeAdvancePaymentDetailId);

                EmployeeAdvancePaymentDetails NewValues = objEmployeeAdvancePaymentDetails;
                // Rebuilds the month from its year and month with day 01, so any day the caller
                // sent becomes the first of that month; the lock check and the update use this
                // date.
                objEmployeeAdvancePaymentDetails.RecoverMontYear = Convert.ToDateTime(objEmployeeAdvancePaymentDetails.RecoverMontYear.ToString("yyyy-MM") + " -01");

                decimal RemainingAmount = 0;
                int EmployeeId = 0;
                int AdvanceId = 0;

                PRoll_MonthManagement objAttenManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The lock is checked for the new month given by the caller, not the month stored
                // on the row.
                bool ActualMonthIsLocked = objAttenManagement.IsAttendanceLocked(objEmployeeAdvancePaymentDetails.RecoverMontYear.ToString("yyyy-MM-dd"));
                if (ActualMonthIsLocked)
                    throw new Exception("RecoverMontYear is Locked");


                // RemainingAmount is the stored amount minus the new amount: a stored 2000 edited
                // to 1500 gives 500. If the row is not found the loop does not run and the value
                // stays 0, and a larger new amount gives a negative value.
                string sql = "select EmployeeId,AdvanceId,(AmountToRecover-" + objEmployeeAdvancePaymentDetails.AmountToRecover.ToString() + ") as RemainingAmount from PRoll_EmployeeAdvancePaymentDetails where EmployeeAdvancePaymentDetailId="
                   + objEmployeeAdvancePaymentDetails.EmployeeAdvancePaymentDetailId.ToString();
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(sql, "", dt);
                foreach (DataRow row in dt.Rows)
                {
                    EmployeeId = Convert.ToInt32(row["EmployeeId"]);
                    AdvanceId = Convert.ToInt16(row["AdvanceId"]);
                    RemainingAmount = Convert.ToDecimal(row["RemainingAmount"]);
                }

                // The search for the latest installment uses the object's EmployeeId and
                // AdvanceId, so it covers all advances of that type for the employee, not just
                // this one.
                if (objEmployeeAdvancePaymentDetails.IsAdjustInNewMonth)
                {

                    sql = "select top 1 RecoverMontYear  from PRoll_EmployeeAdvancePaymentDetails where EmployeeId=" + objEmployeeAdvancePaymentDetails.EmployeeId.ToString() + " and  AdvanceId=" + objEmployeeAdvancePaymentDetails.AdvanceId.ToString()
                        + " order by RecoverMontYear desc";

                    DateTime RecoverMontYear = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sql));
                    // Example: the latest installment in month M gives a new row in month M+1
                    // holding RemainingAmount, marked as not recovered.
                    DateTime NewRecoverMontYear = RecoverMontYear.AddMonths(1);

                    sql = "insert into PRoll_EmployeeAdvancePaymentDetails("
                        + "EmployeeId, AdvanceId, RecoverMontYear, AmountToRecover, IsRecovered, LastModifiedDate,EmployeeAdvanceId) values (" + objEmployeeAdvancePaymentDetails.EmployeeId.ToString()
                        + "," + objEmployeeAdvancePaymentDetails.AdvanceId.ToString() + ", '" + NewRecoverMontYear.ToString("yyyy-MM-dd") + "', " + RemainingAmount.ToString()
                        + ", 'false','" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "'," + objEmployeeAdvancePaymentDetails.EmployeeAdvanceId.ToString() + ")";

                    SmartOfficePayroll_ExecuteNonQuery(sql);
                }


                // The update runs after the carry-forward insert. The adjustment flags are written
                // as their ToString text in quotes, and ExistingAdjustedMonth as yyyy-MM-dd.
                sql = "UPDATE PRoll_EmployeeAdvancePaymentDetails  SET   RecoverMontYear='" + objEmployeeAdvancePaymentDetails.RecoverMontYear.ToString("yyyy-MM-dd")
                    + "',IsRecovered=" + objEmployeeAdvancePaymentDetails.IsRecovered.ToString() + ",AmountToRecover = " + objEmployeeAdvancePaymentDetails.AmountToRecover.ToString() + ",IsAdjustInNewMonth = '" + objEmployeeAdvancePaymentDetails.IsAdjustInNewMonth.ToString()
                    + "', IsAdjustInAllFutureMonth = '" + objEmployeeAdvancePaymentDetails.IsAdjustInAllFutureMonth.ToString() + "' ,IsAdjustInExistingMonth = '"
                     + objEmployeeAdvancePaymentDetails.IsAdjustInExistingMonth.ToString() + "', ExistingAdjustedMonth = '"
                    + objEmployeeAdvancePaymentDetails.ExistingAdjustedMonth.ToString("yyyy-MM-dd") + "', Remarks = '" + EscapeSqlText(objEmployeeAdvancePaymentDetails.Remarks)
                    + "'  WHERE  EmployeeAdvancePaymentDetailId = " + objEmployeeAdvancePaymentDetails.EmployeeAdvancePaymentDetailId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(sql);

                // The audit text uses the AdvanceId and EmployeeId from the caller's object.
                var objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                var ActualAdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(objEmployeeAdvancePaymentDetails.AdvanceId);
                string remarks = string.Format("AdvanceName - {0} and RecoverMontYear {1} and AmountToRecover {2} from UpdateEmployeeAdvancePaymentDetailsById Screen",
                    ActualAdvanceName, objEmployeeAdvancePaymentDetails.RecoverMontYear, objEmployeeAdvancePaymentDetails.AmountToRecover);
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeAdvancePaymentDetails.EmployeeId, remarks);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Records a prepayment adjustment on one installment. The amount before the adjustment
        /// goes to OlderAmountToRecover, the reduced amount to AmountToRecover and the adjusted
        /// part to AdjusteddAmountToRecover, and the row is flagged IsAdjustedAgainstPrepayment=1.
        /// The caller supplies all three amounts; none is computed here.
        /// </summary>
        public void UpdateEmployeeAdvancePaymentDetailsPrePayById(decimal ActualAmountToRecover, decimal DeductedAmountToRecover, decimal AdjusteddAmountToRecover,
            string Remarks, int EmployeeAdvancePaymentDetailId, int AdvanceId, int EmployeeId)
        {
            try
            {
                OpenConnection();
                // LastModifiedDate is the current local time with seconds; Remarks is the only
                // text passed through EscapeSqlText.
                string sql = string.Format("UPDATE PRoll_EmployeeAdvancePaymentDetails  SET   IsAdjustedAgainstPrepayment=1,OlderAmountToRecover={0},AmountToRecover ={1},AdjusteddAmountToRecover={2}, Remarks = '{3}',LastModifiedDate='{4}'  WHERE  EmployeeAdvancePaymentDetailId = {5}",
                    ActualAmountToRecover, DeductedAmountToRecover, AdjusteddAmountToRecover, EscapeSqlText(Remarks), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EmployeeAdvancePaymentDetailId);
                SmartOfficePayroll_ExecuteNonQuery(sql);

                var objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                var ActualAdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(AdvanceId);
                string remarks = string.Format("AdvanceName - {0} and AmountToRecover {1} from Advance prepay Screen",
                    ActualAdvanceName, DeductedAmountToRecover);
                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, remarks);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Adds one installment row as given, after moving its month to the first day. Unlike
        /// PRoll_EmployeeAdvancePaymentDetailsInsert, it does not first delete an existing row for
        /// that month, so one advance can end up with two rows in the same month. No lock check is
        /// made.
        /// </summary>
        public void InsertEmployeeAdvancePaymentDetailsById(EmployeeAdvancePaymentDetails objEmployeeAdvancePaymentDetails)
        {
            try
            {
                OpenConnection();
                // Keeps the year and month and sets day 01, as
                // UpdateEmployeeAdvancePaymentDetailsById does.
                objEmployeeAdvancePaymentDetails.RecoverMontYear = Convert.ToDateTime(objEmployeeAdvancePaymentDetails.RecoverMontYear.ToString("yyyy-MM") + " -01");

                String SQLTEXT = " INSERT INTO PRoll_EmployeeAdvancePaymentDetails (EmployeeId, AdvanceId, RecoverMontYear, AmountToRecover"
                                + ",IsRecovered, LastModifiedDate, Remarks, LastModifiedBy,EmployeeAdvanceId,IsRecoveredOtherSource)"
                                + "values (" + objEmployeeAdvancePaymentDetails.EmployeeId.ToString() + "," + objEmployeeAdvancePaymentDetails.AdvanceId.ToString()
                                + ",'" + objEmployeeAdvancePaymentDetails.RecoverMontYear.ToString("yyyy-MM-dd") + "'," + objEmployeeAdvancePaymentDetails.AmountToRecover.ToString()
                                + "," + objEmployeeAdvancePaymentDetails.IsRecovered.ToString()
                                + ",'" + objEmployeeAdvancePaymentDetails.LastModifiedDate.ToString("yyyy-MM-dd") + "','" + EscapeSqlText(objEmployeeAdvancePaymentDetails.Remarks) + "','" + EscapeSqlText(objEmployeeAdvancePaymentDetails.LastModifiedBy) + "'"
                                + "," + objEmployeeAdvancePaymentDetails.EmployeeAdvanceId.ToString() + "," + objEmployeeAdvancePaymentDetails.IsRecoveredOtherSource.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

                var objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                var ActualAdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(objEmployeeAdvancePaymentDetails.AdvanceId);
                string remarks = string.Format("AdvanceName - {0} and RecoverMontYear {1} and AmountToRecover {2} from InsertEmployeeAdvancePaymentDetailsById Screen",
                    ActualAdvanceName, objEmployeeAdvancePaymentDetails.RecoverMontYear, objEmployeeAdvancePaymentDetails.AmountToRecover);
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeAdvancePaymentDetails.EmployeeId, remarks);

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Loads one advance joined to its advance type. If no row matches, including when the
        /// PRoll_Advance row is missing because of the inner join, the returned object keeps
        /// EmployeeAdvanceId 0 and defaults elsewhere. Only the columns selected here are filled.
        /// </summary>
        public EmployeeAdvance GetEmployeeAdvanceDetails(int EmployeeAdvanceId)
        {
            DataSet dataSet = new DataSet();
            // The default id of 0 is how callers can tell that nothing was found.
            var employeeAdvancePaymentDetails = new EmployeeAdvance() { EmployeeAdvanceId = 0 };
            try
            {
                OpenConnection();
                String SQLTEXT = "SELECT EmployeeAdvanceId, EmployeeId,PRoll_EmployeeAdvance.AccountNumber, PRoll_EmployeeAdvance.AdvanceId, IssueDate,AppliedOn, PrincipalAmount, RateOfInterest, RecoverFrom, IsNoToRecover, LumpSum, NoOfInstallement, Remarks,AdvanceName"
                              + " FROM   PRoll_EmployeeAdvance inner join PRoll_Advance on PRoll_EmployeeAdvance.AdvanceId=PRoll_Advance.AdvanceId WHERE  EmployeeAdvanceId =" + EmployeeAdvanceId.ToString();

                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    employeeAdvancePaymentDetails.EmployeeAdvanceId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["EmployeeAdvanceId"]);
                    employeeAdvancePaymentDetails.EmployeeId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["EmployeeId"]);
                    employeeAdvancePaymentDetails.AdvanceId = Convert.ToInt16(dataSet.Tables[0].Rows[0]["AdvanceId"]);
                    employeeAdvancePaymentDetails.IssueDate = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["IssueDate"]);
                    employeeAdvancePaymentDetails.PrincipalAmount = Convert.ToDecimal(dataSet.Tables[0].Rows[0]["PrincipalAmount"]);
                    employeeAdvancePaymentDetails.RateOfInterest = Convert.ToDecimal(dataSet.Tables[0].Rows[0]["RateOfInterest"]);
                    employeeAdvancePaymentDetails.RecoverFrom = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["RecoverFrom"]);
                    employeeAdvancePaymentDetails.IsNoToRecover = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsNoToRecover"]);
                    employeeAdvancePaymentDetails.LumpSum = Convert.ToDecimal(dataSet.Tables[0].Rows[0]["LumpSum"]);
                    employeeAdvancePaymentDetails.NoOfInstallement = Convert.ToInt16(dataSet.Tables[0].Rows[0]["NoOfInstallement"]);
                    employeeAdvancePaymentDetails.Remarks = Convert.ToString(dataSet.Tables[0].Rows[0]["Remarks"]);
                    // IssueDateStr and RecoverFromStr use "MMM-yyyy": the month's abbreviated name
                    // in the current culture, then the four-digit year.
                    employeeAdvancePaymentDetails.IssueDateStr = employeeAdvancePaymentDetails.IssueDate.ToString("MMM-yyyy");
                    employeeAdvancePaymentDetails.RecoverFromStr = employeeAdvancePaymentDetails.RecoverFrom.ToString("MMM-yyyy");
                    // A null AppliedOn becomes 1900-01-01 and a null AccountNumber becomes an
                    // empty string; the other columns are converted directly.
                    employeeAdvancePaymentDetails.AppliedOn = (dataSet.Tables[0].Rows[0]["AppliedOn"] == DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dataSet.Tables[0].Rows[0]["AppliedOn"]);
                    employeeAdvancePaymentDetails.AccountNumber = dataSet.Tables[0].Rows[0]["AccountNumber"] == DBNull.Value ? "" : dataSet.Tables[0].Rows[0]["AccountNumber"].ToString();
                }
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return employeeAdvancePaymentDetails;
        }

        /// <summary>
        /// Returns the stored InretestCalculationModes text for an advance, such as "Fixed
        /// Interest" or the "1" written under MS Access.
        /// </summary>
        public string GetCalculationModes(int EmployeeAdvanceId)
        {
            return SmartOfficePayroll_ExecuteScalarString("select  InretestCalculationModes from PRoll_EmployeeAdvance	 where  EmployeeAdvanceId=" + EmployeeAdvanceId.ToString());
        }
        /// <summary>
        /// Reads BalancePrincipalAmount from recovered installments ordered newest month first, so
        /// a scalar read returns the balance after the most recently recovered month.
        /// </summary>
        public decimal GetLastUnpaidBalancePrincipalAmount(int EmployeeAdvanceId)
        {
            return SmartOfficePayroll_ExecuteScalarDecimal("select  BalancePrincipalAmount from PRoll_EmployeeAdvancePaymentDetails	 where IsRecovered=1 and  EmployeeAdvanceId=" + EmployeeAdvanceId.ToString() + " order by RecoverMontYear desc");
        }
        /// <summary>
        /// Ascending order makes the scalar read return the earliest month that is still
        /// unrecovered.
        /// </summary>
        public DateTime GetreoverFromForReducingPrincipal(int EmployeeAdvanceId)
        {
            return SmartOfficePayroll_ExecuteScalarDateTime("select  RecoverMontYear from PRoll_EmployeeAdvancePaymentDetails	 where IsRecovered=0 and  EmployeeAdvanceId=" + EmployeeAdvanceId.ToString() + " order by RecoverMontYear");
        }

        /// <summary>
        /// Number of unrecovered installments. With the two methods above, it gives an advance's
        /// balance, first open month and open count.
        /// </summary>
        public int GetTotalPendingInstallmentForReducingPrincipal(int EmployeeAdvanceId)
        {
            return SmartOfficePayroll_ExecuteScalarInt("select  count(*) from PRoll_EmployeeAdvancePaymentDetails	 where IsRecovered=0 and  EmployeeAdvanceId=" + EmployeeAdvanceId.ToString());
        }

        /// <summary>
        /// Finds an advance id by its identifying fields. IssueDate and RecoverFrom are quoted
        /// exactly as given, so they must be text the database can compare with its stored dates.
        /// </summary>
        public int GetEmployeeAdvanceByEmployeeAdvanceId(int EmployeeId, int AdvanceId, string IssueDate, decimal PrincipalAmount, string RecoverFrom, int NoOfInstallement)
        {
            string sql = string.Format("select  EmployeeAdvanceId from PRoll_EmployeeAdvance	 where  EmployeeId={0} ", EmployeeId)
            + string.Format("and AdvanceId={0} and IssueDate='{1}' and PrincipalAmount={2} ", AdvanceId, IssueDate, PrincipalAmount)
            + string.Format("and RecoverFrom='{0}' and NoOfInstallement={1}  ", RecoverFrom, NoOfInstallement);
            var EmployeeAdvanceId = SmartOfficePayroll_ExecuteScalarInt(sql);
            return EmployeeAdvanceId;
        }

        /// <summary>
        /// Returns every installment of an advance, mapped to objects by column name through
        /// CommonFunction.ConvertDataTable, including the reducing-balance principal, interest and
        /// balance columns.
        /// </summary>
        public List<EmployeeAdvancePaymentDetails> GetEmployeeMonthlyPremium(int EmployeeAdvanceId)
        {
            DataSet dataSet = new DataSet();
            List<EmployeeAdvancePaymentDetails> list = new List<EmployeeAdvancePaymentDetails>();
            try
            {
                OpenConnection();
                String SQLTEXT = " SELECT EmployeeAdvancePaymentDetailId, EmployeeId, AdvanceId,EmployeeAdvanceId, RecoverMontYear,AmountToRecover, IsRecovered, LastModifiedDate, Remarks, LastModifiedBy,ReducingPrincipalAmount,InterestAmount,BalancePrincipalAmount FROM   PRoll_EmployeeAdvancePaymentDetails "
                                 + " WHERE  EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();

                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
                list = CommonFunction.ConvertDataTable<EmployeeAdvancePaymentDetails>(dataSet.Tables[0]);
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return list;
        }

        /// <summary>
        /// Rows are selected by EmployeeAdvanceId alone. The DataSet is not disposed, and the
        /// returned table belongs to it.
        /// </summary>
        public DataTable GetEmployeeMonthlyPremiumDataTable(int EmployeeId, int AdvanceId, DateTime RecoverFrom, int NoOfInstallement, int EmployeeAdvanceId)
        {
            DataSet dataSet = new DataSet();
            List<EmployeeAdvancePaymentDetails> list = new List<EmployeeAdvancePaymentDetails>();
            try
            {
                OpenConnection();
                // Unlike GetEmployeeMonthlyPremium, this select leaves out the principal, interest
                // and balance columns.
                String SQLTEXT = " SELECT EmployeeAdvancePaymentDetailId, EmployeeId, AdvanceId,EmployeeAdvanceId, RecoverMontYear,AmountToRecover, IsRecovered, LastModifiedDate, Remarks, LastModifiedBy FROM   PRoll_EmployeeAdvancePaymentDetails "
                                 + " WHERE  EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();

                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
            }
            finally
            {
                CloseConnection();
            }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Removes installment rows whose EmployeeAdvanceId no longer has an advance row. A row
        /// with a null EmployeeAdvanceId is not matched, because NOT IN yields unknown for null.
        /// </summary>
        public void DeleteEmployeeAdvanceNonAssociatedEntries()
        {
            String SQLTEXT = "Delete from PRoll_EmployeeAdvancePaymentDetails where  EmployeeAdvanceId not in (Select EmployeeAdvanceId from PRoll_EmployeeAdvance)";
            SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);
        }

        /// <summary>
        /// Sum of the unrecovered installment amounts for one advance.
        /// </summary>
        public decimal GetPendingAdvancePremiumAmount(int EmployeeAdvanceId)
        {
            string SQLTEXT = string.Format("select sum(AmountToRecover) from PRoll_EmployeeAdvancePaymentDetails where EmployeeAdvanceId={0} and IsRecovered=0", EmployeeAdvanceId);
            return SmartOfficePayroll_ExecuteScalarDecimal(SQLTEXT);
        }

        /// <summary>
        /// Stores a prepayment amount and the local time of the update on the advance row; it does
        /// not change any installment row.
        /// </summary>
        public void UpdateEmployeeAdvanceByEmployeeAdvanceId(int EmployeeAdvanceId, decimal PrepayAmount)
        {
            string SQLTEXT = string.Format("Update PRoll_EmployeeAdvance set PrepayAmount={0},PrepayAmountUpdatedOn='{1}' where EmployeeAdvanceId={2}", PrepayAmount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EmployeeAdvanceId);
            SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);
        }

        /// <summary>
        /// All columns of the unrecovered installments, latest month first.
        /// </summary>
        public DataTable GetPendingAdvancePremiumDetails(int EmployeeAdvanceId)
        {
            string SQLTEXT = string.Format("select * from PRoll_EmployeeAdvancePaymentDetails where EmployeeAdvanceId={0} and IsRecovered=0 order by RecoverMontYear desc", EmployeeAdvanceId);
            return SmartOfficePayroll_ReturnDataTable(SQLTEXT);
        }

        /// <summary>
        /// Lists advances of active employees (RecordStatus=1), joined to advance type and
        /// employee. FilterExpression is appended as raw SQL after "and", followed by any filter
        /// returned by GetEmployeeAccessWiseFilterExpression. SortExpression is not applied;
        /// results are always ordered by RecoverFrom, newest first.
        /// </summary>
        public List<EmployeeAdvance> GetEmployeeAdvances(string FilterExpression, string SortExpression)
        {
            DataSet dataSet = new DataSet();
            List<EmployeeAdvance> list = new List<EmployeeAdvance>();
            try
            {
                OpenConnection();
                // The parenthesised join follows the form MS Access requires when a query has more
                // than one join.
                String SQLTEXT = "SELECT EmployeeAdvanceId,PRoll_EmployeeAdvance.Remarks, PRoll_EmployeeAdvance.EmployeeId, PRoll_EmployeeAdvance.AdvanceId,PRoll_EmployeeAdvance.LastModifiedOn,PRoll_EmployeeAdvance.LastModifiedBy, IssueDate,AdvanceName,"
                               + "  PrincipalAmount, RateOfInterest, RecoverFrom, IsNoToRecover,LumpSum, NoOfInstallement,ApprovalStatus,EmployeePhotoVersion, EmployeeName,EmployeeCode,Employees.CompanyId,ApprovedOn,ApprovedBy,ApprovalStatus,AppliedOn"
                               + "   FROM (PRoll_EmployeeAdvance  INNER JOIN  PRoll_Advance on PRoll_EmployeeAdvance.AdvanceId=PRoll_Advance.AdvanceId) "
                               + " INNER JOIN  Employees ON PRoll_EmployeeAdvance.EmployeeId = Employees.EmployeeId where Employees.RecordStatus=1 ";

                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    SQLTEXT += " and " + FilterExpression;

                EmployeeManagement _Usercompanies = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                string UserAccessCompaniesStr = _Usercompanies.GetEmployeeAccessWiseFilterExpression("");
                if (!string.IsNullOrWhiteSpace(UserAccessCompaniesStr))
                    SQLTEXT = SQLTEXT + " and " + UserAccessCompaniesStr;

                SQLTEXT += " order by RecoverFrom Desc ";
                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
                list = CommonFunction.ConvertDataTable<EmployeeAdvance>(dataSet.Tables[0]);
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return list;
        }


        /// <summary>
        /// Uses the same filtering and ordering as GetEmployeeAdvances, adds PendingAdvanceAmount
        /// (the total of unrecovered installments for each advance), and does not select the photo
        /// version column.
        /// </summary>
        public List<EmployeeAdvance> GetEmployeeAdvancesV2(string FilterExpression, string SortExpression)
        {
            DataSet dataSet = new DataSet();
            List<EmployeeAdvance> list = new List<EmployeeAdvance>();
            try
            {
                OpenConnection();
                // The left-joined subquery sums AmountToRecover only where IsRecovered is 0, and
                // ISNULL turns advances with no installment rows into 0. Example: installments of
                // 1000 recovered, 1000 open and 1000 open give 2000.
                String SQLTEXT =
                 "SELECT EA.EmployeeAdvanceId, EA.Remarks, EA.EmployeeId, EA.AdvanceId, EA.LastModifiedOn, EA.LastModifiedBy, " +
                 "EA.IssueDate, A.AdvanceName, EA.PrincipalAmount, EA.RateOfInterest, EA.RecoverFrom, EA.IsNoToRecover, " +
                 "EA.LumpSum, EA.NoOfInstallement, EA.ApprovalStatus, E.EmployeeName, E.EmployeeCode, E.CompanyId, " +
                 "EA.ApprovedOn, EA.ApprovedBy, EA.AppliedOn, " +
                 "ISNULL(PD.TotalUnrecovered, 0) AS PendingAdvanceAmount " +
                 "FROM PRoll_EmployeeAdvance EA " +
                 "INNER JOIN PRoll_Advance A ON EA.AdvanceId = A.AdvanceId " +
                 "INNER JOIN Employees E ON EA.EmployeeId = E.EmployeeId " +
                 "LEFT JOIN ( " +
                 "SELECT EmployeeAdvanceId, " +
                 "SUM(CASE WHEN IsRecovered = 0 THEN AmountToRecover ELSE 0 END) AS TotalUnrecovered " +
                 "FROM PRoll_EmployeeAdvancePaymentDetails " +
                 "GROUP BY EmployeeAdvanceId " +
                 ") PD ON EA.EmployeeAdvanceId = PD.EmployeeAdvanceId " +
                 "WHERE E.RecordStatus = 1";


                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    SQLTEXT += " and " + FilterExpression;

                EmployeeManagement _Usercompanies = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                string UserAccessCompaniesStr = _Usercompanies.GetEmployeeAccessWiseFilterExpression("");
                if (!string.IsNullOrWhiteSpace(UserAccessCompaniesStr))
                    SQLTEXT = SQLTEXT + " and " + UserAccessCompaniesStr;

                SQLTEXT += " order by RecoverFrom Desc ";
                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
                list = CommonFunction.ConvertDataTable<EmployeeAdvance>(dataSet.Tables[0]);
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return list;
        }

        /// <summary>
        /// Returns a raw DataTable of advances with no RecordStatus or access filter.
        /// FilterExpression becomes the WHERE clause and SortExpression the ORDER BY, each only
        /// when not blank. The DataSet is not disposed, and the returned table belongs to it.
        /// </summary>
        public DataTable GetEmployeeAdvancesDataTable(string FilterExpression, string SortExpression)
        {
            DataSet dataSet = new DataSet();
            List<EmployeeAdvance> list = new List<EmployeeAdvance>();
            try
            {
                OpenConnection();
                String SQLTEXT = "SELECT     EmployeeAdvanceId, PRoll_EmployeeAdvance.EmployeeId, PRoll_EmployeeAdvance.AdvanceId,ApprovedOn,ApprovedBy,AppliedOn, IssueDate,AdvanceName,"
                               + "  PrincipalAmount, RateOfInterest, RecoverFrom, IsNoToRecover,LumpSum, NoOfInstallement,EmployeePhotoVersion, EmployeeName,EmployeeCode,Employees.CompanyId,PRoll_EmployeeAdvance.Remarks,PRoll_EmployeeAdvance.ApprovalStatus"
                               + "  FROM (PRoll_EmployeeAdvance  INNER JOIN  PRoll_Advance on PRoll_EmployeeAdvance.AdvanceId=PRoll_Advance.AdvanceId) "
                               + "INNER JOIN  Employees ON PRoll_EmployeeAdvance.EmployeeId = Employees.EmployeeId";

                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    SQLTEXT += " where " + FilterExpression;

                if (!string.IsNullOrWhiteSpace(SortExpression))
                    SQLTEXT += " order by " + SortExpression;

                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
            }
            finally
            {
                CloseConnection();
            }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Loads one installment with employee code, employee name and advance name through inner
        /// joins. When no row matches, the returned object keeps EmployeeAdvancePaymentDetailId 0.
        /// </summary>
        public EmployeeAdvancePaymentDetails GetEmployeeAdvancePaymentDetailById(int EmployeeAdvancePaymentDetailId)
        {
            DataSet dataSet = new DataSet();
            var employeeAdvancePaymentDetails = new EmployeeAdvancePaymentDetails() { EmployeeAdvancePaymentDetailId = 0 };
            try
            {
                OpenConnection();
                String SQLTEXT = "  select PRoll_EmployeeAdvancePaymentDetails.*,EmployeeCode,EmployeeName,AdvanceName "
                               + " from (PRoll_EmployeeAdvancePaymentDetails  inner join Employees on  PRoll_EmployeeAdvancePaymentDetails.EmployeeId=Employees.EmployeeId) "
                               + " inner join PRoll_Advance on PRoll_EmployeeAdvancePaymentDetails.AdvanceId=PRoll_Advance.AdvanceId"
                               + " WHERE  EmployeeAdvancePaymentDetailId=" + EmployeeAdvancePaymentDetailId.ToString();

                SmartOfficePayroll_FillDataset(SQLTEXT, "", dataSet);
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    employeeAdvancePaymentDetails.EmployeeAdvancePaymentDetailId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["EmployeeAdvancePaymentDetailId"]);
                    employeeAdvancePaymentDetails.EmployeeId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["EmployeeId"]);
                    employeeAdvancePaymentDetails.AdvanceId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["AdvanceId"]);
                    employeeAdvancePaymentDetails.RecoverMontYear = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["RecoverMontYear"]);
                    employeeAdvancePaymentDetails.AmountToRecover = Convert.ToDecimal(dataSet.Tables[0].Rows[0]["AmountToRecover"]);
                    employeeAdvancePaymentDetails.FormattedRecoverMontYear = employeeAdvancePaymentDetails.RecoverMontYear.ToString("MMM-yyyy");
                    employeeAdvancePaymentDetails.IsRecovered = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsRecovered"]);
                    employeeAdvancePaymentDetails.LastModifiedDate = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["LastModifiedDate"]);
                    employeeAdvancePaymentDetails.AdvanceName = Convert.ToString(dataSet.Tables[0].Rows[0]["AdvanceName"]);
                    employeeAdvancePaymentDetails.EmployeeCode = Convert.ToString(dataSet.Tables[0].Rows[0]["EmployeeCode"]);
                    employeeAdvancePaymentDetails.EmployeeName = Convert.ToString(dataSet.Tables[0].Rows[0]["EmployeeName"]);

                    // These columns can be null: a null flag reads as false and a null Remarks as
                    // empty text. The select uses *, so these columns must exist in the table.
                    employeeAdvancePaymentDetails.IsAdjustInNewMonth = dataSet.Tables[0].Rows[0]["IsAdjustInNewMonth"] != DBNull.Value && Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsAdjustInNewMonth"]);
                    employeeAdvancePaymentDetails.IsAdjustInAllFutureMonth = dataSet.Tables[0].Rows[0]["IsAdjustInAllFutureMonth"] != DBNull.Value && Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsAdjustInAllFutureMonth"]);
                    employeeAdvancePaymentDetails.Remarks = dataSet.Tables[0].Rows[0]["Remarks"] == DBNull.Value ? "" : Convert.ToString(dataSet.Tables[0].Rows[0]["Remarks"]);
                    employeeAdvancePaymentDetails.IsRecoveredOtherSource = dataSet.Tables[0].Rows[0]["IsRecoveredOtherSource"] != DBNull.Value && Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsRecoveredOtherSource"]);

                }
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return employeeAdvancePaymentDetails;
        }

        /// <summary>
        /// Returns the receipt data for one advance: company, employee, department, designation and
        /// location details, plus principal and installment count. Because of the inner joins, a
        /// missing company, department, designation or location row gives an empty table.
        /// </summary>
        public DataTable GetEmployeeAdvanceReceiptDetails(int EmployeeAdvanceId, bool IsRequestCameFromESS = false)
        {
            DataTable dataTable = new DataTable();
            try
            {
                OpenConnection();
                // MonthlyPremiumAmount is principal divided by installments, cast to two decimals;
                // for example, 10000 over 3 gives 3333.33. It ignores interest and lump sum, and
                // zero installments make the SQL division fail.
                String SQLTEXT = string.Format(@"select EmployeeAdvanceId,CompanySName,CompanyAddress,AppliedOn,EmployeeCode,EmployeeName,DepartmentSName,DesignationsName,PrincipalAmount,NoOfInstallement,LocationName,cast((PrincipalAmount/NoOfInstallement) as decimal(10,2)) as MonthlyPremiumAmount from PRoll_EmployeeAdvance inner join Employees on PRoll_EmployeeAdvance.EmployeeId=Employees.EmployeeId inner join Companies on Employees.CompanyId=Companies.CompanyId  inner join Departments on Employees.DepartmentId = Departments.DepartmentId inner join Designations on Employees.Designation = Designations.DesignationId inner join Locations on Employees.Location = Locations.LocationId where EmployeeAdvanceId = {0}", EmployeeAdvanceId);

                dataTable = SmartOfficePayroll_ReturnDataTable(SQLTEXT);
            }
            finally
            {
                CloseConnection();
            }
            return dataTable;
        }

        /// <summary>
        /// Deletes an advance together with its approver entry and schedule, then logs it. Every
        /// refusal is thrown as an exception: a locked RecoverFrom month, an approved advance when
        /// the request comes from ESS, or any recovered installment. If EmployeeAdvanceId does not
        /// exist, reading Rows[0] throws before anything is deleted.
        /// </summary>
        public void DeleteEmployeeAdvance(int EmployeeAdvanceId, bool IsRequestCameFromESS = false)
        {
            try
            {
                OpenConnection();

                String SQLTEXT = "select EmployeeId,AdvanceId,RecoverFrom,NoOfInstallement" + "  FROM   PRoll_EmployeeAdvance "
                               + " WHERE  EmployeeAdvanceId = " + EmployeeAdvanceId.ToString();

                DataTable dataTable = new DataTable();
                SmartOfficePayroll_FillDataTable(SQLTEXT, "", dataTable);
                var EmployeeId = Convert.ToInt32(dataTable.Rows[0]["EmployeeId"]);
                var AdvanceId = Convert.ToInt32(dataTable.Rows[0]["AdvanceId"]);
                var RecoverFrom = Convert.ToDateTime(dataTable.Rows[0]["RecoverFrom"]);

                AssignSalaryHeadsManagement objHeadsManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                // The lock is checked on the stored RecoverFrom of the advance.
                bool monthIslocked = objHeadsManagement.udf_IsAnyMonthIsLocked(RecoverFrom);
                if (monthIslocked)
                    throw new Exception("payroll has been locked for this Month., 18, 0");

                int val = 0;
                // Only ESS requests are blocked by approval; an admin delete of an approved
                // advance continues to the recovered-installment check.
                if (IsRequestCameFromESS)
                {
                    SQLTEXT = "Select count(*) from PRoll_EmployeeAdvance where IsApproved=1 and EmployeeId=" + dataTable.Rows[0]["EmployeeId"]?.ToString()
                                        + " and AdvanceId=" + dataTable.Rows[0]["AdvanceId"]?.ToString() + " and EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();
                    val = SmartOfficePayroll_ExecuteScalarInt(SQLTEXT);

                    if (val > 0)
                        throw new Exception("Advance Cannot be deleted, Since Advance has been approved.");
                }

                // Any installment already recovered blocks the delete for every caller.
                SQLTEXT = "Select count(*) from PRoll_EmployeeAdvancePaymentDetails where IsRecovered=1 and EmployeeId=" + dataTable.Rows[0]["EmployeeId"]?.ToString()
                             + " and AdvanceId=" + dataTable.Rows[0]["AdvanceId"]?.ToString() + " and EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();
                val = SmartOfficePayroll_ExecuteScalarInt(SQLTEXT);

                if (val > 0)
                    throw new Exception("Advance Cannot be deleted, Since some of the premium has been paid.");

                // Approver rows carry no advance id, so they are matched by employee, advance type
                // and recovery start date; another approver entry with the same three values is
                // removed as well.
                SQLTEXT = "DELETE from PRoll_EmployeeAdvance_Approver where EmployeeId=" + dataTable.Rows[0]["EmployeeId"]?.ToString() + " and AdvanceId=" + dataTable.Rows[0]["AdvanceId"]?.ToString() + " and RecoverFrom='" + Convert.ToDateTime(dataTable.Rows[0]["RecoverFrom"]).ToString("yyyy-MM-dd") + "'";
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

                // Installments are deleted before the advance row, so no schedule row is left
                // pointing at a removed advance.
                SQLTEXT = "DELETE from PRoll_EmployeeAdvancePaymentDetails where EmployeeId=" + dataTable.Rows[0]["EmployeeId"]?.ToString() + " and AdvanceId=" + dataTable.Rows[0]["AdvanceId"]?.ToString() + " and EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

                SQLTEXT = "DELETE from PRoll_EmployeeAdvance where EmployeeAdvanceId=" + EmployeeAdvanceId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

                var objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                var ActualAdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(AdvanceId);
                string remarks = "AdvanceName - " + ActualAdvanceName + " from DeleteEmployeeAdvance Screen";
                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, remarks);

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Closes an advance by marking every open installment recovered, with amount 0 and remark
        /// 'CloseAdvance'. Rows already recovered keep their amounts, so the advance's pending
        /// total becomes 0 while the recovered history stays. No lock check is made.
        /// </summary>
        public void CloseEmployeeAdvance(int EmployeeAdvanceId)
        {
            try
            {
                OpenConnection();
                String SQLTEXT = "UPDATE PRoll_EmployeeAdvancePaymentDetails  SET   IsRecovered=1,AmountToRecover =0,Remarks='CloseAdvance'"
                               + "  WHERE   IsRecovered=0  and EmployeeAdvanceId = " + EmployeeAdvanceId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

                var objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                // The advance is read after the update only to get its AdvanceId and EmployeeId
                // for the audit entry.
                var ActualEmployeeAdvance = GetEmployeeAdvanceDetails(EmployeeAdvanceId);
                var ActualAdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(Convert.ToInt32(ActualEmployeeAdvance.AdvanceId));
                string remarks = "AdvanceName - " + ActualAdvanceName + " from CloseEmployeeAdvance Screen";
                objAuditLogManagement.AddAuditLogEntryWithEmployee(ActualEmployeeAdvance.EmployeeId, remarks);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one installment after checking that its stored month is not locked; a missing id
        /// makes Rows[0] throw before anything is deleted. The remaining installments are not
        /// recalculated.
        /// </summary>
        public void DeleteEmployeeAdvanceMonthlyPremium(int EmployeeAdvancePaymentDetailId)
        {
            try
            {
                OpenConnection();
                var ActualValues = GetEmployeeAdvancePaymentDetailById(EmployeeAdvancePaymentDetailId);
                String SQLTEXT = "select EmployeeId,AdvanceId,RecoverMontYear,AmountToRecover" + "  FROM   PRoll_EmployeeAdvancePaymentDetails "
                               + " WHERE  EmployeeAdvancePaymentDetailId = " + EmployeeAdvancePaymentDetailId.ToString();

                DataTable dataTable = new DataTable();

                dataTable = SmartOfficePayroll_FillDataTable(SQLTEXT);
                var RecoverMontYear = Convert.ToDateTime(dataTable.Rows[0]["RecoverMontYear"]);
                var EmployeeId = Convert.ToInt32(dataTable.Rows[0]["EmployeeId"]);
                var AmountToRecover = Convert.ToDecimal(dataTable.Rows[0]["AmountToRecover"]);
                var AdvanceId = Convert.ToInt32(dataTable.Rows[0]["AdvanceId"]);

                PRoll_MonthManagement objAttenManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The lock is checked on the installment's own month, as read from the database.
                bool ActualMonthIsLocked = objAttenManagement.IsAttendanceLocked(RecoverMontYear.ToString("yyyy-MM-dd"));
                if (ActualMonthIsLocked)
                    throw new Exception("payroll has been locked for the selected RecoverMontYear., 18, 0");

                SQLTEXT = "DELETE from PRoll_EmployeeAdvancePaymentDetails where EmployeeAdvancePaymentDetailId=" + EmployeeAdvancePaymentDetailId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLTEXT);

                var objAdvanceManagement = new AdvanceManagement(_tenantDbContext, objSessionSystemUser);
                var ActualAdvanceName = objAdvanceManagement.GetAdvanceNameByIdDetails(AdvanceId);
                string remarks = string.Format("AdvanceName - {0} and AmountToRecover{1} and RecoverMontYear {2} Deleted  from DeleteEmployeeAdvanceMonthlyPremium Screen",
                    ActualAdvanceName, AmountToRecover, RecoverMontYear);
                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, remarks);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns advances for the given employee ids through GetEmployeeAdvancesDataTable, newest
        /// issue date first, mapped to EmployeeAdvance objects. That method applies no RecordStatus
        /// or access filter, so advances of inactive employees are included.
        /// </summary>
        public List<EmployeeAdvance> GetEmployeeAdvanceDetails_ESS(string ESSEmployeeIds = "")
        {
            List<EmployeeAdvance> list = new List<EmployeeAdvance>();
            // ToIdList trims each id and parses it as an integer before the ids go into the IN
            // list.
            string sqlFilter = "Employees.EmployeeId in (" + ToIdList(ESSEmployeeIds) + ")";
            var employeeAdvancesDataTable = GetEmployeeAdvancesDataTable(sqlFilter, "IssueDate desc");
            list = CommonFunction.ConvertDataTable<EmployeeAdvance>(employeeAdvancesDataTable);
            return list;
        }
    }
}
