/*
 * Data access for employee leave entries: it audits stored leave balances against credit history,
 * turns a leave type's settings into readable rules, checks a requested leave range against
 * existing leave, weekly offs and approved duplicates, links comp-off worked dates to leave days,
 * starts the background leave cycle, and exports or imports leave balances as CSV. Every query is
 * built as a SQL string and run through the inherited eTime_ helpers, with dates placed between #
 * marks. The tenant context and session user given to the constructor are passed on to every
 * helper DAL created in these methods, so all lookups and logs run against the same tenant as the
 * same user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using ClosedXML.Excel;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        /// <summary>
        /// Logger built in the constructor with the same tenant and user; the two import methods
        /// write one log line per imported record through it.
        /// </summary>
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Kept so that the SettingsDAL, EmployeeDAL and LeaveTypeDAL instances created inside
        /// methods work against the same tenant as this instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Both arguments are optional; the tenant also goes to DatabaseGlobal, which supplies the
        /// eTime_ query helpers used throughout.
        /// </summary>
        public EmployeeLeaveEntryDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// For one leave type and leave year, recomputes the expected balance of every active
        /// working employee and returns only the employees whose stored balance differs, with both
        /// values side by side in CurrentBalance and BalanceAsperPolicy.
        /// </summary>
        public DataTable GetMismtachLeaveBalanceEmployees(string LeaveTypeId, int LeaveYear)
        {
            // Fetch the attendance year settings
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Only the month of this setting is used below; it decides whether the leave year is a
            // calendar year or a shifted attendance year.
            DateTime attendanceYearStartOn = Convert.ToDateTime(objSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));
            // Default window is the calendar year, used unchanged when the attendance year starts
            // in January.
            string yearStart = LeaveYear + "-01-01 00:00";
            string yearEnd = LeaveYear + "-12-31 23:59";

            // Adjust year range logic
            if (attendanceYearStartOn.Month != 1)
            {
                // Example with the attendance year starting in April and LeaveYear Y: if the
                // current month is February and the current year is at most Y, the window is
                // (Y-1)-04-1 to Y-03-31; otherwise it is Y-04-1 to (Y+1)-03-31.
                if (DateTime.Now.Month < attendanceYearStartOn.Month && DateTime.Now.Year <= LeaveYear)
                {
                    yearStart = (LeaveYear - 1) + "-" + attendanceYearStartOn.ToString("MM") + "-1";
                    // Adding one year and stepping back a day gives the last day of the
                    // twelve-month window, for example 04-1 becomes 03-31 of the next year.
                    yearEnd = Convert.ToDateTime(yearStart).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                }
                else
                {
                    yearStart = LeaveYear + "-" + attendanceYearStartOn.ToString("MM") + "-1";
                    yearEnd = Convert.ToDateTime(yearStart).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                }
            }

            // Fetch leave type and employee data
            string strSQL = "Select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1 and LeaveTypeId=" + LeaveTypeId;
            // Holds at most the active row with this id; if the leave type is inactive or missing,
            // the inner loop never runs and the result stays empty.
            var dtLeaveType = eTime_ReturnDataTable(strSQL);

            strSQL = "Select EmployeeId,EmployeeCode,EmployeeName from Employees where RecordStatus=1 and status='Working'";
            // Only active employees whose status is Working are audited.
            var dtEmployees = eTime_ReturnDataTable(strSQL);

            // Prepare result table
            DataTable dtMismtachLeaveBalance = new DataTable();
            dtMismtachLeaveBalance.Columns.Add("EmployeeId");
            dtMismtachLeaveBalance.Columns.Add("EmployeeCode");
            dtMismtachLeaveBalance.Columns.Add("EmployeeName");
            dtMismtachLeaveBalance.Columns.Add("LeaveTypeId");
            dtMismtachLeaveBalance.Columns.Add("LeaveTypeCode");
            dtMismtachLeaveBalance.Columns.Add("CurrentBalance");
            dtMismtachLeaveBalance.Columns.Add("BalanceAsperPolicy");

            // Main logic for checking leave mismatches
            foreach (DataRow DRDataRow in dtEmployees.Rows)
            {
                foreach (DataRow rw in dtLeaveType.Rows)
                {
                    string leaveTypeCode = rw["LeaveTypeCode"].ToString();
                    string employeeId = DRDataRow["EmployeeId"].ToString();
                    string employeeCode = DRDataRow["EmployeeCode"].ToString();
                    string employeeName = DRDataRow["EmployeeName"].ToString();

                    // Comp-off balances are not built from credit history, so the comp-off leave
                    // type takes a separate path; the comparison uses the requested id, so every
                    // employee goes down the same branch.
                    if (LeaveTypeId != GetCoffLeaveLeaveTypeId().ToString())
                    {
                        // Generic leave type logic
                        strSQL = string.Format("select sum(Credited) from EmployeeLeaveCreditHistory where EmployeeId={0} and LeaveTypeId={1} and LeaveAllotYear={2} and CreditedCycle<>'1900-01-01' and Credited>0",
                                               employeeId, LeaveTypeId, LeaveYear);
                        var creditedTotal = eTime_ExecuteScalarDecimal(strSQL);

                        strSQL = string.Format("select sum(Credited) from EmployeeLeaveManualEntry where EmployeeId={0} and LeaveTypeId={1} and LeaveManualYear={2}",
                                               employeeId, LeaveTypeId, LeaveYear);
                        var manualCreditTotal = eTime_ExecuteScalarDecimal(strSQL);

                        // Expected balance is credits plus manual entries minus leave availed
                        // inside the attendance window; for example 12 credited, 2 manual and 5
                        // availed gives 9, and a stored balance of 8 adds a row showing 8 and 9.
                        var totalLeaveBalance = creditedTotal + manualCreditTotal;
                        var totalAvailLeave = GetEmployeeAvailLeaveCountByDate(employeeId, LeaveTypeId, yearStart, yearEnd);

                        var originalBalance = totalLeaveBalance - Convert.ToDecimal(totalAvailLeave);

                        // The stored balance comes back as a string and is converted to decimal
                        // for the comparison.
                        var currentBalance = getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(employeeId, LeaveTypeId, LeaveYear.ToString());

                        if (Convert.ToDecimal(currentBalance) != originalBalance)
                        {
                            dtMismtachLeaveBalance.Rows.Add(new object[] { employeeId, employeeCode, employeeName, LeaveTypeId, leaveTypeCode, currentBalance, originalBalance });
                        }
                    }
                    else
                    {
                        // Compoff leave type logic
                        StringBuilder sb = new StringBuilder();
                        // Item1 of the tuple is the expected closing comp-off balance for the
                        // year, computed by the comp-off balance routine with a flag of 1.
                        var compoffBalance = GetFinalClosingCompoffBalanceByEmployeeId(employeeId, LeaveYear.ToString(), 1);
                        double originalBalance = compoffBalance.Item1;
                        sb = compoffBalance.Item2;

                        var currentBalance = getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(employeeId, LeaveTypeId, LeaveYear.ToString());

                        // The double from the comp-off routine is converted to decimal so both
                        // sides are compared the same way as in the generic branch.
                        if (Convert.ToDecimal(currentBalance) != Convert.ToDecimal(originalBalance))
                        {
                            dtMismtachLeaveBalance.Rows.Add(new object[] { employeeId, employeeCode, employeeName, LeaveTypeId, leaveTypeCode, currentBalance, originalBalance });
                        }
                    }
                }
            }

            return dtMismtachLeaveBalance;
        }



        /// <summary>
        /// Reads one active leave type row and turns its settings into a list of sentences in a
        /// fixed order; flag and limit sentences appear only when the flag is set or the limit is
        /// above zero.
        /// </summary>
        public List<string> GetLeaveSummaryDetails(string LeaveTypeId, string EmployeeId)
        {
            List<string> strResultParameterList = new List<string>();
            string strSQL = "Select * from LeaveTypes where   recordstatus=1 and LeaveTypeId=" + LeaveTypeId;
            // Rows[0] throws when the id does not match an active leave type, so callers must pass
            // an existing active id.
            DataRow drwItem = eTime_ReturnDataTable(strSQL).Rows[0];

            // Each column is mapped from DBNull to an empty string or 0 before conversion, so a
            // null column never reaches Convert and reads as unset.
            string LeaveTypeName = Convert.ToString(drwItem["LeaveTypeName"] == DBNull.Value ? "" : drwItem["LeaveTypeName"]);
            string LeaveTypeCode = Convert.ToString(drwItem["LeaveTypeCode"] == DBNull.Value ? "" : drwItem["LeaveTypeCode"]);
            string Gender = Convert.ToString(drwItem["Gender"] == DBNull.Value ? "" : drwItem["Gender"]);
            string Description = Convert.ToString(drwItem["Description"] == DBNull.Value ? "" : drwItem["Description"]);
            string AllotmentType = Convert.ToString(drwItem["AllotmentType"] == DBNull.Value ? "" : drwItem["AllotmentType"]);
            string AllotFrom = Convert.ToString(drwItem["AllotFrom"] == DBNull.Value ? "" : drwItem["AllotFrom"]);
            string AvailFrom = Convert.ToString(drwItem["AvailFrom"] == DBNull.Value ? "" : drwItem["AvailFrom"]);
            string ApplicableLeaveStatus = Convert.ToString(drwItem["ApplicableLeaveStatus"] == DBNull.Value ? "" : drwItem["ApplicableLeaveStatus"]);
            string ClubLeaveTypesId = Convert.ToString(drwItem["ClubLeaveTypesId"] == DBNull.Value ? "" : drwItem["ClubLeaveTypesId"]);
            int CarryForwardLimit = Convert.ToInt32(drwItem["CarryForwardLimit"] == DBNull.Value ? 0 : drwItem["CarryForwardLimit"]);
            int YearlyLimit = Convert.ToInt32(drwItem["YearlyLimit"] == DBNull.Value ? 0 : drwItem["YearlyLimit"]);
            // Null flags become 0, which Convert.ToBoolean turns into false, so missing flags read
            // as off.
            bool IsAllowNegativeBalance = Convert.ToBoolean(drwItem["IsAllowNegativeBalance"] == DBNull.Value ? 0 : drwItem["IsAllowNegativeBalance"]);
            bool IsLossOfPay = Convert.ToBoolean(drwItem["IsLossOfPay"] == DBNull.Value ? 0 : drwItem["IsLossOfPay"]);
            int MaxTakePerMonth = Convert.ToInt32(drwItem["MaxTakePerMonth"] == DBNull.Value ? 0 : drwItem["MaxTakePerMonth"]);
            int MinLeaveAvailPerInst = Convert.ToInt32(drwItem["MinLeaveAvailPerInst"] == DBNull.Value ? 0 : drwItem["MinLeaveAvailPerInst"]);
            int MaxLeaveAvailPerInst = Convert.ToInt32(drwItem["MaxLeaveAvailPerInst"] == DBNull.Value ? 0 : drwItem["MaxLeaveAvailPerInst"]);
            int MinGapBwTwoInst = Convert.ToInt32(drwItem["MinGapBwTwoInst"] == DBNull.Value ? 0 : drwItem["MinGapBwTwoInst"]);
            int MaxAllowInstYear = Convert.ToInt32(drwItem["MaxAllowInstYear"] == DBNull.Value ? 0 : drwItem["MaxAllowInstYear"]);
            bool IsEarnedLeave = Convert.ToBoolean(drwItem["IsEarnedLeave"] == DBNull.Value ? 0 : drwItem["IsEarnedLeave"]);
            bool IsShortLeave = Convert.ToBoolean(drwItem["IsShortLeave"] == DBNull.Value ? 0 : drwItem["IsShortLeave"]);
            int PreLeaveAppliedWithIn_Days = Convert.ToInt32(drwItem["PreLeaveAppliedWithIn_Days"] == DBNull.Value ? 0 : drwItem["PreLeaveAppliedWithIn_Days"]);
            int PostLeaveAppliedWithIn_Days = Convert.ToInt32(drwItem["PostLeaveAppliedWithIn_Days"] == DBNull.Value ? 0 : drwItem["PostLeaveAppliedWithIn_Days"]);
            int MedicalAttachedMoreThen_Leave = Convert.ToInt32(drwItem["MedicalAttachedMoreThen_Leave"] == DBNull.Value ? 0 : drwItem["MedicalAttachedMoreThen_Leave"]);
            if (IsShortLeave == true)
            {
                strResultParameterList.Add("This is a Short Leave.");
            }

            if (IsLossOfPay == true)
            {
                strResultParameterList.Add("This is a LossOfPay Leave. So this leave will not be consider under the pay days.");
            }
            if (YearlyLimit > 0)
            {
                // AllotmentType is inserted as stored, for example a yearly limit of 12 reads as
                // credited 12 days per the stored period text.
                strResultParameterList.Add(string.Format("•\tThis will be credited {0} days per {1}.", YearlyLimit, AllotmentType));
            }

            if (IsEarnedLeave == true)
            {
                strResultParameterList.Add("This leave will be credited based on the pay days");
            }
            // The gender, negative balance, allotment source and availability lines are always
            // added, even when their column was empty.
            strResultParameterList.Add("This leave is applicable for " + Gender + " Gender.");
            strResultParameterList.Add("Negative balance is " + (IsAllowNegativeBalance == true ? "" : "not ") + "allowed for this leave");
            if (!string.IsNullOrWhiteSpace(ApplicableLeaveStatus))
            {
                strResultParameterList.Add("The possible Leave Status for this leave is " + ApplicableLeaveStatus);
            }
            strResultParameterList.Add("This leave will be allocated from " + AllotFrom);

            if (MedicalAttachedMoreThen_Leave > 0)
            {
                strResultParameterList.Add(string.Format("Proof is required to avail this leave, if leave is taken for more than {0} days together", MedicalAttachedMoreThen_Leave));
            }

            if (PreLeaveAppliedWithIn_Days > 0)
            {
                // The worked example in the text counts back from the 15th; a notice of 3 days
                // prints "on or before 12 dec".
                strResultParameterList.Add(string.Format("The Advance notice to avail this leave is {0} days i.e. Employee needs to apply the leave prior to {1} days before taking the leave. For example employee wants to avail the on 15th Dec then employee needs to apply the leave on or before {2} dec", PreLeaveAppliedWithIn_Days, PreLeaveAppliedWithIn_Days, 15 - PreLeaveAppliedWithIn_Days));
            }

            if (PostLeaveAppliedWithIn_Days > 0)
            {
                // The example counts forward from the 15th; a window of 5 days prints "between
                // 15th Dec to 20 Dec".
                strResultParameterList.Add(string.Format("Employee needs to apply the leave with in {0} days after taking the leave. For example, employee wants to avail the leave on 15th Dec then employee needs to apply the leave between 15th Dec to {1} Dec", PostLeaveAppliedWithIn_Days, 15 + PostLeaveAppliedWithIn_Days));
            }

            if (CarryForwardLimit > 0)
            {
                strResultParameterList.Add(string.Format("Max {0} leave will be carried forward for the next leave year, rest all unused leave will be lapsed", CarryForwardLimit));
            }
            if (MaxTakePerMonth > 0)
            {
                strResultParameterList.Add(string.Format("Max {0} leaves Employee can avail in any calendar month", MaxTakePerMonth));
            }
            if (!string.IsNullOrWhiteSpace(ClubLeaveTypesId))
            {
                // The stored value is shown as it is, without resolving it to leave type names.
                strResultParameterList.Add("This Leave can be clubbed with " + ClubLeaveTypesId + " only");
            }
            if (MinLeaveAvailPerInst > 0)
            {
                strResultParameterList.Add(string.Format("For the single leave application, employee can avail minimum {0} leave.", MinLeaveAvailPerInst));
            }

            if (MaxLeaveAvailPerInst > 0)
            {
                strResultParameterList.Add(string.Format("For the single leave application, employee can avail maxium {0} leave.", MaxLeaveAvailPerInst));
            }
            if (MinGapBwTwoInst > 0)
            {
                strResultParameterList.Add(string.Format("Between any two-leave application the Minimum gap should be {0} days.", MinGapBwTwoInst));
            }

            if (MaxAllowInstYear > 0)
            {
                strResultParameterList.Add(string.Format("Employee can apply maximum {0} leave application for any calendar year.", MaxAllowInstYear));
            }

            strResultParameterList.Add("Employee Can avail this leave from " + AvailFrom + ".");


            return strResultParameterList;


        }


    
        /// <summary>
        /// Returns a message and true when a requested leave would collide with existing
        /// non-declined leave; MS Access databases are handed to the separate Access version, which
        /// takes no cloud account name.
        /// </summary>
        public Tuple<string,bool> IsLeaveExistsBetweenFromDateToDate(string LeaveTypeId,string EmployeeId, string LeaveDate,string ToDate,double LeaveStatus,string ApplicableSession,string CloudAccountName)
        {
            if (DatabaseGlobal.DatabaseType == "MS Access")
            {
               return IsLeaveExistsBetweenFromDateToDate_MSAccess(LeaveTypeId, EmployeeId, LeaveDate, ToDate, LeaveStatus, ApplicableSession);
            }
            // Single quotes in the dates are doubled before being embedded, and EmployeeId is
            // converted to int, so a non-numeric id throws here.
            string safeLeaveDate = LeaveDate?.Replace("'", "''");
            string safeToDate = ToDate?.Replace("'", "''");
            int safeEmployeeId = Convert.ToInt32(EmployeeId);
            // The four OR conditions catch every overlap: either new endpoint inside an existing
            // entry, or an existing entry starting or ending inside the new range; the LeaveStatus
            // values of those entries are summed.
            string strSQL = @"select sum(cast(LeaveStatus as decimal(5,2))) from EmployeeLeaveEntries where
                        (#" + safeLeaveDate + @"# between LeaveDate and ToDate or #" + safeToDate + @"# between LeaveDate and ToDate
                         or LeaveDate between #" + safeLeaveDate + @"# and #" + safeToDate + @"# or ToDate between #" + safeLeaveDate + @"# and #" + safeToDate + @"# )
                        and EmployeeId=" + safeEmployeeId +@" and LeaveApplicationStatus<>'Declined'";
         
            // Existing day fractions plus the requested one may not exceed 1; for example an
            // existing 0.5 plus a new 0.5 gives 1 and passes to the session check, while 1 plus
            // 0.5 is rejected.
            if ( eTime_ExecuteScalarDouble(strSQL, CloudAccountName) + LeaveStatus > 1)
            {
                // Only entries containing one of the new endpoints are read here, and the scalar
                // gives one range formatted with style 23 as yyyy-mm-dd.
                strSQL = @"select convert(varchar, LeaveDate, 23)+' To '+convert(varchar, ToDate, 23) from EmployeeLeaveEntries where
                        (#" + safeLeaveDate + @"# between LeaveDate and ToDate or #" + safeToDate + @"# between LeaveDate and ToDate)
                        and EmployeeId=" + safeEmployeeId;
                string existsdaterange = eTime_ExecuteScalarStr(strSQL, CloudAccountName);
                  return Tuple.Create("Leave Entry is already exists between given FromDate and ToDate and exists date range is " + existsdaterange , true);
            }
            // A part-day request still conflicts when an overlapping entry already uses the same
            // session; the overlapping sessions are joined with commas and searched as a
            // substring.
            if (ApplicableSession!="All")
            {
                try
                {
                    strSQL = @"select string_agg(ApplicableSession, ',') AS comma_separated_column from EmployeeLeaveEntries where
                        (#" + safeLeaveDate + @"# between LeaveDate and ToDate or #" + safeToDate + @"# between LeaveDate and ToDate
                         or LeaveDate between #" + safeLeaveDate + @"# and #" + safeToDate + @"# or ToDate between #" + safeLeaveDate + @"# and #" + safeToDate + @"# )
                        and EmployeeId=" + safeEmployeeId + @" and LeaveApplicationStatus<>'Declined'";
                    var ApplicableSession_Current = eTime_ExecuteScalarStr(strSQL, CloudAccountName);
                    if (ApplicableSession_Current.Contains(ApplicableSession))
                    {
                        return Tuple.Create("Leave is already applied in the selected session " + ApplicableSession, true);
                    }
                    else
                    {
                        return Tuple.Create("", false);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading or matching sessions is reported as no conflict.
                    return Tuple.Create("", false);
                }

                

            }
            else
            {
                return Tuple.Create("", false);
            }
        }

        /// <summary>
        /// Reports true with the first matching ShiftDate when an EmployeeShift row with ShiftId 1
        /// overlaps the requested range, using the same four overlap conditions as the leave check.
        /// </summary>
        public Tuple<string, bool> IsWeekOfExistsBetweenGivenFromDateAndToDate(string EmployeeId, string LeaveDate, string ToDate,string CloudAccountName)
        {
            string strSQL = @"select 1 from EmployeeShift where EmployeeId = "+ EmployeeId + @" and ShiftId = 1 and
                            (#"+ LeaveDate + @"# between ShiftDate and ToDate or #"+ ToDate + @"# between ShiftDate and ToDate
                              or ShiftDate between #"+ LeaveDate + @"# and #"+ ToDate + @"# or ToDate between #"+ LeaveDate + @"# and #"+ ToDate + @"#)";

            if (eTime_ExecuteScalarbool(strSQL, CloudAccountName))
            {
                strSQL = @"select ShiftDate from EmployeeShift where EmployeeId = " + EmployeeId + @" and ShiftId = 1 and
                            (#" + LeaveDate + @"# between ShiftDate and ToDate or #" + ToDate + @"# between ShiftDate and ToDate
                              or ShiftDate between #" + LeaveDate + @"# and #" + ToDate + @"# or ToDate between #" + LeaveDate + @"# and #" + ToDate + @"#)";

                string existsdate = eTime_ExecuteScalarStr(strSQL, CloudAccountName);
                return Tuple.Create("WeeklyOff is  exists on " + existsdate, true);
            }
            else
            {
                return Tuple.Create("", false);
            }

        }

        /// <summary>
        /// Returns true when another approved entry of the same employee, leave type and session
        /// overlaps the given entry; an entry that is itself approved never conflicts.
        /// </summary>
        public Tuple<string, bool> IsLeaveDublicateEntryExistsBetweenGivenFromDateAndToDate(int EmployeeLeaveEntryId, string EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string ApplicableSession,string CloudAccountName)
        {
            string approvedSQLcheck = $@"
        SELECT ISNULL(IsApproved, 0)
        FROM EmployeeLeaveEntries
        WHERE EmployeeLeaveEntryId = {EmployeeLeaveEntryId}";
            // ISNULL makes an unapproved or null IsApproved read as 0, so only an approved entry
            // takes this early exit.
            if (eTime_ExecuteScalarInt(approvedSQLcheck, CloudAccountName) == 1)
            {
                return Tuple.Create("", false);
            }
            string safeApplicableSession = ApplicableSession?.Replace("'", "''");
            string safeFromDate = FromDate?.Replace("'", "''");
            string safeToDate = ToDate?.Replace("'", "''");
            // Two ranges overlap when each starts no later than the other ends; for example 10 to
            // 12 against an existing 12 to 14 overlaps because 10 <= 14 and 12 >= 12.
            string strSQL = $@"
        SELECT 1
        FROM EmployeeLeaveEntries
        WHERE EmployeeId = {EmployeeId}
          AND LeaveTypeId = {LeaveTypeId}
          AND ApplicableSession = '{safeApplicableSession}'
          AND IsApproved = 1
          AND EmployeeLeaveEntryId <> {EmployeeLeaveEntryId}
          AND '{safeFromDate}' <= ToDate
          AND '{safeToDate}' >= LeaveDate";

            if (eTime_ExecuteScalarbool(strSQL, CloudAccountName))
            {
                return Tuple.Create("An approved leave already exists for this date. Please delete the declined entry.", true);
            }
            else
            {
                return Tuple.Create("", false);
            }
        }




        /// <summary>
        /// Access form of the leave collision check: CDbl replaces the decimal cast, FORMAT
        /// replaces convert, and dates are embedded without quote doubling.
        /// </summary>
        public Tuple<string, bool> IsLeaveExistsBetweenFromDateToDate_MSAccess(string LeaveTypeId, string EmployeeId, string LeaveDate, string ToDate, double LeaveStatus, string ApplicableSession)
        {


        string strSQL = @"select sum(CDbl(LeaveStatus)) from EmployeeLeaveEntries where
                        (#" + LeaveDate + @"# between LeaveDate and ToDate or #" + ToDate + @"# between LeaveDate and ToDate
                         or LeaveDate between #" + LeaveDate + @"# and #" + ToDate + @"# or ToDate between #" + LeaveDate + @"# and #" + ToDate + @"# )
                        and EmployeeId=" + EmployeeId + @" and LeaveApplicationStatus<>'Declined'";

            if (eTime_ExecuteScalarDouble(strSQL) + LeaveStatus > 1)
            {
                // Unlike the SQL Server query, this one only looks for an entry containing the new
                // start date.
                strSQL = @"SELECT FORMAT(LeaveDate, 'yyyy-mm-dd') + ' To ' + FORMAT(ToDate, 'yyyy-mm-dd') AS LeavePeriod FROM EmployeeLeaveEntries WHERE (#" + LeaveDate + @"# BETWEEN LeaveDate AND ToDate)  AND EmployeeId = " + EmployeeId;
                string existsdaterange = eTime_ExecuteScalarStr(strSQL);
                return Tuple.Create("Leave Entry is already exists between given FromDate and ToDate and exists date range is " + existsdaterange, true);
            }
            if (ApplicableSession != "All")
            {
                try
                {
                    // Sessions are read through the scalar helper without aggregation, and the
                    // result is searched for the requested session as a substring.
                    strSQL = @" SELECT ApplicableSession FROM EmployeeLeaveEntries WHERE (#" + LeaveDate + @"# BETWEEN LeaveDate AND ToDate OR #" + ToDate + @"# BETWEEN LeaveDate AND ToDate OR LeaveDate BETWEEN #" + LeaveDate + @"# AND #" + ToDate + @"# OR ToDate BETWEEN #" + LeaveDate + @"# AND #" + ToDate + @"#) AND EmployeeId = " + 
                    EmployeeId + @" AND LeaveApplicationStatus <> 'Declined'";
                   
                    var ApplicableSession_Current = eTime_ExecuteScalarStr(strSQL);
                    if (ApplicableSession_Current.Contains(ApplicableSession))
                    {
                        return Tuple.Create("Leave is already applied in the selected session " + ApplicableSession, true);
                    }
                    else
                    {
                        return Tuple.Create("", false);
                    }
                }
                catch (Exception ex)
                {
                    return Tuple.Create("", false);
                }



            }
            else
            {
                return Tuple.Create("", false);
            }

      

        }
        /// <summary>
        /// Edit-time overlap check that ignores the entry being edited; it tries four cases in turn
        /// (existing entry inside the new range, existing entry starting before and ending inside
        /// it, existing entry starting inside it, existing entry covering it) and returns true at
        /// the first match.
        /// </summary>
        public bool IsLeaveExistsBetweenFromDateToDate(string EmployeeLeaveEntryId,string EmployeeId,string LeaveDate,string ToDate)
        {

            string strSQL = "select 1 from EmployeeLeaveEntries where LeaveDate>=#" + LeaveDate + "#  and ToDate<=#" + ToDate + "#  and EmployeeId=" + EmployeeId + " and EmployeeLeaveEntryId<>" + EmployeeLeaveEntryId;

            if (eTime_ExecuteScalarInt(strSQL) == 1)
            {
                return true;
            }

            strSQL = "select 1 from EmployeeLeaveEntries where ToDate>=#" + LeaveDate + "#  and LeaveDate<=#" + LeaveDate + "#   and ToDate<=#" + ToDate + "#   and EmployeeId=" + EmployeeId + " and EmployeeLeaveEntryId<>" + EmployeeLeaveEntryId;
            if (eTime_ExecuteScalarInt(strSQL) == 1)
            {
                return true;
            }

            strSQL = "select 1 from EmployeeLeaveEntries where LeaveDate>=#" + LeaveDate + "#  and LeaveDate<=#" + ToDate + "#   and EmployeeId=" + EmployeeId + " and EmployeeLeaveEntryId<>" + EmployeeLeaveEntryId;
            if (eTime_ExecuteScalarInt(strSQL) == 1)
            {
                return true;
            }

            strSQL = "select 1 from EmployeeLeaveEntries where LeaveDate<=#" + LeaveDate + "#  and ToDate>=#" + ToDate + "#   and EmployeeId=" + EmployeeId + " and EmployeeLeaveEntryId<>" + EmployeeLeaveEntryId;
            if (eTime_ExecuteScalarInt(strSQL) == 1)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Finds the worked date behind a comp-off leave day; when none is linked yet, it links the
        /// latest earlier unapplied, unlapsed request to this leave date and writes that link back.
        /// </summary>
        public DateTime GetCompOffWOPHOPDate_PendingApproval(string EmployeeId,string LeaveDate)
        {
            string safeLeaveDate = LeaveDate?.Replace("'", "''");
            string strSQL = "select WOP_HPDate from employeecompoffrequest where employeeid=" + EmployeeId + " and LeaveTakenOn='" + safeLeaveDate + "'";
            var dtCOLeavedate = eTime_ExecuteScalarDateTime(strSQL);
            // A result in year 1900 is treated as no linked request for this leave date.
            if (dtCOLeavedate.Year==1900)
            {
                // Descending order picks the most recent worked date before the leave date among
                // requests still marked with LeaveTakenOn '1900-01-01'.
                strSQL = "select WOP_HPDate from employeecompoffrequest where employeeid=" + EmployeeId + " and WOP_HPDate<'" + safeLeaveDate + "' and (islapse=0 or islapse is null) and LeaveTakenOn='1900-01-01' and IsApplied=0 order by WOP_HPDate desc";
                dtCOLeavedate = eTime_ExecuteScalarDateTime(strSQL);
                if (dtCOLeavedate.Year != 1900)
                {
                    // Marks the chosen request as applied to this leave date so the same worked
                    // date is not offered again; the returned value is either the linked date or
                    // the 1900 value.
                    strSQL = "Update EmployeeCompOffRequest set IsLeaveTaken=0, IsApplied=1,LeaveTakenOn=#" + safeLeaveDate + "# where EmployeeId=" + EmployeeId + " and WOP_HPDate=#" + dtCOLeavedate.ToString("yyyy-MM-dd") + "#";
                    eTime_ExecuteNonQuery(strSQL);
                }

            }
            return dtCOLeavedate;
        }

        /// <summary>
        /// Sums credits from the start of the given year up to today's month and day in that year,
        /// for example up to Y-6-15 when called on the 15th of June, rounded to two decimals.
        /// </summary>
        public double GetEmployeeLeaveCreditedByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Credited = 0;
            sql = "SELECT Credited FROM EmployeeLeaveCreditHistory WHERE CreditedDate between #" + year + "-01-01# and #" + year + "-" + DateTime.Now.Month.ToString() + "-"+DateTime.Now.Day.ToString() + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            DataTable dt = eTime_ReturnDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                Credited += Convert.ToDouble(dr["Credited"]);
            }
            Credited = Math.Round(Credited, 2);
            dt.Dispose();
            return Credited;
        }
        /// <summary>
        /// Returns the id of the entry matching employee, leave type and exact from and to dates,
        /// or "0" when any exception occurs.
        /// </summary>
        public string GetEmployeeLeaveEntryIdByDateEmployeeIdLeaveTypeId(string EmployeeId, string LeaveDate, string ToDate, string LeaveTypeId)
        {
            string result = "0";
            try
            {
                string sql = "SELECT EmployeeLeaveEntryId FROM EmployeeLeaveEntries where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "# and ToDate= #" + ToDate + "#";
                result = eTime_ExecuteScalar(sql).ToString();
            }
            catch (Exception ex)
            {
                
            }
           
            return result;
        }

        /// <summary>
        /// Upserts one auto-grant comp-off row from imported fields: EmployeeCode is swapped for
        /// EmployeeId before the hashtable goes to the command generators, and an existing row for
        /// the same employee and grant date is updated instead of duplicated.
        /// </summary>
        public void ImportAutoGrantComOff(Hashtable objHashtable)
        {
         
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(objHashtable["EmployeeCode"].ToString());
            // Nothing is written for an employee id of 0 or less, yet the log line below is still
            // recorded.
            if (Convert.ToInt32(EmployeeId) > 0)
            {
                objHashtable["EmployeeId"] = EmployeeId;
                objHashtable.Remove("EmployeeCode");
                string sql = "SELECT EmployeeCompOffAutoGrantId FROM EmployeeCompOffAutoGrant WHERE CompOffGrantDate=#" + objHashtable["CompOffGrantDate"].ToString().Replace("'", "''") + "# and EmployeeId="+EmployeeId;
                int EmployeeCompOffAutoGrantId = eTime_ExecuteScalarInt(sql);
                if (EmployeeCompOffAutoGrantId > 0)
                {
                    sql = generateUpdateCommand("EmployeeCompOffAutoGrant", objHashtable, "EmployeeCompOffAutoGrantId=" + EmployeeCompOffAutoGrantId.ToString());
                    eTime_ExecuteNonQuery(sql);
                }
                else
                {
                    sql = generateInsertCommand("EmployeeCompOffAutoGrant", objHashtable);
                    eTime_ExecuteNonQuery(sql);
                }

            }
            objLoggingManagement.InserLog(" ImportAutoGrantComOff for EmployeeId"+ EmployeeId+ " and CompOffGrantDate=" + objHashtable["CompOffGrantDate"].ToString(), EmployeeId);

        }
        /// <summary>
        /// Clears a stale "background leave running" flag and, when automatic leave credit is on,
        /// starts RunBackground on a thread-pool task without waiting for it.
        /// </summary>
        public void RunEmployeeLeaveCycle()
        {
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsBackgroundLeaveRunning = objSettingsManagement.GetSettingsScalerBool("MasterSettings", "IsBackgroundLeaveRunning");
            bool IsAutoCreditLeave = objSettingsManagement.IsAutoCreditLeave();

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);

         
            string IsBackgroundLeaveLastRun = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsBackgroundLeaveLastRun");
            if (string.IsNullOrWhiteSpace(IsBackgroundLeaveLastRun))
            {
                // With no recorded last run, the 1900 value makes any running flag count as stale
                // at the five-hour check.
                IsBackgroundLeaveLastRun = "1900-01-01 00:00";
            }
            if (IsBackgroundLeaveRunning)
            {
                // A running flag older than five hours is reset, but the local
                // IsBackgroundLeaveRunning is not re-read, so the background job starts on the
                // next call rather than this one.
                if (Convert.ToDateTime(IsBackgroundLeaveLastRun).AddHours(5) < DateTime.Now)
                {
                    objEmployeeLeaveEntryManagement.UpdateIsBackgroundLeaveRunning("0");
                }
            }

            if (IsAutoCreditLeave && (!IsBackgroundLeaveRunning))
            {
                // Fire-and-forget: this method returns at once and does not observe the task's
                // result or exceptions.
                Task.Factory.StartNew(()=> RunBackground());
            }
        }
        /// <summary>
        /// Returns the worked date linked to a comp-off leave day; with two linked requests worked
        /// on dates A before B, Session1 returns A, Session2 returns B, and All or any other value
        /// takes whichever row comes first.
        /// </summary>
        public DateTime GetCompOffWOPHOPDate(string EmployeeId, string LeaveDate, string ApplicableSession)
        {
            string strSQL = "";
            string safeLeaveDate = LeaveDate?.Replace("'", "''");
            if (ApplicableSession=="All")
            {
                strSQL = "select  top 1 WOP_HPDate from employeecompoffrequest where employeeid=" + EmployeeId + " and LeaveTakenOn='" + safeLeaveDate + "'";

            }
            else if (ApplicableSession == "Session1")
            {
                strSQL = "select top 1 WOP_HPDate from employeecompoffrequest where employeeid=" + EmployeeId + " and LeaveTakenOn='" + safeLeaveDate + "' order by WOP_HPDate asc";

            }
            else if (ApplicableSession == "Session2")
            {
                strSQL = "select top 1 WOP_HPDate from employeecompoffrequest where employeeid=" + EmployeeId + " and LeaveTakenOn='" + safeLeaveDate + "' order by WOP_HPDate desc";

            }
            else
            {
                strSQL = "select  top 1 WOP_HPDate from employeecompoffrequest where employeeid=" + EmployeeId + " and LeaveTakenOn='" + safeLeaveDate + "'";
            }
            return eTime_ExecuteScalarDateTime(strSQL);
        }

        /// <summary>
        /// Builds a CSV of every employee's balance per leave type for a year (0 means the current
        /// year), writes it to a timestamped file and returns that path.
        /// </summary>
        public string ExportLeaveBalance(int Year = 0)
        {
            if (Year==0)
            {
                Year = DateTime.Now.Year;
            }
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);

            string strHeader = "", data="";
             strHeader = strHeader + "EmployeeCode,EmployeeName,";
            List<string> dtEmployeeCodes = objEmployeeDAL.GetDistinctEmployeeCodes();

            LeaveTypeDAL objLeaveTypeManagement = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            List<string> dtLeaveTypeCodes = objLeaveTypeManagement.GetLeaveTypeswithLeaveTypecodes();

            foreach (string drLeaveType in dtLeaveTypeCodes)
            {
                // Each leave type string holds the id and the code separated by '$'; the code is
                // used for the header and the id for the lookup below.
                string LeaveTypecode = drLeaveType.Split('$')[1];
                strHeader = strHeader + LeaveTypecode + ",";
            }
            // Drops the trailing comma; the header always contains at least one comma from the
            // fixed columns.
            strHeader = strHeader.Remove(strHeader.LastIndexOf(',')); 
            strHeader = strHeader + Environment.NewLine;
            int irow = 0;
           
            foreach (string drEmployee in dtEmployeeCodes)
            {
                string EmployeeName = objEmployeeDAL.GetEmployeeNameByEmployeeCode(drEmployee.Trim());
                objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                
                    data = data + drEmployee + "," + EmployeeName + ",";

                // Balances are written in the same leave type order as the header, so column
                // positions line up.
                foreach (string drLeaveType in dtLeaveTypeCodes)
                {
                    string LeaveTypeId = drLeaveType.Split('$')[0];
                    string Balance = "";
                    Balance = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeId(drEmployee, LeaveTypeId,Year.ToString());

                    data = data + Balance + ",";
                }
                
                    // Each row has at least the two commas after code and name, so this removal
                    // always finds one.
                    data = data.Remove(data.LastIndexOf(',')); 

               
                    data += "\n";
                irow++;
            }

            data = strHeader + data;

            string fileName = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\EmployeeLeaveBalance_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            if (IsCloudApp)
            {
                // On cloud deployments the file goes under the configured cloud path instead of
                // the application folder.
                fileName = EmployeePhotoCloudPath + "FileUpload_PostedFile\\EmployeeLeaveBalance_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            }
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            // Splitting on '\n' makes the trailing newline produce a final empty line in the file.
            File.WriteAllLines(fileName, data.Split('\n'));
            return fileName;
        }

        /// <summary>
        /// Imports balances from a CSV whose header holds EmployeeCode followed by leave type
        /// codes; the whole header is checked first, so a rejected header leaves nothing written.
        /// </summary>
        public string ImportEmployeeLeaveBalance(string path, string Year, bool IsOverride)
        {

            string[] csvData = File.ReadAllText(path).Split('\n');
            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntry = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            int iRow = 0;
            // Aligned with the CSV columns by index: position 0 stands for EmployeeCode and
            // position i holds the leave type id of column i, empty when the code is unknown.
            string strLeaveType = "EmployeeCode,";
            foreach (string item in csvData[0].Split(','))
            {
                if (item != "EmployeeCode")
                {
                    if (item == "EmployeeName")
                    {
                        return "please remove EmployeeName column from the excel.";
                    }
                    string LeaveType = "";


                    // Lines are split on '\n' only, so a '\r' from CRLF line ends is stripped from
                    // the header item before the lookup.
                    LeaveType = objLeaveTypeDAL.GetLeaveTypeIdByLeaveTypeCode(item.Replace("\r","").Trim());
                    strLeaveType = strLeaveType + LeaveType + ",";

                    if (!string.IsNullOrWhiteSpace(LeaveType))
                    {
                        // Comp-off balances are derived from requests, so a file with a comp-off
                        // column is rejected.
                        if (LeaveType== GetCoffLeaveLeaveTypeId().ToString())
                        {
                            return "Compoff Balance cannot be imported.";
                        }
                    }
                }
            }


            foreach (string item in csvData)
            {
                // Skips the header row, blank lines and a line of seven commas, such as an empty
                // row saved by a spreadsheet.
                if (!item.Contains("EmployeeCode,") && item.Trim() != "" && item.Trim() != ",,,,,,,")
                {
                    string[] data = item.Split(',');
                    string EmployeeCode = data[0].ToString().Trim();
                    if (EmployeeCode.Trim() != "")
                    {
                        int EmployeeId = Convert.ToInt32(objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode));
                        for (int i = 1; i < data.Length; i++)
                        {
                            // Uses the header alignment: column i of this row takes the leave type
                            // id found for header column i.
                            string LeaveTypeId = strLeaveType.Split(',')[i].ToString();
                            double LeaveBalance = 0;
                            try
                            {
                                // A cell that cannot be parsed leaves the balance at 0, and that 0
                                // is still imported for a known leave type.
                                LeaveBalance = Convert.ToDouble(data[i]);
                                LeaveBalance = Convert.ToDouble(LeaveBalance.ToString().Replace("\r",""));
                            }
                            catch (Exception ex)
                            {
                            }
                            
                            // Columns whose header code did not match a leave type are skipped,
                            // but the log line is still written for them.
                            if (!string.IsNullOrWhiteSpace(LeaveTypeId))
                            {

                                objEmployeeLeaveEntry.ImportEmployeeLeaveBalanceByEmployeeId(EmployeeId.ToString(), LeaveTypeId, LeaveBalance, Year, IsOverride,true);
                            }
                            objLoggingManagement.InserLog(" ImportEmployeeLeaveBalance for EmployeeId" + EmployeeId.ToString()+" and LeaveTypeId="+ LeaveTypeId+ " and LeaveBalance="+ LeaveBalance.ToString()+ " and Year=" + Year, EmployeeId.ToString());

                        }
                    }
                    // Counts every non-blank data row, including rows whose employee code is
                    // empty.
                    iRow++;
                }
            }
            
            return "Total "+ iRow.ToString() + " Employees Leave Balance Imported Successfully.";
        }


    }


}
