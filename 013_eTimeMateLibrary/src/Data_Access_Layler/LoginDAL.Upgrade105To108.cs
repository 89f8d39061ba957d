/*
 * Upgrades the database schema one product version at a time, from 'Smart Office Suite 10.5'
 * through 10.6 and 10.7 to 10.8, as private steps of the partial LoginDAL class. Each step runs
 * only when the MasterDetail version contains its starting version. It then picks DDL and seed
 * statements by the inherited DatabaseType value (MS Access, SQL Server or Oracle). Finally it
 * writes the next version both to MasterSettings and to the caller's MasterDetail through the ref
 * parameter. Because each step advances that version, calling the three steps in ascending order
 * on one MasterDetail takes a 10.5 database to 10.8, while a step whose version does not match
 * executes nothing. Several seed inserts are guarded by count checks, or sit behind a create
 * statement inside a local try/catch.
 */
using System;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        #region OFFICUE SUITE: (Any DataBase Updation)

        /// <summary>
        /// First step, for 10.5 to 10.6. For example, a MasterDetail whose Version is 'Smart Office
        /// Suite 10.6' fails the Contains test below, so the method returns an empty string without
        /// sending any statement to the database.
        /// </summary>
        private string OfficueSuite105to106(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sqlCommandText = string.Empty;

            // Contains, not equality, so the version text only has to include 'Smart Office Suite
            // 10.5' somewhere within it.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.5"))
            {
                // 'MS Access' and 'SQL Server' are matched exactly, but Oracle is matched after
                // lowercasing. So 'Oracle' and 'ORACLE' both reach the third branch, while a value
                // such as 'sql server' matches no branch and only the version update at the end
                // runs.
                if (DatabaseType == "MS Access")
                {
                    sqlCommandText = "alter table mastersettings add IsCalculateAttRealTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Access DDL: AUTOINCREMENT gives the history table a generated primary key,
                    // and Text(50) holds at most 50 characters.
                    sqlCommandText = "create table SystemUserPasswordHistory(SystemUserPasswordHistoryID AUTOINCREMENT Not Null Primary key,UserId int,OldPassword Text(50),NewPassword Text(50),LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table proll_mastercompany add BonusDedutionSalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table PRoll_EmployeeFinalSettlementDetails add ReasonforLeaving Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions add IsOverrideTDS int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Devices Add UserCount int,FPCount int,AttLogsCount int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Devices Add DeviceModel Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // The create and the default insert share this local try/catch. If the create
                    // throws, for example because EmployeeSynchronization already exists, the
                    // insert is skipped and the exception is discarded. The default row is
                    // therefore only added right after the table has been created.
                    try
                    {
                        // EmployeeSynchronization holds connection settings (server type, server,
                        // database, authentication, credentials, service, port) and a set of
                        // Mapped* text columns. None of them is declared NOT NULL.
                        sqlCommandText = "create table EmployeeSynchronization(IsEmployeeSyncEnabled int,ServerType Text(50),DatabaseServer Text,DatabaseName Text,AuthenTicationType Text(50),SQLUserName Text(50),SQLPassword Text(50),ServiceName Text(50),Port Text(10),MappedEmployeeTableName Text(50),MappedEmployeeCode Text(50),MappedEmployeeName Text(50),MappedCompanyCode Text(50),MappedDeptCode Text(50),MappedLocation Text(50),MappedDOJ Text(50),MappedDOR Text(50),MappedCompanyTableName Text(50),MappedCompanyCompanyId Text(50),MappedCompanyCompanyCode Text(50),MappedDepartmentTableName Text(50),MappedDepartmentDeptId Text(50),MappedDepartmentDeptCode Text(50),MappedLocationTableName Text(50),MappedLocationLocationId Text(50),MappedLocationLocation Text(50))";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                        // Seeds one row with IsEmployeeSyncEnabled = 0; every other column stays
                        // null.
                        sqlCommandText = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }
                    catch
                    {

                    }

                    // DataCollectorService gains a sync flag, a schedule kept as text and a
                    // last-run timestamp.
                    sqlCommandText = "alter table DataCollectorService  ADD IsEmployeeSync int,EmployeeSyncScheduleAt Text(50),EmployeeSyncLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table PRoll_EmployeeExpenseClaim  ADD IsPaid int,SubmissionDate DateTime,AdminModifiedDate DateTime,AdminRemarks Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table mastersettings add IsShowBckandClrLogRecord int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table mastersettings add ischeckmanagerlogin int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                }
                else if (DatabaseType == "SQL Server")
                {
                    // The SQL Server branch applies the same changes as the Access branch, using
                    // int and varchar types, with the Devices statements placed later. No
                    // statement in this branch reads a column that another statement adds, so
                    // their order here has no effect on the result.
                    sqlCommandText = "alter table mastersettings add IsCalculateAttRealTime int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // identity(1,1) makes SystemUserPasswordHistoryID start at 1 and grow by 1 for
                    // each inserted row. The dbo schema is named explicitly.
                    sqlCommandText = "create table dbo.SystemUserPasswordHistory(SystemUserPasswordHistoryID int  identity(1,1),UserId int,OldPassword varchar(50),NewPassword varchar(50),LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table proll_mastercompany add BonusDedutionSalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table PRoll_EmployeeFinalSettlementDetails add ReasonforLeaving varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions add IsOverrideTDS int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // The same contained create-then-seed pair as in Access. Here DatabaseServer
                    // and DatabaseName get the wider varchar(1000) and varchar(500).
                    try
                    {
                        sqlCommandText = "create table dbo.EmployeeSynchronization(IsEmployeeSyncEnabled int,ServerType varchar(50),DatabaseServer varchar(1000),DatabaseName varchar(500),AuthenTicationType varchar(50),SQLUserName varchar(50),SQLPassword varchar(50),ServiceName varchar(50),Port varchar(10),MappedEmployeeTableName varchar(50),MappedEmployeeCode varchar(50),MappedEmployeeName varchar(50),MappedCompanyCode varchar(50),MappedDeptCode varchar(50),MappedLocation varchar(50),MappedDOJ varchar(50),MappedDOR varchar(50),MappedCompanyTableName varchar(50),MappedCompanyCompanyId varchar(50),MappedCompanyCompanyCode varchar(50),MappedDepartmentTableName varchar(50),MappedDepartmentDeptId varchar(50),MappedDepartmentDeptCode varchar(50),MappedLocationTableName varchar(50),MappedLocationLocationId varchar(50),MappedLocationLocation varchar(50))";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                        sqlCommandText = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }
                    catch
                    {

                    }

                    sqlCommandText = "alter table DataCollectorService  ADD IsEmployeeSync int,EmployeeSyncScheduleAt varchar(50),EmployeeSyncLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table PRoll_EmployeeExpenseClaim  ADD IsPaid int,SubmissionDate DateTime,AdminModifiedDate DateTime,AdminRemarks varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // SQL Server applies a multi-column ADD as one statement. If any of UserCount,
                    // FPCount or AttLogsCount already exists, none of the three is added. The
                    // single-column statements fail independently.
                    sqlCommandText = "alter table Devices Add UserCount int,FPCount int,AttLogsCount int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Devices Add DeviceModel varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table mastersettings add IsShowBckandClrLogRecord int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");


                    // Composite index on SalaryHeadId, then EmployeeId, then SalaryMonthYear; it
                    // can serve lookups that filter on a leading prefix of these columns. The \t
                    // characters are only whitespace inside the statement. Creating an index whose
                    // name already exists fails, which is what a second run of this step meets.
                    sqlCommandText = "CREATE NONCLUSTERED INDEX INX_SalaryHeadId_EmpID_SalaryMonthYear ON dbo.PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails(" +
                                            "\tSalaryHeadId ASC," +
                                            "\tEmployeeId ASC," +
                                            "\tSalaryMonthYear ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Within each EmployeeId, the index entries are ordered by EffectiveFrom.
                    sqlCommandText = "CREATE NONCLUSTERED INDEX INX_EmpID_EffectiveFrom ON dbo.EmployeesGrossCTC(" +
                                            "\tEmployeeId ASC," +
                                            "\tEffectiveFrom ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");




                    sqlCommandText = "alter table mastersettings add ischeckmanagerlogin int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle syntax wraps added columns in parentheses and uses NUMBER(10,0), an
                    // integer of up to 10 digits (at most 9999999999), where the other branches
                    // use int. Unquoted identifiers are written in upper case.
                    sqlCommandText = "alter table MASTERSETTINGS ADD (ISSHOWBCKANDCLRLOGRECORD NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table MASTERSETTINGS ADD (ISCALCULATEATTREALTIME NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table MASTERSETTINGS ADD (ISCHECKMANAGERLOGIN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "create table SYSTEMUSERPASSWORDHISTORY(USERID NUMBER(10,0),OLDPASSWORD VARCHAR2(50),NEWPASSWORD VARCHAR2(50),LASTMODIFIEDDATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // The same contained create-then-seed pair: if the create throws, the default
                    // EmployeeSynchronization row is not inserted.
                    try
                    {
                        sqlCommandText = "create table EMPLOYEESYNCHRONIZATION(ISEMPLOYEESYNCENABLED NUMBER(10,0),SERVERTYPE VARCHAR2(50),DATABASESERVER VARCHAR2(1000),DATABASENAME VARCHAR2(500),AUTHENTICATIONTYPE VARCHAR2(50),SQLUSERNAME VARCHAR2(50),SQLPASSWORD VARCHAR2(50),SERVICENAME VARCHAR2(50),PORT VARCHAR2(10),MAPPEDEMPLOYEETABLENAME VARCHAR2(50),MAPPEDEMPLOYEECODE VARCHAR2(50),MAPPEDEMPLOYEENAME VARCHAR2(50),MAPPEDCOMPANYCODE VARCHAR2(50),MAPPEDDEPTCODE VARCHAR2(50),MAPPEDLOCATION VARCHAR2(50),MAPPEDDOJ VARCHAR2(50),MAPPEDDOR VARCHAR2(50),MAPPEDCOMPANYTABLENAME VARCHAR2(50),MAPPEDCOMPANYCOMPANYID VARCHAR2(50),MAPPEDCOMPANYCOMPANYCODE VARCHAR2(50),MAPPEDDEPARTMENTTABLENAME VARCHAR2(50),MAPPEDDEPARTMENTDEPTID VARCHAR2(50),MAPPEDDEPARTMENTDEPTCODE VARCHAR2(50),MAPPEDLOCATIONTABLENAME VARCHAR2(50),MAPPEDLOCATIONLOCATIONID VARCHAR2(50),MAPPEDLOCATIONLOCATION VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                        sqlCommandText = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }
                    catch
                    {

                    }

                    sqlCommandText = "alter table DATACOLLECTORSERVICE  ADD (ISEMPLOYEESYNC NUMBER(10,0),EMPLOYEESYNCSCHEDULEAT VARCHAR2(50),EMPLOYEESYNCLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Field34 through Field41 are added one column per statement. A column that
                    // already exists fails only its own statement; the remaining columns are still
                    // added.
                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field34 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field35 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field36 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field37 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field38 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field39 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field40 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EXCELATTENDANCELOGS_REPORT  ADD (Field41 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "select count(*) from  ParallelDatabaseExportDetails";
                    // Seeds ParallelDatabaseExportDetails only when eTime_ExecuteScalarInt reports
                    // a row count of 0. A table that already holds a row is left unchanged by this
                    // check.
                    if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
                    {
                        // Default export settings: ISPARALLELDATABASEEXPORT is 0, the connection
                        // columns get fixed default values, and most mapping columns are null.
                        sqlCommandText = "Insert into PARALLELDATABASEEXPORTDETAILS (ISPARALLELDATABASEEXPORT,DATABASETYPE,AUTHENTICATION,DATABASESERVER,DATABASENAME,USERNAME,DATABASEPASSWORD,SERVICENAME,PORTNUMBER,FILEPATH,TABLENAMEMAPPEDFIELD,EMPLOYEECODEMAPPEDFIELD,EMPLOYEECODELENGTH,ISEMPLOYEECODEPREFIX,EMPLOYEECODEPREFIXTEXT,LOGDATEMAPPEDFIELD,LOGDATEFORMAT,PUNCHDIRECTIONMAPPEDFIELD,PUNCHDIRECTIONINNAME,PUNCHDIRECTIONOUTNAME,WORKCODEMAPPEDFIELD,DOWNLOADDATEMAPPEDFIELD,DOWNLOADDATEFORMAT,RESERVEDFIELD1MAPPEDFIELD,RESERVEDFIELD1MAPPEDFIELDVALUE,RESERVEDFIELD2MAPPEDFIELD,RESERVEDFIELD2MAPPEDFIELDVALUE,RESERVEDFIELD3MAPPEDFIELD,RESERVEDFIELD3MAPPEDFIELDVALUE,LOGTIMEMAPPEDFIELD,LOGTIMEFORMAT,LOGDATETIMEMAPPEDFIELD,LOGDATETIMEFORMAT,RFIDMAPPEDFIELD,DEVICENAMEMAPPEDFIELD,DEVICEIDMAPPEDFIELD,DEVICEIDPREFIXLENGTH,DEVICEIDPREFIXTEXT,RFIDNOWITHISSUENOMAPPEDFIELD,RFIDISSUENOMAPPEDFIELD,EMPCODEFIELDNAME,ISEMPCODEPREFIXTEXT,EMPCODEPREFIXLENGTH,EMPCODEPREFIXTEXT,ISEMPDEVICECODEUNIQUE,ISEMPCODEUNIQUE,ISLOGDATEUNIQUE,ISLOGTIMEUNIQUE,ISLOGDATETIMEUNIQUE,ISRFIDUNIQUE,SERIALNUMBER,DEVICEFNAME,ISRFIDNOWITHISSUENOUNIQUE,MACHINEID) values (0,'SQL Server','Windows Autentication','LocalHost',null,'pelvalio','YOUR_DB_PASSWORD','XE','1521',null,null,null,null,0,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,1,' ',null,null,' ',0,1,' ',null,null,null,null,null,null,null,null,null,null);";
                        eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");
                    }

                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");
                }

                // Runs after whichever branch was taken, including when none matched. It uses
                // eTime_ExecuteNonQuery without a surrounding try/catch, so if it throws, the
                // method exits before the in-memory version is changed below.
                sqlCommandText = "Update MasterSettings set Version='Smart Office Suite 10.6'";
                eTime_ExecuteNonQuery(sqlCommandText, "");

                // Written back through the ref parameter, so the caller's MasterDetail now reads
                // 'Smart Office Suite 10.6'. That is the text the next step's Contains check looks
                // for.
                objMasterDetail.Version = "Smart Office Suite 10.6";
            }

            return "";
        }

        /// <summary>
        /// Second step, for 10.6 to 10.7. It matches exactly the version string that
        /// OfficueSuite105to106 leaves behind, so the two steps can run back to back on the same
        /// MasterDetail.
        /// </summary>
        private string OfficueSuite106to107(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sqlCommandText = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 10.6"))
            {
                if (DatabaseType == "MS Access")
                {
                    sqlCommandText = "alter table MasterSettings add IsKeepCheckRecalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table MasterSettings add AutoGrantAutoForwardCOff int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table DataCollectorService add SendAttendanceLogsInterval int,IsMakeSinglefileAttLogs int,SinglefileAttLogs_FileName Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Categories add  IsHide_WOP_HOP_Count int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table DataCollectorService add SinglefileDeviceLogs_FileName Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Categories add IsRoundFigureAmount_Earned int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Permission 354 ('Canteen Report', ParentId 0) is inserted only when counting
                    // rows with that id returns 0, so running the step again does not add a second
                    // row with PermissionId 354.
                    sqlCommandText = "Select count(*) from Permissions where PermissionId=354";
                    if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
                    {
                        sqlCommandText = "Insert into Permissions(PermissionId,Permission,ParentId) values(354,'Canteen Report',0)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }
                }
                else if (DatabaseType == "SQL Server")
                {
                    sqlCommandText = "alter table MasterSettings add IsKeepCheckRecalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table MasterSettings add AutoGrantAutoForwardCOff int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // decimal(12,4) allows 12 digits in total, 4 of them after the point, so
                    // Amount can hold values up to 99999999.9999.
                    sqlCommandText = "alter table proll_CompanyDepartmentDailyWage alter column Amount decimal(12,4)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Categories add IsRoundFigureAmount_Earned int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table DataCollectorService add SendAttendanceLogsInterval int,IsMakeSinglefileAttLogs int,SinglefileAttLogs_FileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table DataCollectorService add SinglefileDeviceLogs_FileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Redefines WEBURL as nvarchar(200), Unicode text of up to 200 characters. SQL
                    // Server rejects the change if any stored value is longer than that.
                    sqlCommandText = "alter table mastersettings alter column WEBURL nvarchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Categories add  IsHide_WOP_HOP_Count int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "Select count(*) from Permissions where PermissionId=354";
                    if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
                    {
                        sqlCommandText = "Insert into Permissions(PermissionId,Permission,ParentId) values(354,'Canteen Report',0)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    sqlCommandText = "alter table MASTERSETTINGS ADD (ISKEEPCHECKRECALCULATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table DATACOLLECTORSERVICE ADD (SENDATTENDANCELOGSINTERVAL NUMBER(10,0),ISMAKESINGLEFILEATTLOGS NUMBER(10,0),SINGLEFILEATTLOGS_FILENAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table MASTERSETTINGS ADD (AUTOGRANTAUTOFORWARDCOFF NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table CATEGORIES ADD  (ISHIDE_WOP_HOP_COUNT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table DATACOLLECTORSERVICE ADD (SINGLEFILEDEVICELOGS_FILENAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // The same empty-table check as in the 10.5 step. If that step already seeded
                    // ParallelDatabaseExportDetails, the count is nonzero and nothing is inserted
                    // here.
                    sqlCommandText = "Select count(*) from ParallelDatabaseExportDetails";
                    if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
                    {
                        sqlCommandText = "Insert into PARALLELDATABASEEXPORTDETAILS (ISPARALLELDATABASEEXPORT,DATABASETYPE,AUTHENTICATION,DATABASESERVER,DATABASENAME,USERNAME,DATABASEPASSWORD,SERVICENAME,PORTNUMBER,FILEPATH,TABLENAMEMAPPEDFIELD,EMPLOYEECODEMAPPEDFIELD,EMPLOYEECODELENGTH,ISEMPLOYEECODEPREFIX,EMPLOYEECODEPREFIXTEXT,LOGDATEMAPPEDFIELD,LOGDATEFORMAT,PUNCHDIRECTIONMAPPEDFIELD,PUNCHDIRECTIONINNAME,PUNCHDIRECTIONOUTNAME,WORKCODEMAPPEDFIELD,DOWNLOADDATEMAPPEDFIELD,DOWNLOADDATEFORMAT,RESERVEDFIELD1MAPPEDFIELD,RESERVEDFIELD1MAPPEDFIELDVALUE,RESERVEDFIELD2MAPPEDFIELD,RESERVEDFIELD2MAPPEDFIELDVALUE,RESERVEDFIELD3MAPPEDFIELD,RESERVEDFIELD3MAPPEDFIELDVALUE,LOGTIMEMAPPEDFIELD,LOGTIMEFORMAT,LOGDATETIMEMAPPEDFIELD,LOGDATETIMEFORMAT,RFIDMAPPEDFIELD,DEVICENAMEMAPPEDFIELD,DEVICEIDMAPPEDFIELD,DEVICEIDPREFIXLENGTH,DEVICEIDPREFIXTEXT,RFIDNOWITHISSUENOMAPPEDFIELD,RFIDISSUENOMAPPEDFIELD,EMPCODEFIELDNAME,ISEMPCODEPREFIXTEXT,EMPCODEPREFIXLENGTH,EMPCODEPREFIXTEXT,ISEMPDEVICECODEUNIQUE,ISEMPCODEUNIQUE,ISLOGDATEUNIQUE,ISLOGTIMEUNIQUE,ISLOGDATETIMEUNIQUE,ISRFIDUNIQUE,SERIALNUMBER,DEVICEFNAME,ISRFIDNOWITHISSUENOUNIQUE,MACHINEID) values (0,'SQL Server','Windows Autentication','LocalHost',null,'pelvalio','YOUR_DB_PASSWORD','XE','1521',null,null,null,null,0,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,1,' ',null,null,' ',0,1,' ',null,null,null,null,null,null,null,null,null,null)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }

                    // Oracle gets the same guarded insert of permission 354 as the other two
                    // branches.
                    sqlCommandText = "Select count(*) from Permissions where PermissionId=354";
                    if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
                    {
                        sqlCommandText = "Insert into Permissions(PermissionId,Permission,ParentId) values(354,'Canteen Report',0)";
                        eTime_ExecuteNonQuery(sqlCommandText, "");
                    }
                }

                // Runs for every database type, after the branch. The insert happens only when
                // eTime_ExecuteScalarInt yields 0 for this lookup. An existing
                // 'ShowPresentDaysCompOff' row selects 1, so it is not added again.
                sqlCommandText = "select 1 from VisibleInvisibleOpESS where ScreenName='ShowPresentDaysCompOff'";
                if (eTime_ExecuteScalarInt(sqlCommandText, "") == 0)
                {
                    // INSERT ... SELECT of two literal values adds the screen entry with IsVisible
                    // set to 0.
                    sqlCommandText = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ShowPresentDaysCompOff',0";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");
                }

                // Advances the stored version only after all the branch work above, so that work
                // precedes the version change.
                sqlCommandText = "Update MasterSettings set Version='Smart Office Suite 10.7'";
                eTime_ExecuteNonQuery(sqlCommandText, "");

                // Through the ref parameter the caller now sees 10.7, which is the version
                // OfficueSuite107to108 requires.
                objMasterDetail.Version = "Smart Office Suite 10.7";
            }

            return "";
        }

        /// <summary>
        /// Third step, for 10.7 to 10.8. It has the same guard, branch selection and version
        /// write-back as the two steps before it.
        /// </summary>
        private string OfficueSuite107to108(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sqlCommandText = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 10.7"))
            {
                if (DatabaseType == "MS Access")
                {
                    sqlCommandText = "alter table PRoll_MasterCompany add PT_AdditionalDeductionId int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Adds two Employees columns in one statement; the three IsZero* flags after
                    // it are each added by their own statement.
                    sqlCommandText = "alter table Employees add ApplicableFinancialYearSetting int,IsZeroHRA int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add IsZeroPTDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add IsZeroITDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add IsZeroSection10Exemption int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Memo is the Access long-text type, used where the SQL Server branch uses
                    // varchar(500) for the same contact columns.
                    sqlCommandText = "alter table employees add AccomodationType Memo,StayingWith Memo,EmergencyContact1Name Memo,EmergencyContact1Number Memo,EmergencyContact1Relation Memo,EmergencyContact2Name Memo,EmergencyContact2Number Memo,EmergencyContact2Relation Memo";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Creates the leave audit table with an AUTOINCREMENT key but without Status.
                    sqlCommandText = "create table EmployeeLeaveAuditEntry(EmployeeLeaveAuditEntryID AUTOINCREMENT Not Null Primary key,EmployeeId int,LeaveDate DateTime,ToDate DateTime,LeaveTypeId int,UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Status is added by a separate ALTER after the create, so a table that
                    // already existed without Status still receives the column.
                    sqlCommandText = "alter table EmployeeLeaveAuditEntry Add Status Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table proll_mastercompany Add IsConsiderArrearforHRACalc int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Adds IsCalculateAttRealTime as int on its own. Where the column already
                    // exists, only this statement fails, because it is not combined with other
                    // columns.
                    sqlCommandText = "alter table Mastersettings Add IsCalculateAttRealTime int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Categories Add P1P2_HalfDayMins int,P1P2_FullDayMins int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // Builds an AttendanceLogDAL from the inherited _tenantDbContext and
                    // objSessionSystemUser. It then calls UpdateNewFinancialYearValues with the
                    // fixed arguments 2020 and 2019, after the Employees columns above have been
                    // added. The Oracle branch makes no such call.
                    AttendanceLogDAL attendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    attendanceLogDAL.UpdateNewFinancialYearValues(2020, 2019);
                }
                else if (DatabaseType == "SQL Server")
                {
                    sqlCommandText = "alter table PRoll_MasterCompany add PT_AdditionalDeductionId int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add ApplicableFinancialYearSetting int,IsZeroHRA int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add IsZeroPTDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add IsZeroITDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Employees add IsZeroSection10Exemption int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // varchar(max) lets each Command value grow to about 2 GB instead of being
                    // held to a fixed length.
                    sqlCommandText = "alter table AuditLogDetails alter column Command varchar(max)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table employees add AccomodationType varchar(500),StayingWith varchar(500),EmergencyContact1Name varchar(500),EmergencyContact1Number varchar(500),EmergencyContact1Relation varchar(500),EmergencyContact2Name varchar(500),EmergencyContact2Number varchar(500),EmergencyContact2Relation varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // identity(1,1) numbers EmployeeLeaveAuditEntryID from 1 upward; as in Access,
                    // Status is added by the separate statement that follows.
                    sqlCommandText = "create table dbo.EmployeeLeaveAuditEntry(EmployeeLeaveAuditEntryID int  identity(1,1),EmployeeId int,LeaveDate DateTime,ToDate DateTime,LeaveTypeId int,UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EmployeeLeaveAuditEntry Add Status varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table proll_mastercompany Add IsConsiderArrearforHRACalc int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Mastersettings Add IsCalculateAttRealTime int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table Categories Add P1P2_HalfDayMins int,P1P2_FullDayMins int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    // The same financial-year call as in the Access branch, with the same fixed
                    // arguments.
                    AttendanceLogDAL attendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    attendanceLogDAL.UpdateNewFinancialYearValues(2020, 2019);
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // The Oracle branch applies only the employee contact columns, the leave audit
                    // table with its Status column, and IsCalculateAttRealTime.
                    sqlCommandText = "alter table EMPLOYEES ADD (ACCOMODATIONTYPE VARCHAR2(500),STAYINGWITH VARCHAR2(500),EMERGENCYCONTACT1NAME VARCHAR2(500),EMERGENCYCONTACT1NUMBER VARCHAR2(500),EMERGENCYCONTACT1RELATION VARCHAR2(500),EMERGENCYCONTACT2NAME VARCHAR2(500),EMERGENCYCONTACT2NUMBER VARCHAR2(500),EMERGENCYCONTACT2RELATION VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "create table EMPLOYEELEAVEAUDITENTRY(EMPLOYEEID NUMBER(10,0),LEAVEDATE DATE,TODATE DATE,LEAVETYPEID NUMBER(10,0),UPDATEDON DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table EMPLOYEELEAVEAUDITENTRY ADD (STATUS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");

                    sqlCommandText = "alter table MASTERSETTINGS ADD (ISCALCULATEATTREALTIME NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlCommandText, "");
                }

                // Written for every database type once the branch has finished, as in the earlier
                // steps.
                sqlCommandText = "Update MasterSettings set Version='Smart Office Suite 10.8'";
                eTime_ExecuteNonQuery(sqlCommandText, "");

                // After this the version no longer contains 'Smart Office Suite 10.7', so calling
                // this step again executes nothing.
                objMasterDetail.Version = "Smart Office Suite 10.8";
            }

            return "";
        }

        #endregion
    }
}
