/*
 * Moves a tenant database from Smart Office Suite 9.0 to 9.1, and from 9.1 to 9.2, by sending
 * engine-specific DDL and default-value updates for MS Access, SQL Server or Oracle, picked from
 * the shared DatabaseGlobal.DatabaseType setting. Each step runs only when the MasterDetail
 * version string contains its starting version. At the end it writes the next version into
 * MasterSettings, copies that version back into the caller's object through the ref parameter, and
 * refreshes repository paths through SetRepositariesDBPath. Because the in-memory version moves
 * forward, the 9.1-to-9.2 step can follow the 9.0-to-9.1 step on the same object in one pass. Most
 * statements go one per call through eTime_ExecuteNonQueryWithTryCatch. Pairs that must succeed
 * together use eTime_ExecuteNonQuery inside an explicit try with an empty catch.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web;
using System.Net.Sockets;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region OFFICESUITE-REGION

        #region SMART OFFICE SUITE 9.0

        /// <summary>
        /// Does anything only for a version string containing "Smart Office Suite 9.0"; any other
        /// value skips the body entirely. The MasterDetail is taken by ref and its Version is
        /// rewritten to "Smart Office Suite 9.1" at the end, so the caller sees the upgrade. The
        /// return value is always "", whether or not anything ran, so it carries no success or
        /// failure signal.
        /// </summary>
        private string OfficueSuite90to91(ref ClassObj.MasterDetail objMasterDetail)
        {
            string CommandText = string.Empty;
            // This is a substring test, not equality: "Smart Office Suite 9.0" matches, as does
            // any longer string that contains it, while "Smart Office Suite 9.1" does not.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.0"))
            {

                // Access and SQL Server are matched by exact, case-sensitive comparison, while the
                // Oracle test lowercases DatabaseType first, so "Oracle" and "ORACLE" both take
                // that path. If the type matches none of the three, no schema statement runs, yet
                // the version is still advanced below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    //For ShiftForAttendance
                    CommandText = "alter table Categories Add ShiftId int";
                    // Adds a nullable int column, so existing Categories rows receive null for
                    // ShiftId.
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // SMSDirection has only a 50-character SerialNumber column, with no key or
                    // constraint declared.
                    CommandText = "create table SMSDirection(SerialNumber Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //Penalty Inputs

                    CommandText = "alter table AttendanceLogs Add Penalty Number";
                    // Uses the Access Number type; the SQL Server and Oracle paths use float and
                    // FLOAT(126) for the same Penalty column.
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // All 13 penalty flag columns are listed in one ALTER rather than one
                    // statement each, so they are sent as a single unit.
                    CommandText = "alter table Categories Add IsDailyLateByMinsInPenalty int,IsDailyEarlyByMinsInPenalty int,IsContiLateInPenalty int,IsContiEarlyInPenalty int,IsShiftMarkAfterInPenalty int,IsShiftMarkBeforeInPenalty int,IsHalfPresentLessDInPenalty int,IsAbsentLessDInPenalty int,IsHalfPresentLRecInPenalty int,IsAbsentLRecInPenalty int,IsHalfPresentERecInPenalty int,IsAbsentERecInPenalty int,IsConPenaltyDaysInPayDays int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Number in Access keeps fractional penalty days; the SQL Server path fixes
                    // this column at two decimal places instead.
                    CommandText = "alter table PRoll_EmployeeActualPresentDays Add PenaltyDays Number";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // The column add and its default share one try: if the ALTER throws, control
                    // jumps to the empty catch and the update is skipped. So the 60-minute default
                    // is written only in a pass where adding TimeOutMins did not throw, and an
                    // existing value is left as it is.
                    try //Time Out
                    {
                        CommandText = "alter table mastersettings Add TimeOutMins Number";
                        eTime_ExecuteNonQuery(CommandText, "");

                        // The update has no WHERE clause, so every MasterSettings row gets
                        // TimeOutMins of 60.
                        CommandText = "Update mastersettings set TimeOutMins=60";
                        eTime_ExecuteNonQuery(CommandText, "");
                    }
                    catch (Exception ex)
                    {
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    //For ShiftForAttendance
                    CommandText = "alter table Categories Add ShiftId int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Only this statement names the dbo schema; the others in this branch use
                    // unqualified names and resolve through the connection's default schema.
                    CommandText = "create table dbo.SMSDirection(SerialNumber varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    //Penalty Inputs


                    CommandText = "alter table AttendanceLogs Add Penalty float";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Categories Add IsDailyLateByMinsInPenalty int,IsDailyEarlyByMinsInPenalty int,IsContiLateInPenalty int,IsContiEarlyInPenalty int,IsShiftMarkAfterInPenalty int,IsShiftMarkBeforeInPenalty int,IsHalfPresentLessDInPenalty int,IsAbsentLessDInPenalty int,IsHalfPresentLRecInPenalty int,IsAbsentLRecInPenalty int,IsHalfPresentERecInPenalty int,IsAbsentERecInPenalty int,IsConPenaltyDaysInPayDays int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Decimal(10,2) keeps two fractional digits, so 1.5 penalty days is stored as
                    // 1.50, and the largest value is 99999999.99.
                    CommandText = "alter table PRoll_EmployeeActualPresentDays Add PenaltyDays Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Same pattern as the Access path: the update to 60 runs only if adding the
                    // int column did not throw.
                    try //Time Out
                    {
                        CommandText = "alter table mastersettings Add TimeOutMins int";
                        eTime_ExecuteNonQuery(CommandText, "");

                        CommandText = "Update mastersettings set TimeOutMins=60";
                        eTime_ExecuteNonQuery(CommandText, "");
                    }
                    catch (Exception ex)
                    {
                    }


                    // Nullable DateTime column. It is added on the SQL Server and Oracle paths of
                    // this step but not on the Access path.
                    CommandText = "alter table EmployeeSpecialEntries Add ApprovedDeclinedDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    //For ShiftForAttendance
                    CommandText = "alter table CATEGORIES ADD (SHIFTID NUMBER(10,0))";
                    // Oracle statements use upper-case identifiers and the parenthesised ADD (...)
                    // form, with NUMBER(10,0) where the other paths use int.
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "create table SMSDirection(SerialNumber VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    //Penalty Inputs

                    CommandText = "alter table ATTENDANCELOGS ADD (PENALTY FLOAT(126))";
                    // FLOAT(126) is the highest binary precision Oracle allows for FLOAT.
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table CATEGORIES ADD (ISDAILYLATEBYMINSINPENALTY NUMBER(10,0),ISDAILYEARLYBYMINSINPENALTY NUMBER(10,0),ISCONTILATEINPENALTY NUMBER(10,0),ISCONTIEARLYINPENALTY NUMBER(10,0),ISSHIFTMARKAFTERINPENALTY NUMBER(10,0),ISSHIFTMARKBEFOREINPENALTY NUMBER(10,0),ISHALFPRESENTLESSDINPENALTY NUMBER(10,0),ISABSENTLESSDINPENALTY NUMBER(10,0),ISHALFPRESENTLRECINPENALTY NUMBER(10,0),ISABSENTLRECINPENALTY NUMBER(10,0),ISHALFPRESENTERECINPENALTY NUMBER(10,0),ISABSENTERECINPENALTY NUMBER(10,0),ISCONPENALTYDAYSINPAYDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    try //Time Out
                    {
                        CommandText = "alter table MASTERSETTINGS ADD (TIMEOUTMINS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(CommandText, "");

                        // The names here are unquoted and mixed case; Oracle folds unquoted
                        // identifiers to upper case, so they resolve to the MASTERSETTINGS table
                        // and TIMEOUTMINS column added just above.
                        CommandText = "Update mastersettings set TimeOutMins=60";
                        eTime_ExecuteNonQuery(CommandText, "");
                    }
                    catch (Exception ex)
                    {
                    }

                    CommandText = "alter table EMPLOYEESPECIALENTRIES ADD(APPROVEDDECLINEDDATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                }


                // Sent only after every engine statement above. It is outside any local try, so if
                // it throws, the in-memory version below is never changed and the caller's object
                // still reads 9.0. With no WHERE clause, every MasterSettings row gets the new
                // string.
                CommandText = "Update MasterSettings set Version='Smart Office Suite 9.1'";
                eTime_ExecuteNonQuery(CommandText, "");

                // Written back through the ref parameter, so a following OfficueSuite91to92 call
                // on the same object sees "Smart Office Suite 9.1" and continues the chain.
                objMasterDetail.Version = "Smart Office Suite 9.1";

                // Runs after the version has moved on, both in the database and in memory.
                SetRepositariesDBPath();

            }

            return "";
        }

        #endregion

        #region SMART OFFICE SUITE 9.1

        /// <summary>
        /// Same shape as the 9.0 step, but gated on "Smart Office Suite 9.1". IsCloudApp only
        /// chooses the value written into the new MasterSettings.IsCloudApp column: true stores 1
        /// and false stores 0. Returns "" in every case.
        /// </summary>
        private string OfficueSuite91to92(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string CommandText = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.1"))
            {

                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    

                    // AUTOINCREMENT gives EmployeeAttendanceEntryId self-numbering values and the
                    // primary key. EmployeeId, AttendanceDate and IsRecalRequired stay nullable
                    // here, whereas the SQL Server table declares them NOT NULL.
                    CommandText = "create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Access float; the SQL Server path stores DailyHours as decimal(5,2) instead.
                    CommandText = "alter table Proll_Month add DailyHours float";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Company Settings For Form16
                    CommandText = "alter table PRoll_MasterCompany Add  IsIndiCompanyForm16 Number";
                    // Form16 company fields: one flag on PRoll_MasterCompany and five
                    // 100-character text columns on Companies, each sent as its own statement
                    // rather than one combined ALTER.
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  ResPersonFatherName Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  ResPersonDesignation Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  Place Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  BranchPANNo Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  BranchTanNo Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Categories add RoundOffToNearest Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table Categories add DailyHrsDuration float";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Categories add IsConsiderWOHODuration int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add IsAllowMasterLogin int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // This update is a separate call rather than sharing a try with its ALTER, as
                    // TimeOutMins did in the 9.0 step. So it does not depend on the column being
                    // new. With no WHERE clause it sets every row to 1.
                    CommandText = "Update MasterSettings set IsAllowMasterLogin =1";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add IsCloudApp int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // The flag only picks which literal update is built; the single call after the
                    // if/else sends it, and either form affects every MasterSettings row.
                    if (IsCloudApp == true)
                    {
                        CommandText = "update MasterSettings set IsCloudApp=1";
                    }
                    else
                    {
                        CommandText = "update MasterSettings set IsCloudApp=0";
                    }

                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // TransInterval and TransTimes are added together in one statement.
                    CommandText = "alter table MasterSettings add TransInterval int,TransTimes text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // The interval is given as the quoted text '1' for an int column and depends
                    // on the engine converting it. TransTimes gets two HH:mm times separated by a
                    // semicolon.
                    CommandText = "Update MasterSettings set TransInterval ='1',TransTimes='18:20;18:25'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add HomeScreenAndroid text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "Update MasterSettings set HomeScreenAndroid ='ClockInClockOut'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // The indexes must come after the CREATE TABLE above, because they need
                    // EmployeeAttendanceEntry to exist. The composite index leads with EmployeeId,
                    // and a second index covers EmployeeId alone.
                    CommandText = "CREATE INDEX IX_EmployeeId_AttendanceDate ON EmployeeAttendanceEntry (EmployeeId ASC,AttendanceDate ASC )";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "CREATE INDEX IX_EmployeeId ON EmployeeAttendanceEntry (EmployeeId ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    // ODAppliedBeforeDays, QuarterDayLeaveDuration and AttendanceLockOn are added
                    // only on the Access path of this step.
                    CommandText = "alter table MasterSettings Add ODAppliedBeforeDays int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings Add QuarterDayLeaveDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table MasterSettings Add AttendanceLockOn int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table MasterSettings Add IsValidateWoHoExists int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // A float column, so fractional day counts such as 0.5 can be held.
                    CommandText = "alter table EmployeeLeaveEntries Add BetweenDaysCount float";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Access Text with no size given; the SQL Server and Oracle paths limit these
                    // two columns to 50 characters.
                    CommandText = "alter table ExcelAttendanceLogs_Report Add AttInTimeNullValue Text";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table ExcelAttendanceLogs_Report Add AttOutTimeNullValue Text";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Three 50-character text columns added in one statement on AttendanceLogs.
                    CommandText = "alter table AttendanceLogs Add DurationHHMM  text(50),OverTimeHHMM  text(50),AttendanceDateStr text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Keep Tot Mon hrs to max Mon hrs
                    CommandText = "alter table Categories Add KeepTotMonHrsToMaxMonHrs int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table Categories Add IsCalLateEarlyForHalfPresent int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings Add HeadCompanyName Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    //For Zone

                    CommandText = "alter table Companies Add ZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // ZoneId numbers itself through AUTOINCREMENT but is not declared a primary
                    // key.
                    CommandText = "create table Zones(ZoneId AUTOINCREMENT Not Null,ZoneCode Text(50) ,ZoneName Text(50) ,ZoneDescription Text(200))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Seeds a default zone only when Zones is empty, so a database that already
                    // has zones keeps its company assignments. A fresh AUTOINCREMENT counter
                    // numbers the first row 1, and that is the value then given to every company.
                    // Any exception from the count, insert or update lands in the empty catch, and
                    // the rest of the block is skipped.
                    try
                    {
                        CommandText = "select count(*) from Zones";
                        if (eTime_ExecuteScalarInt(CommandText, "") == 0)
                        {
                            CommandText = "Insert into Zones(ZoneName,ZoneCode,ZoneDescription) values('Default','Default','Default')";
                            eTime_ExecuteNonQuery(CommandText, "");


                            // No WHERE clause, so every company row, including those that existed
                            // before this upgrade, is placed in zone 1.
                            CommandText = "update Companies set ZoneId=1";
                            eTime_ExecuteNonQuery(CommandText, "");
                        }
                    }
                    catch (Exception myex)
                    { }


                    CommandText = "alter table Categories Add IsConsiderWOHODuration int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table Categories Add DailyHrsDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table MasterSettings Add IsAttRegulFutureDays int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table PRoll_EmployeeAdvance Add InretestCalculationModes int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");
                    

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    

                    // identity(1,1) numbers rows from 1 upward but is not declared a primary key.
                    // The other three columns are NOT NULL, so every insert must supply
                    // EmployeeId, AttendanceDate and IsRecalRequired.
                    CommandText = "create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    // decimal(5,2) holds up to 999.99 with two decimals; for example, 8.5 daily
                    // hours is stored as 8.50.
                    CommandText = "alter table Proll_Month add DailyHours decimal(5,2)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Company Settings For Form16
                    CommandText = "alter table PRoll_MasterCompany Add  IsIndiCompanyForm16 int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  ResPersonFatherName Varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  ResPersonDesignation Varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  Place Varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  BranchPANNo Varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Companies Add  BranchTanNo Varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Categories add RoundOffToNearest varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table Categories add DailyHrsDuration Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Categories add IsConsiderWOHODuration int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add IsAllowMasterLogin int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "Update MasterSettings set IsAllowMasterLogin =1";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add IsCloudApp int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    if (IsCloudApp == true)
                    {
                        CommandText = "update MasterSettings set IsCloudApp=1";
                    }
                    else
                    {
                        CommandText = "update MasterSettings set IsCloudApp=0";
                    }

                     eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add TransInterval int,TransTimes varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "Update MasterSettings set TransInterval ='1',TransTimes='18:20;18:25'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings add HomeScreenAndroid nvarchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "Update MasterSettings set HomeScreenAndroid ='ClockInClockOut'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Bracketed names and the dbo prefix are SQL Server syntax. NONCLUSTERED
                    // builds a separate index structure and leaves the table's row storage as it
                    // is.
                    CommandText = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_AttendanceDate] ON [dbo].[EmployeeAttendanceEntry] ([EmployeeId] ASC,[AttendanceDate] ASC )";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "CREATE NONCLUSTERED INDEX [IX_EmployeeId] ON [dbo].[EmployeeAttendanceEntry] ( \t[EmployeeId] ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table MasterSettings Add IsValidateWoHoExists int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table EmployeeLeaveEntries Add BetweenDaysCount float";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table ExcelAttendanceLogs_Report Add AttInTimeNullValue varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table ExcelAttendanceLogs_Report Add AttOutTimeNullValue varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table AttendanceLogs Add DurationHHMM  varchar(50),OverTimeHHMM  varchar(50),AttendanceDateStr varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Keep Tot Mon hrs to max Mon hrs
                    CommandText = "alter table Categories Add KeepTotMonHrsToMaxMonHrs int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table Categories Add IsCalLateEarlyForHalfPresent int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MasterSettings Add HeadCompanyName varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Zone

                    CommandText = "alter table Companies Add ZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // IDENTITY(1,1) starts at 1, so the first row inserted into a newly created
                    // Zones table gets ZoneId 1. That matches the value the seed block below gives
                    // every company.
                    CommandText = "create table dbo.Zones(ZoneId int IDENTITY(1,1),ZoneCode varchar(50) ,ZoneName varchar(50) ,ZoneDescription varchar(200))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Same seed rule as the Access path: insert a Default zone and point all
                    // companies at zone 1 only if Zones has no rows; failures fall into the empty
                    // catch.
                    try
                    {
                        CommandText = "select count(*) from Zones";
                        if (eTime_ExecuteScalarInt(CommandText, "") == 0)
                        {
                            CommandText = "Insert into Zones(ZoneName,ZoneCode,ZoneDescription) values('Default','Default','Default')";
                            eTime_ExecuteNonQuery(CommandText, "");


                            CommandText = "update Companies set ZoneId=1";
                            eTime_ExecuteNonQuery(CommandText, "");
                        }
                    }
                    catch (Exception myex)
                    { }

                    CommandText = "alter table MasterSettings Add IsAttRegulFutureDays int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");



                    CommandText = "alter table PRoll_EmployeeAdvance Add InretestCalculationModes int";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    

                    // This Oracle table has no EmployeeAttendanceEntryId column, and only
                    // EmployeeId and AttendanceDate are NOT NULL; ISRECALREQUIRED may be null.
                    CommandText = "create table EMPLOYEEATTENDANCEENTRY( EMPLOYEEID NUMBER(10,0) NOT NULL, ATTENDANCEDATE DATE NOT NULL,ISRECALREQUIRED NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table CATEGORIES ADD ROUNDOFFTONEAREST VARCHAR2(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table CATEGORIES ADD (DAILYHRSDURATION FLOAT)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");
                    
                    CommandText = "alter table CATEGORIES ADD (ISCONSIDERWOHODURATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MASTERSETTINGS ADD (ISALLOWMASTERLOGIN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Unquoted mixed-case names fold to upper case in Oracle, so this update
                    // reaches the ISALLOWMASTERLOGIN column added just above.
                    CommandText = "Update MasterSettings set IsAllowMasterLogin =1";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MASTERSETTINGS ADD (ISCLOUDAPP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    if (IsCloudApp == true)
                    {
                        CommandText = "update MasterSettings set IsCloudApp=1";
                    }
                    else
                    {
                        CommandText = "update MasterSettings set IsCloudApp=0";
                    }
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MASTERSETTINGS ADD (TRANSINTERVAL NUMBER(10,0),TRANSTIMES VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "Update MasterSettings set TransInterval ='1',TransTimes='18:20;18:25'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MASTERSETTINGS ADD (HOMESCREENANDROID VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "Update MasterSettings set HomeScreenAndroid ='ClockInClockOut'";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "CREATE NONCLUSTERED INDEX IX_EmployeeId_AttendanceDate ON EmployeeAttendanceEntry (EmployeeId ASC,AttendanceDate ASC )";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "CREATE NONCLUSTERED INDEX IX_EmployeeId ON EmployeeAttendanceEntry (EmployeeId ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    CommandText = "alter table MASTERSETTINGS ADD (ISVALIDATEWOHOEXISTS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table EMPLOYEELEAVEENTRIES ADD (BETWEENDAYSCOUNT FLOAT)";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table EXCELATTENDANCELOGS_REPORT ADD(ATTINTIMENULLVALUE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table EXCELATTENDANCELOGS_REPORT ADD(ATTOUTTIMENULLVALUE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table ATTENDANCELOGS ADD (DURATIONHHMM  VARCHAR2(50),OVERTIMEHHMM  VARCHAR2(50),ATTENDANCEDATESTR VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Keep Tot Mon hrs to max Mon hrs
                    CommandText = "alter table CATEGORIES ADD (KEEPTOTMONHRSTOMAXMONHRS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table CATEGORIES ADD(ISCALLATEEARLYFORHALFPRESENT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    CommandText = "alter table MASTERSETTINGS ADD (HEADCOMPANYNAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");


                    //For Zone

                    CommandText = "alter table COMPANIES ADD (ZONEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // ZONEID is a plain NUMBER with no automatic numbering, so the seed insert
                    // below has to supply the id value itself.
                    CommandText = "create table ZONES(ZONEID NUMBER(10,0), ZONECODE VARCHAR2(50) ,ZONENAME VARCHAR2(50) ,ZONEDESCRIPTION VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                    // Inserts a default zone only when ZONES is empty. The insert gives it
                    // ZoneId 1, and the update then sets every company to ZoneId 1.
                    try
                    {
                        CommandText = "select count(*) from Zones";
                        if (eTime_ExecuteScalarInt(CommandText, "") == 0)
                        {
                            CommandText = "Insert into Zones(ZoneId,ZoneName,ZoneCode,ZoneDescription) values(1,'Default','Default','Default')";
                            eTime_ExecuteNonQuery(CommandText, "");


                            CommandText = "update Companies set ZoneId=1";
                            eTime_ExecuteNonQuery(CommandText, "");
                        }
                    }
                    catch (Exception myex)
                    { }

                    CommandText = "alter table MASTERSETTINGS ADD (ISATTREGULFUTUREDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CommandText, "");

                }


                // No WHERE clause, so every MasterSettings row gets the 9.2 version string. Like
                // the 9.0 step, this call sits outside any local try, so a failure here leaves the
                // in-memory version unchanged.
                CommandText = "Update MasterSettings set Version='Smart Office Suite 9.2'";
                eTime_ExecuteNonQuery(CommandText, "");

                // After this, the object no longer contains "Smart Office Suite 9.1", so a repeat
                // call of this method on it does nothing.
                objMasterDetail.Version = "Smart Office Suite 9.2";

                // Repository paths are checked once more after the second version step, in the
                // same way as after the first.
                SetRepositariesDBPath();

            }

            return "";
        }

        #endregion




        #endregion



        /// <summary>
        /// Points the employee photo and document repositories in MasterSettings at the
        /// application's own folders when the stored paths do not exist.
        /// </summary>
        private void SetRepositariesDBPath()
        {
            // A new SettingsDAL is built on every call from this instance's _tenantDbContext and
            // objSessionSystemUser, so the repository check uses the same context and user that
            // this instance holds.
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            objSettingsDAL.CheckAndUpdateRepositaory();
        }
    }
}
