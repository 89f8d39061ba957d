/*
 * Maintains the month-by-month attendance log tables: it fills display and duration fields on an
 * attendance record, writes status fields back to the table for that record's month, and builds or
 * extends a table when a write fails because the table or a column is missing. SetValues derives
 * shift times, deducted breaks, shift length and HH:MM strings from this instance's shift and
 * category settings, and uses ConvertMinuteToProperFormat for the minute formatting.
 * UpdateAttendanceLogs sends one UPDATE, and on any exception passes both the statement and the
 * exception to CheckExistenceOfTable. That method reads the error text together with the
 * configured DatabaseType to decide what to create or add, then runs the statement once more.
 * CheckExistenceofDeviceLogsTable handles the same missing-table case for device log tables but
 * never reruns a statement. Errors that match no case are rethrown with the same message.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : DatabaseGlobal
    {
        /// <summary>
        /// Passes the statement to eTime_ExecuteNonQuery without any catch, so a failure reaches
        /// the caller directly and never goes through the table repair below.
        /// </summary>
        private void ExecuteQuery(string sqlQuery)
        {
            eTime_ExecuteNonQuery(sqlQuery, "");
        } 

        /// <summary>
        /// Reads this instance's App_Shift_ and App_Category_ fields and writes the results into
        /// the record it is given, so those fields must already hold the shift and category that
        /// apply to that record before the call.
        /// </summary>
        private void SetValues(AttendanceLogs objAttendanceLogs)
        {
            // "HH:mm" is the 24-hour pattern, so a shift start of 9:05 in the evening is stored as
            // "21:05".
            objAttendanceLogs.BeginTime = this.App_Shift_BeginTime.ToString("HH:mm");
            objAttendanceLogs.EndTime = this.App_Shift_EndTime.ToString("HH:mm");
            // For partial days the partial-day begin and end times replace the full-shift times
            // set just above, so the order of these two blocks matters.
            if (Convert.ToBoolean(objAttendanceLogs.IsPartialDay))
            {
                objAttendanceLogs.BeginTime = this.App_Shift_PartialDayBeginTime.ToString("HH:mm");
                objAttendanceLogs.EndTime = this.App_Shift_PartialDayEndTime.ToString("HH:mm");
            }
            // Both breaks stay at zero unless the category deducts breaks, and inside that case a
            // break counts only when it is enabled on the shift. Example: break 1 runs 13:00 to
            // 13:30 and break 2 is disabled, so the minute difference gives 30 + 0 and
            // DeductedBreakDuration becomes 30.
            double Break1Duration = 0.0;
            double Break2Duration = 0.0;
            int BreakDuration = 0;
            if (this.App_Category_IsDeductBreakHourFromWorkDuration)
            {
                if (this.App_Shift_Break1)
                    Break1Duration = CommonFunction.DateDiff(DateInterval.Minute, this.App_Shift_Break1BeginTime, this.App_Shift_Break1EndTime);
                if (this.App_Shift_Break2)
                    Break2Duration = CommonFunction.DateDiff(DateInterval.Minute, this.App_Shift_Break2BeginTime, this.App_Shift_Break2EndTime);
                // Convert.ToInt32 on a double rounds to the nearest whole number, with halves
                // going to the even neighbour, rather than cutting off the fraction.
                BreakDuration = Convert.ToInt32(Break1Duration + Break2Duration);
            }
            objAttendanceLogs.DeductedBreakDuration = BreakDuration;
            Double ShiftDuration = 0.0;
            // The shift length always comes from the full-shift begin and end times, even when the
            // record is a partial day and BeginTime and EndTime hold the partial-day times.
            ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, this.App_Shift_BeginTime, this.App_Shift_EndTime);
            // Convert.ToInt16 throws OverflowException for values outside the short range, beyond
            // about 32767 minutes. A single day's shift is well inside that range.
            objAttendanceLogs.ShiftDuration = Convert.ToInt16(ShiftDuration);

            // All three strings are built by ConvertMinuteToProperFormat below, so they share its
            // rounding and padding rules.
            objAttendanceLogs.TotalDurationInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.TotalDuration);
            objAttendanceLogs.LateGoingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.LateBy);
            objAttendanceLogs.EarlyComingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.EarlyBy);

            // The existing code is passed through GetCustomizeStatusCode and overwritten. Calling
            // SetValues twice on the same record therefore sends an already customized code
            // through that function a second time.
            objAttendanceLogs.StatusCode = CommonFunction.GetCustomizeStatusCode(objAttendanceLogs.StatusCode);
        }

        /// <summary>
        /// Rounds the minutes to a whole number with Convert.ToInt64, then splits them into hours
        /// and minutes, padding each part to at least two digits. Examples: 135 gives 2 hours and
        /// 15 minutes, "02:15"; 45 gives "00:45"; 7 gives "00:07". Hours do not wrap at 24, so 1500
        /// gives "25:00", and 6000 gives "100:00" because PadLeft never shortens.
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string DurationHHMM = "";
            long Duration = Convert.ToInt64(minuteInDouble);
            if (Duration >= 60)
            {
                long Hours = Duration / 60;
                // Duration / 60 * 60 uses integer division, so the subtraction leaves the minutes
                // past the hour, the same value as Duration % 60. For 135 that is 135 - 120 = 15.
                DurationHHMM = Hours.ToString().PadLeft(2, '0') + ":" + (Duration - (Duration / 60 * 60)).ToString().PadLeft(2, '0');
            }
            else if (Duration < 10)
                DurationHHMM = "00:0" + Duration.ToString();
            else
                DurationHHMM = "00:" + Duration.ToString();
            return DurationHHMM;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal; for
        /// example O'Neil becomes O''Neil. A null input returns null, and string concatenation
        /// turns that into nothing, so the column is set to an empty literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The month and year of AttendanceDate pick the table: month 3 gives AttendanceLogs_3_
        /// followed by the four-digit year, with no zero padding on the month. Convert.ToDateTime
        /// parses using the current culture, and an unparseable date throws before the try block,
        /// so table repair is never attempted for it.
        /// </summary>
        public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId, string DetailedStatus, string Status, string DetailedStatusCode, string StatusCode,string Absent)
        {
            string TableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
            // The date text goes between # delimiters exactly as passed in, which is the Access
            // date-literal form, while the five text values go through EscapeSqlValue. EmployeeId
            // is converted with Convert.ToInt64, so a non-numeric id throws FormatException here,
            // outside the try. An UPDATE that matches no row changes nothing and raises no error.
            string sqlQuery = "Update " + TableName + " Set DetailedStatus='" + EscapeSqlValue(DetailedStatus) + "',Status='" + EscapeSqlValue(Status) + "',DetailedStatusCode='" + EscapeSqlValue(DetailedStatusCode) + "',StatusCode='" + EscapeSqlValue(StatusCode) + "',Absent='" + EscapeSqlValue(Absent) + "'  where AttendanceDate=#" + AttendanceDate + "# and EmployeeId=" + Convert.ToInt64(EmployeeId);

            // Any failure of the UPDATE is handed to CheckExistenceOfTable. That method either
            // builds what is missing and reruns the same statement, or throws the failure on.
            try
            {
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            catch (Exception ex)
            {
                // The statement is passed along so it can be run again once the table or column
                // exists. It is retried only once, and a second failure propagates out of
                // CheckExistenceOfTable, because the retry is not wrapped in a catch.
                CheckExistenceOfTable(TableName, sqlQuery, ex);
            }
        }

        /// <summary>
        /// Works through the branches in order and acts on the first whose text appears in the
        /// exception message. These texts are provider error messages, so a different message
        /// wording stops the match. The three missing-table branches also require a matching
        /// DatabaseType. The missing-column branches match on the column name alone; if
        /// DatabaseType is none of the three values handled there, the method returns without doing
        /// anything.
        /// </summary>
        private void CheckExistenceOfTable(string TableName, string SQLQuery, Exception ex)
        {
            // SQL Server reports a missing table as "Invalid object name"; the prefix check limits
            // this branch to the monthly attendance tables.
            if (ex.Message.Contains("Invalid object name 'AttendanceLogs_") && DatabaseType == "SQL Server")
            {
                // Creates the full SQL Server layout, with AttendanceLogId as an IDENTITY column
                // starting at 1. Any column added or renamed here must also appear in the Access
                // and Oracle layouts below, in the INCLUDE list of the index, and in the
                // missing-column branches, because all of these describe the same table.
                string text1 = "CREATE TABLE dbo." + TableName +
                    "( AttendanceLogId int IDENTITY(1,1) NOT NULL," +
                    "\tAttendanceDate datetime NOT NULL," +
                    "\tEmployeeId int NOT NULL," +
                    "\tInTime nvarchar(255) NULL," +
                    "\tInDeviceId nvarchar(255) NULL," +
                    "\tOutTime nvarchar(255) NULL," +
                    "\tOutDeviceId nvarchar(255) NULL," +
                    "\tDuration float NOT NULL," +
                    "\tLateBy int NOT NULL," +
                    "\tEarlyBy int NOT NULL," +
                    "\tIsOnLeave int NOT NULL," +
                    "\tLeaveTypeId int NULL," +
                    "\tLeaveType nvarchar(50) NULL," +
                    "\tLeaveDuration float NULL," +
                    "\tLeaveStatus float NULL," +
                    "\tLeaveRemarks nvarchar(4000) NULL," +
                    "\tIsonSpecialOff int NOT NULL," +
                    "\tSpecialOffType nvarchar(255) NULL," +
                    "\tSpecialOffRemark nvarchar(4000) NULL," +
                    "\tSpecialOffDuration int NULL," +
                    "\tWeeklyOff int NOT NULL," +
                    "\tHoliday int NOT NULL," +
                    "\tPunchRecords ntext NOT NULL," +
                    "\tPunchDirections ntext NULL," +
                    "\tPunchDevicesName ntext NULL," +
                    "\tShiftId int NOT NULL," +
                    "\tPresent float NOT NULL," +
                    "\tAbsent float NOT NULL,"+
                    "\tDailyLateLOP float NOT NULL,"+
                    "DailyEarlyLOP float NOT NULL,"+
                    "\tDetailedStatus varchar(500) NULL,"+
                    "\tStatus varchar(255) NOT NULL,"+
                    "\tDetailedStatusCode varchar(500) NULL,"+
                    "\tStatusCode nvarchar(255) NOT NULL,"+
                    "\tP1Status nvarchar(255) NULL,"+
                    "\tP2Status nvarchar(255) NULL,"+
                    "\tP3Status nvarchar(255) NULL,"+
                    "\tOverTime int NOT NULL,"+
                    "\tOverTimeE int NOT NULL,"+
                    "\tMissedOutPunch int NOT NULL,"+
                    "\tMissedInPunch int NULL,"+
                    "\tRemarks nvarchar(4000) NULL,"+
                    "\tIsOnRestrictedHoliday int NULL,"+
                    "\tIsOnCompOff int NULL,"+
                    "\tIsPartialDay int NULL,"+
                    "\tReportPunchRecords varchar(4000) NULL,"+
                    "\tSMSFlag int NULL,"+
                    "\tCompOff float NULL,"+
                    "\tEarlyByAdjustment int NULL,"+
                    "\tLateByAdjustment int NULL,"+
                    "\tApplicableSession varchar(50) NULL,"+
                    "\tLateComEarlygoingAdjustment int NULL," +
                    "IsOverTimeOverride int NULL,"+
                    "IsPreverseOverTimeOverride int NULL," +
                    "TotalDuration int Null," +
                    "OverTime1 int Null,"+
                    "OverTime2 int Null,"+
                    "BeginTime varchar(50),"+
                    "EndTime varchar(50),"+
                    "TotalDurationInHHMM  varchar(50),"+
                    "DeductedBreakDuration int,"+
                    "LateGoingInHHMM  varchar(50),"+
                    "EarlyComingInHHMM  varchar(50),ShiftDuration int)";

                // This statement sits outside the inner try block, so if table creation fails the
                // exception propagates and none of the index statements run.
                eTime_ExecuteNonQuery(text1, "");
                // First tries a covering index. The three ntext columns (PunchRecords,
                // PunchDirections, PunchDevicesName) are left out of INCLUDE because SQL Server
                // does not allow ntext as an included column. If the statement fails for any
                // reason, the catch builds the same key without INCLUDE.
                try
                {
                    // The index is UNIQUE on (EmployeeId, AttendanceDate), so the table keeps at
                    // most one row per employee per day, and a second insert for the same pair
                    // fails.
                    text1 = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC,AttendanceDate ASC) INCLUDE (AttendanceLogId, InTime, InDeviceId, OutTime, OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, LeaveType, LeaveDuration,LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,SpecialOffRemark,LeaveRemarks,Remarks)";
                    eTime_ExecuteNonQuery(text1, "");
                }
                catch (Exception)
                {
                    // The fallback keeps the same unique key and index name. If it fails too, the
                    // exception propagates out of this method.
                    text1 = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC,AttendanceDate ASC)";
                    eTime_ExecuteNonQuery(text1, "");
                }
                // The index name has TableName appended because SQL Server index names must be
                // unique within a table and are easier to tell apart this way across the monthly
                // tables.
                text1 = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceLogId_" + TableName + " ON dbo." + TableName + " (AttendanceLogId ASC)";
                eTime_ExecuteNonQuery(text1, "");
                // A blank or whitespace statement means only the table is created, so callers can
                // pass an empty string just to ensure the table exists.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                {
                    eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.Contains("cannot find the input table or query 'AttendanceLogs_") && DatabaseType == "MS Access")
            {
                // The Access layout uses AUTOINCREMENT with a named primary key constraint, and
                // YesNo for flag columns. This branch creates no unique index on EmployeeId and
                // AttendanceDate, unlike the SQL Server and Oracle branches.
                string text1 = "CREATE TABLE " + TableName + "( AttendanceLogId AUTOINCREMENT Not Null," +
                    "\tAttendanceDate datetime," +
                    "\tEmployeeId Long," +
                    "\tInTime text(255)," +
                    "\tInDeviceId Long," +
                    "\tOutTime text(255)," +
                    "\tOutDeviceId Long," +
                    "\tDuration float," +
                    "\tLateBy Long," +
                    "\tEarlyBy Long," +
                    "\tIsOnLeave YesNo," +
                    "\tLeaveTypeId Long," +
                    "\tLeaveType text(50)," +
                    "\tLeaveDuration Number," +
                    "\tLeaveStatus Number," +
                    "\tLeaveRemarks Memo," +
                    "\tIsonSpecialOff YesNo," +
                    "\tSpecialOffType text(255)," +
                    "\tSpecialOffRemark Memo," +
                    "\tSpecialOffDuration Long," +
                    "\tWeeklyOff Long," +
                    "\tHoliday Long," +
                    "\tPunchRecords Memo," +
                    "\tPunchDirections Memo," +
                    "\tPunchDevicesName Memo," +
                    "\tShiftId Long," +
                    "\tPresent Number," +
                    "\tAbsent Number," +
                    "\tDailyLateLOP Number,"+
                    "DailyEarlyLOP Number,"+
                    "\tDetailedStatus text(255)," +
                    "\tStatus text(255)," +
                    "\tDetailedStatusCode text(255)," +
                    "\tStatusCode text(255)," +
                    "\tP1Status text(255)," +
                    "\tP2Status text(255)," +
                    "\tP3Status text(255)," +
                    "\tOverTime Long," +
                    "\tOverTimeE Long," +
                    "\tMissedOutPunch YesNo," +
                    "\tMissedInPunch YesNo," +
                    "\tRemarks Memo," +
                    "\tIsOnRestrictedHoliday YesNo," +
                    "\tIsOnCompOff YesNo," +
                    "\tIsPartialDay YesNo," +
                    "\tReportPunchRecords Memo," +
                    "\tSMSFlag YesNo," +
                    "\tCompOff Number," +
                    "\tEarlyByAdjustment Number," +
                    "\tLateByAdjustment Number," +
                    "\tOverTime1 Number," +
                    "\tOverTime2 Number," +
                    "\tApplicableSession text(50)," +
                    "\tLateComEarlygoingAdjustment Number," +
                    "IsOverTimeOverride Number," +
                    "IsPreverseOverTimeOverride Number," +
                    "TotalDuration Long," +
                    "BeginTime text(50)," +
                    "EndTime text(50)," +
                    "TotalDurationInHHMM  text(50)," +
                    "DeductedBreakDuration Number," +
                    "LateGoingInHHMM  text(50)," +
                    "EarlyComingInHHMM  text(50)," +
                    "ShiftDuration Number," +
                    "Constraint " + TableName + "_PK Primary Key (AttendanceLogId))";

                eTime_ExecuteNonQuery(text1, "");
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                {
                    eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
            {
                // The Oracle branch works on the shared static OleDbConnection from
                // DatabaseGlobal, opening it first if it is closed or broken, because the commands
                // below run directly on it.
                if (DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                    DatabaseGlobal.objOleDbConnection.Open();

                // Oracle stores unquoted identifiers in upper case, and the upper-cased name is
                // also reused in the constraint, trigger and index names built below.
                TableName = TableName.ToUpper();
                
                // The ID column has no identity or default, so the trigger created below supplies
                // it. The primary key spans ATTENDANCELOGID, ATTENDANCEDATE and EMPLOYEEID.
                string text1="CREATE "
                + "TABLE  "
                + TableName
                + "(\tATTENDANCELOGID NUMBER(10,0) NOT NULL ENABLE,"
                + "ATTENDANCEDATE DATE NOT NULL ENABLE,"
                + "EMPLOYEEID NUMBER(10,0) NOT NULL ENABLE,"
                + "INTIME VARCHAR2(255),"
                + "INDEVICEID VARCHAR2(255), "
                + "\tOUTTIME VARCHAR2(255), "
                + "\tOUTDEVICEID VARCHAR2(255), "
                + "\tDURATION FLOAT(126) NOT NULL ENABLE, "
                + "\tLATEBY NUMBER(10,0) NOT NULL ENABLE,"
                + "EARLYBY NUMBER(10,0) NOT NULL ENABLE, "
                + "\tISONLEAVE NUMBER(10,0) NOT NULL ENABLE, "
                + "\tLEAVETYPEID NUMBER(10,0),"
                + "\tLEAVETYPE VARCHAR2(50), "
                + "\tLEAVEDURATION FLOAT(126), "
                + "\tLEAVESTATUS NUMBER(18,0), "
                + "\tLEAVEREMARKS VARCHAR2(1000), "
                + "\tISONSPECIALOFF NUMBER(10,0) NOT NULL ENABLE, "
                + "\tSPECIALOFFTYPE VARCHAR2(255), "
                + "\tSPECIALOFFREMARK VARCHAR2(1000), "
                + "\tSPECIALOFFDURATION NUMBER(10,0), "
                + "\tWEEKLYOFF NUMBER(10,0) NOT NULL ENABLE, "
                + "\tHOLIDAY NUMBER(10,0) NOT NULL ENABLE, "
                + "\tPUNCHRECORDS VARCHAR2(4000) NOT NULL ENABLE, "
                + "\tPUNCHDIRECTIONS VARCHAR2(500), "
                + "\tPUNCHDEVICESNAME VARCHAR2(500), "
                + "\tSHIFTID NUMBER(10,0) NOT NULL ENABLE, "
                + "\tPRESENT FLOAT(126) NOT NULL ENABLE, "
                + "\tABSENT FLOAT(126) NOT NULL ENABLE, "
                + "\tDETAILEDSTATUS VARCHAR2(500), "
                + "\tSTATUS VARCHAR2(255) NOT NULL ENABLE, "
                + "\tDETAILEDSTATUSCODE VARCHAR2(500), "
                + "\tSTATUSCODE VARCHAR2(255) NOT NULL ENABLE, "
                + "\tP1STATUS VARCHAR2(255), "
                + "\tP2STATUS VARCHAR2(255), "
                + "\tP3STATUS VARCHAR2(255),"
                + "\tOVERTIME NUMBER(10,0) NOT NULL ENABLE, "
                + "\tOVERTIMEE NUMBER(10,0) NOT NULL ENABLE, "
                + "\tMISSEDOUTPUNCH NUMBER(10,0) NOT NULL ENABLE, "
                + "\tMISSEDINPUNCH NUMBER(10,0), "
                + "\tREMARKS VARCHAR2(1000), "
                + "\tISONRESTRICTEDHOLIDAY NUMBER(10,0), "
                + "\tISONCOMPOFF NUMBER(10,0), "
                + "\tISPARTIALDAY NUMBER(10,0), "
                + "\tREPORTPUNCHRECORDS VARCHAR2(500), "
                + "\tSMSFLAG NUMBER(10,0),"
                + "OVERTIME1 NUMBER(10,0),"
                + "OVERTIME2 NUMBER(10,0),"
                + "ISOVERTIMEOVERRIDE NUMBER(10,0),"
                + "ISPREVERSEOVERTIMEOVERRIDE NUMBER(10,0),"
                + " \tCOMPOFF NUMBER(10,2), "
                + "\tAPPLICABLESESSION VARCHAR2(50), "
                + "\tLATEBYADJUSTMENT NUMBER(10,0), "
                + "\tEARLYBYADJUSTMENT NUMBER(10,0), "
                + "\tLATECOMEARLYGOINGADJUSTMENT NUMBER(10,0), "
                + "\tDAILYLATELOP NUMBER(10,2), "
                + "\tDAILYEARLYLOP NUMBER(10,2),"
                + "TOTALDURATION NUMBER(10,0),"
                + "BEGINTIME VARCHAR2(50),"
                + "ENDTIME VARCHAR2(50),"
                + "TOTALDURATIONINHHMM  VARCHAR2(50),"
                + "DEDUCTEDBREAKDURATION NUMBER(10,0),"
                + "LATEGOINGINHHMM  VARCHAR2(50),"
                + "EARLYCOMINGINHHMM  VARCHAR2(50),"
                + "SHIFTDURATION NUMBER(10,0), "
                + "\t CONSTRAINT "
                + TableName
                + "_PK PRIMARY KEY (ATTENDANCELOGID, ATTENDANCEDATE, EMPLOYEEID) ENABLE   )";
                
                // The command runs directly on the shared connection rather than through
                // eTime_ExecuteNonQuery. Any failure here propagates, and none of the later
                // statements run.
                OleDbCommand cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                // Before each insert that leaves ATTENDANCELOGID null, the trigger assigns one
                // more than the current maximum. NVL turns an empty table's null maximum into 0,
                // so the first row gets 1, and rows with IDs 1 to 41 make the next one 42.
                text1 = "CREATE OR REPLACE TRIGGER  TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row "
                    + " WHEN (new.ATTENDANCELOGID IS NULL) begin "
                    + "SELECT (SELECT NVL(MAX(ATTENDANCELOGID),0)+1  FROM " + TableName + ") "
                    + "INTO :new.ATTENDANCELOGID "
                    + "FROM   dual; "
                    + "end;";

                cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                // Sets the new trigger to the enabled state.
                text1 = "ALTER TRIGGER TGR_" + TableName + " ENABLE";

                cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                // The unique index on (EMPLOYEEID, ATTENDANCEDATE) allows only one row per
                // employee per day, as on SQL Server.
                text1 = "create unique index UIDX_" + TableName + " ON " + TableName + "(EMPLOYEEID,ATTENDANCEDATE)";

                cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                // Same retry rule as the other branches: the original statement runs once, and
                // only if one was given.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                {
                    eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToUpper().Contains("'TOTALDURATION'"))
            {
                string text1 = "";
                if (DatabaseType == "MS Access")
                {
                    // Each database type needs its own type name for the same column: Long for
                    // Access, int for SQL Server, and NUMBER(10,0) for Oracle.
                    text1 = "ALTER TABLE " + TableName + " Add TotalDuration Long";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "SQL Server")
                {
                    text1 = "ALTER TABLE " + TableName + " Add TotalDuration int";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "Oracle")
                {
                    text1 = "ALTER TABLE " + TableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToUpper().Contains("'DAILYLATELOP'"))
            {
                string text1 = "";
                if (DatabaseType == "MS Access")
                {
                    text1 = "ALTER TABLE " + TableName + " Add DailyLateLOP Number";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "SQL Server")
                {
                    text1 = "ALTER TABLE " + TableName + " Add DailyLateLOP float";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "Oracle")
                {
                    text1 = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2))";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToUpper().Contains("'DAILYEARLYLOP'"))
            {
                string text1 = "";
                if (DatabaseType == "MS Access")
                {
                    text1 = "ALTER TABLE " + TableName + " Add DailyEarlyLOP Number";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "SQL Server")
                {
                    text1 = "ALTER TABLE " + TableName + " Add DailyEarlyLOP float";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "Oracle")
                {
                    text1 = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYEARLYLOP NUMBER(10,2))";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToUpper().Contains("'BEGINTIME'"))
            {
                string text1 = "";
                if (DatabaseType == "MS Access")
                {
                    text1 = "ALTER TABLE " + TableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "SQL Server")
                {
                    text1 = "ALTER TABLE " + TableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "Oracle")
                {
                    text1 = "ALTER TABLE " + TableName.ToUpper() + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToUpper().Contains("'OVERTIME1'"))
            {
                string text1 = "";
                if (DatabaseType == "MS Access")
                {
                    text1 = "ALTER TABLE " + TableName + " Add OverTime1 Number,OverTime2 Number";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "SQL Server")
                {
                    text1 = "ALTER TABLE " + TableName + " Add OverTime1 int,OverTime2 int";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "Oracle")
                {
                    text1 = "ALTER TABLE " + TableName.ToUpper() + " ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else if (ex.Message.ToUpper().Contains("'SHIFTDURATION'"))
            {
                string text1 = "";
                if (DatabaseType == "MS Access")
                {
                    text1 = "ALTER TABLE " + TableName + " Add ShiftDuration Number";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "SQL Server")
                {
                    text1 = "ALTER TABLE " + TableName + " Add ShiftDuration int";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
                if (DatabaseType == "Oracle")
                {
                    text1 = "ALTER TABLE " + TableName.ToUpper() + " ADD (SHIFTDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(text1, "");
                    if (!string.IsNullOrWhiteSpace(SQLQuery)) eTime_ExecuteNonQuery(SQLQuery, "");
                    return;
                }
            }
            else
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Creates a missing device log table for the three database types, matching on the
        /// provider error text in the same way. It never reruns a statement, so any retry is left
        /// to the caller. Note that its parameters come in the reverse order of
        /// CheckExistenceOfTable.
        /// </summary>
        private void CheckExistenceofDeviceLogsTable(Exception ex, string TableName)
        {
            // The SQL Server error names the table with its dbo. prefix, so TableName is expected
            // to carry that prefix here.
            if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
            {
                // DeviceLogId is an IDENTITY column, and UserId is stored as varchar(50) rather
                // than as a number.
                string str = "CREATE TABLE " + TableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL)";
                eTime_ExecuteNonQuery(str, "");
                try
                {
                    // "dbo." is stripped only for the index name, which cannot contain the dot,
                    // while the ON clause keeps the qualified table name. The index is not unique,
                    // so duplicate punches are allowed on SQL Server.
                    str = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "") + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                    eTime_ExecuteNonQuery(str, "");
                }
                catch (Exception)
                {
                    // The fallback keeps the same key columns without INCLUDE. A failure here
                    // propagates.
                    str = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "") + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                    eTime_ExecuteNonQuery(str, "");
                }
            }
            else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
            {
                TableName = TableName.Replace(".dbo", "");
                // Access layout for device logs, with an AUTOINCREMENT primary key and the same
                // column names as the SQL Server layout.
                string text1 = "CREATE TABLE " + TableName + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Constraint " + TableName + "_PK Primary Key (DeviceLogId))";
                eTime_ExecuteNonQuery(text1, "");
                // Unlike the SQL Server index, this one is unique, so Access rejects a second log
                // for the same user at the same LogDate.
                text1 = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + TableName + " (UserId ASC, LogDate ASC)";
                eTime_ExecuteNonQuery(text1, "");
            }
            else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
            {
                TableName = TableName.Replace(".dbo", "");
                if (DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                    DatabaseGlobal.objOleDbConnection.Open();

                TableName = TableName.ToUpper();

                // Oracle layout for device logs. DEVICELOGID is the only primary key column and,
                // as with the attendance table, is filled by a trigger.
                string text1 = "CREATE TABLE "+TableName
                    + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,"
                    + "ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null,"
                    + "\tDOWNLOADDATE DATE NOT NULL ENABLE,"
                    + "DEVICEID NUMBER(10,0) NOT NULL ENABLE,"
                    + "USERID VARCHAR2(50) NOT NULL ENABLE,"
                    + "LOGDATE DATE NOT NULL ENABLE,"
                    + "DIRECTION VARCHAR2(10) NULL,"
                    + "ATTDIRECTION VARCHAR2(10) NULL,"
                    + "ALTERNATEATTDIRECTION VARCHAR2(20) NULL,"
                    + "STATUSCODE VARCHAR2(10) NULL,"
                    + "WORKCODE VARCHAR2(10) NULL,"
                    + "DURATION NUMBER(10,0)  NULL,"
                    + "REMARKS VARCHAR2(500) NULL,"
                    + "SMSFLAG NUMBER(10,0)  NULL,"
                    + "VERIFICATIONMODE VARCHAR2(50) NULL,"
                    + "ISAPPROVED NUMBER(10,0)  NULL,"
                    + "LOGRECORDLOCATION VARCHAR2(200) NULL,"
                    + "MANAGERREMARKS VARCHAR2(200) NULL,"
                    + "ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,"
                    + "CONSTRAINT " + TableName + "_PK PRIMARY KEY(DEVICELOGID))";

                OleDbCommand cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                // Fills DEVICELOGID with one more than the current maximum, or with 1 for an empty
                // table, whenever an insert leaves it null.
                text1 = ("CREATE OR REPLACE TRIGGER  TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row "
                    + " WHEN (new.DEVICELOGID IS NULL) begin "
                    + "SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + TableName
                    + ") INTO :new.DEVICELOGID FROM   dual; "
                    + "end;");

                cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                text1 = "ALTER TRIGGER TGR_" + TableName + " ENABLE";

                cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();

                // The unique index on (USERID, LOGDATE) rejects a second punch for the same user
                // at the same instant.
                text1 = "create unique index UIDX_" + TableName + " ON " + TableName + "(USERID,LOGDATE)";

                cmd = new OleDbCommand(text1, DatabaseGlobal.objOleDbConnection);

                cmd.ExecuteNonQuery();
            }
            else
            {
                // Any other failure is rethrown as a plain Exception with only the original
                // message.
                throw new Exception(ex.Message);
            }
        }
    }
}
