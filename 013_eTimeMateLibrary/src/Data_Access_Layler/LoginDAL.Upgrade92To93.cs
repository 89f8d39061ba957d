/*
 * Upgrades an existing database's schema and seed data from release 9.2 to release 9.3 of the
 * suite, as one step of the LoginDAL partial class built on the DatabaseGlobal base. A single
 * private method first checks the version string on the MasterDetail object passed by reference.
 * It then picks one of three SQL dialects from the static DatabaseGlobal.DatabaseType and runs a
 * fixed sequence of ALTER TABLE, CREATE TABLE, trigger and INSERT statements through the inherited
 * eTime_ExecuteNonQuery, eTime_ExecuteNonQueryWithTryCatch and eTime_ExecuteScalarInt helpers.
 * Many steps can be run again on a partly upgraded database: seed rows are guarded by count or
 * existence queries, and dependent statements share try blocks that stop at the first exception.
 * After the dialect branch, the new version is written both to MasterSettings and to the passed
 * object, so a caller holding that object sees 9.3 without rereading the database.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.OleDb;

using System.Web.Mvc;
using System.Data.SqlClient;
using System.Security.Authentication;
using eTimeMate_Library.ClassObj;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using ClosedXML.Excel;
using System.Security.Cryptography;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
                /// <summary>
                /// Does work only when objMasterDetail.Version contains the text Smart Office Suite
                /// 9.2; for any other version it skips straight to the return. The returned string
                /// is empty on every path, so callers learn about the upgrade only through the
                /// database and through objMasterDetail.Version, which the ref parameter lets this
                /// method overwrite in the caller's variable. Statements run one at a time in the
                /// order written, and this method opens no transaction around them, so an exception
                /// partway leaves every earlier change in place.
                /// </summary>
                private string OfficueSuite92to93(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            // Reused for every statement: each assignment replaces the previous SQL text, so the
            // string handed to a helper is always the one assigned just above that call.
            string tmpQry = string.Empty;

            // Contains is an ordinal, case-sensitive substring test, so a version string with
            // extra text after Smart Office Suite 9.2 still matches, while a lowercase spelling
            // does not. If Version is null, Contains throws a NullReferenceException before any
            // SQL runs. Once the final update writes 9.3, this test fails on later calls and the
            // whole body is skipped.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.2"))
            {
                // The first two dialect names are compared with == and must match exactly,
                // including case. Only the Oracle test lowercases the value first, and that
                // ToLower call throws a NullReferenceException if DatabaseType is null, whereas
                // the two == comparisons simply return false for null.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {

                    // Permission 105 is inserted only when the count of rows with that id is 0, so
                    // running the upgrade twice leaves a single row. The count query is not inside
                    // a try block, so any exception it raises ends the method before the version
                    // is updated. The Oracle branch below has no matching permission step.
                    tmpQry = "Select count(*) from Permissions where PermissionId=105";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "Insert into Permissions(PermissionId,Permission,ParentId) values(105,'Payroll',0)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    // Access DDL here uses Number, float, Text(n), Memo and AutoIncrement. The SQL
                    // Server branch uses int, Decimal, varchar and Identity for the same columns,
                    // and the Oracle branch uses NUMBER, VARCHAR2, DATE and triggers.
                    tmpQry = "alter table AttendanceLogs Add OverTime3 Number";
                    // Schema changes go through the WithTryCatch helper and are not wrapped in a
                    // local try block. What happens when the column already exists on a rerun is
                    // therefore decided inside that helper, not here.
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // In Access SQL, float is a double-precision column. The SQL Server branch
                    // declares the same column as Decimal(10,0), and the Oracle branch does not
                    // add it.
                    tmpQry = "alter table PRoll_EmployeeFBPMonthly Add YearlyActualAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table Categories Add IsMoreThan24Hours int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add ConstructionCompletionDate DateTime,PosessionDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Text(n) sets the maximum length in characters: the landlord name holds up to
                    // 100 characters, the PAN number up to 50 and the address up to 240.
                    tmpQry = "alter table Proll_EmployeeMonthlyRentPaid Add LanlordName Text(100),LanlordPANNumber Text(50),LanlordAddress Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add IsJointLoan int,InterestPaidDuringYearJointApplicant float,ContributionPer float,JointOwnerName text(50),JointOwnerRelationShip text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Because the ALTER and the UPDATE share one try block, an exception from
                    // adding IsThirdPartyFormat, for instance because the column is already there,
                    // jumps past the UPDATE into the empty catch. As a result, existing
                    // IsThirdPartyFormat values are not reset to 0 on a rerun. On the first run,
                    // the new column is filled with 0 for every existing row.
                    try
                    {
                        tmpQry = "alter table CustomizeFormatSettings Add IsThirdPartyFormat int";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "Update CustomizeFormatSettings set IsThirdPartyFormat =0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }


                    // Each of these three report columns has its own statement, so the database
                    // applies or rejects each one separately rather than all three together.
                    tmpQry = "alter table ExcelAttendanceLogs_Report Add FieldSeprator Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table ExcelAttendanceLogs_Report Add FileExtention Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    tmpQry = "alter table ExcelAttendanceLogs_Report Add AttDateFormat Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // One ALTER adds three columns: a Number, a DateTime and a Text(50). The SQL
                    // Server and Oracle branches add the same three columns with their own types.
                    tmpQry = "alter table DataCollectorService Add SendSMSIsEarlyBy Number, SendSMSEarlyLastRun DateTime, SendSMSEarlyByScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // WorkCodeId is an AutoIncrement counter, so Access assigns it on insert. The
                    // SQL Server branch uses Identity(1,1) and the Oracle branch a MAX-plus-one
                    // trigger to number the same column.
                    tmpQry = "create table WorkCodes ( WorkCodeId  AutoIncrement Not Null,WorkCodeSName Text(50),WorkCodeFName Text(50), Description Text(200))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "create table CanteenItems ( CanteenItemId AutoIncrement Not Null,CanteenItemCode Text(50),CanteenItemName Text(50), EmployeeContribution float, EmployerContribution float)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // BeginTime and EndTime are Text(50) rather than DateTime, so any comparison
                    // made on them in SQL is a string comparison. CanteenItemId is a plain int
                    // with no declared link to CanteenItems.
                    tmpQry = "create table CanteenTimings (CanteenTimingId AutoIncrement Not Null, CanteenTimingName Text(50), CanteenTimingShortName Text(50), BeginTime Text(50), EndTime Text(50), CanteenItemId int)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "create table PRoll_EmployeeEarnedGrossArrear (EmployeeEarnedGrossArrearId AutoIncrement Not Null, EmployeeId int, SalaryMonthYear DateTime, SalaryHeadAmount float, SalaryHeadId int)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // In this branch, only this table and SAPCheckDuplicate declare a primary key
                    // on their counter column. The leading spaces in the SQL text make no
                    // difference to the engine.
                    tmpQry = "  create table EmployeeOTApproved(EmployeeOTApprovedId AUTOINCREMENT Not Null Primary key,  AttendanceDate DateTime,EmployeeId int,OverTime int,ActualOverTime int,Remarks Text(200),ManagerRemarks Text(200),AppliedDate DateTime,IsApproved int,ApprovedDate DateTime,ApprovedBy Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Memo columns take long text without the length limit that Text(n) imposes,
                    // for the subject, body and signature of the reminder.
                    tmpQry = "create table ManagerReminderSettings(	ManagerReminderSubject Memo ,ManagerReminderBody Memo ,ManagerReminderSignature Memo)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // The default reminder row is inserted only when the table is empty, so a
                    // rerun, or a table that already holds an edited row, keeps its content and
                    // gets no second row. This count query has no try block around it, so any
                    // exception it raises ends the method before the version is written.
                    tmpQry = "Select Count(*) from ManagerReminderSettings";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "Insert into ManagerReminderSettings (ManagerReminderSubject,ManagerReminderBody,ManagerReminderSignature) Values ('Pending Approval Reminder Mail','There are Pending Approval remaining in your portal. Please Login and Approve/Decline the request','Admin')";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    tmpQry = "alter table Categories Add IsRoundDownOTtoNearestHour int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table Categories Add MinAllowedOutDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Latitude and longitude are stored as Text(50), not as numbers, so numeric
                    // use of them needs a conversion after reading.
                    tmpQry = "create table EmployeeWatchGeoLocation (EmployeeWatchGeoLocationId AutoIncrement Not Null, EmployeeId int, Lattitude Text(50), Longitude Text(50),LastUpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table Categories Add IsRoundDownOTtoNearestHour int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // A matching row makes this query return 1, and the block runs only when
                    // eTime_ExecuteScalarInt returns 0. Besides adding the BackgroundTracking row,
                    // the block adds the two null-value columns on ExcelAttendanceLogs_Report and
                    // creates SAPCheckDuplicate. Those two schema changes therefore happen only on
                    // a database that had no BackgroundTracking row yet. The Oracle branch adds
                    // the columns unconditionally and creates no SAPCheckDuplicate table.
                    tmpQry = "select 1 from VisibleInvisibleOpESS where ScreenName='BackgroundTracking'";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        // INSERT with a SELECT of constants adds exactly one row. IsVisible is set
                        // to 0 here, whereas every OptionSettings row below gets 1.
                        tmpQry = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'BackgroundTracking',0";
                        eTime_ExecuteNonQuery(tmpQry, "");

                        // One ALTER adds both null-value columns, each Text(50).
                        tmpQry = "alter table ExcelAttendanceLogs_Report Add AttInTimeFieldNullValue Text(50),AttOutTimeFieldNullValue Text(50)";
                        eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                        // The counter column is an AUTOINCREMENT primary key here. The SQL Server
                        // version of this table has an Identity column and declares no primary
                        // key.
                        tmpQry = "create table SAPCheckDuplicate (SAPCheckDuplicateId AUTOINCREMENT Not Null Primary key, EmployeeCodeInDevice text(50), LogDate DateTime,DeviceId int)";
                        eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    }

                    // Uses the same guarded pattern as BackgroundTracking: one row with IsVisible
                    // 0 for this screen name, added only if the name is absent, so reruns do not
                    // duplicate it.
                    tmpQry = "select 1 from VisibleInvisibleOpESS where ScreenName='CaptureClockInOut'";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CaptureClockInOut',0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    tmpQry = "select 1 from VisibleInvisibleOpESS where ScreenName='UploadLeaveDocument'";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'UploadLeaveDocument',0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    // Stands alone, outside any guard, so whether it succeeds on a rerun depends
                    // only on the helper.
                    tmpQry = "alter table Proll_journalvoucher Add IsShowInOtherExpense int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // CREATE TABLE and all the inserts share one try block. If the CREATE raises
                    // an exception, for instance because OptionSettings already exists, control
                    // jumps to the empty catch before any insert runs. Rows are therefore seeded
                    // only on the run that creates the table, and reruns add no duplicates. The
                    // same jump means an exception from any insert skips every insert after it,
                    // and nothing seeds the skipped rows later.
                    try
                    {
                        tmpQry = "create table OptionSettings(ScreenHeadName Text(200),ScreenName Text(200), IsVisible int)";
                        eTime_ExecuteNonQuery(tmpQry, "");

                        // Thirty-three rows follow, each with IsVisible 1, grouped by
                        // ScreenHeadName: six under Master, one under a single-space head name,
                        // six under LeaveManagement, eleven under Utilities and nine under
                        // ImportExport. The same list is repeated in each dialect branch, so a
                        // screen added to one list appears in the other branches only if it is
                        // added there too.
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','MessageSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','SMSLogs',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','TriggerEmployeeManualSMS',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','MultiShift',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','ShiftRoster',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','LeaveType',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        // PunchMonitor is the one row whose ScreenHeadName is a single space
                        // rather than a named group, so a lookup by head name finds it under ' '.
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( ' ','PunchMonitor',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = " INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeeLeaveManualEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeeLeaveCreditHistory',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','OverrideEmployeeLeaveBalance',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeesRestrictedHolidayEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','AssignEmployeeCompOffAccrual',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeesCompOffEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','BackupLogRecordsfromDB',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','RestoreDeviceLogRecords',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CheckMissedDeviceLogs',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','EmployeeAnnuallyLeaveAccrual',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CustomizeStatusCodeSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CustomHeaderText',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','FetchControllerLogsPage',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','AttMonth',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','ESSOptionSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','EntriesApproverDetails',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','ApproverTransactionDetails',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeShift',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeShiftMonthWise',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeLeaveBalance',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeLeaveEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeOutDoorEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeManualEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeManager',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ExportEmployeeManager',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportBlockUnblockUser',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    // Runs after the OptionSettings block whether or not that block stopped early,
                    // because the empty catch above lets execution continue here.
                    tmpQry = "alter table DataCollectorService Add IsValidateSAPDuplicate int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    tmpQry = "Select count(*) from Permissions where PermissionId=105";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "Insert into Permissions(PermissionId,Permission,ParentId) values(105,'Payroll',0)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    // SQL Server uses int where Access uses Number. This column then exists in all
                    // three dialects.
                    tmpQry = "alter table AttendanceLogs Add OverTime3 int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    // Decimal(10,0) holds whole numbers of up to ten digits, with no digits after
                    // the decimal point.
                    tmpQry = "alter table PRoll_EmployeeFBPMonthly Add YearlyActualAmount Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    tmpQry = "alter table Categories Add IsMoreThan24Hours int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    // Follows the same ALTER-then-UPDATE pairing as the Access branch: if the
                    // ALTER raises an exception, the UPDATE is skipped and existing values stay as
                    // they are.
                    try
                    {
                        tmpQry = "alter table CustomizeFormatSettings Add IsThirdPartyFormat int";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "Update CustomizeFormatSettings set IsThirdPartyFormat =0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    tmpQry = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add ConstructionCompletionDate DateTime,PosessionDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // These three landlord columns use nvarchar, which stores Unicode text. The
                    // other new text columns in this branch use varchar.
                    tmpQry = "alter table Proll_EmployeeMonthlyRentPaid Add LanlordName nvarchar(100),LanlordPANNumber nvarchar(50),LanlordAddress nvarchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Decimal(10,2) for ContributionPer allows values up to 99999999.99, and
                    // Decimal(12,2) for the interest amount allows up to 9999999999.99. Both keep
                    // two digits after the point.
                    tmpQry = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add IsJointLoan int,ContributionPer Decimal(10,2),InterestPaidDuringYearJointApplicant Decimal(12,2),JointOwnerName varchar(50),JointOwnerRelationShip varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    tmpQry = "alter table ExcelAttendanceLogs_Report Add FieldSeprator varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table ExcelAttendanceLogs_Report Add FileExtention varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    tmpQry = "alter table ExcelAttendanceLogs_Report Add AttDateFormat varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table DataCollectorService Add SendSMSIsEarlyBy int, SendSMSEarlyLastRun DateTime, SendSMSEarlyByScheduledTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Every CREATE TABLE in this branch names the dbo schema, while the ALTER
                    // TABLE statements use bare names and resolve through the connection's default
                    // schema. Identity(1,1) starts numbering at 1 and steps by 1 for each inserted
                    // row.
                    tmpQry = "create table dbo.WorkCodes ( WorkCodeId int Identity(1,1),WorkCodeSName varchar(50),WorkCodeFName varchar(50), Description varchar(200))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "create table dbo.CanteenItems ( CanteenItemId int Identity(1,1),CanteenItemCode varchar(50),CanteenItemName varchar(50), EmployeeContribution float, EmployerContribution float)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Unlike the Access branch, this branch does not create
                    // ManagerReminderSettings before counting its rows, so the count relies on the
                    // table already being present. This call has no try block around it.
                    tmpQry = "Select Count(*) from ManagerReminderSettings";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "Insert into ManagerReminderSettings (ManagerReminderSubject,ManagerReminderBody,ManagerReminderSignature) Values ('Pending Approval Reminder Mail','There are Pending Approval remaining in your portal. Please Login and Approve/Decline the request','Admin')";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    tmpQry = "create table dbo.CanteenTimings (CanteenTimingId int Identity(1,1), CanteenTimingName varchar(50), CanteenTimingShortName varchar(50), BeginTime varchar(50), EndTime varchar(50), CanteenItemId int)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // SalaryHeadAmount is Decimal(12,2) here, which holds up to 9999999999.99. The
                    // Access version of this table uses float.
                    tmpQry = "create table dbo.PRoll_EmployeeEarnedGrossArrear (EmployeeEarnedGrossArrearId int Identity(1,1), EmployeeId int, SalaryMonthYear DateTime, SalaryHeadAmount Decimal(12,2), SalaryHeadId int)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // ManagerRemarks is varchar(500) here against Text(200) in Access, so remarks
                    // between 201 and 500 characters fit only on SQL Server.
                    tmpQry = "create table dbo.EmployeeOTApproved (EmployeeOTApprovedId int  identity(1,1),AttendanceDate DateTime,EmployeeId int,OverTime int,ActualOverTime int,AppliedDate DateTime,Remarks varchar(200),ManagerRemarks varchar(500),IsApproved int,ApprovedDate DateTime,ApprovedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table Categories Add MinAllowedOutDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Created just before its index, which can only be built on a table that
                    // already exists.
                    tmpQry = "create table dbo.EmployeeWatchGeoLocation (EmployeeWatchGeoLocationId int  identity(1,1), EmployeeId int, Lattitude varchar(50), Longitude varchar(50),LastUpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // The nonclustered index is keyed on EmployeeId, and INCLUDE stores Lattitude
                    // and Longitude in its leaf rows. A query that filters by EmployeeId and reads
                    // only those columns can then be answered from the index without touching the
                    // table rows.
                    tmpQry = "CREATE NONCLUSTERED INDEX IX_EmployeeId ON dbo.EmployeeWatchGeoLocation (EmployeeId) INCLUDE (Lattitude,Longitude)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table Categories Add IsRoundDownOTtoNearestHour int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Follows the same guarded block as in the Access branch, with varchar columns
                    // and an Identity key for SAPCheckDuplicate. The block runs only when the
                    // BackgroundTracking row is missing.
                    tmpQry = "select 1 from VisibleInvisibleOpESS where ScreenName='BackgroundTracking'";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'BackgroundTracking',0";
                        eTime_ExecuteNonQuery(tmpQry, "");

                        tmpQry = "alter table ExcelAttendanceLogs_Report Add AttInTimeFieldNullValue varchar(50),AttOutTimeFieldNullValue varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                        tmpQry = "create table dbo.SAPCheckDuplicate (SAPCheckDuplicateId int Identity(1,1), EmployeeCodeInDevice varchar(50), LogDate DateTime,DeviceId int)";
                        eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    }

                    tmpQry = "select 1 from VisibleInvisibleOpESS where ScreenName='CaptureClockInOut'";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CaptureClockInOut',0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    tmpQry = "alter table Categories Add IsRoundDownOTtoNearestHour int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "select 1 from VisibleInvisibleOpESS where ScreenName='UploadLeaveDocument'";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'UploadLeaveDocument',0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    tmpQry = "alter table Proll_journalvoucher Add IsShowInOtherExpense int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    try
                    {
                        // The table is created as dbo.OptionSettings, while the inserts use the
                        // bare name, which reaches the same table when dbo is the connection's
                        // default schema. As in the Access branch, the inserts run only if the
                        // CREATE succeeds.
                        tmpQry = "create table dbo.OptionSettings(ScreenHeadName varchar(200),ScreenName varchar(200), IsVisible int)";
                        eTime_ExecuteNonQuery(tmpQry, "");

                        // Inserts the same 33 rows as the Access branch, in the same order and
                        // with the same head names.
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','MessageSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','SMSLogs',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','TriggerEmployeeManualSMS',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','MultiShift',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','ShiftRoster',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','LeaveType',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( ' ','PunchMonitor',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = " INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeeLeaveManualEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeeLeaveCreditHistory',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','OverrideEmployeeLeaveBalance',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeesRestrictedHolidayEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','AssignEmployeeCompOffAccrual',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeesCompOffEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','BackupLogRecordsfromDB',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','RestoreDeviceLogRecords',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CheckMissedDeviceLogs',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','EmployeeAnnuallyLeaveAccrual',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CustomizeStatusCodeSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CustomHeaderText',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','FetchControllerLogsPage',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','AttMonth',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','ESSOptionSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','EntriesApproverDetails',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','ApproverTransactionDetails',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeShift',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeShiftMonthWise',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeLeaveBalance',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeLeaveEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeOutDoorEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeManualEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeManager',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ExportEmployeeManager',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportBlockUnblockUser',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    tmpQry = "alter table DataCollectorService Add IsValidateSAPDuplicate int";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    // Oracle's ALTER TABLE ADD takes the new columns in parentheses, and
                    // NUMBER(10,0) is used where the other branches use int: whole numbers of up
                    // to ten digits. Names are written in upper case, which is how Oracle stores
                    // unquoted identifiers, so the mixed-case names in later INSERT and UPDATE
                    // statements resolve to the same tables.
                    tmpQry = "alter table ATTENDANCELOGS ADD (OVERTIME3 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    tmpQry = "alter table CATEGORIES ADD (ISMORETHAN24HOURS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                    // CREATE OR REPLACE allows this statement to run again over an existing
                    // trigger without error. Before each insert whose ZONEID is null, the trigger
                    // sets it to the current maximum plus one, and NVL turns the null MAX of an
                    // empty table into 0. For example, an empty table gives 1, and existing ids 1,
                    // 2 and 5 give 6. Rows inserted with an explicit ZONEID keep it. ZONES itself
                    // is not created in this method.
                    tmpQry = "CREATE OR REPLACE TRIGGER  \"TGR_ZONES\"  BEFORE INSERT ON \"ZONES\" FOR EACH ROW  WHEN (NEW.ZONEID IS NULL) BEGIN SELECT (SELECT NVL(MAX(ZONEID),0)+1  FROM ZONES) INTO :NEW.ZONEID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Created before its trigger, because CREATE TRIGGER on a table that does not
                    // exist fails. No table of this name appears in the Access or SQL Server
                    // branches. FLOAT(126) is Oracle's full binary precision for FLOAT.
                    tmpQry = "create table EMPLEAVEENCASHREQUEST(EMPLEAVEENCASHREQUESTID NUMBER(10,0),LEAVETYPEID NUMBER(10,0),EMPLOYEEID NUMBER(10,0),LEAVEYEAR NUMBER(10,0),LEAVEENCASH FLOAT(126),APPLIEDDATE DATE,APPROVEDDECLINEDATE DATE,EMPLOYEEREMARKS VARCHAR2(500),MANAGERREMARKS VARCHAR2(500),APPLICATIONSTATUS VARCHAR2(50))";

                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Uses the same MAX-plus-one numbering as the ZONES trigger, here for
                    // EMPLEAVEENCASHREQUESTID. The quoted names are in upper case, so they match
                    // the unquoted table name created above.
                    tmpQry = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLEAVEENCASHREQUEST\"  BEFORE INSERT ON \"EMPLEAVEENCASHREQUEST\" FOR EACH ROW  WHEN (NEW.EMPLEAVEENCASHREQUESTID IS NULL) BEGIN SELECT (SELECT NVL(MAX(EMPLEAVEENCASHREQUESTID),0)+1  FROM EMPLEAVEENCASHREQUEST) INTO :NEW.EMPLEAVEENCASHREQUESTID FROM   DUAL; END;";

                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Creates CUSTOMIZEFORMATSETTINGS with ISTHIRDPARTYFORMAT already in it and
                    // seeds one default row in the same try block. If the CREATE raises an
                    // exception, such as when the table already exists, the insert is skipped, so
                    // the default row is only ever added together with a newly created table.
                    try
                    {
                        tmpQry = "create table CUSTOMIZEFORMATSETTINGS(ISTHIRDPARTYFORMAT NUMBER(10,0),DATAFIELD1 VARCHAR2(50),DATAFIELD2 VARCHAR2(50),DATAFIELD3 VARCHAR2(50),DATAFIELD4 VARCHAR2(50),DATAFIELD5 VARCHAR2(50),DATAFIELD6 VARCHAR2(50),DATAFIELD7 VARCHAR2(50),DATAFIELD8 VARCHAR2(50),DATAFIELD9 VARCHAR2(50),DATAFIELD1HEADER VARCHAR2(50),DATAFIELD2HEADER VARCHAR2(50),DATAFIELD3HEADER VARCHAR2(50),DATAFIELD4HEADER VARCHAR2(50),DATAFIELD5HEADER VARCHAR2(50),DATAFIELD6HEADER VARCHAR2(50),DATAFIELD7HEADER VARCHAR2(50),DATAFIELD8HEADER VARCHAR2(50),DATAFIELD9HEADER VARCHAR2(50),DATAFIELD1FORMAT VARCHAR2(50),DATAFIELD2FORMAT VARCHAR2(50),DATAFIELD3FORMAT VARCHAR2(50),DATAFIELD4FORMAT VARCHAR2(50),DATAFIELD5FORMAT VARCHAR2(50),DATAFIELD6FORMAT VARCHAR2(50),DATAFIELD7FORMAT VARCHAR2(50),DATAFIELD8FORMAT VARCHAR2(50),DATAFIELD9FORMAT VARCHAR2(50),DATAFIELD1PREFIXTEXT VARCHAR2(50),DATAFIELD2PREFIXTEXT VARCHAR2(50),DATAFIELD3PREFIXTEXT VARCHAR2(50),DATAFIELD4PREFIXTEXT VARCHAR2(50),DATAFIELD5PREFIXTEXT VARCHAR2(50),DATAFIELD6PREFIXTEXT VARCHAR2(50),DATAFIELD7PREFIXTEXT VARCHAR2(50),DATAFIELD8PREFIXTEXT VARCHAR2(50),DATAFIELD9PREFIXTEXT VARCHAR2(50),INTEXT VARCHAR2(50),OUTTEXT VARCHAR2(50),BREAKINTEXT VARCHAR2(50),BREAKOUTTEXT VARCHAR2(50),SHOWHEADER NUMBER(10,0),FILENAMEFORMAT VARCHAR2(50),ISPREFIX NUMBER(10,0),PREFIXTEXT VARCHAR2(50),FILEEXTENSION VARCHAR2(50),FIELDSEPARATOR VARCHAR2(50),EMPCODESUFFIXTEXT VARCHAR2(50),EMPDCODESUFFIXTEXT VARCHAR2(50),CREATEFILELASTDOWNLOAD NUMBER(10,0),LASTLOGDOWNLOADDATE DATE,ISCOFIRSTLATPUNCH NUMBER(10,0))";
                        eTime_ExecuteNonQuery(tmpQry, "");

                        // The column list names 47 of the table's 61 columns, and the VALUES list
                        // supplies one value for each, with ISTHIRDPARTYFORMAT first as 0.
                        // EMPCODESUFFIXTEXT, EMPDCODESUFFIXTEXT, CREATEFILELASTDOWNLOAD,
                        // LASTLOGDOWNLOADDATE and ISCOFIRSTLATPUNCH are not listed and stay NULL.
                        // The nine empty-string prefix texts are also stored as NULL, since Oracle
                        // treats an empty string as NULL.
                        tmpQry = "insert into CustomizeFormatSettings(ISTHIRDPARTYFORMAT, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }


                    // On a run that just created the table above, ISTHIRDPARTYFORMAT already
                    // exists, and Oracle rejects adding it again. If that error reaches this try
                    // block, the UPDATE is skipped, and the seeded row already holds 0. For a
                    // table that existed before this upgrade without the column, the ALTER adds it
                    // and the UPDATE sets every row to 0.
                    try
                    {
                        tmpQry = "alter table CUSTOMIZEFORMATSETTINGS ADD (ISTHIRDPARTYFORMAT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "Update CustomizeFormatSettings set IsThirdPartyFormat =0";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    // These are the same three report columns as in the other branches, added one
                    // statement each, with VARCHAR2(50) for text.
                    tmpQry = "alter table EXCELATTENDANCELOGS_REPORT ADD (FIELDSEPRATOR VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table EXCELATTENDANCELOGS_REPORT ADD (FILEEXTENTION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table EXCELATTENDANCELOGS_REPORT ADD (ATTDATEFORMAT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Oracle's DATE type holds the time of day to the second, so it covers what
                    // the DateTime columns hold in the other branches.
                    tmpQry = "alter table DATACOLLECTORSERVICE ADD (SENDSMSISEARLYBY NUMBER(10,0), SENDSMSEARLYLASTRUN DATE, SENDSMSEARLYBYSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // WORKCODEID is a plain NUMBER(10,0) with no generated default. The trigger
                    // created next is what numbers new rows, and it must follow the CREATE TABLE.
                    tmpQry = "create table WORKCODES( WORKCODEID NUMBER(10,0),WORKCODESNAME VARCHAR2(50),WORKCODEFNAME VARCHAR2(50), DESCRIPTION VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "CREATE OR REPLACE TRIGGER  \"TGR_WORKCODES\"  BEFORE INSERT ON \"WORKCODES\" FOR EACH ROW  WHEN (NEW.WORKCODEID IS NULL) BEGIN SELECT (SELECT NVL(MAX(WORKCODEID),0)+1  FROM WORKCODES) INTO :NEW.WORKCODEID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // FLOAT without a precision is Oracle's FLOAT(126), the widest binary
                    // precision the type allows.
                    tmpQry = "create table CANTEENITEMS ( CANTEENITEMID NUMBER(10,0),CANTEENITEMCODE VARCHAR2(50),CANTEENITEMNAME VARCHAR2(50), EMPLOYEECONTRIBUTION FLOAT, EMPLOYERCONTRIBUTION FLOAT)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "CREATE OR REPLACE TRIGGER  \"TGR_CANTEENITEMS\"  BEFORE INSERT ON \"CANTEENITEMS\" FOR EACH ROW  WHEN (NEW.CANTEENITEMID IS NULL) BEGIN SELECT (SELECT NVL(MAX(CANTEENITEMID),0)+1  FROM CANTEENITEMS) INTO :NEW.CANTEENITEMID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // As in the SQL Server branch, ManagerReminderSettings is not created here
                    // before its rows are counted. This call has no try block around it.
                    tmpQry = "Select Count(*) from ManagerReminderSettings";
                    if (eTime_ExecuteScalarInt(tmpQry, "") == 0)
                    {
                        tmpQry = "Insert into ManagerReminderSettings (ManagerReminderSubject,ManagerReminderBody,ManagerReminderSignature) Values ('Pending Approval Reminder Mail','There are Pending Approval remaining in your portal. Please Login and Approve/Decline the request','Admin')";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }

                    tmpQry = "create table CANTEENTIMINGS (CANTEENTIMINGID NUMBER(10,0), CANTEENTIMINGNAME VARCHAR2(50), CANTEENTIMINGSHORTNAME VARCHAR2(50), BEGINTIME VARCHAR2(50), ENDTIME VARCHAR2(50), CANTEENITEMID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "CREATE OR REPLACE TRIGGER  \"TGR_CANTEENTIMINGS\"  BEFORE INSERT ON \"CANTEENTIMINGS\" FOR EACH ROW  WHEN (NEW.CANTEENTIMINGID IS NULL) BEGIN SELECT (SELECT NVL(MAX(CANTEENTIMINGID),0)+1  FROM CANTEENTIMINGS) INTO :NEW.CANTEENTIMINGID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    tmpQry = "alter table CATEGORIES ADD (MINALLOWEDOUTDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Oracle accepts a single added column without parentheses, unlike the
                    // multi-column ADD statements in this branch.
                    tmpQry = "alter table CATEGORIES ADD ISROUNDDOWNOTTONEARESTHOUR NUMBER(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Added unconditionally here, not inside a VisibleInvisibleOpESS check as in
                    // the other two branches. This branch inserts no VisibleInvisibleOpESS rows
                    // and creates no SAPCheckDuplicate table.
                    tmpQry = "alter table EXCELATTENDANCELOGS_REPORT ADD (ATTINTIMEFIELDNULLVALUE VARCHAR2(50),ATTOUTTIMEFIELDNULLVALUE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");

                    // Uses the same create-then-seed try block as the other branches: the 33 rows
                    // are inserted only if the CREATE succeeds, and an exception from any insert
                    // skips the rest.
                    try
                    {
                        // The table and column names are unquoted upper case, so the mixed-case
                        // names in the inserts below fold to the same identifiers.
                        tmpQry = "create table OPTIONSETTINGS(SCREENHEADNAME VARCHAR2(200),SCREENNAME VARCHAR2(200), ISVISIBLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(tmpQry, "");

                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','MessageSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','SMSLogs',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','TriggerEmployeeManualSMS',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','MultiShift',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','ShiftRoster',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Master','LeaveType',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        // Oracle stores an empty string as NULL, but a single space is kept as a
                        // value, so this row's head name is ' ' rather than NULL.
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( ' ','PunchMonitor',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = " INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeeLeaveManualEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeeLeaveCreditHistory',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','OverrideEmployeeLeaveBalance',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeesRestrictedHolidayEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','AssignEmployeeCompOffAccrual',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'LeaveManagement','EmployeesCompOffEntry',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','BackupLogRecordsfromDB',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','RestoreDeviceLogRecords',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CheckMissedDeviceLogs',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','EmployeeAnnuallyLeaveAccrual',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CustomizeStatusCodeSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','CustomHeaderText',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','FetchControllerLogsPage',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','AttMonth',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','ESSOptionSettings',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','EntriesApproverDetails',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'Utilities','ApproverTransactionDetails',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeShift',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeShiftMonthWise',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeLeaveBalance',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeLeaveEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeOutDoorEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeManualEntries',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportEmployeeManager',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ExportEmployeeManager',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                        tmpQry = "INSERT INTO OptionSettings(ScreenHeadName,ScreenName,IsVisible) VALUES ( 'ImportExport','ImportBlockUnblockUser',1)";
                        eTime_ExecuteNonQuery(tmpQry, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    // Sits outside the OptionSettings try block, so it runs even when that block
                    // stopped early.
                    tmpQry = "alter table DATACOLLECTORSERVICE ADD (ISVALIDATESAPDUPLICATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(tmpQry, "");
                }

                // Reached only after the dialect branch finishes, and it runs for any
                // DatabaseType, including one that matched none of the three branches. The UPDATE
                // has no WHERE clause, so every MasterSettings row gets the new version. If an
                // exception escapes any unwrapped call above, this line is never reached, Version
                // stays at 9.2, and the Contains check matches again on the next call.
                tmpQry = "Update MasterSettings set Version='Smart Office Suite 9.3'";
                eTime_ExecuteNonQuery(tmpQry, "");
                // Updating the ref object keeps the caller's copy in step with the database, so
                // later code that tests objMasterDetail.Version on the same object sees 9.3
                // without reloading.
                objMasterDetail.Version = "Smart Office Suite 9.3";
            }
            return "";
        }
    }
}
