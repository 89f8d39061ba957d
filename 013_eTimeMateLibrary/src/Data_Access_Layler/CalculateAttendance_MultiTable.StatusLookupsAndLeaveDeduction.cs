/*
 * Reads per-day values from the class's cached attendance tables, totals an employee's late and
 * early days and minutes for the current attendance period, and turns those penalties into leave
 * or LOP. The per-date lookups and the monthly totals all filter in-memory DataTables with Select,
 * so the tables must be filled before any of these methods run. The monthly method returns
 * nothing; it writes its counts, minute totals and punishment flags into class fields for later
 * use. The leave deduction works through up to three configured leave types and updates the
 * caller's AttendanceLogs through its ref parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using System.Collections;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable :eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns the StatusCode of the first row in Employee_AttendanceLogsDetails whose
        /// AttendanceDate matches the given string, or an empty string when no row matches.
        /// </summary>
        public string GetEmployeeStatusDateWise(int EmployeeId,string AttendanceDate)
        {
            // The date is placed inside quotes in a DataTable filter, so it must be in a form the
            // column's type can parse, such as "2024-03-10".
            DataRow[] rows = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            string StatusCode="";
            if (rows.Length > 0)
            {
                // A DBNull status also comes back as an empty string, because DBNull.ToString()
                // returns "".
                StatusCode = rows[0]["StatusCode"].ToString();
            }
            return StatusCode;
        }

        /// <summary>
        /// Returns the IsOnLeave flag of the first row for the given date, or false when there is
        /// no row for that date.
        /// </summary>
        public bool GetEmployeeLeaveStatusDateWise(int EmployeeId, string AttendanceDate)
        {
            DataRow[] rows = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            bool IsOnLeave = false;
            if (rows.Length > 0)
            {
                // Convert.ToBoolean treats any non-zero number as true and accepts "True" or
                // "False" strings, but it throws on DBNull, so a row with a null IsOnLeave raises
                // an exception instead of returning false.
                IsOnLeave =Convert.ToBoolean(rows[0]["IsOnLeave"]);
            }
            return IsOnLeave;
        }

        /// <summary>
        /// Returns the ShiftId stored on the row for the given date.
        /// </summary>
        public int GetEmployeePreviousDayShift(int EmployeeId, string AttendanceDate)
        {
            DataRow[] rows = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            // When no row exists for the date, the method returns 3.
            int ShiftId = 3;
            if (rows.Length > 0)
            {
                // Convert.ToInt32 throws on a DBNull ShiftId, so a matching row must carry a
                // value.
                ShiftId = Convert.ToInt32(rows[0]["ShiftId"]);
                if (ShiftId <= 4)
                {
                    GetEmployeePreviousDayShift(EmployeeId, Convert.ToDateTime(AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd"));
                }
            }
            return ShiftId;
        }

        /// <summary>
        /// Counts late and early days and sums late and early minutes from the start of the current
        /// attendance period up to the day before AttendanceDate. It writes LateByCount,
        /// EarlyByCount, LateByMonthMins, EarlyByMonthMins and the two punished flags. Each count
        /// restarts after the most recent day carrying a punishment status code.
        /// </summary>
        public void GetEmployeeLateEarlyCountForMonth(int EmployeeId, string AttendanceDate)
        {
            // With no table loaded, the method returns before touching any field, so the fields
            // keep whatever values an earlier call left in them.
            if (Employee_AttendanceLogsDetailsForContinuousLate == null)
                return;

            // The flags are cleared first so a true value from the previous employee or date
            // cannot carry over when no punished row is found this time.
            IsAlreadyContinuousLatePunished = false;
            IsAlreadyContinuousEarlyPunished = false;

            int AttendanceMonth = Convert.ToDateTime(AttendanceDate).Month;
            // AttendanceYear actually holds a day of the month. Both branches set it to the lock
            // day, and the lines below clamp it to the length of the month.
            int AttendanceYear = 1;
            // When the date falls before the lock day, the period began in the previous month. For
            // example, 2024-03-10 with lock day 21 gives month 2. With 2024-03-25 and the same
            // lock day, the month stays 3.
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                AttendanceYear = App_MasterSettings_AttendanceLockOn;

                if (AttendanceMonth == 1)
                {
                    // January steps back to December. The year is corrected separately wherever
                    // FirstDate is built.
                    AttendanceMonth = 12;
                }
                else
                {
                    AttendanceMonth = AttendanceMonth - 1;
                }
            }
            else
            {
                AttendanceYear = App_MasterSettings_AttendanceLockOn;
            }
            // Clamping keeps the start day valid. For example, a lock day of 31 with month 2 in
            // 2024 becomes 29. The year used for DaysInMonth is always the attendance year, which
            // gives the same result for December.
            AttendanceYear = Math.Min(AttendanceYear, DateTime.DaysInMonth(Convert.ToDateTime(AttendanceDate).Year, AttendanceMonth));

            // The window ends the day before AttendanceDate, so the day being processed is never
            // part of its own count.
            DateTime sDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);

            string FirstDate = "";
                // The month and day are not zero-padded. For example, the start date is built as
                // "2024-2-21". The DataTable filter parses it as a date, not as text.
                FirstDate = Convert.ToDateTime(AttendanceDate).Year.ToString() + "-" + AttendanceMonth + "-" + AttendanceYear;

                if (Convert.ToDateTime(AttendanceDate).Month == 1)
                {
                    // Only a January date before the lock day needs the previous year, because
                    // that is the only case where the period starts in December. This gives the
                    // same year rule as the expression used further down.
                    if (Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
                    {
                        FirstDate = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + AttendanceMonth + "-" + AttendanceYear;
                    }
                }


            DataRow[] dr;
            // Sorting descending puts the most recent punished day in dr[0].
            dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc");
            if (dr.Length > 0)
            {
                // A punished day inside the period marks late punishment as already applied. The
                // category setting below can cancel this flag.
                IsAlreadyContinuousLatePunished = true;
                if ((DateTime)dr[0]["AttendanceDate"] > Convert.ToDateTime(FirstDate))
                {
                    // The late count restarts from the last punished day. The range is inclusive,
                    // so that day itself still falls inside the window. FirstDate now holds
                    // DateTime.ToString() output, which depends on the current culture.
                    FirstDate = dr[0]["AttendanceDate"].ToString();
                }
            }

            dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc");
            // LateByCount is the number of days with LateBy above zero, leaving out the listed
            // status codes, between FirstDate and yesterday.
            LateByCount = dr.Length;

            sDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            // FirstDate is rebuilt from the period start so the early search is not limited by the
            // late search's restart point. Subtracting one year covers a December start on a
            // January date.
            FirstDate = (Convert.ToDateTime(AttendanceDate).Year - (AttendanceMonth > Convert.ToDateTime(AttendanceDate).Month ? 1 : 0)).ToString() + "-" + AttendanceMonth + "-" + AttendanceYear;
            dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc");
            if (dr.Length > 0)
            {
                // The early flag is set from this separate search of the same window.
                IsAlreadyContinuousEarlyPunished = true;
                if ((DateTime)dr[0]["AttendanceDate"] > Convert.ToDateTime(FirstDate))
                {
                    FirstDate = dr[0]["AttendanceDate"].ToString();
                }
            }
            dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc");
            // EarlyByCount covers the window that starts at the early search's restart date.
            EarlyByCount= dr.Length;

            // When the category combines the two, early days are added to the late count. For
            // example, 3 late days and 2 early days give LateByCount 5. The early days are counted
            // over the early window's start date.
            if (App_Category_IsContiLateByWithEarlyBy)
            {
                 dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc");
                LateByCount += dr.Length;
            }

            

            // The flags survive only when the category allows repeated punishment. Otherwise they
            // are always false when the method returns.
            if (App_Category_IsPerformSameConsecutiveLate == false)
            {
                IsAlreadyContinuousLatePunished = false;
            }
            if (App_Category_IsPerformSameConsecutiveEarly == false)
            {
                IsAlreadyContinuousEarlyPunished = false;
            }



            // The minute totals are reset before summing because they are fields and would
            // otherwise keep adding to the previous call's values.
            LateByMonthMins = 0;
            EarlyByMonthMins = 0;
            // These carry-forward minutes come from the latest adjustment row and are added on top
            // of the summed minutes.
            int LateByCarryForwardMins = 0;
            int EarlyByCarryForwardMins = 0;


            //Late Adjustment Minutes
            sDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            // This uses the year in which the period starts. On 1 January the window
            // still lands in December of the previous year. For example, 2024-01-01 with a lock
            // day of 21 gives "2023-12-21".
            FirstDate = (Convert.ToDateTime(AttendanceDate).Year - (AttendanceMonth > Convert.ToDateTime(AttendanceDate).Month ? 1 : 0)).ToString() + "-" + AttendanceMonth + "-" + AttendanceYear;
            // The existing comment explains how this start date is built. This query finds the
            // latest day with a late adjustment status inside the period.
            dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PL','L_MIL')", "AttendanceDate desc");
            if (dr.Length > 0)
            {
                // A null LateByAdjustment counts as 0. Convert.ToInt16 throws when the stored
                // value is outside -32768 to 32767.
                LateByCarryForwardMins = dr[0]["LateByAdjustment"] != System.DBNull.Value ? Convert.ToInt16(dr[0]["LateByAdjustment"]) : 0;
                if ((DateTime)dr[0]["AttendanceDate"] > Convert.ToDateTime(FirstDate))
                {
                    // Late minutes are summed from the latest adjustment day forward. Minutes
                    // before it are represented only by the carried adjustment.
                    FirstDate = dr[0]["AttendanceDate"].ToString();
                }
            }

        
                // FirstDate may hold culture-formatted text at this point, so it is parsed and
                // rewritten as yyyy-MM-dd before it goes into the filter.
                dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(FirstDate).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc");
                if (dr.Length > 0)
                {
                    // The Length check matters because CopyToDataTable throws an
                    // InvalidOperationException when it is given no rows.
                    DataTable dtLateByNotCaCMins = dr.CopyToDataTable<DataRow>();
                    var cur_dt = dtLateByNotCaCMins.Select("LateBy>0");
                    foreach (DataRow row in cur_dt)
                    {
                        // LateBy is summed as a double, so fractional minutes are kept.
                        LateByMonthMins = LateByMonthMins + Convert.ToDouble(row["LateBy"]);
                    }
                }
                // For example, late days of 10 and 15 minutes plus a carried adjustment of 5 give
                // LateByMonthMins 30. With no qualifying rows and no adjustment row, the total
                // stays 0.
                LateByMonthMins = LateByMonthMins + LateByCarryForwardMins;

            //Early Adjustment Minutes
                sDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
                // The early minutes repeat the late steps, starting again from the period start.
                FirstDate = (Convert.ToDateTime(AttendanceDate).Year - (AttendanceMonth > Convert.ToDateTime(AttendanceDate).Month ? 1 : 0)).ToString() + "-" + AttendanceMonth + "-" + AttendanceYear;
                // This finds the latest early adjustment day. Its EarlyByAdjustment becomes the
                // carry-forward, and its date becomes the new start.
                dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FirstDate + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PE','E_MIL')", "AttendanceDate desc");
                if (dr.Length > 0)
                {
                    // A null EarlyByAdjustment counts as 0. The same Int16 range limit applies as
                    // on the late side.
                    EarlyByCarryForwardMins = dr[0]["EarlyByAdjustment"] != System.DBNull.Value ? Convert.ToInt16(dr[0]["EarlyByAdjustment"]) : 0;
                    if ((DateTime)dr[0]["AttendanceDate"] > Convert.ToDateTime(FirstDate))
                    {
                        FirstDate = dr[0]["AttendanceDate"].ToString();
                    }
                }


                // This exclusion list leaves out the early adjustment codes, where the late query
                // left out the late adjustment codes.
                dr = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(FirstDate).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + sDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A')", "AttendanceDate desc");
                if (dr.Length > 0)
                {
                    // As on the late side, the surrounding Length check prevents CopyToDataTable
                    // from throwing on an empty result.
                    DataTable dtEarlyByNotCaCMins = dr.CopyToDataTable<DataRow>();
                    var cur_dt = dtEarlyByNotCaCMins.Select("EarlyBy>0 ");
                    foreach (DataRow row in cur_dt)
                    {
                        if (row["DetailedStatusCode"].ToString() != "½PE" &&
                            row["DetailedStatusCode"].ToString() != "ALD" &&
                            row["DetailedStatusCode"].ToString() != "½PPLD" &&
                            row["DetailedStatusCode"].ToString() != "APLD" &&
                            row["DetailedStatusCode"].ToString() != "E_MIL" &&
                            row["DetailedStatusCode"].ToString() != "½PE"
                            && row["DetailedStatusCode"].ToString() != "½A+½A")
                        {
                            // Only rows that pass the status check add their EarlyBy minutes to
                            // the month total.
                            EarlyByMonthMins = EarlyByMonthMins + Convert.ToDouble(row["EarlyBy"]);
                        }
                    }
                }
                // For example, early leavings of 20 and 5 minutes plus a carry-forward of 10 give
                // EarlyByMonthMins 35.
                EarlyByMonthMins = EarlyByMonthMins + EarlyByCarryForwardMins;

        }

        /// <summary>
        /// Books a leave for the attendance date, or marks the day as LOP, for one of four reasons:
        /// "ContinuousLate", "ContinuousEarly", "LateByMins" or "EarlyByMins". It returns true when
        /// leave is assigned or LOP is marked, and false otherwise, including for any other reason
        /// string.
        /// </summary>
        public bool DeductLeaveAsPerCategorySettings(string DeductionDueTo, ref AttendanceLogs objAttendanceLogs, string EmployeeId)
        {
            EmployeeLeaveEntryDAL objEmpLve = new EmployeeLeaveEntryDAL();
            // Every branch shares one leave entry. Only the remarks, reason, session, status and
            // leave type differ per reason and per attempt.
            EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();

            // From and to dates are both the attendance date, so the entry always covers a single
            // day.
            objEmployeeLeaveEntry.LeaveDate = (objAttendanceLogs.AttendanceDate);
            objEmployeeLeaveEntry.ToDate = (objAttendanceLogs.AttendanceDate);
            objEmployeeLeaveEntry.IsApproved = (1);
            objEmployeeLeaveEntry.ApprovedBy = ("");
            objEmployeeLeaveEntry.LastModifiedBy = ("");
            objEmployeeLeaveEntry.LastModifiedDate = (DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            objEmployeeLeaveEntry.LeaveDuration = (0);
            objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
            objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
            // The entry is created as already approved and flagged as an automatic deduction.
            objEmployeeLeaveEntry.IsAutoDeduct = (1);
            // The same id string fills both the id list and the code list.
            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId);
            objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeId);

            if (DeductionDueTo == "ContinuousLate")
            {
                // Only the exact text "Half Day" gives half a day; any other setting value deducts
                // a full day.
                double LeaveDay = App_Category_DeductContiLateLeaveDay == "Half Day" ? .5 : 1;
                objEmployeeLeaveEntry.Remarks=("Auto Deduct Leave due to Continuous Late");
                objEmployeeLeaveEntry.Reason=("Auto Deduct Leave due to Continuous Late");
                // A half-day deduction is booked against Session1, and a full day against "All".
                objEmployeeLeaveEntry.ApplicableSession=(LeaveDay == .5 ? "Session1" : "All");
                objEmployeeLeaveEntry.LeaveStatus=(LeaveDay.ToString());
                //Apply as Leave or LOP
                if (App_Category_DeductContiLateLeaveType1 == 100)
                {
                    // A leave type id of 100 means no leave is booked. The day is flagged as LOP,
                    // and true is returned without checking any balance. This method only ever
                    // sets the flag to true; it never clears it.
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                // The balance is looked up for the calendar year of the attendance date, passed as
                // a string.
                double Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType1.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                // Because LeaveDay is only ever 0.5 or 1, this test is the same as checking that
                // the balance is at least LeaveDay. For example, a balance of 0.5 covers a half
                // day but not a full day.
                if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                {
                    objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductContiLateLeaveType1);
                    // The result is a message string, and success is recognised only by the text
                    // "Leave Assigned Successfully" inside it.
                    string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                    if (res.Contains("Leave Assigned Successfully"))
                    {
                        // The caller's AttendanceLogs changes only after a successful assignment.
                        // A failed assignment leaves it as it was.
                        objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                        objAttendanceLogs.IsOnLeave=(1);
                        objAttendanceLogs.LeaveTypeId=(App_Category_DeductContiLateLeaveType1);
                        return true;
                    }
                }
                else
                {
                    // The next leave type is tried only when the first one's balance was too low.
                    // If the balance was enough but the assignment failed, control leaves this
                    // block and the method returns false.
                    if (App_Category_DeductContiLateLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    // For example, a half day with 0.25 left on type 1 and 2 left on type 2 is
                    // booked against type 2.
                    Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType2.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductContiLateLeaveType2);
                        string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                        if (res.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                            objAttendanceLogs.IsOnLeave=(1);
                            objAttendanceLogs.LeaveTypeId=(App_Category_DeductContiLateLeaveType2);
                            return true;
                        }
                    }
                    else
                    {

                        // The third type is the last fallback. If its balance is also too low,
                        // nothing is booked and false is returned.
                        if (App_Category_DeductContiLateLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType3.ToString(),
                    Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                        {
                            objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductContiLateLeaveType3);
                            string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                            if (res.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                                objAttendanceLogs.IsOnLeave=(1);
                                objAttendanceLogs.LeaveTypeId=(App_Category_DeductContiLateLeaveType3);
                                return true;
                            }
                        }

                    }
                }
            }

            // The early-leaving reason uses the same three-step cascade, driven by the ContiEarly
            // settings.
            if (DeductionDueTo == "ContinuousEarly")
            {
                double LeaveDay = App_Category_DeductContiEarlyLeaveDay == "Half Day" ? .5 : 1;
                objEmployeeLeaveEntry.Remarks=("Auto Deduct Leave due to Continuous Early");
                objEmployeeLeaveEntry.Reason=("Auto Deduct Leave due to Continuous Early");
                objEmployeeLeaveEntry.ApplicableSession=(LeaveDay == .5 ? "Session1" : "All");
                objEmployeeLeaveEntry.LeaveStatus=(LeaveDay.ToString());
                // The same id of 100 sends the early penalty to LOP without booking leave.
                if (App_Category_DeductContiEarlyLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                double Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType1.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                {
                    objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductContiEarlyLeaveType1);
                    string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                    if (res.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                        objAttendanceLogs.IsOnLeave=(1);
                        objAttendanceLogs.LeaveTypeId=(App_Category_DeductContiEarlyLeaveType1);
                        return true;
                    }
                }
                else
                {
                    if (App_Category_DeductContiEarlyLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType2.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductContiEarlyLeaveType2);
                        string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                        if (res.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                            objAttendanceLogs.IsOnLeave=(1);
                            objAttendanceLogs.LeaveTypeId=(App_Category_DeductContiEarlyLeaveType2);
                            return true;
                        }
                    }
                    else
                    {

                        if (App_Category_DeductContiEarlyLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType3.ToString(),
                    Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                        {
                            objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductContiEarlyLeaveType3);
                            string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                            if (res.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                                objAttendanceLogs.IsOnLeave=(1);
                                objAttendanceLogs.LeaveTypeId=(App_Category_DeductContiEarlyLeaveType3);
                                return true;
                            }
                        }

                    }
                }

            }

            

            // The late-minutes reason repeats the cascade with the LateBy settings.
            if (DeductionDueTo == "LateByMins")
            {
                double LeaveDay = App_Category_DeductLateByLeaveDay == "Half Day" ? .5 : 1;
                objEmployeeLeaveEntry.Remarks=("Auto Deduct Leave due to LateBy Mins");
                objEmployeeLeaveEntry.Reason=("Auto Deduct Leave due to LateBy Mins");
                objEmployeeLeaveEntry.ApplicableSession=(LeaveDay == .5 ? "Session1" : "All");
                objEmployeeLeaveEntry.LeaveStatus=(LeaveDay.ToString());
                // An id of 100 on the first LateBy type marks LOP at once.
                if (App_Category_DeductLateByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                double Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType1.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                {
                    objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductLateByLeaveType1);
                    string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                    if (res.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                        objAttendanceLogs.IsOnLeave=(1);
                        objAttendanceLogs.LeaveTypeId=(App_Category_DeductLateByLeaveType1);
                        return true;
                    }
                }
                else
                {
                    if (App_Category_DeductLateByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType2.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductLateByLeaveType2);
                        string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                        if (res.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                            objAttendanceLogs.IsOnLeave=(1);
                            objAttendanceLogs.LeaveTypeId=(App_Category_DeductLateByLeaveType2);
                            return true;
                        }
                    }
                    else
                    {

                        if (App_Category_DeductLateByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType3.ToString(),
                    Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                        {
                            objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductLateByLeaveType3);
                            string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                            if (res.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                                objAttendanceLogs.IsOnLeave=(1);
                                objAttendanceLogs.LeaveTypeId=(App_Category_DeductLateByLeaveType3);
                                return true;
                            }
                        }

                    }
                }
            }


            // The early-minutes reason repeats the cascade with the EarlyBy settings.
            if (DeductionDueTo == "EarlyByMins")
            {
                double LeaveDay = App_Category_DeductEarlyByLeaveDay == "Half Day" ? .5 : 1;
                objEmployeeLeaveEntry.Remarks=("Auto Deduct Leave due to EarlyBy Mins");
                objEmployeeLeaveEntry.Reason=("Auto Deduct Leave due to EarlyBy Mins");
                objEmployeeLeaveEntry.ApplicableSession=(LeaveDay == .5 ? "Session1" : "All");
                objEmployeeLeaveEntry.LeaveStatus=(LeaveDay.ToString());
                if (App_Category_DeductEarlyByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                double Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType1.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                {
                    objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductEarlyByLeaveType1);
                    string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                    // This check works exactly like the single success test in the other branches.
                    if (res.Contains("Leave Assigned Successfully") && res.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                        objAttendanceLogs.IsOnLeave=(1);
                        objAttendanceLogs.LeaveTypeId=(App_Category_DeductEarlyByLeaveType1);
                        return true;
                    }
                }
                else
                {
                    if (App_Category_DeductEarlyByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType2.ToString(),
                Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                    {
                        objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductEarlyByLeaveType2);
                        string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                        if (res.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                            objAttendanceLogs.IsOnLeave=(1);
                            objAttendanceLogs.LeaveTypeId=(App_Category_DeductEarlyByLeaveType2);
                            return true;
                        }
                    }
                    else
                    {

                        if (App_Category_DeductEarlyByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        Leaves = objEmpLve.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType3.ToString(),
                    Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Leaves >= .5 && LeaveDay == .5) || (Leaves >= 1 && LeaveDay == 1))
                        {
                            objEmployeeLeaveEntry.LeaveTypeId=(App_Category_DeductEarlyByLeaveType3);
                            string res = objEmpLve.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                            if (res.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus=(LeaveDay.ToString());
                                objAttendanceLogs.IsOnLeave=(1);
                                objAttendanceLogs.LeaveTypeId=(App_Category_DeductEarlyByLeaveType3);
                                return true;
                            }
                        }

                    }
                }
            }
            // This is reached for an unknown reason, when all three balances are too low, or when
            // an assignment reply lacks the success text.
            return false;

        }

        /// <summary>
        /// Returns the fraction of a day to deduct for the day's LateBy, taken from four minute
        /// ranges in the first row of Employee_DailyLOPSettings.
        /// </summary>
        private double GetDailyLOPSettings_LateBy(AttendanceLogs objAttendanceLogs)
        {
            // With no settings row, no daily deduction applies.
            if (Employee_DailyLOPSettings.Rows.Count == 0)
                return 0;

            // Only the first row is read, so any other rows have no effect.
            DataRow dr = Employee_DailyLOPSettings.Rows[0];
            double Deduct = 0; ;

            // Convert.ToInt16 throws on DBNull, so the settings row must carry a value for this
            // column. Any non-zero value turns the ranges on.
            int IsDailyLateEarlySettings = Convert.ToInt16(dr["IsDailyLateEarlySettings"]);
            if (Convert.ToBoolean(IsDailyLateEarlySettings) == true && objAttendanceLogs.LateBy > 0)
            {
                int LateDuration1Min = Convert.ToInt32(dr["LateDuration1Min"]);
                int LateDuration1Max = Convert.ToInt32(dr["LateDuration1Max"]);
                double LateDuration1DeductionPer = Convert.ToDouble(dr["LateDuration1DeductionPer"]);

                int LateDuration2Min = Convert.ToInt32(dr["LateDuration2Min"]);
                int LateDuration2Max = Convert.ToInt32(dr["LateDuration2Max"]);
                double LateDuration2DeductionPer = Convert.ToDouble(dr["LateDuration2DeductionPer"]);

                int LateDuration3Min = Convert.ToInt32(dr["LateDuration3Min"]);
                int LateDuration3Max = Convert.ToInt32(dr["LateDuration3Max"]);
                double LateDuration3DeductionPer = Convert.ToDouble(dr["LateDuration3DeductionPer"]);

                int LateDuration4Min = Convert.ToInt32(dr["LateDuration4Min"]);
                int LateDuration4Max = Convert.ToInt32(dr["LateDuration4Max"]);
                double LateDuration4DeductionPer = Convert.ToDouble(dr["LateDuration4DeductionPer"]);

                if (objAttendanceLogs.LateBy > 0)
                {
                    // The ranges are checked in order and each includes both ends. When ranges
                    // overlap, the lower-numbered one wins. For example, LateBy 25 with range 2
                    // set to 21–30 at 50 gives 0.5.
                    if (objAttendanceLogs.LateBy >= LateDuration1Min && objAttendanceLogs.LateBy <= LateDuration1Max)
                    {
                        Deduct = LateDuration1DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= LateDuration2Min && objAttendanceLogs.LateBy <= LateDuration2Max)
                    {
                        Deduct = LateDuration2DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= LateDuration3Min && objAttendanceLogs.LateBy <= LateDuration3Max)
                    {
                        Deduct = LateDuration3DeductionPer / 100;
                    }

                    else if (objAttendanceLogs.LateBy >= LateDuration4Min && objAttendanceLogs.LateBy <= LateDuration4Max)
                    {
                        Deduct = LateDuration4DeductionPer / 100;
                    }
                }
            }

            // Returns 0 when the setting is off, LateBy is zero or less, or no range contains
            // LateBy.
            return Deduct;

        }
    }
}
