/*
 * Steps a database's schema and seed rows forward one product version at a time, from Smart Office
 * Suite 20.21 to 20.27. Each OfficueSuite method runs only when objMasterDetail.Version contains
 * its starting version. It then branches on DatabaseGlobal.DatabaseType to issue MS Access, SQL
 * Server or Oracle statements, writes the next version to MasterSettings and sets it on the ref
 * object. Each method's new version is exactly what the following method tests for, so calling
 * them in ascending order carries an old database through every step in one pass. A database
 * already past a step skips it.
 */
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Linq;
using System.Web;
using eTimeMate;
using eTimeMate_Library.Data_Access_Layler;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region Version Updates
        /// <summary>
        /// Rewrites the 2019 rows of PRoll_ITSlab. It deletes them first, so running this again
        /// replaces the rows rather than duplicating them, then inserts four amount bands for Male
        /// and the same four for Female, each for ages 0 to 100. The bands are 0–250000 at 0,
        /// 250001–500000 at 5, 500001–1000000 at 20 and 1000000–100000000 at 30 in
        /// DeductionPercentage; an amount of 400000, for example, lies within the second row. Only
        /// the delete goes through the TryCatch executor; the inserts use the plain one.
        /// </summary>
        private void SetOldRegimeITSlabesForAll()
        {
            string sQuery = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2019";
            eTime_ExecuteNonQueryWithTryCatch(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	0.00,	250000.00,	0.0000,	'Male',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	250001.00,	500000.00,	5.0000,	'Male',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	500001.00,	1000000.00,	20.0000,	'Male',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Male',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);

            // The Female rows repeat the Male bands value for value, so a change to one set's
            // amounts or percentages needs the same change here to keep both genders alike.
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	0.00,	250000.00,	0.0000,	'Female',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	250001.00,	500000.00,	5.0000,	'Female',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	500001.00,	1000000.00,	20.0000,	'Female',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
            sQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Female',	0,	100)";
            eTime_ExecuteNonQuery(sQuery);
        }
        /// <summary>
        /// Upgrades 20.21 to 20.22. It adds the ClientName, IsApproved, IsBListed and
        /// SpeedFaceComKey columns and seeds permissions 154 and 155. On SQL Server and Oracle it
        /// also creates DeviceTimeGroups with a default row.
        /// </summary>
        private string OfficueSuite2021to2022(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sQuery = string.Empty;
            // The test uses Contains rather than equality, so any stored version string that
            // includes the 20.21 text triggers this step. A database already at 20.22 or later
            // does not match, and the method just returns an empty string.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.21"))
            {



                // Access and SQL Server are matched by exact, case-sensitive text, while the
                // Oracle branch lowercases first, so 'ORACLE' or 'Oracle' also match. With any
                // other DatabaseType no branch runs, yet the version is still advanced below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // SetOldRegimeITSlabes is called on the Access and SQL Server branches only;
                    // the Oracle branch has no matching call.
                    SetOldRegimeITSlabes();

                    sQuery = "alter table MasterSettings add  ClientName Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "alter table EmployeeShift add  IsApproved int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "alter table Devices add  IsBListed int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    // Each permission row is inserted only when a count of its PermissionId is
                    // zero, so rerunning the step still leaves a single row for 154 and for 155.
                    // The insert uses the plain executor because the check has already ruled out
                    // the duplicate case.
                    sQuery = "Select count(*) from Permissions where PermissionId=154";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (154,'DeviceLogs With BlacklistedPhoto',76)";
                        eTime_ExecuteNonQuery(sQuery);
                    }

                    sQuery = "Select count(*) from Permissions where PermissionId=155";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (155,'Employee DeviceLogs DashBoard',0)";
                        eTime_ExecuteNonQuery(sQuery);
                    }

                    sQuery = "alter table MasterSettings add  SpeedFaceComKey Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    SetOldRegimeITSlabes();

                    // SQL Server declares as varchar the same columns that Access declares as
                    // Text(50).
                    sQuery = "alter table MasterSettings add  ClientName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "alter table EmployeeShift add  IsApproved int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "Select count(*) from Permissions where PermissionId=154";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (154,'DeviceLogs With BlacklistedPhoto',76)";
                        eTime_ExecuteNonQuery(sQuery);
                    }

                    sQuery = "Select count(*) from Permissions where PermissionId=155";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (155,'Employee DeviceLogs DashBoard',0)";
                        eTime_ExecuteNonQuery(sQuery);
                    }


                    sQuery = "alter table Devices add  IsBListed int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    // The table creation and its default row share one try block. If CREATE TABLE
                    // fails, for instance because DeviceTimeGroups already exists from an earlier
                    // run, the insert is skipped too, so no second 'Default' row is added. Any
                    // error is discarded and the upgrade continues with the next statement.
                    try
                    {
                        sQuery = "create table dbo.DeviceTimeGroups(DeviceTimeGroupId int IDENTITY(1,1) PRIMARY KEY,	TimeGroupName varchar(50),	Period1InTime varchar(50),	Period1OutTime varchar(50),	Period2InTime varchar(50),	Period2OutTime varchar(50),	Period3InTime varchar(50),	Period3OutTime varchar(50),	Period4InTime varchar(50),	Period4OutTime varchar(50),	Period5InTime varchar(50),	Period5OutTime varchar(50),	Period6InTime varchar(50),	Period6OutTime varchar(50))";
                        eTime_ExecuteNonQuery(sQuery);

                        // The 'Default' group fills all six period pairs with 00:00 to 23:59, so
                        // every period spans the whole day. DeviceTimeGroupId is left out because
                        // IDENTITY(1,1) supplies it, giving 1 in a new table.
                        sQuery = "INSERT INTO DeviceTimeGroups(TimeGroupName,Period1InTime,Period1OutTime,Period2InTime,Period2OutTime,Period3InTime,Period3OutTime,Period4InTime,Period4OutTime,Period5InTime,Period5OutTime,Period6InTime,Period6OutTime) VALUES ('Default','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59')";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                    catch { }

                    sQuery = "alter table MasterSettings add SpeedFaceComKey varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);



                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle maps int to NUMBER(10,0) and varchar to VARCHAR2, wraps added columns
                    // in parentheses and writes names in uppercase, which matches Oracle's default
                    // for unquoted identifiers.
                    sQuery = "alter table MASTERSETTINGS ADD (CLIENTNAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "Select count(*) from Permissions where PermissionId=154";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (154,'DeviceLogs With BlacklistedPhoto',76)";
                        eTime_ExecuteNonQuery(sQuery);
                    }

                    sQuery = "Select count(*) from Permissions where PermissionId=155";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (155,'Employee DeviceLogs DashBoard',0)";
                        eTime_ExecuteNonQuery(sQuery);
                    }


                    sQuery = "alter table EMPLOYEESHIFT ADD  (ISAPPROVED NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);


                    sQuery = "alter table DEVICES ADD  (ISBLISTED NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    try
                    {
                        // This statement has no IDENTITY column, so DEVICETIMEGROUPID is a plain
                        // NUMBER primary key and the trigger created next supplies its values.
                        sQuery = "create table DEVICETIMEGROUPS(DEVICETIMEGROUPID NUMBER(10,0) PRIMARY KEY,	TIMEGROUPNAME VARCHAR2(50), PERIOD1INTIME VARCHAR2(50),	PERIOD1OUTTIME VARCHAR2(50), PERIOD2INTIME VARCHAR2(50), PERIOD2OUTTIME VARCHAR2(50), PERIOD3INTIME VARCHAR2(50), PERIOD3OUTTIME VARCHAR2(50), PERIOD4INTIME VARCHAR2(50), PERIOD4OUTTIME VARCHAR2(50),	PERIOD5INTIME VARCHAR2(50),	PERIOD5OUTTIME VARCHAR2(50), PERIOD6INTIME VARCHAR2(50),PERIOD6OUTTIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sQuery);

                        // The trigger fills the key only when an insert leaves it null, taking the
                        // current maximum plus one. An empty table gives NVL(NULL,0)+1 = 1, and
                        // with ids 1 to 3 present the next row gets 4. The trigger must exist
                        // before the following insert, which omits the key column.
                        sQuery = "CREATE OR REPLACE TRIGGER  \"TGR_DEVICETIMEGROUPS\"  BEFORE insert on \"DEVICETIMEGROUPS\" for each row  WHEN (new.DEVICETIMEGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICETIMEGROUPID),0)+1  FROM DEVICETIMEGROUPS) INTO :new.DEVICETIMEGROUPID FROM   dual; end;";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery);


                        sQuery = "INSERT INTO DeviceTimeGroups(TimeGroupName,Period1InTime,Period1OutTime,Period2InTime,Period2OutTime,Period3InTime,Period3OutTime,Period4InTime,Period4OutTime,Period5InTime,Period5OutTime,Period6InTime,Period6OutTime) VALUES ('Default','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59')";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                    catch { }
                    sQuery = "alter table MASTERSETTINGS ADD(SPEEDFACECOMKEY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);


                }




                // The stored version is written only after all dialect work. If this statement
                // raises an exception, the line below is not reached and the caller's
                // objMasterDetail keeps the old version.
                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.22'";
                eTime_ExecuteNonQuery(sQuery);

                // Setting the version through the ref parameter lets the next method in the chain,
                // which tests for 20.22, run in the same pass without rereading MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 20.22";

            }

            return "";
        }
        /// <summary>
        /// Upgrades 20.22 to 20.23. It adds several MasterSettings flags, the DeductFunctioName
        /// column and a negative-salary table. Depending on the dialect it also creates
        /// SpeedFaceErrorMessage, or Oracle's LOCATIONGROUPS table with its key trigger.
        /// </summary>
        private string OfficueSuite2022to2023(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sQuery = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.22"))
            {



                if (DatabaseGlobal.DatabaseType == "MS Access")
                {

                    // Access declares the key with AUTOINCREMENT and the amounts as float. The SQL
                    // Server version of this table uses IDENTITY(1,1) and Decimal(12,2), so amount
                    // precision differs between the two dialects.
                    sQuery = @"create table Proll_EmployeeNegativeSalary(EmployeeNegativeSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,	PayrollMonth DateTime,	EmployeeEarningAmount float,	AdvancePremiumamount float)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings Add IsShowAppliedDateColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // Both columns are added by a single ALTER statement; the Oracle branch does
                    // the same with a parenthesised column list.
                    sQuery = "alter table MasterSettings Add IsAutoRecalculateAttendance int, AutoRecalculateAttendanceInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table EmployeeLeaveCreditHistory Add DeductFunctioName Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings add PostLeaveDays int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings add IsSaveAntiPassLog int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings add SpeedFaceComKey Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);


                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    sQuery = "alter table MasterSettings add PostLeaveDays int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table EmployeeLeaveCreditHistory Add DeductFunctioName varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    // Unlike the Access table, this one declares no primary key;
                    // EmployeeNegativeSalaryId is only an IDENTITY column.
                    sQuery = "create table [dbo].[Proll_EmployeeNegativeSalary]([EmployeeNegativeSalaryId] [int] IDENTITY(1,1) NOT NULL,[EmployeeId] int NULL,[PayrollMonth] DateTime NULL,[EmployeeEarningAmount] Decimal(12,2) NULL,[AdvancePremiumamount] Decimal(12,2) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "alter table MasterSettings Add IsShowAppliedDateColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings Add IsAutoRecalculateAttendance int, AutoRecalculateAttendanceInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    sQuery = "alter table MasterSettings add IsSaveAntiPassLog int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings add SpeedFaceComKey varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // Adds ESS screen rows for HRMS, reportees, expense claims, travel requests,
                    // visit approval, timesheets and reportee shifts in one batched call. Each row
                    // has IsVisible and isVisibleMobile set to '0' and ModuleName 'Attendance'.
                    // Unlike the Permissions inserts, no count check guards these rows.
                    sQuery = @"Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) values ('HRMS','0','0','HRMS','Attendance');Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) values ('MyReportees','0','0','MyReportees','Attendance');Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) values ('EmployeeExpenseClaim','0','0','EmployeeExpenseClaim','Attendance');Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) values ('EmployeeTravelRequest','0','0','EmployeeTravelRequest','Attendance');Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) values ('MyEmployeeVisitApproval','0','0','MyEmployeeVisitApproval','Attendance');Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) values ('MyEmployeeTimeSheet','0','0','MyEmployeeTimeSheet','Attendance')Insert into VisibleInvisibleOpESS(ScreenName, IsVisible, isVisibleMobile, MobileMenuText, ModuleName) values('MyReporteesShift', '0', '0', 'MyReporteesShift', 'Attendance'); ";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    // If SpeedFaceErrorMessage already exists, the CREATE fails and the catch lets
                    // the step carry on to the Oracle check and the version update.
                    try
                    {
                        sQuery = "create table [dbo].[SpeedFaceErrorMessage]([ErrorCode] varchar(50) NULL,[ErrorMessage] varchar(500),[ReasonForTrigger] varchar(1000))";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                    catch (Exception e) { }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    try
                    {
                        sQuery = "create table SPEEDFACEERRORMESSAGE(ERRORCODE VARCHAR2(50) ,ERRORMESSAGE VARCHAR2(500),REASONFORTRIGGER VARCHAR2(1000))";
                        eTime_ExecuteNonQuery(sQuery);

                        sQuery = @"";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                    catch (Exception e) { }
                    sQuery = "alter table EMPLOYEELEAVECREDITHISTORY ADD (DEDUCTFUNCTIONAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MASTERSETTINGS ADD (ISSHOWAPPLIEDDATECOLUMN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // LOCATIONGROUPID is NOT NULL with no default, so inserts depend on the
                    // TGR_LOCATIONGROUPS trigger below. It uses the same MAX+1 rule as
                    // TGR_DEVICETIMEGROUPS, so the first row gets 1. A BEFORE INSERT row trigger
                    // runs before the NOT NULL check, which lets an insert that omits the key
                    // pass.
                    sQuery = "create table LOCATIONGROUPS(LOCATIONGROUPID NUMBER(10,0) NOT NULL,LOCATIONGROUPCODE VARCHAR2(50),DESCRIPTION VARCHAR2(200),LOCATIONGROUPNAME VARCHAR2(50),LOCATIONIDS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "CREATE OR REPLACE TRIGGER  \"TGR_LOCATIONGROUPS\"  BEFORE INSERT ON \"LOCATIONGROUPS\" FOR EACH ROW  WHEN (NEW.LOCATIONGROUPID IS NULL) BEGIN SELECT (SELECT NVL(MAX(LOCATIONGROUPID),0)+1  FROM LOCATIONGROUPS) INTO :NEW.LOCATIONGROUPID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // Four employee columns are added in one ALTER, while EMPLOYEESAUDIT receives
                    // only LOCATIONGROUPID.
                    sQuery = "alter table EMPLOYEES ADD (ISENABLEBG_GEOLOCATION NUMBER(10,0), ISENABLEAUTOGEOFENCE NUMBER(10,0), ISENABLEAUTOLOCATIONFETCH NUMBER(10,0), LOCATIONGROUPID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table EMPLOYEESAUDIT ADD ( LOCATIONGROUPID NUMBER(10,0))	";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MASTERSETTINGS ADD (ISAUTORECALCULATEATTENDANCE NUMBER(10,0), AUTORECALCULATEATTENDANCEINTERVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MASTERSETTINGS ADD (POSTLEAVEDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MASTERSETTINGS ADD (ISSAVEANTIPASSLOG NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MASTERSETTINGS ADD (SPEEDFACECOMKEY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                }




                // The version write and the ref update follow the same order as in the previous
                // step, so the next method sees 20.23.
                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.23'";
                eTime_ExecuteNonQuery(sQuery);

                objMasterDetail.Version = "Smart Office Suite 20.23";

            }

            return "";
        }
        /// <summary>
        /// Upgrades 20.23 to 20.24. On SQL Server it adds production columns, rebuilds two indexes
        /// and seeds permission 412. Oracle seeds the same permission and adds DeductFunctioName,
        /// and Access issues the negative-salary table creation again.
        /// </summary>
        private string OfficueSuite2023to2024(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sQuery = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.23"))
            {

                if (DatabaseGlobal.DatabaseType == "MS Access")
                {

                    // The same CREATE as in the 20.22 step is issued again here and in each later
                    // Access branch, each time through the TryCatch executor.
                    sQuery = @"create table Proll_EmployeeNegativeSalary(EmployeeNegativeSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,	PayrollMonth DateTime,	EmployeeEarningAmount float,	AdvancePremiumamount float)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);


                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Adds the formula text and, further down, a PayrollMonth column to
                    // proll_EarnedDayWiseProduction. These two ALTERs sit around the index
                    // rebuilds but do not depend on them.
                    sQuery = "alter table proll_EarnedDayWiseProduction Add FinalDailyFormulaExpression varchar(4000)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // Each index is dropped before being created under the same name, since SQL
                    // Server rejects CREATE INDEX when that name already exists on the table. The
                    // new EmployeeLeaveEntries key puts IsApproved first, then EmployeeId,
                    // LeaveDate and ToDate, and covers five more columns through INCLUDE.
                    sQuery = "Drop INDEX [IX_LeaveDateEmployeeId] ON [dbo].[EmployeeLeaveEntries]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "CREATE NONCLUSTERED INDEX [IX_LeaveDateEmployeeId] ON [dbo].[EmployeeLeaveEntries]([IsApproved] ASC,[EmployeeId] ASC,[LeaveDate] ASC,[ToDate] ASC) INCLUDE([LeaveTypeId],[LeaveStatus],[LeaveDuration],[ApplicableSession],[Remarks]) ";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // EmployeeShift gets the same drop-then-create treatment. IsApproved, the
                    // column the 20.21 step added to this table, leads the key ahead of
                    // EmployeeId, Shiftdate and ToDate.
                    sQuery = "Drop INDEX [IX_ShiftdateEmployeeId] ON [dbo].[EmployeeShift]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "CREATE NONCLUSTERED INDEX [IX_ShiftdateEmployeeId] ON [dbo].[EmployeeShift]([IsApproved] ASC,[EmployeeId] ASC,[Shiftdate] ASC,[ToDate] ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table proll_EarnedDayWiseProduction Add PayrollMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    // Permission 412 is added under ParentId 76, the same parent given to 154 in
                    // the 20.21 step, and only when it is absent.
                    sQuery = "Select count(*) from Permissions where PermissionId=412";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "Insert into Permissions(PermissionId,Permission,ParentId) values(412,'ViewUsersInDevice',76)";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    sQuery = "Select count(*) from Permissions where PermissionId=412";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "Insert into Permissions(PermissionId,Permission,ParentId) values(412,'ViewUsersInDevice',76)";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                    sQuery = "alter table EMPLOYEELEAVECREDITHISTORY ADD (DEDUCTFUNCTIONAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                }




                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.24'";
                eTime_ExecuteNonQuery(sQuery);
                objMasterDetail.Version = "Smart Office Suite 20.24";

            }

            return "";
        }
        /// <summary>
        /// Upgrades 20.24 to 20.25. On Access and SQL Server its main effect is to rewrite the 2019
        /// IT slab rows through SetOldRegimeITSlabesForAll; Oracle databases do not get that
        /// rewrite.
        /// </summary>
        private string OfficueSuite2024to2025(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sQuery = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.24"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sQuery = @"create table Proll_EmployeeNegativeSalary(EmployeeNegativeSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,	PayrollMonth DateTime,	EmployeeEarningAmount float,	AdvancePremiumamount float)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    SetOldRegimeITSlabesForAll();
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Issues again the ALTER from the 20.23 step, ahead of the slab rewrite.
                    sQuery = "alter table proll_EarnedDayWiseProduction Add FinalDailyFormulaExpression varchar(4000)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    SetOldRegimeITSlabesForAll();
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle issues again only the DeductFunctioName column from earlier steps and
                    // leaves the IT slab table untouched.
                    sQuery = "alter table EMPLOYEELEAVECREDITHISTORY ADD (DEDUCTFUNCTIONAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                }


                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.25'";
                eTime_ExecuteNonQuery(sQuery);

                objMasterDetail.Version = "Smart Office Suite 20.25";

            }

            return "";
        }
        /// <summary>
        /// Upgrades 20.25 to 20.26. On SQL Server it seeds two ESS screens, adds travel-request
        /// columns and creates indexes on payroll tables keyed by employee and month. Access and
        /// Oracle each issue again a single change from earlier steps.
        /// </summary>
        private string OfficueSuite2025to2026(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sQuery = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.25"))
            {



                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sQuery = @"create table Proll_EmployeeNegativeSalary(EmployeeNegativeSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,	PayrollMonth DateTime,	EmployeeEarningAmount float,	AdvancePremiumamount float)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    // Each screen row is inserted only when no row with that ScreenName exists, so
                    // reruns still leave one row. InitiateResignation starts visible on web and
                    // mobile (1,1) under HRMS, while ApplyEmployeeShift starts hidden (0,0) under
                    // Attendance.
                    sQuery = "select count(*) from VisibleInvisibleOpESS where ScreenName='InitiateResignation'";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) select 'InitiateResignation',1,1,'InitiateResignation','HRMS'";
                        eTime_ExecuteNonQuery(sQuery);
                    }
                    sQuery = "select count(*) from VisibleInvisibleOpESS where ScreenName='ApplyEmployeeShift'";
                    if (eTime_ExecuteScalarInt(sQuery) == 0)
                    {
                        sQuery = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName) select 'ApplyEmployeeShift',0,0,'ApplyEmployeeShift','Attendance'";
                        eTime_ExecuteNonQuery(sQuery);
                    }


                    // Adds three columns in one statement; the 20.26 step issues this same ALTER
                    // again on SQL Server.
                    sQuery = "alter table proll_EmployeeTravelRequest Add MOT varchar(50),EstimatePrice Decimal(10,0),EstimateFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                    // Several indexes share the name IX_EmployeeId_SalaryMonth. SQL Server scopes
                    // index names to their table, so each creation stands on its own. None is
                    // dropped first, so on a rerun each CREATE meets the existing name and fails
                    // inside the TryCatch executor instead of rebuilding the index.
                    sQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON [dbo].[PRoll_EmployeeTheoriticalFixedDeductionRates] ([EmployeeId],[SalaryMonthYear])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON [dbo].[PRoll_EmployeeActualPresentDays] (EmployeeId, SalaryMonthYear)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = @"CREATE NONCLUSTERED INDEX IX_SalaryMonthYear_EmployeeId ON [dbo].[Proll_TaxableFBP] ([SalaryMonthYear],[EmployeeId])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // Key column order decides which filters can seek. This index serves lookups
                    // that start with PayrollMonth, while the neighbouring ones lead with
                    // EmployeeId or SalaryMonthYear.
                    sQuery = @"CREATE NONCLUSTERED INDEX IX_PayrollMonth_IsApproved_ModeOfPayment_EmployeeId ON [dbo].[PRoll_EmployeeExpenseClaim] ([PayrollMonth],[IsApproved],[ModeOfPayment],[EmployeeId])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = @"CREATE NONCLUSTERED INDEX [IX_EmpId_PayrollMonth_IsSalaryOnStop_IsHoldSalary] ON [dbo].[PRoll_EmployeeNetEarnings] ([EmployeeId],[PayrollMonth],[IsSalaryOnStop],[IsHoldSalary],[SalaryStructureId])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = @"CREATE NONCLUSTERED INDEX [IX_EmployeeId_SalaryMonthYear] ON [dbo].[PRoll_EmployeeActualDeductionSalaryHeads] ([EmployeeId],[SalaryMonthYear])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON [dbo].[PRoll_ActualEmployeeAdditionalDeduction] ([EmployeeId],[SalaryMonthYear])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_SalaryMonth] ON [dbo].[PRoll_ActualEmployeePF_ESI_PT_Deductions] ([EmployeeId],[SalaryMonthYear])";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);


                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    sQuery = "alter table EMPLOYEELEAVECREDITHISTORY ADD (DEDUCTFUNCTIONAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                }




                // The version is written and then set on the ref object, so the final step below
                // sees 20.26.
                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.26'";
                eTime_ExecuteNonQuery(sQuery);
                objMasterDetail.Version = "Smart Office Suite 20.26";

            }

            return "";
        }
        /// <summary>
        /// Upgrades 20.26 to 20.27. It adds IsRemarksApplicable and IsConvertToHex to
        /// MasterSettings on every dialect. On Access and SQL Server it also runs
        /// UpdateNewFinancialYearValues(2022, 2021) through a new AttendanceLogDAL.
        /// </summary>
        private string OfficueSuite2026to2027(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sQuery = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.26"))
            {


                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sQuery = @"create table Proll_EmployeeNegativeSalary(EmployeeNegativeSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,	PayrollMonth DateTime,	EmployeeEarningAmount float,	AdvancePremiumamount float)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings  ADD IsRemarksApplicable int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings  ADD IsConvertToHex int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    // The AttendanceLogDAL is built from this instance's _tenantDbContext and
                    // objSessionSystemUser and is called after the two ALTERs. The SQL Server
                    // branch does the same, and the Oracle branch makes no such call.
                    AttendanceLogDAL AL2 = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    AL2.UpdateNewFinancialYearValues(2022, 2021);

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Issues again the travel-request ALTER from the 20.25 step before adding the
                    // new MasterSettings columns.
                    sQuery = "alter table proll_EmployeeTravelRequest Add MOT varchar(50),EstimatePrice Decimal(10,0),EstimateFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings  ADD IsRemarksApplicable int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MasterSettings  ADD IsConvertToHex int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    AttendanceLogDAL AL1 = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    AL1.UpdateNewFinancialYearValues(2022, 2021);


                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle adds the same two flags as NUMBER(10,0) columns, with another
                    // DeductFunctioName ALTER placed between them.
                    sQuery = "alter table MASTERSETTINGS  ADD (ISREMARKSAPPLICABLE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table EMPLOYEELEAVECREDITHISTORY ADD (DEDUCTFUNCTIONAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);
                    sQuery = "alter table MASTERSETTINGS  ADD (ISCONVERTTOHEX NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery);

                }



                // 20.27 is the last version this chain sets, so after this method none of the
                // steps here match again.
                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.27'";
                eTime_ExecuteNonQuery(sQuery);

                objMasterDetail.Version = "Smart Office Suite 20.27";

            }

            return "";
        }

        #endregion
    }
}
