/*
 * Records, edits, lists and deletes leave encashment rows, keeps EmployeesLeavesBalance in step
 * with them, and works out an encashment amount from a stored formula. Add checks the request,
 * refuses a second row for the same employee, leave type and year, inserts the row, subtracts the
 * days from the balance and writes an audit entry. Update first returns the stored row's days to
 * the balance and validates against that. It then rewrites the row and subtracts the new days.
 * Delete returns the days and removes the row unless the pay month is locked.
 * CalculateLeaveEncashment fills salary values into the formula text, evaluates it with NCalc and
 * splits the result into taxable and exempted parts.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EmployeeTheoriticalFixedSalaryRateDetails = SmartOfficeStoreProcedureLibrary.Models.EmployeeTheoriticalFixedSalaryRateDetails;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// This class deals with the database actions related to EmployeeLeaveEncashment Table
    /// </summary>
    public class EmployeeLeaveEncashmentManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context handed to the base class and to every helper object the methods create,
        /// so all their queries run against the same tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed to every helper and to the audit log so their actions are attributed
        /// to the same user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once in the constructor and shared by Add, Update and Delete, each of which
        /// writes one audit entry after its database changes.
        /// </summary>
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The base DatabaseGlobal receives the tenant and supplies OpenConnection, CloseConnection
        /// and the SmartOfficePayroll_* query helpers used throughout.
        /// </summary>
        public EmployeeLeaveEncashmentManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(_tenantDbContext, objSessionSystemUser);
        }
        /// <summary>
        /// All four checks run before any write, so a rejected request throws an Exception and
        /// leaves both tables untouched. The order of the writes after them is insert, then balance
        /// deduction, then audit.
        /// </summary>
        public void AddEmployeeLeaveEncashment(EmployeeLeaveEncashment objEmployeeLeaveEncashment)
        {
            try
            {
                OpenConnection();
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                // The balance for the employee, leave type and leave year is read before
                // validation because the days check below compares against it.
                double bal = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId_LeaveEncashment(objEmployeeLeaveEncashment.EmployeeId.ToString(), objEmployeeLeaveEncashment.LeaveTypeId.ToString(), objEmployeeLeaveEncashment.LeaveYear.ToString());
                // The three amounts must agree exactly, with no tolerance. For example 10000 with
                // taxable 7000 and exempted 3000 passes, while 10000 with 7000 and 2500 throws.
                if (objEmployeeLeaveEncashment.EncashmentAmount != objEmployeeLeaveEncashment.TaxableAmount + objEmployeeLeaveEncashment.ExemptedAmount)
                {
                    throw new Exception("EncashmentAmount Should be equal to TaxableAmount and ExemptedAmount.");
                }
                
                
                // The double balance is converted to decimal before comparing. A request equal to
                // the balance is allowed, so 5 days against a balance of 5 passes, while 5.5 days
                // throws.
                if (objEmployeeLeaveEncashment.NoOfEncashLeave > Convert.ToDecimal(bal))
                {
                    throw new Exception("NoOfEncashLeave should not be greater than LeaveBalance");
                }
                // This lookup object is only used after the writes, to fetch the leave type code
                // for the audit text.
                LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
              
                // Only the calendar year of PayMonth is compared. A leave year later than that
                // year is rejected, and the same or an earlier year is accepted.
                if (objEmployeeLeaveEncashment.LeaveYear > objEmployeeLeaveEncashment.PayMonth.Year)
                {
                    throw new Exception("LeaveYear cannot be greater than PayMonth. OR LeaveMinBalance cannot be greater than LeaveBalance.");
                }

                // At most one encashment row may exist per employee, leave type and leave year. If
                // any matching row is found, the method throws before inserting.
                string sQuery = string.Format("Select 1 from PRoll_EmployeeLeaveEncashment where EmployeeId={0} and LeaveTypeId={1} and LeaveYear={2}", objEmployeeLeaveEncashment.EmployeeId, objEmployeeLeaveEncashment.LeaveTypeId, objEmployeeLeaveEncashment.LeaveYear);
                bool val = SmartOfficePayroll_ExecuteScalarBool(sQuery);
                if (val)
                    throw new System.Exception(message: "Entry is already exists");
                // Text fields have apostrophes doubled so they stay inside their quotes, and a
                // null PaymentMode or ChequeDDNo is stored as an empty string. Dates are written
                // as yyyy-MM-dd, and numbers are written as quoted text.
                string sSql = @"INSERT INTO PRoll_EmployeeLeaveEncashment (EmployeeId, LeaveTypeId, MaxAmount, MaxLeaveToEncash,
                        NoOfEncashLeave, PaymentMode, DateOfPayment, ChequeDDNo, EncashmentAmount, ExemptedAmount,
                        TaxableAmount, ChequeDDDate, PayMonth,FormulaId,LeaveYear,ReferMonth)
                        Values ( '" + objEmployeeLeaveEncashment.EmployeeId.ToString() + @"', '"
                       + objEmployeeLeaveEncashment.LeaveTypeId.ToString() + @"', '"
                       + objEmployeeLeaveEncashment.MaxAmount.ToString() + @"', '"
                       + objEmployeeLeaveEncashment.MaxLeaveToEncash.ToString() + @"', '"
                       + objEmployeeLeaveEncashment.NoOfEncashLeave.ToString() + @"', '"
                       + (objEmployeeLeaveEncashment.PaymentMode ?? "").Replace("'", "''") + @"', '"
                       + objEmployeeLeaveEncashment.DateOfPayment.ToString("yyyy-MM-dd") + @"', '"
                       + (objEmployeeLeaveEncashment.ChequeDDNo ?? "").Replace("'", "''") + @"', '"
                       + objEmployeeLeaveEncashment.EncashmentAmount.ToString() + @"','"
                       + objEmployeeLeaveEncashment.ExemptedAmount.ToString() + @"', '"
                       + objEmployeeLeaveEncashment.TaxableAmount.ToString() + @"', '"
                       + objEmployeeLeaveEncashment.ChequeDDDate.ToString("yyyy-MM-dd") + @"', '"
                       + objEmployeeLeaveEncashment.PayMonth.ToString("yyyy-MM-dd") + @"','"
                       + objEmployeeLeaveEncashment.FormulaId.ToString() + @"','"
                       + objEmployeeLeaveEncashment.LeaveYear.ToString() + @"','"
                       + objEmployeeLeaveEncashment.ReferMonth.ToString("yyyy-MM-dd") + @"' )";
                SmartOfficePayroll_ExecuteNonQuery(sSql);

                // The days are rounded to two decimals with Math.Round's default midpoint-to-even
                // rule before being subtracted. For example 2.345 takes 2.34 off the balance,
                // while the row above keeps the value as given.
                string sSql2 = @"update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Math.Round(objEmployeeLeaveEncashment.NoOfEncashLeave, 2).ToString() + @" where
                                  EmployeeId=" + objEmployeeLeaveEncashment.EmployeeId.ToString() + @" and 
                                  LeaveTypeId =" + objEmployeeLeaveEncashment.LeaveTypeId.ToString() + @"  and
                                  LeaveYear=" + objEmployeeLeaveEncashment.LeaveYear.ToString() + @"";
                SmartOfficePayroll_ExecuteNonQuery(sSql2);

                // The audit text combines the leave type code with the days, amount and pay month.
                // It is written only after both database changes have succeeded.
                string sLeaveType = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(objEmployeeLeaveEncashment.LeaveTypeId);
                string Description = string.Format("LeaveTypeCode {0} and NoOfEncashLeave {1} EncashmentAmount - {2} and PayMonth {3} from AddEmployeeLeaveEncashment Screen", sLeaveType, objEmployeeLeaveEncashment.NoOfEncashLeave, objEmployeeLeaveEncashment.EncashmentAmount, objEmployeeLeaveEncashment.PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeLeaveEncashment.EmployeeId, Description);
            }
            finally
            {
                // Runs whether the method succeeds or throws, so the connection opened at the
                // start is always released.
                CloseConnection();
            }
        }
        /// <summary>
        /// Computes an amount without writing anything, and returns (success, message, encashment,
        /// taxable, exempted) with the amounts as whole numbers. Policy breaches return false with
        /// a message and zeros. Failures such as an unparsable ReferMonth or LeaveYear, a missing
        /// table or a formula NCalc cannot evaluate surface as exceptions instead.
        /// </summary>
        public System.Tuple<bool, string, long,long,long> CalculateLeaveEncashment(Int32 EmployeeId, string ReferMonth, double EncashmentDays, int FormulaId, int LeaveTypeId,string LeaveYear)
        {

            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            // The employee record is needed for its EmployeeId in the salary sheet query and for
            // its Status, which decides the tax split at the end.
            Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(EmployeeId);

            PRoll_MonthManagement objTaxMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            // The calendar days of the refer month replace the {Salary Calendar Days} token later
            // on.
            decimal SalaryCalendarDays = objTaxMonthManagement.GetSalaryCalendayDaysByPayrollmonth(ReferMonth);

            PFESIRateManagement objPFESIRateManagement = new PFESIRateManagement(_tenantDbContext, objSessionSystemUser);
            // The formula is plain text holding tokens such as Component{name}, {Gross Salary},
            // {CTC}, {Salary Calendar Days} and {No Of Leave Remaining}. The code below replaces
            // each token with a number before evaluation.
            string Formula = objPFESIRateManagement.GetLeaveEncashmentFormula(FormulaId);

            EmployeeTheoriticalAndActualFixedSalaryHeadManagement objEmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            // These details carry up to fifteen salary head name and amount pairs, valid for the
            // refer month, that feed the Component tokens.
            EmployeeTheoriticalFixedSalaryRateDetails objDetails = objEmployeeTheoriticalAndActualFixedSalaryHeadManagement.GetEmployeeTheoriticalFixedSalaryRateDetailsByEmployeeId(EmployeeId, Convert.ToDateTime(ReferMonth));

            EmployeeSalarySheetManagement objEmployeeSalarySheetManagement = new EmployeeSalarySheetManagement(_tenantDbContext, objSessionSystemUser);
            DataSet ds = objEmployeeSalarySheetManagement.GetEmployeeSalarySheet(objEmployee.EmployeeId.ToString(), Convert.ToDateTime(ReferMonth));
            // The third table of the salary sheet result holds CTC and GrossSalary. When it has no
            // rows, both stay "0", so their tokens evaluate as zero.
            DataTable dt_GrossandCTC = ds.Tables[2];
            string CTC = "0";
            string GrossSalary = "0";
            if (dt_GrossandCTC.Rows.Count > 0)
            {
                CTC = dt_GrossandCTC.Rows[0]["CTC"].ToString();
                GrossSalary = dt_GrossandCTC.Rows[0]["GrossSalary"].ToString();
            }
            // Each of the fifteen heads replaces its Component{name} token with its amount. For
            // example "Component{Basic}/{Salary Calendar Days}" with a Basic amount of 30000
            // becomes "30000/{Salary Calendar Days}". If two heads share a name, the first one's
            // amount is used, because the token is gone after its replacement. A token whose name
            // matches none of the heads stays in the text.
            if (Formula.Contains("Component{" + objDetails.SalaryHeadName1 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName1 + "}", objDetails.SalaryHeadId1Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName2 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName2 + "}", objDetails.SalaryHeadId2Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName3 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName3 + "}", objDetails.SalaryHeadId3Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName4 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName4 + "}", objDetails.SalaryHeadId4Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName5 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName5 + "}", objDetails.SalaryHeadId5Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName6 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName6 + "}", objDetails.SalaryHeadId6Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName7 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName7 + "}", objDetails.SalaryHeadId7Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName8 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName8 + "}", objDetails.SalaryHeadId8Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName9 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName9 + "}", objDetails.SalaryHeadId9Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName10 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName10 + "}", objDetails.SalaryHeadId10Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName11 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName11 + "}", objDetails.SalaryHeadId11Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName12 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName12 + "}", objDetails.SalaryHeadId12Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName13 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName13 + "}", objDetails.SalaryHeadId13Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName14 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName14 + "}", objDetails.SalaryHeadId14Amount.ToString());

            if (Formula.Contains("Component{" + objDetails.SalaryHeadName15 + "}"))
                Formula = Formula.Replace("Component{" + objDetails.SalaryHeadName15 + "}", objDetails.SalaryHeadId15Amount.ToString());

            LeaveTypeDAL objLeaveType = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            // The leave type supplies the two policy limits checked below. A limit of zero or less
            // turns that check off.
            LeaveType objLT = objLeaveType.GetLeaveTypeDetails(LeaveTypeId);

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // The current balance for the leave year is fetched so the closing balance after
            // encashment can be tested against the minimum.
            double bal = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId_LeaveEncashment(EmployeeId.ToString(), LeaveTypeId.ToString(), LeaveYear);

            // This is the closing balance after encashment. For example a balance of 12 with 5
            // days gives 7, which fails a minimum of 10, while a minimum of 7 passes because only
            // values below the minimum are refused.
            double finalbalance = bal - EncashmentDays;
            if(objLT.LeaveEncashmentMinBalance > 0 && finalbalance < objLT.LeaveEncashmentMinBalance)
            {
                string msg = string.Format("as per leave encashment policy, employees must maintain a minimum balance of {0} leave days after encashing their leave. This means that any leave encashment request should ensure that the closing balance does not fall below this limit", objLT.LeaveEncashmentMinBalance);

                return new System.Tuple<bool, string, long, long, long> (false, msg, 0, 0, 0);
            }
            // A request equal to the maximum is allowed. For example 15 days against a maximum of
            // 15 passes, and 16 returns false.
            if (objLT.LeaveEncashmentMaxEncash >0 && EncashmentDays > objLT.LeaveEncashmentMaxEncash)
            {
                string msg = string.Format("Employees can encash a maximum of {0} leave days at any given year.", objLT.LeaveEncashmentMaxEncash);

                return new System.Tuple<bool, string, long, long, long>(false, msg, 0, 0, 0);
            }
            // The remaining tokens are replaced with the requested days, the calendar days, and
            // the gross and CTC strings. The whole expression is then wrapped and multiplied by
            // the days. For example "30000/30" with 5 days becomes "(30000/30)*5", which gives
            // 5000.
            Formula = Formula.Replace("{No Of Leave Remaining}", EncashmentDays.ToString());
            Formula = Formula.Replace("{Salary Calendar Days}", SalaryCalendarDays.ToString());
            Formula = Formula.Replace("{Gross Salary}", GrossSalary);
            Formula = Formula.Replace("{CTC}", CTC);
            Formula = "(" + Formula + @")*" + EncashmentDays.ToString();
            Expression e = new Expression(Formula);
            // The Min and Max handlers are attached only when the text contains those words. Both
            // listen on the same event, and each ignores calls meant for the other.
            if (Formula.Contains("Min"))
                e.EvaluateFunction += Min;
            if (Formula.Contains("Max"))
                e.EvaluateFunction += Max;
            // NCalc parses and evaluates the finished text, and the result is converted to decimal
            // for the tax split.
            object oResult = e.Evaluate();
            decimal EncashmentAmt = Convert.ToDecimal(oResult);
            // Exempted starts as the whole amount. That default only survives for a resigned
            // employee whose amount is within the cap.
            decimal TaxableAmt =0;
            decimal ExemptedAmt = EncashmentAmt;
            // Status is compared case-sensitively with "Resigned". Any other status makes the
            // whole amount taxable.
            if (objEmployee.Status == "Resigned")
            {
                EmployeeGratuityDisbrusmentManagement objGratuityLeaveManagement = new EmployeeGratuityDisbrusmentManagement(_tenantDbContext, objSessionSystemUser);
                // The cap is looked up by leave year, which must parse as a 16-bit integer here or
                // Convert.ToInt16 throws.
                GratuityLeaveMaxAmountDetails obj = objGratuityLeaveManagement.GetGratuityLeaveMaxAmountDetails(Convert.ToInt16(LeaveYear));
                decimal MaxLeaveEncashmentExemptedAmount = obj.MaxLeaveEncashmentExemptedAmount;
                // Only the part above the cap is taxable. For example an amount of 500000 with a
                // cap of 300000 gives 200000 taxable and 300000 exempted, while 250000 stays fully
                // exempted.
                if (EncashmentAmt > MaxLeaveEncashmentExemptedAmount)
                {
                    TaxableAmt = EncashmentAmt - MaxLeaveEncashmentExemptedAmount;
                    ExemptedAmt = MaxLeaveEncashmentExemptedAmount;
                }
            }
            else
            {
                TaxableAmt = EncashmentAmt;
                ExemptedAmt =0;
            }
            // Convert.ToInt64 rounds each decimal to the nearest whole number, with halves going
            // to the even neighbour, so 5000.5 becomes 5000 and 5001.5 becomes 5002. Each of the
            // three values is rounded on its own.
            return new System.Tuple<bool, string, long, long, long>(true, "", Convert.ToInt64(EncashmentAmt), Convert.ToInt64(TaxableAmt), Convert.ToInt64(ExemptedAmt));
        }
        /// <summary>
        /// Takes at most six arguments, and any beyond the sixth are ignored. Unused slots start at
        /// 10000000, so Min(4500, 3000) gives 3000, but with fewer than six arguments the result is
        /// never above 10000000.
        /// </summary>
        private void Min(string name, FunctionArgs functionArgs)
        {
            if (name != "Min") return;
            double val1 = 10000000;
            double val2 = 10000000;
            double val3 = 10000000;
            double val4 = 10000000;
            double val5 = 10000000;
            double val6 = 10000000;
            if (functionArgs.Parameters.Count() >= 1) val1 = Convert.ToDouble(functionArgs.Parameters[0].Evaluate());
            if (functionArgs.Parameters.Count() >= 2) val2 = Convert.ToDouble(functionArgs.Parameters[1].Evaluate());
            if (functionArgs.Parameters.Count() >= 3) val3 = Convert.ToDouble(functionArgs.Parameters[2].Evaluate());
            if (functionArgs.Parameters.Count() >= 4) val4 = Convert.ToDouble(functionArgs.Parameters[3].Evaluate());
            if (functionArgs.Parameters.Count() >= 5) val5 = Convert.ToDouble(functionArgs.Parameters[4].Evaluate());
            if (functionArgs.Parameters.Count() >= 6) val6 = Convert.ToDouble(functionArgs.Parameters[5].Evaluate());

            double[] arr = { val1, val2, val3, val4, val5, val6 };
            // Setting Result is what NCalc uses as the value of the Min call within the larger
            // expression.
            functionArgs.Result = arr.Min();
        }
        /// <summary>
        /// Mirrors Min with unused slots starting at 0. Max(4500, 3000) gives 4500, but with fewer
        /// than six arguments the result is never below 0, so Max(-5) gives 0.
        /// </summary>
        private void Max(string name, FunctionArgs functionArgs)
        {
            if (name != "Max") return;
            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            double val4 = 0;
            double val5 = 0;
            double val6 = 0;
            if (functionArgs.Parameters.Count() >= 1) val1 = Convert.ToDouble(functionArgs.Parameters[0].Evaluate());
            if (functionArgs.Parameters.Count() >= 2) val2 = Convert.ToDouble(functionArgs.Parameters[1].Evaluate());
            if (functionArgs.Parameters.Count() >= 3) val3 = Convert.ToDouble(functionArgs.Parameters[2].Evaluate());
            if (functionArgs.Parameters.Count() >= 4) val4 = Convert.ToDouble(functionArgs.Parameters[3].Evaluate());
            if (functionArgs.Parameters.Count() >= 5) val5 = Convert.ToDouble(functionArgs.Parameters[4].Evaluate());
            if (functionArgs.Parameters.Count() >= 6) val6 = Convert.ToDouble(functionArgs.Parameters[5].Evaluate());

            double[] arr = { val1, val2, val3, val4, val5, val6 };
            functionArgs.Result = arr.Max();
        }
        /// <summary>
        /// Update Employee LeaveEncashment 
        /// </summary>
        public void UpdateEmployeeLeaveEncashment(EmployeeLeaveEncashment objEmployeeLeaveEncashment)
        {
            // Uses a restore, validate and reapply sequence: the stored days go back to the old
            // balance, the new request is checked against that restored balance, and the new days
            // are then taken off.
            try
            {
                OpenConnection();
                // These values stay 0 if no row matches the id. In that case the restore below
                // adds 0 to a row filtered on LeaveTypeId 0 and LeaveYear 0.
                decimal NoOfLeaveEncash = 0;
                int LeaveYear = 0;
                int OldLeaveTypeId = 0;
                string SqlSelectLeave = @"select NoOfEncashLeave,LeaveYear,LeaveTypeId from PRoll_EmployeeLeaveEncashment where EmployeeLeaveEncashmentId=" + objEmployeeLeaveEncashment.EmployeeLeaveEncashmentId.ToString() + " ";
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(SqlSelectLeave, "", dt);
                // Every returned row overwrites the three values, so if several rows came back,
                // the last one would win.
                foreach (DataRow row in dt.Rows)
                {
                    NoOfLeaveEncash = Convert.ToDecimal(row["NoOfEncashLeave"]);
                    LeaveYear = Convert.ToInt32(row["LeaveYear"]);
                    OldLeaveTypeId = Convert.ToInt32(row["LeaveTypeId"]);
                }
                // The old days return to the old leave type and year, so the new request is judged
                // as if the earlier encashment never happened. For example a balance of 3 left
                // after encashing 5 becomes 8, and a new request for 6 then passes.
                string sSqlAdjustLeave = @" update EmployeesLeavesBalance set LeaveBalance = LeaveBalance + " + NoOfLeaveEncash.ToString() + @" where LeaveYear=" + LeaveYear.ToString() + @" and EmployeeId=" + objEmployeeLeaveEncashment.EmployeeId.ToString() + @" and LeaveTypeId=" + OldLeaveTypeId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sSqlAdjustLeave);

                try
                {
                    EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                    // This lookup differs from the one Add uses. It reads the balance for the new
                    // leave type and year, which may differ from the old ones.
                    double bal = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(objEmployeeLeaveEncashment.EmployeeId.ToString(), objEmployeeLeaveEncashment.LeaveTypeId.ToString(), objEmployeeLeaveEncashment.LeaveYear.ToString());
                    decimal finalbalance = Convert.ToDecimal(bal) - objEmployeeLeaveEncashment.NoOfEncashLeave;

                    // One condition covers two rules, the amount exceeding MaxAmount and the days
                    // exceeding the balance, and both share the same message.
                    if (objEmployeeLeaveEncashment.EncashmentAmount > objEmployeeLeaveEncashment.MaxAmount || objEmployeeLeaveEncashment.NoOfEncashLeave > Convert.ToDecimal(bal))
                    {
                        throw new Exception("EncashmentAmount should not be greater than MaxAmount., 18, 0");
                    }
                
                    if (objEmployeeLeaveEncashment.LeaveYear > objEmployeeLeaveEncashment.PayMonth.Year)
                    {
                        throw new Exception("LeaveYear cannot be greater than PayMonth.");
                    }
                    if (finalbalance < 0)
                    {
                        throw new Exception("Leave cannot be encash more than his balance.");
                    }
                }
                catch
                {
                    string sSqlRevertLeave = @" update EmployeesLeavesBalance set LeaveBalance = LeaveBalance - " + NoOfLeaveEncash.ToString() + @" where LeaveYear=" + LeaveYear.ToString() + @" and EmployeeId=" + objEmployeeLeaveEncashment.EmployeeId.ToString() + @" and LeaveTypeId=" + OldLeaveTypeId.ToString();
                    SmartOfficePayroll_ExecuteNonQuery(sSqlRevertLeave);
                    throw;
                }
                // The row is rewritten in full from the incoming object. ReferMonth is not part of
                // this update, so it keeps its stored value.
                string SQL = @"UPDATE PRoll_EmployeeLeaveEncashment 
                        SET EmployeeId = " + objEmployeeLeaveEncashment.EmployeeId.ToString() + ", LeaveTypeId = " + objEmployeeLeaveEncashment.LeaveTypeId.ToString() + @", 
                            MaxAmount = '" + objEmployeeLeaveEncashment.MaxAmount.ToString() + @"', MaxLeaveToEncash = '" + objEmployeeLeaveEncashment.MaxLeaveToEncash.ToString() + @"',
                            NoOfEncashLeave = '" + objEmployeeLeaveEncashment.NoOfEncashLeave.ToString() + @"', PaymentMode =  '" + (objEmployeeLeaveEncashment.PaymentMode ?? "").Replace("'", "''") + @"', 
                            DateOfPayment = '" + objEmployeeLeaveEncashment.DateOfPayment.ToString("yyyy-MM-dd") + @"', ChequeDDNo = '" + (objEmployeeLeaveEncashment.ChequeDDNo ?? "").Replace("'", "''") + @"',
                            EncashmentAmount = '" + objEmployeeLeaveEncashment.EncashmentAmount.ToString() + @"', ExemptedAmount =  '" + objEmployeeLeaveEncashment.ExemptedAmount.ToString() + @"', 
                            TaxableAmount = '" + objEmployeeLeaveEncashment.TaxableAmount.ToString() + @"',ChequeDDDate = '" + objEmployeeLeaveEncashment.ChequeDDDate.ToString("yyyy-MM-dd") + @"', 
                            PayMonth = '" + objEmployeeLeaveEncashment.PayMonth.ToString("yyyy-MM-dd") + @"',FormulaId="+ objEmployeeLeaveEncashment.FormulaId.ToString()+ @",LeaveYear='"
                            + objEmployeeLeaveEncashment.LeaveYear.ToString()
                            + @"' WHERE 
                            EmployeeLeaveEncashmentId = " + objEmployeeLeaveEncashment.EmployeeLeaveEncashmentId.ToString() + @"  ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);

                // The new days come off the new leave type and year. When either changed, the old
                // balance keeps the days restored above, and the new one pays for the request.
                string SQL2 = @"update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + objEmployeeLeaveEncashment.NoOfEncashLeave.ToString() + @" where EmployeeId=" + objEmployeeLeaveEncashment.EmployeeId.ToString() + @" and LeaveYear=" + objEmployeeLeaveEncashment.LeaveYear.ToString() + @" 
                                                         and LeaveTypeId= " + objEmployeeLeaveEncashment.LeaveTypeId.ToString() + @" and EmployeeId=" + objEmployeeLeaveEncashment.EmployeeId.ToString() + @" ";
                SmartOfficePayroll_ExecuteNonQuery(SQL2);

                LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
                string sLeaveType = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(objEmployeeLeaveEncashment.LeaveTypeId);
                // The audit entry is written only after the row and the balance have both been
                // updated.
                string Description = string.Format("LeaveTypeCode {0} and NoOfEncashLeave {1} EncashmentAmount - {2} and PayMonth {3} from UpdateEmployeeLeaveEncashment Screen", sLeaveType, objEmployeeLeaveEncashment.NoOfEncashLeave, objEmployeeLeaveEncashment.EncashmentAmount, objEmployeeLeaveEncashment.PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(objEmployeeLeaveEncashment.EmployeeId, Description);
            }
            finally
            {
                // Runs on success and on failure, including after the rethrow above.
                CloseConnection();
            }
        }
        /// <summary>
        /// Get Employee LeaveEncashment Details 
        /// </summary>
        /// <param name="EmployeeLeaveEncashmentId"></param>
        /// <returns></returns>
        public EmployeeLeaveEncashment GetEmployeeLeaveEncashmentDetails(int EmployeeLeaveEncashmentId)
        {
            DataSet ds = new DataSet();
            // An id of 0 is returned when no row matches, so callers can test
            // EmployeeLeaveEncashmentId to detect "not found".
            SmartOfficeStoreProcedureLibrary.Models.EmployeeLeaveEncashment objEmployeeLeaveEncashment = new SmartOfficeStoreProcedureLibrary.Models.EmployeeLeaveEncashment() { EmployeeLeaveEncashmentId = 0 };

            try
            {
                OpenConnection();
                // The inner join adds the employee's DOJ and DOR. An encashment whose employee row
                // is missing therefore comes back as not found.
                string sSQLSelect = @"SELECT PRoll_EmployeeLeaveEncashment.*,DOJ,DOR FROM   PRoll_EmployeeLeaveEncashment  inner join Employees on PRoll_EmployeeLeaveEncashment.EmployeeId=Employees.EmployeeId WHERE  EmployeeLeaveEncashmentId =" + EmployeeLeaveEncashmentId.ToString();

                SmartOfficePayroll_FillDataset(sSQLSelect, "", ds);
                // The connection is closed as soon as the data is in memory, so the conversions
                // below work without it.
                CloseConnection();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objEmployeeLeaveEncashment.EmployeeLeaveEncashmentId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeLeaveEncashmentId"]);
                    objEmployeeLeaveEncashment.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeLeaveEncashment.LeaveTypeId = Convert.ToInt16(ds.Tables[0].Rows[0]["LeaveTypeId"]);
                    // FormulaId is the only column checked for NULL, and falls back to 0. The
                    // other columns are converted directly, so a NULL in a date or numeric column
                    // such as DOR makes the conversion throw. Text columns such as PaymentMode
                    // become empty strings.
                    objEmployeeLeaveEncashment.FormulaId = ds.Tables[0].Rows[0]["FormulaId"] != DBNull.Value ? Convert.ToInt16(ds.Tables[0].Rows[0]["FormulaId"]) : 0;
                    objEmployeeLeaveEncashment.MaxAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["MaxAmount"]);
                    objEmployeeLeaveEncashment.MaxLeaveToEncash = Convert.ToInt16(ds.Tables[0].Rows[0]["MaxLeaveToEncash"]);
                    objEmployeeLeaveEncashment.NoOfEncashLeave = Convert.ToDecimal(ds.Tables[0].Rows[0]["NoOfEncashLeave"]);
                    objEmployeeLeaveEncashment.PaymentMode = Convert.ToString(ds.Tables[0].Rows[0]["PaymentMode"]);
                    objEmployeeLeaveEncashment.DateOfPayment = Convert.ToDateTime(ds.Tables[0].Rows[0]["DateOfPayment"]);
                    // The Str properties hold display forms of the dates: payment and cheque dates
                    // as dd-MMM-yyyy, and pay and refer months as MMM-yyyy.
                    objEmployeeLeaveEncashment.DateOfPaymentStr = objEmployeeLeaveEncashment.DateOfPayment.ToString("dd-MMM-yyyy");
                    objEmployeeLeaveEncashment.ChequeDDNo = Convert.ToString(ds.Tables[0].Rows[0]["ChequeDDNo"]);
                    objEmployeeLeaveEncashment.EncashmentAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["EncashmentAmount"]);
                    objEmployeeLeaveEncashment.ExemptedAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["ExemptedAmount"]);
                    objEmployeeLeaveEncashment.TaxableAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["TaxableAmount"]);
                    objEmployeeLeaveEncashment.ChequeDDDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ChequeDDDate"]);
                    objEmployeeLeaveEncashment.ChequeDDDateStr = objEmployeeLeaveEncashment.ChequeDDDate.ToString("dd-MMM-yyyy");
                    objEmployeeLeaveEncashment.PayMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayMonth"]);
                    objEmployeeLeaveEncashment.DOJ = Convert.ToDateTime(ds.Tables[0].Rows[0]["DOJ"]);
                    objEmployeeLeaveEncashment.DOR = Convert.ToDateTime(ds.Tables[0].Rows[0]["DOR"]);
                    objEmployeeLeaveEncashment.ReferMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["ReferMonth"]);
                    objEmployeeLeaveEncashment.LeaveYear = Convert.ToInt16(ds.Tables[0].Rows[0]["LeaveYear"]);
                    objEmployeeLeaveEncashment.PayMonthStr = objEmployeeLeaveEncashment.PayMonth.ToString("MMM-yyyy");
                    objEmployeeLeaveEncashment.ReferMonthStr = objEmployeeLeaveEncashment.ReferMonth.ToString("MMM-yyyy");
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objEmployeeLeaveEncashment;
        }
        /// <summary>
        /// Lists encashments of active employees only (RecordStatus 1), joined with the employee
        /// code and name, the leave type code and the company id. CommonFunction.ConvertDataTable
        /// turns the rows into model objects.
        /// </summary>
        public List<EmployeeLeaveEncashment> GetEmployeeLeaveEncashments()
        {
            DataSet ds = new DataSet();
            List<SmartOfficeStoreProcedureLibrary.Models.EmployeeLeaveEncashment> EmployeeLeaveEncashmentList = new List<EmployeeLeaveEncashment>();

            try
            {
                OpenConnection();
                string sSQLSelect = @"SELECT PRoll_EmployeeLeaveEncashment.*,EmployeeCode,EmployeeName,LeaveTypeCode,CompanyId FROM PRoll_EmployeeLeaveEncashment  inner join Employees on PRoll_EmployeeLeaveEncashment.EmployeeId=Employees.EmployeeId inner join LeaveTypes ON PRoll_EmployeeLeaveEncashment.LeaveTypeId = LeaveTypes.LeaveTypeId where Employees.RecordStatus=1";

                SmartOfficePayroll_FillDataset(sSQLSelect, "", ds);
                EmployeeLeaveEncashmentList = CommonFunction.ConvertDataTable<EmployeeLeaveEncashment>(ds.Tables[0]);

            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return EmployeeLeaveEncashmentList;
        }
        /// <summary>
        /// Uses the same joins as GetEmployeeLeaveEncashments but has no RecordStatus filter, so
        /// rows for employees of any status are included. The first table of the filled DataSet is
        /// returned.
        /// </summary>
        public DataTable GetEmployeeLeaveEncashmentsDataTable()
        {
            DataSet ds = new DataSet();
            List<SmartOfficeStoreProcedureLibrary.Models.EmployeeLeaveEncashment> EmployeeLeaveEncashmentList = new List<EmployeeLeaveEncashment>();

            try
            {
                OpenConnection();
                string sSQLSelect = @"SELECT PRoll_EmployeeLeaveEncashment.*,EmployeeCode,EmployeeName,LeaveTypeCode,CompanyId FROM ( PRoll_EmployeeLeaveEncashment  inner join Employees on PRoll_EmployeeLeaveEncashment.EmployeeId=Employees.EmployeeId ) inner join LeaveTypes ON PRoll_EmployeeLeaveEncashment.LeaveTypeId = LeaveTypes.LeaveTypeId";
                SmartOfficePayroll_FillDataset(sSQLSelect, "", ds);

            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// Reads the row first because its values drive the lock check, the balance restore and the
        /// audit text. If the id matches nothing, Rows[0] throws before any change is made.
        /// </summary>
        public void DeleteEmployeeLeaveEncashment(int EmployeeLeaveEncashmentId)
        {
            try
            {
                OpenConnection();
                string sql = @" select PayMonth,LeaveTypeId,NoOfEncashLeave,EncashmentAmount,EmployeeId,LeaveYear from PRoll_EmployeeLeaveEncashment WHERE EmployeeLeaveEncashmentId = " + EmployeeLeaveEncashmentId.ToString();
                DataTable dt = new DataTable();
                SmartOfficePayroll_FillDataTable(sql, "", dt);
                DateTime PayMonth = Convert.ToDateTime(dt.Rows[0]["PayMonth"]);
                int LeaveTypeId = Convert.ToInt32(dt.Rows[0]["LeaveTypeId"]);
                int EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                int LeaveYear = Convert.ToInt32(dt.Rows[0]["LeaveYear"]);
                decimal NoOfEncashLeave = Convert.ToDecimal(dt.Rows[0]["NoOfEncashLeave"]);
                decimal EncashmentAmt = Convert.ToDecimal(dt.Rows[0]["EncashmentAmount"]);
                SmartOfficeStoreProcedureLibrary.DataAccessLayer.PRoll_MonthManagement objTaxMonthManagement = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // Deletion is refused with an exception when the payroll month of the row's pay
                // month is locked for this employee. Nothing has been written at that point.
                Boolean IsLocked = objTaxMonthManagement.udf_IsAnyMonthIsLocked(PayMonth, EmployeeId);
                if (IsLocked)
                    throw new System.Exception("payroll has been locked for this Month., 18, 0");
                // The encashed days go back to the same employee, leave type and year balance
                // before the row is removed.
                sql = @"Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + NoOfEncashLeave.ToString() + " where EmployeeId=" + EmployeeId.ToString() + " and LeaveTypeId=" + LeaveTypeId.ToString() + " and  LeaveYear= " + LeaveYear.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sql);
                sql = @"DELETE FROM PRoll_EmployeeLeaveEncashment WHERE EmployeeLeaveEncashmentId = " + EmployeeLeaveEncashmentId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sql);
                LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
                string sLeaveType = objLeaveTypeDAL.GetLeaveTypeCodeByLeaveTypeId(LeaveTypeId);
                // The audit text uses the values read at the start, because the row no longer
                // exists by now.
                string Description = string.Format("LeaveTypeCode {0} and NoOfEncashLeave {1} EncashmentAmount - {2} and PayMonth {3} from DeleteEmployeeLeaveEncashment Screen", sLeaveType, NoOfEncashLeave, EncashmentAmt, PayMonth.ToString("yyyy-MM-dd"));
                objAuditLogManagement.AddAuditLogEntryWithEmployee(EmployeeId, Description);
            }
            finally
            {
                // Runs on every path, including the locked-month exception, so the connection is
                // always closed.
                CloseConnection();
            }
        }
    }


}
