/*
 * Upgrades a database in place when its stored version text names release 8.1 or 8.2, then stamps
 * the version as 8.4. The upgrade adds tables, adds columns with back-filled defaults, builds
 * indexes and inserts seed and lookup rows. The one private method of this LoginDAL part picks one
 * of three statement lists by the shared DatabaseType (MS Access, SQL Server or Oracle). It sends
 * each SQL string through eTime_ExecuteNonQuery from the DatabaseGlobal base. Statements are
 * grouped into try blocks with empty catches, so the first failing statement ends only its own
 * block and the next block still runs. The caller's MasterDetail is passed by ref, and its Version
 * is rewritten at the end so a repeated call does not run the steps again.
 */
using System;
using System.Web.Security;
using eTimeMate_Library.ClassObj;
using System.Web;
using eTimeMate;
using System.Data.Common;
using System.Configuration;
using System.IO.Compression;


using System.DirectoryServices;

using System.Linq;
using DocumentFormat.OpenXml.Bibliography;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {

        /// <summary>
        /// Does work only when objMasterDetail.Version contains the 8.1 or 8.2 release text; for
        /// any other version no statement runs and the empty string comes back. IsCloud only
        /// decides whether the fixed administrator row is inserted into SystemUsers in each branch.
        /// On normal completion the method returns the empty string. Its real effects are the
        /// changed database and the Version field of the ref argument, which is set to the 8.4 text
        /// so a second call with the same object no longer matches and does nothing.
        /// </summary>
        private string OfficueSuite81to82(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloud)
        {
            // Reused for every statement in every branch and only ever handed to
            // eTime_ExecuteNonQuery, always together with an empty second argument.
            string strSQL = string.Empty;
            // This is a substring test, so longer version text that contains either release name
            // also qualifies. Version must be non-null, or Contains throws before any statement
            // runs. 8.1 and 8.2 installs take the same path, so an 8.2 database also replays every
            // 8.1 step, and those steps rely on the empty catches when their tables or columns
            // already exist.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.1") || objMasterDetail.Version.Contains("Smart Office Suite 8.2"))
            {
                // Exact, case-sensitive match on the shared DatabaseType, so a value such as "ms
                // access" falls through to the later tests. This branch uses Access SQL:
                // AUTOINCREMENT keys, Text(n) strings, Memo for long text, and Number, Double,
                // Float or YesNo for numbers and flags.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    #region MS Access
                    #region 8.1

                    // Each try is one unit of work: the first statement that throws abandons the
                    // rest of its block, and the empty catch lets the next block start. Here the
                    // ClutureTimeZoneId column and its fill are reached only when the
                    // EmployeesDelegate create before them succeeds.
                    try
                    {
                        // The key is an Access AUTOINCREMENT primary key, so later inserts leave
                        // EmployeeDelegateId out and the engine numbers the rows; the other four
                        // columns are nullable.
                        strSQL = "create table EmployeesDelegate(EmployeeDelegateId   AUTOINCREMENT Not Null Primary key,EmployeeId Int, DelagateEmployeeId Int, FromDate DateTime, ToDate DateTime)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table MasterSettings Add ClutureTimeZoneId int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Setting the new column to 0 right after adding it gives existing
                        // MasterSettings rows a defined value instead of Null; rows inserted later
                        // get whatever their own insert supplies.
                        strSQL = "update MasterSettings set ClutureTimeZoneId =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Both override flags come in a single ALTER in a block of their own, so
                        // whether this succeeds has no effect on the delegate or device steps
                        // around it.
                        strSQL = "alter table AttendanceLogs Add IsPreverseOverTimeOverride int,IsOverTimeOverride int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // Text(50) is the Access string type capped at 50 characters; the stamp
                        // stays Null on existing device rows because no fill follows.
                        strSQL = "alter table Devices Add operationStamp Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Only the Size column is added to UsersFP in this branch; the SQL Server
                        // and Oracle branches also add a BioType column and fill it.
                        strSQL = "alter table UsersFP Add Size Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // The two memo columns hold up to 250 characters each and are filled with
                        // empty strings right after, so existing settings rows read as blank text
                        // rather than Null.
                        strSQL = "alter table MasterSettings Add MemoAllEmpSubject Text(250),MemoAllEmpText Text(250)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update MasterSettings set MemoAllEmpSubject='',MemoAllEmpText=''";
                        eTime_ExecuteNonQuery(strSQL, "");


                        // IsAttShowHeader uses the Access Number type and is back-filled with 1,
                        // which turns the header on for existing settings rows.
                        strSQL = "alter table MasterSettings Add IsAttShowHeader Number";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update MasterSettings set IsAttShowHeader=1";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Only non-cloud installs get the fixed administrator login. The insert is
                        // last in its block, so it runs only when all four MasterSettings
                        // statements before it succeed. Its flag values are passed as the quoted
                        // text '1', and the engine converts them.
                        if (!IsCloud)
                        {
                            strSQL = "Insert into SystemUsers(LoginName,LoginPassword,RoleName,IsAdmin,RecordStatus)values('syletia','<ENCRYPTED_DEFAULT_PASSWORD>','syletia','1','1')";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }

                    }
                    catch (Exception ex)
                    {



                    }
                    #endregion
                    #region 8.2

                    // The 8.2 steps run straight after the 8.1 steps with no further version test,
                    // because both releases enter this branch through the same check.
                    try
                    {
                        // A one-column lookup of employment status names. The two seed rows follow
                        // the create in the same block, so they go in only when the table is new,
                        // and an existing table is not seeded twice.
                        strSQL = "create table EmploymentStatus(Status Text(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Composite index on employee and attendance date, for lookups that filter
                        // on both. If an index of this name already exists, the create throws and
                        // the empty catch absorbs the error.
                        strSQL = "CREATE  INDEX UIX_EmpIdAttDate ON AttendanceLogs (EmployeeId ASC, AttendanceDate ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Creates three log tables one after another, so each create is reached
                        // only if the ones before it succeed. This branch seeds no code rows into
                        // DeviceOperationLogTypes; the SQL Server and Oracle branches insert codes
                        // 0 to 32.
                        strSQL = "create table DeviceOperationLogTypes(OperationLogTypeId AUTOINCREMENT Not Null Primary key, OperationLogTypeCode int , OperationLogTypeName Text(255))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Every data column is NOT NULL, so inserts must supply the log code, the
                        // execution time and the device serial number.
                        strSQL = "create table DeviceOperationLogs(DeviceOperationLogsId   AUTOINCREMENT Not Null Primary key, DeviceOperationLogCode Number not null, DeviceOperationLogExecutedOn DateTime not null, SerialNumber Text(50) not null)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // One row per employee, leave type and automatic allotment time; all three
                        // are required.
                        strSQL = "create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {



                        // Memo columns give the message, user and address fields unbounded text,
                        // unlike the varchar(400) columns of the SQL Server and Oracle versions of
                        // this table.
                        strSQL = "create table AppChangeLog(AppChangeLogId   AUTOINCREMENT Not Null Primary key, ChangeDate DateTime not null, Message Memo not null, ModifiedBy Memo not null, IPAddress Memo not null)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {

                        // Per-category leave rules with no key and no uniqueness constraint, so
                        // the table itself does not stop two rows for the same category and leave
                        // type. YesNo is the Access boolean type.
                        strSQL = "create table LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {


                        // Each credit row needs an employee, a leave type, a credit date, a credit
                        // cycle and the credited amount as a Double.
                        strSQL = "create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // MaxNegativeBalance is added and filled with 0 before the long ALTER at
                        // the end of this block, so existing leave types get a defined limit even
                        // if that later statement fails.
                        strSQL = "alter table LeaveTypes Add MaxNegativeBalance float";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update LeaveTypes set MaxNegativeBalance =0";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Adds thirteen leave-rule columns in one statement. Nothing fills them
                        // afterwards, so existing leave types hold Null in each until someone
                        // edits them.
                        strSQL = "alter table LeaveTypes Add AllotOnMonthDay Text(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,LastLeaveCreditedOn DateTime,AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailAfterDaysEmployment int,AvailFrom Text(50),LeaveTypeEffFrom DateTime,GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int";

                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Kept in a block of its own, so an AllotmentType column that already
                        // exists does not stop the steps around it, and a failure around it does
                        // not stop this one.
                        strSQL = "alter table LeaveTypes Add AllotmentType Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // IsMarkLaEaInWOHO is filled with 1, enabling it on every existing
                        // category. IsConIntrPunchInBreak is added after it and left Null, and
                        // that second add runs only if the first two statements succeed.
                        strSQL = "alter table Categories Add IsMarkLaEaInWOHO int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update Categories set IsMarkLaEaInWOHO =1";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table Categories Add IsConIntrPunchInBreak int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // The datetime pair and the override pair are separate statements in one
                        // block, so if the datetime columns already exist the override ALTER after
                        // them is skipped.
                        strSQL = "alter table AttendanceLogs Add InTimeDateTime DateTime, OutTimeDateTime DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table AttendanceLogs Add IsOverTimeOverride int, IsPreverseOverTimeOverride int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Depends on LeaveAllotmentByCategoryId, which this run creates a few
                        // blocks earlier; on a fresh pass the create and this ALTER succeed in
                        // that order.
                        strSQL = "alter table LeaveAllotmentByCategoryId Add CarryForwardLimit int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Seven uniqueness flags for parallel export are added in one statement
                        // and left Null on existing rows.
                        strSQL = "alter table ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int,IsEmpCodeUnique int,IsLogDateUnique int,IsLogTimeUnique int,IsLogDateTimeUnique int,IsRFIDUnique int,IsRFIDNoWithIssueNoUnique int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Both device columns are added together; existing devices keep Null in
                        // each.
                        strSQL = "alter table Devices Add MasterDeviceId int,CompanyId int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The three identity-number columns on Employees are added only when the
                        // report-format ALTER before them succeeds.
                        strSQL = "alter table ExcelAttendanceLogs_Report Add AttDateFormat Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table Employees Add UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Application status for special entries stays Null on existing rows;
                        // leave entries get a back-filled status further down, but this column
                        // does not.
                        strSQL = "alter table EmployeeSpecialEntries Add ODApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Covers an EmployeeLeaveCreditHistory table that already exists without
                        // CreditedCycle. When the table was just created above, the column is
                        // already there and the catch absorbs the error.
                        strSQL = "alter table EmployeeLeaveCreditHistory Add CreditedCycle DateTime null";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Adds a carry-forward flag and zeroes it, so no existing balance counts
                        // as carried forward.
                        strSQL = "alter table EmployeesLeavesBalance Add  IsLeaveCarryForwarded Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Resets ShiftGroupId to 0 for every employee, with no WHERE clause. It
                        // comes after the carry-forward column add and fill, so it runs only when
                        // those succeed; an install that already has IsLeaveCarryForwarded keeps
                        // its employees' shift groups.
                        strSQL = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Employee snapshots are stored as free Text in EmployeeDetails, one row
                        // per update, keyed by an AUTOINCREMENT id.
                        strSQL = "create table EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Same snapshot layout as the employee history table, keyed by leave type
                        // instead of employee.
                        strSQL = "create table LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The new status column is filled from the existing IsApproved flag, so
                        // older entries read the same way as new ones.
                        strSQL = "alter table EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Mapping: IsApproved 0 gives 'Applied' and 1 gives 'Approved'. Rows whose
                        // IsApproved is Null or any other number match neither update and keep a
                        // Null status.
                        strSQL = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Creates the single settings table for the collector service. Its seed
                        // insert follows in the same block, so the row is added only when the
                        // table is new, and an existing table keeps its own row.
                        strSQL = "create table DataCollectorService(IsExportLogs Number,IsCollectDeviceLogs Number,DeviceLogsScheduledTime Text(100),DeviceLogsLastRun Text(100),DeviceLogsInterval Text(100),ExportDevicelogsPath Text(100),IsFTPUpload int,FTPDeviceLogsPath Text(100),FTPAttendanceLogsPath Text(100),IsProxyEnable int,FTPProxyServer Text(100),FTPProxyPort Text(100),FTPUserName Text(100),FileNameFormat Text(100),IsPrefix int,PrefixText Text(100),FileExtension Text(100),FieldSeparator Text(100),CreateFileLastDownload int,CheckedDeviceIds Memo,IsDownloadOnCloud Number,IsCaptureLogs Number,CheckMisedLogsDays Number)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Seeds device-log collection on, an interval of '30', an empty device
                        // list and 3 days for missed-log checks; every other column starts Null.
                        // The numbers are sent as quoted text and rely on the engine's conversion.
                        strSQL = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // StartFromLastRunForAttLogs gets its own statement ahead of the SMS
                        // group, so it is added even if the longer ALTER fails.
                        strSQL = "alter table DataCollectorService Add StartFromLastRunForAttLogs Number";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Adds four SMS schedules. First-in, last-out and no-punch each get an
                        // on/off flag, a scheduled time and a last-run time; all-in-out gets a
                        // flag, an interval and a last-run time.
                        strSQL = "alter table DataCollectorService Add SendSMSIsFirstIn Number,SendSMSFirstInScheduledTime Text(50),SendSMSForFirstInLastRun DateTime, SendSMSIsLastOut Number,SendSMSLastOutScheduledTime Text(50),SendSMSForLastOutLastRun DateTime, SendSMSIsNoPunches Number,SendSMSNoPunchScheduledTime Text(50),SendSMSForNoPunchLastRun DateTime,SendSMSAllInOut Number,SendSMSInterval Number,SendSMSForAllInOutLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        // Attendance-log export settings mirror the device-log export columns of
                        // the create, each with an Att prefix, plus a schedule and a last-run
                        // time.
                        strSQL = "alter table DataCollectorService Add SendAttendanceLogs Number,SendAttLogLastRun DateTime,SendAttLogSchedule Text(50), AttFieldSeparator Text(50),AttFileNameFormat Text(50),AttIsPrefix int, AttPrefixText Text(50),AttFileExtension Text(50),ExportAttlogsPath Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Employee biometric sync gets a flag, an interval and a last-run time.
                        strSQL = "alter table DataCollectorService Add SyncEmployeeBio Number,SyncEmpInterval Number,SyncEmpBioLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Registers permission 153 at the root (ParentId 0) with a fixed id. It
                        // sits between two ALTERs, so the mail columns after it are added only
                        // when this insert succeeds.
                        strSQL = "insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table DataCollectorService Add SendMailAll Number,SendMailAllSchedule Text(50),SendMailAllLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The report path comes first; the two data changes after it run only if
                        // this column was added in this call.
                        strSQL = "alter table MasterSettings Add HRReprotPath Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Deletes salary head 11 outright; nothing here moves or checks rows in
                        // other tables that point at that head.
                        strSQL = "Delete from proll_salaryheads where SalaryHeadId=11";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Overwrites the six account-rate columns on every rate row with fixed
                        // values; the numbers are quoted and the engine converts them on write.
                        strSQL = "Update PRoll_PF_ESICRates set AccNo2Percentage='.65',AccNo21Percentage='.50',AccNo22Percentage='.01',AccNo2MinCharges='500',AccNo21MinCharges='0',AccNo22MinCharges='200'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Adds a gratuity salary-head reference, filled with 0 on existing
                        // companies. A separate block does the same for the deduction head, so
                        // either can be added without the other.
                        strSQL = "alter table PRoll_MasterCompany Add GratuitySalaryHeadId int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set GratuitySalaryHeadId =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table PRoll_MasterCompany Add GratuityDedutionSalaryHeadId int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set GratuityDedutionSalaryHeadId =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The challan and employer-contribution columns on the deduction table
                        // come first; the exemption DeductibleAmount column is added only if they
                        // succeed.
                        strSQL = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan Double,EmprPFContri Double,EPF_EPS_DiffContri Double";
                        eTime_ExecuteNonQuery(strSQL, "");


                        strSQL = "alter table PRoll_EmployeeTDSExemption Add DeductibleAmount Double";
                        eTime_ExecuteNonQuery(strSQL, "");



                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Partial arrear days as a Double and the month they belong to, both Null
                        // on existing rows.
                        strSQL = "alter table PRoll_EmployeeArrear Add ArrearPartialDays Double,ArrearPartialMonth DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Three integer settings for the first break window, left Null on existing
                        // shifts.
                        strSQL = "alter table Shifts Add Break1PunchBeginBefore int,Break1PunchEndAfter int,MinBreak1Duration int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // A single flag on the customize-format settings, left Null on existing
                        // rows.
                        strSQL = "alter table CustomizeFormatSettings Add IsCoFirstLatPunch int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Sandwich-leave flag on categories, left Null on existing rows; its own
                        // block keeps it independent of the blocks around it.
                        strSQL = "alter table Categories Add IsConLeaveInSandwitch int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        // Added alone, so a failure here does not hold back the payroll changes in
                        // the next block.
                        strSQL = "alter table Categories Add IsBrLateEarInShift int";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        // Theoretical-salary switch, zeroed for existing settings; the company and
                        // employee ALTERs below run only when this pair succeeds.
                        strSQL = "alter table MasterSettings Add IsTheoriticalSalaryHeadsWorking int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update MasterSettings set IsTheoriticalSalaryHeadsWorking=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Statutory group references, an ESI switch, a state and a responsible
                        // person for each company, all left Null on existing rows.
                        strSQL = "alter table Companies Add PFGroupId int,PTGroupId int,ESIGroupId int,IsESIApplicable int,StateId int,ResponsiblePerson Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Adds 34 payroll and exit columns to Employees in one statement. If any
                        // one of them already exists the statement fails, and the
                        // identity-document ALTER after it is skipped as well.
                        strSQL = "alter table Employees Add PFNoDeptFile Text(50),WardCircle Text(50),FinancialInstitutionId int,IsRestrictPFcontri int,IsZeroPension int,IsZeroPT int,IsTDSApplicable int,ISPFNo int,ISESINo int,SalaryCalculateFrom DateTime,IsMetro int,IsEmployerPFRestrict int,IsContractEmployee int,ISGratuity int,ReasonForLeaving Text(50),ResignationCode Text(50),SalaryHoldFrom DateTime,PFApplicabilityEffectiveFrom DateTime,RestrictEmployeePFEffectiveFrom DateTime,ZeroPensionApplicabilityEffectiveFrom DateTime,ZeroPTApplicabilityFrom DateTime,ESIApplicabilityEffectiveFrom DateTime,RestrictEmployerPFEffectiveFrom DateTime,NoticePeriodDays int,ShortFallInNotice int,ExitInterviewRemarks Text(250),ExitRemarks Text(250),SpouseName Text(50),FinalSettlementSalaryHoldFrom DateTime,ExitInterviewDate DateTime,ResignationSubmittedOn DateTime,TentativeLeavingDate DateTime,DateOfJoiningPF DateTime,DateOfExitPF DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");


                        // Identity-document numbers, a settlement flag and a husband-name field,
                        // reached only after the large Employees ALTER succeeds.
                        strSQL = "alter table Employees Add DrivingLicenseNo Text(50),AadharCardNo Text(50),RationCardNo Text(50),PassportNo Text(50),IsFinalSettlementDone int,HusbandName Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");



                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {


                        // Two MasterSettings flags, each zeroed straight after it is added; the
                        // second pair is skipped if the first pair fails.
                        strSQL = "alter table MasterSettings Add CDiffDaySBeginInTime int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set CDiffDaySBeginInTime=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table MasterSettings Add IsUploadDBFrmCmd int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set IsUploadDBFrmCmd=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Half-day-on-early-leave settings for shifts: an integer switch and its
                        // time stored as text.
                        strSQL = "alter table Shifts Add IsMarkHalfEarlyBy int,MarkHalfEarlyTime Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Leave allotment start, stored as up to 50 characters of text and left
                        // Null on existing leave types.
                        strSQL = "alter table LeaveTypes Add AllotFrom Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }


                    try
                    {
                        // Adds IsShowInTotalDeduction, then fills it for every head in two
                        // complementary updates.
                        strSQL = "alter table PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Heads 9 and 10 get 0 and every other head gets 1. A row whose
                        // SalaryHeadId is Null meets neither condition and stays Null. Example:
                        // heads 1, 9 and 12 end up as 1, 0 and 1.
                        strSQL = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =1 where SalaryHeadId Not In(9,10)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =0 where SalaryHeadId  In (9,10)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Responsible-person details for the payroll company; the designation is
                        // capped at 50 characters and the other three at 250.
                        strSQL = "alter table PRoll_MasterCompany Add ResPersonName Text(250),ResPersonFatherName Text(250),ResPersonDesignation Text(50),Place Text(250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Two text settings added by separate statements in one block, so
                        // TaxCalculationMonth is skipped if FBPType already exists.
                        strSQL = "alter table PRoll_MasterCompany Add FBPType Text(100)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_MasterCompany Add TaxCalculationMonth Text(100)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Same SMS column set as the earlier block; when those columns already
                        // exist this ALTER throws and its catch absorbs the error.
                        strSQL = "alter table DataCollectorService Add SendSMSIsFirstIn Number,SendSMSFirstInScheduledTime Text(50),SendSMSForFirstInLastRun DateTime, SendSMSIsLastOut Number,SendSMSLastOutScheduledTime Text(50),SendSMSForLastOutLastRun DateTime, SendSMSIsNoPunches Number,SendSMSNoPunchScheduledTime Text(50),SendSMSForNoPunchLastRun DateTime,SendSMSAllInOut Number,SendSMSInterval Number,SendSMSForAllInOutLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");



                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        // Mail schedules for late/early and absent reports, each with a flag, a
                        // time and a last run, plus a clear-after-download switch.
                        strSQL = "alter table DataCollectorService Add SendMailLateEarly Number,SendMailLateEarlySchTime Text(50),SendMailLateEarlyLastRun DateTime, SendMailAbsent Number,SendMailAbsentSchTime Text(50),SendMailAbsentLastRun DateTime,IsClearAfterDownload int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // The tab characters inside the values list are plain whitespace to SQL.
                        // Two rows add a 30 percent slab from 1,000,000 to 100,000,000 for female
                        // payers aged 0 to 60, one for 2016 and one for 2017. They follow the
                        // ALTER, so they are inserted only when that ALTER succeeds.
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2016,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2017,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Single flag in its own block, left Null on existing settings.
                        strSQL = "alter table MasterSettings Add IsSDNameInPRecords  Number";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The 80CCG update and the four exemption inserts after it run only if
                        // this column add succeeds, which keeps a second run from adding the rows
                        // again once the column exists.
                        strSQL = "alter table Categories Add MinDiffBetweenTwoPunch  Number";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Sets both the overall limit and the separate limit to 25000 on every row
                        // whose Excel category is '80CCG', whatever its year.
                        strSQL = "Update PRoll_TDSExemption set MaxExemptionLimit=25000,SeprateExemptionLimit=25000 where ExcelExemptionCategory='80CCG'";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // An INSERT with a SELECT of constants and no FROM adds exactly one row.
                        // Each deduction is inserted twice, for 2016 and 2017. The preventive-care
                        // rows use a separate limit of 5000 under a 60000 cap, and the
                        // senior-citizen bills rows use 30000 under the same cap.
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2016, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2017, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2016, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2017, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Adds column-mapping fields for fetching controller logs; time is in
                        // brackets so the engine reads it as a column name rather than a keyword.
                        strSQL = "alter table FetchControllerLogs Add acc_monitor_log Text(50),[time] Text(50),state Text(50),event_point_name Text(50),pin Text(50),IsFetchContLogs Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Fills every row with default source names. The log table becomes
                        // 'acc_transaction', time reads from 'event_time' and state from
                        // 'reader_state', event point and pin map to columns of their own names,
                        // and fetching is switched off (0).
                        strSQL = "Update FetchControllerLogs set acc_monitor_log ='acc_transaction',[time] ='event_time',state ='reader_state',event_point_name ='event_point_name',pin ='pin',IsFetchContLogs=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Adds an event-name mapping and an exclusion list of up to 250
                        // characters. The fill sets the source name 'event_name' and an empty
                        // exclusion list; event_nameExcluded in the update names the same column,
                        // since Access names are case-insensitive.
                        strSQL = "alter table FetchControllerLogs Add event_name Text(50),event_nameexcluded Text(250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update FetchControllerLogs set event_name ='event_name',event_nameExcluded=''";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Links a system user to an employee; existing users keep Null.
                        strSQL = "alter table SystemUsers Add EmployeeId Number";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Night-shift previous-day flag, left Null on existing settings.
                        strSQL = "alter table MasterSettings Add ChpredayshiftForNS int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Two tax-computation columns added by separate statements, so the second
                        // is skipped if the first already exists.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount float";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table PRoll_EmployeeTaxComputation Add TotalExemptedAmount float";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // PT group rate reference on each deduction row, left Null on existing
                        // rows.
                        strSQL = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // LOP leave count as a float, left Null for months already computed.
                        strSQL = "alter table PRoll_EmployeeActualPresentDays Add TotalLOPLeaveCount float";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Adds the LWF flag to Employees and zeroes it, then repeats the pair on
                        // EmployeesAudit; the audit pair is skipped if the employee pair fails.
                        strSQL = "alter table Employees Add IsZeroLWF Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update Employees set IsZeroLWF =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table EmployeesAudit Add IsZeroLWF Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update EmployeesAudit set IsZeroLWF =0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Overwrites FBPCheckMonth on every company row with the comma-wrapped
                        // list ',3,'.
                        strSQL = "update Proll_MasterCompany set FBPCheckMonth=',3,'";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Earned FBP per employee, month and salary head, keyed by AUTOINCREMENT.
                        strSQL = "create table PRoll_EmployeeEarnedFBPMonthWise(EmployeeEarnedFBPMonthWiseId AUTOINCREMENT Not Null Primary key,EmployeeId Number,SalaryMonthYear DateTime,SalaryHeadId Number,FBPAmount float)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // General audit trail: entity name, up to 200 characters of values, event
                        // time, user, source IP and operation name.
                        strSQL = "create table AuditLogDetails(AuditLogId AUTOINCREMENT Not Null Primary key,Entity Text(50),EntityValues Text(200),EventDate DateTime,ModifiedBy Text(50),ModifiedFromSystemIP Text(50),OperationName Text(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Five steps on two payroll tables. Panno and
                        // isConsiderasmastercoinpayslip are each back-filled ('' and 1) right
                        // after they are added, and everything after PayrollMonth is skipped if
                        // that first ALTER fails.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_MasterCompany Add Panno Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set Panno=''";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Bank holder name and IFSC code for the payroll company, up to 100
                        // characters each, left Null on existing rows.
                        strSQL = "alter table PRoll_MasterCompany Add AccountHolder Text(100) , IFSCCode Text(100) ";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // A catch without a variable works like the others: the failure is
                        // absorbed and the next block runs.
                        strSQL = "create table PRoll_SalaryInncDay(SalaryInncDayId AUTOINCREMENT Not Null Primary key,EmployeeId Number,FromDate DateTime,GrossAmount float,CTCAmount float)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Repair and maintenance charge as a Number on let-out property rows.
                        strSQL = "alter table PRoll_EmployeeLetOutHouseProperty Add RepairMaintainceCharge  Number";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Creates the Section 10 limit table. The allowance row and the nine limit
                        // rows after it go in only when the create succeeds, so a second run does
                        // not add them again.
                        strSQL = "create table PRoll_Sec10ExemptionLimit(Sec10ExemptionLimitId AUTOINCREMENT Not Null Primary key,FinancialYear Number,TDSRefId Number,ExemptionLimit Number)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Adds a non-taxable allowance reference row, shown in Form 16 gross and
                        // in the Section 10 exemption list (flags 0, 1, 1).
                        strSQL = "Insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption)values('Childrean Education Allowance',0,1,1)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Nine rows: TDSRefId 13, 14 and 18 with limits 1600, 1250 and 100,
                        // repeated for financial years 2016, 2017 and 2018.
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {


                    }
                    try
                    {
                        // Previous-employment tax columns. The income-tax column on previous
                        // incomes and every data row below depend on this first ALTER succeeding.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax float,PreviousEmploymentIncomeTax float,PreviousEmploymentEducationCess float";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table PRoll_PreviousEmploymentIncomes Add IncomeTax float";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Two 80EE rows, for 2016 and 2017, with a 50000 limit; the numbers and
                        // the year are quoted text that the engine converts.
                        strSQL = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2016',0,0,'')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2017',0,0,'')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Delete-then-insert replaces whatever 2017 rows start at 250001 with
                        // exactly one Male and one Female row for 250001 to 500000 at 5 percent,
                        // ages 0 to 60, instead of adding to them.
                        strSQL = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2017 and Amount_Minium=250001";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Male',\t'0',\t'60')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Female',\t'0',\t'60')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // One 2017 rebate row: 2500 for taxable income from 0 to 350000, with a
                        // surcharge of 10 and an education cess of 3 percent.
                        strSQL = "Insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) values('2500',\t'0',\t'350000',\t'10',\t'3','2017')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Last in a long block, so VerifyModeMappedField is added here only if
                        // every statement above it succeeded.
                        strSQL = "alter table ParallelDatabaseExportDetails Add VerifyModeMappedField Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Earned gross and CTC per employee and month, then theoretical earned
                        // amounts per salary head; the second table is created only if the first
                        // one is.
                        strSQL = "create table PRoll_EmployeesEarnedGrossCTC(EmployeesEarnedGrossCTCId AUTOINCREMENT Not Null Primary key,EmployeeId int,GrossSalary float,CTC float,PayDays float,SalaryMonthYear DateTime)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "create table PRoll_EmployeeEarnedGrossTheoritical(EmployeeFixedEarningSalaryRateDetailsId AUTOINCREMENT Not Null Primary key,EmployeeId int,SalaryMonthYear DateTime,SalaryHeadId int,SalaryHeadAmount float)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Comes after both creates, so IsCalculateEarnedGross is added only when
                        // both tables were new.
                        strSQL = "alter table PRoll_MasterCompany Add IsCalculateEarnedGross int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Takes salary head 2 out of the gross rate display; the update after it
                        // rewrites the spaced Excel category name to its unspaced form.
                        strSQL = "update proll_salaryheads set IsShowInGrossRate=0 where SalaryHeadId=2";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_TDSExemption set ExcelExemptionCategory='PrincipalLoanRepaymentHousingLoan' where ExcelExemptionCategory='PrincipalLoanRepaymentHousing Loan'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_TDSExemption set ExcelExemptionCategory='PrincipalLoanRepaymentHousingLoan' where ExcelExemptionCategory='PrincipalLoanRepaymentHousing Loan'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table DataCollectorService Add FTPPassword varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        strSQL = "alter table Categories Add IsBrLateEarInShift int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Adds a block flag to biometric user rows and zeroes it, so no existing
                        // user starts out blocked.
                        strSQL = "alter table EmployeesBio Add IsUserBlock int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update EmployeesBio set IsUserBlock=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    #endregion
                    #endregion
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    #region SQL Server

                    #region 8.1

                    // First block of the SQL Server branch, which uses identity(1,1) counters,
                    // varchar and nvarchar text, bit flags and Decimal(p,s) amounts, sometimes
                    // naming tables under the dbo schema. Account number and a one-time-tax flag
                    // are added together to the payroll company.
                    try
                    {
                        strSQL = "alter table PRoll_MasterCompany Add AccountNo varchar(100) , IsOneTimeTaxapplicable int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Hours and minutes are kept as up to 50 characters of text on present-day
                        // rows.
                        strSQL = "alter table PRoll_EmployeeActualPresentDays Add HourMins varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Bank holder and IFSC code on each employee, up to 100 characters each.
                        strSQL = "alter table Employees Add AccountHolder Varchar(100), IFSCCode Varchar(100)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The override flag pair that the Access branch also adds, here as int
                        // columns.
                        strSQL = "alter table AttendanceLogs Add IsPreverseOverTimeOverride int,IsOverTimeOverride int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {

                        // The identity column numbers the rows but, unlike the Access version,
                        // carries no primary key constraint.
                        strSQL = "create table dbo.EmployeesDelegate(EmployeeDelegateId Int identity(1,1),EmployeeId Int, DelagateEmployeeId Int, FromDate DateTime, ToDate DateTime)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // DeviceOperationLogTypes is created here with a named primary key. The
                        // ClutureTimeZoneId add and its fill come after it, so they run only when
                        // both creates succeed.
                        strSQL = "create table DeviceOperationLogTypes(OperationLogTypeId Int identity(1,1), OperationLogTypeCode int , OperationLogTypeName nVarchar(255),CONSTRAINT DeviceOperationLogTypes_PK PRIMARY KEY (OperationLogTypeId))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table MasterSettings Add ClutureTimeZoneId int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "update MasterSettings set ClutureTimeZoneId =0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table Devices Add operationStamp varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // The memo columns are varchar(250) here and are blanked right after they
                        // are added.
                        strSQL = "alter table MasterSettings Add MemoAllEmpSubject varchar(250),MemoAllEmpText varchar(250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set MemoAllEmpSubject='',MemoAllEmpText=''";
                        eTime_ExecuteNonQuery(strSQL, "");


                        // Adds BioType and tags every existing template row as 'FP'; the Size
                        // column comes after and is skipped if either BioType statement fails.
                        strSQL = "alter table UsersFP Add BioType varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update UsersFP Set BioType='FP'";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table UsersFP Add Size varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");



                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Header flag added and set to 1 on existing settings, ahead of the
                        // optional administrator insert.
                        strSQL = "alter table MasterSettings Add IsAttShowHeader int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set IsAttShowHeader=1";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Non-cloud installs only, and only when the two header-flag statements
                        // above succeed; the row is the same literal as in the Access branch.
                        if (!IsCloud)
                        {
                            strSQL = "Insert into SystemUsers(LoginName,LoginPassword,RoleName,IsAdmin,RecordStatus)values('syletia','<ENCRYPTED_DEFAULT_PASSWORD>','syletia','1','1')";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }

                    }
                    catch (Exception ex)
                    {

                    }

                    #endregion
                    #region 8.2
                    // Creates the log-type table under dbo. The 33 code rows and the two log
                    // tables below share this block, so all of them are skipped if this create
                    // throws.
                    try
                    {
                        strSQL = "create table dbo.DeviceOperationLogTypes(OperationLogTypeId Int identity(1,1), OperationLogTypeCode int , OperationLogTypeName nVarchar(255),CONSTRAINT DeviceOperationLogTypes_PK PRIMARY KEY (OperationLogTypeId))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Codes 0 to 32 go in ascending order with OperationLogTypeId left to the
                        // identity. On a freshly created table that numbers them 1 to 33, so each
                        // id is its code plus one.
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(0,'Power On')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(1,'Power Off')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(2,'The Authentication is Failed')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(3,'Alarm')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(4,'Enter into the Main Menu')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(5,'Change The Setting')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(6,'Enroll a FingerPrint')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(7,'Enroll a Password')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(8,'Enroll a HID Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(9,'Delete a User')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(10,'Delete a FingerPrint')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(11,'Delete a Password')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(12,'Delete a RFID Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(13,'Clear the Data')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(14,'Create a MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(15,'Enroll a MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(16,'Register  a MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(17,'Delete The Registration of MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(18,'Clear the MF Cards Content')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(19,'Move The Enroll Data into Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(20,'Coyp The Data in The Card to The Machine')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(21,'Set The Time')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(22,'Factory Setting')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(23,'Delete The In And Out Record')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(24,'Clear The Administrator Privilege')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(25,'Modify The Setting of Access Control Group')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(26,'Modify The Setting Of User Access Control')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(27,'Modify The Time Field Of Access Control')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(28,'Modify The Setting Of Unclock Combination')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(29,'Unclock')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(30,'Enroll a User')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(31,'Change The Finger Prints Attribute')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(32,'Duress Alarm')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Created only after all 33 seed rows succeed, since it shares their
                        // block; it has an identity id but no primary key.
                        strSQL = "create table dbo.DeviceOperationLogs(DeviceOperationLogsId int identity(1,1), DeviceOperationLogCode int not null, DeviceOperationLogExecutedOn DateTime not null, SerialNumber varchar(50) not null)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Last statement of the block, with int ids and a required allotment time.
                        strSQL = "create table dbo.EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }

                    try
                    {
                        // Message, user and IP are each capped at 400 characters, and all three
                        // are NOT NULL.
                        strSQL = "create table dbo.AppChangeLog(AppChangeLogId    int identity(1,1), ChangeDate DateTime not null, Message varchar(400) not null, ModifiedBy varchar(400) not null, IPAddress varchar(400) not null)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }

                    try
                    {
                        // CDiffDaySBeginInTime and IsUploadDBFrmCmd are each zeroed after they are
                        // added; the second pair is skipped if the first fails.
                        strSQL = "alter table MasterSettings Add CDiffDaySBeginInTime int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set CDiffDaySBeginInTime=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table MasterSettings Add IsUploadDBFrmCmd int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set IsUploadDBFrmCmd=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The flag is added and set to 0, so no existing biometric user starts out
                        // blocked.
                        strSQL = "alter table EmployeesBio Add IsUserBlock int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update EmployeesBio set IsUserBlock=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Decimal(10,2) holds values up to 99,999,999.99; existing leave types get
                        // 0. AllotFrom follows in this block and again alone in the next one, so
                        // it is still added when this pair fails.
                        strSQL = "alter table LeaveTypes Add MaxNegativeBalance Decimal(10,2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update LeaveTypes set MaxNegativeBalance =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table LeaveTypes Add AllotFrom varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table LeaveTypes Add AllotFrom varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Category flags as in the Access branch, then the monthly-table loop, all
                        // in one block; the loop runs only when these three statements succeed.
                        strSQL = "alter table Categories Add IsMarkLaEaInWOHO int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update Categories set IsMarkLaEaInWOHO =1";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table Categories Add IsConIntrPunchInBreak int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // The window runs from twelve months ago to now; stepping one month at a
                        // time visits 13 monthly tables, the current month included. AddMonths
                        // clamps the day at month ends (a 31st becomes the 30th or 28th), which
                        // can only lower the day, so the last step still falls on or before now.
                        DateTime dtdate = DateTime.Now.AddMonths(-12);
                        DateTime dttodate = DateTime.Now;
                        while (dtdate <= dttodate)
                        {
                            // One try per month: a missing monthly table or a column that already
                            // exists throws and skips the rest of that month, including its
                            // DeviceLogs ALTER.
                            try
                            {
                                // The monthly name uses the month number without a leading zero
                                // and then the four-digit year, so March gives AttendanceLogs_3_
                                // followed by the year.
                                string pname = "AttendanceLogs_" + dtdate.Month.ToString() + "_" + dtdate.Year.ToString();
                                strSQL = "alter table " + pname + " Add  InTimeDateTime DateTime,OutTimeDateTime DateTime";
                                eTime_ExecuteNonQuery(strSQL, "");
                                // Overtime, begin and end times, HH:MM text durations, and shift
                                // and break durations; reached only if the datetime ALTER for the
                                // same month succeeds.
                                strSQL = "alter table " + pname + " Add  OverTime1 int,OverTime2 int,BeginTime Varchar(50),EndTime Varchar(50),TotalDurationInHHMM Varchar(50),LateGoingInHHMM Varchar(50),EarlyComingInHHMM Varchar(50),ShiftDuration int,DeductedBreakDuration int";
                                eTime_ExecuteNonQuery(strSQL, "");
                                pname = "DeviceLogs_" + dtdate.Month.ToString() + "_" + dtdate.Year.ToString();
                                // Location text of up to 3000 characters on the same month's
                                // DeviceLogs table.
                                strSQL = "alter table " + pname + " Add  LogRecordLocation Varchar(3000)";
                                eTime_ExecuteNonQuery(strSQL, "");
                                // Moves to the next month once all three ALTERs for this month
                                // have succeeded.
                                dtdate = dtdate.AddMonths(1);
                            }
                            catch (Exception)
                            {
                                // The catch must advance the month as well; without this step a
                                // failing month would be retried forever and the loop would never
                                // end.
                                dtdate = dtdate.AddMonths(1);
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The datetime columns on the current AttendanceLogs table come first; the
                        // Shifts break columns after them are skipped if these already exist.
                        strSQL = "alter table AttendanceLogs Add InTimeDateTime DateTime, OutTimeDateTime DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table Shifts Add Break1PunchBeginBefore int,Break1PunchEndAfter int,MinBreak1Duration int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Sandwich-leave flag, in its own block so it can be added independently.
                        strSQL = "alter table Categories Add IsConLeaveInSandwitch int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Format flag on customize settings, left Null on existing rows.
                        strSQL = "alter table CustomizeFormatSettings Add IsCoFirstLatPunch int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // The same settings table as in the Access branch, with SQL Server types;
                        // CheckedDeviceIds is varchar(2000) here. The seed insert follows, so only
                        // a new table gets the row.
                        strSQL = "create table dbo.DataCollectorService(IsExportLogs int,IsCollectDeviceLogs int,DeviceLogsScheduledTime varchar(100),DeviceLogsLastRun varchar(100),DeviceLogsInterval varchar(100),ExportDevicelogsPath varchar(100),IsFTPUpload int,FTPDeviceLogsPath varchar(100),FTPAttendanceLogsPath varchar(100),IsProxyEnable int,FTPProxyServer varchar(100),FTPProxyPort varchar(100),FTPUserName varchar(100),FileNameFormat varchar(100),IsPrefix int,PrefixText varchar(100),FileExtension varchar(100),FieldSeparator varchar(100),CreateFileLastDownload int,CheckedDeviceIds varchar(2000),IsDownloadOnCloud int,IsCaptureLogs int,CheckMisedLogsDays int)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Night-shift previous-day flag, left Null.
                        strSQL = "alter table MasterSettings Add ChpredayshiftForNS int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Panno is emptied only at the end of the block, after three more ALTERs,
                        // so its fill is skipped when any statement in between fails.
                        // isConsiderasmastercoinpayslip is set to 1 straight after it is added.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_MasterCompany Add Panno nvarchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_MasterCompany Add AccountHolder nvarchar(100) , IFSCCode nvarchar(100) ";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table PRoll_EmployeeLetOutHouseProperty Add RepairMaintainceCharge  int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update PRoll_MasterCompany set Panno= ''";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // The same two-step fill as the Access branch: heads 9 and 10 get 0, every
                        // other head gets 1, and rows with a Null id get neither.
                        strSQL = "alter table PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =1 where SalaryHeadId Not In(9,10)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =0 where SalaryHeadId  In (9,10)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }



                    try
                    {
                        // Permission 153 again sits between two ALTERs with a fixed id; the mail
                        // columns after it depend on the insert succeeding.
                        strSQL = "alter table DataCollectorService Add SyncEmployeeBio int,SyncEmpInterval int,SyncEmpBioLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table DataCollectorService Add SendMailAll int,SendMailAllSchedule varchar(50),SendMailAllLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Half-day-early shift settings, with the time as varchar(50).
                        strSQL = "alter table Shifts Add IsMarkHalfEarlyBy int,MarkHalfEarlyTime varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The last-run switch is added before the SMS group, so it is added even
                        // when the twelve-column ALTER fails.
                        strSQL = "alter table DataCollectorService Add StartFromLastRunForAttLogs int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table DataCollectorService Add SendSMSIsFirstIn int,SendSMSFirstInScheduledTime varchar(50),SendSMSForFirstInLastRun DateTime, SendSMSIsLastOut int,SendSMSLastOutScheduledTime varchar(50),SendSMSForLastOutLastRun DateTime, SendSMSIsNoPunches int,SendSMSNoPunchScheduledTime varchar(50),SendSMSForNoPunchLastRun DateTime,SendSMSAllInOut Int,SendSMSInterval int,SendSMSForAllInOutLastRun DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // The same salary-head removal and rate overwrite as the Access branch,
                        // run only when the report-path column is new.
                        strSQL = "alter table MasterSettings Add HRReprotPath varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Delete from proll_salaryheads where SalaryHeadId=11";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_PF_ESICRates set AccNo2Percentage='.65',AccNo21Percentage='.50',AccNo22Percentage='.01',AccNo2MinCharges='500',AccNo21MinCharges='0',AccNo22MinCharges='200'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        // The switch is added as int and zeroed on existing settings; the company
                        // and employee ALTERs below are skipped if this pair fails.
                        strSQL = "alter table MasterSettings Add IsTheoriticalSalaryHeadsWorking int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update MasterSettings set IsTheoriticalSalaryHeadsWorking=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table Companies Add PFGroupId int,PTGroupId int,ESIGroupId int,IsESIApplicable int,StateId int,ResponsiblePerson varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // The same 34 Employees columns as the Access branch, with SQL Server
                        // types.
                        strSQL = "alter table Employees Add PFNoDeptFile varchar(50),WardCircle varchar(50),FinancialInstitutionId int,IsRestrictPFcontri int,IsZeroPension int,IsZeroPT int,IsTDSApplicable int,ISPFNo int,ISESINo int,SalaryCalculateFrom DateTime,IsMetro int,IsEmployerPFRestrict int,IsContractEmployee int,ISGratuity int,ReasonForLeaving varchar(50),ResignationCode varchar(50),SalaryHoldFrom DateTime,PFApplicabilityEffectiveFrom DateTime,RestrictEmployeePFEffectiveFrom DateTime,ZeroPensionApplicabilityEffectiveFrom DateTime,ZeroPTApplicabilityFrom DateTime,ESIApplicabilityEffectiveFrom DateTime,RestrictEmployerPFEffectiveFrom DateTime,NoticePeriodDays int,ShortFallInNotice int,ExitInterviewRemarks varchar(250),ExitRemarks varchar(250),SpouseName varchar(50),FinalSettlementSalaryHoldFrom DateTime,ExitInterviewDate DateTime,ResignationSubmittedOn DateTime,TentativeLeavingDate DateTime,DateOfJoiningPF DateTime,DateOfExitPF DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Identity documents, including UANNo, plus a settlement flag and a
                        // husband-name field.
                        strSQL = "alter table Employees Add DrivingLicenseNo varchar(50),AadharCardNo varchar(50),RationCardNo varchar(50),PassportNo varchar(50),UANNo varchar(50),IsFinalSettlementDone int,HusbandName varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Arrear amounts split into PF gross and contribution parts; Decimal(12,2)
                        // holds values up to 9,999,999,999.99.
                        strSQL = "alter table PRoll_EmployeeArrearAmount Add ArrearEarnedMonth Datetime,EmployeePFGrossAmount DECIMAL (12, 2),EmployerPFGrossAmount DECIMAL (12, 2),EmployeePFAmount DECIMAL (12, 2),EmployerPFAmount DECIMAL (12, 2),EmployerPensionFundAmount DECIMAL (12, 2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Names in brackets are ordinary identifiers; bit gives a 0/1 rejected
                        // flag, and existing increments hold Null.
                        strSQL = "alter table PRoll_EmployeeIncrement Add [OldGross] DECIMAL (12, 2),[OldCTC] DECIMAL (12, 2),[NewGross] DECIMAL (12, 2),[NewCTC] DECIMAL (12, 2),[IsRejected] bit";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Hold-salary flag as bit, left Null on existing earnings rows.
                        strSQL = "alter table PRoll_EmployeeNetEarnings Add [IsHoldSalary] bit";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // FLOAT(53) is SQL Server's double-precision float; the gender and
                        // last-month columns are left Null on existing rates.
                        strSQL = "alter table PRoll_PTGroupRate Add Gender nvarchar(50),LastMonth int,[LastMonthAmount] FLOAT (53)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Table under dbo with an identity id; the nine limit rows follow and go
                        // in only when the create succeeds.
                        strSQL = "create table dbo.PRoll_Sec10ExemptionLimit(Sec10ExemptionLimitId  int IDENTITY (1, 1) NOT NULL,FinancialYear int,TDSRefId int,ExemptionLimit int)";
                        eTime_ExecuteNonQuery(strSQL, "");


                        // Limits for TDSRefId 13 (1600), 14 (1250) and 18 (100), for each of 2016,
                        // 2017 and 2018.
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Declaration flag as bit on salary heads.
                        strSQL = "alter table PRoll_SalaryHeads Add IsAcceptDeclaration BIT";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Bracketed column name; varchar(50) mapping field.
                        strSQL = "alter table ParallelDatabaseExportDetails Add [VerifyModeMappedField] VARCHAR (50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Stop-salary flag as bit, left Null.
                        strSQL = "alter table PRoll_EmployeeNetEarnings Add IsSalaryOnStop bit";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Current-month raw tax and education cess as Decimal(12,2).
                        strSQL = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add [CurentMonthRawTax]  DECIMAL (12, 2),[CurentMonthEducationCess] DECIMAL (12, 2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The leading spaces in the text are ignored by the engine; payment mode
                        // is up to 50 characters.
                        strSQL = "  alter table PRoll_EmployeeExpenseClaim Add [ModeOfPayment]          NVARCHAR (50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Five Decimal(12,2) columns in one statement; if one already exists, the
                        // statement fails and none of them is added by this block.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add  [TaxPaidTillDateEduCess] DECIMAL (12, 2), [IncomeAfterIPlusJ] Decimal(12,2),TotalIncomePreviousEmployment Decimal(12,2),TotalPFPreviousEmployment Decimal(12,2),TotalPTPreviousEmployment Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Separate limit and Excel category on exemptions; later inserts in this
                        // branch rely on these columns.
                        strSQL = "alter table PRoll_TDSExemption Add SeprateExemptionLimit Decimal(15,2),ExcelExemptionCategory VARCHAR (200)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Multi-line DDL with \r\n breaks, which SQL Server treats as whitespace;
                        // the identity column is the clustered primary key.
                        strSQL = "create table [dbo].[PFZeroPension] (\r\n    [PFZeroPensionId]      INT      IDENTITY (1, 1) NOT NULL,\r\n    [IsShowZeroPensionEmp] BIT      NOT NULL,\r\n    [EffectiveFrom]        DATETIME NOT NULL,\r\n    [ZeroPensionAge]       INT      NOT NULL,\r\n    CONSTRAINT [PK_PFZeroPension] PRIMARY KEY CLUSTERED ([PFZeroPensionId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // No identity and no key, so inserts must supply HoldEmployeeSalaryId
                        // themselves.
                        strSQL = "create table [dbo].[HoldEmployeesSalary] (\r\n    [HoldEmployeeSalaryId] INT      NOT NULL,\r\n    [EmployeeId]           INT      NOT NULL,\r\n    [PayrollMonth]         DATETIME NOT NULL\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The identity column is named EmployeeAvailedSec10Exemption, with no Id
                        // suffix, and is the clustered key.
                        strSQL = "create table [dbo].[PRoll_EmployeeAvailedSec10Exemption] (\r\n    [EmployeeAvailedSec10Exemption] INT             IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]                    INT             NOT NULL,\r\n    [SalaryHeadId]                  INT             NOT NULL,\r\n    [FinancialYear]                 INT             NOT NULL,\r\n    [ExemptedAmount]                DECIMAL (12, 2) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeAvailedSec10Exemption] PRIMARY KEY CLUSTERED ([EmployeeAvailedSec10Exemption] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Yearly FBP entitlement and total per employee, head and year; Remarks is
                        // the only nullable column.
                        strSQL = "create table [dbo].[PRoll_EmployeeFBPYearly] (\r\n    [EmployeeFBPYearlyId]    INT             IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]             INT             NOT NULL,\r\n    [SalaryHeadId]           INT             NOT NULL,\r\n    [YearlyTotalEntitlement] DECIMAL (12, 2) NOT NULL,\r\n    [YearlyTotalAmount]      DECIMAL (12, 2) NOT NULL,\r\n    [FinancialYear]          INT             NOT NULL,\r\n    [Remarks]                VARCHAR (500)   NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeFBPYearly] PRIMARY KEY CLUSTERED ([EmployeeFBPYearlyId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // LOP reversal amounts per employee and head, tied to a reference month;
                        // every column is required.
                        strSQL = "create table [dbo].[PRoll_EmployeeLOPReversalAmount] (\r\n    [EmployeeLOPReversalAmountId] INT             IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]                  INT             NOT NULL,\r\n    [SalaryHeadId]                INT             NOT NULL,\r\n    [LOPReversalAmount]           DECIMAL (12, 2) NOT NULL,\r\n    [LOPReversalRefMonth]         DATETIME        NOT NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeLOPReversalAmount] PRIMARY KEY CLUSTERED ([EmployeeLOPReversalAmountId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Every column is NOT NULL, including release month, mode and remarks, so
                        // a hold row cannot be inserted without release values.
                        strSQL = "create table [dbo].[PRoll_HoldEmployeesSalary] (\r\n    [HoldEmployeeSalaryId] INT            IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]           INT            NOT NULL,\r\n    [HoldPayrollMonth]     DATETIME       NOT NULL,\r\n    [HoldRemarks]          NVARCHAR (500) NOT NULL,\r\n    [ReleaseMode]          NVARCHAR (50)  NOT NULL,\r\n    [ReleasePayrollMonth]  DATETIME       NOT NULL,\r\n    [ReleaseRemarks]       NVARCHAR (500) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_HoldEmployeesSalary] PRIMARY KEY CLUSTERED ([HoldEmployeeSalaryId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Asset group, type, item and condition tables are created in separate
                        // blocks, so each one can be created even if another already exists.
                        strSQL = "create table [dbo].[PRoll_AssetGroup] (\r\n    [AssetGroupId]   INT            IDENTITY (1, 1) NOT NULL,\r\n    [AssetGroupName] NVARCHAR (50)  NOT NULL,\r\n    [Remarks]        NVARCHAR (500) NULL,\r\n    CONSTRAINT [PK_PRoll_AssetGroup] PRIMARY KEY CLUSTERED ([AssetGroupId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // AssetTypeId links an item to PRoll_AssetType, but no foreign key is
                        // declared; every descriptive column is required.
                        strSQL = "create table [dbo].[PRoll_AssetItem] (\r\n    [AssetItemId]  INT             IDENTITY (1, 1) NOT NULL,\r\n    [AssetTypeId]  INT             NOT NULL,\r\n    [Condition]    NVARCHAR (50)   NOT NULL,\r\n    [SerialNumber] NVARCHAR (50)   NOT NULL,\r\n    [PurchaseDate] DATETIME        NOT NULL,\r\n    [EntryDate]    DATETIME        NOT NULL,\r\n    [Cost]         DECIMAL (12, 2) NOT NULL,\r\n    [Manufacture]  NVARCHAR (50)   NOT NULL,\r\n    [Brand]        NVARCHAR (50)   NOT NULL,\r\n    [Model]        NVARCHAR (50)   NOT NULL,\r\n    [Remarks]      NVARCHAR (50)   NOT NULL,\r\n    CONSTRAINT [PK_PRoll_AssetItem] PRIMARY KEY CLUSTERED ([AssetItemId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // AssetGroupId links a type to its group, again with no declared foreign
                        // key.
                        strSQL = "create table [dbo].[PRoll_AssetType] (\r\n    [AssetTypeId]   INT            IDENTITY (1, 1) NOT NULL,\r\n    [AssetGroupId]  INT            NOT NULL,\r\n    [AssetTypeName] NVARCHAR (50)  NOT NULL,\r\n    [Remarks]       NVARCHAR (500) NULL,\r\n    CONSTRAINT [PK_PRoll_AssetType] PRIMARY KEY CLUSTERED ([AssetTypeId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Condition names stand alone; PRoll_AssetItem stores its condition as
                        // text, not as a ConditionId.
                        strSQL = "create table [dbo].[PRoll_Condition] (\r\n    [ConditionId]   INT           IDENTITY (1, 1) NOT NULL,\r\n    [ConditionName] NVARCHAR (50) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_Condition] PRIMARY KEY CLUSTERED ([ConditionId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // NVARCHAR(MAX) holds the computation description with no length cap.
                        strSQL = "create table [dbo].[PRoll_EmployeeITComputation] (\r\n    [EmployeeITComputationId] INT            IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]              INT            NOT NULL,\r\n    [PayrollMonth]            DATETIME       NOT NULL,\r\n    [Description]             NVARCHAR (MAX) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeITComputation] PRIMARY KEY CLUSTERED ([EmployeeITComputationId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Each of five week slots has a minimum and maximum duration, LOP days as
                        // Decimal(12,2) and an optional weekly-off/holiday flag; the key
                        // constraint is named PK_WeeklySettings.
                        strSQL = "create table [dbo].[PRoll_WeeklySettings] (\r\n    [WeeklySettingsId]                       INT             IDENTITY (1, 1) NOT NULL,\r\n    [IsWeekly]                               INT             NOT NULL,\r\n    [FirstWeekMinDuration]                   INT             NOT NULL,\r\n    [FirstWeekMaxDuration]                   INT             NOT NULL,\r\n    [FirstWeekLOPDays]                       DECIMAL (12, 2) NOT NULL,\r\n    [SecondWeekMinDuration]                  INT             NOT NULL,\r\n    [SecondWeekMaxDuration]                  INT             NOT NULL,\r\n    [SecondWeekLOPDays]                      DECIMAL (12, 2) NOT NULL,\r\n    [ThirdWeekMinDuration]                   INT             NOT NULL,\r\n    [ThirdWeekMaxDuration]                   INT             NOT NULL,\r\n    [ThirdWeekLOPDays]                       DECIMAL (12, 2) NOT NULL,\r\n    [FourthWeekMinDuration]                  INT             NOT NULL,\r\n    [FourthWeekMaxDuration]                  INT             NOT NULL,\r\n    [FourthWeekLOPDays]                      DECIMAL (12, 2) NOT NULL,\r\n    [FifthWeekMinDuration]                   INT             NOT NULL,\r\n    [FifthWeekMaxDuration]                   INT             NOT NULL,\r\n    [FifthWeekLOPDays]                       DECIMAL (12, 2) NOT NULL,\r\n    [FirstWeekConsiderWeeklyOffHolidayWork]  BIT             NULL,\r\n    [SecondWeekConsiderWeeklyOffHolidayWork] BIT             NULL,\r\n    [ThirdWeekConsiderWeeklyOffHolidayWork]  BIT             NULL,\r\n    [FourthWeekConsiderWeeklyOffHolidayWork] BIT             NULL,\r\n    [FifthWeekConsiderWeeklyOffHolidayWork]  BIT             NULL,\r\n    CONSTRAINT [PK_WeeklySettings] PRIMARY KEY CLUSTERED ([WeeklySettingsId] ASC)\r\n);";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The same challan columns as the Access branch, as Decimal(12,2).
                        strSQL = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan Decimal(12,2),EmprPFContri Decimal(12,2),EPF_EPS_DiffContri Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");


                        strSQL = "alter table PRoll_EmployeeTDSExemption Add DeductibleAmount Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Gratuity head reference, zeroed; the deduction head follows in its own
                        // block.
                        strSQL = "alter table PRoll_MasterCompany Add GratuitySalaryHeadId int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set GratuitySalaryHeadId =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table PRoll_MasterCompany Add GratuityDedutionSalaryHeadId int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_MasterCompany set GratuityDedutionSalaryHeadId =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Partial arrear days as Decimal(10,2) plus their month.
                        strSQL = "alter table PRoll_EmployeeArrear Add ArrearPartialDays Decimal(10,2),ArrearPartialMonth DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Mail schedule columns, then the two female 30 percent slab rows, which
                        // are inserted only if the ALTER succeeds.
                        strSQL = "alter table DataCollectorService Add SendMailLateEarly int,SendMailLateEarlySchTime varchar(50),SendMailLateEarlyLastRun DateTime, SendMailAbsent int,SendMailAbsentSchTime varchar(50),SendMailAbsentLastRun DateTime,IsClearAfterDownload int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2016,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2017,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // UsersFP.DeviceId must exist before the next block, whose UsersFP index
                        // includes DeviceId.
                        strSQL = "alter table UsersFP Add DeviceId int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // SQL Server index names only need to be unique per table, so
                        // IX_EmployeeId_SalaryMonth can be reused on several tables below. All the
                        // creates and the exemption inserts share this block, so the first index
                        // that already exists, or whose table is missing, skips everything after
                        // it.
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_LeaveDate_ToDate ON dbo.EmployeeLeaveEntries(EmployeeId ASC,LeaveDate desc,ToDate desc)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_Shiftdate_ToDate ON dbo.EmployeeShift(EmployeeId ASC,Shiftdate desc,ToDate desc)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SpecialEntryDate_ToDate ON dbo.EmployeeSpecialEntries(EmployeeId ASC,SpecialEntryDate desc,ToDate desc)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Keys are employee code in device, FID and DeviceId; DeviceId comes from
                        // the column added in the block above.
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice_BioVersion_FID_DeviceId ON dbo.UsersFP(EmployeeCodeInDevice ASC,FID ASC,DeviceId ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice_DeviceId ON dbo.EmployeesBio(EmployeeCodeInDevice ASC,DeviceId ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "CREATE NONCLUSTERED INDEX IX_SerialNumber_Status ON dbo.DeviceCommands(SerialNumber ASC,Status ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");


                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeOverridePayDays(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeActualPresentDays(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Four key columns: employee and month, followed by amount and head.
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails(EmployeeId ASC,SalaryMonthYear ASC,SalaryHeadAmount asc,SalaryHeadId asc)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeActualEarningSalaryHeads(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeTheoriticalFixedDeductionRates(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_ActualEmployeePF_ESI_PT_Deductions(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_FinancialYear ON dbo.PRoll_EmployeeHRATaxComputation(EmployeeId ASC,FinancialYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.PRoll_EmployeeNetEarnings(EmployeeId ASC,PayrollMonth ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_FinancialYear ON dbo.PRoll_EmployeeTDSExemption(EmployeeId ASC,FinancialYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_ActualEmployeeAdditionalEarning(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeesVolPF(EmployeeId ASC,EffectiveFrom ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Reuses the name IX_EmployeeId_SalaryMonth although its keys are group,
                        // effective date and slab bounds.
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_PTGroupRate(PTGroupId ASC,EffectiveFrom ASC,MiniumSlab ASC,MaxiumSlab ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeArrear(EmployeeId ASC,PayrollMonth ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeArrearAmount(EmployeeId ASC,ArrearEarnedMonth ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_FinancialYear ON dbo.PRoll_EmployeeFBPMonthly(EmployeeId ASC,FinancialYear ASC,SalaryHeadId ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_ActualEmployeeAdditionalDeduction(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_RecoverMontYear ON dbo.PRoll_ActualEmployeeLoanPaymentDetails(EmployeeId ASC,RecoverMontYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_RecoverMontYear ON dbo.PRoll_EmployeeAdvancePaymentDetails(EmployeeId ASC,RecoverMontYear ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.Proll_EmployeeIndependentEarnings(EmployeeId ASC,PayrollMonth ASC)";
                        eTime_ExecuteNonQuery(strSQL, "");


                        // Each 80C-family row is inserted twice, for 2016 and 2017, with the
                        // shared 150000 cap; DeductionPercentage and MaxExemptionOfGross are NULL
                        // here rather than 0.
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in NSS', 150000.00, 'C. Deduction Under Chapter VI A', 'DepositInNSS', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in NSS', 150000.00, 'C. Deduction Under Chapter VI A', 'DepositInNSS', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in Post Office Savings Schemes', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeSavingsSchemes', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in Post Office Savings Schemes', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeSavingsSchemes', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Equity Linked Savings Scheme ( ELSS )', 150000.00, 'C. Deduction Under Chapter VI A', 'EquityLinkedSavingsScheme', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Equity Linked Savings Scheme ( ELSS )', 150000.00, 'C. Deduction Under Chapter VI A', 'EquityLinkedSavingsScheme', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'InfrastructureBonds', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'InfrastructureBonds', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Kisan Vikas Patra (KVP)', 150000.00, 'C. Deduction Under Chapter VI A', 'KisanVikasPatra', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Kisan Vikas Patra (KVP)', 150000.00, 'C. Deduction Under Chapter VI A', 'KisanVikasPatra', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Long term Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'LongTermInfrastructureBonds', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Long term Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'LongTermInfrastructureBonds', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NABARD Rural Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'NABARDRuralBonds', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NABARD Rural Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'NABARDRuralBonds', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - National Pension Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NationalPensionScheme', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - National Pension Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NationalPensionScheme', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NHB Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NHBScheme', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NHB Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NHBScheme', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Post Office Time deposit for 5 years', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeDeposit', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Post Office Time deposit for 5 years', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeDeposit', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Pradhan Mantri Suraksha Bima Yojana', 150000.00, 'C. Deduction Under Chapter VI A', 'PradhanMantriSurakshaBimaYojana', 150000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Pradhan Mantri Suraksha Bima Yojana', 150000.00, 'C. Deduction Under Chapter VI A', 'PradhanMantriSurakshaBimaYojana', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Pradhan Mantri Suraksha Bima Yojana', 150000.00, 'C. Deduction Under Chapter VI A', 'PradhanMantriSurakshaBimaYojana', 150000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // The 80CCD1(B) NPS rows carry a 50000 cap, and the 80TTA savings-interest
                        // rows below carry a 10000 cap.
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80CCD1 - Contribution to NPS', 50000.00, 'L. 80CCD1(B)', 'ContributionToNPS', 50000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80CCD1 - Contribution to NPS', 50000.00, 'L. 80CCD1(B)', 'ContributionToNPS', 50000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80TTA - Interest on Deposits in Savings Account', 10000.00, 'M. 80TTA', 'InterestOnDepositsInSavingsAccount', 10000.00, 2016, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80TTA - Interest on Deposits in Savings Account', 10000.00, 'M. 80TTA', 'InterestOnDepositsInSavingsAccount', 10000.00, 2017, NULL, NULL, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {


                    }
                    try
                    {
                        // Matches the Access tax block with Decimal(12,2); every data statement
                        // after this first ALTER depends on it succeeding.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax Decimal(12,2),PreviousEmploymentIncomeTax Decimal(12,2),PreviousEmploymentEducationCess Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table PRoll_PreviousEmploymentIncomes Add IncomeTax Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2016',0,0,'')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2017',0,0,'')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Replaces any 2017 slab starting at 250001 with exactly one Male and one
                        // Female row for 250001 to 500000 at 5 percent.
                        strSQL = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2017 and Amount_Minium=250001";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Male',\t'0',\t'60')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Female',\t'0',\t'60')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // 2017 rebate row: 2500 for taxable income up to 350000, surcharge 10,
                        // cess 3 percent.
                        strSQL = "Insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) values('2500',\t'0',\t'350000',\t'10',\t'3','2017')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table ParallelDatabaseExportDetails Add VerifyModeMappedField varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }


                    try
                    {
                        // MinDiffBetweenTwoPunch and IsSDNameInPRecords come first, so the 80CCG
                        // update and the four 80D inserts run only when both columns are new.
                        strSQL = "alter table Categories Add MinDiffBetweenTwoPunch  int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table MasterSettings Add IsSDNameInPRecords  int";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Update PRoll_TDSExemption set MaxExemptionLimit=25000,SeprateExemptionLimit=25000 where ExcelExemptionCategory='80CCG'";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2016, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2017, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2016, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2017, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        // [time] in brackets names a column rather than the time type; the fill
                        // below sets the default source names.
                        strSQL = "alter table FetchControllerLogs Add acc_monitor_log varchar(50),[time] varchar(50),state varchar(50),event_point_name varchar(50),pin varchar(50),IsFetchContLogs int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update FetchControllerLogs set acc_monitor_log ='acc_transaction',[time] ='event_time',state ='reader_state',event_point_name ='event_point_name',pin ='pin',IsFetchContLogs=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table FetchControllerLogs Add event_name varchar(50),event_nameexcluded varchar(250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update FetchControllerLogs set event_name ='event_name',event_nameExcluded=''";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The Employees pair comes first, then EmployeesAudit; the audit pair is
                        // skipped if the Employees pair fails.
                        strSQL = "alter table Employees Add IsZeroLWF int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update Employees set IsZeroLWF =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table EmployeesAudit Add IsZeroLWF int";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update EmployeesAudit set IsZeroLWF =0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Attendance-log export columns with varchar(50) names and paths.
                        strSQL = "alter table DataCollectorService Add SendAttendanceLogs int,SendAttLogLastRun DateTime,SendAttLogSchedule varchar(50), AttFieldSeparator varchar(50),AttFileNameFormat varchar(50),AttIsPrefix int, AttPrefixText varchar(50),AttFileExtension varchar(50),ExportAttlogsPath varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // FTP password as varchar(50), left Null on the existing settings row.
                        strSQL = "alter table DataCollectorService Add FTPPassword varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // LOP leave count as Decimal(10,2).
                        strSQL = "alter table PRoll_EmployeeActualPresentDays Add TotalLOPLeaveCount Decimal(10,2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }


                    try
                    {
                        // Arrear-on-days flag as bit plus pay days as Decimal(12,2).
                        strSQL = "alter table PRoll_EmployeeArrear Add IsOnDays bit,ArrearPayDays Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        strSQL = "alter table PRoll_EmployeeArrearAmount Add ArrearMonthEarnedAmount Decimal(12,2),ReferMonthTheoActualAmount Decimal(12,2),ArrearMonthPayDays Decimal(12,2),ReferMonthActualAmount Decimal(12,2),ArrearMonthEarnedAmount Decimal(12,2),ArrearMonthEarnedAmount Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // HRA arrear flag as bit.
                        strSQL = "alter table PRoll_MasterCompany Add IsConsiderArrearforHRACalc bit";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // FBPType on the company here and on salary heads in the next block, each
                        // in its own block so either can be added alone.
                        strSQL = "alter table PRoll_MasterCompany Add FBPType nvarchar(100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        strSQL = "alter table PRoll_SalaryHeads Add FBPType nvarchar(100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        strSQL = "alter table PRoll_MasterCompany Add TaxCalculationMonth nvarchar(100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Gross-rate display flag as bit; a later update sets it to 0 for head 2.
                        strSQL = "alter table PRoll_SalaryHeads Add IsShowInGrossRate bit";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Paid-in-salary flag and payment mode on arrears.
                        strSQL = "alter table PRoll_Arrear Add IsPaidInSalary bit,ModeOfPayment NVARCHAR (50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Paid-in-salary flag, payment mode and display order on salary heads.
                        strSQL = "alter table PRoll_SalaryHeads Add IsPaidInSalary bit,ModeOfPayment varchar(50),DisplayOrderId int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Adds FBPCheckMonth ahead of the block that fills it with ',3,'; that
                        // fill needs the column, so this block must stay ahead of it.
                        strSQL = "alter table PRoll_MasterCompany Add FBPCheckMonth varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Paid-in-salary flag and payment mode on additional earnings.
                        strSQL = "alter table PRoll_AdditionalEarning Add IsPaidInSalary bit,ModeOfPayment varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Independent gross totals on net earnings, as Decimal(12,2).
                        strSQL = "alter table PRoll_EmployeeNetEarnings Add IndependentGrossTotalSalaryHead Decimal(12,2),IndependentGrossTotalAdditionalEarning Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        strSQL = "alter table MasterSettings Add IsTheoriticalSalaryHeadsWorking bit";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Responsible-person details, each up to 250 characters here.
                        strSQL = "alter table PRoll_MasterCompany Add ResPersonName varchar(250),ResPersonFatherName varchar(250),ResPersonDesignation varchar(250),Place varchar(250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // PT group rate reference on deduction rows.
                        strSQL = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Writes ',3,' to FBPCheckMonth on every company, in the column added a
                        // few blocks earlier.
                        strSQL = "update Proll_MasterCompany set FBPCheckMonth=',3,'";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        // Two tax-computation columns, added one after the other.
                        strSQL = "alter table PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount Decimal(10,2)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table PRoll_EmployeeTaxComputation Add TotalExemptedAmount Decimal(10,2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Links system users to employees.
                        strSQL = "alter table SystemUsers Add EmployeeId int";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        // Earned FBP per month with an identity id and Decimal(10,2) amounts.
                        strSQL = "create table dbo.PRoll_EmployeeEarnedFBPMonthWise(EmployeeEarnedFBPMonthWiseId  int identity(1,1),EmployeeId int,SalaryMonthYear DateTime,SalaryHeadId int,FBPAmount Decimal(10,2))";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }


                    try
                    {

                        // Salary increment-day rows with Decimal(12,2) gross and CTC.
                        strSQL = "create table dbo.PRoll_SalaryInncDay(SalaryInncDayId int identity(1,1),EmployeeId int,FromDate DateTime,GrossAmount Decimal(12,2),CTCAmount Decimal(12,2))";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        strSQL = "create table dbo.PRoll_Sec10ExemptionLimit(Sec10ExemptionLimitId AUTOINCREMENT Not Null Primary key,FinancialYear Number,TDSRefId Number,ExemptionLimit Number)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption)values('Childrean Education Allowance',0,1,1)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,13,1600)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,14,1250)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,18,100)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }



                    try
                    {
                        // Three attendance-status flags on categories in one statement.
                        strSQL = "alter table Categories Add IsConMissPunchInPrAb int,IsCheckMissPunchForAll int,IsLateEarlyInStatus int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Unlimited-leave flag and a last-updated time on employees.
                        strSQL = "alter table Employees Add CTakeUnlimitedLe int,LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // UANNo on the audit table, matching the Employees column.
                        strSQL = "alter table EmployeesAudit Add UANNo nvarchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Resigned-employee setting and a present-days count.
                        strSQL = "alter table MasterSettings Add IsResignEmpNotPFor int,NotPresentDays int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Seven payroll and licensing settings in one statement, left Null on
                        // existing settings.
                        strSQL = "alter table MasterSettings Add IsGenerateCompanyWise int,PayrollVersion VARCHAR(50),PyrollLicenseKey VARCHAR(50),AdvanceCategory int,IsMasterClient int,LastLeaveRunOn DateTime,AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Four arrear amount and pay-day columns as Decimal(12,2).
                        strSQL = "alter table PRoll_EmployeeArrearAmount Add ArrearMonthEarnedAmount Decimal(12,2),ReferMonthTheoActualAmount Decimal(12,2),ArrearMonthPayDays Decimal(12,2),ReferMonthActualAmount Decimal(12,2)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Leave year on encashment rows.
                        strSQL = "alter table Proll_EmployeeLeaveEncashment Add LeaveYear int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Names for two other-income entries.
                        strSQL = "alter table PRoll_EmployeeOtherIncome Add OtherIncome1Name varchar(50),OtherIncome2Name varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Monthly HRA calculation switch as bit.
                        strSQL = "alter table PRoll_MasterCompany Add IsCalculateHRAMonthly bit";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Payroll period begin and end dates on each month row.
                        strSQL = "alter table PRoll_Month Add PayrollBeginDate DateTime,PayrollEndDate DateTime";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Declaration and net-earning-only flags on salary heads.
                        strSQL = "alter table PRoll_SalaryHeads Add IsAcceptDeclaration bit,IsShowInNetEarningOnly bit";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Exemption percentage, cap on gross and a 3000-character description.
                        strSQL = "alter table PRoll_TDSExemption Add DeductionPercentage Decimal(12,2),MaxExemptionOfGross Decimal(12,2),Description nvarchar(3000)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Time-group reference for shifts.
                        strSQL = "alter table Shifts Add TimeGroupId int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Monthly FBP table with the same columns as the yearly one; Remarks is
                        // the only nullable column.
                        strSQL = "create table dbo.PRoll_EmployeeFBPMonthly (\r\n    EmployeeFBPMonthlyId   INT             IDENTITY (1, 1) NOT NULL,\r\n    EmployeeId             INT             NOT NULL,\r\n    SalaryHeadId           INT             NOT NULL,\r\n    YearlyTotalEntitlement DECIMAL (12, 2) NOT NULL,\r\n    YearlyTotalAmount      DECIMAL (12, 2) NOT NULL,\r\n    FinancialYear          INT             NOT NULL,\r\n    Remarks                VARCHAR (500)   NULL,\r\n    CONSTRAINT PK_PRoll_EmployeeFBPMonthly PRIMARY KEY CLUSTERED (EmployeeFBPMonthlyId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Let-out property details per employee and year; every amount is
                        // required.
                        strSQL = "create table dbo.PRoll_EmployeeLetOutHouseProperty (\r\n    EmployeeLetOutHousePropertyId INT             IDENTITY (1, 1) NOT NULL,\r\n    EmployeeId                    INT             NOT NULL,\r\n    FinancialYear                 INT             NOT NULL,\r\n    Address                       NVARCHAR (50)   NOT NULL,\r\n    GrossAnnualValue              DECIMAL (12, 2) NOT NULL,\r\n    IsLetOut                      BIT             NOT NULL,\r\n    MuncipalTaxPaid               DECIMAL (12, 2) NOT NULL,\r\n    LetOutInterest                DECIMAL (12, 2) NOT NULL,\r\n    NetAnnualValue                DECIMAL (12, 2) NOT NULL,\r\n    IncomeFromHP                  DECIMAL (12, 2) NOT NULL,\r\n    ITDeductionAmount             DECIMAL (12, 2) NOT NULL,\r\n    CONSTRAINT PK_PRoll_EmployeeLetOutHouseProperty PRIMARY KEY CLUSTERED (EmployeeLetOutHousePropertyId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Monthly rent paid and declared, with a metro flag, per employee.
                        strSQL = "create table dbo.Proll_EmployeeMonthlyRentPaid (\r\n    EmployeeMonthlyRentPaidId INT             IDENTITY (1, 1) NOT NULL,\r\n    EmployeeId                INT             NOT NULL,\r\n    RentPaidMonth             DATETIME        NOT NULL,\r\n    RentPaidAmount            DECIMAL (12, 2) NOT NULL,\r\n    DeclaredAmount            DECIMAL (12, 2) NOT NULL,\r\n    IsMetro                   BIT             NOT NULL,\r\n    CONSTRAINT PK_Proll_EmployeeMonthlyRentPaid PRIMARY KEY CLUSTERED (EmployeeMonthlyRentPaidId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Self-occupied property details; every column except the key and year is
                        // nullable.
                        strSQL = "create table dbo.PRoll_EmployeeSelfOccupiedHouseProperty (\r\n    EmployeeSelfOccupiedHousePropertyId INT             IDENTITY (1, 1) NOT NULL,\r\n    EmployeeId                          INT             NOT NULL,\r\n    FinancialYear                       INT             NOT NULL,\r\n    PropertyAddress                     NVARCHAR (50)   NULL,\r\n    LoanSanctionAmount                  DECIMAL (12, 2) NULL,\r\n    InterestPaidDuringYear              DECIMAL (12, 2) NULL,\r\n    PropertyValueAmount                 DECIMAL (12, 2) NULL,\r\n    TotalEligibleDeduction              DECIMAL (12, 2) NULL,\r\n    IsLoanSanctionBefore2016            BIT             NULL,\r\n    CONSTRAINT PK_PRoll_EmployeeSelfOccupiedHouseProperty PRIMARY KEY CLUSTERED (EmployeeSelfOccupiedHousePropertyId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Payslip hide/show switches; AllDefaultedHeads alone may be Null.
                        strSQL = "create table dbo.Proll_HideShowOption (\r\n    HideOptionId          INT IDENTITY (1, 1) NOT NULL,\r\n    AdditionalEarning     BIT NOT NULL,\r\n    AdditionalDeduction   BIT NOT NULL,\r\n    ArrearBreakups        BIT NOT NULL,\r\n    Increment             BIT NOT NULL,\r\n    SalaryRevisionHistory BIT NOT NULL,\r\n    HRABreakups           BIT NOT NULL,\r\n    AllDefaultedHeads     BIT NULL,\r\n    CONSTRAINT PK_Proll_HideShowOption PRIMARY KEY CLUSTERED (HideOptionId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Monthly HRA working per employee: HRA received, rent paid, basic, rent
                        // less 10 percent of basic, 40 percent of basic, and the eligible
                        // exemption, which alone may be Null.
                        strSQL = "create table dbo.Proll_MonthlyHRACalculation (\r\n    MonthlyHRACalculationId INT             IDENTITY (1, 1) NOT NULL,\r\n    PayrollMonth            DATETIME        NOT NULL,\r\n    EmployeeId              INT             NOT NULL,\r\n    ActualHRAReceived       DECIMAL (12, 2) NOT NULL,\r\n    RentPaidAmount          DECIMAL (12, 2) NOT NULL,\r\n    BasicAmount             DECIMAL (12, 2) NOT NULL,\r\n    RentPaidLess10Basic     DECIMAL (12, 2) NOT NULL,\r\n    Basic40Per              DECIMAL (12, 2) NOT NULL,\r\n    EligibleHRAExemption    DECIMAL (12, 2) NULL,\r\n    CONSTRAINT PK_Proll_MonthlyHRACalculation PRIMARY KEY CLUSTERED (MonthlyHRACalculationId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Taxable FBP rows per head, employee and month.
                        strSQL = "create table dbo.PRoll_TaxableFBP (\r\n    TaxableFBPId    INT      IDENTITY (1, 1) NOT NULL,\r\n    SalaryHeadId    INT      NOT NULL,\r\n    EmployeeId      INT      NOT NULL,\r\n    SalaryMonthYear DATETIME NOT NULL,\r\n    CONSTRAINT PK_PRoll_TaxableFBP PRIMARY KEY CLUSTERED (TaxableFBPId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // PayDays is decimal(4,2), so it holds values up to 99.99 with two
                        // decimals, such as 30.50; gross and CTC are decimal(12,2).
                        strSQL = "create table dbo.PRoll_EmployeesEarnedGrossCTC (\r\n    EmployeesEarnedGrossCTCId    INT      IDENTITY (1, 1) NOT NULL,\r\n    EmployeeId    INT      NOT NULL,\r\n    GrossSalary      decimal(12, 2)      NOT NULL,\r\n    CTC      decimal(12, 2)      NOT NULL,\r\n    PayDays      decimal(4, 2)      NOT NULL,\r\n    SalaryMonthYear DATETIME NOT NULL,\r\n    CONSTRAINT PK_PRoll_EmployeesEarnedGrossCTC PRIMARY KEY CLUSTERED (EmployeesEarnedGrossCTCId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Created only if the earned-gross table above succeeds, since both share
                        // this block.
                        strSQL = "create table dbo.PRoll_EmployeeEarnedGrossTheoritical (\r\n    EmployeeFixedEarningSalaryRateDetailsId    INT      IDENTITY (1, 1) NOT NULL,\r\n    EmployeeId    INT      NOT NULL,\r\n    SalaryMonthYear DATETIME NOT NULL,\r\n    SalaryHeadId      int      NOT NULL,\r\n    SalaryHeadAmount      decimal(12, 2)      NOT NULL,\r\n    CONSTRAINT PK_PRoll_EmployeeEarnedGrossTheoritical PRIMARY KEY CLUSTERED (EmployeeFixedEarningSalaryRateDetailsId ASC)\r\n)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Added only after both creates, mirroring the Access order.
                        strSQL = "alter table PRoll_MasterCompany Add IsCalculateEarnedGross int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Takes head 2 out of the gross rate display, then removes the space from
                        // the housing-loan Excel category name.
                        strSQL = "update proll_salaryheads set IsShowInGrossRate=0 where SalaryHeadId=2";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update PRoll_TDSExemption set ExcelExemptionCategory='PrincipalLoanRepaymentHousingLoan' where ExcelExemptionCategory='PrincipalLoanRepaymentHousing Loan'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    #endregion
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Matches "oracle" in any letter case because the value is lowercased first;
                    // reaching this test needs DatabaseType to be non-null. Oracle DDL here uses
                    // NUMBER(10,0) for integers, VARCHAR2 for text, DATE for timestamps, and ADD
                    // with a column list in parentheses.
                    try
                    {
                        // Unquoted names such as ATTENDANCELOGS and MasterSettings resolve to the
                        // same upper-case tables in Oracle, so the DML below can use mixed case.
                        strSQL = "alter table ATTENDANCELOGS ADD (ISPREVERSEOVERTIMEOVERRIDE NUMBER(10,0),ISOVERTIMEOVERRIDE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {

                        // No id column, and the delegate column is DELAGATEEMPID rather than
                        // DelagateEmployeeId as in the other branches, so code reading this table
                        // must use the Oracle name. The timezone column and its fill are skipped
                        // if the create throws.
                        strSQL = "create table EMPLOYEESDELEGATE(EMPLOYEEID NUMBER(10,0), DELAGATEEMPID NUMBER(10,0), FROMDATE DATE, TODATE DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table MASTERSETTINGS ADD (CLUTURETIMEZONEID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "update MasterSettings set ClutureTimeZoneId =0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Device stamp as VARCHAR2(50), left Null.
                        strSQL = "alter table DEVICES ADD (OPERATIONSTAMP VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // SIZE is added first, so BioType and its 'FP' fill are skipped if SIZE
                        // already exists; Oracle accepts VARCHAR as another name for VARCHAR2.
                        strSQL = "alter table USERSFP ADD (SIZE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table USERSFP ADD (BIOTYPE VARCHAR(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update UsersFP Set BioType='FP'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        #region Memos

                        // Blanks the memo fields, sets the header flag to 1, then inserts the
                        // optional administrator row, all in one block.
                        strSQL = "alter table MASTERSETTINGS ADD (MEMOALLEMPSUBJECT VARCHAR2(250),MEMOALLEMPTEXT VARCHAR2(250))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set MemoAllEmpSubject='',MemoAllEmpText=''";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table MASTERSETTINGS ADD( ISATTSHOWHEADER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");


                        strSQL = "Update MasterSettings set IsAttShowHeader=1";
                        eTime_ExecuteNonQuery(strSQL, "");




                        // Administrator row for non-cloud installs only, reached only when all
                        // four statements above succeed.
                        if (!IsCloud)
                        {
                            strSQL = "Insert into SystemUsers(LoginName,LoginPassword,RoleName,IsAdmin,RecordStatus)values('syletia','<ENCRYPTED_DEFAULT_PASSWORD>','syletia','1','1')";
                            eTime_ExecuteNonQuery(strSQL, "");

                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Two flags, each zeroed after it is added; the second pair is skipped if
                        // the first fails.
                        strSQL = "alter table MASTERSETTINGS ADD (CDIFFDAYSBEGININTIME NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set CDiffDaySBeginInTime=0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table MASTERSETTINGS ADD (ISUPLOADDBFRMCMD NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set IsUploadDBFrmCmd=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Plain NUMBER id with no sequence or trigger, so inserts must supply
                        // APPCHANGELOGID themselves.
                        strSQL = "create table APPCHANGELOG(APPCHANGELOGID  NUMBER(10,0), CHANGEDATE DATE, MESSAGE VARCHAR2(400), MODIFIEDBY VARCHAR2(400), IPADDRESS VARCHAR2(400))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // The id is NOT NULL and the primary key; the trigger created next fills
                        // it when an insert leaves it out.
                        strSQL = "create table DEVICEOPERATIONLOGTYPES(OPERATIONLOGTYPEID NUMBER(10,0) NOT NULL ENABLE, OPERATIONLOGTYPECODE NUMBER(10,0) , OPERATIONLOGTYPENAME VARCHAR(255) ,CONSTRAINT DEVICEOPERATIONLOGTYPES_PK PRIMARY KEY(OPERATIONLOGTYPEID))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Fires for each inserted row only when OPERATIONLOGTYPEID is null, and
                        // sets it to the current maximum plus one; NVL turns the Null maximum of
                        // an empty table into 0, so the first row gets 1. The string pieces are
                        // joined with spaces so the keywords stay separated.
                        strSQL = "CREATE OR REPLACE TRIGGER  \"TGR_DEVICEOPERATIONLOGTYPES\" BEFORE insert on \"DEVICEOPERATIONLOGTYPES\" for each row " +
                         " WHEN (new.OPERATIONLOGTYPEID IS NULL) begin " +
                         "SELECT (SELECT NVL(MAX(OPERATIONLOGTYPEID),0)+1  FROM DEVICEOPERATIONLOGTYPES) INTO :new.OPERATIONLOGTYPEID FROM   dual;" +
                         " end;";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Enables the trigger before any seed row goes in, since the inserts below
                        // rely on it to fill the key.
                        strSQL = "ALTER TRIGGER  \"TGR_DEVICEOPERATIONLOGTYPES\" ENABLE";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // With the trigger in place, codes 0 to 32 inserted in order get ids 1 to
                        // 33 on a new table. Each insert sees the previous maximum, so the row for
                        // code 5 sees a maximum of 5 and gets 6.
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(0,'Power On')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(1,'Power Off')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(2,'The Authentication is Failed')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(3,'Alarm')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(4,'Enter into the Main Menu')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(5,'Change The Setting')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(6,'Enroll a FingerPrint')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(7,'Enroll a Password')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(8,'Enroll a HID Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(9,'Delete a User')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(10,'Delete a FingerPrint')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(11,'Delete a Password')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(12,'Delete a RFID Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(13,'Clear the Data')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(14,'Create a MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(15,'Enroll a MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(16,'Register  a MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(17,'Delete The Registration of MF Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(18,'Clear the MF Cards Content')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(19,'Move The Enroll Data into Card')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(20,'Coyp The Data in The Card to The Machine')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(21,'Set The Time')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(22,'Factory Setting')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(23,'Delete The In And Out Record')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(24,'Clear The Administrator Privilege')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(25,'Modify The Setting of Access Control Group')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(26,'Modify The Setting Of User Access Control')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(27,'Modify The Time Field Of Access Control')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(28,'Modify The Setting Of Unclock Combination')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(29,'Unclock')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(30,'Enroll a User')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(31,'Change The Finger Prints Attribute')";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(32,'Duress Alarm')";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Created after the seeds in the same block, so it exists only if the
                        // create, the trigger and all 33 inserts succeed; its id column has no
                        // trigger.
                        strSQL = "create table DEVICEOPERATIONLOGS(DEVICEOPERATIONLOGSID   NUMBER(10,0), DEVICEOPERATIONLOGCODE NUMBER(10,0) NOT NULL, DEVICEOPERATIONLOGEXECUTEDON DATE NOT NULL, SERIALNUMBER VARCHAR2(50) NOT NULL)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Last statement of the block, so it depends on everything before it in
                        // the same way.
                        strSQL = "create table EMPAUTOLEAVEALLOTHISTORY(EMPAUTOLEAVEALLOTHISTORYID NUMBER(10,0) , EMPLOYEEID NUMBER(10,0) NOT NULL, LEAVETYPEID NUMBER(10,0) NOT NULL, AUTOALLOTEDON DATE NOT NULL)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // All three break-one columns in one ADD list, so they succeed or fail
                        // together.
                        strSQL = "alter table SHIFTS ADD (BREAK1PUNCHBEGINBEFORE NUMBER(10,0),BREAK1PUNCHENDAFTER NUMBER(10,0),MINBREAK1DURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Block flag added and zeroed, so no existing biometric user starts out
                        // blocked.
                        strSQL = "alter table EMPLOYEESBIO ADD (ISUSERBLOCK NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update EmployeesBio set IsUserBlock=0";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Format flag, left Null on existing rows.
                        strSQL = "alter table CUSTOMIZEFORMATSETTINGS ADD (ISCOFIRSTLATPUNCH NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Category flag that only this branch adds, in its own block.
                        strSQL = "alter table CATEGORIES ADD (ISCONTILATEBYWITHEARLYBY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Approval workflow ids for leave, OD and attendance regularization each
                        // get a separate block, so any one can be added without the other two.
                        strSQL = "alter table LOCATIONS ADD (LEAVEAPPROVALWORKFLOWID  NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        strSQL = "alter table LOCATIONS ADD (ODAPPROVALWORKFLOWID  NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        strSQL = "alter table LOCATIONS ADD (ATTREGULARIZEAPPROVALWORKFLOWID  NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Sandwich-leave flag in its own block.
                        strSQL = "alter table CATEGORIES ADD (ISCONLEAVEINSANDWITCH NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Sets IsMarkLaEaInWOHO to 1 on every category, then adds
                        // IsConIntrPunchInBreak, which is skipped if the first pair fails.
                        strSQL = "alter table CATEGORIES ADD (ISMARKLAEAINWOHO NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update Categories set IsMarkLaEaInWOHO =1";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table CATEGORIES ADD (ISCONINTRPUNCHINBREAK NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Night-shift previous-day flag, left Null.
                        strSQL = "alter table MASTERSETTINGS ADD (CHPREDAYSHIFTFORNS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Adds the default report grouping and sets 'Department Wise' on existing
                        // settings.
                        strSQL = "alter table MASTERSETTINGS ADD (DEFAULTGROUPBYREPORTS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update MasterSettings set DEFAULTGROUPBYREPORTS='Department Wise'";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {


                    }
                    try
                    {
                        // Oracle form of the collector settings table; the seed row follows only
                        // when the create succeeds.
                        strSQL = "create table DATACOLLECTORSERVICE(ISEXPORTLOGS NUMBER(10,0),ISCOLLECTDEVICELOGS NUMBER(10,0),DEVICELOGSSCHEDULEDTIME VARCHAR2(100),DEVICELOGSLASTRUN VARCHAR2(100),DEVICELOGSINTERVAL VARCHAR2(100),EXPORTDEVICELOGSPATH VARCHAR2(100),ISFTPUPLOAD NUMBER(10,0),FTPDEVICELOGSPATH VARCHAR2(100),FTPATTENDANCELOGSPATH VARCHAR2(100),ISPROXYENABLE NUMBER(10,0),FTPPROXYSERVER VARCHAR2(100),FTPPROXYPORT VARCHAR2(100),FTPUSERNAME VARCHAR2(100),FILENAMEFORMAT VARCHAR2(100),ISPREFIX NUMBER(10,0),PREFIXTEXT VARCHAR2(100),FILEEXTENSION VARCHAR2(100),FIELDSEPARATOR VARCHAR2(100),CREATEFILELASTDOWNLOAD NUMBER(10,0),CHECKEDDEVICEIDS VARCHAR2(2000),ISDOWNLOADONCLOUD NUMBER(10,0),ISCAPTURELOGS NUMBER(10,0),CHECKMISEDLOGSDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Half-day-early settings, with the time as VARCHAR2(50).
                        strSQL = "alter table SHIFTS ADD (ISMARKHALFEARLYBY NUMBER(10,0),MARKHALFEARLYTIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Second half-day setting stored as text.
                        strSQL = "alter table SHIFTS ADD (HALFDAY2DAYS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Outdoor type on special entries.
                        strSQL = "alter table EMPLOYEESPECIALENTRIES ADD (OUTDOORTYPE VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Applied date on special entries.
                        strSQL = "alter table EMPLOYEESPECIALENTRIES ADD (APPLIEDDATE DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Sync columns, permission 153 and mail columns come in the same order as
                        // in the other branches, so the mail columns need the permission insert to
                        // succeed.
                        strSQL = "alter table DATACOLLECTORSERVICE ADD (SYNCEMPLOYEEBIO Number(10,0),SYNCEMPINTERVAL Number(10,0),SYNCEMPBIOLASTRUN DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table DATACOLLECTORSERVICE ADD (SENDMAILALL Number(10,0),SENDMAILALLSCHEDULE VARCHAR2(50),SENDMAILALLLASTRUN DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Attendance export columns, with a DATE last-run.
                        strSQL = "alter table DATACOLLECTORSERVICE ADD (SENDATTENDANCELOGS NUMBER(10,0),ATTISPREFIX NUMBER(10,0),SENDATTLOGLASTRUN DATE,ATTFIELDSEPARATOR VARCHAR2(50),ATTFILENAMEFORMAT VARCHAR2(50),ATTPREFIXTEXT VARCHAR2(50),ATTFILEEXTENSION VARCHAR2(50),EXPORTATTLOGSPATH VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Manager remarks on special entries as VARCHAR2(100).
                        strSQL = "alter table EMPLOYEESPECIALENTRIES ADD (MANAGERREMARKS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        // Adds the leave status column without the Applied/Approved fill done in
                        // the Access branch, so existing Oracle entries keep Null.
                        strSQL = "alter table EMPLOYEELEAVEENTRIES ADD (LEAVEAPPLICATIONSTATUS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {

                        // MAXNEGATIVEBALANCE is a FLOAT, zeroed; the ISCONINTRPUNCHINBREAK add
                        // after it is skipped if this pair fails.
                        strSQL = "alter table LEAVETYPES ADD (MAXNEGATIVEBALANCE FLOAT)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Update LeaveTypes set MaxNegativeBalance =0";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table CATEGORIES Add (ISCONINTRPUNCHINBREAK Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }

                    try
                    {

                        // Links system users to employees.
                        strSQL = "alter table SYSTEMUSERS Add (EMPLOYEEID Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }

                    // Declared outside the try for the base table, so the monthly loop runs
                    // whether or not those ALTERs succeed; the window covers twelve months back to
                    // now, which is thirteen monthly tables.
                    DateTime dtdate = DateTime.Now.AddMonths(-12);
                    DateTime dttodate = DateTime.Now;

                    try
                    {

                        // The base table comes first; the statements share one try, so the first
                        // column that already exists skips the rest of them.
                        strSQL = "alter table ATTENDANCELOGS ADD (INTIMEDATETIME DATE, OUTTIMEDATETIME DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table  ATTENDANCELOGS  ADD (EARLYBYADJUSTMENT Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table  ATTENDANCELOGS  ADD (LATEBYADJUSTMENT Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table  ATTENDANCELOGS  ADD (LATECOMEARLYGOINGADJUSTMENT Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table  ATTENDANCELOGS  ADD (DAILYLATELOP Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table  ATTENDANCELOGS  ADD (DAILYEARLYLOP Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table ATTENDANCELOGS Add  ADD (ISPREVERSEOVERTIMEOVERRIDE Number(10,0),TOTALDURATION Number(10,0),ApplicableSession VARCHAR2(50),OVERTIME1 Number(10,0),OVERTIME2 Number(10,0),BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM VARCHAR2(50),LATEGOINGINHHMM VARCHAR2(50),EARLYCOMINGINHHMM VARCHAR2(50),SHIFTDURATION Number(10,0),DEDUCTEDBREAKDURATION Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception)
                    {

                    }

                    // Unlike the SQL Server loop, every ALTER for a month has its own try, and the
                    // month step sits outside all of them.
                    while (dtdate <= dttodate)
                    {
                        // Built from the month number without a leading zero and the four-digit
                        // year, then uppercased before use to match the upper-case identifiers of
                        // this branch.
                        string pname = "AttendanceLogs_" + dtdate.Month.ToString() + "_" + dtdate.Year.ToString();

                        // An existing column or a missing table stops only this statement; the
                        // month's other columns are still tried.
                        try
                        {
                            strSQL = "alter table " + pname.ToUpper() + " ADD  (INTIMEDATETIME DATE, OUTTIMEDATETIME DATE)";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            strSQL = "alter table " + pname.ToUpper() + " ADD  (EARLYBYADJUSTMENT Number(10,0))";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            strSQL = "alter table " + pname.ToUpper() + " ADD  (LATEBYADJUSTMENT Number(10,0))";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            strSQL = "alter table " + pname.ToUpper() + " ADD (LATECOMEARLYGOINGADJUSTMENT Number(10,0))";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            strSQL = "alter table " + pname.ToUpper() + " ADD (DAILYLATELOP Number(10,0))";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            strSQL = "alter table " + pname.ToUpper() + " ADD (DAILYEARLYLOP Number(10,0))";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {

                            strSQL = "alter table " + pname.ToUpper() + " ADD  (ISPREVERSEOVERTIMEOVERRIDE Number(10,0),TOTALDURATION Number(10,0),ApplicableSession VARCHAR2(50),OVERTIME1 Number(10,0),OVERTIME2 Number(10,0),BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM VARCHAR2(50),LATEGOINGINHHMM VARCHAR2(50),EARLYCOMINGINHHMM VARCHAR2(50),SHIFTDURATION Number(10,0),DEDUCTEDBREAKDURATION Number(10,0))";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        catch (Exception)
                        {

                        }

                        try
                        {
                            // Reuses pname for the DeviceLogs table; location text is
                            // VARCHAR2(1000) here, against 3000 characters in the SQL Server loop.
                            pname = "DeviceLogs_" + dtdate.Month.ToString() + "_" + dtdate.Year.ToString();
                            strSQL = "alter table " + pname.ToUpper() + " Add  (LOGRECORDLOCATION VARCHAR2(1000))";
                            eTime_ExecuteNonQuery(strSQL, "");

                        }
                        catch (Exception)
                        {

                        }
                        // Outside every try, so the month always advances and the loop ends after
                        // the current month.
                        dtdate = dtdate.AddMonths(1);
                    }
                    try
                    {

                        // The leave-entry columns below each have their own try, so each one is
                        // added regardless of the others.
                        strSQL = "alter table EMPLOYEELEAVEENTRIES ADD (APPLIEDDATE DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // Approve/decline date on leave entries.
                        strSQL = "alter table EMPLOYEELEAVEENTRIES ADD (APPROVEDDECLINEDDATE DATE)";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        strSQL = "alter table EMPLOYEELEAVEENTRIES ADD (MANAGERREMARKS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        // Auto-deduct flag on leave entries.
                        strSQL = "alter table EMPLOYEELEAVEENTRIES ADD (ISAUTODEDUCT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        // Leave subcategory as VARCHAR2(100).
                        strSQL = "alter table EMPLOYEELEAVEENTRIES ADD (LEAVESUBCATEGORY VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        strSQL = "alter table EMPLOYEESPECIALENTRIES ADD (OutDoorType VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (HALFDAY2DAYS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Each SHIFTS column below has its own try, so a column that already
                        // exists costs only its own statement.
                        strSQL = "alter table SHIFTS ADD (PARTIALDAY2 VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Next-day end time for flexible shifts, as text; its on/off switch
                        // follows as a number.
                        strSQL = "alter table SHIFTS ADD (FLEXISHIFTNEXTDAYENDTIME VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (ISFLEXISHIFTENDNEXTDAY Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (ISPARTIALDAY2APPLICABLE Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (PARTIALDAY2 VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Shift schedule type, up to 100 characters.
                        strSQL = "alter table SHIFTS ADD (SHIFTSCHEDULETYPE VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Flexible shift duration as a whole number; the break duration follows in
                        // its own block.
                        strSQL = "alter table SHIFTS ADD (FLEXISHIFTDURATION Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        strSQL = "alter table SHIFTS ADD (FLEXISHIFTBREAKDURATION Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (HALFDAYSTARTFROM VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // Generic break window columns, separate from the BREAK1 columns added
                        // further down.
                        strSQL = "alter table SHIFTS ADD (BREAKPUNCHBEGINBEFORE Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (BREAKPUNCHENDAFTER Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Time-group reference for shifts.
                        strSQL = "alter table SHIFTS ADD (TIMEGROUPID Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {

                        strSQL = "alter table SHIFTS ADD (ISMARKHALFEARLYBY Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        // MARKHALFEARLYTIME is NUMBER(10,0) in this statement, while the earlier
                        // SHIFTS ALTER in this branch adds it as VARCHAR2(50); whichever succeeds
                        // first fixes the type, and the other throws.
                        strSQL = "alter table SHIFTS ADD (MARKHALFEARLYTIME Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Adds the BREAK1 columns one at a time, so any of the three still missing
                        // after the earlier combined ALTER gets added.
                        strSQL = "alter table SHIFTS ADD (BREAK1PUNCHBEGINBEFORE Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (BREAK1PUNCHENDAFTER Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (MINBREAK1DURATION Number(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Attendance lock setting, left Null.
                        strSQL = "alter table MASTERSETTINGS ADD (ATTENDANCELOCKON NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }                    
                    try
                    {

                        strSQL = "alter table SHIFTS ADD (ISPARTIALDAY2APPLICABLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    
                    try
                    {                        
                        // Quarter-day leave duration, left Null.
                        strSQL = "alter table MASTERSETTINGS ADD (QUARTERDAYLEAVEDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {                        
                        strSQL = "alter table CATEGORIES ADD (ISBRLATEEARINSHIFT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        // Dropping and re-adding recreates WEBURL as VARCHAR2(500), and values
                        // held in the old column are not copied over. If ISBRLATEEARINSHIFT
                        // already exists neither step runs, and if WEBURL is absent the drop
                        // throws and the add is skipped.
                        strSQL = "alter table MASTERSETTINGS DROP COLUMN WEBURL";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table MASTERSETTINGS ADD (WEBURL VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {                        
                        // Number of days before which an OD must be applied, left Null.
                        strSQL = "alter table MASTERSETTINGS ADD (ODAPPLIEDBEFOREDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The last-run switch is added first, so it is added even if the SMS group
                        // fails.
                        strSQL = "alter table DATACOLLECTORSERVICE ADD (STARTFROMLASTRUNFORATTLOGS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                        strSQL = "alter table DATACOLLECTORSERVICE ADD (SENDSMSISFIRSTIN NUMBER(10,0),SENDSMSFIRSTINSCHEDULEDTIME VARCHAR2(50),SENDSMSFORFIRSTINLASTRUN Date, SENDSMSISLASTOUT NUMBER(10,0),SENDSMSLASTOUTSCHEDULEDTIME VARCHAR2(50),SENDSMSFORLASTOUTLASTRUN Date, SENDSMSISNOPUNCHES NUMBER(10,0),SENDSMSNOPUNCHSCHEDULEDTIME VARCHAR2(50),SENDSMSFORNOPUNCHLASTRUN Date,SENDSMSALLINOUT NUMBER(10,0),SENDSMSINTERVAL NUMBER(10,0),SENDSMSFORALLINOUTLASTRUN Date)";
                        eTime_ExecuteNonQuery(strSQL, "");


                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Mail schedules for late/early and absent reports, with DATE last-run
                        // columns.
                        strSQL = "alter table DATACOLLECTORSERVICE ADD (SENDMAILLATEEARLY NUMBER(10,0),SENDMAILLATEEARLYSCHTIME VARCHAR2(50),SENDMAILLATEEARLYLASTRUN Date, SENDMAILABSENT NUMBER(10,0),SENDMAILABSENTSCHTIME VARCHAR2(50),SENDMAILABSENTLASTRUN Date,ISCLEARAFTERDOWNLOAD NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Both columns share one block; unlike the other branches, no exemption
                        // rows follow here.
                        strSQL = "alter table CATEGORIES ADD (MINDIFFBETWEENTWOPUNCH NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "alter table MASTERSETTINGS ADD (ISSDNAMEINPRECORDS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }
                }
                // Runs after whichever branch ran, and also when DatabaseType matched none of the
                // three, in which case the version becomes 8.4 with no schema change. This UPDATE
                // is outside any try, so if it throws, the exception reaches the caller and the
                // in-memory Version keeps its old text.
                strSQL = "Update MasterSettings set Version='Smart Office Suite 8.4'";
                eTime_ExecuteNonQuery(strSQL, "");
                // Copies the stamp onto the caller's object through the ref parameter; it is
                // assigned only after the UPDATE returns, so the object and the database agree.
                objMasterDetail.Version = "Smart Office Suite 8.4";
            }




            #endregion
            // The empty string on every path that gets here, whether or not the version matched.
            return "";
        }
    }
}
