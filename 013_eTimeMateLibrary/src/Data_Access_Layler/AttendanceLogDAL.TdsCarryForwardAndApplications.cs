/*
 * Carries an employee's tax exemption entries and monthly rent records from one financial year
 * into the next, reads one day's attendance status, records a manager's decision on an overtime
 * claim, and merges five kinds of employee requests into one uniform table. Every query is built
 * as SQL text and run through the inherited eTime_ helpers, with date literals wrapped in #
 * delimiters. The merged listing fetches leave/comp-off, outdoor, attendance-correction, overtime
 * and comp-off-grant records from other DAL classes. It drops leave, outdoor and correction rows
 * that a decline check reports as declined, then attaches one reporting manager's login to each
 * row. FormatSqlDateValue builds the date text for both the overtime update and the leave decline
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using NCalc;
using Newtonsoft.Json;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
 

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class AttendanceLogDAL : eTimeMate.DatabaseGlobal
    {
        #region "Tax Declaration/Proof Calculation"
        /// <summary>
        /// 
        /// Update Employee TDS Exemptions Entries From Last Year
        /// 
        /// </summary>
        public void UpdateEmployeeTDSExemptionCarryForward(int CurrentYear, int PreviousYear)
        {
            // The four financial-year bounds are computed once up front. The exemption pass uses
            // only the integer year values. The rent pass uses the previous year's end to pick its
            // template month and the current year's begin and end to drive its monthly loop.
            var previousYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(PreviousYear);
            var previousYearEndDate = CommonFunction.GetFinancialYearEndDateByYear(PreviousYear);
            var currentYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(CurrentYear);
            var currentYearEndDate = CommonFunction.GetFinancialYearEndDateByYear(CurrentYear);
            // Every exemption row of the previous year is a candidate for copying. Its declared
            // and actual amounts are carried over, but proof submission always restarts at 0 in
            // the new year.
            string sqlQuery = "select * from PRoll_EmployeeTDSExemption where  FinancialYear=" + PreviousYear;
            foreach (DataRow dr in eTime_ReturnDataTable(sqlQuery).Rows)
            {
                string EmployeeId = dr["EmployeeId"].ToString();
                //since tds exemptionmaster id may differ in every year for same input type,so TDSExemption Id get from PRoll_TDSExemption table
                // previous year tds exemption id
                string TDSExemptionId = dr["TDSExemptionId"].ToString();
                // A null amount becomes 0, so the copied row stores zero rather than null for that
                // amount.
                decimal DeclaredAmount = dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeclaredAmount"]);
                decimal ActualAmount = dr["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualAmount"]);

                //check whether eployee is not on relived status
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                // Only employees whose status reads exactly "Working" are carried forward. Rows of
                // any other employee are skipped without notice.
                if(objEmployeeDAL.GetEmployeeDetails(Convert.ToInt64(EmployeeId)).Status == "Working")
                {
                    // The mapping goes through the exemption name: the previous row's
                    // TDSExemptionId gives an ExemptionName, and the query returns the ID of the
                    // exemption with that same name whose EffectiveFinancialYear is CurrentYear.
                    sqlQuery = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName=(select ExemptionName from PRoll_TDSExemption where TDSExemptionId=" + TDSExemptionId +
                        ") and EffectiveFinancialYear=" + CurrentYear;
                    int _TDSExemptionId = eTime_ExecuteScalarInt(sqlQuery);
                    // Only a positive ID continues, so a row is copied only when the current year
                    // has an exemption master with the same name.
                    if (_TDSExemptionId > 0)
                    {
                        // check employee tds exemption details,if record not exists then only add otherwise skip
                        sqlQuery = "Select count(*) from PRoll_EmployeeTDSExemption where EmployeeId=" + EmployeeId + " and FinancialYear=" + CurrentYear + " and TDSExemptionId=" + _TDSExemptionId;
                        // This count check makes the pass safe to rerun. An existing current-year
                        // row for the same employee and exemption is left untouched, so values
                        // already entered in the new year are never overwritten.
                        if (eTime_ExecuteScalarInt(sqlQuery) == 0)
                        {
                            // For example, a previous row with DeclaredAmount 50000 and a null
                            // ActualAmount inserts 50000 and 0 under the mapped exemption ID, with
                            // IsProofSubmitted set to 0.
                            sqlQuery = "insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted) Values(" +
                                EmployeeId + ","
                                + CurrentYear + ","
                                + _TDSExemptionId + ","
                                + DeclaredAmount + ","
                                + ActualAmount + ","
                                + "0)";
                            // One insert is run per missing exemption. There is no transaction
                            // around the loop, so a failure part way leaves the earlier inserts in
                            // place.
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                    }
                }

            }


            // The rent pass does not depend on the exemption pass. It walks all employees with
            // RecordStatus 1 and status 'Working' in the Employees table, whether or not they had
            // exemption rows.
            sqlQuery = "select EmployeeId from Employees where  RecordStatus=1 and Status='Working'";
            foreach (DataRow dr1 in eTime_ReturnDataTable(sqlQuery).Rows)
            {
                string _EmployeeId = dr1["EmployeeId"].ToString();
               
                // Only the rent record of the previous financial year's final month (stored on its
                // first day) is used as the template; employees without one get no rent rows.
                sqlQuery = "select * from Proll_EmployeeMonthlyRentPaid where  EmployeeId=" + _EmployeeId + " and RentPaidMonth=#" + Convert.ToDateTime(previousYearEndDate).ToString("yyyy-MM") + "-01#";
                // Only the first matching row is used as the template. Any further rows for that
                // month are ignored.
                DataTable _dt = eTime_ReturnDataTable(sqlQuery);
                if (_dt.Rows.Count > 0)
                {
                    DataRow _dr = _dt.Rows[0];
                    if (_dr != null)
                    {
                        // A null amount again becomes 0 before it is copied into each month.
                        decimal _RentPaidAmount = _dr["RentPaidAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(_dr["RentPaidAmount"]);
                        decimal _DeclaredAmount = _dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(_dr["DeclaredAmount"]);
                        // A null IsMetro flag is treated as 0.
                        var _IsMetro = _dr["IsMetro"] != DBNull.Value ? Convert.ToInt16(_dr["IsMetro"]) : 0;
                        // The loop starts on the current year's begin date and steps forward one
                        // month at a time while the date is on or before the end date. For
                        // example, a begin date on the first of a month and an end date twelve
                        // months later less one day give twelve iterations, each dated on the
                        // first of a month. This matches the first-of-month convention used by the
                        // template lookup.
                        DateTime _RentPaidMonth = Convert.ToDateTime(currentYearBeginDate).Date;
                        while (_RentPaidMonth <= Convert.ToDateTime(currentYearEndDate).Date)
                        {
                            // A month that already has a row for this employee is left as it is.
                            // Only missing months get the template values, so rerunning the pass
                            // adds nothing twice.
                            sqlQuery = "Select EmployeeMonthlyRentPaidId from Proll_EmployeeMonthlyRentPaid where EmployeeId=" + _EmployeeId + " and RentPaidMonth=#" + _RentPaidMonth.ToString("yyyy-MM-dd") + "#";
                            if (eTime_ExecuteScalarInt(sqlQuery) == 0)
                            {
                                // The same rent, declared amount and metro flag are written into
                                // every missing month of the new year.
                                sqlQuery = "Insert into Proll_EmployeeMonthlyRentPaid(EmployeeId,RentPaidMonth,RentPaidAmount,DeclaredAmount,IsMetro) values(" + _EmployeeId + ",'" + _RentPaidMonth.ToString("yyyy-MM-dd") + "','" + _RentPaidAmount + "','" + _DeclaredAmount + "'," + _IsMetro + ")";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            
                            // APPEND MONTH FOR NEXT ITERATION
                            _RentPaidMonth = _RentPaidMonth.AddMonths(1);
                        }
                       
                    }
                }
            }
            
        }
        #endregion

        #region "Viewing attendance table column"
        /// <summary>
        /// Builds the month table name from the date with the format M_yyyy, so the month has no
        /// leading zero. For example, a date in the third month of a year reads from
        /// AttendanceLogs_3_ followed by the four-digit year, matching the row by employee and the
        /// date at day precision.
        /// </summary>
        public string GetAttendancestatusByEmployeeIdAttendanceDate(int EmployeeId,DateTime AttendanceDate)
        {
              
            // Any exception is caught and turned into an empty string. This includes the case
            // where the month's table does not exist. Callers therefore see the same empty result
            // for a failure as for a blank status.
            try
            {
                // Return Value
                string EmpName = "";
                string sqlTableName = "AttendanceLogs_" + AttendanceDate.ToString("M_yyyy");
                string query = "Select Status From " + sqlTableName + " where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate.ToString("yyyy-MM-dd") + "#";
                // EmpName receives the Status column of the matched row.
                EmpName = eTime_ExecuteScalarStr(query);
                return EmpName;
            }
            catch (Exception )
            {
                return "";
            }
        }
        #endregion
        /// <summary>
        /// Records a manager's decision on the EmployeeOTApproved row that matches the attendance
        /// date and employee. A nonzero IsApprove is stored unchanged, while 0 is stored as 2, the
        /// value the decline checks in this class count as declined. For example, IsApprove 1
        /// stores '1' and IsApprove 0 stores '2'.
        /// </summary>
        public string ApproveDeclineEmployeeOTClaim(string AttendanceDate,string EmployeeId,string ManagerRemarks,int IsApprove, string ApprovedBy)
        {
            if (!Convert.ToBoolean(IsApprove))
            {
                IsApprove = 2;
            }
            // Single quotes in the remarks and approver text are doubled, and null text becomes
            // empty. ApprovedDate takes the server's local time. EmployeeId is parsed as Int64
            // with the invariant culture, so non-numeric input throws before any query runs.
            string SQryString = "Update EmployeeOTApproved set IsApproved='" + IsApprove.ToString() + "',ManagerRemarks='" + (ManagerRemarks ?? "").Replace("'", "''") + "',ApprovedBy='" +
                (ApprovedBy ?? "").Replace("'", "''") + "',ApprovedDate ='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where AttendanceDate=#" + FormatSqlDateValue(AttendanceDate) + "# and EmployeeId=" + Convert.ToInt64(EmployeeId, CultureInfo.InvariantCulture);
            eTime_ExecuteNonQuery(SQryString);
            // The same success message is returned whether or not any row matched the date and
            // employee.
            return "Entry Updated Successfully.";
        }

        /// <summary>
        /// Parses the text with the invariant culture and keeps the time only when it is not
        /// midnight. A value whose time is 00:00:00 becomes yyyy-MM-dd, while a value at 14:30
        /// becomes yyyy-MM-dd 14:30:00. Text that cannot be parsed throws a FormatException to the
        /// caller.
        /// </summary>
        private static string FormatSqlDateValue(string value)
        {
            DateTime date = DateTime.Parse(value, CultureInfo.InvariantCulture);
            return date.TimeOfDay == TimeSpan.Zero
                ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 
        /// This is a method that return CompOff Leave Type Id
        /// 
        /// </summary>
        public int GetCoffLeaveLeaveTypeId()
        {
            // When several leave types carry IsCoffLeave=1, the database's row order decides which
            // ID the scalar returns.
            string sqlQuery = "select LeaveTypeId from leavetypes where IsCoffLeave=1";
            return eTime_ExecuteScalarInt(sqlQuery);

        }



        /// <summary>
        /// Returns a tuple of the summed count of matching requests and the merged table. The count
        /// comes from the separate count queries, not from the rows added. Rows dropped by the
        /// decline checks, or limited by TotalRows in each fetch, are still counted, which supports
        /// paging.
        /// </summary>
        public Tuple<int, DataTable> objGetAllRecords(DateTime FilterFromDate, DateTime FilterToDate, string FilterExpression = "", int TotalRows = 0, string ApplicationType = "All")
        {
            // Twenty-seven columns are created, and every one is string-typed except FromDate,
            // which is DateTime. Each Rows.Add below fills values by position, so the order here
            // must match every Add call. Inserting or moving a column shifts every value after it.
            DataTable dtAllEmployeeApplicationDetails = new DataTable();
            dtAllEmployeeApplicationDetails.Columns.Add("Id");
            dtAllEmployeeApplicationDetails.Columns.Add("ApplicationType");
            dtAllEmployeeApplicationDetails.Columns.Add("EmployeeId");
            dtAllEmployeeApplicationDetails.Columns.Add("EmployeeCode");
            dtAllEmployeeApplicationDetails.Columns.Add("EmployeeName");
            dtAllEmployeeApplicationDetails.Columns.Add("CompanySName");
            dtAllEmployeeApplicationDetails.Columns.Add("DepartmentFName");
            dtAllEmployeeApplicationDetails.Columns.Add("LocationName");
            dtAllEmployeeApplicationDetails.Columns.Add("StrFromDate");
            dtAllEmployeeApplicationDetails.Columns.Add("StrToDate");
            dtAllEmployeeApplicationDetails.Columns.Add("StrControllerFromDate");
            dtAllEmployeeApplicationDetails.Columns.Add("StrControllerToDate");
            dtAllEmployeeApplicationDetails.Columns.Add("LeaveTypeName");
            dtAllEmployeeApplicationDetails.Columns.Add("LeaveStatus");
            dtAllEmployeeApplicationDetails.Columns.Add("Begintime");
            dtAllEmployeeApplicationDetails.Columns.Add("EndTime");
            dtAllEmployeeApplicationDetails.Columns.Add("Remarks");
            dtAllEmployeeApplicationDetails.Columns.Add("ApplicableSession");
            dtAllEmployeeApplicationDetails.Columns.Add("AppliedDate");
            dtAllEmployeeApplicationDetails.Columns.Add("OutDoorType");
            dtAllEmployeeApplicationDetails.Columns.Add("LeaveTypeId");
            dtAllEmployeeApplicationDetails.Columns.Add("LeaveType");
            dtAllEmployeeApplicationDetails.Columns.Add("FromDate", typeof(DateTime));
            dtAllEmployeeApplicationDetails.Columns.Add("LeaveAppliedBy");
            dtAllEmployeeApplicationDetails.Columns.Add("ManagerId");
            dtAllEmployeeApplicationDetails.Columns.Add("TotalLeaveDay");
            dtAllEmployeeApplicationDetails.Columns.Add("EmployeePhotoVersion");
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Get  Attendance Lock On Day
            int CurrentDateOfMonth = objSettingsDAL.GetAttendanceLockOnDay();
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // A trailing "and " is cut off so the filter ends cleanly before it is combined. For
            // example, "EmployeeId=5 and " becomes "EmployeeId=5 ". Remove cuts from the last "and
            // " to the end of the string.
            if (!string.IsNullOrWhiteSpace(FilterExpression))
            {
                if (FilterExpression.EndsWith("and "))
                {
                    FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("and "));
                }
            }
            // DataGridDAL combines the caller's filter with the current user's employee access
            // rules. The resulting expression is passed to every fetch and count below.
            string EmployeeAccessForPaging = objDataGridDAL.GetEmployeeAccessWiseFilterExpression(FilterExpression, "");

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(_tenantDbContext, objSessionSystemUser);
            DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            
            int TotalAttApproveLeaveAppliedEntriesCount = 0;
            int TotalAttApproveOutDoorEntriesCount = 0;
            int TotalAttRegularizeEntriesCount = 0;
            int TotalAttCompOffAccrualEntriesCount = 0;
            int TotalOverTimeApprovalEntriesCount = 0;
            // All five data fetches run whatever ApplicationType is. Only the count queries and
            // the row-building loops are gated by the type.
            DataTable dtLeaveCompOffApplication = objEmployeeLeaveEntryDAL.GetEmployeeAppliedLeaveBwFromToDate(EmployeeAccessForPaging, FilterFromDate.ToString("yyyy-MM-dd"), FilterToDate.ToString("yyyy-MM-dd"), "", TotalRows);
            // ApplicationType must match these labels exactly, including the two spaces in
            // "OutDoor  Regularize". Any other value leaves every count at 0 and the table empty.
            if (ApplicationType == "All" || ApplicationType == "Leave/CompOff Regularize")
            {
                TotalAttApproveLeaveAppliedEntriesCount = objEmployeeLeaveEntryDAL.GetEmployeeAppliedLeaveBwFromToDateCount(EmployeeAccessForPaging, FilterFromDate.ToString("yyyy-MM-dd"), FilterToDate.ToString("yyyy-MM-dd"), "");
            }


            DataTable dtOutDoorApplication = objEmployeeSpecialEntryDAL.GetEmployeeAppliedODEntryBwFromDate(EmployeeAccessForPaging, FilterFromDate.ToString("yyyy-MM-dd"), FilterToDate.ToString("yyyy-MM-dd"), "", TotalRows);
            if (ApplicationType == "All" || ApplicationType == "OutDoor  Regularize")
            {
                TotalAttApproveOutDoorEntriesCount = objEmployeeSpecialEntryDAL.GetEmployeeAppliedODEntryBwFromDateCount(EmployeeAccessForPaging, FilterFromDate.ToString("yyyy-MM-dd"), FilterToDate.ToString("yyyy-MM-dd"), "");
            }


            DataTable dtAttendanceRegularizationApplication = objDeviceDAL.GetEmployeeAppliedAttRegularizeEntry(EmployeeAccessForPaging, FilterFromDate, FilterToDate, "", TotalRows);
            if (ApplicationType == "All" || ApplicationType == "Attendance Regularize")
            {
                TotalAttRegularizeEntriesCount = objDeviceDAL.GetEmployeeAppliedAttRegularizeEntryCount(EmployeeAccessForPaging, FilterFromDate, FilterToDate, "");
            }

            DataTable dtCompOffGrand = objDeviceDAL.GetCompOffAccrualEntries(EmployeeAccessForPaging, FilterFromDate, FilterToDate, TotalRows, "EmployeeCode Asc");
            if (ApplicationType == "All" || ApplicationType == "CompOff Grant")
            {
                TotalAttCompOffAccrualEntriesCount = objDeviceDAL.GetCompOffAccrualEntriesCount(EmployeeAccessForPaging, FilterFromDate, FilterToDate);
            }


            DataTable dtOverTimeApproval = objDeviceDAL.GetOverTimeApprovalEntries(EmployeeAccessForPaging, FilterFromDate, FilterToDate, TotalRows);
            if (ApplicationType == "All" || ApplicationType == "OverTime Approval")
            {
                TotalOverTimeApprovalEntriesCount = objDeviceDAL.GetOverTimeApprovalEntriesCount(EmployeeAccessForPaging, FilterFromDate, FilterToDate);
            }

           
            // Types not selected by ApplicationType contribute 0 to this total.
            int ntotalRecords = TotalAttApproveLeaveAppliedEntriesCount + TotalAttApproveOutDoorEntriesCount + TotalAttRegularizeEntriesCount + TotalAttCompOffAccrualEntriesCount + TotalOverTimeApprovalEntriesCount;

            if (ApplicationType == "All" || ApplicationType == "Leave/CompOff Regularize")
            {
                foreach (DataRow dr in dtLeaveCompOffApplication.Rows)
                {
                    
                    // LeaveStatus is used below as a multiplier on the day span.
                    double LeaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
                    string EmployeeId = Convert.ToString(dr["EmployeeId"]);
                    string LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]);
                    DateTime FromDate = Convert.ToDateTime(dr["LeaveDate"]).Date;
                    DateTime ToDate = Convert.ToDateTime(dr["ToDate"]).Date;
                    // Leave that any approver has declined for the same employee, type and date
                    // range is left out of the table entirely.
                    if (!IsLeaveDeclineeByAnyoneMiltiApprover(EmployeeId, LeaveTypeId,FromDate.ToString("yyyy-MM-dd"),ToDate.ToString("yyyy-MM-dd")))
                    {
                        // The day span from CommonFunction.ExcatDateDiff is scaled by LeaveStatus.
                        // For example, a span of 2 with a LeaveStatus of 0.5 gives 1 day.
                        double TotalLeaveDays = CommonFunction.ExcatDateDiff(DateInterval.PreciseDay, FromDate, ToDate) * LeaveStatus;
                        // The comp-off leave type is looked up again for every leave row and
                        // compared as text with LeaveTypeId.
                        if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString())
                        {
                            // A "Cancel" application status picks the Cancel- label. The other
                            // branches label the row as a comp-off or leave regularization.
                            if (dr["LeaveApplicationStatus"].ToString() == "Cancel")
                            {
                                dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeLeaveEntryId"], "Cancel-CompOff", dr["EmployeeId"],
                                    dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("dd-MMM-yyyy"),
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd"),
                                    dr["LeaveTypeCode"], dr["LeaveStatus"], "", "",
                                    dr["Remarks"], dr["ApplicableSession"], dr["AppliedDate"], "", dr["LeaveTypeId"], dr["LeaveTypeCode"],
                                    Convert.ToDateTime(dr["LeaveDate"]), dr["LeaveAppliedBy"], "", TotalLeaveDays, dr["EmployeePhotoVersion"]);
                            }
                            else
                            {
                                // The LeaveTypeCode value fills both the LeaveTypeName and
                                // LeaveType columns, and the ManagerId slot stays empty until the
                                // manager pass at the end.
                                dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeLeaveEntryId"], "CompOff Regularize", dr["EmployeeId"],
                                    dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("dd-MMM-yyyy"),
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd"),
                                    dr["LeaveTypeCode"], dr["LeaveStatus"], "", "",
                                    dr["Remarks"], dr["ApplicableSession"], dr["AppliedDate"], "", dr["LeaveTypeId"], dr["LeaveTypeCode"],
                                    Convert.ToDateTime(dr["LeaveDate"]), dr["LeaveAppliedBy"], "", TotalLeaveDays, dr["EmployeePhotoVersion"]);
                            }

                        }
                        else
                        {
                            if (dr["LeaveApplicationStatus"].ToString() == "Cancel")
                            {
                                // This row fills every column in the same order as the other
                                // leave rows, including FromDate.
                                dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeLeaveEntryId"], "Cancel-LeaveEntry", dr["EmployeeId"],
                                    dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("dd-MMM-yyyy"),
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd"),
                                    dr["LeaveTypeCode"], dr["LeaveStatus"], "", "",
                                    dr["Remarks"], dr["ApplicableSession"], Convert.ToDateTime(dr["AppliedDate"]).ToString("yyyy-MM-dd HH:mm:ss"), "", dr["LeaveTypeId"], dr["LeaveTypeCode"],
                                    Convert.ToDateTime(dr["LeaveDate"]), dr["LeaveAppliedBy"], "", TotalLeaveDays, dr["EmployeePhotoVersion"]);
                            }
                            else
                            {
                                // Non-cancelled, non-comp-off leave passes AppliedDate through
                                // without reformatting, unlike the cancelled leave row above.
                                dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeLeaveEntryId"], "Leave Regularize", dr["EmployeeId"],
                                    dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("dd-MMM-yyyy"),
                                    Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd"),
                                    dr["LeaveTypeCode"], dr["LeaveStatus"], "", "",
                                    dr["Remarks"], dr["ApplicableSession"], dr["AppliedDate"], "", dr["LeaveTypeId"], dr["LeaveTypeCode"],
                                    Convert.ToDateTime(dr["LeaveDate"]), dr["LeaveAppliedBy"], "", TotalLeaveDays);
                            }

                            
                        }
                    }
                }
            }

            // OutDoor/Special Entry Regularize
            if (ApplicationType == "All" || ApplicationType == "OutDoor  Regularize")
            {
                // Special Entries
                foreach (DataRow dr in dtOutDoorApplication.Rows)
                {
                    // The begin and end times form part of the key for the outdoor decline check,
                    // alongside the employee and the date range.
                    string strEmployeeId = Convert.ToString(dr["EmployeeId"]);
                    string strBeginTime = Convert.ToString(dr["BeginTime"]);
                    string strEndTime = Convert.ToString(dr["EndTime"]);
                    DateTime FromDate = Convert.ToDateTime(dr["SpecialEntryDate"]).Date;
                    DateTime ToDate = Convert.ToDateTime(dr["ToDate"]).Date;
                    if (!IsOutDoorDeclineeByAnyoneMiltiApprover(strEmployeeId, strBeginTime, strEndTime, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd")))
                    {
                        // A null AppliedDate is replaced by the fixed early date in the code, so
                        // the formatting below does not fail on DBNull.
                        DateTime AppliedDate = dr["AppliedDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dr["AppliedDate"]);

                        // Outdoor rows leave the leave-specific columns empty. They put the begin
                        // and end times in the Begintime and EndTime columns, the character '0' in
                        // LeaveTypeId, and 0 in TotalLeaveDays.
                        dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeSpecialEntryId"], "OutDoor  Regularize", dr["EmployeeId"],
                              dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                              Convert.ToDateTime(dr["SpecialEntryDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["ToDate"]).ToString("dd-MMM-yyyy"),
                              Convert.ToDateTime(dr["SpecialEntryDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd"),
                              "", "", dr["BeginTime"], dr["EndTime"],
                              dr["Remarks"], "", AppliedDate.ToString("yyyy-MM-dd"), dr["OutDoorType"], '0', "",Convert.ToDateTime(dr["SpecialEntryDate"]),"","",0, dr["EmployeePhotoVersion"]);
                    }
                }
            }

            // Attendance Regualarization/ Correction
            if (ApplicationType == "All" || ApplicationType == "Attendance Regularize")
            {
                foreach (DataRow dr in dtAttendanceRegularizationApplication.Rows)
                {
                    string EmployeeName = dr["EmployeeName"].ToString();
                    string EmployeeId = dr["EmployeeId"].ToString();
                    string _EmployeeId = EmployeeId;
                    // The correction decline check is keyed by the employee and the punch
                    // timestamp, formatted as dd-MMM-yyyy HH:mm:ss.
                    if(!IsAttRegularizeDeclineeByAnyoneMiltiApprover(_EmployeeId,Convert.ToDateTime(dr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss")))
                    {
                        // Both date columns carry the same punch time, including hours and
                        // seconds. AttDirection goes in the LeaveTypeName slot and DownloadDate
                        // fills AppliedDate. Remarks and location are joined with "---", so
                        // remarks "late" and location "Gate" give "late---Gate".
                        dtAllEmployeeApplicationDetails.Rows.Add(dr["DeviceLogId"], "Attendance Regularize", Convert.ToInt32(EmployeeId),
                                    dr["EmployeeCode"], EmployeeName, dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                     Convert.ToDateTime(dr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss"), Convert.ToDateTime(dr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss"),
                                     Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"),
                                     dr["AttDirection"].ToString(), "", "", "",
                                     dr["Remarks"]?.ToString() + "---" + dr["LogRecordLocation"]?.ToString() , "", Convert.ToDateTime(dr["DownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss"),
                                     "", '0', "",Convert.ToDateTime(dr["LogDate"]),"","",0, dr["EmployeePhotoVersion"]);

                    }
                }

            }

            // OverTime Approval
            if (ApplicationType == "All" || ApplicationType == "OverTime Approval")
            {
                // Overtime rows get no decline check. The OverTime value goes in the LeaveStatus
                // column, and the rows carry LeaveTypeId 2 with LeaveType "OverTime Approval".
                foreach (DataRow dr in dtOverTimeApproval.Rows)
                {
                    string EmployeeName = dr["EmployeeName"].ToString();
                    string EmployeeId = dr["EmployeeId"].ToString();

                    dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeOTApprovedId"], "OverTime Approval", dr["EmployeeId"],
                                dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy"),
                                Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd"),
                                "", dr["OverTime"], "", "",
                                dr["Remarks"], "", "", "", 2, "OverTime Approval",Convert.ToDateTime(dr["AttendanceDate"]),"", "", "", dr["EmployeePhotoVersion"]);

                }
            }

            // CompOff Grant
            if (ApplicationType == "All" || ApplicationType == "CompOff Grant")
            {
                // Comp-off grants are shaped like overtime rows: the WOP_HPDate supplies every
                // date column and LeaveStatus comes from the source row.
                foreach (DataRow dr in dtCompOffGrand.Rows)
                {
                    string EmployeeName = dr["EmployeeName"].ToString();
                    string EmployeeId = dr["EmployeeId"].ToString();

                    dtAllEmployeeApplicationDetails.Rows.Add(dr["EmployeeCompOffRequestId"], "CompOff Grant", dr["EmployeeId"],
                                dr["EmployeeCode"], dr["EmployeeName"], dr["CompanySName"], dr["DepartmentFName"], dr["LocationName"],
                                Convert.ToDateTime(dr["WOP_HPDate"]).ToString("dd-MMM-yyyy"), Convert.ToDateTime(dr["WOP_HPDate"]).ToString("dd-MMM-yyyy"),
                                Convert.ToDateTime(dr["WOP_HPDate"]).ToString("yyyy-MM-dd"), Convert.ToDateTime(dr["WOP_HPDate"]).ToString("yyyy-MM-dd"),
                                "", dr["LeaveStatus"], "", "",
                                dr["Remarks"], "", "", "", 2, "CompOff Grant", Convert.ToDateTime(dr["WOP_HPDate"]), "", "","", dr["EmployeePhotoVersion"]);

                }
            }

            // Assign Manager Id by checking every employee has how many manager (Multiple approval)

            DataTable dtMasterData = dtAllEmployeeApplicationDetails.DefaultView.ToTable(true, "EmployeeId");
            // Builds a comma list of the distinct employee IDs in the merged table. The "0"
            // appended below closes the trailing comma, so IDs 5 and 9 give "5,9,0". An empty
            // table leaves the list empty and skips the manager lookup.
            string ConcatEmployee = "";
            foreach (DataRow dr in dtMasterData.Rows)
            {
                ConcatEmployee = ConcatEmployee + dr["EmployeeId"].ToString() + ",";
            }

            if (!string.IsNullOrWhiteSpace(ConcatEmployee))
            {
                ConcatEmployee = ConcatEmployee + "0";
            }
            // Assign Manager Id by checking every employee has how many manager (Multiple approval)
            if (!string.IsNullOrWhiteSpace(ConcatEmployee))
            {

                // Fetches the login name of each reporting manager of the listed employees by
                // joining their manager records to SystemUsers on UserId.
                string sqlQuery = "select LoginName,EmployeeReportingManagers.EmployeeId from EmployeeReportingManagers inner join SystemUsers on EmployeeReportingManagers.UserId=SystemUsers.UserId  where EmployeeReportingManagers.EmployeeId in    (" + ConcatEmployee + ")";
                DataGridDAL objDataGridDAL1 = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
                DataTable dtMaster = objDataGridDAL1.getDataGridRecordsWithSQL(sqlQuery);
                foreach (DataRow dr in dtAllEmployeeApplicationDetails.Rows)
                {
                    string EmployeeId = dr["EmployeeId"].ToString();
                    // When an employee has several managers, FirstOrDefault takes the first
                    // matching row, so ManagerId holds a single login. Rows without a manager keep
                    // an empty ManagerId.
                    DataRow _dr = dtMaster.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                    if (_dr != null)
                    {
                        string LoginName = _dr["LoginName"].ToString();
                        dr["ManagerId"] = LoginName;
                    }
                }
                // Three of the source tables are disposed here, inside the branch that runs only
                // when the merged table has at least one row.
                if (dtLeaveCompOffApplication != null)
                {
                    dtLeaveCompOffApplication.Dispose();
                }

                if (dtOutDoorApplication != null)
                {
                    dtOutDoorApplication.Dispose();
                }

                if (dtAttendanceRegularizationApplication != null)
                {
                    dtAttendanceRegularizationApplication.Dispose();
                }
            }
            // Finally Return
            return Tuple.Create(ntotalRecords, dtAllEmployeeApplicationDetails);
        }

        /// <summary>
        /// Returns true when at least one approver record matches the employee, leave type and
        /// exact from and to dates and has any of its four approval flags equal to 2. Both IDs are
        /// parsed as Int64 with the invariant culture. Both dates go through FormatSqlDateValue, so
        /// text that is not a date or number throws before the query runs.
        /// </summary>
        public bool IsLeaveDeclineeByAnyoneMiltiApprover(string EmployeeId,string LeaveTypeId,string FromDate,string ToDate)
        {
            string _sqlQuery = "select count(*) from EmployeeLeaveApprovers where  EmployeeId=" + Convert.ToInt64(EmployeeId, CultureInfo.InvariantCulture) + " and LeaveTypeId=" + Convert.ToInt64(LeaveTypeId, CultureInfo.InvariantCulture) + " and FromDate=#" + FormatSqlDateValue(FromDate) + "# and ToDate=#" + FormatSqlDateValue(ToDate) + "# and (IsPrimaryManagerApproved=2 or IsSecondaryApproved=2 or IsCompanyHeadApproved=2 or IsDepartmentHeadApproved=2)";
            if (eTime_ExecuteScalarInt(_sqlQuery) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    
}
