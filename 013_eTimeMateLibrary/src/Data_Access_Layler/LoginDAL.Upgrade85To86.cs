/*
 * Upgrades a stored database from Smart Office Suite 8.5 to 8.6 by adding tables and columns,
 * seeding default rows and then stamping the new version. The single method checks the version
 * text on the MasterDetail it is given, then picks one of three SQL dialect branches (MS Access,
 * SQL Server or Oracle) by the inherited DatabaseType value. Each branch runs a long fixed
 * sequence of statements through the base class's execute helpers. One string variable is reused
 * for every statement, and several steps depend on order, since seed inserts and follow-up ALTERs
 * name tables and columns that earlier statements create. Repeated runs avoid duplicate seed rows
 * through count-before-insert checks, and through try blocks in which a throwing ALTER skips the
 * UPDATE that follows it.
 */
using System;
using System.Windows.Forms;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;

namespace eTimeMate_Library.Data_Access_Layler
{
  public   partial class LoginDAL : DatabaseGlobal
    {

        #region Office Suite 8.6 Functions
        /// <summary>
        /// Returns an empty string on every path; the work is done through side effects on the
        /// database and on the ref argument, whose Version is rewritten at the end. A Version that
        /// does not contain the 8.5 text leaves both the database and the object untouched. A null
        /// Version makes the Contains call throw NullReferenceException before anything runs.
        /// </summary>
        private string OfficueSuite85to86(ref MasterDetail objMasterDetail)
        {
            // Reused for every statement; each assignment replaces the previous text, so only the
            // statement about to run is held.
            string sSql = string.Empty;
            // Contains is an ordinal, case-sensitive substring test. A value made of the 8.5 name
            // followed by a suffix still matches, while the same name spelled in lower case does
            // not.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.5"))
            {
                // Exact, case-sensitive match; only the Oracle test further down lowercases first.
                // If DatabaseType is null, both equality tests are false and the ToLower call in
                // the Oracle test throws NullReferenceException before any statement has run.
                if (DatabaseType == "MS Access")
                {
                    // Jet DDL: AUTOINCREMENT with Primary key gives each new row a generated key.
                    // The engine rejects a CREATE TABLE for a table that already exists, so on a
                    // database that already has EndUserDetails this statement changes nothing.
                    sSql = "  create table EndUserDetails(EndUserDetailsID AUTOINCREMENT Not Null Primary key,EndUserName Text(100),EndUserCompanyName Text(100),EndUserEMailId Text(100),EndUserCity Text(100),EndUserMobileNumber Text(100)) ";
                    // The result of this wrapper call is not read, and no later step checks
                    // whether the table was actually created.
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "  create table EmployeeTransfer(EmployeeTransferId  AUTOINCREMENT Not Null Primary key,EmployeeId int,CompanyId int,CategoryId int,DepartmentId int,EffectiveFrom DateTime,Designation Text(100),Location Text(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Proll_CheckBoxList is created here and gets its IsDone column from a
                    // separate ALTER further down; that ALTER needs the table to exist, so the two
                    // statements must keep this order.
                    sSql = "  create table Proll_CheckBoxList(CheckBoxListID AUTOINCREMENT Not Null Primary key,CheckBoxListName Text(100),IsCarryForward Number) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // The statement is built by concatenating fragments; each fragment starts with
                    // a tab and ends with a comma or a space, so the joined text keeps its
                    // separators between column definitions.
                    sSql = "create table Proll_MonthCheckBoxList(" +
                           "	MonthCheckBoxListId AUTOINCREMENT Not Null Primary key ," +
                           "	CheckBoxListID Number," +
                           "	PayrollMonth datetime ," +
                           "	IsCarryForward Number) ";

                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // In this branch these amounts are stored as float; the SQL Server branch
                    // creates the same tables with Decimal(12,2) columns instead.
                    sSql = "  create table Proll_EmployeeDailyStatuory(EmployeeDailyStatuoryId AUTOINCREMENT Not Null Primary key,EmployeeId int,AttendanceDate DateTime,PFEmployeeAmount float,PFEmployerAmount float,PFPensionFundAmount float,EmployeeESIAmount float,EmployerESI float,ESIGrossAmount float,GrossSalaryChallan float) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "  create table PRoll_EmployeeDailyActualPresentDays(EmployeeDailyActualPresentDaysId AUTOINCREMENT Not Null Primary key,EmployeeId int,AttendanceDate DateTime,AbsentDays float,NetEarning float) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table Proll_EmployeeDailyEarnedSalary(EmployeeDailyEarnedSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // The theoretical salary and deduction tables carry EffectiveFrom, whereas the
                    // earned-salary and actual-deduction tables carry AttendanceDate, so rows of
                    // the two kinds are dated by different columns.
                    sSql = "create table Proll_EmployeeDailyTheoriticalSalary(EmployeeDailyTheoriticalSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table Proll_EmployeeDailyTheoriticalDeduction(EmployeeDailyTheoriticalDeductionId AUTOINCREMENT Not Null Primary key,EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table Proll_EmpActualDailyTheoriticalDeduction(Proll_EmpActualDailyTheoriticalDeductionId  int IDENTITY(1,1) NOT NULL,EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // HolidayGroups and MultiShiftGroups get generated keys here. The Oracle
                    // branch creates them with plain number columns and adds triggers to fill the
                    // ids.
                    sSql = "create table HolidayGroups(HolidayGroupId  AUTOINCREMENT Not Null Primary key,HolidayGroupCode Text(50),HolidayGroupName Text(50),Description Text)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table MultiShiftGroups(MultiShiftGroupId  AUTOINCREMENT Not Null Primary key,MultiShiftGroupSName Text(50),Description Text,MultiShiftGroupFName Text(50),ShiftIds Text(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Adds the four per-instance leave limits in one statement. The SQL Server
                    // branch adds the same four with float and int, and the Oracle branch with
                    // FLOAT(126) and NUMBER(10,0).
                    sSql = "alter table LeaveTypes Add MinLeaveAvailPerInst float,MaxLeaveAvailPerInst float,MinGapBwTwoInst int,MaxAllowInstYear int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // ExcelAttendanceLogs_Report gains its in/out date-time format columns and
                    // Field39 to Field44 here, each without a value. Field34 to Field38 are added
                    // later, each paired with an UPDATE that writes a default.
                    sSql = "alter table ExcelAttendanceLogs_Report Add InDateTimeFormat Text(50),OutDateTimeFormat Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ExcelAttendanceLogs_Report Add Field39 Text(250),Field40 Text(250),Field41 Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ExcelAttendanceLogs_Report Add Field42 Text(250),Field43 Text(250),Field44 Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table Categories Add ApplicableLeaves Text(250),ApplicableLeavesforEncash Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // Double here; the SQL Server branch uses float and Oracle FLOAT(126) for the
                    // same column.
                    sSql = "alter table LeaveTypes Add LeaveEncashmentMaxEncash double";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Counts before inserting, so running the upgrade again does not add a second
                    // AttendanceOverride row. The integer from eTime_ExecuteScalarInt is the
                    // number of matching rows, and zero means the screen has no entry yet.
                    sSql = "select count(*) from VisibleInvisibleOpESS where ScreenName='AttendanceOverride'";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) Values( 'AttendanceOverride',1)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    
                    // The empty catch discards any exception from the count or the insert, and the
                    // method continues with the next block.
                    try
                    {
                        sSql = "select count(*) from VisibleInvisibleOpESS where ScreenName='EmpLeaveEncash'";
                        if (eTime_ExecuteScalarInt(sSql, "") == 0)
                        {
                            // Uses INSERT ... SELECT with literal values rather than a VALUES
                            // list; the row written is the same shape as the AttendanceOverride
                            // one above, the screen name with IsVisible 1.
                            sSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmpLeaveEncash',1";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }
                    catch (Exception ex)
                    { }

                    // Each UPDATE sits in the same try as the ALTER before it. If that ALTER
                    // throws, for example because the column is already there, control jumps to
                    // the empty catch and the UPDATE is skipped, so values from an earlier run are
                    // not overwritten. Several later try blocks follow the same pattern.
                    try
                    {
                        sSql = "alter table PRoll_MasterCompany Add MaxLossOnPropertyAmount Double,Max80EEAmount Double";
                        eTime_ExecuteNonQuery(sSql, "");
                        // No WHERE clause, so every PRoll_MasterCompany row receives these two
                        // fixed amounts.
                        sSql = "Update PRoll_MasterCompany set MaxLossOnPropertyAmount =200000,Max80EEAmount =50000";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    // Same guarded insert for ColleaguesOnLeave; because the count runs first, the
                    // row is written at most once across repeated runs.
                    try
                    {
                        sSql = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                        if (eTime_ExecuteScalarInt(sSql, "") == 0)
                        {
                            sSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ColleaguesOnLeave',1";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }
                    catch (Exception ex)
                    { }

                    // A second local, sql, holds the text for two of the ALTERs; it plays the same
                    // role as sSql and is passed to the same helper.
                    string sql = "alter table PRoll_EmployeeAdditionalEarnings Add FormulaId int,FromMonth DateTime,ToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sql, "");

                    // These DataCollectorService columns must exist before the seed insert further
                    // down, whose column list names SendSMSIsLateBy, SendSMSLateLastRun and
                    // SendSMSLateByScheduledTime.
                    sSql = "alter table DataCollectorService Add SendSMSIsLateBy int,SendSMSLateLastRun DateTime,SendSMSLateByScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DataCollectorService Add SendMailAll int,SendMailAllLastRun DateTime,SendMailAllSchedule Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ParallelDatabaseExportDetails Add IsRFIDNoWithIssueNoUnique int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table MasterSettings Add DefaultGroupByReports Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Latitude and longitude go onto DeviceLogs here and onto the recent monthly
                    // DeviceLogs_ tables in the loop below, so both kinds of log table carry the
                    // same location columns.
                    sSql = "alter table DeviceLogs Add Lattitude Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DeviceLogs Add Longitude Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table DeviceLogs Add LogRecordLocation Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sql = "alter table Employees Add ModeOfSalaryCalculation Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql, "");

                    sSql = "alter table DeviceLogs Add AttMarkAndroidIMEINo Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table DeviceLogs Add AttMarkAndroidIMEINo Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Runs after the CREATE TABLE for Proll_CheckBoxList near the top of this
                    // branch, so on a database that lacked the table it exists by this point.
                    sSql = "alter table Proll_CheckBoxList Add IsDone int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // On a database that already has Proll_journalvoucher this adds JVCode. Where
                    // the table does not exist yet, this ALTER has nothing to act on, and the
                    // CREATE in the try block below builds the table with JVCode already in its
                    // column list.
                    sSql = "alter table Proll_journalvoucher Add JVCode Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table PRoll_Advance Add JVId int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Everything in this block depends on the CREATE: if it throws, for example
                    // because the table exists, the JVID columns and the rate update are skipped.
                    // The rate update is repeated in the following blocks, so it still runs when
                    // this one stops early.
                    try
                    {
                        // Built with JVCode in its column list, so a fresh table in this branch
                        // needs no separate ALTER for that column.
                        sSql = "create table Proll_journalvoucher(JVID  AUTOINCREMENT Not Null Primary key,JVName Text(100),JVCode Text(100))";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "alter table PRoll_SalaryHeads Add JVID int";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "alter table PRoll_AdditionalDeductions Add JVID int";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "alter table PRoll_AdditionalEarning Add JVID int";
                        eTime_ExecuteNonQuery(sSql, "");

                        // Zeroes both AccNo22 columns for every rate row whose EffectiveFrom is on
                        // or after the literal cutoff; earlier rows keep their values.
                        sSql = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    #region update the data in violation of rule so fnding updation rules for each version.

                    // If the SubCategory ALTER throws, the rate-row insert and update below are
                    // skipped too. The next try block carries its own copy of both, so they get
                    // another chance to run.
                    try
                    {
                        sSql = "alter table PRoll_SalaryHeads Add SubCategory Text(50)";
                        eTime_ExecuteNonQuery(sSql, "");

                        // Count before insert: a rate row is added only when no row exists at or
                        // after the cutoff.
                        sSql = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        if (eTime_ExecuteScalarInt(sSql, "") == 0)
                        {
                            // Twenty-three values match the twenty-three listed columns by
                            // position, so a column added to one list needs its value at the same
                            // place in the other. The row's EffectiveFrom lies after the cutoff
                            // used by the count, so the next count finds it and the insert is not
                            // repeated. In the row, 8.33 and 3.67 add up to 12, the value given
                            // for PF_EmployeePercentage.
                            sSql = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.33, 3.67, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(sSql, "");
                        }

                        // The row inserted just above already holds 0 in both AccNo22 columns, so
                        // this update changes only rows that existed before.
                        sSql = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(sSql, "");

                    }
                    catch (Exception ex)
                    { }

                    // Same shape as the block above: if the IsShowInAnnualEarningOnly ALTER
                    // throws, every later statement here is skipped, including the
                    // IsIncludeInCTCOnly column and the rate row.
                    try
                    {
                        sSql = "alter table PRoll_SalaryHeads Add IsShowInAnnualEarningOnly int";
                        eTime_ExecuteNonQuery(sSql, "");
                        // Sets the new flag to 0 on every salary head, so existing rows read 0
                        // rather than null.
                        sSql = "Update PRoll_SalaryHeads set IsShowInAnnualEarningOnly =0";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "alter table PRoll_SalaryHeads Add IsIncludeInCTCOnly int";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_SalaryHeads set IsIncludeInCTCOnly=0";
                        eTime_ExecuteNonQuery(sSql, "");

                        // Repeats the count from the previous block; if that block already
                        // inserted the row, this count is at least 1 and the insert is skipped.
                        sSql = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        if (eTime_ExecuteScalarInt(sSql, "") == 0)
                        {
                            sSql = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.33, 3.67, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                        // Also moves ESIC_CutOff. A row seeded by the insert above with
                        // ESIC_CutOff 15000 leaves this block with 21000, and every other row at
                        // or after the cutoff gets the same value.
                        sSql = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0,ESIC_CutOff=21000 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }
                    #endregion
                    
                    // Walks month by month from six months ago up to now, which gives seven
                    // monthly tables. AddMonths keeps the time of day of the first value and
                    // clamps the day to the month's length, so the seventh value is never later
                    // than the fresh DateTime.Now in the condition, and the eighth is past it.
                    for (DateTime dt = DateTime.Now.AddMonths(-6); dt <= DateTime.Now; dt = dt.AddMonths(1))
                    {
                        // "M_yyyy" is a custom format: month number without a leading zero, an
                        // underscore and the four-digit year. A March value therefore yields
                        // DeviceLogs_3_ followed by the year. If no table exists for a month, the
                        // engine rejects that month's ALTERs.
                        string tableName = "DeviceLogs_" + dt.ToString("M_yyyy");
                        sSql = "alter table " + tableName + " Add Lattitude Text(50)";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                        sSql = "alter table " + tableName + " Add Longitude Text(50)";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    }

                    // When the ALTER succeeds, the UPDATE in the try sets the literal on every
                    // row. If the ALTER throws, for example because Field34 already exists, the
                    // catch repairs the column only when some row is blank.
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field34 Text(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    {
                        // Counts rows holding either an empty string or null in Field34; the
                        // repair below runs only when that count is above zero.
                        sSql = "select count(*) from ExcelAttendanceLogs_Report where Field34 ='' Or Field34 is null";
                        if (eTime_ExecuteScalarInt(sSql, "") > 0)
                        {
                            // No WHERE clause: once the count finds even one blank row, Field34 is
                            // rewritten on every row, including rows that already held a value.
                            // With five rows of which one is null, the count is 1 and all five are
                            // rewritten.
                            sSql = "update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }
                    // Same try-then-repair pattern for Field35 with its own literal; Field36 to
                    // Field38 follow below in the same form, each checking and rewriting only its
                    // own column.
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field35 Text(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    {
                        sSql = "select count(*) from ExcelAttendanceLogs_Report where Field35 ='' Or Field35 is null";
                        if (eTime_ExecuteScalarInt(sSql, "") > 0)
                        {
                            sSql = "update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No'";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field36 Text(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field36='True$PANNo$PAN No'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    {
                        sSql = "select count(*) from ExcelAttendanceLogs_Report where Field36 ='' Or Field36 is null";
                        if (eTime_ExecuteScalarInt(sSql, "") > 0)
                        {
                            sSql = "update ExcelAttendanceLogs_Report set Field36='True$PANNo$PAN No'";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field37 Text(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field37='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    {
                        sSql = "select count(*) from ExcelAttendanceLogs_Report where Field37 ='' Or Field37 is null";
                        if (eTime_ExecuteScalarInt(sSql, "") > 0)
                        {
                            sSql = "update ExcelAttendanceLogs_Report set Field37='True$VoterIdNo$Voter IdNo'";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field38 Text(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field38='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    {
                        sSql = "select count(*) from ExcelAttendanceLogs_Report where Field38 ='' Or Field38 is null";
                        if (eTime_ExecuteScalarInt(sSql, "") > 0)
                        {
                            sSql = "update ExcelAttendanceLogs_Report set Field38='True$VoterIdNo$Voter IdNo'";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                    }

                    // Seeds DataCollectorService only when the table has no rows; with one or more
                    // rows present nothing is inserted and existing settings stay as they are.
                    sSql = "select count(*) from DataCollectorService";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        // The column list and the value list are matched by position, so adding a
                        // column means adding its value at the same place. The list names columns
                        // added by earlier ALTERs in this branch, which therefore have to run
                        // first.
                        sSql = "INSERT INTO DataCollectorService(IsExportLogs, IsCollectDeviceLogs, DeviceLogsScheduledTime, DeviceLogsLastRun, DeviceLogsInterval, ExportDevicelogsPath, IsFTPUpload, FTPDeviceLogsPath, FTPAttendanceLogsPath, IsProxyEnable, FTPProxyServer, FTPProxyPort, FTPUserName, FileNameFormat, IsPrefix, PrefixText, FileExtension, FieldSeparator, CreateFileLastDownload, CheckedDeviceIds, IsDownloadOnCloud, IsCaptureLogs, CheckMisedLogsDays, SyncEmployeeBio, SyncEmpInterval, SyncEmpBioLastRun, StartFromLastRunForAttLogs, SendSMSIsFirstIn, SendSMSFirstInScheduledTime, SendSMSForFirstInLastRun, SendSMSIsLastOut, SendSMSLastOutScheduledTime, SendSMSForLastOutLastRun, SendSMSIsNoPunches, SendSMSNoPunchScheduledTime, SendSMSForNoPunchLastRun, SendSMSAllInOut, SendSMSInterval, SendSMSForAllInOutLastRun, SendMailLateEarly, SendMailLateEarlySchTime, SendMailLateEarlyLastRun, SendMailAbsent, SendMailAbsentSchTime, SendMailAbsentLastRun, IsClearAfterDownload, SendAttendanceLogs, SendAttLogLastRun, SendAttLogSchedule, AttFieldSeparator, AttFileNameFormat, AttIsPrefix, AttPrefixText, AttFileExtension, ExportAttlogsPath, FTPPassword, IsResetCommand, ResetCommandLastRun, ResetCommandScheduleTime, SendSMSLateLastRun, SendSMSLateByScheduledTime, SendSMSIsLateBy) Values ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }

                    // Permission 105 'Payroll' with ParentId 0 is inserted first, so when 165 to
                    // 167 are added with ParentId 105 their parent row is already there. Each id
                    // is checked on its own, so a database missing only some of them receives just
                    // those.
                    sSql = "Select count(*) from Permissions where PermissionId=105";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        // The PermissionId is given explicitly, so the id is fixed by this
                        // statement rather than generated.
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(105,'Payroll',0)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "Select count(*) from Permissions where PermissionId=165";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "Select count(*) from Permissions where PermissionId=166";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "Select count(*) from Permissions where PermissionId=167";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    
                    // If the PayslipType ALTER throws, the default template name and the
                    // salary-head change below are both skipped, since they share this try.
                    try
                    {
                        sSql = "alter table PRoll_MasterCompany Add PayslipType Text(50)";
                        eTime_ExecuteNonQuery(sSql, "");
                        // No WHERE clause: every company row gets the same template file name.
                        sSql = "Update PRoll_MasterCompany set PayslipType='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(sSql, "");

                        // Sets IsShownInPayslip to 0 only for salary heads 9 and 10; the SQL
                        // Server branch writes IsPayInSalaryPayslip for the same two ids instead.
                        sSql = "Update proll_salaryheads set IsShownInPayslip=0 where SalaryHeadId in (9,10)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    try
                    {
                        sSql = "alter table PRoll_MasterCompany Add PayslipName Text(50)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_MasterCompany set PayslipName='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    // If the IsExcludePayroll ALTER throws, the IsShowInGrossRate update is
                    // skipped as well, because it sits in the same try.
                    try
                    {
                        sSql = "alter table Employees Add IsExcludePayroll int";
                        eTime_ExecuteNonQuery(sSql, "");
                        // Every employee starts with IsExcludePayroll 0, so existing rows read 0
                        // rather than null.
                        sSql = "Update Employees set IsExcludePayroll =0";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update proll_salaryheads set IsShowInGrossRate=1";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }
                }
                else if (DatabaseType == "SQL Server")
                {
                    // SQL Server DDL: identity(1,1) numbers new rows from 1 upward in steps of 1,
                    // and the tables are created in the dbo schema.
                    sSql = "  create table dbo.EndUserDetails(EndUserDetailsID int identity(1,1),EndUserName varchar(100),EndUserCompanyName varchar(100),EndUserEMailId varchar(100),EndUserCity varchar(100),EndUserMobileNumber varchar(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "  create table dbo.EmployeeTransfer(EmployeeTransferId int identity(1,1),EmployeeId int,CompanyId int,CategoryId int,DepartmentId int,EffectiveFrom DateTime,Designation varchar(100),Location varchar(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table ExcelAttendanceLogs_Report Add InDateTimeFormat varchar(50),OutDateTimeFormat varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table LeaveTypes Add LeaveEncashmentMaxEncash float";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Reads the column's current type from INFORMATION_SCHEMA, so ALTER COLUMN
                    // runs only when needed. If the type is "int", the column is converted; if it
                    // is "float", nothing happens. If the column is missing, the scalar is null,
                    // which Convert.ToString turns into an empty string; that is not "float", so
                    // the ALTER is attempted.
                    sSql = "select  DATA_TYPE from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME='LeaveTypes' and COLUMN_NAME = 'YearlyLimit'";
                    if (Convert.ToString(eTime_ExecuteScalar(sSql, "")) != "float")
                    {
                        sSql = "alter table LeaveTypes ALTER COLUMN YearlyLimit float";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    }

                    sSql = "alter table Categories Add ApplicableLeaves varchar(250),ApplicableLeavesforEncash varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // Devices.operationStamp and the DeviceOperationLogs table below are added
                    // only in this branch.
                    sSql = "alter table Devices Add operationStamp varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ExcelAttendanceLogs_Report Add Field39 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ExcelAttendanceLogs_Report Add Field40 varchar(250),Field41 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ExcelAttendanceLogs_Report Add Field42 varchar(250),Field43 varchar(250),Field44 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table LeaveTypes Add MinLeaveAvailPerInst float,MaxLeaveAvailPerInst float,MinGapBwTwoInst int,MaxAllowInstYear int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // A separate local, sql, again holds the statement text; it is passed to the
                    // same helper as sSql.
                    string sql = "alter table Employees Add ModeOfSalaryCalculation nvarchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql, "");

                    sql = "alter table PRoll_EmployeeAdditionalEarnings Add FormulaId int,FromMonth DateTime,ToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sql, "");

                    sSql = "alter table DataCollectorService Add SendSMSIsLateBy int,SendSMSLateLastRun DateTime,SendSMSLateByScheduledTime Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table DataCollectorService Add SendMailAll int,SendMailAllLastRun DateTime,SendMailAllSchedule Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table ParallelDatabaseExportDetails Add IsRFIDNoWithIssueNoUnique int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // All three data columns are NOT NULL, so every insert into
                    // DeviceOperationLogs must supply a code, an execution time and a serial
                    // number; the identity column fills itself.
                    sSql = "create table dbo.DeviceOperationLogs(" +
                           "DeviceOperationLogsId int identity(1,1), " +
                           "DeviceOperationLogCode int not null, " +
                           "DeviceOperationLogExecutedOn DateTime not null, " +
                           "SerialNumber varchar(50) not null)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Each location column is added by its own statement, so one that already
                    // exists does not stop the other from being added.
                    sSql = "alter table DeviceLogs Add Lattitude Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DeviceLogs Add Longitude Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table MasterSettings Add DefaultGroupByReports Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table MasterSettings Add APIKey Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table DeviceLogs Add LogRecordLocation Varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.HolidayGroups(HolidayGroupId int  identity(1,1),HolidayGroupCode varchar(50),Description varchar(1000),HolidayGroupName varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.MultiShiftGroups(MultiShiftGroupId  int  identity(1,1),MultiShiftGroupSName varchar(50),Description varchar(200),MultiShiftGroupFName varchar(50),ShiftIds varchar(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table DeviceLogs Add AttMarkAndroidIMEINo Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // The first two ALTER COLUMNs widen address columns to 500 characters. If
                    // either throws, the journal voucher table, the JVID columns and the rate
                    // update are all skipped, because they share this try.
                    try
                    {
                        sSql = "alter table PRoll_EmployeeLetOutHouseProperty ALTER COLUMN [Address] VARCHAR(500)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty ALTER COLUMN [PropertyAddress] VARCHAR(500)";
                        eTime_ExecuteNonQuery(sSql, "");
                        // Created without JVCode; that column comes from a separate ALTER later in
                        // this branch, which therefore has to run after this CREATE.
                        sSql = "create table dbo.Proll_journalvoucher(JVID  int  identity(1,1),JVName VARCHAR(100))";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "alter table PRoll_SalaryHeads Add JVID int";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "alter table PRoll_AdditionalDeductions Add JVID int";
                        eTime_ExecuteNonQuery(sSql, "");
                        
                        sSql = "alter table PRoll_AdditionalEarning Add JVID int";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }
                    
                    // As in the Access branch, a throwing SubCategory ALTER skips the rate-row
                    // insert and the AccNo22 update; the last region of this branch repeats both.
                    try
                    {
                        sSql = "alter table PRoll_SalaryHeads Add SubCategory varchar(50)";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        if (eTime_ExecuteScalarInt(sSql, "") == 0)
                        {
                            // The same twenty-three values as the Access branch's rate row, in the
                            // same column order.
                            sSql = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.33, 3.67, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                        
                        sSql = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(sSql, "");

                    }
                    catch (Exception ex)
                    { }
                    
                    try
                    {
                        // Decimal(12,2) here where the Access branch uses Double. The fixed
                        // amounts are written only if this ALTER did not throw.
                        sSql = "alter table PRoll_MasterCompany Add MaxLossOnPropertyAmount Decimal(12,2),Max80EEAmount Decimal(12,2)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_MasterCompany set MaxLossOnPropertyAmount =200000,Max80EEAmount =50000";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    // Same seven-month walk over DeviceLogs_ tables as the Access branch, with
                    // Varchar columns.
                    for (DateTime dt = DateTime.Now.AddMonths(-6); dt <= DateTime.Now; dt = dt.AddMonths(1))
                    {
                        string tableName = "DeviceLogs_" + dt.ToString("M_yyyy");
                        sSql = "alter table " + tableName + " Add Lattitude Varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                        sSql = "alter table " + tableName + " Add Longitude Varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    }

                    // Unlike the Access branch, these guarded inserts are not wrapped in try
                    // blocks.
                    sSql = "select count(*) from VisibleInvisibleOpESS where ScreenName='EmpLeaveEncash'";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        // INSERT ... SELECT with constants and no FROM clause, which SQL Server
                        // accepts; the count above keeps it to one row.
                        sSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmpLeaveEncash',1";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ColleaguesOnLeave',1";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    
                    // A throwing ALTER here leads to an empty catch, so on a database that already
                    // has Field34 nothing is written. The Access branch instead back-fills blank
                    // rows in its catch.
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field34 varchar(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    { }
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field35 varchar(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    {}
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field36 varchar(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field36='True$PANNo$PAN No'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    { }
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field37 varchar(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field37='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    { }
                    try
                    {
                        sSql = "alter table ExcelAttendanceLogs_Report Add Field38 varchar(250)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "update ExcelAttendanceLogs_Report set Field38='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ae)
                    { }
                    // These three columns must exist before the DataCollectorService seed insert
                    // below, which names all of them.
                    sSql = "alter table DataCollectorService Add IsResetCommand int,ResetCommandLastRun DateTime,ResetCommandScheduleTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "  create table dbo.Proll_CheckBoxList(CheckBoxListID int  identity(1,1),CheckBoxListName varchar(100),IsCarryForward int) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.Proll_MonthCheckBoxList(" +
                           "	MonthCheckBoxListId int  identity(1,1) ," +
                           "	CheckBoxListID int," +
                           "	PayrollMonth datetime ," +
                           "	IsCarryForward int) ";

                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Decimal(12,2) keeps two fractional digits, so amounts stored here keep
                    // their decimal part.
                    sSql = "  create table dbo.Proll_EmployeeDailyStatuory(EmployeeDailyStatuoryId int  identity(1,1),EmployeeId int,AttendanceDate DateTime,PFEmployeeAmount Decimal(12,2),PFEmployerAmount Decimal(12,2),PFPensionFundAmount Decimal(12,2),EmployeeESIAmount Decimal(12,2),EmployerESI Decimal(12,2),ESIGrossAmount Decimal(12,2),GrossSalaryChallan Decimal(12,2)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "  create table dbo.PRoll_EmployeeDailyActualPresentDays(EmployeeDailyActualPresentDaysId int  identity(1,1),EmployeeId int,AttendanceDate DateTime,AbsentDays Decimal(12,2),NetEarning Decimal(12,2)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.Proll_EmployeeDailyEarnedSalary(EmployeeDailyEarnedSalaryId int  identity(1,1),EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount Decimal(12,2)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.Proll_EmployeeDailyTheoriticalSalary(EmployeeDailyTheoriticalSalaryId int  identity(1,1),EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount Decimal(12,2)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.Proll_EmployeeDailyTheoriticalDeduction(EmployeeDailyTheoriticalDeductionId int  identity(1,1),EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount Decimal(12,2)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table dbo.Proll_EmpActualDailyTheoriticalDeduction(Proll_EmpActualDailyTheoriticalDeductionId  int IDENTITY(1,1) NOT NULL,EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount Decimal(12,2)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Runs after the CREATE of Proll_CheckBoxList earlier in this branch, since
                    // the ALTER needs the table to exist.
                    sSql = "alter table Proll_CheckBoxList Add IsDone int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Adds JVCode to the journal voucher table, which this branch creates without
                    // it.
                    sSql = "alter table Proll_journalvoucher Add JVCode varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table PRoll_Advance Add JVId int";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Runs after the IsResetCommand and SMS late-by ALTERs above; the engine
                    // rejects an INSERT that names a column the table does not have.
                    sSql = "select count(*) from DataCollectorService";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "INSERT INTO DataCollectorService(IsExportLogs, IsCollectDeviceLogs, DeviceLogsScheduledTime, DeviceLogsLastRun, DeviceLogsInterval, ExportDevicelogsPath, IsFTPUpload, FTPDeviceLogsPath, FTPAttendanceLogsPath, IsProxyEnable, FTPProxyServer, FTPProxyPort, FTPUserName, FileNameFormat, IsPrefix, PrefixText, FileExtension, FieldSeparator, CreateFileLastDownload, CheckedDeviceIds, IsDownloadOnCloud, IsCaptureLogs, CheckMisedLogsDays, SyncEmployeeBio, SyncEmpInterval, SyncEmpBioLastRun, StartFromLastRunForAttLogs, SendSMSIsFirstIn, SendSMSFirstInScheduledTime, SendSMSForFirstInLastRun, SendSMSIsLastOut, SendSMSLastOutScheduledTime, SendSMSForLastOutLastRun, SendSMSIsNoPunches, SendSMSNoPunchScheduledTime, SendSMSForNoPunchLastRun, SendSMSAllInOut, SendSMSInterval, SendSMSForAllInOutLastRun, SendMailLateEarly, SendMailLateEarlySchTime, SendMailLateEarlyLastRun, SendMailAbsent, SendMailAbsentSchTime, SendMailAbsentLastRun, IsClearAfterDownload, SendAttendanceLogs, SendAttLogLastRun, SendAttLogSchedule, AttFieldSeparator, AttFileNameFormat, AttIsPrefix, AttPrefixText, AttFileExtension, ExportAttlogsPath, FTPPassword, IsResetCommand, ResetCommandLastRun, ResetCommandScheduleTime, SendSMSLateLastRun, SendSMSLateByScheduledTime, SendSMSIsLateBy) Values ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    // Only ids 165 to 167 are checked and inserted here, each with ParentId 105;
                    // this branch does not insert permission 105 itself.
                    sSql = "Select count(*) from Permissions where PermissionId=165";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "Select count(*) from Permissions where PermissionId=166";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "Select count(*) from Permissions where PermissionId=167";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }

                    try
                    {
                        sSql = "alter table PRoll_MasterCompany Add PayslipType varchar(50)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_MasterCompany set PayslipType='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(sSql, "");

                        // Writes IsPayInSalaryPayslip for salary heads 9 and 10, where the Access
                        // branch writes IsShownInPayslip.
                        sSql = "Update proll_salaryheads set IsPayInSalaryPayslip=0 where SalaryHeadId in (9,10)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    try
                    {
                        sSql = "alter table PRoll_MasterCompany Add PayslipName varchar(50)";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_MasterCompany set PayslipName='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    try
                    {
                        sSql = "alter table Employees Add IsExcludePayroll int";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update Employees set IsExcludePayroll =0";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update proll_salaryheads set IsShowInGrossRate=1";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }

                    #region update the data in violation of rule so fnding updation rules for each version.

                    // Same as the Access region: each statement after a throwing ALTER is skipped,
                    // and the rate row is added only if the count finds none at or after the
                    // cutoff.
                    try
                    {
                        sSql = "alter table PRoll_SalaryHeads Add IsShowInAnnualEarningOnly int";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_SalaryHeads set IsShowInAnnualEarningOnly =0";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "alter table PRoll_SalaryHeads Add IsIncludeInCTCOnly int";
                        eTime_ExecuteNonQuery(sSql, "");
                        sSql = "Update PRoll_SalaryHeads set IsIncludeInCTCOnly=0";
                        eTime_ExecuteNonQuery(sSql, "");

                        sSql = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        if (eTime_ExecuteScalarInt(sSql, "") == 0)
                        {
                            sSql = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.33, 3.67, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(sSql, "");
                        }
                        // A seeded row with ESIC_CutOff 15000 ends at 21000, and both AccNo22
                        // columns are zeroed for every row at or after the cutoff.
                        sSql = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0,ESIC_CutOff=21000 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    catch (Exception ex)
                    { }
                    #endregion

                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // The count uses mixed-case identifiers while the insert uses upper case;
                    // Oracle folds unquoted identifiers to upper case, so both refer to the same
                    // table, and the screen-name literal is spelled the same in both.
                    sSql = "select count(*) from VisibleInvisibleOpESS where ScreenName='AttendanceOverride'";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = " INSERT INTO VISIBLEINVISIBLEOPESS(SCREENNAME,ISVISIBLE) VALUES( 'AttendanceOverride',1)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }

                    // Oracle's ALTER TABLE ... ADD takes the new columns in parentheses, and
                    // FLOAT(126) and NUMBER(10,0) are used where the other branches use float and
                    // int.
                    sSql = "alter table EXCELATTENDANCELOGS_REPORT ADD(INDATETIMEFORMAT VARCHAR2(50),OUTDATETIMEFORMAT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // FLOAT(126) is Oracle's binary-precision float at its default precision of
                    // 126 bits.
                    sSql = "alter table LEAVETYPES ADD(LEAVEENCASHMENTMAXENCASH FLOAT(126))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table EXCELATTENDANCELOGS_REPORT ADD(FIELD39 VARCHAR2(250),FIELD40 VARCHAR2(250),FIELD41 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table EXCELATTENDANCELOGS_REPORT ADD(FIELD42 VARCHAR2(250),FIELD43 VARCHAR2(250),FIELD44 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table LEAVETYPES ADD(MINLEAVEAVAILPERINST FLOAT(126),MAXLEAVEAVAILPERINST FLOAT(126),MINGAPBWTWOINST NUMBER(10,0),MAXALLOWINSTYEAR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // APIKEY is also added in the SQL Server branch; the Access branch does not
                    // add it.
                    sSql = "alter table MASTERSETTINGS ADD(APIKEY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table CATEGORIES ADD(APPLICABLELEAVES VARCHAR2(250),APPLICABLELEAVESFORENCASH VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // ENDUSERDETAILS and EMPLOYEETRANSFER are created in this branch with no id
                    // column at all, so their rows carry no generated key.
                    sSql = "create table ENDUSERDETAILS(ENDUSERNAME VARCHAR2(100),ENDUSERCOMPANYNAME VARCHAR2(100),ENDUSEREMAILID VARCHAR2(100),ENDUSERCITY VARCHAR2(100),ENDUSERMOBILENUMBER VARCHAR2(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table EMPLOYEETRANSFER(EMPLOYEEID NUMBER(10,0),COMPANYID NUMBER(10,0),CATEGORYID NUMBER(10,0),DEPARTMENTID NUMBER(10,0),EFFECTIVEFROM DATE,DESIGNATION VARCHAR2(100),LOCATION VARCHAR2(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // HOLIDAYGROUPID has no default value here; the trigger created next supplies
                    // it on insert.
                    sSql = "create table HOLIDAYGROUPS(HOLIDAYGROUPID NUMBER(10,0)  ,HOLIDAYGROUPCODE VARCHAR2(50),HOLIDAYGROUPNAME VARCHAR2(50),DESCRIPTION VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // CREATE OR REPLACE lets a re-run replace the trigger instead of failing on an
                    // existing one. The trigger fires before each insert, and only when the new
                    // row's HOLIDAYGROUPID is null, setting it to the current maximum plus one.
                    // NVL turns the null maximum of an empty table into 0, so the first row gets
                    // 1; with existing ids up to 7, the next row gets 8. An id given explicitly by
                    // the insert is kept.
                    sSql = "CREATE OR REPLACE TRIGGER  \"TGR_HOLIDAYGROUPS\"  BEFORE insert on \"HOLIDAYGROUPS\" for each row  WHEN (new.HOLIDAYGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(HOLIDAYGROUPID),0)+1  FROM HOLIDAYGROUPS) INTO :new.HOLIDAYGROUPID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "create table MULTISHIFTGROUPS(MULTISHIFTGROUPID NUMBER(10,0)  ,MULTISHIFTGROUPSNAME VARCHAR2(50), DESCRIPTION VARCHAR2(500),MULTISHIFTGROUPFNAME VARCHAR2(50),SHIFTIDS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // Same max-plus-one trigger for MULTISHIFTGROUPID: an empty table yields 1,
                    // and an explicitly supplied id is left as it is.
                    sSql = "CREATE OR REPLACE TRIGGER  \"TGR_MULTISHIFTGROUPS\"  BEFORE insert on \"MULTISHIFTGROUPS\" for each row  WHEN (new.MULTISHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(MULTISHIFTGROUPID),0)+1  FROM MULTISHIFTGROUPS) INTO :new.MULTISHIFTGROUPID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    // Only this branch adds MultiShiftGroupId to EMPLOYEES and
                    // ISSENDAPPROVEDECLINESMS to EMPLOYEESAUDIT.
                    sSql = "alter table EMPLOYEES ADD (MultiShiftGroupId NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table EMPLOYEESAUDIT ADD (ISSENDAPPROVEDECLINESMS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // These DATACOLLECTORSERVICE columns must exist before the seed insert below,
                    // whose column list names SENDSMSISLATEBY, SENDSMSLATELASTRUN and
                    // SENDSMSLATEBYSCHEDULEDTIME.
                    sSql = "alter table DATACOLLECTORSERVICE ADD (SENDSMSISLATEBY NUMBER(10,0),SENDSMSLATELASTRUN DATE,SENDSMSLATEBYSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DATACOLLECTORSERVICE ADD (SENDMAILALL NUMBER(10,0),SENDMAILALLLASTRUN DATE,SENDMAILALLSCHEDULE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table PARALLELDATABASEEXPORTDETAILS ADD (ISRFIDNOWITHISSUENOUNIQUE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DEVICELOGS ADD (LATTITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DEVICELOGS ADD (LONGITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");

                    sSql = "alter table DEVICELOGS ADD (LOGRECORDLOCATION VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    sSql = "alter table DEVICELOGS ADD (ATTMARKANDROIDIMEINO VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    // Same seven-month walk as the other branches; the mixed-case DeviceLogs_
                    // names are unquoted, so Oracle resolves them in upper case.
                    for (DateTime dt = DateTime.Now.AddMonths(-6); dt <= DateTime.Now; dt = dt.AddMonths(1))
                    {
                        string tableName = "DeviceLogs_" + dt.ToString("M_yyyy");
                        sSql = "alter table " + tableName + " ADD (LATTITUDE VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                        sSql = "alter table " + tableName + " ADD (LONGITUDE VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(sSql, "");
                    }

                    // Screen names here are upper case in both the count and the insert, so the
                    // check finds the row this branch wrote; Oracle compares string literals
                    // case-sensitively by default.
                    sSql = "SELECT COUNT(*) FROM VISIBLEINVISIBLEOPESS WHERE SCREENNAME='EMPLEAVEENCASH'";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "INSERT INTO VISIBLEINVISIBLEOPESS(SCREENNAME,ISVISIBLE) VALUES( 'EMPLEAVEENCASH',1)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                    sSql = "SELECT COUNT(*) FROM VISIBLEINVISIBLEOPESS WHERE SCREENNAME='COLLEAGUESONLEAVE'";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        sSql = "INSERT INTO VISIBLEINVISIBLEOPESS(SCREENNAME,ISVISIBLE) VALUES( 'COLLEAGUESONLEAVE',1)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }

                    // The count names the table in mixed case and the insert in upper case; both
                    // are unquoted, so they address the same table, and the seed is written only
                    // when it is empty.
                    sSql = "select count(*) from DataCollectorService";
                    if (eTime_ExecuteScalarInt(sSql, "") == 0)
                    {
                        // The same values in the same order as the Access and SQL Server seed
                        // rows, with the column names in upper case.
                        sSql = "INSERT INTO DATACOLLECTORSERVICE(ISEXPORTLOGS, ISCOLLECTDEVICELOGS, DEVICELOGSSCHEDULEDTIME, DEVICELOGSLASTRUN, DEVICELOGSINTERVAL, EXPORTDEVICELOGSPATH, ISFTPUPLOAD, FTPDEVICELOGSPATH, FTPATTENDANCELOGSPATH, ISPROXYENABLE, FTPPROXYSERVER, FTPPROXYPORT, FTPUSERNAME, FILENAMEFORMAT, ISPREFIX, PREFIXTEXT, FILEEXTENSION, FIELDSEPARATOR, CREATEFILELASTDOWNLOAD, CHECKEDDEVICEIDS, ISDOWNLOADONCLOUD, ISCAPTURELOGS, CHECKMISEDLOGSDAYS, SYNCEMPLOYEEBIO, SYNCEMPINTERVAL, SYNCEMPBIOLASTRUN, STARTFROMLASTRUNFORATTLOGS, SENDSMSISFIRSTIN, SENDSMSFIRSTINSCHEDULEDTIME, SENDSMSFORFIRSTINLASTRUN, SENDSMSISLASTOUT, SENDSMSLASTOUTSCHEDULEDTIME, SENDSMSFORLASTOUTLASTRUN, SENDSMSISNOPUNCHES, SENDSMSNOPUNCHSCHEDULEDTIME, SENDSMSFORNOPUNCHLASTRUN, SENDSMSALLINOUT, SENDSMSINTERVAL, SENDSMSFORALLINOUTLASTRUN, SENDMAILLATEEARLY, SENDMAILLATEEARLYSCHTIME, SENDMAILLATEEARLYLASTRUN, SENDMAILABSENT, SENDMAILABSENTSCHTIME, SENDMAILABSENTLASTRUN, ISCLEARAFTERDOWNLOAD, SENDATTENDANCELOGS, SENDATTLOGLASTRUN, SENDATTLOGSCHEDULE, ATTFIELDSEPARATOR, ATTFILENAMEFORMAT, ATTISPREFIX, ATTPREFIXTEXT, ATTFILEEXTENSION, EXPORTATTLOGSPATH, FTPPASSWORD, ISRESETCOMMAND, RESETCOMMANDLASTRUN, RESETCOMMANDSCHEDULETIME, SENDSMSLATELASTRUN, SENDSMSLATEBYSCHEDULEDTIME, SENDSMSISLATEBY) VALUES ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0)";
                        eTime_ExecuteNonQuery(sSql, "");
                    }
                }  
                  // Sits inside the version check but outside the three branches, so it also runs
                  // when DatabaseType matched none of them and no schema change was made. No WHERE
                  // clause, so every MasterSettings row gets the new version text.
                  sSql = "Update MasterSettings set Version='Smart Office Suite 8.6'";
                  eTime_ExecuteNonQuery(sSql, "");
                  // Keeps the caller's object in step with the row just written. A second call
                  // with the same object finds no 8.5 text in the 8.6 name and does nothing.
                  objMasterDetail.Version = "Smart Office Suite 8.6";
            }
            // The same empty string is returned whether or not an upgrade took place, so the
            // return value does not show whether anything changed.
            return "";
        }
        #endregion
    }
}
