/*
 * Maintains per-day attendance data for employees. It clears cached attendance entries, overrides
 * overtime and status on attendance log rows, records preserved days, and answers lookups about
 * one employee-day. Many methods first resolve the log table: a per-month table named
 * AttendanceLogs_<month>_<year>, or the single AttendanceLogs table when the MasterSettings flag
 * IsSingleAttTable is set. UpdateAttendanceLogOverTime, DeleteAttendanceLogOverTime and
 * OverrideEmployeeAttendance consult AttMonthDAL's lock check first and return a message when it
 * reports a lock, or an empty string after writing. The three Override*Attendance* writers delete
 * any PreserveEmployeeAttendance row for the employee and date, then optionally insert a new one,
 * and the lookup methods later read that table.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
namespace eTimeMate_Library.Data_Access_Layler
{

    public partial class AttendanceLogDAL : DatabaseGlobal
    {
        #region Methods 
        /// <summary>
        /// Removes EmployeeAttendanceEntry rows for one date, either for the employee whose device
        /// code matches or, when the code is null or empty, for every employee on that date.
        /// IsRecalRequired is not read.
        /// </summary>
        public void UpdateAttendanceEntryByEmployeeCodeInDevice(string EmployeeCodeInDevice, string AttendanceDate, int IsRecalRequired)
        {
            // Any exception, including a date that Convert.ToDateTime cannot parse, is caught and
            // discarded. The caller gets no signal either way, and nothing is deleted if parsing
            // fails.
            try
            {
                // Normalises the caller's date text to yyyy-MM-dd before it is placed between #
                // delimiters in the delete query.
                AttendanceDate = Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd");
                if (!string.IsNullOrEmpty(EmployeeCodeInDevice))
                {
                    string QUERY = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "'";
                    Object res = eTime_ExecuteScalar(QUERY);
                    // When no employee has this device code, the id stays "0", so the delete
                    // targets EmployeeId=0 rather than every row.
                    string EmployeeId = "0";
                    if (res != null) { EmployeeId = res.ToString(); }
                    QUERY = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
                    eTime_ExecuteNonQuery(QUERY);
                }
                else
                {
                    // With no device code, every employee's entry for the date is removed.
                    string QUERY = "Delete from EmployeeAttendanceEntry where  AttendanceDate=#" + AttendanceDate + "#";
                    eTime_ExecuteNonQuery(QUERY);
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Empties EmployeeAttendanceEntry completely. Exceptions are caught and discarded.
        /// </summary>
        public void UpdateAttendanceEntryForMasterChanges()
        {
            try
            {
                string QUERY = "Delete from EmployeeAttendanceEntry";
                eTime_ExecuteNonQuery(QUERY);
            }
            catch (Exception)
            {
            }


        }
        /// <summary>
        /// Removes every EmployeeAttendanceEntry row for the given id, across all dates. The id is
        /// inserted into the query as given, so it must be numeric text.
        /// </summary>
        public void UpdateAttendanceEntryForMasterChangesByEmployeeId(string EmployeeId)
        {
            try
            {
                string QUERY = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId;
                eTime_ExecuteNonQuery(QUERY);
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Same lookup as UpdateAttendanceEntryByEmployeeCodeInDevice, but deletes across all
        /// dates. A null or empty code does nothing here instead of deleting everything.
        /// </summary>
        public void UpdateAttendanceEntryForMasterChangesByEmployeeCodeInDevice(string EmployeeCodeInDevice)
        {
            try
            {
                if (!string.IsNullOrEmpty(EmployeeCodeInDevice))
                {
                    string QUERY = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "'";
                    Object res = eTime_ExecuteScalar(QUERY);
                    // Falls back to "0" when the code matches no employee, so the delete then
                    // targets EmployeeId=0.
                    string EmployeeId = "0";
                    if (res != null) { EmployeeId = res.ToString(); }
                    QUERY = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId;
                    eTime_ExecuteNonQuery(QUERY);
                }
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Overrides one employee-day's overtime with a single value and flags the row with
        /// IsOverTimeOverride=1, so IsOverTimeOverride reports it later. Returns "Attendance is
        /// locked" without writing when AttMonthDAL reports a lock for that date, otherwise returns
        /// an empty string.
        /// </summary>
        public string UpdateAttendanceLogOverTime(string EmployeeId, string AttendanceDate, string OverTimeE)
        {
            AttMonthDAL atq = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            // The lock check uses the same date as both range ends, so only that one day is
            // tested.
            if (atq.IsAttendanceLocked(AttendanceDate, AttendanceDate))
            {
                return "Attendance is locked";
            }

            // Builds the per-month table name from the month number without padding and the
            // four-digit year. A date in month 3 gives AttendanceLogs_3_ followed by the year.
            string L_Tbl = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable"))
            {
                L_Tbl = "AttendanceLogs";
            }
            // OverTimeE must parse as a number here; the HHMM text stored alongside it comes from
            // ConvertMinuteToProperFormat on that number.
            string OverTimeHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(OverTimeE));
            // OverTimeE is copied into OverTime and OverTime2 as well, while OverTime1 and
            // OverTime3 are zeroed. All overtime therefore ends up in one bucket.
            string Q1 = "Update " + L_Tbl + " set OverTimeHHMM='" + OverTimeHHMM + "',OverTimeE='" + OverTimeE + "',OverTime='" + OverTimeE + "',OverTime2='" + OverTimeE + "',OverTime1=0,OverTime3=0,IsOverTimeOverride=1 where AttendanceDate='" + AttendanceDate + "' and EmployeeId=" + EmployeeId;

            eTime_ExecuteNonQuery(Q1);
            return "";
        }

        /// <summary>
        /// Reverses UpdateAttendanceLogOverTime for one employee-day. It zeroes every overtime
        /// column, resets the HHMM text to 00:00 and clears IsOverTimeOverride. The lock check and
        /// return values are the same as in that method.
        /// </summary>
        public string DeleteAttendanceLogOverTime(string EmployeeId, string AttendanceDate)
        {
            AttMonthDAL atq = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            if (atq.IsAttendanceLocked(AttendanceDate, AttendanceDate))
            {
                return "Attendance is locked";
            }

            string L_Tbl = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable"))
            {
                L_Tbl = "AttendanceLogs";
            }
            string Q1 = "Update " + L_Tbl + " set OverTimeHHMM='00:00',OverTimeE='0',OverTime='0',OverTime1='0',OverTime2=0,OverTime3=0,IsOverTimeOverride=0 where AttendanceDate='" + AttendanceDate + "' and EmployeeId=" + EmployeeId;

            eTime_ExecuteNonQuery(Q1);
            return "";
        }

        /// <summary>
        /// Returns the EmployeeId of every AttendanceLogs row matching the caller's WHERE clause
        /// body. One id is added per row, so an employee with several matching days appears several
        /// times. Only the single AttendanceLogs table is read, whatever IsSingleAttTable says.
        /// </summary>
        public List<string> GetEmployeesIds(string Attendancelogs_filterExpression)
        {
            List<string> EmployeesIdsObj = new List<string>();

            string QUERY = String.Empty;
            // The filter text is appended after "where" unchanged, so it must be a complete, valid
            // condition.
            QUERY = "select EmployeeId from AttendanceLogs where " + Attendancelogs_filterExpression;
            DataTable dt = eTime_ReturnDataTable(QUERY);
            foreach (DataRow row in dt.Rows)
            {
                EmployeesIdsObj.Add(row["EmployeeId"].ToString());
            }
            dt.Dispose();

            return EmployeesIdsObj;
        }

        /// <summary>
        /// Reads status and day-type fields for one employee-day from the single AttendanceLogs
        /// table only. When no row exists, a fresh ProcessAttLogs with its default values is
        /// returned.
        /// </summary>
        public ProcessAttLogs GetEmployeeAttendanceLogsByEmployeeIdAttDate(string EmployeeId, string AttendanceDate)
        {
            string QUERY = string.Empty;
            ProcessAttLogs objAttendance = new ProcessAttLogs();
            QUERY = "Select * from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
            DataTable dt = eTime_ReturnDataTable(QUERY);
            if (dt.Rows.Count > 0)
            {
                objAttendance.Status = dt.Rows[0]["Status"].ToString();
                objAttendance.StatusCode = dt.Rows[0]["StatusCode"].ToString();
                objAttendance.DetailedStatus = dt.Rows[0]["DetailedStatus"].ToString();
                objAttendance.DetailedStatusCode = dt.Rows[0]["DetailedStatusCode"].ToString();
                // Convert.ToInt32 throws if WeeklyOff or Holiday is DBNull. The exception is not
                // caught in this method.
                objAttendance.WeeklyOff = Convert.ToInt32(dt.Rows[0]["WeeklyOff"]);
                objAttendance.Holiday = Convert.ToInt32(dt.Rows[0]["Holiday"]);
            }
            dt.Dispose();

            return objAttendance;
        }
        /// <summary>
        /// Loads one employee-day from the table chosen by IsSingleAttTable, then marks whether the
        /// day falls inside a preserved range and, if so, adds that range's remarks. Only the first
        /// matching log row is used.
        /// </summary>
        public ProcessAttLogs GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable(string EmployeeId, string AttendanceDate)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");


            string QUERY = string.Empty;
            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            if (IsSingleAttTable)
            {
                AttendanceLogTblName = "AttendanceLogs";
            }
            ProcessAttLogs objAttendance = new ProcessAttLogs();
            QUERY = "Select * from " + AttendanceLogTblName + " where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
            DataTable dt = eTime_ReturnDataTable(QUERY);
            if (dt.Rows.Count > 0)
            {
                // Strips the "(SE)" and "(ME)" markers from the stored punch times so callers
                // receive the bare time text.
                objAttendance.PunchInTime = Convert.ToString(dt.Rows[0]["InTime"]).Replace("(SE)", "").Replace("(ME)", "");
                objAttendance.PunchOutTime = Convert.ToString(dt.Rows[0]["OutTime"]).Replace("(SE)", "").Replace("(ME)", "");
                objAttendance.ShiftId = Convert.ToInt32(dt.Rows[0]["ShiftId"]);
                objAttendance.Status = dt.Rows[0]["Status"].ToString();
                objAttendance.LateAppearBy = Convert.ToInt32(dt.Rows[0]["LateBy"]);
                objAttendance.EarlyDepartureBy = Convert.ToInt32(dt.Rows[0]["EarlyBy"]);
                objAttendance.OverTimeE = Convert.ToInt32(dt.Rows[0]["OverTimeE"]);
                objAttendance.OverTime = Convert.ToInt32(dt.Rows[0]["OverTime"]);
                objAttendance.WorkingHours = Convert.ToInt32(dt.Rows[0]["Duration"]);
                objAttendance.StatusCode = dt.Rows[0]["StatusCode"].ToString();
                objAttendance.DetailedStatus = dt.Rows[0]["DetailedStatus"].ToString();
                objAttendance.DetailedStatusCode = dt.Rows[0]["DetailedStatusCode"].ToString();
                objAttendance.WeeklyOff = Convert.ToInt32(dt.Rows[0]["WeeklyOff"]);
                objAttendance.Holiday = Convert.ToInt32(dt.Rows[0]["Holiday"]);
                objAttendance.Present = Convert.ToDouble(dt.Rows[0]["Present"]);
                objAttendance.Absent = Convert.ToDouble(dt.Rows[0]["Absent"]);
            }
            dt.Dispose();

            // A preserved row covers every date from its AttendanceDate through its ToDate
            // inclusive. The preserve check runs even when no log row was found.
            string Q = "Select 1 from PreserveEmployeeAttendance where EmployeeId=" + EmployeeId + " and #" + AttendanceDate + "# between AttendanceDate and ToDate";
            int IsPreserveAttendance = eTime_ExecuteScalarInt(Q);
            // Any non-zero scalar counts as preserved. The flag is normalised to 0 or 1 regardless
            // of how many rows match.
            if (IsPreserveAttendance == 0)
            {
                objAttendance.IsPreserveAttendance = 0;
            }
            else
            {
                objAttendance.IsPreserveAttendance = 1;
            }
            if (objAttendance.IsPreserveAttendance == 1)
            {
                // Remarks come from whichever matching row the scalar helper returns. With
                // overlapping preserved ranges, which row that is depends on the database.
                Q = "Select Remarks from PreserveEmployeeAttendance where EmployeeId=" + EmployeeId + " and #" + AttendanceDate + "# between AttendanceDate and ToDate";
                objAttendance.Remarks = eTime_ExecuteScalarStr(Q);
            }
            return objAttendance;
        }
        /// <summary>
        /// True only when a PreserveEmployeeAttendance row starts exactly on this date. A range
        /// that began earlier and still covers the date is not counted, unlike the between test in
        /// GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable.
        /// </summary>
        public bool IsAttendanceOverride(string EmployeeId, string AttendanceDate)
        {
            string QUERY = "SELECT CASE WHEN EXISTS (SELECT 1 FROM PreserveEmployeeAttendance WHERE EmployeeId = " + EmployeeId + " AND AttendanceDate = #" + AttendanceDate + "#) THEN 1 ELSE 0 END AS RowExists;";
            if (eTime_ExecuteScalarInt(QUERY) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the chosen log table has a row for this employee and date with
        /// IsOverTimeOverride=1. UpdateAttendanceLogOverTime sets that flag and
        /// DeleteAttendanceLogOverTime clears it.
        /// </summary>
        public bool IsOverTimeOverride(string EmployeeId, string AttendanceDate)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");


            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            if (IsSingleAttTable)
            {
                AttendanceLogTblName = "AttendanceLogs";
            }

            string Q = "Select count(*) from " + AttendanceLogTblName + " where IsOverTimeOverride=1 and EmployeeId=" + EmployeeId + " and #" + AttendanceDate + "# = AttendanceDate";

            if (eTime_ExecuteScalarInt(Q) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Asks whether the employee's log row for the date is marked as a holiday or a weekly off.
        /// The query yields 1 only when such a row exists, and the boolean conversion is left to
        /// eTime_ExecuteScalarboolWithTryCatch.
        /// </summary>
        public bool IsEmployeeOnHolidayOrWeekOff(string EmployeeId, string AttendanceDate)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");

            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            if (IsSingleAttTable)
            {
                AttendanceLogTblName = "AttendanceLogs";
            }

            string Q = "Select 1 from " + AttendanceLogTblName + " where (Holiday=1 or WeeklyOff=1) and EmployeeId=" + EmployeeId + " and #" + AttendanceDate + "# = AttendanceDate";
            return eTime_ExecuteScalarboolWithTryCatch(Q);
        }
        /// <summary>
        /// Writes a full manual override of one employee-day. It replaces the preserve record, then
        /// updates status, punch times, durations and day-type flags in the log row. Returns a lock
        /// message without writing anything if AttMonthDAL reports the employee locked for that
        /// date, otherwise returns an empty string.
        /// </summary>
        public string OverrideEmployeeAttendance(ProcessAttLogs objAttendanceLogs)
        {
            AttMonthDAL atq = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            // EmployeeId must convert to Int32 here. A non-numeric value throws before any write.
            if (atq.IsAttendanceLockedByEmployeeId(objAttendanceLogs.ProcessAttDate, objAttendanceLogs.ProcessAttDate, Convert.ToInt32(objAttendanceLogs.EmployeeId)))
            {
                return "Attendance has been locked for the given date range";
            }

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");


            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Month.ToString() + "_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Year.ToString();
            if (IsSingleAttTable)
            {
                AttendanceLogTblName = "AttendanceLogs";
            }
            // Numeric fields are concatenated into the text, while status, punch times and HHMM
            // texts are bound as named parameters. OverTime receives the OverTimeE value, so the
            // two columns match after an override.
            string update = "Update " + AttendanceLogTblName + " set Status=@Status,StatusCode=@StatusCode,InTime=@InTime,OutTime=@OutTime,LateBy='" + objAttendanceLogs.LateAppearBy.ToString() + "',EarlyBy='" + objAttendanceLogs.EarlyDepartureBy.ToString() + "',OverTimeE='" + objAttendanceLogs.OverTimeE.ToString() + "',OverTime='" + objAttendanceLogs.OverTimeE.ToString() + "',Duration='" + objAttendanceLogs.WorkingHours.ToString() + "',Present='" + objAttendanceLogs.Present.ToString() + "',Absent='" + objAttendanceLogs.Absent.ToString() + "',Holiday='" + objAttendanceLogs.Holiday.ToString() + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff.ToString() + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff.ToString() + "',OverTimeHHMM=@OverTimeHHMM,DurationHHMM=@DurationHHMM,TotalDurationInHHMM=@TotalDurationInHHMM,LateGoingInHHMM=@LateGoingInHHMM,EarlyComingInHHMM=@EarlyComingInHHMM where AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();

            // Deleting first keeps at most one preserve row per employee and date from this path.
            // An override with IsPreserveAttendance false also removes a row an earlier override
            // left behind.
            string deleteQ = "Delete from PreserveEmployeeAttendance where AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
            eTime_ExecuteNonQuery(deleteQ);
            if (Convert.ToBoolean(objAttendanceLogs.IsPreserveAttendance))
            {
                // The inserted range starts and ends on the same date. The between test in the
                // lookups therefore matches only this day. Single quotes in the remarks are
                // doubled.
                deleteQ = "Insert into PreserveEmployeeAttendance(AttendanceDate,EmployeeId,Remarks,ToDate) values(#" + objAttendanceLogs.ProcessAttDate + "# ," + objAttendanceLogs.EmployeeId.ToString() + ",'" + (objAttendanceLogs.PreserveRemarks ?? "").Replace("'", "''") + "',#" + objAttendanceLogs.ProcessAttDate + "#)";
                eTime_ExecuteNonQuery(deleteQ);
            }

            // The log update runs after the preserve changes are committed. If it throws, the
            // preserve row already reflects the new state.
            eTime_ExecuteNonQuery_Parameterize(FilterCommand(update), "", ("@Status", objAttendanceLogs.Status), ("@StatusCode", objAttendanceLogs.StatusCode), ("@InTime", objAttendanceLogs.PunchInTime), ("@OutTime", objAttendanceLogs.PunchOutTime), ("@OverTimeHHMM", objAttendanceLogs.OverTimeHHMM), ("@DurationHHMM", objAttendanceLogs.DurationHHMM), ("@TotalDurationInHHMM", objAttendanceLogs.TotalDurationInHHMM), ("@LateGoingInHHMM", objAttendanceLogs.LateGoingInHHMM), ("@EarlyComingInHHMM", objAttendanceLogs.EarlyComingInHHMM));
            return "";
        }
        /// <summary>
        /// Applies an imported status override to one employee-day. It updates only Status,
        /// StatusCode and the Present, Absent, Holiday and WeeklyOff values, after replacing the
        /// preserve row the same way OverrideEmployeeAttendance does. No lock check is made here.
        /// </summary>
        public void OverrideEmployeeAttendanceFromExcel(ProcessAttLogs objAttendanceLogs)
        {

            //Get the table name from the attendance date 
            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Month.ToString() + "_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Year.ToString();
            string update = "Update " + AttendanceLogTblName + " set Status=@Status,StatusCode=@StatusCode,Present='" + objAttendanceLogs.Present.ToString() + "',Absent='" + objAttendanceLogs.Absent.ToString() + "',Holiday='" + objAttendanceLogs.Holiday.ToString() + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff.ToString() + "' where AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();

            string deleteQ = "Delete from PreserveEmployeeAttendance where AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
            eTime_ExecuteNonQuery(deleteQ);
            if (Convert.ToBoolean(objAttendanceLogs.IsPreserveAttendance))
            {
                deleteQ = "Insert into PreserveEmployeeAttendance(AttendanceDate,EmployeeId,Remarks) values(#" + objAttendanceLogs.ProcessAttDate + "# ," + objAttendanceLogs.EmployeeId.ToString() + ",'" + (objAttendanceLogs.PreserveRemarks ?? "").Replace("'", "''") + "')";
                eTime_ExecuteNonQuery(deleteQ);
            }

            eTime_ExecuteNonQuery_Parameterize(FilterCommand(update), "", ("@Status", objAttendanceLogs.Status), ("@StatusCode", objAttendanceLogs.StatusCode));


        }
        /// <summary>
        /// Replaces the LOP reversal record for one employee-day. Any existing row for that date
        /// and employee is deleted before the new one is inserted, so repeated imports leave one
        /// row per day.
        /// </summary>
        public void OverrideEmployeeLOPReversalFromExcel(string EmployeeId, string AttendanceDate, string PayrollMonth, string UnitValue, string Status, string LastupdatedOn, string LastUpdatedBy)
        {

            string Q = "Delete from EmployeeLOPReversalDetails where AttendanceDate='" + AttendanceDate + "' and EmployeeId=" + EmployeeId;
            eTime_ExecuteNonQuery(Q);
            // PayrollMonth, Status and LastUpdatedBy are bound as parameters, while the date, id,
            // UnitValue and LastupdatedOn are written into the text directly.
            Q = "Insert into EmployeeLOPReversalDetails(AttendanceDate,EmployeeId,PayrollMonth,UnitValue,Status,LastupdatedOn,LastUpdatedBy) values(#" + AttendanceDate + "# ," + EmployeeId + ",@PayrollMonth,'" + UnitValue + "',@Status,'" + LastupdatedOn + "',@LastUpdatedBy)";
            eTime_ExecuteNonQuery_Parameterize(FilterCommand(Q), "", ("@PayrollMonth", PayrollMonth), ("@Status", Status), ("@LastUpdatedBy", LastUpdatedBy));
        }

        /// <summary>
        /// Picks the lock rule from the IsAttLockByCompany setting. When it is set, only the
        /// per-employee lock in AttMonthDAL is checked; otherwise only the date-range lock is
        /// checked. Exactly one of the two checks runs.
        /// </summary>
        public bool IsAttendanceLockedByEmployeeId(string FromDate, string ToDate, int EmployeeId)
        {

            bool IsAttLockByCompany = new SettingsDAL(_tenantDbContext, objSessionSystemUser).GetSettingsScalerBool("MasterSettings", "IsAttLockByCompany");
            if (IsAttLockByCompany && new AttMonthDAL(_tenantDbContext, objSessionSystemUser).IsAttendanceLockedByEmployeeId(FromDate, ToDate, EmployeeId))
            {
                return true;
            }
            if (!IsAttLockByCompany && new AttMonthDAL(_tenantDbContext, objSessionSystemUser).IsAttendanceLocked(FromDate, ToDate))
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// Applies a complete spreadsheet row to one employee-day. Only the status codes P, A and
        /// ½P are accepted; any other code returns a message and nothing is written. On success it
        /// replaces the preserve record, with the source sheet's shift, times and status code kept
        /// alongside, updates the log row, writes an audit entry and returns an empty string.
        /// </summary>
        public string EmployeeAttendanceOverrideFromExcel(ProcessAttLogs objAttendanceLogs)
        {
            // The table name and setting are resolved before the status validation. An unparseable
            // ProcessAttDate therefore throws even for a row that would have been rejected.
            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Month.ToString() + "_" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).Year.ToString();
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable"))
            {
                AttendanceLogTblName = "AttendanceLogs";
            }
            // The comparison is exact and case-sensitive, so "p" or "½ P" is rejected.
            if (objAttendanceLogs.StatusCode != "P" && objAttendanceLogs.StatusCode != "A" && objAttendanceLogs.StatusCode != "½P")
            {
                return "Possible Status code for Attendance Override is P,A,½P";
            }
            // Unlike OverrideEmployeeAttendance, every value here, including Status, Remarks and
            // the punch times, is concatenated into the query text. Any value containing a single
            // quote will therefore break the statement.
            string update = "Update " + AttendanceLogTblName + " set Status='" + objAttendanceLogs.Status + "',StatusCode='" + objAttendanceLogs.StatusCode + "',InTime='" + objAttendanceLogs.PunchInTime + "',OutTime='" + objAttendanceLogs.PunchOutTime + "',LateBy='" + objAttendanceLogs.LateAppearBy.ToString() + "',EarlyBy='" + objAttendanceLogs.EarlyDepartureBy.ToString() + "',OverTimeE='" + objAttendanceLogs.OverTimeE.ToString() + "',Duration='" + objAttendanceLogs.WorkingHours.ToString() + "',Present='" + objAttendanceLogs.Present.ToString() + "',Absent='" + objAttendanceLogs.Absent.ToString() + "',Holiday='" + objAttendanceLogs.Holiday.ToString() + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff.ToString() + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff.ToString() + "',OverTimeHHMM='" + objAttendanceLogs.OverTimeHHMM + "',DurationHHMM='" + objAttendanceLogs.DurationHHMM + "',TotalDurationInHHMM='" + objAttendanceLogs.TotalDurationInHHMM + "',ShiftId='" + objAttendanceLogs.ShiftId.ToString() + "',BeginTime='" + objAttendanceLogs.BeginTime + "',EndTime='" + objAttendanceLogs.EndTime + "',ReportPunchRecords='" + objAttendanceLogs.ReportPunchRecords + "',InTimeDateTime='" + objAttendanceLogs.InTimeDateTime + "',OutTimeDateTime='" + objAttendanceLogs.OutTimeDateTime + "',LateGoingInHHMM='" + objAttendanceLogs.LateGoingInHHMM + "',EarlyComingInHHMM='" + objAttendanceLogs.EarlyComingInHHMM + "',LeaveType='" + objAttendanceLogs.LeaveType + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId.ToString() + "',LeaveTypeId2='" + objAttendanceLogs.LeaveTypeId2.ToString() + "',LeaveStatus='" + objAttendanceLogs.LeaveStatus + "',LeaveStatus2='" + objAttendanceLogs.LeaveStatus2 + "',Remarks='" + objAttendanceLogs.Remarks + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff.ToString() + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave.ToString() + "',OverTime='" + objAttendanceLogs.OverTime.ToString() + "',OverTime1='" + objAttendanceLogs.OverTime1.ToString() + "',OverTime2='" + objAttendanceLogs.OverTime2.ToString() + "',OverTime3='" + objAttendanceLogs.OverTime3.ToString()  + "' where AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();

            string deleteQ = "Delete from PreserveEmployeeAttendance where AttendanceDate='" + objAttendanceLogs.ProcessAttDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
            eTime_ExecuteNonQuery(deleteQ);
            if (Convert.ToBoolean(objAttendanceLogs.IsPreserveAttendance))
            {
                // LastModifiedDate is stamped with the server's local time, formatted yyyy-MM-dd
                // HH:mm:ss, at the moment of import.
                deleteQ = "Insert into PreserveEmployeeAttendance(AttendanceDate,ToDate,EmployeeId,Remarks,ExcelShiftCode,ExcelInTime,ExcelOutTime,ExcelStatusCode,LastModifiedDate) values(#" + objAttendanceLogs.ProcessAttDate + "# ,#" + objAttendanceLogs.ProcessAttDate + "#," + objAttendanceLogs.EmployeeId.ToString() + ",@Remarks,@ExcelShiftCode,@ExcelInTime,@ExcelOutTime,@ExcelStatusCode,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                eTime_ExecuteNonQuery_Parameterize(FilterCommand(deleteQ), "", ("@Remarks", objAttendanceLogs.PreserveRemarks ?? ""), ("@ExcelShiftCode", objAttendanceLogs.ExcelShiftCode), ("@ExcelInTime", objAttendanceLogs.ExcelInTime), ("@ExcelOutTime", objAttendanceLogs.ExcelOutTime), ("@ExcelStatusCode", objAttendanceLogs.ExcelStatusCode));
            }
            // The log update runs after the preserve insert. If the update fails, the preserve row
            // remains and the audit entry at the next step is not written.
            eTime_ExecuteNonQuery(update);
            objLoggingManagement.InserLog("EmployeeAttendance Overrided for  Date=" + objAttendanceLogs.ProcessAttDate, objAttendanceLogs.EmployeeId.ToString(), "0");
            return "";

        }

        /// <summary>
        /// Totals the Absent values of the employee's absent days between FromDate and ToDate
        /// inclusive, read through DataGridDAL from the PayslipAttendanceLogs source. Returns 0
        /// when no rows match.
        /// </summary>
        public double GetAbsentDaysByEmployeeIdAndMonth(string EmployeeId, string FromDate, string ToDate)
        {
            string QUERY = string.Empty;
            DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Only rows with Absent above zero are fetched. Half-days count as their fractional
            // value, so rows of 1, 0.5 and 1 sum to 2.5.
            string filterExpression = "EmployeeId=" + EmployeeId + " and Absent>0 and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
            DataTable dt = objDataGrid.getDataGridRecords("PayslipAttendanceLogs", filterExpression, FromDate, ToDate, "");
            double Aborsent = 0;
            foreach (DataRow row in dt.Rows)
            {
                Aborsent = Aborsent + Convert.ToDouble(row["Absent"]);
            }
            return Aborsent;
        }

        #endregion

        #region MethodsNop_Migration

        /// <summary>
        /// Reads status, day-type flags and raw punch data for one employee-day from the table
        /// chosen by IsSingleAttTable. Unlike
        /// GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable, the time text is left as
        /// stored and no preserve lookup is made.
        /// </summary>
        public ProcessAttLogs GetEmployeeAttendanceLogsByEmployeeIdAttDateMultiTable(string EmployeeId, string AttendanceDate)
        {
            string QUERY = string.Empty;
            ProcessAttLogs objAttendance = new ProcessAttLogs();

            // The "M_yyyy" format produces the same name as the Month and Year concatenation used
            // elsewhere, for example AttendanceLogs_3_ followed by the year for month 3.
            string AttendanceLogTblName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).ToString("M_yyyy");
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsSingleAttTable"))
            {
                AttendanceLogTblName = "AttendanceLogs";
            }
            // Only the query and row mapping are inside the try. A date-parse or settings failure
            // above still throws, while a failure here returns the object as far as it was filled.
            try
            {
                QUERY = "Select * from " + AttendanceLogTblName + " where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
                DataTable dt = eTime_ReturnDataTable(QUERY);
                if (dt.Rows.Count > 0)
                {
                    objAttendance.Status = dt.Rows[0]["Status"].ToString();
                    objAttendance.StatusCode = dt.Rows[0]["StatusCode"].ToString();
                    objAttendance.DetailedStatus = dt.Rows[0]["DetailedStatus"].ToString();
                    objAttendance.DetailedStatusCode = dt.Rows[0]["DetailedStatusCode"].ToString();
                    objAttendance.WeeklyOff = Convert.ToInt16(dt.Rows[0]["WeeklyOff"]);
                    objAttendance.Holiday = Convert.ToInt16(dt.Rows[0]["Holiday"]);
                    objAttendance.PunchInTime = Convert.ToString(dt.Rows[0]["InTime"]);
                    objAttendance.PunchOutTime = Convert.ToString(dt.Rows[0]["OutTime"]);
                    objAttendance.PunchRecords = Convert.ToString(dt.Rows[0]["PunchRecords"]);
                }
            }
            catch (Exception)
            {
            }
            return objAttendance;

        }

        /// <summary>
        /// Applies an approval decision for a preserved range. When IsApproved converts to true, it
        /// sets each day's status from ProcessAttDate through ToDate and, for categories that
        /// auto-grant, regrants the day-off credit. In every case it then records IsApproved and
        /// AppStatus on the preserve row with exactly that start and end date.
        /// </summary>
        public void SaveOverrideEmployeeAttendance(ProcessAttLogs objAttendanceLogs)
        {
            // The leave type credited for day-off work is whichever row with IsCoffLeave=1 the
            // scalar helper returns.
            string Q = "Select LeaveTypeId from leavetypes where IsCoffLeave=1";
            int LeaveType = eTime_ExecuteScalarInt(Q);
            DateTime AttDate = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate);
            DateTime ToDate = Convert.ToDateTime(objAttendanceLogs.ToDate);
            bool IsCompOff = false;
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // The auto-grant flag comes from the employee's category, so all days in the range
            // share one answer.
            Q = "Select IsAutoGrantCompOff from Categories where CategoryId=" + objAttendanceLogs.CategoryId.ToString();
            IsCompOff = eTime_ExecuteScalarbool(Q);
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsSingleAttTable");

            if (Convert.ToBoolean(objAttendanceLogs.IsApproved))
            {
                // Both ends are inclusive. A range from day D to D+2 runs three times, and a
                // ToDate earlier than ProcessAttDate runs zero times.
                while (AttDate <= ToDate)
                {

                    // The table name is rebuilt for each day, so a range that crosses a month end
                    // writes into each month's table.
                    string AttMonthLbl = "AttendanceLogs_" + Convert.ToDateTime(AttDate).Month.ToString() + "_" + Convert.ToDateTime(AttDate).Year.ToString();
                    if (IsSingleAttTable)
                    {
                        AttMonthLbl = "AttendanceLogs";
                    }
                    Q = "Select WeeklyOff,Holiday from " + AttMonthLbl + "  where AttendanceDate=#" + AttDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
                    DataTable dt = new DataTable();
                    eTime_FillDataTable(Q, "", dt);
                    int WeeklyOff = 0;
                    int Holiday = 0;
                    // With no log row for the day, nothing is updated and both flags stay 0, which
                    // also skips the credit step below.
                    if (dt.Rows.Count > 0)
                    {
                        WeeklyOff = Convert.ToInt16(dt.Rows[0]["WeeklyOff"]);
                        Holiday = Convert.ToInt16(dt.Rows[0]["Holiday"]);
                        // WeeklyOff is checked before Holiday. A day marked as both gets the
                        // weekly-off status and code.
                        if (WeeklyOff == 1)
                        {
                            Q = "Update " + AttMonthLbl + " set Status='Present On WeeklyOff',StatusCode='WOP',Present='" + objAttendanceLogs.Present.ToString() + "',Absent=" + objAttendanceLogs.Absent.ToString() + " where AttendanceDate=#" + AttDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
                            eTime_ExecuteNonQuery(Q);
                        }
                        else if (Holiday == 1)
                        {
                            Q = "Update " + AttMonthLbl + " set Status='Present On Holiday',StatusCode='HOP',Present='" + objAttendanceLogs.Present.ToString() + "',Absent=" + objAttendanceLogs.Absent.ToString() + " where AttendanceDate=#" + AttDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
                            eTime_ExecuteNonQuery(Q);
                        }
                        else
                        {
                            // Only ordinary working days take the status and code supplied by the
                            // request. Off days keep their own labels, and only Present and Absent
                            // come from the request.
                            Q = "Update " + AttMonthLbl + " set Status='" + objAttendanceLogs.Status + "',StatusCode='" + objAttendanceLogs.StatusCode + "',Present='" + objAttendanceLogs.Present.ToString() + "',Absent='" + objAttendanceLogs.Absent.ToString() + "' where AttendanceDate=#" + AttDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();
                            eTime_ExecuteNonQuery(Q);
                        }

                    }

                    if (IsCompOff)
                    {
                        // The credit runs only for off days. Working days in the range change no
                        // leave balance.
                        if (Holiday == 1 || WeeklyOff == 1)
                        {
                            Q = "Select EligibleCompOff from EmployeeCompOffAutoGrant where EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and CompOffGrantDate=#" + AttDate.ToString("yyyy-MM-dd") + "#";
                            // Backs out the credit granted earlier for this day before granting
                            // the new one. A previous grant of 0.5 and a new Present of 1 change
                            // the balance by -0.5 then +1, a net +0.5. Running it again with the
                            // same values nets zero.
                            decimal PrevCompOffPresnt = eTime_ExecuteScalarDecimal(Q);
                            // The balance row is chosen by the calendar year of the day being
                            // processed, not by the year of the range start.
                            string LeaveYear = AttDate.Year.ToString();
                            Q = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + PrevCompOffPresnt.ToString() + " where LeaveTypeId=" + LeaveType.ToString() + " and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and LeaveYear=" + LeaveYear;
                            eTime_ExecuteNonQuery(Q);

                            // Deleting before inserting keeps a single grant row per employee and
                            // date, holding the latest Present value.
                            Q = "Delete from EmployeeCompOffAutoGrant where EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and CompOffGrantDate=#" + AttDate.ToString("yyyy-MM-dd") + "#";
                            eTime_ExecuteNonQuery(Q);
                            Q = "Insert into EmployeeCompOffAutoGrant(CompOffGrantDate,EmployeeId,EligibleCompOff) values('" + AttDate.ToString("yyyy-MM-dd") + "','" + objAttendanceLogs.EmployeeId.ToString() + "','" + objAttendanceLogs.Present.ToString() + "')";
                            eTime_ExecuteNonQuery(Q);
                            Q = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + objAttendanceLogs.Present.ToString() + " where LeaveTypeId=" + LeaveType.ToString() + " and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString() + " and LeaveYear=" + LeaveYear;
                            eTime_ExecuteNonQuery(Q);
                        }
                    }
                    AttDate = AttDate.AddDays(1);
                }
            }
            // The preserve row is matched on both range ends exactly, so ProcessAttDate and ToDate
            // must equal the stored range for this status update to touch it.
            string Q1 = "Update PreserveEmployeeAttendance set IsApproved=" + objAttendanceLogs.IsApproved.ToString() + ",AppStatus='" + objAttendanceLogs.AppStatus + "' where AttendanceDate=#" + Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("yyyy-MM-dd") + "# and ToDate=#" + Convert.ToDateTime(objAttendanceLogs.ToDate).ToString("yyyy-MM-dd") + "#  and EmployeeId=" + objAttendanceLogs.EmployeeId.ToString();

            eTime_ExecuteNonQuery(Q1);


        }
        #endregion
    }
}
