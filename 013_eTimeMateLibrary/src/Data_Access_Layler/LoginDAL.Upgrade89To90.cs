/*
 * Raises a database whose version text contains 'Smart Office Suite 8.9' to 9.0, as one piece of
 * the partial LoginDAL class. Its single method reads the Version carried in the passed
 * MasterDetail, then picks an MS Access, SQL Server or Oracle branch from the static
 * DatabaseGlobal.DatabaseType. Each branch adds columns to Categories, Locations,
 * EmployeeCompOffRequest, MasterSettings, LeaveTypes and DataCollectorService, creates
 * SMSDirection, adds any missing VisibleInvisibleOpESS screen rows and sets their mobile flags.
 * After the branch it writes 9.0 both to MasterSettings and to the passed object, so a second call
 * finds no 8.9 text and changes nothing.
 */
using eTimeMate;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
         #region Version 8.9 to 9.0
        /// <summary>
        /// Results travel through the ref parameter, whose Version is rewritten at the end; the
        /// string return value is empty on every path, changed or not, so it carries no success
        /// signal. All SQL goes through the eTime_ helpers, each called with an empty second
        /// argument: the TryCatch variant for schema changes, eTime_ExecuteScalarInt for existence
        /// probes, and plain eTime_ExecuteNonQuery for the inserts, the guarded blocks and the
        /// final version stamp.
        /// </summary>
        private string OfficueSuite89to90(ref ClassObj.MasterDetail objMasterDetail)
        {
            // Scratch buffer for the SQL text of the statement about to run; every step overwrites
            // it, and its last value is never returned.
            string s = string.Empty;

            // The gate uses Contains, not equality, so 'Smart Office Suite 8.9 SP1' would also
            // pass, while 'Smart Office Suite 9.0' or 'Smart Office Suite 8.8' falls straight to
            // the empty return with no changes. The block ends by setting Version to 'Smart Office
            // Suite 9.0', which does not contain the 8.9 text, so a repeat call skips everything.
            // A null objMasterDetail or null Version throws NullReferenceException here, before
            // any SQL runs.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.9"))             // Smart Office Suite 8.9
            {
                // The dialect comes from the static DatabaseType, not from the passed object. This
                // test and the SQL Server test are exact and case-sensitive, so 'ms access'
                // matches neither; only the Oracle test lowercases first. A null DatabaseType
                // fails both exact comparisons quietly, then throws NullReferenceException at the
                // ToLower call of the Oracle test. In this branch the column types use Access
                // names such as Text(n) where the SQL Server branch uses varchar(n).
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Each schema change is its own call, so adding ShiftId does not depend on
                    // whether any later column already exists. The new column has no default, so
                    // existing Categories rows hold NULL in it until something writes a value.
                    s = "alter table Categories Add ShiftId int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // AttRegAppWorkFlowId is an integer on Locations; like ShiftId it starts as
                    // NULL on every existing row.
                    s = "alter table Locations Add AttRegAppWorkFlowId int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // Only this Access branch touches Proll_Month; the SQL Server and Oracle
                    // branches contain no DailyHours statement. DailyHours is a float, so
                    // fractional hours such as 7.5 can be stored.
                    s = "alter table Proll_Month add DailyHours float";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // The probe-then-insert pattern below repeats for 17 screen names. 'select 1'
                    // returns 1 when a matching row exists; eTime_ExecuteScalarInt returning 0 is
                    // what marks the name as missing, and only then does the insert run. The check
                    // keeps a rerun from adding a second row with the same ScreenName. Each
                    // inserted row sets only ScreenName and IsVisible=1, so its other columns
                    // start as NULL or whatever default the table defines.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='EmployeeShiftRoster'";
                    // The Access INSERT ... SELECT form supplies literal values with no FROM
                    // clause; the Oracle branch writes the same rows with INSERT ... VALUES
                    // instead.
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeShiftRoster',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ClockInClockOut'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ClockInClockOut',1"; eTime_ExecuteNonQuery(s, ""); }


                    // Each probe string and its insert must carry the same literal name: if they
                    // differed, the probe would never find the inserted row and every run would
                    // add another.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyRestrictedHoliday'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyRestrictedHoliday',1"; eTime_ExecuteNonQuery(s, ""); }


                    // 'ManagerDetailsCompoffAccrual' is a different string from
                    // 'ManagerDetailsEmployeeCompOffAccrual' in the mobile list below, so the two
                    // are separate rows and this probe never matches the other one.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ManagerDetailsCompoffAccrual'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsCompoffAccrual',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Reports'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Reports',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='GPSReports'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'GPSReports',1"; eTime_ExecuteNonQuery(s, ""); }


                    // Names are matched exactly as written in the WHERE clause, so a row stored as
                    // 'InOutReport' would be matched or missed depending on the database
                    // collation, not on this code.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='InoutReport'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'InoutReport',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Location'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Location',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Loan'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Loan',1"; eTime_ExecuteNonQuery(s, ""); }


                    // Rows are inserted with IsVisible=1, so each new screen is shown by default
                    // until an administrator turns it off.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ITStatement'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ITStatement',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='AnnualEarning'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'AnnualEarning',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Payslip'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Payslip',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='PFStatement'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'PFStatement',1"; eTime_ExecuteNonQuery(s, ""); }


                    // 'ExpenseCaim' and 'ApplyExpenseClaim' are separate ScreenName values; the
                    // same literal 'ExpenseCaim' appears in the probe, the insert and the
                    // isVisibleMobile list, and changing it in one place only would leave the row
                    // unflagged or duplicated.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ExpenseCaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ExpenseCaim',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyExpenseClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyExpenseClaim',1"; eTime_ExecuteNonQuery(s, ""); }


                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='FBPClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'FBPClaim',1"; eTime_ExecuteNonQuery(s, ""); }


                    // This is the last of the 17 inserts; all of them must run before the
                    // isVisibleMobile block below, because that block's update only flags rows
                    // that already exist.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyFBPClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyFBPClaim',1"; eTime_ExecuteNonQuery(s, ""); }


                    // The column add and its two updates share one try whose catch is empty. If
                    // any call throws, for example because the ALTER is rejected, the remaining
                    // statements in the block are skipped and execution carries on at the
                    // EmployeeCompOffRequest change with nothing reported. So the reset and the
                    // flagging happen only in a run where the ALTER itself returned normally.
                    try
                    {
                        s = "alter table VisibleInvisibleOpESS Add isVisibleMobile int";
                        eTime_ExecuteNonQuery(s, "");
                        // The reset to 0 comes before the targeted update: the new column has no
                        // default, so without it every screen outside the list would hold NULL
                        // rather than 0.
                        s = "Update VisibleInvisibleOpESS set isVisibleMobile =0";
                        eTime_ExecuteNonQuery(s, "");
                        // Sets 1 for 37 names: 20 other screens plus all 17 inserted above. A
                        // listed name with no row in the table matches nothing; a row whose name
                        // is not listed keeps the 0 set just before. A screen added to this list
                        // must also be added to the matching lists in the SQL Server and Oracle
                        // branches, which are identical.
                        s = "Update VisibleInvisibleOpESS set isVisibleMobile =1 where ScreenName in ('ApplyLeave','ApplyCompOffGrant','ApplyCompOff','EmployeeLeaveEntries','EmployeeLeaveSummary','ApplyEmployeeLeave','ApplyOutDoor','EmployeeOutDoorEntries','PublicHolidayList','ApplyAttendanceRegularization','AttendanceInfo','SwipeDetails','ManagerDetailsEmployeeAttendanceDetails','ManagerDetailsEmployeeDeviceLogs','ManagerDetailsEmployeeOutDoorEntries','ManagerDetailsEmployeeLeaveEntries','ManagerDetailsEmployeeCompOffAccrual','ManagerDetailsPendingApprovals','ShowCompanyDirectory','IsShowPayroll','EmployeeShiftRoster','ClockInClockOut','ApplyRestrictedHoliday','ManagerDetailsCompoffAccrual','Reports','GPSReports','InoutReport','Location','Loan','ITStatement','AnnualEarning','Payslip','PFStatement','ExpenseCaim','ApplyExpenseClaim','FBPClaim','ApplyFBPClaim')";
                        eTime_ExecuteNonQuery(s, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    // All six compoff columns go in one ALTER, so the engine accepts or rejects
                    // them together: if it rejects the statement, none of the six is added by it.
                    // This differs from DataCollectorService below, where each column is its own
                    // statement. LeaveStatus is float, the three flags are int, and the two On
                    // columns are DateTime.
                    s = "alter table EmployeeCompOffRequest Add IsLapse int,IsLeaveTaken int,IsApplied int,LeaveTakenOn DateTime,LeaveLapseOn DateTime,LeaveStatus float";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // LapseCompOffDays is an integer day count on MasterSettings; every existing
                    // settings row gets NULL until a value is saved.
                    s = "alter table MasterSettings Add LapseCompOffDays int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // ApplicableLeaveStatus holds up to 50 characters: Text(50) here, varchar(50)
                    // and VARCHAR2(50) in the other two branches.
                    s = "alter table LeaveTypes Add ApplicableLeaveStatus Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // SMSDirection is created with a single SerialNumber column. Here it comes
                    // after the LeaveTypes change, while the SQL Server and Oracle branches create
                    // it second; the statements touch different tables, so the position does not
                    // change the result.
                    s = "create table SMSDirection(SerialNumber Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // Same empty-catch guard as the isVisibleMobile block: the copy and the six
                    // label updates run only if the column add returns normally, and a throw
                    // anywhere skips the rest of the block.
                    try
                    {
                        s = "alter table VisibleInvisibleOpESS Add MobileMenuText Text(50)";
                        eTime_ExecuteNonQuery(s, "");
                        // Copying ScreenName first gives every row a default label, so 'Payslip'
                        // shows as 'Payslip'. The six updates that follow then override only the
                        // manager screens, e.g. 'ManagerDetailsPendingApprovals' becomes 'Pending
                        // Approvals'. If the copy ran after them it would overwrite those six
                        // labels with the raw names.
                        s = "Update VisibleInvisibleOpESS set MobileMenuText=ScreenName";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee Attendance Details' where ScreenName='ManagerDetailsEmployeeAttendanceDetails'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee Device Logs' where ScreenName='ManagerDetailsEmployeeDeviceLogs'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee OutDoor Entries' where ScreenName='ManagerDetailsEmployeeOutDoorEntries'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee Leave Entries' where ScreenName='ManagerDetailsEmployeeLeaveEntries'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee CompOff Accrual' where ScreenName='ManagerDetailsEmployeeCompOffAccrual'";
                        eTime_ExecuteNonQuery(s, "");
                        // Each override targets one exact ScreenName; a name not present in the
                        // table updates no row and raises no error, so the block still completes.
                        // All six labels fit within the 50-character column.
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Pending Approvals' where ScreenName='ManagerDetailsPendingApprovals'";
                        eTime_ExecuteNonQuery(s, "");

                    }
                    catch (Exception ex)
                    {

                    }

                    // DataCollectorService gets 43 columns, each added by its own statement, so
                    // the result for one column does not depend on whether any other in the list
                    // already exists. By type they are int switches and intervals, DateTime
                    // last-run stamps, and Text(50) schedule strings, with ExportAttlogsPath
                    // allowed 240 characters.
                    s = "alter table DataCollectorService Add StartFromLastRunForAttLogs int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add ExportAttlogsPath Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttFileExtension Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttPrefixText Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttFileNameFormat Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttFieldSeparator Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendAttLogSchedule Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // Each LastRun column is a DateTime whose name pairs it with an int switch in
                    // this list, such as SendMailAbsentLastRun with SendMailAbsent; all start as
                    // NULL on existing rows.
                    s = "alter table DataCollectorService Add SendAttLogLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendAttendanceLogs int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAbsentLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAllLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSLateLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForAllInOutLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForNoPunchLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForLastOutLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForFirstInLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // The schedule times are stored as text, not DateTime, so the database does no
                    // date or time validation on them.
                    s = "alter table DataCollectorService Add SendMailAbsentSchTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailLateEarlySchTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add ResetCommandScheduleTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAllSchedule Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSNoPunchScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSLastOutScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSLateByScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSFirstInScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add ResetCommandLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // The int columns from here on take no default, so a row read back after the
                    // upgrade shows NULL, not 0, for these switches until a value is saved.
                    s = "alter table DataCollectorService Add IsResetCommand int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAll int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAbsent int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailLateEarly int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsLateBy int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSAllInOut int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsNoPunches int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsLastOut int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsFirstIn int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add IsClearAfterDownload int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add IsMakeSingleFile int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttIsPrefix int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailLateEarlyLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // FTPPassword is limited to 50 characters, the same as the other text settings
                    // here.
                    s = "alter table DataCollectorService Add FTPPassword Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // The last three columns are an int switch, a DateTime last-run stamp and an
                    // int interval for employee biometric sync.
                    s = "alter table DataCollectorService Add SyncEmployeeBio int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SyncEmpBioLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SyncEmpInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // SQL Server branch: the same changes as the Access branch with varchar(n) for
                    // Text(n), but without the Proll_Month DailyHours column and with SMSDirection
                    // created second. A failure in one of these calls does not stop the 8.9-to-9.0
                    // version stamp at the end.
                    s = "alter table Categories Add ShiftId int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // The dbo prefix places the new table in the dbo schema explicitly; the ALTER
                    // statements leave their tables unqualified.
                    s = "create table dbo.SMSDirection(SerialNumber varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    s = "alter table Locations Add AttRegAppWorkFlowId int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // Probes and inserts mirror the Access branch one for one, same 17 names in
                    // the same order; INSERT ... SELECT with literals and no FROM is valid T-SQL.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='EmployeeShiftRoster'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeShiftRoster',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ClockInClockOut'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ClockInClockOut',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyRestrictedHoliday'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyRestrictedHoliday',1"; eTime_ExecuteNonQuery(s, ""); }

                    // As in the Access branch, this name differs from
                    // 'ManagerDetailsEmployeeCompOffAccrual' in the mobile list, so the two are
                    // separate rows.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ManagerDetailsCompoffAccrual'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsCompoffAccrual',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Reports'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Reports',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='GPSReports'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'GPSReports',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='InoutReport'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'InoutReport',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Location'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Location',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Loan'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Loan',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ITStatement'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ITStatement',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='AnnualEarning'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'AnnualEarning',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Payslip'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'Payslip',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='PFStatement'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'PFStatement',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ExpenseCaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ExpenseCaim',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyExpenseClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyExpenseClaim',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='FBPClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'FBPClaim',1"; eTime_ExecuteNonQuery(s, ""); }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyFBPClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    { s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyFBPClaim',1"; eTime_ExecuteNonQuery(s, ""); }

                    // Same guarded add, reset and flag sequence as in Access: a throw from any
                    // call skips the rest of the block silently. The IN list is identical to the
                    // other two branches.
                    try
                    {
                        s = "alter table VisibleInvisibleOpESS Add isVisibleMobile int";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set isVisibleMobile =0";
                        eTime_ExecuteNonQuery(s, "");
                        // After this update a screen such as 'Payslip' has isVisibleMobile=1,
                        // while any row not named in the list, for example one added by a
                        // different upgrade, keeps 0.
                        s = "Update VisibleInvisibleOpESS set isVisibleMobile =1 where ScreenName in ('ApplyLeave','ApplyCompOffGrant','ApplyCompOff','EmployeeLeaveEntries','EmployeeLeaveSummary','ApplyEmployeeLeave','ApplyOutDoor','EmployeeOutDoorEntries','PublicHolidayList','ApplyAttendanceRegularization','AttendanceInfo','SwipeDetails','ManagerDetailsEmployeeAttendanceDetails','ManagerDetailsEmployeeDeviceLogs','ManagerDetailsEmployeeOutDoorEntries','ManagerDetailsEmployeeLeaveEntries','ManagerDetailsEmployeeCompOffAccrual','ManagerDetailsPendingApprovals','ShowCompanyDirectory','IsShowPayroll','EmployeeShiftRoster','ClockInClockOut','ApplyRestrictedHoliday','ManagerDetailsCompoffAccrual','Reports','GPSReports','InoutReport','Location','Loan','ITStatement','AnnualEarning','Payslip','PFStatement','ExpenseCaim','ApplyExpenseClaim','FBPClaim','ApplyFBPClaim')";
                        eTime_ExecuteNonQuery(s, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    // SQL Server accepts several column definitions after a single ADD; the whole
                    // ALTER succeeds or fails as a unit.
                    s = "alter table EmployeeCompOffRequest Add IsLapse int,IsLeaveTaken int,IsApplied int,LeaveTakenOn DateTime,LeaveLapseOn DateTime,LeaveStatus float";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    s = "alter table MasterSettings Add LapseCompOffDays int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // The MobileMenuText block sits before the LeaveTypes change here, the reverse
                    // of the Access order; the two touch different tables, so the outcome is the
                    // same. Inside the block the copy must still precede the six label updates.
                    try
                    {
                        s = "alter table VisibleInvisibleOpESS Add MobileMenuText varchar(50)";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText=ScreenName";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee Attendance Details' where ScreenName='ManagerDetailsEmployeeAttendanceDetails'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee Device Logs' where ScreenName='ManagerDetailsEmployeeDeviceLogs'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee OutDoor Entries' where ScreenName='ManagerDetailsEmployeeOutDoorEntries'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee Leave Entries' where ScreenName='ManagerDetailsEmployeeLeaveEntries'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Employee CompOff Accrual' where ScreenName='ManagerDetailsEmployeeCompOffAccrual'";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set MobileMenuText='Pending Approvals' where ScreenName='ManagerDetailsPendingApprovals'";
                        eTime_ExecuteNonQuery(s, "");

                    }
                    catch (Exception ex)
                    {

                    }


                    // varchar(50) here corresponds to Text(50) in the Access branch.
                    s = "alter table LeaveTypes Add ApplicableLeaveStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");


                    // The DataCollectorService list matches the Access branch name for name, with
                    // varchar(n) for Text(n) and DateTime kept as is; a column added to one branch
                    // needs its counterpart in the other two.
                    s = "alter table DataCollectorService Add StartFromLastRunForAttLogs int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add ExportAttlogsPath varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttFileExtension varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttPrefixText varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttFileNameFormat varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttFieldSeparator varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendAttLogSchedule varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendAttLogLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendAttendanceLogs int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAbsentLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAllLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSLateLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForAllInOutLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForNoPunchLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForLastOutLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSForFirstInLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAbsentSchTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailLateEarlySchTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add ResetCommandScheduleTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAllSchedule varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSNoPunchScheduledTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSLastOutScheduledTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSLateByScheduledTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSFirstInScheduledTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add ResetCommandLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add IsResetCommand int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAll int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailAbsent int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailLateEarly int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsLateBy int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSAllInOut int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsNoPunches int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsLastOut int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendSMSIsFirstIn int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add IsClearAfterDownload int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add IsMakeSingleFile int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add AttIsPrefix int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SendMailLateEarlyLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add FTPPassword varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SyncEmployeeBio int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DataCollectorService Add SyncEmpBioLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // Last statement of the SQL Server branch; control then falls to the version
                    // stamp below.
                    s = "alter table DataCollectorService Add SyncEmpInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                }

                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle branch: identifiers are written in upper case and each ADD wraps its
                    // column definitions in parentheses, as Oracle's ALTER TABLE syntax takes. int
                    // maps to NUMBER(10,0), DateTime to DATE and varchar to VARCHAR2. This branch
                    // has no Proll_Month column and no MobileMenuText block.
                    s = "alter table CATEGORIES ADD (SHIFTID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // The table name is unquoted, so Oracle stores it in upper case as
                    // SMSDIRECTION, matching how the other tables are written in this branch.
                    s = "create table SMSDirection(SerialNumber VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    s = "alter table LOCATIONS ADD (ATTREGAPPWORKFLOWID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // Oracle uses INSERT ... VALUES because an Oracle SELECT needs a FROM clause.
                    // The mixed-case table and column names still resolve to the upper-case
                    // objects, because unquoted Oracle identifiers are case-insensitive.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='EmployeeShiftRoster'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'EmployeeShiftRoster',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ClockInClockOut'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ClockInClockOut',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyRestrictedHoliday'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ApplyRestrictedHoliday',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ManagerDetailsCompoffAccrual'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ManagerDetailsCompoffAccrual',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Reports'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'Reports',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='GPSReports'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'GPSReports',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='InoutReport'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'InoutReport',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Location'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'Location',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Loan'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'Loan',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ITStatement'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ITStatement',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='AnnualEarning'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'AnnualEarning',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='Payslip'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'Payslip',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='PFStatement'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'PFStatement',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ExpenseCaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ExpenseCaim',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyExpenseClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ApplyExpenseClaim',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='FBPClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'FBPClaim',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    // Last of the 17 Oracle inserts; as in the other branches, all must run before
                    // the mobile-flag update below so the new rows can be flagged.
                    s = "select 1 from VisibleInvisibleOpESS where ScreenName='ApplyFBPClaim'";
                    if (eTime_ExecuteScalarInt(s, "") == 0)
                    {
                        s = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values( 'ApplyFBPClaim',1)";
                        eTime_ExecuteNonQuery(s, "");
                    }

                    try
                    {
                        // The ALTER spells the table and column in upper case while the following
                        // updates use mixed case; both refer to the same unquoted objects. The
                        // empty catch skips the updates silently if any call throws.
                        s = "alter table VISIBLEINVISIBLEOPESS ADD (ISVISIBLEMOBILE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(s, "");
                        s = "Update VisibleInvisibleOpESS set isVisibleMobile =0";
                        eTime_ExecuteNonQuery(s, "");
                        // The IN list is the same 37 names as in the Access and SQL Server
                        // branches; the string literals inside the quotes are compared as data, so
                        // their case does matter here, unlike the identifiers.
                        s = "Update VisibleInvisibleOpESS set isVisibleMobile =1 where ScreenName in ('ApplyLeave','ApplyCompOffGrant','ApplyCompOff','EmployeeLeaveEntries','EmployeeLeaveSummary','ApplyEmployeeLeave','ApplyOutDoor','EmployeeOutDoorEntries','PublicHolidayList','ApplyAttendanceRegularization','AttendanceInfo','SwipeDetails','ManagerDetailsEmployeeAttendanceDetails','ManagerDetailsEmployeeDeviceLogs','ManagerDetailsEmployeeOutDoorEntries','ManagerDetailsEmployeeLeaveEntries','ManagerDetailsEmployeeCompOffAccrual','ManagerDetailsPendingApprovals','ShowCompanyDirectory','IsShowPayroll','EmployeeShiftRoster','ClockInClockOut','ApplyRestrictedHoliday','ManagerDetailsCompoffAccrual','Reports','GPSReports','InoutReport','Location','Loan','ITStatement','AnnualEarning','Payslip','PFStatement','ExpenseCaim','ApplyExpenseClaim','FBPClaim','ApplyFBPClaim')";
                        eTime_ExecuteNonQuery(s, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    // One ALTER adds all six columns, with LEAVETAKENON and LEAVELAPSEON as DATE
                    // and LEAVESTATUS as FLOAT; Oracle applies the statement as a whole.
                    s = "alter table EMPLOYEECOMPOFFREQUEST ADD (ISLAPSE NUMBER(10,0),ISLEAVETAKEN NUMBER(10,0),ISAPPLIED NUMBER(10,0),LEAVETAKENON DATE,LEAVELAPSEON DATE,LEAVESTATUS FLOAT)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    s = "alter table MASTERSETTINGS ADD (LAPSECOMPOFFDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    s = "alter table LEAVETYPES ADD (APPLICABLELEAVESTATUS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                    // DATACOLLECTORSERVICE columns again come one per statement, with the same
                    // names upper-cased and Oracle types; ADD( with no space is read the same as
                    // ADD (.
                    s = "alter table DATACOLLECTORSERVICE ADD(STARTFROMLASTRUNFORATTLOGS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(EXPORTATTLOGSPATH VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ATTFILEEXTENSION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ATTPREFIXTEXT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ATTFILENAMEFORMAT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ATTFIELDSEPARATOR VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDATTLOGSCHEDULE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // Oracle DATE keeps the date and time to the second, so the last-run stamps
                    // map onto it from DateTime.
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDATTLOGLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDATTENDANCELOGS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILABSENTLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILALLLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSLATELASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSFORALLINOUTLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSFORNOPUNCHLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSFORLASTOUTLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSFORFIRSTINLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILABSENTSCHTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILLATEEARLYSCHTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(RESETCOMMANDSCHEDULETIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILALLSCHEDULE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSNOPUNCHSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSLASTOUTSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSLATEBYSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSFIRSTINSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(RESETCOMMANDLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ISRESETCOMMAND NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILALL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILABSENT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILLATEEARLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSINTERVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSISLATEBY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSALLINOUT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSISNOPUNCHES NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSISLASTOUT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDSMSISFIRSTIN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ISCLEARAFTERDOWNLOAD NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ISMAKESINGLEFILE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(ATTISPREFIX NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SENDMAILLATEEARLYLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(FTPPASSWORD VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SYNCEMPLOYEEBIO NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    s = "alter table DATACOLLECTORSERVICE ADD(SYNCEMPBIOLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");
                    // Last Oracle statement; the version stamp below runs next with no
                    // dialect-specific SQL.
                    s = "alter table DATACOLLECTORSERVICE ADD(SYNCEMPINTERVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(s, "");

                }
                // Runs after whichever branch executed, and also when DatabaseType matched none of
                // the three, in which case the version is the only change made. With no WHERE
                // clause, every MasterSettings row gets the 9.0 text. The plain
                // eTime_ExecuteNonQuery call here is outside any try block in this method.
                s = "Update MasterSettings set Version='Smart Office Suite 9.0'";
                eTime_ExecuteNonQuery(s, "");
                // Writing back through the ref parameter gives the caller 9.0 without rereading
                // MasterSettings, and the 8.9 Contains gate at the top will now reject this
                // object.
                objMasterDetail.Version = "Smart Office Suite 9.0";
            }         
            // Always an empty string: s is not returned, and failures caught by the empty catch
            // blocks leave no trace in the result.
            return "";
        }
        #endregion
    }
}
