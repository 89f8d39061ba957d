/*
 * Upgrades a database schema one release at a time, from Smart Office Suite 20.64 to 20.69. Each
 * step checks the version held in a MasterDetail object, runs ALTER, CREATE, UPDATE, DELETE or
 * INSERT statements chosen by the static DatabaseType, then writes the next version string to
 * MasterSettings and into the same object through its ref parameter. Because each step leaves the
 * object at the version the next step tests for, calling them in ascending order carries a
 * database through all five steps in one pass. A step whose source version does not match does
 * nothing, and every step returns an empty string.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Runs the 20.64 to 20.65 step. DatabaseType is matched exactly against "MS Access" and
        /// "SQL Server", but it is lower-cased before the "oracle" test, so "Oracle" or "ORACLE"
        /// also selects that branch. With any other DatabaseType no schema statement runs, yet the
        /// version is still raised to 20.65.
        /// </summary>
        private string OfficueSuite2064to2065(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strMethodName = "";
            // The test uses Contains, so any stored text that includes "Smart Office Suite 20.64"
            // qualifies. For example, with Version "Smart Office Suite 20.64" this block runs and
            // leaves Version at 20.65, so a following call to the 20.65 to 20.66 step runs too;
            // with 20.66 stored, neither block runs.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.64"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Each column addition is its own call through
                    // eTime_ExecuteNonQueryWithTryCatch, unlike the grouped statements in the try
                    // block below, where one throw ends the whole group.
                    strMethodName = "alter table categories  Add AllowAdhocVisit_SalesForce int,AllowAddCustomer_SalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table AttendanceLogs add LastSyncWithHRMS DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // The three statements must stay in this order and inside one try. The ALTER
                    // adds IsActive_TDSRef, the first UPDATE marks every row 1, and the second
                    // sets rows with TDSRefId 4, 13, 14, 15 and 18 back to 0. If the ALTER throws,
                    // for instance because the column already exists, the empty catch skips both
                    // updates, so values set on an earlier run are left as they are. Swapping the
                    // two updates would leave every row at 1.
                    try
                    {
                        strMethodName = "alter table PRoll_TDSRef Add IsActive_TDSRef int";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "Update PRoll_TDSRef set IsActive_TDSRef =1";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "Update PRoll_TDSRef set IsActive_TDSRef =0 where TDSRefId in (4,13,14,15,18)";
                        eTime_ExecuteNonQuery(strMethodName, "");
                    }
                    catch (Exception ex) { }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strMethodName = "alter table categories  Add AllowAdhocVisit_SalesForce int,AllowAddCustomer_SalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings  Add IsSendPushNotificatoToManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table AttendanceLogs add LastSyncWithHRMS DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    // Adds LastSyncWithHRMS to each monthly AttendanceLogs table from a year ago
                    // up to this month. The loop starts at today's date minus one year and steps a
                    // month at a time while the date is not past today, giving 13 iterations. The
                    // format M_yyyy has no leading zero on the month, so on the 15th of month 3
                    // the names run from AttendanceLogs_3_ with last year through
                    // AttendanceLogs_3_ with this year. If the start day is the 31st, AddMonths
                    // moves it to each month's last valid day, and the later months keep that
                    // smaller day, so the count still holds.
                    for (DateTime dtLastYear = DateTime.Now.AddYears(-1).Date; dtLastYear <= DateTime.Now.Date; dtLastYear = dtLastYear.AddMonths(1))
                    {
                        var newtableName = "AttendanceLogs_" + dtLastYear.ToString("M_yyyy");
                        strMethodName = "alter table " + newtableName + " Add LastSyncWithHRMS DateTime";
                        eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    }
                    try
                    {
                        // Same guarded sequence as in the Access branch: the update to 1 and then
                        // to 0 for the listed TDSRefId values runs only when the ALTER succeeds.
                        strMethodName = "alter table PRoll_TDSRef Add IsActive_TDSRef int";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "Update PRoll_TDSRef set IsActive_TDSRef =1";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "Update PRoll_TDSRef set IsActive_TDSRef =0 where TDSRefId in (4,13,14,15,18)";
                        eTime_ExecuteNonQuery(strMethodName, "");
                    }
                    catch (Exception ex) { }
                    // Adds the three employee-sync settings in one statement. It sits after the
                    // try block, so it is attempted whether or not that block threw.
                    strMethodName = "alter table mastersettings Add IsSyncEmployeeRestAPI int,SyncEmployeeScheducleTime varchar(50),SyncEmployeeLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle uses parenthesised ADD lists, NUMBER(10,0) for integer flags, DATE
                    // for date-times, and upper-case names, which Oracle treats the same as
                    // unquoted mixed-case names.
                    strMethodName = "alter table CATEGORIES  ADD (ALLOWADHOCVISIT_SALESFORCE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table ATTENDANCELOGS ADD (LASTSYNCWITHHRMS DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MASTERSETTINGS ADD (ISSYNCEMPLOYEE NUMBER(10,0),SYNCEMPLOYEESCHEDUCLETIME VARCHAR2(50),SYNCEMPLOYEELASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }



                // The version row and the in-memory object are updated after the branch for every
                // DatabaseType. This write goes through eTime_ExecuteNonQuery rather than the
                // try-catch variant, and the object is changed only after the call returns. If the
                // write throws, the exception leaves this method with the object still at 20.64.
                strMethodName = "Update MasterSettings set Version='Smart Office Suite 20.65'";
                eTime_ExecuteNonQuery(strMethodName, "");
                objMasterDetail.Version = "Smart Office Suite 20.65";
            }
            return "";
        }
        /// <summary>
        /// Runs the 20.65 to 20.66 step with the same version test and DatabaseType dispatch as the
        /// step before. Besides adding columns, the SQL Server and Oracle branches fill values into
        /// existing rows; the Access branch only adds columns.
        /// </summary>
        private string OfficueSuite2065to2066(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strMethodName = "";
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.65"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access adds columns only and sets no values, so existing rows keep nulls in
                    // the new flags, while the SQL Server branch fills some of them.
                    strMethodName = "alter table MasterSettings  Add IsEnableApprovedByMail int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table mastersettings Add IsShowFTPExportColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add TotalLateByMins int,TotalEarlyByMins int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings Add SyncTimeWithServerDaysInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table Employees Add IsEnableSalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add IsEnableSalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table Employees Add IsEnableEmployeeMonitoring int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add IsEnableEmployeeMonitoring int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strMethodName = "alter table MasterSettings  Add IsEnableApprovedByMail int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // Fills IsEnableApprovedByMail with 1 only where it is null, so rows that
                    // already carry a value, such as on a rerun, keep it.
                    strMethodName = "Update MasterSettings  set IsEnableApprovedByMail =1 where IsEnableApprovedByMail is null";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table mastersettings Add IsShowFTPExportColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add TotalLateByMins int,TotalEarlyByMins int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // Adds approval fields to the day-wise OKR table in one statement, so the four
                    // columns exist together before the backfill that follows.
                    strMethodName = "alter table Onboarding_EmployeeAchivedOKRDayWise Add ApprovalStatus varchar(50),ApprovedDeclineOn DateTime,ApprovedBy varchar(50),UploadFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // Every existing row without an ApprovalStatus becomes Approved by System,
                    // with the fixed ApprovedDeclineOn in the statement and an empty
                    // UploadFileName. Rows that already have a status are skipped, which keeps a
                    // rerun from overwriting real approvals.
                    strMethodName = "Update Onboarding_EmployeeAchivedOKRDayWise set ApprovalStatus='Approved',ApprovedDeclineOn='1900-01-01',ApprovedBy='System',UploadFileName='' where ApprovalStatus is null";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // Sets ExcelExemptionCategory codes for two above-60 exemptions, matched by
                    // exact exemption name and EffectiveFinancialYear 2024. The 80DDB_Above60 code
                    // set here is the key the 20.68 to 20.69 step uses to relabel that exemption's
                    // category.
                    strMethodName = "Update PRoll_TDSExemption set ExcelExemptionCategory = 'InterestOnDepositsInSavingsAccount_Above60'  where exemptionname in ('80TTA - Interest on Deposits in Savings Account above 60 years') and EffectiveFinancialYear = 2024";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "Update PRoll_TDSExemption set ExcelExemptionCategory = '80DDB_Above60'  where exemptionname in ('80DDB - Expense for Medical Treatment above 60 years') and EffectiveFinancialYear = 2024";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // The capacity and setting columns that follow are each added by a separate
                    // call, apart from the three CustomizeAttendanceReport columns further down,
                    // which share one statement.
                    strMethodName = "alter table MasterSettings Add MaxWeekOffInMonth int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings Add IsSyncOfflinePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table CustomizeAttendanceReport Add GroupByLableName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table Employees Add BiometricQRCode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add BiometricQRCode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings Add MaxPayrollEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings Add MaxGPSMobilePunchEmpCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings Add MaxSalesForceEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings Add MaxGeoTrackEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // The three varchar(1500) columns are added in one ALTER, so on SQL Server
                    // they are added together or not at all.
                    strMethodName = "alter table CustomizeAttendanceReport Add SumColumns varchar(1500),SumToShowBelowColumns varchar(1500),HideColumns  varchar(1500)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table Employees Add IsEnableSalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add IsEnableSalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table Employees Add IsEnableEmployeeMonitoring int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add IsEnableEmployeeMonitoring int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    // SyncTimeWithServerDaysInterval is set to 1 only when the ALTER in the same
                    // try succeeds. If the column already exists, the ALTER throws and the empty
                    // catch skips the update, so a value chosen earlier is not overwritten.
                    try
                    {
                        strMethodName = "alter table MasterSettings Add SyncTimeWithServerDaysInterval int";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "Update MasterSettings set SyncTimeWithServerDaysInterval=1";
                        eTime_ExecuteNonQuery(strMethodName, "");
                    }
                    catch (Exception ex) { }

                    // The three validation flags are grouped: a throw from any ALTER ends the
                    // block, skipping the later ALTERs and the update that sets all three to 1. On
                    // a database that has none of the columns, all three are added and switched
                    // on.
                    try
                    {
                        strMethodName = "alter table MasterSettings Add IsValidateUANNo int";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "alter table MasterSettings Add IsValidatePFNO int";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "alter table MasterSettings Add IsValidateESINO int";
                        eTime_ExecuteNonQuery(strMethodName, "");
                        strMethodName = "Update MasterSettings set IsValidateUANNo=1,IsValidatePFNO=1,IsValidateESINO=1";
                        eTime_ExecuteNonQuery(strMethodName, "");
                    }
                    catch (Exception ex) { }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle adds the mail-approval, FTP-export and time-sync columns, and
                    // backfills IsEnableApprovedByMail with 1 where it is null, as SQL Server
                    // does.
                    strMethodName = "alter table MASTERSETTINGS ADD (ISENABLEAPPROVEDBYMAIL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "Update MasterSettings  set IsEnableApprovedByMail =1 where IsEnableApprovedByMail is null";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MASTERSETTINGS ADD (ISSHOWFTPEXPORTCOLUMN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MASTERSETTINGS ADD (SYNCTIMEWITHSERVERDAYSINTERVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }



                // Raised to 20.66 for every DatabaseType after whichever branch ran. The object is
                // updated only once the write returns.
                strMethodName = "Update MasterSettings set Version='Smart Office Suite 20.66'";
                eTime_ExecuteNonQuery(strMethodName, "");
                objMasterDetail.Version = "Smart Office Suite 20.66";
            }
            return "";
        }
        /// <summary>
        /// Runs the 20.66 to 20.67 step. Unlike the two earlier steps, it takes CloudAccountName.
        /// That name is passed to each SQL Server call and to the version update, while the Access
        /// and Oracle calls pass an empty string.
        /// </summary>
        private string OfficueSuite2066to2067(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strMethodName = "";
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.66"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access column types use text(n), where SQL Server uses varchar(n) for the
                    // matching columns.
                    strMethodName = "alter table Employees Add BiometricCardNumber text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add BiometricCardNumber text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // One ALTER adds all seventeen IsOverride flags. The string is joined with +,
                    // and each piece but the last ends with a comma and a space, so editing the
                    // list must keep that separator between pieces.
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add IsOverridePresentDays int, IsOverrideAbsentDays int, IsOverrideTotalLOPLeaveCount int, IsOverrideHourMins int, IsOverrideTotalPaidLeaveTaken int, " +
                                    "IsOverrideTotalLateByMins int, IsOverrideTotalEarlyByMins int, IsOverrideTotalNonPayDays int, IsOverrideTotalPaidHolidaysCount int, " +
                                    "IsOverrideTotalWeekOffPresentCount int, IsOverrideTotalWeekOffWithoutPresentCount int, IsOverrideCLCount int, IsOverrideSLCount int, IsOverridePLCount int, " +
                                    "IsOverrideOtherLeaveCount int, IsOverrideTotalPaidHolidaysWithPresentCount int, IsOverrideTotalPaidHolidaysWithoutPresentCount int";

                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    strMethodName = "alter table companies Add EstablishmentPayAccountNumber text(50),EPFAccountNumber  text(50),EPSAccountNumber  text(50),PFAminChargeAccountNumber text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    strMethodName = "alter table Employees Add HomeLattitude Text(50),HomeLongitude Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add HomeLattitude Text(50),HomeLongitude Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add TotalOTMins int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add TotalOTDays int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strMethodName = "alter table Employees Add BiometricCardNumber varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table EmployeesAudit Add BiometricCardNumber varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add IsOverridePresentDays int, IsOverrideAbsentDays int, IsOverrideTotalLOPLeaveCount int, IsOverrideHourMins int, IsOverrideTotalPaidLeaveTaken int, " +
                                    "IsOverrideTotalLateByMins int, IsOverrideTotalEarlyByMins int, IsOverrideTotalNonPayDays int, IsOverrideTotalPaidHolidaysCount int, " +
                                    "IsOverrideTotalWeekOffPresentCount int, IsOverrideTotalWeekOffWithoutPresentCount int, IsOverrideCLCount int, IsOverrideSLCount int, IsOverridePLCount int, " +
                                    "IsOverrideOtherLeaveCount int, IsOverrideTotalPaidHolidaysWithPresentCount int, IsOverrideTotalPaidHolidaysWithoutPresentCount int";

                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);

                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add TotalOTMins int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add TotalOTDays int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    // This ALTER runs before the CREATE TABLE below. On a database that already
                    // has the table, it adds the column. Where the table does not exist yet, the
                    // ALTER fails and the CREATE builds the table with LogDate.
                    strMethodName = "alter table DistanceMatrixGeoPunch Add LogDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_ActualEmployeeAdditionalEarning Add FormulaId int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);

                    // Creates DistanceMatrixGeoPunch with an identity key that starts at 1 and
                    // steps by 1. DistanceTraveledKM is Decimal(8,2), so it holds up to 999999.99
                    // with two decimal places.
                    strMethodName = "create table dbo.DistanceMatrixGeoPunch(DistanceMatrixGeoPunchId int identity(1,1),EmployeeId int,SourceLattitude varchar(50),SourceLongitude varchar(50),DestinationLattitude varchar(50),DestinationLongitude varchar(50),DistanceTraveledKM Decimal(8,2),CalculatedOn DateTime,AttendanceDate DateTime,SourceLocation varchar(1000),DestinationLocation varchar(1000),LogDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table Employees Add HomeLattitude varchar(50),HomeLongitude varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table EmployeesAudit Add HomeLattitude varchar(50),HomeLongitude varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    // With DROP_EXISTING = OFF, SQL Server creates this index only when none of
                    // this name exists on EmployeeOTApproved. The key is AttendanceDate,
                    // EmployeeId and IsApproved, and OverTime is carried as an included column, so
                    // lookups on those columns can read OverTime from the index.
                    strMethodName = "CREATE NONCLUSTERED INDEX [IX_AttendanceDateEmployeeIdIsApproved] ON [dbo].[EmployeeOTApproved]([AttendanceDate] ASC,[EmployeeId] ASC,[IsApproved] ASC) " +
                                "INCLUDE([OverTime]) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, OPTIMIZE_FOR_SEQUENTIAL_KEY = OFF) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);

                    // Each verify mode is inserted only when a Select 1 lookup on its
                    // VerifyModeValue gives 0, which keeps reruns from adding a second face_0,
                    // card_0 or qrCode_0 row. These inserts use eTime_ExecuteNonQuery with no
                    // catch here, so a throw from one leaves the method before the version is
                    // raised.
                    strMethodName = "Select 1 from BiometricVerifyMode where VerifyModeValue='face_0'";
                    if (eTime_ExecuteScalarInt(strMethodName, CloudAccountName) == 0)
                    {
                        strMethodName = "Insert into BiometricVerifyMode(VerifyModeValue,VerifyModeText) values('face_0','face')";
                        eTime_ExecuteNonQuery(strMethodName, CloudAccountName);
                    }
                    strMethodName = "Select 1 from BiometricVerifyMode where VerifyModeValue='card_0'";
                    if (eTime_ExecuteScalarInt(strMethodName, CloudAccountName) == 0)
                    {
                        strMethodName = "Insert into BiometricVerifyMode(VerifyModeValue,VerifyModeText) values('card_0','card')";
                        eTime_ExecuteNonQuery(strMethodName, CloudAccountName);
                    }
                    strMethodName = "Select 1 from BiometricVerifyMode where VerifyModeValue='qrCode_0'";
                    if (eTime_ExecuteScalarInt(strMethodName, CloudAccountName) == 0)
                    {
                        strMethodName = "Insert into BiometricVerifyMode(VerifyModeValue,VerifyModeText) values('qrCode_0','qrCode')";
                        eTime_ExecuteNonQuery(strMethodName, CloudAccountName);
                    }
                    strMethodName = "alter table Locations drop column LocationGeoGraphy";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strMethodName = "alter table EMPLOYEES ADD (BIOMETRICCARDNUMBER VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EMPLOYEESAUDIT ADD (BIOMETRICCARDNUMBER VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }
                // The version write passes CloudAccountName for every DatabaseType, even when the
                // branch above passed an empty string.
                strMethodName = "Update MasterSettings set Version='Smart Office Suite 20.67'";
                eTime_ExecuteNonQuery(strMethodName, CloudAccountName);
                objMasterDetail.Version = "Smart Office Suite 20.67";
            }
            return "";
        }
        /// <summary>
        /// Runs the 20.67 to 20.68 step with the same version test, DatabaseType dispatch and
        /// CloudAccountName handling as the step before.
        /// </summary>
        private string OfficueSuite2067to2068(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strMethodName = "";
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.67"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strMethodName = "alter table EmployeeInsurance add DoctorName Text(200), HospitalizationReason Text(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table Employees add IsEnableFacePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit add IsEnableFacePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings add MaxFacePunchEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings add MaxEmployeeMonitoringCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table proll_MasterCompany Add IsShowSalaryRegisterWithoutOT int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    // The SQL Server branch of the 20.65 to 20.66 step adds this column. Access
                    // gets it in this step as Text(50).
                    strMethodName = "alter table Employees Add BiometricQRCode Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table EmployeesAudit Add BiometricQRCode Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // nvarchar lets DoctorName and HospitalizationReason hold Unicode text on SQL
                    // Server.
                    strMethodName = "alter table EmployeeInsurance add DoctorName nvarchar(200), HospitalizationReason nvarchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    // Adds the name, type, option list, mandatory flag and file name of an eighth
                    // field to SalesForce_VisitTemplate in one statement.
                    strMethodName = "alter table SalesForce_VisitTemplate ADD Field8Name varchar(50),    Field8Type varchar(50),    Field8Option varchar(3000),    Field8IsMandatory int,    Field8VisitFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table Employees add IsEnableFacePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table EmployeesAudit add IsEnableFacePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table MasterSettings add MaxFacePunchEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table MasterSettings add MaxEmployeeMonitoringCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table proll_MasterCompany Add IsShowSalaryRegisterWithoutOT int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);

                    // DROP_EXISTING = ON makes SQL Server rebuild the existing
                    // IX_EmployeeId_LeaveTakenOn index with this definition, keyed on EmployeeId
                    // and LeaveTakenOn with WOP_HPDate included, instead of adding a second index.
                    strMethodName = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_LeaveTakenOn] ON [dbo].[EmployeeCompOffRequest] ([EmployeeId] ASC,[LeaveTakenOn] ASC) INCLUDE([WOP_HPDate]) " +
                                    "WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = ON, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, OPTIMIZE_FOR_SEQUENTIAL_KEY = OFF) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    // Rebuilds IX_LeaveDateEmployeeId the same way. With IsApproved leading the
                    // key, the index suits searches that fix IsApproved first, and the five
                    // included columns let those searches read leave details from the index alone.
                    strMethodName = "CREATE NONCLUSTERED INDEX[IX_LeaveDateEmployeeId] ON[dbo].[EmployeeLeaveEntries]([IsApproved] ASC, [EmployeeId] ASC, [LeaveDate] ASC, [ToDate] ASC, [IsAutoDeduct] ASC) " +
                                    "INCLUDE([LeaveTypeId], [LeaveStatus], [LeaveDuration], [ApplicableSession], [Remarks]) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = ON, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, OPTIMIZE_FOR_SEQUENTIAL_KEY = OFF) ON[PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strMethodName = "alter table EMPLOYEES ADD (BIOMETRICCARDNUMBER VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }
                // Raised to 20.68 after whichever branch ran, with CloudAccountName passed for
                // every DatabaseType.
                strMethodName = "Update MasterSettings set Version='Smart Office Suite 20.68'";
                eTime_ExecuteNonQuery(strMethodName, CloudAccountName);
                objMasterDetail.Version = "Smart Office Suite 20.68";
            }
            return "";
        }

        /// <summary>
        /// Runs the 20.68 to 20.69 step. Both the Access and SQL Server branches relabel the 80DDB
        /// above-60 exemption and replace the female PRoll_PTGroupRate slabs for PTGroupId 14,
        /// while Oracle only adds one MasterSettings column.
        /// </summary>
        private string OfficueSuite2068to2069(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strMethodName = "";
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.68"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strMethodName = "alter table MasterSettings add ResignEmpNotPForLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // Access creates Roles and RolePermission as plain tables with int id columns
                    // and links SystemUsers to a role through RoleId.
                    strMethodName = "create table Roles(RoleId int, RoleName Text(50), Remarks Text(240))";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "create table RolePermission(RolePermissionId int,RoleId int,PermissionId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table SystemUsers Add RoleId int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table MasterSettings add IsUseFaceOnLive int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // ActualPayDays is float on Access but Decimal(10,2) on SQL Server, where
                    // values keep two decimal places up to 99999999.99.
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add ActualPayDays float,LastModifiedBy Text(50),Remarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add LastModifiedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");

                    // Relabels only rows whose ExcelExemptionCategory is 80DDB_Above60, the code
                    // assigned in the 20.65 to 20.66 step. Rows that never got that code are not
                    // touched.
                    strMethodName = "update PRoll_TDSExemption set ExemptionCategory='I. Expense for Medical Treatment Above 60' where ExcelExemptionCategory='80DDB_Above60'";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    // The delete runs before the inserts, so the female rows for group 14 at this
                    // EffectiveFrom are replaced by the three slabs below. The slabs run from 0 to
                    // 7500 and from 7501 to 25000 at a PTRate of 0, and from 25001 to 3000000 at
                    // 200. An amount of 20000 falls in the second slab at rate 0, and 30000 falls
                    // in the third at 200.
                    strMethodName = "Delete from PRoll_PTGroupRate where PTGroupId = 14 and gender = 'female' and EffectiveFrom = '2023-04-01'";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '14','2023-04-01','0','7500','0','Female','')";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '14','2023-04-01','7501','25000','0','Female','')";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                    strMethodName = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '14','2023-04-01','25001','3000000','200','Female','')";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");


                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strMethodName = "alter table MasterSettings add ResignEmpNotPForLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table MasterSettings add IsUseFaceOnLive int";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add ActualPayDays Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add Remarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add LastModifiedBy varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "alter table PRoll_EmployeeActualPresentDays Add LastModifiedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);

                    // Same relabel and slab replacement as the Access branch, in the same
                    // delete-then-insert order.
                    strMethodName = "update PRoll_TDSExemption set ExemptionCategory='I. Expense for Medical Treatment Above 60' where ExcelExemptionCategory='80DDB_Above60'";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "Delete from PRoll_PTGroupRate where PTGroupId = 14 and gender = 'female' and EffectiveFrom = '2023-04-01'";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '14','2023-04-01','0','7500','0','Female','')";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    strMethodName = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '14','2023-04-01','7501','25000','0','Female','')";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                    // On SQL Server the top slab also carries LastMonth 2 and LastMonthAmount 300,
                    // which the Access insert does not set.
                    strMethodName = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description,LastMonth,LastMonthAmount) values( '14','2023-04-01','25001','3000000','200','Female','',2,300)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, CloudAccountName);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strMethodName = "alter table MASTERSETTINGS ADD (RESIGNEMPNOTPFORLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strMethodName, "");
                }
                // Raises the stored and in-memory version to 20.69, the last value this file
                // produces. A MasterDetail already at 20.69 matches none of the five version
                // tests, so the whole chain leaves it unchanged.
                strMethodName = "Update MasterSettings set Version='Smart Office Suite 20.69'";
                eTime_ExecuteNonQuery(strMethodName, CloudAccountName);
                objMasterDetail.Version = "Smart Office Suite 20.69";
            }
            return "";
        }
    }
}
