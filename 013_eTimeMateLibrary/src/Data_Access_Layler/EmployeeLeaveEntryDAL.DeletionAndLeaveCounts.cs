/*
 * Reads and updates employee leave data by running SQL text assembled from ids and dates converted
 * through SqlId, SqlIdList and SqlDate, so a non-numeric id or an unparsable date throws before
 * any query runs. It builds a per-employee credit, availed and balance report, records and decides
 * comp-off grant requests, deletes leave entries while restoring balances and attendance, removes
 * auto-deducted entries and prefix/suffix absence rows, and counts leave days over several date
 * windows. Most of the counters follow one pattern: select leave rows, add each row's days from
 * CommonFunction.GetLeaveDays, then subtract the row's stored betweendayscount. Monthly attendance
 * tables are named by the prefix plus the month and year in M_yyyy form.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns a DataSet whose first table lists credit cycles, one row per non-zero credit
        /// kept for each employee, and whose second table holds one summary row per employee. For
        /// each employee it loads the credit history for Year and LeaveTypeId and the override
        /// balances from CreditedCycle onward. It replaces a cycle's credit with its override when
        /// both fall on the same day. It then adds manual entries, availed days and the current
        /// balance.
        /// </summary>
        public DataSet EmployeeLeaveReco(string EmployeeIds, string LeaveTypeId, string Year, string CreditedCycle)
        {
            DataSet dsLogin = new DataSet();
            DataTable dtCredited = new DataTable();
            DataTable dttotalperemployee = new DataTable();
            dtCredited.Columns.Add("EmployeeCode", typeof(String));
            dtCredited.Columns.Add("EmployeeName", typeof(String));
            dtCredited.Columns.Add("DOJ", typeof(String));
            dtCredited.Columns.Add("DOJMonth", typeof(int));
            dtCredited.Columns.Add("LeaveType", typeof(String));
            dtCredited.Columns.Add("CreditCycle", typeof(String));
            dtCredited.Columns.Add("CreditType", typeof(String));
            dtCredited.Columns.Add("Credited", typeof(double));

            dttotalperemployee.Columns.Add("EmployeeCode", typeof(String));
            dttotalperemployee.Columns.Add("EmployeeName", typeof(String));
            dttotalperemployee.Columns.Add("DOJ", typeof(String));
            dttotalperemployee.Columns.Add("DOJMonth", typeof(String));
            dttotalperemployee.Columns.Add("LeaveType", typeof(String));
            dttotalperemployee.Columns.Add("TotalCredited", typeof(double));
            dttotalperemployee.Columns.Add("TotalAvailed", typeof(double));
            dttotalperemployee.Columns.Add("TotalBalance", typeof(double));
            EmployeeDAL objEmployeeDal = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // Each employee row must supply EmployeeId, EmployeeCode, EmployeeName and a DOJ that
            // converts to a date, or the loop throws.
            foreach (DataRow dr in objEmployeeDal.GetEmployeeDetailsByEmpIds(EmployeeIds).Rows)
            {
                string emp = dr["EmployeeId"].ToString();

                string EmployeeCode = dr["EmployeeCode"].ToString();
                string EmployeeName = dr["EmployeeName"].ToString();
                // DOJ is shown as dd-MMM-yyyy and DOJMonth is the month number from 1 to 12; the
                // detail table types DOJMonth as int but the summary table as string.
                string DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("dd-MMM-yyyy");
                int DOJMonth = Convert.ToDateTime(dr["DOJ"]).Month;

                // Credit history for the year and leave type, ordered by cycle date so detail rows
                // come out in cycle order; emp is taken as read from the employee row.
                string strsqlther = "select Credited,CreditedCycle,LeaveTypeName from EmployeeLeaveCreditHistory inner join LeaveTypes on EmployeeLeaveCreditHistory.LeaveTypeId=LeaveTypes.LeaveTypeId" +
                                        "  where EmployeeId=" + emp + " and LeaveAllotYear=" + SqlId(Year) + " and EmployeeLeaveCreditHistory.LeaveTypeId=" + SqlId(LeaveTypeId) + " order by CreditedCycle";
                DataTable dt = new DataTable();
                eTime_FillDataTable(strsqlther, "", dt,"");
                // Override balances from CreditedCycle onward; they are matched to history rows by
                // the date part of CreditedCycle.
                string strsql = "select LeaveBalance,CreditedCycle,LeaveTypeName from OveEmpLeavesBalance inner join LeaveTypes on OveEmpLeavesBalance.LeaveTypeId=LeaveTypes.LeaveTypeId where EmployeeId=" + emp + " and CreditedCycle>=#" + SqlDate(CreditedCycle) + "# and OveEmpLeavesBalance.LeaveTypeId=" + SqlId(LeaveTypeId) + " order by CreditedCycle";

                DataTable dt1 = new DataTable();
                eTime_FillDataTable(strsql, "", dt1,"");



                // sumthercredited totals only what ends up in the report; LeaveTypeName keeps the
                // name from the last history row and stays empty when the employee has no history.
                decimal sumthercredited = 0;
                double totalavail = 0;
                double totalbalance = 0;
                string LeaveTypeName = "";
                foreach (DataRow drinner in dt.Rows)
                {
                    string crediting = drinner["Credited"].ToString();
                    // The date part is the key used to find an override; the time part decides
                    // whether a negative credit is skipped.
                    string CreditedCycle2 = Convert.ToDateTime(drinner["CreditedCycle"]).ToString("yyyy-MM-dd");
                    string CreditedCycletime = Convert.ToDateTime(drinner["CreditedCycle"]).ToString("HH:mm:ss");
                    LeaveTypeName = drinner["LeaveTypeName"].ToString();
                    String Credittype = "Auto Credit";
                    // DataTable.Select compares the string against CreditedCycle; FirstOrDefault
                    // gives null when no override exists for that day.
                    DataRow dr1 = dt1.Select("CreditedCycle='" + CreditedCycle2 + "'").FirstOrDefault();
                    // A negative credit is skipped when its timestamp has a time other than
                    // midnight: -1 at 10:30:00 is dropped, while -1 at 00:00:00 is kept.
                    if (!(Convert.ToDecimal(crediting) < 0 && CreditedCycletime != "00:00:00"))
                    {
                        // A zero history credit is skipped outright, even if an override exists
                        // for that cycle.
                        if (!(Convert.ToDecimal(crediting) == 0))
                        {
                            // An override replaces the amount, cycle date and leave type name, and
                            // marks the row "Override " (with a trailing space) instead of "Auto
                            // Credit".
                            if (dr1 != null)
                            {
                                crediting = dr1["LeaveBalance"].ToString();
                                CreditedCycle2 = Convert.ToDateTime(dr1["CreditedCycle"]).ToString("yyyy-MM-dd");
                                LeaveTypeName = dr1["LeaveTypeName"].ToString();
                                Credittype = "Override ";
                            }

                            dtCredited.Rows.Add(EmployeeCode, EmployeeName, DOJ, DOJMonth, LeaveTypeName, CreditedCycle2, Credittype, Convert.ToDouble(crediting));
                            // Example: history credits of 1.5 and 1.5, where an override of 2
                            // matches the second cycle, add rows of 1.5 (Auto) and 2 (Override),
                            // so the running total is 3.5.
                            sumthercredited += Convert.ToDecimal(crediting);
                        }
                    }
                }

                // Manual credits from CreditedCycle onward are added to the total. Continuing the
                // example, a manual sum of 1 makes TotalCredited 4.5.
                string ssql = "select sum(Credited) from EmployeeLeaveManualEntry where EmployeeId=" + emp + " and CreditedCycle>=#" + SqlDate(CreditedCycle) + "# and LeaveTypeId=" + SqlId(LeaveTypeId);
                sumthercredited += eTime_ExecuteScalarDecimal(ssql, "");

                // Availed days are counted from CreditedCycle with no end date. The balance is
                // looked up for Year, so it is not derived from the credited and availed figures.
                totalavail = GetEmployeeAvailedLeaveCountFromDate(emp, LeaveTypeId, CreditedCycle);
                totalbalance = getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(emp, LeaveTypeId,Year);
                dttotalperemployee.Rows.Add(EmployeeCode, EmployeeName, DOJ, DOJMonth, LeaveTypeName, Convert.ToDouble(sumthercredited), totalavail, totalbalance);

            }


            // Callers read the tables by position: index 0 holds the cycle details and index 1
            // holds the per-employee totals.
            dsLogin.Tables.Add(dtCredited);
            dsLogin.Tables.Add(dttotalperemployee);
            return dsLogin;
        }
        /// <summary>
        /// Sums LeaveEncash over approved encash requests whose AppliedDate lies in the inclusive
        /// range, then rounds to two decimals. For example, 1.5 + 0.333 gives 1.83, and no rows
        /// give 0.
        /// </summary>
        public double GetEmployeeLeaveEncashCountByDate(string EmployeeId, string FromDate, string ToDate)
        {
            string strsql = "";
            double count = 0;
            DataTable dt = new DataTable();
            strsql = "select LeaveEncash FROM EmpLeaveEncashRequest WHERE AppliedDate between  #" + SqlDate(FromDate) + "# and #" + SqlDate(ToDate) + "# and  EmployeeId=" + SqlId(EmployeeId) + " and ApplicationStatus='Approved'";
            eTime_FillDataTable(strsql, "", dt,"");
            foreach (DataRow dr in dt.Rows)
            {
                count += Convert.ToDouble(dr["LeaveEncash"]);
            }

            return Math.Round(count, 2);
        }
        /// <summary>
        /// The query yields a row only when the request is already marked taken or applied;
        /// eTime_ExecuteScalarbool turns that scalar into the result.
        /// </summary>
        public bool IsLeaveTakenForCompoffAccrual(int EmployeeCompOffRequestId)
        {
            string strsql = String.Format("select 1 from EmployeeCompOffRequest where EmployeeCompOffRequestId={0} and (IsLeaveTaken=1 or IsApplied=1)", EmployeeCompOffRequestId);

            return eTime_ExecuteScalarbool(strsql, "");
        }
        /// <summary>
        /// Checks whether a present day (WOP_HPDate) has already backed an applied or taken
        /// comp-off. AssignEmployeeCompOffRequest calls it first and refuses reuse when it finds a
        /// match.
        /// </summary>
        public bool IsCompoffPresentDayAlreadyUsed(string EmployeeId, string WOP_HPDate)
        {
            string strsql = "select 1 from employeecompoffrequest where (IsApplied = 1 or IsLeaveTaken = 1) and EmployeeId = " + SqlId(EmployeeId) + " and WOP_HPDate = '" + SqlDate(WOP_HPDate) + "'";

            return eTime_ExecuteScalarbool(strsql, "");
        }
        /// <summary>
        /// Looks up the request for an employee and present day; if several rows match, the scalar
        /// call takes one of them.
        /// </summary>
        public int GetEmployeeCompOffRequestIdByEmployeeIdAndWOP_HPDate(string EmployeeId, string WOP_HPDate)
        {
            string strsql = "select EmployeeCompOffRequestId from employeecompoffrequest where   EmployeeId = " + SqlId(EmployeeId) + " and WOP_HPDate = '" + SqlDate(WOP_HPDate) + "'";

            return eTime_ExecuteScalarInt(strsql, "");
        }
        /// <summary>
        /// Creates a comp-off grant request when EmployeeCompOffRequestId is 0, or records a
        /// manager decision on an existing request otherwise. It returns an empty string on success
        /// or a message explaining the refusal. On approval it credits LeaveStatus days to the
        /// comp-off balance for the leave year of the present day. The hashtable must hold
        /// EmployeeId, WOP_HPDate, LeaveStatus and IsApproved, and ManagerRemarks when a decision
        /// is made.
        /// </summary>
        public string AssignEmployeeCompOffRequest(Hashtable objHashtable, int EmployeeCompOffRequestId, string FilterExpression = "")
        {
            //Comp Off leaveType
            int LeaveTypeId = GetCoffLeaveTypeId();
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            string strsql = "";
            // This calendar-year value is overwritten before use by the leave year computed from
            // the present day.
            string LeaveYear = Convert.ToDateTime(objHashtable["WOP_HPDate"]).Year.ToString();

            // The reuse check runs before any write, so a refused request changes nothing.
            if (IsCompoffPresentDayAlreadyUsed(objHashtable["EmployeeId"].ToString(), Convert.ToDateTime(objHashtable["WOP_HPDate"]).ToString("yyyy-MM-dd")))
            {
                return "Selected Present day has already been used.";
            }
            LeaveYear = GetLeaveYearAsPerFromDate(Convert.ToDateTime(objHashtable["WOP_HPDate"]).ToString("yyyy-MM-dd")).ToString();
            double count = 0;
            // LeaveStatus is the number of days credited on approval, for example 1 or 0.5.
            count = Convert.ToDouble(objHashtable["LeaveStatus"]);
            bool WasApproved = false;
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // The attendance refresh runs before the duplicate-request and missing-attendance
            // checks, so it also happens when the method returns one of those messages.
            objAttendanceLogDAL.UpdateAttendanceEntryByDate(objHashtable["EmployeeId"].ToString(), objHashtable["WOP_HPDate"].ToString());
            // Makes sure a balance row exists for this employee, comp-off type and leave year,
            // seeding it with the type's YearlyLimit, so the later increment has a row to update.
            strsql = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + SqlId(objHashtable["EmployeeId"].ToString()) + " and LeaveTypeId = " + LeaveTypeId.ToString() + " and LeaveYear=" + LeaveYear;
            if (Convert.ToInt16(eTime_ExecuteScalar(strsql, "")) == 0)
            {
                string LeaveBalance = "";
                strsql = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + LeaveTypeId.ToString();
                LeaveBalance = Convert.ToString(eTime_ExecuteScalar(strsql, ""));

                strsql = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)values('" + SqlId(objHashtable["EmployeeId"].ToString()) + "','" + LeaveTypeId.ToString() + "','" + LeaveBalance + "'," + LeaveYear + ")";
                eTime_ExecuteNonQuery(strsql, "");
            }

            if (EmployeeCompOffRequestId == 0)
            {
                // Only one request per employee and present day is allowed, whatever its status.
                strsql = "Select Count(*) from EmployeeCompOffRequest where WOP_HPDate=#" + Convert.ToDateTime(objHashtable["WOP_HPDate"]).ToString("yyyy-MM-dd") + "# and EmployeeId=" + SqlId(objHashtable["EmployeeId"].ToString()) + "";
                if (eTime_ExecuteScalarInt(strsql, "") > 0)
                {
                    return "Compoff Grant Request has been applied for the selected date.";
                }

                // With one attendance table the rows live in AttendanceLogs; otherwise each month
                // has its own table, so a day in March of year yyyy is read from
                // AttendanceLogs_3_yyyy.
                bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", "");
                String AttendanceLogs = "AttendanceLogs";
                if (!IsSingleAttTable)
                {
                    AttendanceLogs = "AttendanceLogs_" + Convert.ToDateTime(objHashtable["WOP_HPDate"]).ToString("M_yyyy");
                }
                strsql = "Select Holiday,WeeklyOff from " + AttendanceLogs + " where AttendanceDate=#" + Convert.ToDateTime(objHashtable["WOP_HPDate"]).ToString("yyyy-MM-dd") + "# and EmployeeId=" + SqlId(objHashtable["EmployeeId"].ToString()) + "";

                DataTable dt = eTime_ReturnDataTable(strsql, "");
                // A request is inserted only if an attendance row exists for that date. If none
                // exists, nothing is inserted and a message is returned.
                if (dt.Rows.Count > 0)
                {
                    // Hashtable.Add throws if the caller already supplied these keys. The caller's
                    // hashtable is modified and then passed, with these flags, to
                    // generateInsertCommand.
                    objHashtable.Add("IsWeekOff", dt.Rows[0]["WeeklyOff"].ToString());
                    objHashtable.Add("IsHoliday", dt.Rows[0]["Holiday"].ToString());
                    strsql = generateInsertCommand("EmployeeCompOffRequest", objHashtable);
                    eTime_ExecuteNonQuery(strsql, "");
                }
                else
                {
                    return "Attendance not found for the selected date.";
                }
            }
            else
            {
                String Remarks = Convert.ToString(objHashtable["ManagerRemarks"]);
                // An IsApproved of 0 is stored as 2, 1 is stored as 1, and any other value is
                // stored unchanged.
                Int16 IsApproved = Convert.ToInt16(objHashtable["IsApproved"]);
                // The previous approval state is read before the update so that re-approving a
                // request cannot credit the balance twice.
                WasApproved = eTime_ExecuteScalarInt("select count(*) from EmployeeCompOffRequest where IsApproved=1 and EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString(), "") > 0;
                if (IsApproved == 0) IsApproved = 2;
                strsql = "Update EmployeeCompOffRequest set IsApproved=" + IsApproved.ToString() + ",ManagerRemarks='" + Remarks.Replace("'", "''") + "' where EmployeeCompOffRequestId=" + EmployeeCompOffRequestId.ToString();

                eTime_ExecuteNonQuery(strsql, "");
            }
            // The comp-off balance is raised by LeaveStatus only when the request is approved.
            // This applies both to a new request and to a decision on an existing one, but an
            // approval that is repeated for the same request does not add the balance again.
            if (Convert.ToInt16(objHashtable["IsApproved"]) == 1 && !WasApproved)
            {
                // The balance rises by LeaveStatus in place: a balance of 3 with a LeaveStatus of
                // 0.5 becomes 3.5. The update relies on the row that was ensured above.
                strsql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + count.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + SqlId(objHashtable["EmployeeId"].ToString()) + " and LeaveYear=" + LeaveYear;
                eTime_ExecuteNonQuery(strsql, "");


            }
            // The request is logged after either path that reaches this point; the empty string
            // tells the caller it succeeded.
            objLoggingManagement.InserLog(" Employee CompOff Request for EmployeeId" + objHashtable["EmployeeId"].ToString() + " and WOPHOPDate=" + objHashtable["WOP_HPDate"].ToString(), objHashtable["EmployeeId"].ToString(), "0", "");
            return "";
        }
        /// <summary>
        /// Returns the present day that backed the comp-off taken on LeaveTakenOn.
        /// </summary>
        public DateTime GetWOP_HPDateByEmployeeIdAndLeaveTkaenOn(string EmployeeId, string LeaveTakenOn)
        {
            string strsql = "select WOP_HPDate from employeecompoffrequest where EmployeeId=" + SqlId(EmployeeId) + " and LeaveTakenOn=#" + SqlDate(LeaveTakenOn) + "#";
            return eTime_ExecuteScalarDateTime(strsql, "");
        }
        /// <summary>
        /// Returns the entry's AppliedDate as yyyy-MM-dd.
        /// </summary>
        public string GetLeaveAppliedDateById(long LeaveEntryId)
        {
            string strsql = "select AppliedDate from employeeleaveentries   where EmployeeLeaveEntryId=" + LeaveEntryId.ToString();
            return eTime_ExecuteScalarDateTime(strsql, "").ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Deletes one leave entry and undoes its effects. It refuses if attendance is locked for
        /// the range, refreshes attendance, and returns the days to the balance if the entry was
        /// approved. It releases linked comp-off requests, clears remarks for each day, and removes
        /// the entry and its approver rows. For half-day leave it restores preserved half-present
        /// attendance. When the id matches no row, LeaveStatus stays 0, nothing is changed, and the
        /// success message is still returned.
        /// </summary>
        public string DeleteEmployeeLeaveEntry(long LeaveEntryId)
        {
            string strsql = "";


            strsql = "select * from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId.ToString();

            DataTable dt = eTime_ReturnDataTable(strsql, "");
            string FromDate = "", ToDate = "", EmpId = "";
            double LeaveStatus = 0;

            string LeaveTypeId = "0";



            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);
                LeaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
                LeaveTypeId = dr["LeaveTypeId"].ToString();
                EmpId = dr["EmployeeId"].ToString();
                FromDate = Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");

                // Days returned to the balance are the leave days less the between-days count. For
                // example, 3 days with a BetweenDaysCount of 1 restore 2.
                double LeaveDays = CommonFunction.GetLeaveDays(FromDate, ToDate, LeaveStatus.ToString());
                double Sandwichcount = dr["BetweenDaysCount"] == DBNull.Value ? 0 : Convert.ToDouble(dr["BetweenDaysCount"]);
                LeaveDays = LeaveDays - Sandwichcount;

                SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                int LeaveYear = GetLeaveYearAsPerFromDate(FromDate);

                AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
                // The lock check runs before any write, so a locked range leaves the entry and the
                // balance untouched.
                if (objAttMonthDAL.IsAttendanceLockedByEmployeeId(FromDate, ToDate, Convert.ToInt32(EmpId)))
                {
                    return "Attendance has been locked for the given date range";
                }

                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                objAttendanceLogDAL.UpdateAttendanceEntryDateRange(dr["EmployeeId"].ToString(), FromDate, ToDate);

                // Only an approved entry has consumed balance, so only an approved entry gives
                // days back. If no balance row exists, one is created holding just the returned
                // days.
                if (IsApproved)
                {
                    strsql = "select count(*) from  EmployeesLeavesBalance  where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + LeaveYear.ToString();
                    object BalanceRowCount = eTime_ExecuteScalar(strsql, "");
                    // A null scalar is treated as zero rows, which leads to the insert branch.
                    if (BalanceRowCount == null) BalanceRowCount = 0;
                    if (Convert.ToInt16(BalanceRowCount) == 0)
                    {
                        strsql = "Insert into EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values('" + dr["EmployeeId"].ToString() + "','" + LeaveTypeId + "','" + LeaveDays.ToString() + "','" + LeaveYear.ToString() + "')";
                    }
                    else
                    {
                        strsql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveDays.ToString() + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + LeaveYear.ToString();
                    }
                    eTime_ExecuteNonQuery(strsql, "");
                }
                // For a comp-off entry, every request of the employee whose LeaveTakenOn equals
                // the start date is reset to unapplied, with 1900-01-01 as its taken-on value, so
                // its present day can be used again.
                if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString())
                {
                    strsql = "Update employeecompoffrequest set IsLeaveTaken=0,IsApplied=0,LeaveTakenOn='1900-01-01' where employeeid=" + dr["EmployeeId"].ToString() + " and LeaveTakenOn='" + FromDate + "'";
                    eTime_ExecuteNonQuery(strsql, "");
                }
                // Clears the remarks on each day from FromDate to ToDate inclusive, one month
                // table per day.
                for (DateTime dtLeaveFrom = Convert.ToDateTime(FromDate),
                    dtLeaveTo = Convert.ToDateTime(ToDate); dtLeaveFrom.Date <= dtLeaveTo.Date; dtLeaveFrom = dtLeaveFrom.AddDays(1))
                {
                    UpdateRemarksAttLogs(dtLeaveFrom, dr["EmployeeId"].ToString());
                }
                // The log entry is written before the rows are deleted.
                objLoggingManagement.InserLog("EmployeeLeaveEntries deleted for " + dr["EmployeeId"].ToString() + " From Date -" + FromDate + " to ToDate-" + ToDate + " LeaveTypeId - " + LeaveTypeId, dr["EmployeeId"].ToString(), "0", "");
                dt.Dispose();

                // The entry is removed by id. Its approver rows are matched by employee and the
                // exact From/To pair, so approvers of another entry with the same range are
                // removed as well.
                strsql = "Delete from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId.ToString();
                eTime_ExecuteNonQuery(strsql, "");


                strsql = "Delete from EmployeeLeaveApprovers where EmployeeId=" + dr["EmployeeId"].ToString() + " and FromDate='" + FromDate + "' and todate='" + ToDate + "'";
                eTime_ExecuteNonQuery(strsql, "");
            }
            // For half-day leave, each day in the range that has an approved preserved attendance
            // record is rewritten in its month table as half present and half absent, with the
            // leave fields cleared.
            if (LeaveStatus == 0.5)
            {
                for (DateTime dtLeaveFrom = Convert.ToDateTime(FromDate),
                   dtLeaveTo = Convert.ToDateTime(ToDate);
                   dtLeaveFrom <= dtLeaveTo; dtLeaveFrom = dtLeaveFrom.AddDays(1))
                {
                    string strsqlpreserve = "select AttendanceDate from preserveEmployeeAttendance where IsApproved=1 and EmployeeId=" + EmpId + " and AttendanceDate='" + dtLeaveFrom.ToString("yyyy-MM-dd") + "'";

                    DateTime dtpreserve = eTime_ExecuteScalarDateTime(strsqlpreserve, "");
                    // The code treats a returned date in year 1900 as meaning no preserved row was
                    // found.
                    if (dtpreserve.Year != 1900)
                    {
                        string tblname = "AttendanceLogs_" + Convert.ToDateTime(dtpreserve).ToString("M_yyyy");

                        string strsqlpreserveupdate = "Update " + tblname + " set  Present=.5,Absent=.5,isonleave=0,LeaveStatus=0,LeaveType='',Status='½P',StatusCode='½P'  where employeeid=" + EmpId + " and   AttendanceDate='" + dtpreserve.ToString("yyyy-MM-dd") + "'";
                        eTime_ExecuteNonQuery(strsqlpreserveupdate, "");

                    }



                }
            }
            return "Employee Leave Entry Deleted Successfully.";
        }

        /// <summary>
        /// Converts an id to a plain integer string. "007" becomes "7", and a null string becomes
        /// "0". Non-numeric text throws FormatException and a value beyond the long range throws
        /// OverflowException.
        /// </summary>
        private static string SqlId(string value)
        {
            return Convert.ToInt64(value).ToString();
        }

        /// <summary>
        /// Converts a comma-separated id list to integer form, dropping empty items and trimming
        /// spaces: "3, 5,,7" becomes "3,5,7". An empty input gives an empty string.
        /// </summary>
        private static string SqlIdList(string values)
        {
            return string.Join(",", values.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => Convert.ToInt64(v.Trim()).ToString()));
        }

        /// <summary>
        /// Parses a date with the current culture and emits yyyy-MM-dd, dropping any time. A null
        /// string becomes 0001-01-01.
        /// </summary>
        private static string SqlDate(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        private void UpdateRemarksAttLogs(DateTime AttendanceDate, string EmployeeId)
        {
            // The table is chosen from the date's month and year, so a day in November of year
            // yyyy updates attendancelogs_11_yyyy.
            string strAttendanceTbl = "attendancelogs_" + AttendanceDate.ToString("M_yyyy");
            // The remarks are cleared only for the row of that employee on the given date.
            string strUpdateQuery = "Update " + strAttendanceTbl + " set Remarks=' ' where EmployeeId=" + EmployeeId + " and AttendanceDate='" + AttendanceDate.ToString("yyyy-MM-dd") + "'";
            eTime_ExecuteNonQueryWithTryCatch(strUpdateQuery, "");
        }
        /// <summary>
        /// Returns a leave entry from Cancel back to Applied, and only if it is currently Cancel.
        /// The same message is returned whether or not a row changed.
        /// </summary>
        public string DeclineCancelEmployeeLeaveEntry(long LeaveEntryId)
        {
            string strsql = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where LeaveApplicationStatus='Cancel' and EmployeeLeaveEntryId=" + LeaveEntryId.ToString();

            eTime_ExecuteNonQuery(strsql, "");
            return "Employee Cnacel Leave Entry Decline Successfully";
        }
        /// <summary>
        /// Deletes prefix and suffix weekly-off and holiday absence rows for the listed employees
        /// within the date range. Only the tables of FromDate's month and ToDate's month are
        /// touched, and the second delete runs only when those two months differ.
        /// </summary>
        public void DeletePrefixSuffixDeductionBetweenDates(string EmployeeIds, DateTime FromDate, DateTime ToDate, string AccountName = "")
        {

            string strAttendanceTblFromDate = "attendancelogs_" + FromDate.ToString("M_yyyy");
            string strAttendanceTblToDate = "attendancelogs_" + ToDate.ToString("M_yyyy");
            string strDeleteQueryfromdate = "Delete from " + strAttendanceTblFromDate + " where EmployeeId IN(" + SqlIdList(EmployeeIds) + " ) and AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('HOA','WOA') and DetailedStatus in ('Prefix Weekly Off Absent','Suffix Weekly Off Absent','Prefix Holiday Absent','Suffix Holiday Absent')";
            eTime_ExecuteNonQueryWithTryCatch(strDeleteQueryfromdate, AccountName);
            if (strAttendanceTblFromDate != strAttendanceTblToDate)
            {
                string strDeleteQueryTodate = "Delete from " + strAttendanceTblToDate + " where EmployeeId IN(" + SqlIdList(EmployeeIds) + " ) and AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('HOA','WOA') and DetailedStatus in ('Prefix Weekly Off Absent','Suffix Weekly Off Absent','Prefix Holiday Absent','Suffix Holiday Absent')";
                eTime_ExecuteNonQueryWithTryCatch(strDeleteQueryTodate, AccountName);
            }
        }
        /// <summary>
        /// Returns Remarks, LeaveStatus and LeaveTypeId joined by '$' for the approved
        /// auto-deducted entry whose LeaveDate and ToDate match exactly, so callers split the
        /// result on '$'.
        /// </summary>
        public string GetAutoDeductionLeaveRemarks_LeaveStatus_LeaveTypeId_BetweenDates(string EmployeeId, string LeaveDate2, string ToDate2, string AccountName = "")
        {
            string strsql = String.Format("SELECT Remarks+'$'+LeaveStatus+'$'+CAST(LeaveTypeId AS VARCHAR(3)) FROM EmployeeLeaveEntries WHERE IsApproved=1 AND EmployeeId={0} AND LeaveDate=#{1}# AND ToDate=#{2}# AND IsAutoDeduct=1",
                Convert.ToInt32(EmployeeId), Convert.ToDateTime(LeaveDate2).ToString("yyyy-MM-dd"), Convert.ToDateTime(ToDate2).ToString("yyyy-MM-dd"));

            return eTime_ExecuteScalarStr(strsql, AccountName);
        }
        /// <summary>
        /// Removes auto-deducted leave entries that overlap the range for the listed employees,
        /// refreshing attendance for every such entry. Approved entries are deleted and their days
        /// returned to the balance. Entries that are not approved only get the attendance refresh;
        /// they are neither deleted nor credited.
        /// </summary>
        public void DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(string EmployeeIds, string LeaveDate2, string ToDate2, string AccountName = "")
        {
            string strsql = "";

            // Uses the overlap test below, so entries that start before the range or end after it
            // are still included.
            string strDateWise = DatewiseFilterExpressionwithFromDateAndTodate("LeaveDate", SqlDate(LeaveDate2), SqlDate(ToDate2));
            strsql = "select * from EmployeeLeaveEntries where EmployeeId IN(" + SqlIdList(EmployeeIds) + " ) and " + strDateWise + " and IsAutoDeduct=1";

            DataTable dt = eTime_ReturnDataTable(strsql, AccountName);
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);
                    double LeaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
                    string FromDate = Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd");
                    string ToDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");
                    string LeaveTypeId = dr["LeaveTypeId"].ToString();
                    string EmpId = dr["EmployeeId"].ToString();
                    double LeaveDays = CommonFunction.GetLeaveDays(FromDate, ToDate, LeaveStatus.ToString());
                    AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    objAttendanceLogDAL.UpdateAttendanceEntryDateRange(EmpId, FromDate, ToDate, AccountName);

                    if (IsApproved)
                    {
                        int LeaveYear = GetLeaveYearAsPerFromDate(FromDate, AccountName);

                        // The delete matches the employee, the start date and the auto-deduct
                        // flag, so it removes every auto-deducted entry that starts on that date,
                        // not only this row.
                        strsql = "Delete from EmployeeLeaveEntries where EmployeeId=" + EmpId + " and LeaveDate=#" + FromDate + "# and IsAutoDeduct=1";
                        eTime_ExecuteNonQuery(strsql, AccountName);
                        objLoggingManagement.InserLog("EmployeeLeaveEntries deleted in AttendanceCalculation for " + EmpId + " and FromDate-" + FromDate + " ToDate-" + ToDate + " LeaveTypeId-" + LeaveTypeId, EmpId, "0", AccountName);

                        // Unlike DeleteEmployeeLeaveEntry, the full GetLeaveDays value is returned
                        // with no between-days deduction, and no balance row is created if one is
                        // missing.
                        strsql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveDays.ToString() + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmpId + " and LeaveYear=" + LeaveYear.ToString();
                        eTime_ExecuteNonQuery(strsql, AccountName);

                    }

                }
            }
            finally
            {
                // The fetched table is disposed even if a conversion or query inside the loop
                // throws.
                dt.Dispose();
            }
        }
        /// <summary>
        /// Builds an overlap test between a record and the range: its start falls in the range, its
        /// ToDate falls in the range, or it spans the whole range. With a range from the 10th to
        /// the 20th, the 5th to the 12th and the 5th to the 25th both match, while the 1st to the
        /// 5th does not. The end column is always ToDate.
        /// </summary>
        public string DatewiseFilterExpressionwithFromDateAndTodate(string FromDateName, string FromDate, string ToDate)
        {
            return "  ((" + FromDateName + " >= #" + FromDate + "# and " + FromDateName + " <= #" + ToDate + "#) or " +
                " (ToDate >= #" + FromDate + "# and " + " ToDate <= #" + ToDate + "# ) or " +
                " (" + FromDateName + " <= #" + FromDate + "# and " + " ToDate >= #" + ToDate + "# ))";
        }



        /// <summary>
        /// Counts approved leave days of a type that fall in a calendar year. Every date of each
        /// entry whose start or end lies in the year adds LeaveStatus, but only when that date is
        /// in the year itself. The entry's whole betweendayscount is then subtracted.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string strsql = "";
            double count = 0;
            string sqlYear = Convert.ToInt32(year).ToString();
            strsql = "SELECT LeaveDate,ToDate,LeaveStatus,betweendayscount FROM EmployeeLeaveEntries WHERE ((LeaveDate between #" + sqlYear + "-01-01# and #" + sqlYear + "-12-31#) or (ToDate between #" + sqlYear + "-01-01# and #" + sqlYear + "-12-31#) ) and EmployeeId=" + SqlId(EmployeeId) + " and LeaveTypeId=" + SqlId(LeaveTypeId) + " and IsApproved=true";

            DataTable dt = eTime_ReturnDataTable(strsql, "");
            foreach (DataRow dr in dt.Rows)
            {
                DateTime FromDate = Convert.ToDateTime(dr["LeaveDate"]);
                DateTime ToDate = Convert.ToDateTime(dr["ToDate"]);
                double leavestatus = Convert.ToDouble(dr["LeaveStatus"]);
                // Example: a full-day entry running from the 30th of December of one year to the
                // 2nd of January of the next adds 2 when counted for the second year.
                for (; FromDate.Date <= ToDate.Date; FromDate = FromDate.AddDays(1))
                {
                    if (FromDate.Year == Convert.ToInt16(year))
                    {
                        count += leavestatus;
                    }
                }
                // The whole sandwich count is subtracted even when the entry crosses into another
                // year.
                int SandwichCount = (dr["betweendayscount"] != DBNull.Value ? Convert.ToInt16(dr["betweendayscount"]) : 0);
                count -= SandwichCount;

               





            }
            dt.Dispose();
            return count;
        }

        /// <summary>
        /// Counts leave days for entries that start in the range with status Approved or empty,
        /// less the between-days counts. Days past ToDate are still counted, because only LeaveDate
        /// is filtered.
        /// </summary>
        public double GetEmployeeLeaveCountByDate(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            string strsql = "";
            double count = 0;
            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + SqlDate(FromDate) + "# and #" + SqlDate(ToDate) + "# and EmployeeId=" + SqlId(EmployeeId) + " and LeaveTypeId=" + SqlId(LeaveTypeId) + " and LeaveApplicationStatus in('Approved','')";

            DataTable dt = eTime_ReturnDataTable(strsql, "");
            foreach (DataRow dr in dt.Rows)
            {
                count += CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
                int SandwichCount = (dr["betweendayscount"] != DBNull.Value ? Convert.ToInt16(dr["betweendayscount"]) : 0);
                count -= SandwichCount;
            }
            dt.Dispose();
            return count;
        }
        /// <summary>
        /// Same count as the method above, but it selects entries by the IsApproved flag instead of
        /// LeaveApplicationStatus.
        /// </summary>
        public double GetEmployeeAvailLeaveCountByDate(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            string strsql = "";
            double count = 0;
            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + SqlDate(FromDate) + "# and #" + SqlDate(ToDate) + "# and EmployeeId=" + SqlId(EmployeeId) + " and LeaveTypeId=" + SqlId(LeaveTypeId) + " and IsApproved=1";

            DataTable dt = eTime_ReturnDataTable(strsql, "");
            foreach (DataRow dr in dt.Rows)
            {
                count += CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
                int SandwichCount = (dr["betweendayscount"] != DBNull.Value ? Convert.ToInt16(dr["betweendayscount"]) : 0);
                count -= SandwichCount;
            }
            dt.Dispose();
            return count;
        }
        /// <summary>
        /// Counts approved comp-off leave starting in the range, keeping only leave whose backing
        /// present day is on or after FromDate. Each entry is counted as a single day at its
        /// LeaveStatus, from LeaveDate to LeaveDate, with no between-days deduction.
        /// </summary>
        public double GetEmployeeAvailLeaveCountByDate_Compoff(string EmployeeId, string FromDate, string ToDate,string CloudAccountName = "")
        {
            int LeaveTypeId = GetCoffLeaveTypeId();
            string strsql = "";
            double count = 0;
            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + SqlDate(FromDate) + "# and #" + SqlDate(ToDate) + "# and EmployeeId=" + SqlId(EmployeeId) + " and LeaveTypeId=" + LeaveTypeId.ToString() + " and IsApproved=1";

            DataTable dt = eTime_ReturnDataTable(strsql, CloudAccountName);
            foreach (DataRow dr in dt.Rows)
            {
                string LeaveDate = Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd");
                strsql = "select WOP_HPDate from EmployeeCompOffRequest where employeeid=" + SqlId(EmployeeId) + " and LeaveTakenOn='" + LeaveDate + "'";
                DateTime WOP_HPDateDate = eTime_ExecuteScalarDateTime(strsql, CloudAccountName);
                // A leave with no linked request gets whatever date the scalar call returns for an
                // empty result, and is counted only if that date is not before FromDate.
                if (WOP_HPDateDate.Date >= Convert.ToDateTime(FromDate).Date)
                { count += CommonFunction.GetLeaveDays(LeaveDate, LeaveDate, dr["LeaveStatus"].ToString()); }
            }
            dt.Dispose();
            return count;
        }
        /// <summary>
        /// Counts approved leave of a type that starts on or after LeaveDate, with no upper bound,
        /// less the between-days counts.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountFromDate(string EmployeeId, string LeaveTypeId, string LeaveDate,string AccountName = "")
        {
            string strsql = "";
            double count = 0;
            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate >=#" + SqlDate(LeaveDate) + "# and EmployeeId=" + SqlId(EmployeeId) + " and LeaveTypeId=" + SqlId(LeaveTypeId) + " and IsApproved=true";

            DataTable dt = eTime_ReturnDataTable(strsql,AccountName);
            foreach (DataRow dr in dt.Rows)
            {
                count += CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
                int SandwichCount = (dr["betweendayscount"] != DBNull.Value ? Convert.ToInt16(dr["betweendayscount"]) : 0);
                count -= SandwichCount;
            }
            dt.Dispose();
            return count;
        }
        /// <summary>
        /// Counts approved leave of a type within the current attendance year, which begins on the
        /// 1st of the month set in AttendanceYearStartOn. Entries that cross the year's edges are
        /// clipped to it before their days are counted. IsCheckforPreviousYear shifts the window
        /// back one year. Only the month of the setting is used; its day is ignored.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountFromDateFinanicalYearNewLogic(string EmployeeId, string LeaveTypeId, string AccountName = "", bool IsCheckforPreviousYear = false)
        {
            string strsql = "";
            double count = 0;

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime DateFinancial = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));
            String yearstr1 = "";
            String yearstr2 = "";
            DataTable dt;
            DateTime NowTime = DateTime.Now;
            // If the start month is 4 and the current month is 2, the window runs from the 1st of
            // month 4 last year to the last day of month 3 this year. In month 4 or later, it
            // starts on the 1st of month 4 this year.
            if (NowTime.Month < DateFinancial.Month)
            {
                NowTime = DateTime.Now;
                yearstr1 = (NowTime.Year - 1).ToString() + "-" + DateFinancial.Month.ToString() + "-1";
                NowTime = Convert.ToDateTime(yearstr1);
                NowTime = NowTime.AddYears(1);
                NowTime = NowTime.AddDays(-1);
                yearstr2 = NowTime.ToString("yyyy-MM-dd");

            }
            else
            {
                NowTime = DateTime.Now;
                yearstr1 = NowTime.Year.ToString() + "-" + DateFinancial.Month.ToString() + "-1";
                NowTime = Convert.ToDateTime(yearstr1);
                NowTime = NowTime.AddYears(1);
                NowTime = NowTime.AddDays(-1);
                yearstr2 = NowTime.ToString("yyyy-MM-dd");

            }

            // Both ends move back one year, so the window stays exactly one year long.
            if (IsCheckforPreviousYear)
            {
                NowTime = Convert.ToDateTime(yearstr1);
                NowTime = NowTime.AddYears(-1);
                yearstr1 = NowTime.ToString("yyyy-MM-dd");
                NowTime = Convert.ToDateTime(yearstr2);
                NowTime = NowTime.AddYears(-1);
                yearstr2 = NowTime.ToString("yyyy-MM-dd");
            }

            NowTime = Convert.ToDateTime(yearstr1);
            NowTime = NowTime.AddMonths(-1);
            NowTime.ToString("yyyy-MM-dd");

            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE (LeaveDate between #" + yearstr1 + "# and #" + yearstr2 + "# or todate between #" + yearstr1 + "# and #" + yearstr2 + "#) and EmployeeId=" + SqlId(EmployeeId) + " and LeaveTypeId=" + SqlId(LeaveTypeId) + " and IsApproved=true";

            dt = eTime_ReturnDataTable(strsql, AccountName);
            foreach (DataRow dr in dt.Rows)
            {
                
                DateTime LeaveDate = Convert.ToDateTime(dr["LeaveDate"]);
                DateTime ToDate = Convert.ToDateTime(dr["ToDate"]);

                // Clipping keeps days outside the window from being counted: an entry starting two
                // days before the window's first day is counted from that first day.
                if (LeaveDate < Convert.ToDateTime(yearstr1))
                {
                    LeaveDate = Convert.ToDateTime(yearstr1);
                }
                if (ToDate > Convert.ToDateTime(yearstr2))
                {
                    ToDate = Convert.ToDateTime(yearstr2);
                }
                count += CommonFunction.GetLeaveDays(LeaveDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), dr["LeaveStatus"].ToString());



                // The entry's whole between-days count is subtracted even when the entry has been
                // clipped.
                int SandwichCount = (dr["betweendayscount"] != DBNull.Value ? Convert.ToInt16(dr["betweendayscount"]) : 0);
                count -= SandwichCount;
         
            }
            dt.Dispose();
            return count;
        }

    }
}
