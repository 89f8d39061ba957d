/*
 * Creates the per-table attendance log schema on demand and recovers from queries that fail
 * because that table does not exist yet. CheckExistenceOfTable receives the failed query and its
 * exception. If the error text shows a missing AttendanceLogs_ table, it creates the table for the
 * configured database type and re-runs the query. CreateSQLServerTable builds a SQL Server table
 * in one of two shapes, chosen by whether the tenant context uses row-level security, and then
 * adds its indexes. Every statement goes through eTime_ExecuteNonQuery with the same
 * CloudAccountName, so all of them reach the same account's database.
 */
using eTimeMate;
using System;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class AttendanceLogDAL : DatabaseGlobal
    {
        /// <summary>
        /// Issues a series of separate DDL statements: CREATE TABLE first, then, in the
        /// row-level-security branch only, the security policy change, then three nonclustered
        /// indexes. The table and its columns must exist before the policy or any index can
        /// reference them, so this order cannot be changed. TableName is placed after a literal
        /// "dbo." prefix, so callers pass the bare name, such as AttendanceLogs_X.
        /// </summary>
        public void CreateSQLServerTable(string TableName, string CloudAccountName)
        {
            // Reused for every statement in turn. Each value is executed before the next one is
            // assigned, so only one statement is held at a time.
            string SQLQueryCreateTable = "";
            // A null _tenantDbContext falls through to the plain schema, the same as a context
            // with IsUseSQLServerRLS set to false.
            if (_tenantDbContext != null && _tenantDbContext.IsUseSQLServerRLS)
            {
                // The column list matches the non-RLS branch below column for column, except for
                // the trailing TenantId. Here TenantId is NOT NULL and defaults to
                // dbo.fn_CurrentTenantId(), so inserts that omit it are still stamped with a
                // tenant. Any schema change must be made in both strings and in the MS Access DDL
                // further down. The primary key name strips "dbo.", so AttendanceLogs_X gives
                // PK_AttendanceLogs_X.
                SQLQueryCreateTable = "CREATE TABLE dbo." + TableName + "( AttendanceLogId int IDENTITY(1,1) NOT NULL,	AttendanceDate datetime NOT NULL,	EmployeeId int NOT NULL,	InTime nvarchar(255) NULL,	InDeviceId nvarchar(255) NULL,	OutTime nvarchar(255) NULL,	OutDeviceId nvarchar(255) NULL,	Duration float NOT NULL,	LateBy int NOT NULL,	EarlyBy int NOT NULL,	IsOnLeave int NOT NULL,	LeaveTypeId int NULL,	LeaveTypeId2 int NULL,	LeaveStatus2 float NULL,	LeaveType nvarchar(50) NULL,	LeaveDuration float NULL,	LeaveStatus float NULL,	LeaveRemarks nvarchar(4000) NULL,	IsonSpecialOff int NOT NULL,	SpecialOffType nvarchar(255) NULL,	SpecialOffRemark nvarchar(4000) NULL,	SpecialOffDuration int NULL,	WeeklyOff int NOT NULL,	Holiday int NOT NULL,	PunchRecords nvarchar(max) NOT NULL,	PunchDirections nvarchar(max) NULL,	PunchDevicesName nvarchar(max) NULL,	ShiftId int NOT NULL,	Present float NOT NULL,	Absent float NOT NULL,	DailyLateLOP float NOT NULL,DailyEarlyLOP float NOT NULL,	DetailedStatus varchar(500) NULL,	Status varchar(255) NOT NULL,	DetailedStatusCode varchar(500) NULL,	StatusCode nvarchar(255) NOT NULL,	P1Status nvarchar(255) NULL,	P2Status nvarchar(255) NULL,	P3Status nvarchar(255) NULL,	OverTime int NOT NULL,	OverTimeE int NOT NULL,	MissedOutPunch int NOT NULL,	MissedInPunch int NULL,	Remarks nvarchar(4000) NULL,	IsOnRestrictedHoliday int NULL,	IsOnCompOff int NULL,	IsPartialDay int NULL,	ReportPunchRecords varchar(4000) NULL,	SMSFlag int NULL,	CompOff float NULL,	EarlyByAdjustment int NULL,	LateByAdjustment int NULL,	ApplicableSession varchar(50) NULL,	LateComEarlygoingAdjustment int NULL,IsOverTimeOverride int NULL,IsPreverseOverTimeOverride int NULL,TotalDuration int Null,OverTime1 int Null,OverTime2 int Null,OverTime3 int Null,ProductionIncentive int Null,ProductionIncentiveHHMM varchar(50) Null,BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),DurationHHMM  varchar(50),AttendanceDateStr   varchar(50),OverTimeHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int,InTimeDateTime DateTime,OutTimeDateTime DateTime,Penalty float,Break1InTime varchar(50),Break1OutTime varchar(50),InTimeTemptature varchar(50),OutTimeTemptature varchar(50),BreakHourDuration int,P1InTime varchar(50),P1OutTime varchar(50),P1Duration int,P2InTime varchar(50),P2OutTime varchar(50),P2Duration int,ComplinFreeInTime Varchar(50),ComplinFreeTotalDurationInHHMM Varchar(50)	,ComplinFreeOutTime	 Varchar(50),ComplinFreeDuration	int,WeeklyOff_ComplianceFree int,Holiday_ComplianceFree int,ComplinFreeLateBy	int,ComplinFreeEarlyBy	int,ComplinFreePunchDirections	Varchar(3900),ComplinFreePunchRecords		Varchar(3900),ComplinFreeDetailedStatus		 Varchar(50),ComplinFreeStatus		 Varchar(50),ComplinFreeDetailedStatusCode		 Varchar(50),ComplinFreeStatusCode	 Varchar(50),ComplinFreeOverTime1	int,ComplinFreeOverTime2	int,ComplinFreeOverTime	int,ComplinFreeInTimeDateTime DateTime,ComplinFreeOutTimeDateTime	DateTime,ComplinFreeDurationHHMM		 Varchar(50),ComplinFreeOverTimeHHMM		 Varchar(50),ComplinFreeOverTime3 int,ComplinLateGoingInHHMM 	 Varchar(50),ComplinEarlyComingInHHMM 	 Varchar(50),ComplinReportPunchRecords		Varchar(3900),LastUpdatedOn DateTime,LastAttendanceCalculatedFrom varchar(240),ActualHourWorked varchar(50),ActualHourOutTime varchar(50),ActualHourInTime varchar(50),IsSuccessAttendanceAPI int,AttendanceAPIResponseText  varchar(3000),LastSyncWithHRMS DateTime,OTProductionIncentive int,ComplinFreeTotalDuration int,TenantId int NOT NULL Default ([dbo].[fn_CurrentTenantId]())  CONSTRAINT [PK_" + TableName.Replace("dbo.", "") + "] PRIMARY KEY CLUSTERED (	[AttendanceLogId] ASC))";
                // Runs the table creation on its own. The policy statement that follows needs the
                // TenantId column to already exist.
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // Registers the new table with TenantSecurityPolicy twice, using the same
                // dbo.fn_TenantPredicate(TenantId). The FILTER predicate hides rows on reads. The
                // BLOCK ... AFTER INSERT predicate rejects inserted rows that the predicate does
                // not accept.
                SQLQueryCreateTable = "ALTER SECURITY POLICY TenantSecurityPolicy ADD FILTER PREDICATE dbo.fn_TenantPredicate(TenantId) ON dbo." + TableName + ", ADD BLOCK PREDICATE dbo.fn_TenantPredicate(TenantId) ON dbo." + TableName + " AFTER INSERT;";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // The index name has the table name appended, while the two later indexes use
                // fixed names. SQL Server only requires index names to be unique within a table,
                // so the fixed names are valid on every table. TenantId leads the key here,
                // matching the column the security predicate filters on. The INCLUDE list must
                // name only columns that exist in the CREATE TABLE above.
                SQLQueryCreateTable = "CREATE  NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (TenantId asc,EmployeeId ASC,AttendanceDate ASC) INCLUDE (AttendanceLogId,P1Status,P2Status,P3Status,DeductedBreakDuration,OverTimeHHMM,Remarks,DetailedStatus,InTime,ispartialday,IsonSpecialOff,Status,IsOnRestrictedHoliday,IsOverTimeOverride,Duration,TotalDuration,InTimeDateTime,LeaveType,LeaveTypeId,LeaveTypeId2,Present,CompOff,LateBy,EarlyBy,LateComEarlygoingAdjustment,EarlyByAdjustment,LateByAdjustment,Absent,IsOnLeave,OverTime,overtimeE,OverTime1,OverTime2,OverTime3,DetailedStatusCode,WeeklyOff,Holiday,OutTimeDateTime,OutTime,BeginTime,EndTime,ReportPunchRecords,ShiftId,StatusCode,MissedInPunch,MissedOutPunch,LeaveStatus,LeaveStatus2,IsOnCompOff,ShiftDuration,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration,AttendanceDateStr,TotalDurationInHHMM)";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // Same index as the non-RLS branch, but keyed on (TenantId, AttendanceDate) rather
                // than AttendanceDate alone.
                SQLQueryCreateTable = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_IsonSpecialOff_StatusCode]ON [dbo].[" + TableName + "] (TenantId,[AttendanceDate])INCLUDE ([EmployeeId],[IsonSpecialOff],[StatusCode])";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // Keyed on TenantId followed by the same five columns the non-RLS version uses.
                SQLQueryCreateTable = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_AttendanceDate_EarlyBy_LateBy_DetailedStatusCode]ON [dbo].[" + TableName + "] (TenantId,EmployeeId,AttendanceDate,EarlyBy,LateBy,DetailedStatusCode)";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);
            }
            else
            {
                // Same columns as the RLS schema but with no TenantId column. Rows in this table
                // are therefore not separated by tenant at the database level.
                SQLQueryCreateTable = "CREATE TABLE dbo." + TableName + "( AttendanceLogId int IDENTITY(1,1) NOT NULL,	AttendanceDate datetime NOT NULL,	EmployeeId int NOT NULL,	InTime nvarchar(255) NULL,	InDeviceId nvarchar(255) NULL,	OutTime nvarchar(255) NULL,	OutDeviceId nvarchar(255) NULL,	Duration float NOT NULL,	LateBy int NOT NULL,	EarlyBy int NOT NULL,	IsOnLeave int NOT NULL,	LeaveTypeId int NULL,	LeaveTypeId2 int NULL,	LeaveStatus2 float NULL,	LeaveType nvarchar(50) NULL,	LeaveDuration float NULL,	LeaveStatus float NULL,	LeaveRemarks nvarchar(4000) NULL,	IsonSpecialOff int NOT NULL,	SpecialOffType nvarchar(255) NULL,	SpecialOffRemark nvarchar(4000) NULL,	SpecialOffDuration int NULL,	WeeklyOff int NOT NULL,	Holiday int NOT NULL,	PunchRecords nvarchar(max) NOT NULL,	PunchDirections nvarchar(max) NULL,	PunchDevicesName nvarchar(max) NULL,	ShiftId int NOT NULL,	Present float NOT NULL,	Absent float NOT NULL,	DailyLateLOP float NOT NULL,DailyEarlyLOP float NOT NULL,	DetailedStatus varchar(500) NULL,	Status varchar(255) NOT NULL,	DetailedStatusCode varchar(500) NULL,	StatusCode nvarchar(255) NOT NULL,	P1Status nvarchar(255) NULL,	P2Status nvarchar(255) NULL,	P3Status nvarchar(255) NULL,	OverTime int NOT NULL,	OverTimeE int NOT NULL,	MissedOutPunch int NOT NULL,	MissedInPunch int NULL,	Remarks nvarchar(4000) NULL,	IsOnRestrictedHoliday int NULL,	IsOnCompOff int NULL,	IsPartialDay int NULL,	ReportPunchRecords varchar(4000) NULL,	SMSFlag int NULL,	CompOff float NULL,	EarlyByAdjustment int NULL,	LateByAdjustment int NULL,	ApplicableSession varchar(50) NULL,	LateComEarlygoingAdjustment int NULL,IsOverTimeOverride int NULL,IsPreverseOverTimeOverride int NULL,TotalDuration int Null,OverTime1 int Null,OverTime2 int Null,OverTime3 int Null,ProductionIncentive int Null,ProductionIncentiveHHMM varchar(50) Null,BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),DurationHHMM  varchar(50),AttendanceDateStr   varchar(50),OverTimeHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int,InTimeDateTime DateTime,OutTimeDateTime DateTime,Penalty float,Break1InTime varchar(50),Break1OutTime varchar(50),InTimeTemptature varchar(50),OutTimeTemptature varchar(50),BreakHourDuration int,P1InTime varchar(50),P1OutTime varchar(50),P1Duration int,P2InTime varchar(50),P2OutTime varchar(50),P2Duration int,ComplinFreeInTime Varchar(50),ComplinFreeTotalDurationInHHMM Varchar(50)	,ComplinFreeOutTime	 Varchar(50),ComplinFreeDuration	int,WeeklyOff_ComplianceFree int,Holiday_ComplianceFree int,ComplinFreeLateBy	int,ComplinFreeEarlyBy	int,ComplinFreePunchDirections	Varchar(3900),ComplinFreePunchRecords		Varchar(3900),ComplinFreeDetailedStatus		 Varchar(50),ComplinFreeStatus		 Varchar(50),ComplinFreeDetailedStatusCode		 Varchar(50),ComplinFreeStatusCode	 Varchar(50),ComplinFreeOverTime1	int,ComplinFreeOverTime2	int,ComplinFreeOverTime	int,ComplinFreeInTimeDateTime DateTime,ComplinFreeOutTimeDateTime	DateTime,ComplinFreeDurationHHMM		 Varchar(50),ComplinFreeOverTimeHHMM		 Varchar(50),ComplinFreeOverTime3 int,ComplinLateGoingInHHMM 	 Varchar(50),ComplinEarlyComingInHHMM 	 Varchar(50),ComplinReportPunchRecords		Varchar(3900),LastUpdatedOn DateTime,LastAttendanceCalculatedFrom varchar(240),ActualHourWorked varchar(50),ActualHourOutTime varchar(50),ActualHourInTime varchar(50),IsSuccessAttendanceAPI int,AttendanceAPIResponseText  varchar(3000),LastSyncWithHRMS DateTime,OTProductionIncentive int,ComplinFreeTotalDuration int  CONSTRAINT [PK_" + TableName.Replace("dbo.", "") + "] PRIMARY KEY CLUSTERED (	[AttendanceLogId] ASC))";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // Same INCLUDE list as the RLS index, with the key reduced to (EmployeeId,
                // AttendanceDate) because there is no TenantId column.
                SQLQueryCreateTable = "CREATE  NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC,AttendanceDate ASC) INCLUDE (AttendanceLogId,P1Status,P2Status,P3Status,DeductedBreakDuration,OverTimeHHMM,Remarks,DetailedStatus,InTime,ispartialday,IsonSpecialOff,Status,IsOnRestrictedHoliday,IsOverTimeOverride,Duration,TotalDuration,InTimeDateTime,LeaveType,LeaveTypeId,LeaveTypeId2,Present,CompOff,LateBy,EarlyBy,LateComEarlygoingAdjustment,EarlyByAdjustment,LateByAdjustment,Absent,IsOnLeave,OverTime,overtimeE,OverTime1,OverTime2,OverTime3,DetailedStatusCode,WeeklyOff,Holiday,OutTimeDateTime,OutTime,BeginTime,EndTime,ReportPunchRecords,ShiftId,StatusCode,MissedInPunch,MissedOutPunch,LeaveStatus,LeaveStatus2,IsOnCompOff,ShiftDuration,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration,AttendanceDateStr,TotalDurationInHHMM)";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // Keyed only on AttendanceDate, with EmployeeId, IsonSpecialOff and StatusCode
                // carried as included columns.
                SQLQueryCreateTable = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_IsonSpecialOff_StatusCode]ON [dbo].[" + TableName + "] ([AttendanceDate])INCLUDE ([EmployeeId],[IsonSpecialOff],[StatusCode])";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // A plain composite key with no included columns.
                SQLQueryCreateTable = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_AttendanceDate_EarlyBy_LateBy_DetailedStatusCode]ON [dbo].[" + TableName + "] (EmployeeId,AttendanceDate,EarlyBy,LateBy,DetailedStatusCode)";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);
            }
        }

        /// <summary>
        /// Recovery handler for a query that failed with ex. ex must be non-null because its
        /// Message is read straight away. There are three outcomes. A missing-table error creates
        /// the table and re-runs SQLQuery. A deadlock-victim error returns silently without
        /// retrying. Any other error is rethrown as a new plain Exception that carries only the
        /// original message text. A blank SQLQuery still gets the table created; only the re-run is
        /// skipped.
        /// </summary>
        public void CheckExistenceOfTable(string TableName, string SQLQuery, Exception ex, string CloudAccountName)
        {
            // All three conditions must hold. The message must name a missing AttendanceLogs_
            // object, the global DatabaseType must be exactly "SQL Server", and the message must
            // contain this TableName without "dbo.", compared case-insensitively. For example,
            // "Invalid object name 'AttendanceLogs_X'" with TableName "dbo.AttendanceLogs_X"
            // matches on "attendancelogs_x". The case-sensitive first check does not match if the
            // message uses different casing.
            if (ex.Message.Contains("Invalid object name 'AttendanceLogs_") && DatabaseGlobal.DatabaseType == "SQL Server" && ex.Message.ToLower().Contains(TableName.Replace("dbo.", "").ToLower()))
            {
                // Goes through CreateSQLServerTable, so the RLS-or-plain choice and all the index
                // creation happen here too.
                CreateSQLServerTable(TableName, CloudAccountName);

                // The failed statement is re-executed only once, directly, and not through this
                // handler again. If it fails a second time, that error reaches the caller without
                // another recovery attempt.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                    eTime_ExecuteNonQuery(SQLQuery, CloudAccountName);
            }
            else if (ex.Message.Contains("cannot find the input table or query 'AttendanceLogs_") && DatabaseGlobal.DatabaseType == "MS Access")
            {
                // The Access version uses Jet types in place of SQL Server ones: AUTOINCREMENT for
                // the identity, YesNo for several int flags, Memo for nvarchar(max) and
                // 4000-length text, and Long or Number for numeric columns. The constraint is
                // named TableName + "_PK". TenantId is a plain nullable int with no default.
                // Unlike the SQL Server branch, this check does not compare the table name in the
                // message with TableName, and it creates no secondary indexes.
                string SQLQueryCreateTable = "CREATE TABLE " + TableName + "( AttendanceLogId AUTOINCREMENT Not Null,	AttendanceDate datetime,	EmployeeId Long,	InTime text(255),	InDeviceId Long,	OutTime text(255),	OutDeviceId Long,	Duration float,	LateBy Long,	EarlyBy Long,	IsOnLeave YesNo,	LeaveTypeId Long,	LeaveTypeId2 Long,	LeaveType text(50),	LeaveDuration Number,	LeaveStatus2 Number,	LeaveStatus Number,	LeaveRemarks Memo,	IsonSpecialOff YesNo,	SpecialOffType text(255),	SpecialOffRemark Memo,	SpecialOffDuration Long,	WeeklyOff Long,	Holiday Long,	PunchRecords Memo,	PunchDirections Memo,	PunchDevicesName Memo,	ShiftId Long,	Present Number,	Absent Number,	DailyLateLOP Number,DailyEarlyLOP Number,	DetailedStatus text(255),	Status text(255),	DetailedStatusCode text(255),	StatusCode text(255),	P1Status text(255),	P2Status text(255),	P3Status text(255),	OverTime Long,	OverTimeE Long,	MissedOutPunch YesNo,	MissedInPunch YesNo,	Remarks Memo,	IsOnRestrictedHoliday YesNo,	IsOnCompOff YesNo,	IsPartialDay YesNo,	ReportPunchRecords Memo,	SMSFlag YesNo,	CompOff Number,	EarlyByAdjustment Number,	LateByAdjustment Number,	OverTime1 Number,	OverTime2 Number,	OverTime3 Number,ProductionIncentive Number,ProductionIncentiveHHMM text(50),	ApplicableSession text(50),	LateComEarlygoingAdjustment Number,IsOverTimeOverride Number,IsPreverseOverTimeOverride Number,TotalDuration Long,BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),DurationHHMM  text(50),AttendanceDateStr   text(50),OverTimeHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number,InTimeDateTime DateTime,OutTimeDateTime DateTime,Penalty Number,ComplinFreeInTime Text(50),ComplinFreeTotalDurationInHHMM Text(50)	,ComplinFreeOutTime	 Text(50),ComplinFreeDuration	int,ComplinFreeLateBy	int,WeeklyOff_ComplianceFree int,Holiday_ComplianceFree int,ComplinFreeEarlyBy	int,ComplinFreePunchDirections	Text,ComplinFreePunchRecords		Text,ComplinFreeDetailedStatus		 Text(50),ComplinFreeStatus		 Text(50),ComplinFreeDetailedStatusCode		 Text(50),ComplinFreeStatusCode	 Text(50),ComplinFreeOverTime1	int,ComplinFreeOverTime2	int,ComplinFreeOverTime	int,ComplinFreeInTimeDateTime DateTime,ComplinFreeOutTimeDateTime	DateTime,ComplinFreeDurationHHMM		 Text(50),ComplinFreeTotalDuration int,P1InTime Text(50),ComplinFreeOverTimeHHMM		 Text(50),P1OutTime Text(50),P1Duration int,P2InTime Text(50),P2OutTime Text(50),P2Duration int,ComplinFreeOverTime3 int,ComplinLateGoingInHHMM 	 Text(50),ComplinEarlyComingInHHMM 	 Text(50),ComplinReportPunchRecords		Text,LastUpdatedOn DateTime,LastAttendanceCalculatedFrom Text(240),ActualHourOutTime Text(50),ActualHourInTime Text(50),ActualHourWorked Text(50),InTimeTemptature Text(50),Break1InTime text(50),Break1OutTime text(50),BREAKHOURDURATION int,OutTimeTemptature Text(50),IsSuccessAttendanceAPI int, AttendanceAPIResponseText varchar(3000),LastSyncWithHRMS DateTime,OTProductionIncentive Number,TenantId int,Constraint " + TableName + "_PK Primary Key (AttendanceLogId))";
                eTime_ExecuteNonQuery(SQLQueryCreateTable, CloudAccountName);

                // Same conditional re-run as the SQL Server branch. If neither missing-table
                // branch matches, the next check compares the upper-cased message with the
                // deadlock-victim phrase. A match is swallowed, so the caller gets neither the
                // retried result nor an error.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                    eTime_ExecuteNonQuery(SQLQuery, CloudAccountName);
            }
            else if (!ex.Message.ToUpper().Contains("COMMUNICATION BUFFER RESOURCES WITH ANOTHER PROCESS AND HAS BEEN CHOSEN AS THE DEADLOCK VICTIM"))
                throw new Exception(ex.Message);
        }
    }
}
