/*
 * Brings a database whose stored version text names release 7.2, or 7.5 through 8.0, up to the 8.1
 * schema, then records 8.1 both in MasterSettings and in the caller's MasterDetail object. The
 * single method picks a branch by DatabaseType (MS Access, SQL Server or Oracle). Each branch
 * sends a long series of ALTER TABLE, CREATE TABLE, DROP TABLE and UPDATE statements through
 * eTime_ExecuteNonQuery. Each group of statements sits in its own try block whose catch discards
 * the exception, so a group that fails, for instance because a column or table already exists, is
 * abandoned and the run moves on to the next group. Defaults written right after an ADD share that
 * group, so they reach existing rows only when the column was just created.
 */
using DocumentFormat.OpenXml.Presentation;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Security.Cryptography;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Does work only for the version texts listed in the first condition; any other version
        /// leaves the schema, the stored version and objMasterDetail untouched. Version is the only
        /// field of objMasterDetail that is read, and it is rewritten only on a match. The return
        /// value is the empty string on every path that completes. An exception can escape only
        /// from steps outside the try blocks: the version check, the DatabaseType test when it
        /// reaches ToLower with a null value, and the final version update.
        /// </summary>
        private string OfficueSuite72to81(ref ClassObj.MasterDetail objMasterDetail)
        {
            // sQr holds the statement about to be sent. Every step overwrites it before use, so no
            // text carries over from one block to the next.
            string sQr = string.Empty;
            // Contains matches the release text anywhere inside Version, so extra text before or
            // after it still counts as a match. A null Version throws here, before any database
            // work.
            if (objMasterDetail.Version.Contains("Smart Office Suite 7.2") || objMasterDetail.Version.Contains("Smart Office Suite 7.5") || objMasterDetail.Version.Contains("Smart Office Suite 7.6") || objMasterDetail.Version.Contains("Smart Office Suite 7.7") || objMasterDetail.Version.Contains("Smart Office Suite 7.8") || objMasterDetail.Version.Contains("Smart Office Suite 7.9") || objMasterDetail.Version.Contains("Smart Office Suite 8.0"))
            {
                // Compared exactly, including case, as is the SQL Server test below; only the
                // Oracle test lowercases DatabaseType first. A DatabaseType that matches none of
                // the three runs no schema step at all, yet still falls through to the version
                // update at the end.
                if (DatabaseType == "MS Access")
                {
                    // Access branch: Number, Text(n) and Memo are Jet column types. When a column
                    // being added already exists, the statement throws and the empty catch drops
                    // the exception. Every block below tolerates a database that already has part
                    // of the 8.1 schema in this way.
                    try
                    {
                        sQr = "alter table Companies Add IsAutoGenerateEmpCode Number,EmpCodePrefix Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }


                    try
                    {
                        // Both suffix columns share one statement and one try block, so a failure
                        // on either abandons the whole statement and nothing else in the block
                        // runs.
                        sQr = "alter table CustomizeFormatSettings Add EmpCodeSuffixText Text(50),EmpDCodeSuffixText Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Drops OverrideEmployeesLeavesBalance together with any rows it holds.
                        // Once the table is gone, any later run hits a missing-table error that
                        // the catch discards.
                        sQr = "drop table OverrideEmployeesLeavesBalance";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // IsMarkWOAHOAforLDur gets no default here. The last Access block sets it
                        // to 1 on every category.
                        sQr = "alter table Categories Add IsMarkWOAHOAforLDur Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
 
                    try
                    {
                        // Added without a default, so existing categories hold null in this column
                        // until something writes a value.
                        sQr = "alter table Categories Add IsDeductBreakDuInOTWOHP Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CarryForwardLimit stays null on existing allotment rows; no block in
                        // this method gives it a value.
                        sQr = "alter table LeaveAllotmentByCategoryId Add CarryForwardLimit Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                       
                    }
                    

                    try
                    {
                        // Remarks is limited to 100 characters in Access; existing manual entries
                        // get null.
                        sQr = "alter table EmployeeLeaveManualEntry Add Remarks Text(100)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Added in its own block, so it is not affected by failures in the
                        // category blocks around it.
                        sQr = "alter table Categories Add IsUseHHmmss Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Like the other flag columns added without an update, existing categories
                        // read null here.
                        sQr = "alter table Categories Add IsLateEarlyInStatus Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // TimeGroupId on Shifts starts null on every existing shift.
                        sQr = "alter table Shifts Add TimeGroupId Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The update sits after the ADD in the same try, so it runs only when the
                        // ADD succeeded. A database that already has IsMasterClient keeps its
                        // values, while a freshly added column is set to 0 on every row instead of
                        // null. Each ADD-then-UPDATE block below follows the same pairing.
                        sQr = "alter table MasterSettings Add IsMasterClient Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // AppExpiredOn starts null on every row; nothing in this method fills it.
                        sQr = "alter table MasterSettings Add AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }


                    try
                    {
                        // One try covers the main table and the two monthly tables, so the first
                        // failure stops the rest. If AttendanceLogs already has OverTime1, neither
                        // monthly table is altered, and if this month's table does not exist, the
                        // previous month's is skipped too. Only the main table gets the zero
                        // defaults; the monthly tables keep null in the new columns.
                        sQr = "alter table AttendanceLogs Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(sQr, "");

                        // Monthly tables are named AttendanceLogs_ plus the month number without a
                        // leading zero, an underscore and the four-digit year, so month 3 gives
                        // AttendanceLogs_3_ followed by the year. Only the current and previous
                        // month's tables are altered; older monthly tables are left as they are.
                        string sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sQr="alter table " + sTableName + " Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(sQr, "");

                        // AddMonths(-1) rolls the year back when needed. In month 1 it yields
                        // month 12 of the previous year, so the name carries 12 and the year minus
                        // one.
                        sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sQr="alter table " + sTableName + " Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Adds seven timing columns in one statement. The update writes '00:00'
                        // into each text column and 0 into the two numeric ones, so existing rows
                        // read as zero rather than null.
                        sQr = "alter table AttendanceLogs Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");

                        // Unlike the OverTime block, this one also writes the zero defaults into
                        // both monthly tables after altering them. The chain still stops at the
                        // first failure: a missing monthly table skips its update and everything
                        // after it.
                        string sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();                        
                        sQr="alter table " + sTableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update " + sTableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");

                        sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();                        
                        sQr="alter table " + sTableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update " + sTableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");                            
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Prefix and Length are both Text(50), so Length is stored as text, not as
                        // a number.
                        sQr = "alter table Companies Add Prefix Text(50),Length Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // AdvanceCategory is set to 0 on every row only when the column was just
                        // created; an existing column keeps its values.
                        sQr = "alter table MasterSettings Add AdvanceCategory Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // This update comes before the ALTER in its block, so it runs on every
                        // pass whatever the state of the payroll columns. It overwrites
                        // IsSingleAttTable on all rows: '0' for a web application, '1' otherwise,
                        // written as a quoted string. If IsSingleAttTable itself is absent, the
                        // update throws and the payroll columns below are not added by this block.
                        if (IsWebApplication)
                        {
                            sQr = "update MasterSettings set IsSingleAttTable='0'";
                        }
                        else
                        {
                            sQr = "update MasterSettings set IsSingleAttTable='1'";
                        }
                        eTime_ExecuteNonQuery(sQr, "");

                        // The payroll version and license key are added as a pair. Only when that
                        // add succeeds does every row get a fixed payroll version text and an
                        // empty key.
                        sQr = "alter table MasterSettings Add PayrollVersion Text(50),PyrollLicenseKey Text(250)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }


                    try
                    {
                        // When first added, LastLeaveRunOn gets a fixed early date on all rows, so
                        // existing rows hold a date rather than null.
                        sQr = "alter table MasterSettings Add LastLeaveRunOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                       
                    }

                    try
                    {
                        // UANNo is added to Employees only; EmployeesAudit gets no such column in
                        // this branch.
                        sQr = "alter table Employees Add  UANNo Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both status flags are declared nullable and then set to 0 on every
                        // category in the same block.
                        sQr = "alter table Categories Add IsSetMissedPunchStatus Number null,IsSetMEStatus Number null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // IsCheckTillLastOut gets 0 on every category only when the column was
                        // just created.
                        sQr = "alter table Categories Add IsCheckTillLastOut Number null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both flags default to 1, not 0. The second ADD runs only if the first
                        // succeeded, so a database that already has IsConMissPunchInPrAb but lacks
                        // IsCheckMissPunchForAll does not get the second column from this block.
                        sQr = "alter table Categories Add  IsConMissPunchInPrAb Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table Categories Add  IsCheckMissPunchForAll Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // LeaveCreditDay is left null on existing rows; no update follows it.
                        sQr = "alter table MasterSettings Add  LeaveCreditDay Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Added without a default, so IsGenerateCompanyWise reads null until
                        // something writes it.
                        sQr = "alter table MasterSettings Add  IsGenerateCompanyWise int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // Both break punch columns share one statement, so they are added together
                        // in one step and left null on existing shifts.
                        sQr = "alter table Shifts Add  BreakPunchBeginBefore Number,BreakPunchEndAfter Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Employees and EmployeesAudit get LastUpdatedOn in separate blocks, so
                        // one table can gain the column even when the other's ADD fails.
                        sQr = "alter table Employees Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // EmployeesAudit is altered on its own, independent of the Employees block
                        // above.
                        sQr = "alter table EmployeesAudit Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // AUTOINCREMENT Not Null Primary key gives Access an auto-numbered key, so
                        // inserts can leave PreserveEmployeeAttendanceId out. If the table exists,
                        // the create throws and its rows are kept.
                        sQr = "create table PreserveEmployeeAttendance(PreserveEmployeeAttendanceId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CheckedDeviceIds is a Memo column, which in Access holds text longer
                        // than the 255 characters a Text column allows; the other text columns are
                        // capped at 100.
                        sQr = "create table DataCollectorService(IsExportLogs Number,IsCollectDeviceLogs Number,DeviceLogsScheduledTime Text(100),DeviceLogsLastRun Text(100),DeviceLogsInterval Text(100),ExportDevicelogsPath Text(100),IsFTPUpload int,FTPDeviceLogsPath Text(100),FTPAttendanceLogsPath Text(100),IsProxyEnable int,FTPProxyServer Text(100),FTPProxyPort Text(100),FTPUserName Text(100),FileNameFormat Text(100),IsPrefix int,PrefixText Text(100),FileExtension Text(100),FieldSeparator Text(100),CreateFileLastDownload int,CheckedDeviceIds Memo,IsDownloadOnCloud Number,IsCaptureLogs Number,CheckMisedLogsDays Number)";
                        eTime_ExecuteNonQuery(sQr, "");
                        // Seeds one settings row, and only when the create just succeeded, so an
                        // existing table keeps its rows and gains no second one. The row sets
                        // IsCollectDeviceLogs to 1, DeviceLogsInterval to '30', CheckedDeviceIds
                        // to empty and CheckMisedLogsDays to 3; every other column stays null. The
                        // numeric values are given as quoted strings.
                        sQr = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Created with an auto-numbered key. When the table already exists, the
                        // create throws and its rows are left alone.
                        sQr = "create table OveEmpLeavesBalance(OveEmpLeavesBalanceId AUTOINCREMENT Not Null Primary key,CreditedCycle DateTime,EmployeeId Number,LeaveTypeId Number,LeaveBalance Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The same six payroll columns go to Employees and then to EmployeesAudit
                        // in one block. If Employees already has any of them, the first ALTER
                        // fails and EmployeesAudit is not altered here either.
                        sQr = "alter table Employees Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "alter table EmployeesAudit Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // Holds four late bands and four early bands, each with a Min, Max and
                        // DeductionPer, plus SalaryHeadIds. Every column besides the key is NOT
                        // NULL, so any insert must supply all of them, as the seed below does.
                        sQr = "create table PRoll_DailyLOPSettings(DailyLOPSettingsId   AUTOINCREMENT Not Null Primary key, " +
                        "IsDailyLateEarlySettings Number not null, " +
                        "LateDuration1Min Number not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, " +
                        "LateDuration2Min Number not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, " +
                        "LateDuration3Min Number not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null, " +
                        " LateDuration4Min Number not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, " +
                        "EarlyDuration1Min Number not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, " +
                        "EarlyDuration2Min Number not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, " +
                        "EarlyDuration3Min Number not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, " +
                        "EarlyDuration4Min Number not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null," +
                        "SalaryHeadIds Text(100) not null)";
                        eTime_ExecuteNonQuery(sQr, "");


                        // Seeds a row only when the create just succeeded. Late and early bands
                        // get the same bounds, 0 to 10, 30 to 120, 150 to 200 and 250 to 350, each
                        // with a deduction of 0.00; IsDailyLateEarlySettings is 0 and
                        // SalaryHeadIds is empty. The value order must match the column list term
                        // for term, since a shifted value lands in the wrong band.
                        sQr = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, " +
                           "LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, " +
                           "LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, " +
                           "LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, " +
                           "LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, " +
                           "EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, " +
                           "EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, " +
                           "EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, " +
                           "EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) " +
                           "values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, " +
                            "0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CategoryId is added in its own block, so it reaches
                        // PRoll_DailyLOPSettings even when the table already existed and the
                        // create above failed. The seeded row keeps CategoryId null.
                        sQr = "alter table PRoll_DailyLOPSettings Add CategoryId Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        string sTableName = "AttendanceLogs";
                        // sTableName starts as the main table, then takes the two monthly names.
                        // The three ALTERs run in order and the first failure skips the rest. No
                        // defaults are written, so existing rows keep null in both LOP columns.
                        sQr = "alter table " + sTableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(sQr, "");


                        sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sQr = "alter table " + sTableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(sQr, "");

                        sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sQr = "alter table " + sTableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {

                        // The formula is stored as plain text. Every existing category gets
                        // WorkDuration+OT, but only when the column is first added.
                        sQr = "alter table Categories Add TotalDurationFormula Text(100)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {

                        // Designations and Locations share one block. If Designations already
                        // exists, Locations is not created here even when it is missing.
                        sQr = "create table Designations(DesignationId AUTOINCREMENT Not Null Primary key,DesignationsName Text(50),DesignationCode Text(50),NormalNoticePeriodRequired int,ProbationNoticePeriodRequired int)";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "create table Locations(LocationId AUTOINCREMENT Not Null Primary key,LocationName Text(50),LocationCode Text(50))";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // CCMailId and IsIncludeManagerInCC are added together and left null on
                        // existing rows.
                        sQr = "alter table MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CloudCompanyName and CloudURL are added in separate blocks, so each can
                        // succeed or fail on its own.
                        sQr = "alter table MasterSettings Add  CloudCompanyName Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CloudURL is capped at 50 characters in this branch, as in the SQL Server
                        // and Oracle branches.
                        sQr = "alter table MasterSettings Add  CloudURL Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // ShiftGroupCode starts null on every existing shift group.
                        sQr = "alter table ShiftGroups Add  ShiftGroupCode Text(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }



                     try
                    {
                        // Access form of the payroll month table. SalaryCalendayDays is float and
                        // IsAttendanceLocked a Number, both NOT NULL, so inserts must supply
                        // values for them; only LastPayrollProcessOn may be left out.
                        sQr = "create table PRoll_Month(PayrollMonthId AUTOINCREMENT Not Null Primary key, " +
                       "PayrollMonth DateTime not null, PayrollBeginDate DateTime not null, " +
                       "PayrollEndDate DateTime not null, SalaryCalendayDays float not null, IsAttendanceLocked Number not null, LastPayrollProcessOn DateTime null)";
                    eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Ten payroll feature flags are added as nullable int columns in one
                        // statement, so they arrive together or not at all from this step.
                        sQr = "alter table MasterSettings Add LabourWelfarFundProvision int null,EmployeeLoan int null,EmployeeAdvance int null,EmployeeBonus int null,EmployeeVOLPF int null,EmployeeReimbrusment int null,EmployeeArrear int null,EmployeeLeaveEncashment int null,EmployeeGratuity int null,ProfessionalTax int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CTakeUnlimitedLe goes to Employees and then to EmployeesAudit. If
                        // Employees already has it, the EmployeesAudit step and the rest of the
                        // block are skipped too.
                        sQr = "alter table Employees Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table EmployeesAudit Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "alter table MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Sets AdminId to 16 on every existing device, and only when the column
                        // was just added; devices in a database that already had AdminId keep
                        // their values.
                        sQr = "alter table Devices Add  AdminId Number";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Provision flags are added as nullable columns and, when that add
                        // succeeds, set to 0 on every MasterSettings row.
                        sQr = "alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Fifteen report flags are added nullable in one statement, and all are
                        // set to 0 on existing rows when the add succeeds.
                        sQr = "alter table MasterSettings Add WeeklyAttendance int null,YearlySummaryReport int null,LeaveEntryReport int null,RestrictedHolidayReport int null,CompOffEntryReport int null,WeeklyOffHolidayPresentReport int null,OutDoorEntryReport int null,LeaveSummaryReport int null,GenerateMemo int null,RandomCheckReport int null,FlatFileFormat int null,AbnormalityReport int null,EmployeeDetailsReport int null,CustomizeReport int null,ExportToExcel int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Stands alone, with no ADD before it, so it runs on each pass and sets
                        // both flags to 1 on every category, overwriting whatever values were
                        // there. IsMarkWOPHOP is not added in this method; if it is absent, the
                        // update throws and no category changes.
                        sQr = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                }
                else if (DatabaseType == "SQL Server")
                {
                    // SQL Server branch: the same kind of steps with varchar, nvarchar and int
                    // types. Each try block again discards its failure, so a column or table that
                    // already exists only ends its own block.
                    try
                    {
                        sQr = "alter table CustomizeFormatSettings Add EmpCodeSuffixText varchar(50),EmpDCodeSuffixText varchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // AppExpiredOn uses SQL Server's DateTime and starts null on every row.
                        sQr = "alter table MasterSettings Add AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    

                    try
                    {
                        // CheckedDeviceIds is varchar(2000) here. As in the Access branch, the
                        // seed row follows only a successful create; SQL Server converts the
                        // quoted '1', '30' and '3' to int on insert.
                        sQr = "create table DataCollectorService(IsExportLogs int,IsCollectDeviceLogs int,DeviceLogsScheduledTime varchar(100),DeviceLogsLastRun varchar(100),DeviceLogsInterval varchar(100),ExportDevicelogsPath varchar(100),IsFTPUpload int,FTPDeviceLogsPath varchar(100),FTPAttendanceLogsPath varchar(100),IsProxyEnable int,FTPProxyServer varchar(100),FTPProxyPort varchar(100),FTPUserName varchar(100),FileNameFormat varchar(100),IsPrefix int,PrefixText varchar(100),FileExtension varchar(100),FieldSeparator varchar(100),CreateFileLastDownload int,CheckedDeviceIds varchar(2000),IsDownloadOnCloud int,IsCaptureLogs int,CheckMisedLogsDays int)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The role and workflow tables, the three approval tables and the
                        // Locations columns all sit in one block and run in this order, so the
                        // first existing table stops everything after it. A database that already
                        // has RoleGroup gets none of the others from here. The identity(1,1)
                        // columns number rows from 1 upward, but none is declared a primary key.
                        sQr = "create table dbo.RoleGroup(RoleGroupId int identity(1,1), RoleGroupName nvarchar(50) not null, Description nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "create table dbo.RoleGroupEmployees(RoleGroupEmployeeId int identity(1,1), RoleGroupId int not null, EmployeeId int not null)";
                        eTime_ExecuteNonQuery(sQr, "");

                        // ApprovalWorkFlow holds three role group ids per workflow, all NOT NULL,
                        // so every row must name all three along with EntityType.
                        sQr = "create table dbo.ApprovalWorkFlow(ApprovalWorkFlowId int identity(1,1),WorkFlowName nvarchar(50),WorkFlowDescription nvarchar(50), RoleGroup1Id int not null, RoleGroup2Id int not null, RoleGroup3Id int not null, EntityType nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(sQr, "");

                        // Each approval row records one employee, one role group and an IsApproved
                        // value; RoleGroupId and IsApproved are NOT NULL, while the dates and
                        // EmployeeId may be null.
                        sQr = "create table dbo.EmployeeLeaveEntryApprovals(EmployeeLeaveEntryApprovalId int identity(1,1),LeaveFromDate DateTime,LeaveToDate DateTime,EmployeeId int, RoleGroupId int not null,LeaveTypeId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "create table dbo.EmployeeOutDoorEntryApprovals(EmployeOutDoorEntryApprovalId int identity(1,1),ODBeginDateTime DateTime,ODEndDateTime DateTime,EmployeeId int, RoleGroupId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "create table dbo.EmployeeAttRegularizeEntryApprovals(EmployeeAttRegularizeEntryApprovalId int identity(1,1),AttLogDate DateTime,EmployeeId int, RoleGroupId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(sQr, "");

                        // The three workflow ids on Locations are nullable and start null. Because
                        // they come last in the block, they are added only if every create before
                        // them succeeded.
                        sQr = "alter table Locations Add LeaveApprovalWorkFlowId int,OdApprovalWorkFlowId int,AttRegularizeApprovalWorkFlowId int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // LeaveBalance is float here, so fractional balances such as 1.5 are
                        // stored as given; Remarks allows 300 characters.
                        sQr = "create table dbo.OveEmpLeavesBalance(OveEmpLeavesBalanceId int identity(1,1),CreditedCycle DateTime,EmployeeId int,LeaveTypeId int,LeaveBalance float,Remarks varchar(300))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Same ADD-then-zero pairing as in the Access branch: existing
                        // IsMasterClient values survive, and a new column is filled with 0.
                        sQr = "alter table MasterSettings Add IsMasterClient int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CloudURL and CloudCompanyName are separate blocks, so a failure on one
                        // does not prevent the other.
                        sQr = "alter table MasterSettings Add  CloudURL varchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table MasterSettings Add  CloudCompanyName varchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // ShiftGroupCode is varchar(50) and starts null on existing shift groups.
                        sQr = "alter table ShiftGroups Add  ShiftGroupCode varchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The main table gets OverTime1 and OverTime2 set to 0. The monthly tables
                        // are only altered, so their existing rows hold null, and the chain stops
                        // at the first failure.
                        sQr = "alter table AttendanceLogs Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(sQr, "");

                        string sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sQr = "alter table " + sTableName + " Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(sQr, "");

                       // Previous month's table: in month 1 this names month 12 of the prior year.
                       sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sQr="alter table " + sTableName + " Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        sQr = "alter table AttendanceLogs Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");

                        // The same naming rule as the Access branch builds the current month's
                        // table name, with the month number unpadded followed by the four-digit
                        // year. The block then alters and zero-fills this month's and last month's
                        // tables in turn; the first failure skips the remaining steps.
                        string sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                       
                       sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sQr="alter table " + sTableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update " + sTableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");

                       sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sQr="alter table " + sTableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update " + sTableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");                     
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Dropping an already missing table throws, and the catch discards the
                        // error, so repeated passes are harmless to the rest of the branch.
                        sQr = "drop table OverrideEmployeesLeavesBalance";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // SystemUsers gains EmployeeId, which stays null on existing users.
                        sQr = "alter table SystemUsers Add EmployeeId int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table LeaveAllotmentByCategoryId Add CarryForwardLimit int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    
                    try
                    {
                        // LastLeaveRunOn is filled with a fixed early date only when the column
                        // was just created.
                        sQr = "alter table MasterSettings Add LastLeaveRunOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Left null here; the unconditional category update at the end of this
                        // branch sets it to 1.
                        sQr = "alter table Categories Add IsMarkWOAHOAforLDur int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table Categories Add IsDeductBreakDuInOTWOHP int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Remarks is varchar(100) and null on existing manual entries.
                        sQr = "alter table EmployeeLeaveManualEntry Add Remarks varchar(100)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        sQr = "alter table Categories Add IsLateEarlyInStatus int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // As in the Access branch, this flag update comes first in its block and
                        // runs on every pass, before the payroll columns are tried.
                        if (IsWebApplication)
                        {
                            sQr = "update MasterSettings set IsSingleAttTable='0'";
                        }
                        else
                        {
                            sQr = "update MasterSettings set IsSingleAttTable='1'";
                        }
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table MasterSettings Add PayrollVersion varchar(50),PyrollLicenseKey varchar(250)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // IsUseHHmmss starts null on existing categories; no update follows it.
                        sQr = "alter table Categories Add IsUseHHmmss int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table Shifts Add TimeGroupId int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // LeaveCreditDay and IsGenerateCompanyWise are added in separate blocks
                        // and left null.
                        sQr = "alter table MasterSettings Add  LeaveCreditDay int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table MasterSettings Add  IsGenerateCompanyWise int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both break punch columns come in one statement and stay null on existing
                        // shifts.
                        sQr = "alter table Shifts Add  BreakPunchBeginBefore int,BreakPunchEndAfter int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // AdvanceCategory is declared nullable, then set to 0 on every row when
                        // the add succeeds.
                        sQr = "alter table MasterSettings Add AdvanceCategory int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                     try
                    {
                        sQr = "alter table MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // One ALTER adds a long list of nullable payroll and exit columns; the
                        // tabs and CR LF pairs in the text are whitespace to SQL Server. Being one
                        // statement, it succeeds or fails as a whole. UANNo, DrivingLicenseNo,
                        // AadharCardNo, RationCardNo and PassportNo also appear in later blocks:
                        // when this statement succeeds, those later ADDs meet existing columns and
                        // are discarded, and when it fails, they can still add their own columns.
                        sQr = "alter table Employees Add\t[ISESINo] [bit] NULL,\r\n\t[ISPFNo] [bit] NULL,\r\n" +
                        "[PFNoDeptFile] [varchar](50) NULL,\r\n\t[IsRestrictPFcontri] [bit] NULL,\r\n\t[IsZeroPension] [bit] NULL,\r\n" +
                        "\t[IsZeroPT] [bit] NULL,\r\n\t[IsTDSApplicable] [bit] NULL,\r\n\t[WardCircle] [varchar](50) NULL,\r\n" +
                        "\t[IsMetro] [bit] NULL,\r\n\t[IsEmployerPFRestrict] [bit] NULL,\r\n\t[IsContractEmployee] [bit] NULL,\r\n\t[ISGratuity] [bit] NULL,\r\n\t[ReasonForLeaving] [varchar](50) NULL,\r\n\t[ResignationCode] [char](2) NULL,\r\n" +
                        "\t[SettlementDate] [datetime] NULL,\r\n\t[SalaryHoldFrom] [datetime] NULL,\r\n\t[IsFinalSettlementDone] [bit] NULL,\r\n\t[PFApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[RestrictEmployeePFEffectiveFrom] [datetime] NULL,\r\n\t[ZeroPensionApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ZeroPTApplicabilityFrom] [datetime] NULL,\r\n\t[ESIApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[RestrictEmployerPFEffectiveFrom] [datetime] NULL,\r\n\t[ESIApplicabilityFirstHalf] [bit] NULL,\r\n\t[ESIApplicabilitySecondHalf] [bit] NULL,\r\n" +
                        "\t[ProbationCompletionDate] [datetime] NULL,\r\n\t[FinalSettlementSalaryHoldFrom] [datetime] NULL,\r\n\t[ExitInterviewDate] [datetime] NULL,\r\n" +
                        "\t[ExitInterviewRemarks] [varchar](500) NULL,\r\n\t[ExitRemarks] [varchar](50) NULL,\r\n\t[ResignationSubmittedOn] [datetime] NULL,\r\n" +
                        "\t[TentativeLeavingDate] [datetime] NULL,\r\n\t[ShortFallInNotice] [int] NULL,\r\n\t[NoticePeriodDays] [int] NULL,\r\n\t[SpouseName] [nvarchar](50) NULL,\r\n\t[DateOfJoiningPF] [datetime] NULL,\r\n\t[DateOfExitPF] [datetime] NULL,\r\n\t[FinancialInstitutionId] [int] NULL,\r\n\t[DrivingLicenseNo] [varchar](50) NULL,\r\n\t[AadharCardNo] [varchar](50) NULL,\r\n\t[RationCardNo] [varchar](50) NULL,\r\n\t[PassportNo] [varchar](50) NULL,\r\n\t[UANNo] [nvarchar](50) NULL,\r\n\t[SalaryCalculateFrom] [datetime] NULL";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {

                        // EmployeesAudit gets the same column list in its own block, so the two
                        // tables can end up with different columns if only one of the statements
                        // succeeds.
                        sQr = "alter table EmployeesAudit Add\t[ISESINo] [bit] NULL,\r\n\t[ISPFNo] [bit] NULL,\r\n" +
                        "[PFNoDeptFile] [varchar](50) NULL,\r\n\t[IsRestrictPFcontri] [bit] NULL,\r\n\t[IsZeroPension] [bit] NULL,\r\n" +
                        "\t[IsZeroPT] [bit] NULL,\r\n\t[IsTDSApplicable] [bit] NULL,\r\n\t[WardCircle] [varchar](50) NULL,\r\n" +
                        "\t[IsMetro] [bit] NULL,\r\n\t[IsEmployerPFRestrict] [bit] NULL,\r\n\t[IsContractEmployee] [bit] NULL,\r\n\t[ISGratuity] [bit] NULL,\r\n\t[ReasonForLeaving] [varchar](50) NULL,\r\n\t[ResignationCode] [char](2) NULL,\r\n" +
                        "\t[SettlementDate] [datetime] NULL,\r\n\t[SalaryHoldFrom] [datetime] NULL,\r\n\t[IsFinalSettlementDone] [bit] NULL,\r\n\t[PFApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[RestrictEmployeePFEffectiveFrom] [datetime] NULL,\r\n\t[ZeroPensionApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ZeroPTApplicabilityFrom] [datetime] NULL,\r\n\t[ESIApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[RestrictEmployerPFEffectiveFrom] [datetime] NULL,\r\n\t[ESIApplicabilityFirstHalf] [bit] NULL,\r\n\t[ESIApplicabilitySecondHalf] [bit] NULL,\r\n" +
                        "\t[ProbationCompletionDate] [datetime] NULL,\r\n\t[FinalSettlementSalaryHoldFrom] [datetime] NULL,\r\n\t[ExitInterviewDate] [datetime] NULL,\r\n" +
                        "\t[ExitInterviewRemarks] [varchar](500) NULL,\r\n\t[ExitRemarks] [varchar](50) NULL,\r\n\t[ResignationSubmittedOn] [datetime] NULL,\r\n" +
                        "\t[TentativeLeavingDate] [datetime] NULL,\r\n\t[ShortFallInNotice] [int] NULL,\r\n\t[NoticePeriodDays] [int] NULL,\r\n\t[SpouseName] [nvarchar](50) NULL,\r\n\t[DateOfJoiningPF] [datetime] NULL,\r\n\t[DateOfExitPF] [datetime] NULL,\r\n\t[FinancialInstitutionId] [int] NULL,\r\n\t[DrivingLicenseNo] [varchar](50) NULL,\r\n\t[AadharCardNo] [varchar](50) NULL,\r\n\t[RationCardNo] [varchar](50) NULL,\r\n\t[PassportNo] [varchar](50) NULL,\r\n\t[UANNo] [nvarchar](50) NULL,\r\n\t[SalaryCalculateFrom] [datetime] NULL";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Adds the six bank and payroll columns apart from the long list above, so
                        // they arrive even when that statement failed. As one statement, it too
                        // adds all six or none.
                        sQr = "alter table Employees Add\t\r\n" +
                        "\r\n [BankAccountNumber]                      VARCHAR (50)   NULL," +
                        "\r\n [ModeOfPayment]                      VARCHAR (50)   NULL," +
                        "\r\n [ESINo]                      VARCHAR (50)   NULL," +
                        "\r\n [ESIDispensary]                      VARCHAR (50)   NULL," +
                        "\r\n [PFNo]                      VARCHAR (50)   NULL," +
                        "\r\n [SalaryStructureId]                     int  NULL";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The EmployeesAudit copy runs independently of the Employees one above.
                        sQr = "alter table EmployeesAudit Add\t\r\n" +
                        "\r\n [BankAccountNumber]                      VARCHAR (50)   NULL," +
                        "\r\n [ModeOfPayment]                      VARCHAR (50)   NULL," +
                        "\r\n [ESINo]                      VARCHAR (50)   NULL," +
                        "\r\n [ESIDispensary]                      VARCHAR (50)   NULL," +
                        "\r\n [PFNo]                      VARCHAR (50)   NULL," +
                        "\r\n [SalaryStructureId]                     int  NULL";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // Adds the four document number columns on their own. When the long
                        // Employees statement above already added them, this one fails as a whole
                        // and is discarded.
                        sQr = "alter table Employees Add\t\r\n" +
                        "\r\n [DrivingLicenseNo]                      VARCHAR (50)   NULL," +
                        "\r\n    [AadharCardNo]                          VARCHAR (50)   NULL," +
                        "\r\n    [RationCardNo]                          VARCHAR (50)   NULL," +
                        "\r\n    [PassportNo]    VARCHAR (50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table EmployeesAudit Add\t" +
                        "\r\n [DrivingLicenseNo]                      VARCHAR (50)   NULL," +
                        "\r\n    [AadharCardNo]                          VARCHAR (50)   NULL," +
                        "\r\n    [RationCardNo]                          VARCHAR (50)   NULL," +
                        "\r\n    [PassportNo]    VARCHAR (50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }



                    try
                    {
                        // SQL Server form of the payroll month table. SalaryCalendayDays is
                        // decimal(5,2), allowing values up to 999.99 with two decimals, and
                        // IsAttendanceLocked is bit.
                        sQr = "create table dbo.PRoll_Month(PayrollMonthId int identity(1,1), PayrollMonth datetime not null, PayrollBeginDate datetime not null, " +
                       "PayrollEndDate DateTime not null, SalaryCalendayDays decimal(5,2) not null, IsAttendanceLocked bit not null, LastPayrollProcessOn datetime null)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Amount is decimal(12,2), so it holds up to 9,999,999,999.99. Every
                        // column except the identity is NOT NULL and must be supplied on insert.
                        sQr = "create table dbo.Proll_EmployeeIndependentEarnings(IndependentPayId int identity(1,1),EmployeeId int  not null,PayrollMonth datetime not null, Amount Decimal(12,2) not null, IndependentType nvarchar(50) not null, IndependentId int not null, ModeOfPayment nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Adds ResponsiblePerson and five nullable INT columns to Companies in one
                        // statement; the CR LF and spaces in the text are whitespace to SQL
                        // Server.
                        sQr = "alter table Companies Add [ResponsiblePerson] VARCHAR (50)   NULL,\r\n    [PFGroupId]         INT            NULL," +
                        "\r\n    [PTGroupId]         INT            NULL,\r\n    [ESIGroupId]        INT            NULL," +
                        "\r\n    [IsESIApplicable]   INT            NULL,\r\n    [StateId]           INT            NULL";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // CTakeUnlimitedLe goes to Employees, then to EmployeesAudit, then the CC
                        // columns follow; the first failure skips the remaining steps of the
                        // block.
                        sQr = "alter table Employees Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table EmployeesAudit Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "alter table MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table Devices Add  AdminId int";
                        eTime_ExecuteNonQuery(sQr, "");
                        // Every existing device gets AdminId 16, but only right after the column
                        // is created.
                        sQr = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both missed punch flags default to 1. The second column is added only if
                        // the first ADD succeeded.
                        sQr = "alter table Categories Add  IsConMissPunchInPrAb int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table Categories Add  IsCheckMissPunchForAll int";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The five provision flags are added nullable and then zeroed across
                        // MasterSettings when the add succeeds.
                        sQr = "alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The same fifteen report flags as in the Access branch, added nullable
                        // and set to 0 when the add succeeds.
                        sQr = "alter table MasterSettings Add WeeklyAttendance int null,YearlySummaryReport int null,LeaveEntryReport int null,RestrictedHolidayReport int null,CompOffEntryReport int null,WeeklyOffHolidayPresentReport int null,OutDoorEntryReport int null,LeaveSummaryReport int null,GenerateMemo int null,RandomCheckReport int null,FlatFileFormat int null,AbnormalityReport int null,EmployeeDetailsReport int null,CustomizeReport int null,ExportToExcel int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both status flags are added nullable and set to 0 on every category when
                        // the add succeeds.
                        sQr = "alter table Categories Add IsSetMissedPunchStatus int null,IsSetMEStatus int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Employees and EmployeesAudit get LastUpdatedOn in separate blocks, so
                        // each can succeed on its own.
                        sQr = "alter table Employees Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }


                    try
                    {
                        // A separate UANNo add. It is discarded when the long Employees statement
                        // above already created the column.
                        sQr = "alter table Employees Add  UANNo varchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                       
                    }

                    try
                    {
                        sQr = "alter table EmployeesAudit Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // IsAutoGenerateEmpCode and EmpCodePrefix are added together and start
                        // null on existing companies.
                        sQr = "alter table Companies Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Length is nvarchar here, so it is stored as text.
                        sQr = "alter table Companies Add Prefix nvarchar(50),Length nvarchar(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // IsCheckTillLastOut is set to 0 on every category only when it was just
                        // added.
                        sQr = "alter table Categories Add IsCheckTillLastOut int null";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // As in the Access branch, this unconditional update sets both flags to 1
                        // on every category each time the branch runs.
                        sQr = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                }
                else if (DatabaseType.ToLower() == "oracle")
                {



                    // Oracle branch: table and column names are written in upper case, each ADD
                    // lists its columns in parentheses, and NUMBER(10,0) serves as the integer
                    // type. The updates use mixed-case names without quotes, which Oracle folds to
                    // upper case, so they reach the same columns.
                    try
                    {
                        sQr = "alter table EMPLOYEES ADD  (UANNO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {                        
                    }


                    try
                    {
                        // Both suffix columns are added by one statement; existing rows hold null
                        // in them.
                        sQr = "alter table CUSTOMIZEFORMATSETTINGS ADD (EMPCODESUFFIXTEXT VARCHAR2(50),EMPDCODESUFFIXTEXT VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Oracle DATE keeps both date and time to the second, so it covers what
                        // DateTime holds in the other branches.
                        sQr = "alter table MASTERSETTINGS ADD (APPEXPIREDON DATE)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    

                    try
                    {
                        // The table has no key column. CHECKEDDEVICEIDS is VARCHAR2(2000), and the
                        // other text columns allow 100.
                        sQr = "create table DATACOLLECTORSERVICE(ISEXPORTLOGS NUMBER(10,0),ISCOLLECTDEVICELOGS NUMBER(10,0),DEVICELOGSSCHEDULEDTIME VARCHAR2(100),DEVICELOGSLASTRUN VARCHAR2(100),DEVICELOGSINTERVAL VARCHAR2(100),EXPORTDEVICELOGSPATH VARCHAR2(100),ISFTPUPLOAD NUMBER(10,0),FTPDEVICELOGSPATH VARCHAR2(100),FTPATTENDANCELOGSPATH VARCHAR2(100),ISPROXYENABLE NUMBER(10,0),FTPPROXYSERVER VARCHAR2(100),FTPPROXYPORT VARCHAR2(100),FTPUSERNAME VARCHAR2(100),FILENAMEFORMAT VARCHAR2(100),ISPREFIX NUMBER(10,0),PREFIXTEXT VARCHAR2(100),FILEEXTENSION VARCHAR2(100),FIELDSEPARATOR VARCHAR2(100),CREATEFILELASTDOWNLOAD NUMBER(10,0),CHECKEDDEVICEIDS VARCHAR2(2000),ISDOWNLOADONCLOUD NUMBER(10,0),ISCAPTURELOGS NUMBER(10,0),CHECKMISEDLOGSDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        // The seed row is inserted only when the create just succeeded. The
                        // lowercase names resolve to the upper-case columns because none is
                        // quoted.
                        sQr = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // ADVANCECATEGORY gets 0 on every row only right after it is created.
                        sQr = "alter table MASTERSETTINGS ADD (ADVANCECATEGORY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    

                    try
                    {
                        // Existing ISMASTERCLIENT values survive; a newly added column is filled
                        // with 0.
                        sQr = "alter table MASTERSETTINGS ADD (ISMASTERCLIENT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr="update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // A single column can be added without parentheses in Oracle; the result
                        // matches the parenthesized form used elsewhere in this branch.
                        sQr = "alter table MASTERSETTINGS ADD  CLOUDURL VARCHAR2(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table MASTERSETTINGS ADD  CLOUDCOMPANYNAME VARCHAR2(50)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The auto code flag and prefix are added together and start null.
                        sQr = "alter table COMPANIES ADD (ISAUTOGENERATEEMPCODE NUMBER(10,0),EMPCODEPREFIX VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The IsSingleAttTable update runs on every pass, before the payroll
                        // columns are tried, exactly as in the other two branches.
                        if (IsWebApplication)
                        {
                            sQr = "update MasterSettings set IsSingleAttTable='0'";
                        }
                        else
                        {
                            sQr = "update MasterSettings set IsSingleAttTable='1'";
                        }
                        eTime_ExecuteNonQuery(sQr, "");

                         sQr = "alter table MASTERSETTINGS ADD (PAYROLLVERSION VARCHAR2(50),PYROLLLICENSEKEY VARCHAR2(250))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr="update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // REMARKS allows 100 characters and starts null.
                        sQr = "alter table EMPLOYEELEAVEMANUALENTRY ADD (REMARKS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Left null here; the unconditional update at the end of this branch sets
                        // it to 1.
                        sQr = "alter table CATEGORIES ADD (ISMARKWOAHOAFORLDUR NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table CATEGORIES ADD (ISDEDUCTBREAKDUINOTWOHP NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table CATEGORIES ADD (ISLATEEARLYINSTATUS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CARRYFORWARDLIMIT starts null on every existing allotment row.
                        sQr = "alter table LEAVEALLOTMENTBYCATEGORYID ADD (CARRYFORWARDLIMIT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // ISUSEHHMMSS starts null; no update follows it.
                        sQr = "alter table CATEGORIES ADD (ISUSEHHMMSS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // NULL after the type only states the default nullability. The update then
                        // writes 0 to every category, but only when the ADD succeeded.
                        sQr = "alter table CATEGORIES ADD (ISCHECKTILLLASTOUT NUMBER(10,0) NULL)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // TIMEGROUPID starts null on every existing shift.
                        sQr = "alter table SHIFTS ADD (TIMEGROUPID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Only the main table gets OVERTIME1 and OVERTIME2 set to 0; the monthly
                        // tables are only altered, and the first failure stops the chain.
                        sQr = "alter table ATTENDANCELOGS ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(sQr, "");

                        string sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        // The monthly name is upper-cased here. Oracle folds unquoted names to
                        // upper case anyway, so the mixed-case name and its upper-case form name
                        // the same table.
                        sQr = "alter table " + sTableName.ToUpper() + " ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";

                        eTime_ExecuteNonQuery(sQr, "");

                         sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sQr="alter table " + sTableName.ToUpper() + " ADD ( OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // Adds the seven timing columns and zero-fills them on the main table,
                        // then alters and zero-fills this month's and last month's tables; the
                        // monthly names are left in mixed case, which resolves the same way.
                        sQr = "alter table ATTENDANCELOGS ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");
 
                         string sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                       
                       sTableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sQr="alter table " + sTableName + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update " + sTableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");

                       // Previous month's table: in month 1 this gives month 12 of the prior year.
                       sTableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sQr="alter table " + sTableName + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update " + sTableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    try
                    {
                        // PREFIX and LENGTH are both VARCHAR2(50), so LENGTH holds text.
                        sQr = "alter table COMPANIES ADD (PREFIX VARCHAR2(50),LENGTH VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both flags default to 1. The second column is added only when the first
                        // ADD succeeded.
                        sQr = "alter table CATEGORIES ADD  (ISCONMISSPUNCHINPRAB NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table CATEGORIES ADD  (ISCHECKMISSPUNCHFORALL NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    

                    try
                    {
                        // The CC columns are added together and start null.
                        sQr = "alter table MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // ISGENERATECOMPANYWISE is left null on existing rows.
                        sQr = "alter table MASTERSETTINGS ADD  (ISGENERATECOMPANYWISE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // Both break punch columns are added in one statement and start null.
                        sQr = "alter table SHIFTS ADD  (BREAKPUNCHBEGINBEFORE NUMBER(10,0),BREAKPUNCHENDAFTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // LEAVECREDITDAY starts null; no update follows it.
                        sQr = "alter table MASTERSETTINGS ADD  (LEAVECREDITDAY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Employees and EmployeesAudit are altered in separate blocks, so one can
                        // succeed when the other fails.
                        sQr = "alter table EMPLOYEES ADD  (LASTUPDATEDON DATE)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        sQr = "alter table EMPLOYEESAUDIT ADD  (LASTUPDATEDON DATE)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    

                    // TO_DATE with an explicit format turns '1900-01-01' into a DATE whatever the
                    // session's date format.
                    try
                    {
                        sQr = "alter table MASTERSETTINGS ADD (LASTLEAVERUNON DATE)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set LastLeaveRunOn=TO_DATE('1900-01-01','YYYY-MM-DD')";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    // PROLL_MONTH is dropped only when it holds no rows, so payroll months
                    // already in it are kept and the create below then fails quietly. When the
                    // table is missing, the count fails and the create below makes it.
                    try
                    {
                        sQr = "select count(*) from PROLL_MONTH";
                        if (eTime_ExecuteScalarInt(sQr, "") == 0)
                        {
                            sQr = "DROP TABLE PROLL_MONTH";
                            eTime_ExecuteNonQuery(sQr, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        // PAYROLLMONTHID is a plain NUMBER that the trigger below fills, since no
                        // identity column is declared. SALARYCALENDAYDAYS is NUMBER(10,0), so a
                        // fractional day count is rounded to a whole number; 30.5, for example, is
                        // stored as 31.
                        sQr = "create table PROLL_MONTH(PAYROLLMONTHID NUMBER(10,0),PAYROLLMONTH DATE,PAYROLLBEGINDATE DATE,PAYROLLENDDATE DATE,SALARYCALENDAYDAYS NUMBER(10,0), " +
                       "ISATTENDANCELOCKED NUMBER(10,0)  NULL, LASTPAYROLLPROCESSON DATE NULL)";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The trigger fills PAYROLLMONTHID only when an insert leaves it null,
                        // taking one more than the current maximum: ids 1, 2 and 5 give 6, and an
                        // empty table gives NVL(NULL,0)+1 = 1. Being in its own block with CREATE
                        // OR REPLACE, the trigger is written on every pass, even when the table
                        // was kept.
                        sQr = "CREATE OR REPLACE TRIGGER  \"TGR_PROLL_MONTH\" " +
                        " BEFORE insert on \"PROLL_MONTH\" for each row " +
                        " WHEN (new.PAYROLLMONTHID IS NULL) " +
                        "begin " +
                        "SELECT (SELECT NVL(MAX(PAYROLLMONTHID),0)+1 " +
                        " FROM PROLL_MONTH) INTO :new.PAYROLLMONTHID " +
                        "FROM   dual; end;";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    // The create and the trigger share one try block. If the table already exists,
                    // the create throws and the trigger is not replaced on this run. Numbering
                    // follows the same MAX+1 rule as PROLL_MONTH. LEAVEBALANCE is FLOAT here,
                    // as in the SQL Server table, so fractional balances are kept.
                    try
                    {
                        sQr = "create table OVEEMPLEAVESBALANCE(OVEEMPLEAVESBALANCEID NUMBER(10,0),CREDITEDCYCLE DATE,EMPLOYEEID NUMBER(10,0),LEAVETYPEID NUMBER(10,0),LEAVEBALANCE FLOAT,REMARKS VARCHAR2(300))";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "CREATE OR REPLACE TRIGGER  \"TGR_OVEEMPLEAVESBALANCE\"  BEFORE insert on \"OVEEMPLEAVESBALANCE\" " +
                        "for each row  WHEN (new.OVEEMPLEAVESBALANCEID IS NULL) begin SELECT (SELECT NVL(MAX(OVEEMPLEAVESBALANCEID),0)+1  " +
                        "FROM OVEEMPLEAVESBALANCE) INTO :new.OVEEMPLEAVESBALANCEID " +
                        "FROM   dual; end;";

                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // CTAKEUNLIMITEDLE goes to EMPLOYEES, then EMPLOYEESAUDIT, then the CC
                        // columns follow; the first failure skips the rest of the block.
                        sQr = "alter table EMPLOYEES ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");

                        sQr = "alter table EMPLOYEESAUDIT ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "alter table MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Both status flags are added nullable and set to 0 on every category when
                        // the add succeeds.
                        sQr = "alter table CATEGORIES ADD (ISSETMISSEDPUNCHSTATUS NUMBER(10,0) NULL,ISSETMESTATUS NUMBER(10,0) NULL)";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(sQr, "");

                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Every existing device gets AdminId 16, but only right after the column
                        // is created.
                        sQr = "alter table DEVICES ADD  (ADMINID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The five provision flags are added together and zeroed across
                        // MasterSettings when the add succeeds.
                        sQr = "alter table MASTERSETTINGS Add (SMSPROVISION NUMBER(10,0),RESTRICTEDHOLIDAYPROVISION NUMBER(10,0),COMPOFFPROVISION NUMBER(10,0),MULTISHIFT NUMBER(10,0),SHIFTROSTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // The same fifteen report flags as the other branches, added and set to 0
                        // only when the add succeeds.
                        sQr = "alter table MASTERSETTINGS ADD (WEEKLYATTENDANCE NUMBER(10,0),YEARLYSUMMARYREPORT NUMBER(10,0),LEAVEENTRYREPORT NUMBER(10,0),RESTRICTEDHOLIDAYREPORT NUMBER(10,0),COMPOFFENTRYREPORT NUMBER(10,0),WEEKLYOFFHOLIDAYPRESENTREPORT NUMBER(10,0),OUTDOORENTRYREPORT NUMBER(10,0),LEAVESUMMARYREPORT NUMBER(10,0),GENERATEMEMO NUMBER(10,0),RANDOMCHECKREPORT NUMBER(10,0),FLATFILEFORMAT NUMBER(10,0),ABNORMALITYREPORT NUMBER(10,0),EMPLOYEEDETAILSREPORT NUMBER(10,0),CUSTOMIZEREPORT NUMBER(10,0),EXPORTTOEXCEL NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sQr, "");
                        sQr = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }

                    try
                    {
                        // Runs on every pass and sets both flags to 1 on every category,
                        // overwriting earlier values; if either column is absent, the update
                        // throws and nothing changes.
                        sQr = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(sQr, "");
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
                // Runs after whichever branch was taken, or after none when DatabaseType matched
                // no branch, and sits outside any try. If it throws, the exception reaches the
                // caller and objMasterDetail.Version keeps its old value. Every failure in the
                // blocks above was discarded, so the version is recorded as 8.1 even when some
                // schema steps did not apply.
                sQr = "Update MasterSettings set Version='Smart Office Suite 8.1'";
                eTime_ExecuteNonQuery(sQr, "");

                // The caller sees the new version through the ref parameter. A second call with
                // the same object does no work, because the 8.1 text contains none of the release
                // texts tested at the top.
                objMasterDetail.Version = "Smart Office Suite 8.1";

            }
            // Returns the empty string whether or not an upgrade ran, so the result does not tell
            // callers which case occurred.
            return "";
        }

    }
}
