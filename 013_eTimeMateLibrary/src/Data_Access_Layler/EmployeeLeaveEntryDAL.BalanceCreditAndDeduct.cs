/*
 * Keeps per-employee leave balances in EmployeesLeavesBalance, keyed by employee, leave type and
 * leave year, and lets callers credit, set, deduct, zero, import and read them. Most write paths
 * first count the matching balance row and then insert or update it, and then append a row to
 * EmployeeLeaveCreditHistory so the change is recorded. Several methods move the given year back
 * by one when today's month is before the month of MasterSettings' AttendanceYearStartOn, so a
 * leave year is stored under the year it starts in. The read methods share
 * GetLeaveBalanceOfLeaveYear and, for the "available" figures, subtract GetPendingAppliedLeaveDays
 * over the same leave-year window. RunBackground wraps a full crediting run between setting and
 * clearing the IsBackgroundLeaveRunning flag.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        #region Credit Employee Leave

        /// <summary>
        /// Credits one employee's leave of one type for one credit cycle, writing only when that
        /// cycle has not already been credited. The leave type must be set to auto-credit and must
        /// not be earned leave. A row in OveEmpLeavesBalance for the cycle replaces the
        /// LeaveBalance argument. The amount is then added to the year's balance row, or a new row
        /// is created, and the credit is logged in EmployeeLeaveCreditHistory.
        /// EmpAutoLeaveAllotHistory is updated with the last auto-allot date and year.
        /// </summary>
        public void CreditEmployeeLeaveBalanceByEmployeeId(string EmployeeId, string LeaveTypeId, double LeaveBalance, string Year1, string AutoAllotedOn, string CreditedCycle, string AccountName = "", bool IsCheckforPreviousYear = false)
        {
            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            eTimeMate_Library.ClassObj.LeaveType objLeaveTypeInfo = objLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt32(LeaveTypeId), AccountName);

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // A flag that is not true ends the call before any setting is read or any row is
            // written.
            if (objLeaveTypeInfo.IsAutoCredit_Leave != true)
            {
                return;
            }

            var AttendanceYearStartOn = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));

            // Moves Year1 into the leave year that started last calendar year. For example, with a
            // start month of 4 and a run in February, Year1 "2025" becomes "2024". Convert.ToInt16
            // means Year1 must be numeric.
            if (AttendanceYearStartOn.Month != 1)
            {
                if (DateTime.Now.Month < AttendanceYearStartOn.Month)
                {
                    Year1 = (Convert.ToInt16(Year1) - 1).ToString();
                }
            }

            // Moves the year back one more step, so with a non-January start it can end two years
            // back. The cycle date is then also used as the auto-allot date.
            if (IsCheckforPreviousYear == true)
            {
                Year1 = (Convert.ToInt16(Year1) - 1).ToString();
                AutoAllotedOn = CreditedCycle;
            }

            // Earned-leave types return only here, after the year shift and before any query, so
            // they get nothing written.
            if (Convert.ToBoolean(objLeaveTypeInfo.IsEarnedLeave) == true)
            {
                return;
            }
            // A null result means there is no override row, and the passed LeaveBalance stands.
            string strCommand = "select LeaveBalance from OveEmpLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "#";
            var result = eTime_ExecuteScalar(strCommand, AccountName);
            if (result != null)
            {
                LeaveBalance = Convert.ToDouble(result);
            }

            // Counts history rows for this cycle that were saved without a LeaveAllotYear. Any
            // such row counts as already credited, and the year-specific check below is skipped.
            strCommand = "select count(*) from EmployeeLeaveCreditHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "# and LeaveAllotYear is null";
            int Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));

            if (Count == 0)
            {
                strCommand = "select count(*) from EmployeeLeaveCreditHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "# and LeaveAllotYear=" + Year1;
                Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));
            }

            // A nonzero count at this point means the cycle was already credited, and the method
            // ends without writing.
            if (Count == 0)
            {
                strCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year1;
                Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));
                if (Count == 0)
                {
                    // A new balance row starts with the credited amount and LeaveLapse 0.
                    strCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance.ToString() + "'," + Year1 + ",0)";
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }
                else
                {
                    // Adds the amount to the balance already stored, rather than overwriting it.
                    strCommand = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance.ToString() + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year1;
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }

                // The history row is dated now, carries the cycle date and the year the credit
                // went to, and is what the checks above find on a repeat call for the same cycle.
                strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + CreditedCycle + "#," + LeaveBalance.ToString() + "," + Year1 + ")";
                eTime_ExecuteNonQuery(strCommand, AccountName);

                // Only one auto-allot row per employee and leave type is kept: it is inserted the
                // first time and overwritten on later credits.
                strCommand = "select count(*) from EmpAutoLeaveAllotHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
                Count = Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName));
                if (Count == 0)
                {
                    strCommand = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn,LeaveAutoAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + AutoAllotedOn + "#," + Year1 + ")";
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }
                else
                {
                    strCommand = "Update  EmpAutoLeaveAllotHistory set AutoAllotedOn=#" + AutoAllotedOn + "#,LeaveAutoAllotYear=" + Year1 + " where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
                    eTime_ExecuteNonQuery(strCommand, AccountName);
                }
            }
        }

        #endregion Credit Employee Leave

        /// <summary>
        /// Sets, not adds, the balance of one leave type for each employee in a comma-separated id
        /// list. For each id it updates or creates the year's row, then writes a credit history row
        /// and a manual entry row, both with cycle date Year-01-01.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeIds(string EmployeeIds, string LeaveTypeId, double LeaveBalance, string Year)
        {
            string strCommand = "";

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            string attendenceYearStartValue = objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "");
            // A missing or blank setting falls back to 1900-01-01, whose month 1 skips the year
            // shift below.
            DateTime AttendanceYearStartOn = string.IsNullOrWhiteSpace(attendenceYearStartValue) ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(attendenceYearStartValue);

            if (AttendanceYearStartOn.Month > 1)
            {
                // Shifts only when Year is not already in the past. For example, with a start
                // month of 4 and today in February 2025, Year 2025 becomes 2024, but Year 2023
                // stays because 2025 > 2023.
                if (DateTime.Now.Month < AttendanceYearStartOn.Month && DateTime.Now.Year <= Convert.ToInt32(Year))
                {
                    Year = (Convert.ToInt32(Year) - 1).ToString();
                }
            }

            // Each split piece is placed into the SQL as it stands, without trimming, so the list
            // must hold bare numeric ids.
            foreach (var EmployeeId in EmployeeIds.Split(','))
            {
                strCommand = "Select Count(*) From EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                if (Convert.ToInt16(eTime_ExecuteScalar(strCommand, "")) > 0)
                {
                    // Overwrites the stored balance with LeaveBalance, unlike the credit method,
                    // which adds to it.
                    strCommand = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance.ToString() + " where LeaveTypeId in (" + LeaveTypeId + ") and EmployeeId in (" + EmployeeId + ") and LeaveYear=" + Year;
                    eTime_ExecuteNonQuery(strCommand, "");
                }
                else
                {
                    strCommand = "Insert Into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values(" + EmployeeId + "," + LeaveTypeId + "," + LeaveBalance.ToString() + "," + Year + ")";
                    eTime_ExecuteNonQuery(strCommand, "");
                }

                strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + "," + Year + ")";
                eTime_ExecuteNonQuery(strCommand, "");
                // The same amount is logged a second time in EmployeeLeaveManualEntry with the
                // remark 'Edit Leave Balance', marking it as a manual edit.
                strCommand = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks,LeaveManualYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ",'Edit Leave Balance'," + Year + ")";
                eTime_ExecuteNonQuery(strCommand, "");
            }
        }

        #region Deduct Leave Balance

        /// <summary>
        /// Deducts by employee code, and only for an employee whose Status is 'Working'. It writes
        /// no history row. When the year has no balance row, it creates one with balance 0 and the
        /// given lapse instead of deducting.
        /// </summary>
        public void DeductEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            string strCommand = "";
            string EmployeeId = "";
            strCommand = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeSqlText(EmployeeCode) + "'" + " and Status='Working'";
            EmployeeId = Convert.ToString(eTime_ExecuteScalar(strCommand, ""));
            // Convert.ToString returns "" for a null or DBNull scalar, so an unknown or
            // non-working code ends the call here.
            if (EmployeeId == "")
                return;
            strCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            // A new row gets balance 0, the given LeaveLapse and IsLeaveCarryForwarded 1, so
            // nothing is subtracted on this path.
            if (Convert.ToInt16(eTime_ExecuteScalar(strCommand, "")) == 0)
            {
                strCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse,IsLeaveCarryForwarded)values('" + EmployeeId + "','" + LeaveTypeId + "',0," + Year + "," + LeaveLapse.ToString(CultureInfo.InvariantCulture) + ",1)"; ;
                eTime_ExecuteNonQuery(strCommand, "");
            }
            else
            {

                // The deduction never takes the balance below zero. Balance 8 less 5 gives 3,
                // while balance 3 less 5 gives 0. The same update also records LeaveLapse and
                // marks the row as carried forward.
                strCommand = strCommand = string.Format("UPDATE EmployeesLeavesBalance " +
                "SET LeaveBalance = CASE WHEN LeaveBalance >= {0} THEN LeaveBalance - {1} ELSE 0 END, LeaveLapse = {2}, IsLeaveCarryForwarded = 1 " +
                "WHERE EmployeeId = {3} AND LeaveTypeId = {4} AND LeaveYear = {5}",
                LeaveBalance.ToString(CultureInfo.InvariantCulture),
                LeaveBalance.ToString(CultureInfo.InvariantCulture), LeaveLapse, EmployeeId, LeaveTypeId, Year);
                eTime_ExecuteNonQuery(strCommand, "");
            }
        }
        /// <summary>
        /// Sets the year's balance of one leave type to 0 and logs a history row with Credited 0,
        /// whose cycle date is the current time.
        /// </summary>
        public void ZeroEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year)
        {
            string strCommand = "";
            strCommand = "Update EmployeesLeavesBalance set LeaveBalance=0 where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            eTime_ExecuteNonQuery(strCommand, "");
            strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,0," + Year + ")";
            eTime_ExecuteNonQuery(strCommand, "");
        }


        /// <summary>
        /// Deducts by employee id after the same attendance-year shift as the credit method. It
        /// always logs a negative history row tagged with DeductFunctioName.
        /// </summary>
        public void DeductEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string LeaveBalance, string Year, string DeductFunctioName, string AccountName = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            var AttendanceYearStartOn = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));
            if (AttendanceYearStartOn.Month != 1)
            {
                if (DateTime.Now.Month < AttendanceYearStartOn.Month)
                {
                    Year = (Convert.ToInt16(Year) - 1).ToString();
                }
            }

            string strCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            if (Convert.ToInt16(eTime_ExecuteScalar(strCommand, AccountName)) == 0)
            {
                // With no balance row, the deduction is stored as a negative balance. For example,
                // LeaveBalance "1.5" inserts -1.5.
                strCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','-" + LeaveBalance + "'," + Year + ",0)"; ;
                eTime_ExecuteNonQuery(strCommand, AccountName);
            }
            else
            {
                // No lower bound is applied here, so the balance can drop below zero, unlike the
                // employee-code overload.
                strCommand = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                eTime_ExecuteNonQuery(strCommand, AccountName);
            }

            // Credited is stored with a minus sign, so credits and deductions sit in one column
            // and sum to the net change.
            strCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear,DeductFunctioName)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveBalance.ToString() + "," + Year + ",'" + EscapeSqlText(DeductFunctioName) + "')";
            eTime_ExecuteNonQuery(strCommand, AccountName);
        }

        #endregion

        /// <summary>
        /// Writes the flag to every MasterSettings row, since the update has no filter. The value
        /// goes into the SQL as given, and RunBackground passes "1" or "0".
        /// </summary>
        public void UpdateIsBackgroundLeaveRunning(string IsBackgroundLeaveRunning)
        {
            string strCommand = "Update MasterSettings set IsBackgroundLeaveRunning=" + IsBackgroundLeaveRunning;
            eTime_ExecuteNonQuery(strCommand, "");
        }

        /// <summary>
        /// Credits the due leave of all employees. MasterSettings.IsBackgroundLeaveRunning is set
        /// for the length of the run and IsBackgroundLeaveLastRun records its start, so that
        /// RunEmployeeLeaveCycle starts no second run meanwhile (and clears a run stuck for more
        /// than five hours).
        /// </summary>
        public void RunBackground()
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            UpdateIsBackgroundLeaveRunning("1");
            try
            {
                objSettingsDAL.UpdateSettingsScaler("MasterSettings", "IsBackgroundLeaveLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                CreditEmployeeLeaveBalance(0, 0, "", false);
            }
            finally
            {
                // Clearing the flag in finally means an exception during crediting does not leave
                // the flag set.
                UpdateIsBackgroundLeaveRunning("0");
            }
        }

        #region Leave Balance

        /// <summary>
        /// The leave balance of the employee for the leave type in the leave year (table
        /// EmployeesLeavesBalance); 0 when no balance row exists.
        /// </summary>
        private double GetLeaveBalanceOfLeaveYear(int EmployeeId, int LeaveTypeId, int LeaveYear, string AccountName)
        {
            // max() returns a single value even if duplicate rows exist. An empty or blank result,
            // as when no row matches, maps to 0 on the next line.
            string Balance = eTime_ExecuteScalarString_Parameterize("select max(LeaveBalance) from EmployeesLeavesBalance where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveYear=@LeaveYear", AccountName,
                ("@EmployeeId", EmployeeId), ("@LeaveTypeId", LeaveTypeId), ("@LeaveYear", LeaveYear));
            return string.IsNullOrWhiteSpace(Balance) ? 0 : Convert.ToDouble(Balance);
        }

        /// <summary>
        /// Days of the leave applied for and still waiting for approval (neither approved nor
        /// declined) that start between FromDate and ToDate, weighted by their leave status and
        /// less the sandwiched days, as the approval will deduct them.
        /// </summary>
        private double GetPendingAppliedLeaveDays(int EmployeeId, int LeaveTypeId, DateTime FromDate, DateTime ToDate, string AccountName)
        {
            double count = 0;
            // Only LeaveDate is bounded by the window, so a leave that starts inside it is counted
            // in full even if its ToDate lies beyond it.
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select LeaveDate, ToDate, LeaveStatus, BetweenDaysCount from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveDate between @FromDate and @ToDate and (IsApproved=0 or IsApproved is null) and LeaveApplicationStatus='Applied'", AccountName,
                ("@EmployeeId", EmployeeId), ("@LeaveTypeId", LeaveTypeId), ("@FromDate", FromDate.Date), ("@ToDate", ToDate.Date));
            foreach (DataRow dr in dt.Rows)
            {
                count += CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
                // A null BetweenDaysCount subtracts nothing. For example, a request worth 5 days
                // with 2 between-days adds 3 to the count.
                count -= (dr["BetweenDaysCount"] != DBNull.Value ? Convert.ToDouble(dr["BetweenDaysCount"]) : 0);
            }
            dt.Dispose();
            return count;
        }

        /// <summary>
        /// Convert.ToInt32 throws on non-numeric text, so all three string arguments must hold
        /// whole numbers.
        /// </summary>
        public decimal getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(string EmployeeId, string LeaveTypeId, string LeaveYear, string AccountName = "")
        {
            return Convert.ToDecimal(GetLeaveBalanceOfLeaveYear(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), Convert.ToInt32(LeaveYear), AccountName));
        }

        /// <summary>
        /// As getemployeeLeaveBalanceByEmployeeIdLeaveTypeId, the leave type given by its code; 0
        /// for an unknown code.
        /// </summary>
        public decimal getemployeeLeaveBalanceByEmployeeIdLeaveTypeCode(string EmployeeId, string LeaveTypeCode, string LeaveYear, string AccountName = "")
        {
            // A null code is treated as "", and surrounding spaces are trimmed before the lookup.
            // Only leave types with RecordStatus 1 are found.
            int LeaveTypeId = eTime_ExecuteScalarInt_Parameterize("select LeaveTypeId from LeaveTypes where RecordStatus=1 and LeaveTypeCode=@LeaveTypeCode", AccountName, ("@LeaveTypeCode", (LeaveTypeCode ?? "").Trim()));
            if (LeaveTypeId == 0)
                return 0;
            return Convert.ToDecimal(GetLeaveBalanceOfLeaveYear(Convert.ToInt32(EmployeeId), LeaveTypeId, Convert.ToInt32(LeaveYear), AccountName));
        }

        /// <summary>
        /// Reads the default account, passing "" as AccountName, with no attendance-year shift
        /// applied to Year.
        /// </summary>
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId, string Year)
        {
            return GetLeaveBalanceOfLeaveYear(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), Convert.ToInt32(Year), "");
        }

        /// <summary>
        /// The same balance, called with the start of the attendance year (MasterSettings'
        /// AttendanceYearStartOn): a leave year is kept under the year it starts in, so Year names it.
        /// </summary>
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId, string Year, DateTime YearStartDate)
        {
            return getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, LeaveTypeId, Year);
        }

        /// <summary>
        /// The balance of the employee (by employee code) for the leave type in the leave year, as
        /// text; "0" when the employee or the balance row does not exist.
        /// </summary>
        public string getemployeeLeaveBalanceByLeaveTypeId(string EmployeeCode, string LeaveTypeId, string Year)
        {
            // The employee lookup uses RecordStatus=1, whereas the code-based deduction filters on
            // Status='Working'. A 0 result means no match.
            int EmployeeId = eTime_ExecuteScalarInt_Parameterize("select EmployeeId from Employees where RecordStatus=1 and EmployeeCode=@EmployeeCode", "", ("@EmployeeCode", (EmployeeCode ?? "").Trim()));
            if (EmployeeId == 0)
                return "0";
            return GetLeaveBalanceOfLeaveYear(EmployeeId, Convert.ToInt32(LeaveTypeId), Convert.ToInt32(Year), "").ToString();
        }

        /// <summary>
        /// The balance for a leave year that starts in another month than January. Such a year is
        /// kept under the year it starts in (see GetLeaveYearAsPerFromDate), so Year names it.
        /// </summary>
        public string getemployeeLeaveBalanceByLeaveTypeIdFinancialYear(string EmployeeCode, string LeaveTypeId, string Year)
        {
            return getemployeeLeaveBalanceByLeaveTypeId(EmployeeCode, LeaveTypeId, Year);
        }

        /// <summary>
        /// The balance that can still be encashed: the balance of the leave year less the leave
        /// applied for in that year and not yet approved.
        /// </summary>
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeId_LeaveEncashment(string EmployeeId, string LeaveTypeId, string LeaveYear)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // The window runs a full year from the first day of the start month. For example,
            // LeaveYear 2024 with start month 4 gives 2024-04-01 to 2025-03-31.
            int AttendanceYearStartOnMonth = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "")).Month;
            DateTime LeaveYearStart = new DateTime(Convert.ToInt32(LeaveYear), AttendanceYearStartOnMonth, 1);
            return GetLeaveBalanceOfLeaveYear(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), Convert.ToInt32(LeaveYear), "")
                - GetPendingAppliedLeaveDays(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), LeaveYearStart, LeaveYearStart.AddYears(1).AddDays(-1), "");
        }

        /// <summary>
        /// The balance on AttendanceDate: that of the leave year holding the date (the leave year
        /// starting in month LeaveCreditDateMonth), less the leave applied for in that year and
        /// not yet approved, so that a deduction does not take days already asked for.
        /// </summary>
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeIdByDateExcludeAppliedLeave(int LeaveCreditDateMonth, string EmployeeId, string LeaveTypeId, DateTime AttendanceDate, string CloudAccountName = "")
        {
            // The leave year is worked out from AttendanceDate, and the pending-leave window is
            // built from the same LeaveCreditDateMonth, so the balance and the subtraction cover
            // one period.
            int LeaveYear = GetLeaveYearAsPerFromDateByAttendanceYearStartOn(LeaveCreditDateMonth, AttendanceDate.ToString("yyyy-MM-dd"), CloudAccountName);
            DateTime LeaveYearStart = new DateTime(LeaveYear, LeaveCreditDateMonth, 1);
            return GetLeaveBalanceOfLeaveYear(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), LeaveYear, CloudAccountName)
                - GetPendingAppliedLeaveDays(Convert.ToInt32(EmployeeId), Convert.ToInt32(LeaveTypeId), LeaveYearStart, LeaveYearStart.AddYears(1).AddDays(-1), CloudAccountName);
        }

        /// <summary>
        /// Sets (IsOverride) or adds to the employee's balance of the leave type in the leave
        /// year, creating the balance row when there is none. With IsUpdateLeaveManualEntry the
        /// amount is also written to the credit history of that year, with the cycle 1900-01-01
        /// that keeps it out of the credited totals (which take manual amounts from
        /// EmployeeLeaveManualEntry).
        /// </summary>
        public void ImportEmployeeLeaveBalanceByEmployeeId(string EmployeeId, string LeaveTypeId, double LeaveBalance, string Year, bool IsOverride, bool IsUpdateLeaveManualEntry)
        {
            // Non-numeric text throws here. An employee or leave type id of 0 returns before any
            // query runs.
            int iEmployeeId = Convert.ToInt32(EmployeeId);
            int iLeaveTypeId = Convert.ToInt32(LeaveTypeId);
            int iYear = Convert.ToInt32(Year);
            if (iEmployeeId == 0 || iLeaveTypeId == 0)
                return;
            int Count = eTime_ExecuteScalarInt_Parameterize("select count(*) from EmployeesLeavesBalance where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveYear=@LeaveYear", "",
                ("@EmployeeId", iEmployeeId), ("@LeaveTypeId", iLeaveTypeId), ("@LeaveYear", iYear));
            if (Count == 0)
            {
                // A new row takes LeaveBalance as its starting value whatever IsOverride says,
                // with LeaveLapse 0.
                eTime_ExecuteNonQuery_Parameterize("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear, LeaveLapse) values(@EmployeeId, @LeaveTypeId, @LeaveBalance, @LeaveYear, 0)", "",
                    ("@EmployeeId", iEmployeeId), ("@LeaveTypeId", iLeaveTypeId), ("@LeaveBalance", LeaveBalance), ("@LeaveYear", iYear));
            }
            else if (IsOverride)
            {
                eTime_ExecuteNonQuery_Parameterize("update EmployeesLeavesBalance set LeaveBalance=@LeaveBalance where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveYear=@LeaveYear", "",
                    ("@LeaveBalance", LeaveBalance), ("@EmployeeId", iEmployeeId), ("@LeaveTypeId", iLeaveTypeId), ("@LeaveYear", iYear));
            }
            else
            {
                // Without IsOverride, the amount is added to the stored balance, so importing the
                // same file twice doubles the credit.
                eTime_ExecuteNonQuery_Parameterize("update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+@LeaveBalance where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveYear=@LeaveYear", "",
                    ("@LeaveBalance", LeaveBalance), ("@EmployeeId", iEmployeeId), ("@LeaveTypeId", iLeaveTypeId), ("@LeaveYear", iYear));
            }

            if (IsUpdateLeaveManualEntry)
            {
                eTime_ExecuteNonQuery_Parameterize("insert into EmployeeLeaveCreditHistory(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, LeaveAllotYear) values(@EmployeeId, @LeaveTypeId, @CreditedDate, @CreditedCycle, @Credited, @LeaveAllotYear)", "",
                    ("@EmployeeId", iEmployeeId), ("@LeaveTypeId", iLeaveTypeId), ("@CreditedDate", DateTime.Now), ("@CreditedCycle", new DateTime(1900, 1, 1)), ("@Credited", LeaveBalance), ("@LeaveAllotYear", iYear));
            }
        }

        #endregion Leave Balance

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal; for example,
        /// a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
