/*
 * Stores, imports, deletes and lists employee outdoor (OD) special entries in the
 * EmployeeSpecialEntries table. Every statement is built as SQL text and run through eTime_*
 * helpers and command generators inherited from DatabaseGlobal. The tenant context and session
 * user given to the constructor are passed on to each helper DAL the methods create, and a single
 * LoggingDAL records audit lines. The import reads a comma-separated file and turns each valid row
 * into a Hashtable. It then passes that Hashtable to AssignEmployeeSpecialEntry on a fresh
 * instance, which returns "" on success or an error message. The delete methods refresh attendance
 * and check the month lock before removing anything.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using System.Globalization;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Methods that change data return an empty string on success and a user-facing message
    /// otherwise; the lookup methods return values or tables.
    /// </summary>
    public class EmployeeSpecialEntryDAL : DatabaseGlobal
    {
        /// <summary>
        /// Built in the constructor with the same tenant and user, so every audit line this
        /// instance writes is tied to that session.
        /// </summary>
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Forwarded to the AttendanceLogDAL, AttMonthDAL, EmployeeDAL and CategoryDAL instances
        /// created inside methods, so they work on the same tenant as this object.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Both arguments may be null; they go unchanged to the base class, the logger and the two
        /// fields, with no check here.
        /// </summary>
        public
        EmployeeSpecialEntryDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant) {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// Saves one entry from a Hashtable keyed by column name: an EmployeeSpecialEntryId of 0
        /// inserts, any other value updates that row. It refreshes attendance for the range,
        /// refuses locked ranges, validates both times, rejects clashes, writes, then logs. It
        /// returns the first message it hits, or "" on success. FilterExpression is not read.
        /// </summary>
        public string AssignEmployeeSpecialEntry(Hashtable objHashtable, string FilterExpression)
        {
            // The attendance refresh runs before the lock test, so it happens even when the method
            // then returns the lock message.
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryDateRange(objHashtable["EmployeeId"].ToString(), objHashtable["SpecialEntryDate"].ToString(), objHashtable["ToDate"].ToString(), "");

            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            // The lock test covers the whole range from SpecialEntryDate to ToDate; when it is
            // true nothing in EmployeeSpecialEntries is touched.
            if (objAttMonthDAL.IsAttendanceLocked(objHashtable["SpecialEntryDate"].ToString(), objHashtable["ToDate"].ToString(), 0, ""))
            {
                return "Attendance has been locked for the given date range.";

            }
            // The time is joined to the start date as one date-time text, for example the date
            // followed by " 09:30:00"; if CommonFunction.IsValidDateTime rejects that text the
            // save stops here.
            if (CommonFunction.IsValidDateTime(objHashtable["SpecialEntryDate"].ToString() + " " + objHashtable["BeginTime"].ToString()) == false)
            {
                return "Invalid Time BeginTime.";
            }

            // EndTime is checked the same way against the start date only; it is not compared with
            // BeginTime.
            if (CommonFunction.IsValidDateTime(objHashtable["SpecialEntryDate"].ToString() + " " + objHashtable["EndTime"].ToString()) == false)
            {
                return "Invalid Time EndTime.";
            }


            // Convert.ToInt32 turns a missing key (null) into 0, so a hashtable without the id is
            // treated as a new entry.
            int EmployeeSpecialEntryId = Convert.ToInt32(objHashtable["EmployeeSpecialEntryId"]);
            // The first four clash checks ask whether the new start or end date lies inside an
            // existing entry's SpecialEntryDate..ToDate range with the same BeginTime or EndTime,
            // excluding the row being edited. Example: an existing entry spans the 3rd to the 6th
            // at 09:00, and a new entry spans the 5th to the 9th at 09:00. This query rejects it
            // because the 5th lies inside the 3rd to the 6th.
            string SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeSpecialEntryId<>{0} and  EmployeeId = {1} and #{2}# between SpecialEntryDate and ToDate and Begintime = '{3}'",
                                                    EmployeeSpecialEntryId, objHashtable["EmployeeId"], objHashtable["SpecialEntryDate"], objHashtable["BeginTime"]);
            if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                return "Duplicate Entry for the Selected Date and Time";

            // Same start-date test, matching on EndTime instead of BeginTime.
            SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeSpecialEntryId<>{0} and  EmployeeId = {1} and #{2}# between SpecialEntryDate and ToDate and EndTime = '{3}'",
                                                    EmployeeSpecialEntryId, objHashtable["EmployeeId"], objHashtable["SpecialEntryDate"], objHashtable["EndTime"]);
            if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                return "Duplicate Entry for the Selected Date and Time";

            // Same test with the new ToDate, which catches a new range that ends inside an
            // existing one.
            SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeSpecialEntryId<>{0} and  EmployeeId = {1} and #{2}# between SpecialEntryDate and ToDate and Begintime = '{3}'",
                                                    EmployeeSpecialEntryId, objHashtable["EmployeeId"], objHashtable["ToDate"], objHashtable["BeginTime"]);
            if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                return "Duplicate Entry for the Selected Date and Time";

            // ToDate paired with EndTime completes the four endpoint-and-time combinations.
            SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeSpecialEntryId<>{0} and  EmployeeId = {1} and #{2}# between SpecialEntryDate and ToDate and EndTime = '{3}'",
                                                    EmployeeSpecialEntryId, objHashtable["EmployeeId"], objHashtable["ToDate"], objHashtable["EndTime"]);
            if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                return "Duplicate Entry for the Selected Date and Time";


            // Removed before the write so the id is not among the key/value pairs handed to the
            // insert or update generator; the local EmployeeSpecialEntryId still holds it.
            objHashtable.Remove("EmployeeSpecialEntryId");
            // Inserts get four more checks, which look for an existing entry whose own start or
            // end date falls inside the new range with the same BeginTime or EndTime. Example: a
            // new entry spanning the 1st to the 10th clashes with an existing entry spanning the
            // 4th to the 5th. The earlier four checks miss that case because neither new endpoint
            // lies inside the 4th to the 5th.
            if (EmployeeSpecialEntryId == 0)
            {
                SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeId = {0} and SpecialEntryDate between #{1}# and #{2}#  and Begintime = '{3}'",
                                                    objHashtable["EmployeeId"], objHashtable["SpecialEntryDate"], objHashtable["ToDate"], objHashtable["BeginTime"]);

                if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                    return "Duplicate Entry for the Selected Date and Time";
                SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeId = {0} and ToDate between #{1}# and #{2}#  and Begintime = '{3}'",
                                                    objHashtable["EmployeeId"], objHashtable["SpecialEntryDate"], objHashtable["ToDate"], objHashtable["BeginTime"]);

                if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                    return "Duplicate Entry for the Selected Date and Time";
                SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeId = {0} and SpecialEntryDate between #{1}# and #{2}#  and EndTime = '{3}'",
                                                    objHashtable["EmployeeId"], objHashtable["SpecialEntryDate"], objHashtable["ToDate"], objHashtable["EndTime"]);

                if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                    return "Duplicate Entry for the Selected Date and Time";
                SqlCommandText = string.Format("select 1 from EmployeeSpecialEntries where EmployeeId = {0} and ToDate between #{1}# and #{2}#  and EndTime = '{3}'",
                                                    objHashtable["EmployeeId"], objHashtable["SpecialEntryDate"], objHashtable["ToDate"], objHashtable["EndTime"]);

                if (eTime_ExecuteScalarbool(SqlCommandText, ""))
                    return "Duplicate Entry for the Selected Date and Time";


                // The whole remaining hashtable is passed, so the set of keys the caller adds
                // decides what is written.
                SqlCommandText = generateInsertCommand("EmployeeSpecialEntries", objHashtable);
                eTime_ExecuteNonQuery(SqlCommandText, "");
            }
            else
            {
                // The update targets only the row with the original id taken before the key was
                // removed.
                string WhereClause = string.Format("EmployeeSpecialEntryId={0}", EmployeeSpecialEntryId);
                SqlCommandText = generateUpdateCommand("EmployeeSpecialEntries", objHashtable, WhereClause);
                eTime_ExecuteNonQuery(SqlCommandText, "");
            }
            string Description;
            // The Hashtable indexer yields null for a missing key, so the status part of the text
            // is blank when the caller did not set ODApplicationStatus.
            Description = string.Format("OutDoor Entry {0} for SpecialEntryDate- {1} and ToDate - {2} and BeginTime - {3} and EndTime - {4}", objHashtable["ODApplicationStatus"]
                , objHashtable["SpecialEntryDate"], objHashtable["ToDate"], objHashtable["BeginTime"], objHashtable["EndTime"]);
            // The log line is filed against the entry's EmployeeId.
            objLoggingManagement.InserLog(Description, objHashtable["EmployeeId"].ToString(), "0", "");
            // Callers such as ImportEmployeeOutDoorEntries treat any non-blank return as an error,
            // so success must stay an empty string.
            return "";
        }

        /// <summary>
        /// Finds the entry by exact match on employee, both dates and both times, compared as
        /// quoted text, so the strings must be in the same form as the stored values.
        /// </summary>
        public DateTime GetAppliedDateByEmloyeeId_FromDate_ToDate_BeginTime_EndTime(int EmployeeId, string SpecialEntryDate, string ToDate, string BeginTime, string EndTime)
        {
            string SqlCommandText = string.Format("select AppliedDate from EmployeeSpecialEntries where EmployeeId={0} and SpecialEntryDate='{1}'" +
                "    and ToDate='{2}'  and BeginTime='{3}' and EndTime='{4}'", EmployeeId, SpecialEntryDate, ToDate, BeginTime, EndTime);
            return eTime_ExecuteScalarDateTime(SqlCommandText, "");
        }

        /// <summary>
        /// Same lookup keyed only by the entry id.
        /// </summary>
        public DateTime GetAppliedDateByEmployeeSpecialEntryId(int EmployeeSpecialEntryId)
        {
            string SqlCommandText = string.Format("select AppliedDate from EmployeeSpecialEntries where EmployeeSpecialEntryId={0}", EmployeeSpecialEntryId);
            return eTime_ExecuteScalarDateTime(SqlCommandText, "");
        }

        /// <summary>
        /// Imports OD entries from a comma-separated text file. The whole file is checked first:
        /// columns 1 and 2 must pass the date format check and columns 3 and 4 the time format
        /// check. Any error there ends the import before a single row is saved, with line breaks
        /// turned into "&lt;/br&gt;". Each non-header line is then saved separately, and problems
        /// are collected per row rather than stopping the run.
        /// </summary>
        public string ImportEmployeeOutDoorEntries(String path)
        {
            string contents = File.ReadAllText(path);

            // Splitting on '\n' alone leaves a trailing '\r' on each line of a Windows file; the
            // blank-line test trims it, and the last column is trimmed before use.
            string[] lines = contents.Split('\n');

            IFormatProvider culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            ((CultureInfo)culture).DateTimeFormat.ShortDatePattern = "yyyy-MMM-dd";

            StringBuilder errorSb = new StringBuilder();
            // Counts rows that pass the employee and OD type checks. It is incremented before
            // AssignEmployeeSpecialEntry runs, so a row whose save returns a message is still in
            // the total.
            int TotalweekOffChanged = 0;
            EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL;
            EmployeeDAL objEmployeeDAL;
            CategoryDAL objCategoryDAL;

            //Validate whole file date format and time format instead of validating at each line
            // Date to be validate is 1 and 2 and time is 3 to 4 which are From date,To Date and BeginTime and EndTime
            string InvalidDateFormatErrorMessage = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(lines, new int[2] { 1, 2 });
            // The validator's multi-line message is made HTML-ready by turning each CRLF into
            // "</br>".
            InvalidDateFormatErrorMessage = InvalidDateFormatErrorMessage.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(InvalidDateFormatErrorMessage))
            {
                return InvalidDateFormatErrorMessage;
            }

            //Validate whole file date format and time format instead of validating at each line
            // Date to be validate is 1 and 2 and time is 3 to 4 which are From date,To Date and BeginTime and EndTime
            string InvalidTimeFormatErrorMessage = CommonFunction.IsValidTimeFormatHH_DOT_MM_DOT_SS(lines, new int[2] { 3, 4 });
            // Same treatment for the time-format message; the time check runs only after the dates
            // passed.
            InvalidTimeFormatErrorMessage = InvalidTimeFormatErrorMessage.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(InvalidTimeFormatErrorMessage))
            {
                return InvalidTimeFormatErrorMessage;
            }

            foreach (var lineNo in lines)
            {
                // Any line containing "EmployeeCode," is taken as the header and skipped, as is
                // any whitespace-only line.
                if (!lineNo.Contains("EmployeeCode,") && lineNo.Trim() != "")
                {
                    // Fields by position: 0 code, 1 from date, 2 to date, 3 begin, 4 end, 5
                    // approved flag, 6 approved by, 7 remarks, 8 last modified by, 9 session, 10
                    // OD type. Each data line needs at least eleven fields, and a comma inside a
                    // field shifts the later ones.
                    var line = lineNo.Split(',');
                    string FilterExpression = string.Empty;
                    var objHashtable = new Hashtable();

                    // Fresh DAL instances are made for each line, all with the same tenant and
                    // user.
                    objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    objCategoryDAL = new CategoryDAL(_tenantDbContext, objSessionSystemUser);
                    objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(_tenantDbContext, objSessionSystemUser);

                    // Every imported entry gets Duration "5"; no column of the file sets it.
                    var UnitHours = "5";

                    var EmployeeCode = line[0].Trim();

                    var EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);

                    // An empty id means the code was not found; the row is reported and skipped.
                    if (EmployeeId == "")
                    {
                        errorSb.AppendLine("Employee " + EmployeeCode + " is not exists");
                    }
                    else
                    {

                        string enteredODType = line[10].Trim();
                        // The four OD types accepted from the file, compared case-insensitively,
                        // so "official" passes; the type is later stored as typed in the file.
                        var allowedODType = new List<string>() { "Official", "Personal", "Out of Station", "Work on Weekoff/Holiday" };

                        if (!allowedODType.Any(x => x.Equals(enteredODType, StringComparison.OrdinalIgnoreCase)))
                        {
                            errorSb.AppendLine("Invalid OD Type '" + enteredODType + "' for EmployeeCode-" + EmployeeCode + ". Allowed values are: " + string.Join(", ", allowedODType));
                        }
                        else
                        {

                            // The employee's category decides which OD types that employee may
                            // use.
                            var categoryId = objEmployeeDAL.GetCategoryIdByEmployeeId(EmployeeId);

                            var catapplicableodTypes = objCategoryDAL.GetCategoryApplicableOdTypesListByCategoryId(categoryId);


                            // A blank category list means nothing is configured, and the row is
                            // rejected.
                            if (string.IsNullOrWhiteSpace(catapplicableodTypes))
                            {
                                errorSb.AppendLine("Applicable OD Type not configured for EmployeeCode-" + EmployeeCode);
                            }
                            else
                            {

                                List<string> applicableOdList;
                                // "All" in any case expands to the four accepted types. Any other
                                // value is split on commas, so "Official, Out of Station," becomes
                                // two entries and the empty tail is dropped.
                                if (catapplicableodTypes.Equals("All", StringComparison.OrdinalIgnoreCase))
                                {
                                    applicableOdList = allowedODType;
                                }
                                else
                                {

                                    applicableOdList = catapplicableodTypes
                                                        .Split(',')
                                                        .Select(x => x.Trim())
                                                        .Where(x => !string.IsNullOrWhiteSpace(x))
                                                        .ToList();
                                }
                                // Second filter: the type must be in both the fixed list and the
                                // category's list.
                                if (!applicableOdList.Any(x => x.Equals(enteredODType, StringComparison.OrdinalIgnoreCase)))
                                {
                                    errorSb.AppendLine("OD Type '" + enteredODType + "' is not allowed for EmployeeCode-" + EmployeeCode
                                        + ". Allowed OD Types: " + string.Join(", ", applicableOdList));
                                }
                                else
                                {
                                    TotalweekOffChanged++;
                                    // An id of 0 makes AssignEmployeeSpecialEntry insert a new row
                                    // rather than update one.
                                    objHashtable.Add("EmployeeSpecialEntryId", 0);
                                    objHashtable.Add("EmployeeId", EmployeeId);
                                    // Dates are parsed with Convert.ToDateTime under the current
                                    // culture and rewritten as yyyy-MM-dd for the SQL text.
                                    objHashtable.Add("SpecialEntryDate", Convert.ToDateTime(line[1]).ToString("yyyy-MM-dd"));
                                    objHashtable.Add("ToDate", Convert.ToDateTime(line[2]).ToString("yyyy-MM-dd"));
                                    // The file uses dots in times, so "09.30.00" becomes
                                    // "09:30:00".
                                    objHashtable.Add("BeginTime", line[3].Replace(".", ":"));
                                    objHashtable.Add("EndTime", line[4].Replace(".", ":"));
                                    objHashtable.Add("Duration", UnitHours);
                                    // Convert.ToBoolean accepts "True" or "False" in any case and
                                    // the value is stored as 1 or 0; any other text throws a
                                    // FormatException.
                                    objHashtable.Add("IsApproved", Convert.ToInt32(Convert.ToBoolean(line[5])));
                                    objHashtable.Add("ApprovedBy", line[6]);
                                    objHashtable.Add("Remarks", line[7]);
                                    objHashtable.Add("LastModifiedBy", line[8]);
                                    objHashtable.Add("ApplicableSession", line[9]);
                                    objHashtable.Add("OutDoorType", line[10].Trim());
                                    // AppliedDate is the server clock at import time, to the
                                    // minute.
                                    objHashtable.Add("AppliedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

                                    // Approved rows get status "Approved" and the rest "Applied";
                                    // the pending-entry queries below only return "Applied" rows.
                                    if (Convert.ToBoolean(line[5]) == true)
                                    {
                                        objHashtable.Add("ODApplicationStatus", "Approved");
                                    }
                                    else
                                    {
                                        objHashtable.Add("ODApplicationStatus", "Applied");
                                    }
                                    //Logging
                                    objLoggingManagement.InserLog("ImportEmployeeOutDoorEntries From Date-" + Convert.ToDateTime(line[1]).ToString("yyyy-MM-dd") + " and ToDate-" + Convert.ToDateTime(line[2]).ToString("yyyy-MM-dd") + " and IsApproved-" + Convert.ToInt32(Convert.ToBoolean(line[5])).ToString(), EmployeeId, "0", "");

                                    // FilterExpression is empty here, which
                                    // AssignEmployeeSpecialEntry does not read anyway.
                                    string FunctionReturnvalue = objEmployeeSpecialEntryDAL.AssignEmployeeSpecialEntry(objHashtable, FilterExpression);

                                    if (!string.IsNullOrWhiteSpace(FunctionReturnvalue))
                                    {
                                        // The employee code is appended so the user can tell which
                                        // row failed.
                                        FunctionReturnvalue = FunctionReturnvalue + " for EmployeeCode-" + EmployeeCode;
                                        errorSb.AppendLine(FunctionReturnvalue);

                                    }

                                }
                            }
                        }

                    }
                }
            }
            // With errors, the message gives the count and then every collected error, each on its
            // own "</br>"-separated line.
            if (errorSb.ToString().Trim() != "")
            {
                return "Total " + TotalweekOffChanged.ToString() + " OutDoor Entries Imported Successfully and below error occured for the remaining OutDoor</br>" + errorSb.ToString().Trim().Replace("\r\n", "</br>");
            }
            return "Total " + TotalweekOffChanged.ToString() + " OutDoor Entries Imported Successfully.";
        }
        /// <summary>
        /// Removes an entry after clearing the punches tied to it. For each day from
        /// SpecialEntryDate to ToDate inclusive, it deletes DeviceLogs rows at exactly that day
        /// plus BeginTime and that day plus EndTime for EmployeeCodeInDevice. It does this in both
        /// the main and the monthly log table, then blanks that day's attendance remarks. Example:
        /// an entry spanning the 10th to the 12th makes three passes with up to twelve deletes.
        /// </summary>
        public string DeleteEmployeeSpecialEntry(long SpecialEntryId, string SpecialEntryDate, string ToDate, string BeginTime, string EndTime,
            string EmployeeCodeInDevice, string EmployeeId)
        {
            string SqlCommandText = "";

            // Both strings are parsed up front; text that cannot be parsed throws before anything
            // is refreshed or deleted.
            var StartDate = Convert.ToDateTime(SpecialEntryDate);
            var EndDate = Convert.ToDateTime(ToDate);
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // The refresh runs before the lock test, in the same order as in
            // AssignEmployeeSpecialEntry.
            objAttendanceLogDAL.UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(EmployeeCodeInDevice, SpecialEntryDate, ToDate);

            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            // When the range is locked, no punch, remark or entry row is removed.
            if (objAttMonthDAL.IsAttendanceLocked(SpecialEntryDate, ToDate, 0, ""))
            {
                return "Attendance has been locked for the given date range.";
            }

            while (StartDate <= EndDate)
            {
                // Each day is formatted yyyy-MM-dd and the caller's time text is appended, so a
                // BeginTime of 09:30:00 gives that day followed by " 09:30:00".
                string DateSpecialEntryDate = StartDate.ToString("yyyy-MM-dd") + " " + BeginTime;
                string DateToDate = StartDate.ToString("yyyy-MM-dd") + " " + EndTime;

                // Deleting Log From DeviceLogs
                // for Date-> SpecialEntryDate time-> BeginTime End-> EndTime
                SqlCommandText = "Delete from DeviceLogs where LogDate = #" + DateSpecialEntryDate + "#  and  UserId='" + EmployeeCodeInDevice
                             + "' and DeviceId=2";
                // Matches only rows with that exact timestamp, user and DeviceId 2; punches at
                // other times are left.
                eTime_ExecuteNonQuery(SqlCommandText, "");

                SqlCommandText = "Delete from DeviceLogs where LogDate = #" + DateToDate + "#  and  UserId='" + EmployeeCodeInDevice
                             + "' and DeviceId=2";
                eTime_ExecuteNonQuery(SqlCommandText, "");

                //Deleting Log From monthly DeviceLogs table
                var dtodLogs = "DeviceLogs_" + StartDate.ToString("M_yyyy");

                // The monthly table name uses month without a leading zero, so a day in March
                // gives DeviceLogs_3_ followed by the four-digit year. These monthly deletes go
                // through eTime_ExecuteNonQueryWithTryCatch, unlike the two deletes above.
                SqlCommandText = "Delete from " + dtodLogs + " where LogDate = #" + DateSpecialEntryDate + "#  and  UserId='" + EmployeeCodeInDevice
                          + "' and DeviceId=2";
                eTime_ExecuteNonQueryWithTryCatch(SqlCommandText, "");



                SqlCommandText = "Delete from " + dtodLogs + " where LogDate = #" + DateToDate + "#  and  UserId='" + EmployeeCodeInDevice
                         + "' and DeviceId=2";
                eTime_ExecuteNonQueryWithTryCatch(SqlCommandText, "");

               // clear remarks from punches which are check Out in OD period.as in view punches remarks shows como from OD period also.
               UpdateRemarksAttLogs(StartDate,EmployeeId);

                // The loop ends once StartDate passes EndDate; if ToDate is before
                // SpecialEntryDate it never runs, yet the entry row below is still deleted.
                StartDate = StartDate.AddDays(1);
            }
            // The entry row itself is deleted once, after all days are processed.
            SqlCommandText = "Delete from EmployeeSpecialEntries where EmployeeSpecialEntryId=" + SpecialEntryId.ToString();
            eTime_ExecuteNonQuery(SqlCommandText, "");
            //Logging
            objLoggingManagement.InserLog(" EmployeeSpecialEntries Deleted SpecialEntryDate-" + SpecialEntryDate + " and ToDate-" + ToDate, "0", EmployeeCodeInDevice, "");
            return "";
        }

        /// <summary>
        /// Deletes by id alone, reading the dates and employee from the stored row. Unlike
        /// DeleteEmployeeSpecialEntry, it refreshes attendance and removes only the entry row;
        /// device logs and attendance remarks are left as they are. An unknown id returns ""
        /// without doing anything.
        /// </summary>
        public string Delete_SelectedEmployeeSpecialEntry(long SpecialEntryId)
        {
            DataTable dt = new DataTable();
            string SqlCommandText = string.Format("select * from EmployeeSpecialEntries where EmployeeSpecialEntryId={0}", SpecialEntryId);
            eTime_FillDataTable(SqlCommandText, "", dt, "");
            if (dt.Rows.Count > 0)
            {
                var StartDate = Convert.ToDateTime(dt.Rows[0]["SpecialEntryDate"]);
                var EndDate = Convert.ToDateTime(dt.Rows[0]["ToDate"]);
                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);

                // The device code is looked up from Employees because the attendance refresh is
                // keyed by it, not by EmployeeId.
                SqlCommandText = string.Format("select EmployeeCodeInDevice from Employees where EmployeeId={0}", dt.Rows[0]["EmployeeId"]);
                var EmployeeCodeInDevice = eTime_ExecuteScalarStr(SqlCommandText, "");

                objAttendanceLogDAL.UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(EmployeeCodeInDevice, StartDate.ToString("yyyy-MM-dd"), EndDate.ToString("yyyy-MM-dd"));

                AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
                // The lock test uses the stored dates rewritten as yyyy-MM-dd.
                if (objAttMonthDAL.IsAttendanceLocked(StartDate.ToString("yyyy-MM-dd"), EndDate.ToString("yyyy-MM-dd"), 0, ""))
                {
                    return "Attendance has been locked for the given date range.";
                }

                SqlCommandText = "Delete from EmployeeSpecialEntries where EmployeeSpecialEntryId=" + SpecialEntryId.ToString();
                eTime_ExecuteNonQuery(SqlCommandText, "");
                //Logging
                objLoggingManagement.InserLog(" EmployeeSpecialEntries Deleted SpecialEntryDate-" + dt.Rows[0]["SpecialEntryDate"].ToString() + " and ToDate-" + dt.Rows[0]["ToDate"].ToString(), "0", EmployeeCodeInDevice, "");
            }
            return "";
        }
        // clear remarks from punches which are check Out in OD period.as in view punches remarks shows como from OD period also.
        private void UpdateRemarksAttLogs(DateTime AttendanceDate, string EmployeeId)
        {
            // The monthly attendance table follows the same month-without-leading-zero naming as
            // the monthly device log tables, so a day in March gives attendancelogs_3_ followed by
            // the year.
            var attTableName = "attendancelogs_" + AttendanceDate.ToString("M_yyyy");

              // Every row of that employee on that date gets Remarks set to a single space; the
              // try-catch variant is used, as with the other monthly tables.
              string SqlCommandText ="Update " +attTableName +" set Remarks=' ' where EmployeeId=" + EmployeeId + " and AttendanceDate='" + AttendanceDate.ToString("yyyy-MM-dd") + "'";
               eTime_ExecuteNonQueryWithTryCatch(SqlCommandText, "");
        }
        /// <summary>
        /// Loads one entry joined with its employee. If no row matches, a new EmployeeSpecialEntry
        /// is returned with no fields set here. Null columns get fixed fallbacks: ApplicableSession
        /// "All", OutDoorType "Official", ManagerRemarks "" and AppliedDate "1900-01-01".
        /// </summary>
        public EmployeeSpecialEntry GetEmployeeSpecialEntryDetails(long EmployeeSpecialEntryId)
        {
            EmployeeSpecialEntry objclass = new EmployeeSpecialEntry();


            string SqlCommandText = "SELECT EmployeeSpecialEntryId,EmployeeSpecialEntries.EmployeeId, Duration, SpecialEntryDate,ToDate,ManagerRemarks, BeginTime, EndTime,OutDoorType,ApplicableSession, IsApproved, ApprovedBy, EmployeeSpecialEntries.LastModifiedBy,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.AppliedDate "
                        + " ,EmployeeName, EmployeeCode,EmployeeCodeInDevice FROM EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId where EmployeeSpecialEntryId="
                        + EmployeeSpecialEntryId.ToString();
            DataTable dt = eTime_ReturnDataTable(SqlCommandText, "");
            if (dt.Rows.Count > 0)
            {

                objclass.EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"].ToString());
                objclass.Duration = Convert.ToInt32(dt.Rows[0]["Duration"].ToString());
                objclass.IsApproved = Convert.ToInt32(dt.Rows[0]["IsApproved"]);
                objclass.SpecialEntryDate = dt.Rows[0]["SpecialEntryDate"].ToString();
                objclass.ToDate = dt.Rows[0]["ToDate"].ToString();
                objclass.BeginTime = dt.Rows[0]["BeginTime"].ToString();
                objclass.EndTime = dt.Rows[0]["EndTime"].ToString();
                objclass.ApprovedBy = dt.Rows[0]["ApprovedBy"].ToString();
                objclass.Remarks = dt.Rows[0]["Remarks"].ToString();
                objclass.LastModifiedBy = dt.Rows[0]["LastModifiedBy"].ToString();
                objclass.EmployeeCode = dt.Rows[0]["EmployeeCode"].ToString();
                objclass.EmployeeCodeInDevice = dt.Rows[0]["EmployeeCodeInDevice"].ToString();
                objclass.EmployeeName = dt.Rows[0]["EmployeeName"].ToString();
                objclass.ApplicableSession = dt.Rows[0]["ApplicableSession"] == DBNull.Value ? "All" : dt.Rows[0]["ApplicableSession"].ToString();
                objclass.OutDoorType = dt.Rows[0]["OutDoorType"] == DBNull.Value ? "Official" : dt.Rows[0]["OutDoorType"].ToString();
                objclass.ManagerRemarks = dt.Rows[0]["ManagerRemarks"] == DBNull.Value ? "" : dt.Rows[0]["ManagerRemarks"].ToString();
                // A present AppliedDate is rewritten with seconds, as yyyy-MM-dd HH:mm:ss.
                objclass.AppliedDate = dt.Rows[0]["AppliedDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dt.Rows[0]["AppliedDate"]).ToString("yyyy-MM-dd HH:mm:ss");

            }

            dt.Dispose();
            return objclass;
        }

        /// <summary>
        /// Returns the Remarks column for the id. If the lookup throws, or returns null so that
        /// ToString throws, the empty catch leaves the result as "".
        /// </summary>
        public string getEmployeeRemarksByEmployeeSpecialEntryId(string EmployeeSpecialEntryId)
        {
            string remarks = "";
            try
            {
                string SqlCommandText = "SELECT Remarks FROM EmployeeSpecialEntries where EmployeeSpecialEntryId=" + EmployeeSpecialEntryId;
                remarks = eTime_ExecuteScalar(SqlCommandText, "").ToString();
            }
            catch (Exception)
            {

            }
            return remarks;
        }

        //mobile
        public DataTable GetEmployeeAppliedODEntry(string EmployeeIds, string AccountName = "")
        {
            //Arrange Employee ids with add 0 string at end to convert string to array
            if (!string.IsNullOrWhiteSpace(EmployeeIds) && EmployeeIds.EndsWith(","))
            {
                // A trailing comma, as in "12,15,", gets an extra 0 so the IN list reads "12,15,0"
                // and stays well-formed.
                EmployeeIds += "0";
            }
            DataTable dt = new DataTable();
            // Only entries still in "Applied" status are returned, with the employee's code and
            // name added from Employees.
            string SqlCommandText = "Select EmployeeSpecialEntries.*,EmployeeCode,EmployeeName from EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId where Employees.EmployeeId in (" + EmployeeIds + ") and ODApplicationStatus='Applied'";
            eTime_FillDataTable(SqlCommandText, "", dt, AccountName);
            return dt;
        }
        //Web
        public DataTable GetEmployeeAppliedODEntryBwFromDate(string EmployeeFilterExpression, string FromDate, string ToDate, string AccountName = "", int TotalRows = 0)
        {
            DataTable dt = new DataTable();
            // The filter text is placed as-is after where, so its column names must resolve within
            // the joined tables. Rows come newest SpecialEntryDate first.
            string SqlCommandText = string.Format("Select top {0} EmployeeSpecialEntries.*,EmployeeCode,EmployeeName,EmployeePhotoVersion,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName from EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId " +
                " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId" +
                " INNER JOIN Locations ON Employees.Location = Locations.LocationId" +
                " where {1} and ODApplicationStatus='Applied' and SpecialEntryDate between #", TotalRows, EmployeeFilterExpression) + FromDate + "# and #" + ToDate + "# order by SpecialEntryDate desc";
            // A blank filter would leave "where  and", so a second query without it is built
            // instead.
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SqlCommandText = string.Format("Select top {0}  EmployeeSpecialEntries.*,EmployeeCode,EmployeeName,EmployeePhotoVersion,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName from EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId " +
                " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId" +
            " INNER JOIN Locations ON Employees.Location = Locations.LocationId" +
                " where  ODApplicationStatus='Applied' and SpecialEntryDate between #", TotalRows) + FromDate + "# and #" + ToDate + "# order by SpecialEntryDate desc";
            }
            // A TotalRows of 0 produces "top 0 ", which is replaced with a space so no row limit
            // applies; a value such as 50 keeps "top 50".
            SqlCommandText = SqlCommandText.Replace("top 0 "," ");
            eTime_FillDataTable(SqlCommandText, "", dt, AccountName);
            return dt;
        }
        public int GetEmployeeAppliedODEntryBwFromDateCount(string EmployeeFilterExpression, string FromDate, string ToDate, string AccountName = "")
        {
            // Uses the same status and date range as GetEmployeeAppliedODEntryBwFromDate, but
            // applies the filter in a subquery on Employees alone. It ignores any row limit, so it
            // gives the full number even when the list is capped.
            string SqlCommandText = "Select count(*) from EmployeeSpecialEntries where EmployeeId in " +
                "(Select EmployeeId From Employees where " + EmployeeFilterExpression + ") and ODApplicationStatus='Applied' and SpecialEntryDate between #" + FromDate + "# and #" + ToDate + "#";
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                // Without a filter the count covers every employee's applied entries in the range.
                SqlCommandText = "Select count(*) from EmployeeSpecialEntries where  ODApplicationStatus='Applied' and SpecialEntryDate between #" + FromDate + "# and #" + ToDate + "#";
            }
            return eTime_ExecuteScalarInt(SqlCommandText, "");
        }
    }
}
