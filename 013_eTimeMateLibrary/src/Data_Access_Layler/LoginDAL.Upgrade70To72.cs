/*
 * Moves a database schema forward one release at a time. The first method acts when the version
 * text holds the 7.0 marker. It runs ALTER TABLE, CREATE TABLE, trigger and UPDATE statements in
 * Access, SQL Server or Oracle dialect, then writes the 7.1 marker. The second method turns 7.1
 * into 7.2 with no schema change. Both rewrite objMasterDetail.Version through a ref parameter,
 * which keeps the caller's object in step with the Version column. Statements run through
 * eTime_ExecuteNonQuery inside try blocks with empty catches, so a failing statement skips the
 * rest of its block and the upgrade carries on.
 */
using System;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Runs the 7.0-to-7.1 schema changes for whichever of three database dialects DatabaseType
        /// names, then stamps the new version. Each change sits in a try with an empty catch, so
        /// the method can run against a partly upgraded database. Statements whose target already
        /// exists, or whose monthly table was never created, are rejected and skipped, while the
        /// rest still apply. The version is stamped even when every block was skipped.
        /// </summary>
        private string OfficueSuite70to71(ref ClassObj.MasterDetail objMasterDetail)
        {
            // Holds the statement being sent. It is reassigned before every call, so its value
            // carries nothing from one block to the next.
            string strSql = string.Empty;
            // Contains is a case-sensitive ordinal substring test, so any stored version text that
            // includes the 7.0 marker, with extra text before or after it, takes this path. A
            // database already stamped 7.1 or 7.2 skips the whole body. If objMasterDetail.Version
            // is null, this call throws NullReferenceException, which nothing here catches.
            if (objMasterDetail.Version.Contains("Smart Office Suite 7.0"))
            {
                // The first two dialect tests are exact, case-sensitive comparisons, while the
                // Oracle test lower-cases first. So "ORACLE" or "Oracle" reaches the third branch,
                // but "sql server" reaches none. With no match no schema change runs, yet the
                // version stamp after the branches still moves the marker to 7.1.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    #region update for 7.0 to 7.1

                    // Access branch. Each try groups statements that belong together, usually an
                    // ALTER followed by an UPDATE that fills the new column for rows that already
                    // exist; without the UPDATE those rows would hold NULL. When the ALTER is
                    // rejected, for example because the column is already there, the UPDATE is
                    // skipped too, so values already stored are not overwritten on a rerun.
                    try
                    {
                        // Text(100) is the Access text type capped at 100 characters.
                        strSql = "alter table Categories Add TotalDurationFormula Text(100)";
                        eTime_ExecuteNonQuery(strSql, "");
                        // Writes the same formula text to every existing category row. It runs
                        // only when the ALTER above succeeded, so a category whose formula was
                        // already edited keeps it.
                        strSql = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // The doubled space in the statement text is harmless to the parser.
                        // Existing MasterSettings rows get 0 in the new column through the UPDATE
                        // that follows.
                        strSql = "alter table MasterSettings Add  IsDeluserMaAsDeorResi int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // Both columns are added in one statement. If either already exists, the
                        // database rejects the statement as a whole, neither column is added here,
                        // and the UPDATE writing 1 and 0 is skipped. The null-filling updates near
                        // the end of this branch later write the same defaults wherever these
                        // columns hold NULL.
                        strSql = "alter table MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // Monthly table names use the unpadded month number and then the
                        // four-digit year, so January 2019 gives DeviceLogs_1_2019, not
                        // DeviceLogs_01_2019. If the current month's table does not exist yet,
                        // this ALTER is rejected. Every statement after it in the block, including
                        // all the previous-month changes, is then skipped.
                        var tableName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add Lattitude text(50),Longitude text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        // AddMonths(-1) gives the previous month number and its year. In
                        // March 2019 this gives DeviceLogs_2_2019.
                        var tableNamePrevMonth = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        // In a January run the previous-month name crosses the year boundary,
                        // giving DeviceLogs_12_2018 in January 2019, because Month and Year are
                        // both read from the shifted date.
                        strSql = "alter table " + tableNamePrevMonth + " Add Lattitude text(50),Longitude text(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Fills the two location columns with empty text for rows logged before
                        // the columns existed.
                        strSql = "Update " + tableNamePrevMonth + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Adds four more columns to last month's table in a single statement. If
                        // any one of them already exists, the whole ALTER is rejected and the
                        // backfill that follows is skipped.
                        strSql = "alter table " + tableNamePrevMonth + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Existing rows get 'Biometric' as their marking type, and every other new
                        // text column, the two location columns included, is set to empty text.
                        strSql = "Update " + tableNamePrevMonth + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    // Repeats the previous-month changes of the block above in a block of its own.
                    // They are therefore attempted even when that block stopped early, for example
                    // because the current month's table was missing. Where the columns were
                    // already added, the first ALTER here is rejected and the block ends without
                    // touching any data.
                    try
                    {
                        // AddMonths(-1) gives the previous month number and its year. In
                        // March 2019 this names DeviceLogs_2_2019.
                        var tableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Update " + tableName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table " + tableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Update " + tableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    // Adds the two float columns to the current month's AttendanceLogs table and
                    // then to last month's. If the current month's table is missing, the first
                    // ALTER is rejected and last month's table is skipped as well.
                    try
                    {
                        var tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    // Runs the same four statements against the previous month's DeviceLogs table
                    // once more. On a database where an earlier pass already added the columns,
                    // its first ALTER is rejected and nothing else in the block runs.
                    try
                    {
                        var tableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Update " + tableName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table " + tableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Update " + tableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #region 03-Apr-2018

                    try
                    {
                        // Sets DeviceType to 'Attendance' for rows whose DeviceId is 5 or lower;
                        // rows with larger IDs keep their value. Because this UPDATE runs first in
                        // the block, it applies even when the Employees ALTER after it is
                        // rejected.
                        strSql = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // Existing settings rows receive the text 'ShiftBeginTime' in the new
                        // column. This happens only when the column was created by the ALTER just
                        // above.
                        strSql = "alter table MasterSettings Add CalcAutoShiftAsPer Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // ReturnValue is a text column, so existing device command rows receive
                        // the string '0', not a number.
                        strSql = "alter table DeviceCommands Add ReturnValue Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // One long block adds matching columns to Employees and EmployeesAudit and
                        // backfills each. It then extends the base DeviceLogs table and widens the
                        // MultiShiftAttendanceLogs punch columns. The statements run in order and
                        // the first rejection ends the block, so on a partly upgraded database the
                        // later statements may not run. Several of these columns are attempted
                        // again in separate blocks further down this branch.
                        strSql = "alter table EmployeesAudit Add AndroidDeviceIMEINo Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        // A single space, not empty text, is written as the IMEI placeholder for
                        // existing rows.
                        strSql = "Update EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table Employees Add AndroidDeviceIMEINo Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strSql, "");

                        // This is the base DeviceLogs table without a month suffix. All four new
                        // columns are added in one statement, so one existing column blocks all
                        // four here.
                        strSql = "alter table DeviceLogs Add AttenndanceMarkingType Text(50),AttMarkAndroidIMEINo Text(50),ManagerRemarks Text(50),LogRecordLocation Text(100)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Number is the Access numeric column type; existing rows get 0.
                        strSql = "alter table EmployeesAudit Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table Employees Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");

                        // ALTER COLUMN widens existing punch text columns to Memo, as Access text caps
                        // at 255. The SQL Server branch uses varchar(4000) for the same columns.
                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN ReportPunchRecords Memo";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Each ALTER COLUMN redefines an existing punch column as Memo. The four
                        // share one block, so a rejection on one skips the columns after it and
                        // anything later in this try.
                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN PunchDevicesName Memo";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN PunchDirections Memo";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN PunchRecords Memo";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }


                    try
                    {
                        // From here on, each new DeviceLogs column gets its own try, unlike the
                        // combined ALTER above. A column that already exists stops only its own
                        // block, and the other three are still attempted, each with Text(100) and
                        // an empty-text backfill.
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add AttenndanceMarkingType Text(100)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add AttMarkAndroidIMEINo Text(100)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add ManagerRemarks Text(100)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add LogRecordLocation Text(100)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #region For months table
                    // Walks the monthly DeviceLogs tables from five months back to three months
                    // ahead, one month per pass: nine tables in a normal run. In March 2019 that
                    // is DeviceLogs_10_2018 through DeviceLogs_6_2019. The end test reads
                    // DateTime.Now again on each pass. Tables for months that were never created
                    // reject every statement and are passed over.
                    for (DateTime dt = DateTime.Now.AddMonths(-5); dt <= DateTime.Now.AddMonths(3); dt = dt.AddMonths(1))
                    {
                        // Each column is attempted in its own try. A month whose table already has
                        // one column still gets the others, and a missing table makes all four
                        // attempts fail without affecting the next month.
                        try
                        {
                            // The name is built from the loop date, not from DateTime.Now, so each
                            // pass names a different month.
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add AttenndanceMarkingType Text(100)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add AttMarkAndroidIMEINo Text(100)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add ManagerRemarks Text(100)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add LogRecordLocation Text(100)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set LogRecordLocation=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                    }
                    #endregion

                    #endregion

                    #region 06-Apr-2018

                    try
                    {
                        // Adds the same six columns to Employees and then to EmployeesAudit. If
                        // the Employees statement is rejected, the EmployeesAudit one is skipped.
                        // No UPDATE follows, so existing rows keep NULL in these columns.
                        strSql = "alter table Employees Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EmployeesAudit Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 07-Apr-2018

                    try
                    {
                        // Six shift columns are added in one statement with no backfill, so
                        // existing shifts hold NULL in them until edited.
                        strSql = "alter table Shifts Add ShiftScheduleType Text(50),HalfDayStartFrom Text(50),HalfDayGraceTime int,IsMarkHalfDayTime int,HalfDayDays Text(50),MarkHalfDayTime Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }


                    #endregion

                    #region 10-Apr-2018

                    try
                    {
                        // Employees also receives IsContractEmployeeAtt here, while the
                        // EmployeesAudit statement lists the other five columns. The two
                        // statements share a block, so the audit table is tried only after
                        // Employees succeeds.
                        strSql = "alter table Employees Add Nationality Text(50),DutiesAndResponsibilities Text(50),PassportNumber Text(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EmployeesAudit Add Nationality Text(50),DutiesAndResponsibilities Text(50),PassportNumber Text(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 11-Apr-2018

                    try
                    {
                        // Two nullable date columns go to each table. The audit table is skipped
                        // when the Employees statement is rejected.
                        strSql = "alter table Employees Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EmployeesAudit Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 12-Apr-2018
                    try
                    {
                        // ALTER COLUMN changes the type of the existing CompOff column to float in
                        // place. The statement stands alone, so its rejection affects nothing
                        // else.
                        strSql = "alter table AttendanceLogs alter column CompOff float";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 13-Apr-2018

                    try
                    {
                        // LeaveCreditFromDate goes to Employees and EmployeesAudit in separate
                        // blocks, so each table is tried even when the other already has the
                        // column.
                        strSql = "alter table Employees Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "alter table EmployeesAudit Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 14-Apr-2018

                    #region Foer 7.2

                    try
                    {
                        // Adds a path column of up to 200 characters. No value is written, so it
                        // starts as NULL.
                        strSql = "alter table MasterSettings Add AppPhysicalPath Text(200)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 13-Jun-2018

                    try
                    {
                        // This block and the next few each add columns without a backfill, so
                        // existing rows keep NULL in them.
                        strSql = "alter table MasterSettings Add IsCheckAttRecalculation Number";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 03-Aug-2018

                    try
                    {
                        // Both columns go in one statement; one existing column causes the
                        // database to reject the whole statement.
                        strSql = "alter table MasterSettings Add IsResignEmpNotPFor Number,NotPresentDays Number";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 13-Jun-2018

                    try
                    {
                        strSql = "alter table Categories Add IsRoundOTtoNearestHour Number";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 13-Jun-2018

                    try
                    {
                        // Existing leave types get 0 in IsProrated, and only when the ALTER just
                        // above succeeded. The space before the equals sign has no effect.
                        strSql = "alter table LeaveTypes Add IsProrated Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update LeaveTypes set IsProrated =0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 19-Jun-2018

                    try
                    {
                        var tableName = "AttendanceLogs";
                        // TotalDuration goes to the base AttendanceLogs table first, then to the
                        // current month's table, then to last month's. A rejection at any step,
                        // such as a missing monthly table, skips the steps after it.
                        strSql = "alter table " + tableName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 02-Jul-2018

                    try
                    {
                        // Existing Companies rows get 0 in the new IsMetro column.
                        strSql = "alter table Companies Add IsMetro Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Companies set IsMetro =0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 06-Jul-2018

                    try
                    {
                        // double is the Access floating-point column type; no backfill follows.
                        strSql = "alter table LeaveTypes Add MaxTakePerMonth double";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 17-Jul-2018

                    try
                    {
                        // Adds two columns in one statement with no backfill.
                        strSql = "alter table MasterSettings Add IsAutoGenerateEmpCode Number,EmpCodePrefix Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 22-Jul-2018

                    try
                    {
                        // Both columns are Text(50), so any length value is kept as text.
                        strSql = "alter table MasterSettings Add Prefix Text(50),Length Text(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 24-Jul-2018

                    try
                    {
                        // This block and the next repeat the IsMarkAndroidWebAttendance changes
                        // from the long block earlier in this branch, each in its own try. They
                        // therefore still run when that block stopped before reaching them. Where
                        // the column already exists, the ALTER is rejected and the UPDATE is
                        // skipped.
                        strSql = "alter table EmployeesAudit Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "alter table Employees Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 27-Sep-2018

                    try
                    {
                        // Five nullable columns are added and then all set to 0 for existing rows.
                        // As with the other combined ALTERs, one existing column makes the
                        // database reject the whole statement, and the UPDATE after it is skipped.
                        strSql = "alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Sep-2018

                    try
                    {
                        // Creates EmployeeLeaveManualEntry with an AUTOINCREMENT primary key, so
                        // Access numbers new rows itself. If the table exists, the CREATE is
                        // rejected and the block ends.
                        strSql = "create table EmployeeLeaveManualEntry(EmployeeLeaveManualEntryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Sep-2018

                    try
                    {
                        // TemplateText is ntext and both columns are NOT NULL, so every template
                        // row needs a body and a name of at most 50 characters.
                        strSql = "create table DocumentTemplate(DocumentTemplateId   AUTOINCREMENT Not Null Primary key, TemplateText ntext not null, TemplateName Text(50) not null)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 15-Oct-2018

                    try
                    {
                        // Each entry pairs an employee and a date with an IsRecalRequired number;
                        // all four columns are NOT NULL.
                        strSql = "create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, AttendanceDate DateTime not null,IsRecalRequired Number Not Null)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 13-Dec-2018

                    try
                    {
                        // The table has one flag, then four late tiers and four early tiers with
                        // Min, Max and DeductionPer each, which makes 25 numeric columns, plus
                        // SalaryHeadIds. The CREATE and the seeding INSERT share this block. The
                        // default row is therefore written only when the table is newly created,
                        // and a rerun does not add a second row.
                        strSql = "create table PRoll_DailyLOPSettings(DailyLOPSettingsId   AUTOINCREMENT Not Null Primary key, IsDailyLateEarlySettings Number not null, LateDuration1Min Number not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, " +
                                 "LateDuration2Min Number not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, " +
                                 "LateDuration3Min Number not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  " +
                                 "LateDuration4Min Number not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, " +
                                 "EarlyDuration1Min Number not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, " +
                                 "EarlyDuration2Min Number not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, "+
                                 "EarlyDuration3Min Number not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, "+
                                 "EarlyDuration4Min Number not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,"+
                                 "SalaryHeadIds nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(strSql, "");

                        // The 26 values match the column list by position.
                        // IsDailyLateEarlySettings is 0. Both the late and the early tiers get
                        // Min/Max pairs of 0/10, 30/120, 150/200 and 250/350, each with
                        // DeductionPer 0.00. SalaryHeadIds is set to empty text to meet its NOT
                        // NULL rule.
                        strSql = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, " +
                                 "LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, " +
                                 "LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, " +
                                 "EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) " +
                                 "values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Dec-2018

                    try
                    {
                        // PreserveEmployeeAttendance gets an AUTOINCREMENT key and nullable date,
                        // employee and remarks columns.
                        strSql = "create table PreserveEmployeeAttendance(PreserveEmployeeAttendanceId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 21-Feb-2019

                    try
                    {
                        // Existing employees get 0 in EmployeeAddedFromService.
                        strSql = "alter table Employees Add EmployeeAddedFromService int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // Runs after the block that creates PRoll_DailyLOPSettings, because the
                        // table has to exist first. CategoryId stays NULL for the seeded row.
                        strSql = "alter table PRoll_DailyLOPSettings Add CategoryId int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }


                    #endregion

                    #region 25-Feb-2019

                    try
                    {
                        // Adds two Categories columns in one statement and sets both to 0 for
                        // existing rows.
                        strSql = "alter table Categories Add IsCalLateEarlyForAbsent int,IsMarkWOPHOP int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 28-Feb-2019

                    try
                    {
                        // Existing categories get the formula text 'Within Shift Worked Duration'.
                        strSql = "alter table Categories Add WorkDurationFormula Text(200)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // These updates touch only rows where the column is NULL, so values
                        // already set are kept and a rerun changes nothing. Each assumes its
                        // column exists. If one is missing, that statement is rejected and the
                        // updates after it in this block are skipped.
                        strSql = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 06-Apr-2019

                    try
                    {
                        // Fills NULLs in the three columns added near the top of this branch. This
                        // covers rows where the columns exist but their backfill did not run, such
                        // as when a combined ALTER was rejected.
                        strSql = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region Fetch Conroller Changes

                    try
                    {
                        // The table and its one seed row are created together. If the table
                        // already exists, the CREATE is rejected and no second row is inserted.
                        // The row fills each listed column with fixed text.
                        strSql = "create table FetchControllerLogs (DatabaseType  Text,Authentication Text,DatabaseServer Text,DatabaseName Text,UserName Text,DatabasePassword Text,PortNumber Text)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) " +
                            "values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','SmartOffice','1521')";
                        eTime_ExecuteNonQuery(strSql, "");

                    }
                    catch { }

                    #endregion

                    #endregion

                    #endregion
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    #region 06-Apr-2019

                    // SQL Server branch. It covers much the same columns as the Access branch in a
                    // different order, with varchar, nvarchar, int and identity(1,1), and it
                    // qualifies some table names with the dbo schema. The same try pattern
                    // applies: a rejected statement skips only the rest of its own block.
                    try
                    {
                        strSql = "alter table MasterSettings Add  IsDeluserMaAsDeorResi int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Both columns are added in one statement. A database that already has
                        // either column keeps its values, because the UPDATE is skipped when the
                        // ALTER is rejected.
                        strSql = "alter table MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 15-Dec-2018

                    try
                    {
                        // Adds location columns to the current and previous monthly DeviceLogs
                        // tables with no UPDATE, so existing rows hold NULL. A missing
                        // current-month table skips the previous month too.
                        var tableName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");

                        tableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 17-Dec-2018

                    try
                    {
                        // Covers the base AttendanceLogs table and then the current and previous
                        // monthly tables. In March 2019 that is AttendanceLogs,
                        // AttendanceLogs_3_2019 and AttendanceLogs_2_2019, and a rejection stops
                        // the sequence.
                        var tableName = "AttendanceLogs";
                        strSql = "alter table " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 24-Dec-2018

                    try
                    {
                        // ReturnValue is varchar(50), and existing commands get the text '0'.
                        strSql = "alter table DeviceCommands Add ReturnValue varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Dec-2018

                    try
                    {
                        // Only the current month's table is changed here, named with the dbo
                        // schema. Existing rows get 'Biometric' and empty text in the other three
                        // columns.
                        var tableName = "dbo.DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Update " + tableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing settings rows receive 'ShiftBeginTime' only when the column is
                        // newly added.
                        strSql = "alter table MasterSettings Add CalcAutoShiftAsPer varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // The UPDATE runs first, so devices with DeviceId 5 or lower get the
                        // 'Attendance' type even when ShiftPatternAssignedOn already exists and
                        // its ALTER is rejected.
                        strSql = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // A long block covering Android columns on EmployeesAudit and Employees,
                        // four columns on the base DeviceLogs table, and finally four
                        // MultiShiftAttendanceLogs columns widened. The first rejected statement
                        // ends the block. On a database that already has AndroidDeviceIMEINo
                        // nothing after it runs, including the ALTER COLUMN steps.
                        strSql = "alter table dbo.EmployeesAudit Add AndroidDeviceIMEINo varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update dbo.EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table dbo.Employees Add AndroidDeviceIMEINo varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update dbo.Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table dbo.DeviceLogs Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update dbo.DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table EmployeesAudit Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table Employees Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Each ALTER COLUMN redefines an existing punch column as varchar(4000),
                        // which holds up to 4000 characters.
                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN ReportPunchRecords varchar(4000)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN PunchDevicesName varchar(4000)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN PunchDirections varchar(4000)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table MultiShiftAttendanceLogs ALTER COLUMN PunchRecords varchar(4000)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // TotalDurationFormula is varchar(500) here, against Text(100) in Access.
                        // Existing categories get 'WorkDuration+OT'.
                        strSql = "alter table Categories Add TotalDurationFormula varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // One try per DeviceLogs column, as in the Access branch, so an existing
                        // column blocks only its own block.
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add AttenndanceMarkingType varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add AttMarkAndroidIMEINo varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add ManagerRemarks varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName + " Add LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #region For months table
                    // Same nine-month sweep as the Access branch, from five months back to three
                    // months ahead, with varchar(500) columns and empty-text backfills.
                    for (DateTime dt = DateTime.Now.AddMonths(-5); dt <= DateTime.Now.AddMonths(3); dt = dt.AddMonths(1))
                    {
                        try
                        {
                            // Each column again has its own try, so a missing or already-altered
                            // monthly table does not stop the remaining columns or months.
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add AttenndanceMarkingType varchar(500)";
                            eTime_ExecuteNonQuery(strSql, "");
                            strSql = "Update " + tableName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add AttMarkAndroidIMEINo varchar(500)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add ManagerRemarks varchar(500)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName + " Add LogRecordLocation varchar(500)";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set LogRecordLocation=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                    }
                    #endregion

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Adds the employee columns to both tables, then creates Designations and
                        // Locations, all in one block. If Employees already has these columns, the
                        // ALTER is rejected and both CREATE TABLE statements are skipped. The
                        // identity(1,1) keys start at 1 and rise by 1 per row.
                        strSql = "alter table Employees Add BankAccountNumber varchar(50),ModeOfPayment varchar(50),ESINo varchar(50),ESIDispensary varchar(50),PFNo varchar(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EmployeesAudit Add BankAccountNumber varchar(50),ModeOfPayment varchar(50),ESINo varchar(50),ESIDispensary varchar(50),PFNo varchar(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "create table dbo.Designations(DesignationId int  identity(1,1),DesignationsName varchar(50),DesignationCode varchar(50),NormalNoticePeriodRequired int,ProbationNoticePeriodRequired int)";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "create table dbo.Locations(LocationId int  identity(1,1),LocationName varchar(50),LocationCode varchar(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // LeaveCreditFromDate is tried on each table in its own block, so one
                        // table having it does not block the other.
                        strSql = "alter table Employees Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "alter table EmployeesAudit Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 29-Mar-2019

                    #region Foer 7.2

                    try
                    {
                        // Adds two columns in one statement with no backfill; existing rows keep
                        // NULL.
                        strSql = "alter table MasterSettings Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Prefix and Length are nvarchar(50), so both are stored as text.
                        strSql = "alter table MasterSettings Add Prefix nvarchar(50),Length nvarchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Both integer columns go in one statement and start as NULL.
                        strSql = "alter table MasterSettings Add IsResignEmpNotPFor int,NotPresentDays int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 15-Oct-2018

                    try
                    {
                        // PreserveEmployeeAttendance gets a dbo identity key starting at 1, and
                        // remarks of up to 500 characters.
                        strSql = "create table dbo.PreserveEmployeeAttendance(PreserveEmployeeAttendanceId int  identity(1,1),AttendanceDate DateTime,EmployeeId int,Remarks varchar(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 15-Oct-2018

                    try
                    {
                        // All four columns are NOT NULL except the identity key, which SQL Server
                        // fills itself.
                        strSql = "create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId int  identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // NText is the SQL Server large Unicode text type. Both columns are NOT
                        // NULL, so every template needs text and a name.
                        strSql = "create table dbo.DocumentTemplate(DocumentTemplateId  int  identity(1,1), TemplateText NText not null, TemplateName nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 12-Apr-2018
                    try
                    {
                        // Changes the type of CompOff on the base AttendanceLogs table to float in
                        // place.
                        strSql = "alter table AttendanceLogs alter column CompOff float";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        strSql = "alter table Categories Add IsRoundOTtoNearestHour int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 19-Jun-2018

                    try
                    {
                        // Adds TotalDuration to four tables in this order: the base table, last
                        // month's, the month before that, and the current month. In March 2019
                        // that is AttendanceLogs, AttendanceLogs_2_2019, AttendanceLogs_1_2019 and
                        // AttendanceLogs_3_2019. A rejection stops the sequence, so a missing
                        // older table keeps the current month from being altered here.
                        var tableName = "AttendanceLogs";
                        strSql = "alter table " + tableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-2).Month.ToString() + "_" + DateTime.Now.AddMonths(-2).Year.ToString();
                        strSql = "alter table " + tableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + (DateTime.Now.Month).ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Here both tables receive all six columns, IsContractEmployeeAtt
                        // included. The audit statement is skipped when the Employees one is
                        // rejected.
                        strSql = "alter table Employees Add Nationality varchar(50),DutiesAndResponsibilities varchar(50),PassportNumber varchar(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EmployeesAudit Add Nationality varchar(50),DutiesAndResponsibilities varchar(50),PassportNumber varchar(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        strSql = "alter table Employees Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EmployeesAudit Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Decimal(10,2) stores up to eight digits before the point and two after,
                        // so 12345678.99 is the largest value it holds.
                        strSql = "alter table LeaveTypes Add MaxTakePerMonth Decimal(10,2)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing leave types get 0 only when IsProrated is newly added.
                        strSql = "alter table LeaveTypes Add IsProrated int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update LeaveTypes set IsProrated =0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // This block and the next repeat the IsMarkAndroidWebAttendance changes
                        // from the long block earlier in this branch, each in its own try, so they
                        // run even when that block stopped early.
                        strSql = "alter table EmployeesAudit Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "alter table Employees Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // A single int column with no backfill.
                        strSql = "alter table MasterSettings Add IsCheckAttRecalculation int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // This form of the table also has a LeaveManualYear column and uses float
                        // for Credited. The identity key numbers rows from 1.
                        strSql = "create table dbo.EmployeeLeaveManualEntry(EmployeeLeaveManualEntryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null, LeaveManualYear int)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        strSql = "alter table Shifts Add ShiftScheduleType varchar(50),HalfDayStartFrom varchar(50),HalfDayGraceTime int,IsMarkHalfDayTime int,HalfDayDays varchar(50),MarkHalfDayTime varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Same 25 numeric columns plus SalaryHeadIds as the Access table, with int
                        // for the Min columns and float for Max and DeductionPer.
                        // DailyLOPSettingsId is an identity column, so the INSERT below leaves it
                        // out.
                        strSql = "create table dbo.PRoll_DailyLOPSettings(DailyLOPSettingsId   int identity(1,1), IsDailyLateEarlySettings int not null, LateDuration1Min int not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, " +
                             "LateDuration2Min int not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, " +
                             "LateDuration3Min int not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  " +
                             "LateDuration4Min int not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, " +
                             "EarlyDuration1Min int not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, " +
                             "EarlyDuration2Min int not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, " +
                             "EarlyDuration3Min int not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, " +
                             "EarlyDuration4Min int not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null," +
                             "SalaryHeadIds nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(strSql, "");

                        // Seeds the same 26 default values as the Access branch. It runs only if
                        // the CREATE in this block succeeded, so a rerun adds no second row.
                        strSql = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, " +
                                 "LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, " +
                                 "LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, " +
                                 "EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) " +
                                 "values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing Companies rows get 0 in IsMetro.
                        strSql = "alter table Companies Add IsMetro int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Companies set IsMetro =0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Placed after the block that creates PRoll_DailyLOPSettings, so the table
                        // exists. The seeded row keeps NULL in CategoryId.
                        strSql = "alter table PRoll_DailyLOPSettings Add CategoryId int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // The same ReturnValue change already appears earlier in this branch. Once
                        // the column exists, this ALTER is rejected and the UPDATE is skipped,
                        // leaving stored values untouched.
                        strSql = "alter table DeviceCommands Add ReturnValue varchar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing categories get 'Within Shift Worked Duration' only when the
                        // column is newly added.
                        strSql = "alter table Categories Add WorkDurationFormula nvarchar(200)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Adds a 200-character path column that starts as NULL.
                        strSql = "alter table MasterSettings Add AppPhysicalPath varchar(200)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        strSql = "alter table MasterSettings Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarhcar(50)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Five nullable columns are added in one statement and set to 0 for
                        // existing rows.
                        strSql = "alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    #region Be Ready

                    try
                    {
                        // Adds ten nullable columns to MasterSettings in one statement. No UPDATE
                        // writes these columns, so they start as NULL.
                        strSql = "alter table MasterSettings Add LabourWelfarFundProvision int null,EmployeeLoan int null,EmployeeAdvance int null,EmployeeBonus int null," +
                                "EmployeeVOLPF int null,EmployeeReimbrusment int null,EmployeeArrear int null,EmployeeLeaveEncashment int null,EmployeeGratuity int null,ProfessionalTax int null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 21-Feb-2019

                    try
                    {
                        // Adds MultiShift and ShiftRoster on their own, which covers databases
                        // where the five-column ALTER above was rejected. Where both already
                        // exist, this ALTER is rejected and the UPDATE is skipped.
                        strSql = "alter table MasterSettings Add MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // Existing employees get 0 in EmployeeAddedFromService when the column is
                        // new.
                        strSql = "alter table Employees Add EmployeeAddedFromService int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 25-Feb-2019

                    try
                    {
                        // Both Categories flags are added together and set to 0 for existing rows.
                        strSql = "alter table Categories Add IsCalLateEarlyForAbsent int,IsMarkWOPHOP int";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // These three updates fill only NULL values, so a rerun keeps whatever is
                        // already stored.
                        strSql = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 06-Apr-2019

                    try
                    {
                        // Same null-only defaults as in the Access branch. Each statement leaves
                        // non-null values alone.
                        strSql = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region Fetch Controller Changes

                    try
                    {
                        // Each column is varchar(255). The create and the seed insert share a
                        // block, so the row is written once.
                        strSql = "create table dbo.FetchControllerLogs (DatabaseType  varchar(255),Authentication varchar(255),DatabaseServer varchar(255),DatabaseName varchar(255),UserName varchar(255),DatabasePassword varchar(255),PortNumber varchar(255))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) " +
                            "values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','SmartOffice','1521')";
                        eTime_ExecuteNonQuery(strSql, "");

                    }
                    catch { }

                    #endregion

                    try
                    {
                        // Adds DeviceId to UsersFP. Existing rows keep NULL in it.
                        strSql = "alter table UsersFP Add DeviceId int";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    #region 24-Dec-2018

                    // Oracle branch. ALTER TABLE uses ADD with a parenthesised column list, and
                    // DDL names are written in upper case because Oracle folds unquoted
                    // identifiers to upper case. The mixed-case names in the UPDATE statements
                    // resolve to the same columns for the same reason. NUMBER(10,0) holds whole
                    // numbers of up to ten digits.
                    try
                    {
                        strSql = "alter table MASTERSETTINGS ADD  (ISDELUSERMAASDEORRESI NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 17-Dec-2018
                    
                    try
                    {
                        // Base table first, then the current and previous monthly tables.
                        // NUMBER(10,2) holds up to eight digits before the point and two after.
                        strSql = "alter table ATTENDANCELOGS ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strSql, "");

                        var tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        // ToUpper turns AttendanceLogs_3_2019 into ATTENDANCELOGS_3_2019. Digits
                        // and underscores are unchanged.
                        strSql = "alter table " + tableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strSql, "");
                        
                    }
                    catch { }

                    #endregion

                    #region 24-Dec-2018

                    try
                    {
                        // Both columns are added in one parenthesised list. If either exists, the
                        // list is rejected and the 1 and 0 defaults are not written.
                        strSql = "alter table MASTERSETTINGS ADD  (ISNEWUSERINDEFAULT NUMBER(10,0),ISADDUSERINDEVICE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 24-Dec-2018

                    try
                    {
                        // RETURNVALUE is VARCHAR2(50), and existing commands get '0'.
                        strSql = "alter table DEVICECOMMANDS Add (RETURNVALUE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // TOTALDURATIONFORMULA is VARCHAR2(50) here, which still holds the
                        // 15-character default 'WorkDuration+OT'.
                        strSql = "alter table CATEGORIES ADD (TOTALDURATIONFORMULA VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // Only the current month's DeviceLogs table is altered here, and three
                        // columns are added.
                        var tableName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(50),ATTMARKANDROIDIMEINO VARCHAR2(50),MANAGERREMARKS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "Update " + tableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // Existing settings rows receive 'ShiftBeginTime' only when the column is
                        // newly added.
                        strSql = "alter table MASTERSETTINGS Add (CALCAUTOSHIFTASPER VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // The device-type UPDATE runs before the EMPLOYEES change, so it applies
                        // even when SHIFTPATTERNASSIGNEDON already exists.
                        strSql = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EMPLOYEES ADD (SHIFTPATTERNASSIGNEDON Date)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // Oracle stores '' as NULL, so a single space is written to give existing
                        // rows a non-null IMEI value.
                        strSql = "alter table EMPLOYEESAUDIT ADD (ANDROIDDEVICEIMEINO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table EMPLOYEES ADD (ANDROIDDEVICEIMEINO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strSql, "");

                        // The base DEVICELOGS table gets four columns in one ADD list. If any of
                        // them exists, the rest of this long block is skipped.
                        strSql = "alter table DEVICELOGS ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(50),ATTMARKANDROIDIMEINO VARCHAR2(50),MANAGERREMARKS VARCHAR2(50),LOGRECORDLOCATION VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',MANAGERREMARKS=''";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table EMPLOYEESAUDIT ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "alter table EMPLOYEES ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        var tableName = "DeviceLogs";
                        // Per-column blocks again. The table name is upper-cased for the DDL,
                        // while the UPDATE uses the mixed-case name, which Oracle resolves to the
                        // same table.
                        strSql = "alter table " + tableName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName.ToUpper() + " ADD (ATTMARKANDROIDIMEINO VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName.ToUpper() + " ADD (MANAGERREMARKS VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update " + tableName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        var tableName = "DeviceLogs";
                        strSql = "alter table " + tableName.ToUpper() + " ADD (LOGRECORDLOCATION VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        // LogRecordLocation is backfilled with a single space, which Oracle keeps
                        // as a value, whereas the '' used for the other columns is stored as NULL.
                        strSql = "Update " + tableName + " set LogRecordLocation=' '";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #region For months table
                    // Same nine-month sweep as the other branches, five months back to three
                    // months ahead, with upper-cased table names.
                    for (DateTime dt = DateTime.Now.AddMonths(-5); dt <= DateTime.Now.AddMonths(3); dt = dt.AddMonths(1))
                    {
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            // For October 2018 the name becomes DEVICELOGS_10_2018. The UPDATE
                            // below uses the mixed-case form of the same name.
                            strSql = "alter table " + tableName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(500))";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName.ToUpper() + " ADD (ATTMARKANDROIDIMEINO VARCHAR2(500))";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName.ToUpper() + " ADD (MANAGERREMARKS VARCHAR2(500))";
                            eTime_ExecuteNonQuery(strSql, "");

                            strSql = "Update " + tableName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                        try
                        {
                            var tableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strSql = "alter table " + tableName.ToUpper() + " ADD (LOGRECORDLOCATION VARCHAR2(500))";
                            eTime_ExecuteNonQuery(strSql, "");

                            // A single space again keeps the location non-null, since Oracle
                            // treats '' as NULL.
                            strSql = "Update " + tableName + " set LogRecordLocation=' '";
                            eTime_ExecuteNonQuery(strSql, "");

                        }
                        catch { }
                    }
                    #endregion

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // Six columns go to each table. The EMPLOYEESAUDIT statement runs only if
                        // the EMPLOYEES one succeeds.
                        strSql = "alter table EMPLOYEES ADD (BANKACCOUNTNUMBER VARCHAR2(50),MODEOFPAYMENT VARCHAR2(50),ESINO VARCHAR2(50),ESIDISPENSARY VARCHAR2(50),PFNO VARCHAR2(50),SALARYSTRUCTUREID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EMPLOYEESAUDIT ADD (BANKACCOUNTNUMBER VARCHAR2(50),MODEOFPAYMENT VARCHAR2(50),ESINO VARCHAR2(50),ESIDISPENSARY VARCHAR2(50),PFNO VARCHAR2(50),SALARYSTRUCTUREID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // The Oracle DDL here has no identity or autoincrement column.
                        // DESIGNATIONID is filled by the TGR_DESIGNATIONS trigger, created later
                        // in this branch, whenever an insert leaves it NULL.
                        strSql = "create table DESIGNATIONS(DESIGNATIONID NUMBER(10,0),DESIGNATIONSNAME VARCHAR2(50),DESIGNATIONCODE VARCHAR2(50),NORMALNOTICEPERIODREQUIRED NUMBER(10,0),PROBATIONNOTICEPERIODREQUIRED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "create table LOCATIONS(LOCATIONID NUMBER(10,0),LOCATIONNAME VARCHAR2(50),LOCATIONCODE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // TEMPLATETEXT is VARCHAR2(4000), not a large text type, so template
                        // bodies are limited to 4000 in length.
                        strSql = "create table DOCUMENTTEMPLATE(DOCUMENTTEMPLATEID  NUMBER(10,0), TEMPLATETEXT VARCHAR2(4000) NOT NULL, TEMPLATENAME VARCHAR2(50) NOT NULL)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        // Fires before each insert whose DOCUMENTTEMPLATEID is NULL and fills it
                        // with the current maximum plus one. NVL turns the NULL maximum of an
                        // empty table into 0, so the first row gets 1; a table holding IDs 1 to 4
                        // gives 5. The trigger has its own try, so it is still created when the
                        // table already existed, and CREATE OR REPLACE lets it run again without
                        // an error.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_DOCUMENTTEMPLATE\"  " +
                                 "BEFORE insert on \"DOCUMENTTEMPLATE\" for each row  " +
                                 "WHEN (new.DOCUMENTTEMPLATEID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(DOCUMENTTEMPLATEID),0)+1  FROM DOCUMENTTEMPLATE) INTO :new.DOCUMENTTEMPLATEID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018
                    
                    try
                    {
                        // No ID default is set in the table itself; the
                        // TGR_EMPLOYEEATTENDANCEENTRY trigger further down supplies IDs.
                        strSql = "create table EMPLOYEEATTENDANCEENTRY(EMPLOYEEATTENDANCEENTRYID NUMBER(10,0), EMPLOYEEID NUMBER(10,0), ATTENDANCEDATE DATE,ISRECALREQUIRED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Two columns in one ADD list, with no backfill.
                        strSql = "alter table MASTERSETTINGS ADD (ISAUTOGENERATEEMPCODE NUMBER(10,0),EMPCODEPREFIX VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // PREFIX and LENGTH are both VARCHAR2(50) text columns.
                        strSql = "alter table MASTERSETTINGS ADD (PREFIX VARCHAR2(50),LENGTH VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018

                    try
                    {
                        // Same maximum-plus-one trigger pattern for EMPLOYEEATTENDANCEENTRY. It
                        // comes after the table's creation, because the table has to exist for the
                        // trigger to be created.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEEATTENDANCEENTRY\"  " +
                                 "BEFORE insert on \"EMPLOYEEATTENDANCEENTRY\" for each row  " +
                                 "WHEN (new.EMPLOYEEATTENDANCEENTRYID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(EMPLOYEEATTENDANCEENTRYID),0)+1  FROM EMPLOYEEATTENDANCEENTRY) INTO :new.EMPLOYEEATTENDANCEENTRYID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018

                    try
                    {
                        // The LOCATIONS key is filled the same way: when an insert gives no
                        // LOCATIONID, it becomes the highest existing ID plus one, or 1 on an
                        // empty table.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_LOCATIONS\"  " +
                                 "BEFORE insert on \"LOCATIONS\" for each row  " +
                                 "WHEN (new.LOCATIONID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(LOCATIONID),0)+1  FROM LOCATIONS) INTO :new.LOCATIONID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 7.1 alter

                    try
                    {
                        // The base name is written in upper case directly, and the monthly names
                        // go through ToUpper. The order is base, last month, two months back, then
                        // current month, and a missing table stops the rest.
                        var tableName = "ATTENDANCELOGS";
                        strSql = "alter table " + tableName + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strSql = "alter table " + tableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-2).Month.ToString() + "_" + DateTime.Now.AddMonths(-2).Year.ToString();
                        strSql = "alter table " + tableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        tableName = "AttendanceLogs_" + (DateTime.Now.Month).ToString() + "_" + DateTime.Now.Year.ToString();
                        strSql = "alter table " + tableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Creates the DESIGNATIONS ID trigger, which needs the DESIGNATIONS table
                        // from the earlier block to exist.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_DESIGNATIONS\"  " +
                                 "BEFORE insert on \"DESIGNATIONS\" for each row  " +
                                 "WHEN (new.DESIGNATIONID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(DESIGNATIONID),0)+1  FROM DESIGNATIONS) INTO :new.DESIGNATIONID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Creates the Oracle PRoll_DailyLOPSettings with FLOAT and NUMBER columns
                        // and no NOT NULL constraints. The table, its ID trigger and the seed row
                        // share one block, so the row is inserted only on first creation.
                        strSql = "create table PROLL_DAILYLOPSETTINGS(DAILYLOPSETTINGSID   NUMBER(10,0), ISDAILYLATEEARLYSETTINGS NUMBER(10,0), LATEDURATION1MIN NUMBER(10,0), LATEDURATION1MAX FLOAT, LATEDURATION1DEDUCTIONPER FLOAT, " +
                            "LATEDURATION2MIN  NUMBER(10,0) , LATEDURATION2MAX FLOAT, LATEDURATION2DEDUCTIONPER FLOAT, " +
                            "LATEDURATION3MIN  NUMBER(10,0) , LATEDURATION3MAX FLOAT, LATEDURATION3DEDUCTIONPER FLOAT,  " +
                            "LATEDURATION4MIN  NUMBER(10,0) , LATEDURATION4MAX FLOAT, LATEDURATION4DEDUCTIONPER FLOAT, " +
                            "EARLYDURATION1MIN  NUMBER(10,0) , EARLYDURATION1MAX FLOAT, EARLYDURATION1DEDUCTIONPER FLOAT, " +
                            "EARLYDURATION2MIN  NUMBER(10,0) , EARLYDURATION2MAX FLOAT, EARLYDURATION2DEDUCTIONPER FLOAT, " +
                            "EARLYDURATION3MIN  NUMBER(10,0) , EARLYDURATION3MAX FLOAT, EARLYDURATION3DEDUCTIONPER FLOAT, " +
                            "EARLYDURATION4MIN  NUMBER(10,0) , EARLYDURATION4MAX FLOAT, EARLYDURATION4DEDUCTIONPER FLOAT,SALARYHEADIDS varchar2(500))";
                        eTime_ExecuteNonQuery(strSql, "");

                        // The trigger has to exist before the INSERT below, because that INSERT
                        // leaves DAILYLOPSETTINGSID out and relies on the trigger to set it to 1
                        // on the empty table.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_PROLL_DAILYLOPSETTINGS\"  " +
                                 "BEFORE insert on \"PROLL_DAILYLOPSETTINGS\" for each row  " +
                                 "WHEN (new.DAILYLOPSETTINGSID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(DAILYLOPSETTINGSID),0)+1  FROM PROLL_DAILYLOPSETTINGS) INTO :new.DAILYLOPSETTINGSID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");

                        // SalaryHeadIds is seeded with a single space, since Oracle would store ''
                        // as NULL. The other 25 values match the Access seed row.
                        strSql = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, " +
                                 "LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, " +
                                 "LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, " +
                                 "EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SALARYHEADIDS) " +
                                 "values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,' ')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing categories get the default formula text only when the column is
                        // newly added.
                        strSql = "alter table CATEGORIES ADD (WORKDURATIONFORMULA VARCHAR2(200))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Both tables receive all six columns; the audit table is tried only after
                        // EMPLOYEES succeeds.
                        strSql = "alter table EMPLOYEES ADD (NATIONALITY VARCHAR2(50),DUTIESANDRESPONSIBILITIES VARCHAR2(50),PASSPORTNUMBER VARCHAR2(50),DURATIONOFEMPFROMDATE DATE,DURATIONOFEMPTODATE DATE,ISCONTRACTEMPLOYEEATT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EMPLOYEESAUDIT ADD (NATIONALITY VARCHAR2(50),DUTIESANDRESPONSIBILITIES VARCHAR2(50),PASSPORTNUMBER VARCHAR2(50),DURATIONOFEMPFROMDATE DATE,DURATIONOFEMPTODATE DATE,ISCONTRACTEMPLOYEEATT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Two DATE columns on each table, with no backfill.
                        strSql = "alter table EMPLOYEES ADD (PASSPORTEXPIREON DATE,FRINEXPIREON DATE)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "alter table EMPLOYEESAUDIT ADD (PASSPORTEXPIREON DATE,FRINEXPIREON DATE)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Separate blocks let each table get LEAVECREDITFROMDATE even when the
                        // other already has it.
                        strSql = "alter table EMPLOYEES ADD (LEAVECREDITFROMDATE DATE)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "alter table EMPLOYEESAUDIT ADD (LEAVECREDITFROMDATE DATE)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // MODIFY is the Oracle form for changing a column's type. COMPOFF becomes
                        // NUMBER(10,2), which holds values such as 1.5.
                        strSql = "alter table ATTENDANCELOGS  MODIFY COMPOFF NUMBER(10,2)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Six shift columns in one ADD list; existing shifts keep NULL in them.
                        strSql = "alter table SHIFTS ADD (SHIFTSCHEDULETYPE VARCHAR2(50),HALFDAYSTARTFROM VARCHAR2(50),HALFDAYGRACETIME NUMBER(10,0),ISMARKHALFDAYTIME NUMBER(10,0),HALFDAYDAYS VARCHAR2(50),MARKHALFDAYTIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 10-Oct-2018

                    try
                    {
                        // The table and its trigger share this block. If the table already exists,
                        // the CREATE is rejected and the trigger is not created or replaced here.
                        strSql = "create table PRESERVEEMPLOYEEATTENDANCE(PRESERVEEMPLOYEEATTENDANCEID NUMBER(10,0) ,ATTENDANCEDATE DATE,EMPLOYEEID NUMBER(10,0),REMARKS VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_PRESERVEEMPLOYEEATTENDANCE\"  " +
                                 "BEFORE insert on \"PRESERVEEMPLOYEEATTENDANCE\" for each row  " +
                                 "WHEN (new.PRESERVEEMPLOYEEATTENDANCEID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(PRESERVEEMPLOYEEATTENDANCEID),0)+1  FROM PRESERVEEMPLOYEEATTENDANCE) INTO :new.PRESERVEEMPLOYEEATTENDANCEID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 15-Oct-2018

                    try
                    {
                        // Existing Companies rows get 0 in ISMETRO.
                        strSql = "alter table COMPANIES ADD (ISMETRO NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Companies set IsMetro =0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 42-06-Jul-2018

                    try
                    {
                        // Existing leave types get 0 in ISPRORATED only when the column is newly
                        // added.
                        strSql = "alter table LEAVETYPES ADD (ISPRORATED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update LeaveTypes set IsProrated =0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Created with no key constraint. Its ID comes from the trigger in the
                        // next block, which has its own try, so the trigger is created even when
                        // the table already existed.
                        strSql = "create table EMPLOYEELEAVEMANUALENTRY(EMPLOYEELEAVEMANUALENTRYID NUMBER(10,0),EmployeeId NUMBER(10,0),LeaveTypeId NUMBER(10,0),CreditedDate Date,CreditedCycle Date,Credited NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEELEAVEMANUALENTRY\"  " +
                                 "BEFORE insert on \"EMPLOYEELEAVEMANUALENTRY\" for each row  " +
                                 "WHEN (new.EMPLOYEELEAVEMANUALENTRYID IS NULL) " +
                                 "begin SELECT (SELECT NVL(MAX(EMPLOYEELEAVEMANUALENTRYID),0)+1  FROM EMPLOYEELEAVEMANUALENTRY) INTO :new.EMPLOYEELEAVEMANUALENTRYID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Repeats the DEVICECOMMANDS change from earlier in this branch. Once
                        // RETURNVALUE exists, the ALTER is rejected and the UPDATE is skipped.
                        strSql = "alter table DEVICECOMMANDS Add (RETURNVALUE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    #region For 7.2

                    try
                    {
                        // Adds a 200-character path column that starts as NULL.
                        strSql = "alter table MASTERSETTINGS ADD (APPPHYSICALPATH VARCHAR2(200))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion
                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // NUMBER(10,2) allows fractional values such as 2.5.
                        strSql = "alter table LEAVETYPES ADD (MAXTAKEPERMONTH NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Two whole-number columns in one ADD list, with no backfill.
                        strSql = "alter table MASTERSETTINGS ADD (ISRESIGNEMPNOTPFOR NUMBER(10,0),NOTPRESENTDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Five columns are added in one list and set to 0 for existing rows when
                        // the ADD succeeds.
                        strSql = "alter table MASTERSETTINGS Add (SMSPROVISION NUMBER(10,0),RESTRICTEDHOLIDAYPROVISION NUMBER(10,0),COMPOFFPROVISION NUMBER(10,0),MULTISHIFT NUMBER(10,0),SHIFTROSTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Ten whole-number columns in one ADD list. No UPDATE writes them, so they
                        // start as NULL.
                        strSql = "alter table MASTERSETTINGS ADD (LABOURWELFARFUNDPROVISION NUMBER(10,0),EMPLOYEELOAN NUMBER(10,0),EMPLOYEEADVANCE NUMBER(10,0),EMPLOYEEBONUS NUMBER(10,0)," +
                            "EMPLOYEEVOLPF NUMBER(10,0),EMPLOYEEREIMBRUSMENT NUMBER(10,0),EMPLOYEEARREAR NUMBER(10,0),EMPLOYEELEAVEENCASHMENT NUMBER(10,0),EMPLOYEEGRATUITY NUMBER(10,0),PROFESSIONALTAX NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 25-Feb-2019

                    try
                    {
                        // Adds MULTISHIFT and SHIFTROSTER alone, for databases where the
                        // five-column ADD above was rejected.
                        strSql = "alter table MASTERSETTINGS ADD (MultiShift NUMBER(10,0),ShiftRoster NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    try
                    {
                        strSql = "alter table MasterSettings Add MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 25-Feb-2019

                    try
                    {
                        // Existing employees get 0 in EMPLOYEEADDEDFROMSERVICE when the column is
                        // new.
                        strSql = "alter table EMPLOYEES ADD (EMPLOYEEADDEDFROMSERVICE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // A single whole-number column on CATEGORIES, with no backfill.
                        strSql = "alter table CATEGORIES Add (ISROUNDOTTONEARESTHOUR  NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // PROLL_DAILYLOPSETTINGS gets CATEGORYID after its creation block. The
                        // seeded row keeps NULL in it.
                        strSql = "alter table PROLL_DAILYLOPSETTINGS ADD (CATEGORYID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Both CATEGORIES flags are added together and set to 0 for existing rows.
                        strSql = "alter table CATEGORIES ADD (ISCALLATEEARLYFORABSENT NUMBER(10,0),ISMARKWOPHOP NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing audit rows get 0 when ISMARKANDROIDWEBATTENDANCE is newly added
                        // here.
                        strSql = "alter table EMPLOYEESAUDIT ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 31-Dec-2018

                    #region 13-Jun-2018
                    
                    try
                    {
                        // A single whole-number column on MASTERSETTINGS that starts as NULL.
                        strSql = "alter table MASTERSETTINGS ADD (ISCHECKATTRECALCULATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Existing employees get 0 when ISMARKANDROIDWEBATTENDANCE is newly added
                        // here.
                        strSql = "alter table EMPLOYEES ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Mar-2019

                    try
                    {
                        // Null-only defaults, as in the other branches. Values already set stay as
                        // they are.
                        strSql = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null";
                        eTime_ExecuteNonQuery(strSql, "");

                        strSql = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 06-Apr-2019

                    try
                    {
                        // Fills NULLs in the three MasterSettings columns added near the top of
                        // this branch. Non-null values stay as they are.
                        strSql = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                    #region 29-Apr-2019

                    try
                    {
                        // INT is accepted by Oracle as a whole-number column type.
                        strSql = "alter table USERSFP ADD (DEVICEID INT)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }

                    #endregion

                }
                // Runs after whichever branch ran and outside any try. The version moves to 7.1
                // even when every schema block above was skipped or rejected, and an exception
                // from this call reaches the caller. There is no WHERE clause, so every
                // MasterSettings row gets the new text.
                strSql = "Update MasterSettings set Version='Smart Office Suite 7.1'";
                eTime_ExecuteNonQuery(strSql, "");
                // Keeps the caller's object in step with the database. The new text no longer
                // contains the 7.0 marker, so a second call with the same object does nothing,
                // while OfficeSuite71to72 will now match it.
                objMasterDetail.Version = "Smart Office Suite 7.1";
            }
            // The same value is returned on every path, so the result does not tell the caller
            // whether an upgrade ran; the Version on the ref parameter carries that.
            return "";
        }

        /// <summary>
        /// Moves a database at 7.1 to 7.2. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficeSuite71to72(ref ClassObj.MasterDetail objMasterDetail)
        {
            // Follows the same shape as the 7.0 step: match the version text, write the next
            // marker to MasterSettings, then mirror it on the object.
            string strSql = string.Empty;
            // A database still at 7.0 matches here only after the 7.0 step has changed Version to
            // the 7.1 text on this same object. A version such as 7.10 also contains the 7.1 text
            // and would match.
            if (objMasterDetail.Version.Contains("Smart Office Suite 7.1"))
            {
                // Every MasterSettings row is stamped, since there is no WHERE clause.
                strSql = "Update MasterSettings set Version='Smart Office Suite 7.2'";
                eTime_ExecuteNonQuery(strSql, "");
                // Updating the ref parameter lets the caller see 7.2 without reading
                // MasterSettings again.
                objMasterDetail.Version = "Smart Office Suite 7.2";
            }
            return "";
        }
    }
}
