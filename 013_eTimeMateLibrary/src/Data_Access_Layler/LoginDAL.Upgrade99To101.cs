/*
 * Brings a tenant database's schema and seed data from Smart Office Suite 9.9 to 10.0 and then
 * from 10.0 to 10.1, with separate SQL for MS Access, SQL Server and Oracle. Each step method
 * checks the version string on the MasterDetail passed by ref, runs its DDL and seed statements
 * one after another through eTime_ExecuteNonQueryWithTryCatch, and never inspects their outcome.
 * It then rewrites the Version column in MasterSettings and the in-memory Version to the next
 * release. Because the second step keys on the version the first one writes, calling them in that
 * order on the same object upgrades 9.9 all the way to 10.1 in one pass.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using eTimeMate;
using log4net;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using DocumentFormat.OpenXml.Bibliography;
using System.Data.Common;
using eTimeMate_Library.ClassObj;
using System.Web.UI.WebControls;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Upgrades a 9.9 database to 10.0 and always returns an empty string. It adds new
        /// MasterSettings, payroll and DeviceCommands columns and creates the DeviceGroups,
        /// EmploymentType, Grade, Team and Designations tables. It seeds each of those tables with
        /// one default row and then runs the master-value migration. The version written at the end
        /// is what lets OfficueSuite100to101 pick the database up next.
        /// </summary>
        private string OfficueSuite99to100(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strQuery = string.Empty;
            DataTable dtNew;
            DataTable dtRenew;
            DataTable dtDevice;

            // Gating is a substring match on the version, not equality, so any version text that
            // contains "Smart Office Suite 9.9" is upgraded. Every other version skips the whole
            // block and the method returns without touching the database.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.9"))
            {
                #region Updateing database to version 10.0
                dtNew = new DataTable();
                dtRenew = new DataTable();
                dtDevice = new DataTable();

                // The Access and SQL Server checks are exact and case-sensitive, while the Oracle
                // check lower-cases first. A DatabaseType matching none of the three runs no DDL,
                // yet the master migration and the version bump below still run.
                if (DatabaseType == "MS Access")
                {
                    strQuery = "alter table MasterSettings Add CheckLatPingShared int";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add LastPayrollProcessDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // AUTOINCREMENT lets the seed inserts further down omit the id column. Access
                    // fills it in, just as IDENTITY does on SQL Server and the triggers do on
                    // Oracle.
                    strQuery = "create table DeviceGroups(DeviceGroupId AUTOINCREMENT Not Null Primary key,\tDeviceGroupName Text(50) NULL,Description Text(240) ) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table EmploymentType(EmploymentTypeId AUTOINCREMENT NOT NULL PRIMARY KEY, EmploymentTypeName Text(255) , EmploymentTypeCode Text(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table Grade(GradeId AUTOINCREMENT NOT NULL PRIMARY KEY, GradeName Text(255) , GradeCode Text(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table Team(TeamId AUTOINCREMENT NOT NULL PRIMARY KEY, TeamName Text(255) , TeamCode Text(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table Designations(DesignationId AUTOINCREMENT NOT NULL PRIMARY KEY, DesignationsName Text(255) , DesignationCode Text(255), NormalNoticePeriodRequired NUMBER , ProbationNoticePeriodRequired NUMBER) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // Each default row is inserted only when its table is empty. Running this
                    // section again, or against a table that already holds user rows, therefore
                    // adds no second 'DefaultGroup' or 'None' row.
                    strQuery = "select count(*) from DeviceGroups";
                    int f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into DeviceGroups(DeviceGroupName,Description) values('DefaultGroup','DefaultGroup')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from EMPLOYMENTTYPE";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into EMPLOYMENTTYPE (EMPLOYMENTTYPENAME,EMPLOYMENTTYPECODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from GRADE";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into GRADE (GRADENAME,GRADECODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from TEAM";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into TEAM (TEAMNAME,TEAMCODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from Designations";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into Designations (DesignationsName,DesignationCode) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    // Adds three command columns in one statement: a text command, a binary
                    // parameter (OLE Object here, varbinary(max) on SQL Server, LONG RAW on
                    // Oracle) and a string parameter.
                    strQuery = "alter table devicecommands Add HDeviceCommand Text,cmd_param OLE Object,CmdParmStr Text";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                }
                else if (DatabaseType == "SQL Server")
                {
                    #region SQL Server


                    // This branch adds more than the Access branch does: IsCreditLeaveAtLogin here
                    // and IsCheckManagerLogin further down. The Oracle branch adds those two
                    // columns as well.
                    strQuery = "alter table MasterSettings Add CheckLatPingShared int";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MasterSettings Add IsCreditLeaveAtLogin int";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // Here only the id has IDENTITY(1,1). The first seeded row gets DeviceGroupId
                    // 1, and each insert after it gets the next number.
                    strQuery = "create table dbo.DeviceGroups(DeviceGroupId int IDENTITY(1,1) NOT NULL,\tDeviceGroupName varchar(50) NULL,Description varchar(250)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table dbo.EmploymentType(EmploymentTypeId int IDENTITY(1,1) NOT NULL PRIMARY KEY, EmploymentTypeName nvarchar(255) NULL, EmploymentTypeCode nvarchar(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table dbo.Grade(GradeId int IDENTITY(1,1) NOT NULL PRIMARY KEY, GradeName nvarchar(255), GradeCode nvarchar(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add LastPayrollProcessDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table dbo.Team(TeamId int IDENTITY(1,1) NOT NULL PRIMARY KEY, TeamName nvarchar(255), TeamCode nvarchar(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table dbo.Designations(DesignationId int IDENTITY(1,1) NOT NULL PRIMARY KEY, DesignationsName nvarchar(255) , DesignationCode nvarchar(255), NormalNoticePeriodRequired int , ProbationNoticePeriodRequired int) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // The seed checks come after every CREATE TABLE, so each counted table already
                    // exists. An empty table returns 0 and gets its default row.
                    strQuery = "select count(*) from DeviceGroups";
                    int f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into DeviceGroups(DeviceGroupName,Description) values('DefaultGroup','DefaultGroup')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from EMPLOYMENTTYPE";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into EMPLOYMENTTYPE (EMPLOYMENTTYPENAME,EMPLOYMENTTYPECODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from GRADE";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into GRADE (GRADENAME,GRADECODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from TEAM";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into TEAM (TEAMNAME,TEAMCODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from Designations";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into Designations (DesignationsName,DesignationCode) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    // ntext and varbinary(max) are the SQL Server types chosen for the string and
                    // binary command parameters.
                    strQuery = "alter table devicecommands Add HDeviceCommand nvarchar(400),cmd_param varbinary(max),CmdParmStr ntext";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MasterSettings Add IsCheckManagerLogin int";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");

                    #endregion
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle takes the column list of ALTER TABLE ADD in parentheses. The unquoted
                    // upper-case names match Oracle's own upper-case folding of identifiers.
                    strQuery = "alter table MASTERSETTINGS ADD (CHECKLATPINGSHARED Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MASTERSETTINGS ADD (ISCREDITLEAVEATLOGIN Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // Oracle has no auto-increment column type here, so each new table is followed
                    // by a BEFORE INSERT trigger that fills its id.
                    strQuery = "create table DEVICEGROUPS(DEVICEGROUPID NUMBER(10,0),DEVICEGROUPNAME VARCHAR2(50),DESCRIPTION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // The trigger fires only when the inserted id is NULL and sets it to the
                    // current maximum plus one, with NVL turning an empty table's NULL maximum
                    // into 0. An empty table's first row gets id 1, and a table holding ids 1, 2
                    // and 5 gives the next row 6. The table name is quoted, so it must be the
                    // exact upper-case name that Oracle stored for the unquoted CREATE TABLE.
                    strQuery = "CREATE OR REPLACE TRIGGER  \"TGR_DEVICEGROUPS\"  BEFORE INSERT ON \"DEVICEGROUPS\" FOR EACH ROW " +
                    " WHEN (NEW.DEVICEGROUPID IS NULL) BEGIN SELECT (SELECT NVL(MAX(DEVICEGROUPID),0)+1 " +
                    " FROM DEVICEGROUPS) INTO :NEW.DEVICEGROUPID FROM " +
                    "  DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table EMPLOYMENTTYPE(EMPLOYMENTTYPEID NUMBER(10,0), EMPLOYMENTTYPENAME VARCHAR2(255) , EMPLOYMENTTYPECODE VARCHAR2(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYMENTTYPE\"  BEFORE INSERT ON \"EMPLOYMENTTYPE\" FOR EACH ROW " +
                    " WHEN (NEW.EMPLOYMENTTYPEID IS NULL) BEGIN SELECT (SELECT NVL(MAX(EMPLOYMENTTYPEID),0)+1 " +
                    " FROM EMPLOYMENTTYPE) INTO :NEW.EMPLOYMENTTYPEID FROM " +
                    "  DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table GRADE(GRADEID NUMBER(10,0), GRADENAME VARCHAR2(255) , GRADECODE VARCHAR2(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "CREATE OR REPLACE TRIGGER  \"TGR_GRADE\"  BEFORE INSERT ON \"GRADE\" FOR EACH ROW " +
                    " WHEN (NEW.GRADEID IS NULL) BEGIN SELECT (SELECT NVL(MAX(GRADEID),0)+1 " +
                    " FROM GRADE) INTO :NEW.GRADEID FROM " +
                    "  DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table TEAM(TEAMID NUMBER(10,0), TEAMNAME VARCHAR2(255) , TEAMCODE VARCHAR2(255)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "CREATE OR REPLACE TRIGGER  \"TGR_TEAM\"  BEFORE INSERT ON \"TEAM\" FOR EACH ROW " +
                    " WHEN (NEW.TEAMID IS NULL) BEGIN SELECT (SELECT NVL(MAX(TEAMID),0)+1 " +
                    " FROM TEAM) INTO :NEW.TEAMID FROM " +
                    "  DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "create table Designations(DesignationId NUMBER(10,0), DesignationsName VARCHAR2(255) , DesignationCode VARCHAR2(255), NormalNoticePeriodRequired number(10) , ProbationNoticePeriodRequired number(10)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "CREATE OR REPLACE TRIGGER  \"TGR_Designations\"  BEFORE INSERT ON \"DESIGNATIONS\" FOR EACH ROW " +
                    " WHEN (NEW.DesignationId IS NULL) BEGIN SELECT (SELECT NVL(MAX(DesignationId),0)+1 " +
                    " FROM Designations) INTO :NEW.DesignationId FROM " +
                    "  DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // The seed inserts omit the id, so they rely on the triggers created above.
                    // That is why they must run after all the CREATE OR REPLACE TRIGGER
                    // statements.
                    strQuery = "select count(*) from EMPLOYMENTTYPE";
                    int f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into EMPLOYMENTTYPE (EMPLOYMENTTYPENAME,EMPLOYMENTTYPECODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from GRADE";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into GRADE (GRADENAME,GRADECODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from TEAM";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into TEAM (TEAMNAME,TEAMCODE) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    strQuery = "select count(*) from Designations";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into Designations (DesignationsName,DesignationCode) values ('None','None')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    // On Oracle the DeviceGroups default row is checked last rather than first. It
                    // still follows its trigger, so the row receives DEVICEGROUPID 1 when the
                    // table is empty.
                    strQuery = "select count(*) from DeviceGroups";
                    f1 = eTime_ExecuteScalarInt(strQuery, "");
                    if (f1 == 0)
                    {
                        strQuery = "Insert into DeviceGroups (DeviceGroupName,Description) values ('DefaultGroup','DefaultGroup')";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    // CMD_PARAM is LONG RAW and CmdParmStr is capped at 4000 characters, which is
                    // the VARCHAR2 size this branch uses for long text.
                    strQuery = "alter table DEVICECOMMANDS ADD (HDEVICECOMMAND VARCHAR2(400),CMD_PARAM LONG RAW,CmdParmStr VARCHAR2(4000))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MASTERSETTINGS ADD (ISCHECKMANAGERLOGIN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // LIVEUSERSINDEVICE is created only on Oracle in this step. Its id is filled
                    // by the trigger that follows, in the same way as the other tables.
                    strQuery = "create table LIVEUSERSINDEVICE(\tLIVEUSERSINDEVICEID NUMBER(10,0)  ,\tIDD VARCHAR2(50) ,\tNAME VARCHAR2(50) ,\tPASSD VARCHAR2(50) ,\tDEPTID VARCHAR2(50) ,\tGROUP_ID VARCHAR2(50) ,\tCARDID VARCHAR2(50) ,\tIS_ADMIN VARCHAR2(50) ,\tFINGERSIGN VARCHAR2(50) ,\tDEVICEID  NUMBER(10,0) ,\tSERIALNUMBER VARCHAR2(50) ,\tISFACE VARCHAR2(50) ,\tVALIDFROMDATE DATE ,\tVALIDTODATE DATE )";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "CREATE OR REPLACE TRIGGER  \"TGR_LIVEUSERSINDEVICE\"  BEFORE INSERT ON \"LIVEUSERSINDEVICE\" FOR EACH ROW " +
                    " WHEN (NEW.LIVEUSERSINDEVICEID IS NULL) BEGIN SELECT (SELECT NVL(MAX(LIVEUSERSINDEVICEID),0)+1 " +
                    " FROM LIVEUSERSINDEVICE) INTO :NEW.LIVEUSERSINDEVICEID FROM " +
                    "  DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                }
                // Runs after every branch has created the master tables and seeded their default
                // rows, and before the version bump. If an exception escapes from here, the stored
                // version stays at 9.9 and the whole step runs again next time.
                MigRateMatserValues();
                // The UPDATE has no WHERE clause, so every MasterSettings row receives the new
                // version.
                strQuery = "Update MasterSettings set Version='Smart Office Suite 10.0'";
                eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                // Updating the caller's object through ref keeps memory in step with the database,
                // so a version check made later in the same call chain sees 10.0.
                objMasterDetail.Version = "Smart Office Suite 10.0";
                #endregion
            }
            // The empty string is the only value either step returns, whether it upgraded the
            // database or skipped it.
            return "";

        }
        /// <summary>
        /// Upgrades a 10.0 database to 10.1 and always returns an empty string. It widens
        /// DeviceCommands and UsersFP with numbered parameter and fingerprint columns and adds
        /// actual-hours columns to attendance logs, including the monthly log tables for SQL Server
        /// and Oracle. It then adds further settings and payroll columns, refreshes codes through
        /// SettingsDAL and writes version 10.1.
        /// </summary>
        private string OfficueSuite100to101(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strQuery = string.Empty;
            DataTable dtNew;
            DataTable dtRenew;
            DataTable dtDevice;

            // Same substring gating as the 9.9 step. Only a version containing "Smart Office Suite
            // 10.0", such as the value OfficueSuite99to100 has just written, enters this block.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.0"))
            {
                #region Updateing database to version 10.1
                dtNew = new DataTable();
                dtRenew = new DataTable();
                dtDevice = new DataTable();

                // The Access branch also re-issues some ALTER statements from the 9.9 step, such
                // as CheckLatPingShared and LastPayrollProcessDate, so it relies on how
                // eTime_ExecuteNonQueryWithTryCatch handles a column that already exists.
                if (DatabaseType == "MS Access")
                {
                    strQuery = "alter table MasterSettings Add CheckLatPingShared int";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add LastPayrollProcessDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table DeviceCommands Add LastPayrollProcessDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // Access and SQL Server add CmdParmStr1 to CmdParmStr21 and FingerPrint1 to
                    // FingerPrint12. The Oracle branch adds the same 21 command columns but
                    // FINGERPRINT1 to FINGERPRINT21.
                    strQuery = "alter table devicecommands Add CmdParmStr1 Text,CmdParmStr2 Text,CmdParmStr3 Text,CmdParmStr4 Text,CmdParmStr5 Text,CmdParmStr6 Text,CmdParmStr7 Text,CmdParmStr8 Text,CmdParmStr9 Text,CmdParmStr10 Text,CmdParmStr11 Text,CmdParmStr12 Text,CmdParmStr13 Text,CmdParmStr14 Text,CmdParmStr15 Text,CmdParmStr16 Text,CmdParmStr17 Text,CmdParmStr18 Text,CmdParmStr19 Text,CmdParmStr20 Text,CmdParmStr21 Text";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table UsersFP Add FingerPrint1 Text,FingerPrint2 Text,FingerPrint3 Text,FingerPrint4 Text,FingerPrint5 Text,FingerPrint6 Text,FingerPrint7 Text,FingerPrint8 Text,FingerPrint9 Text,FingerPrint10 Text,FingerPrint11 Text,FingerPrint12 Text";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MasterSettings Add EDDetails Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table attendancelogs Add ActualHourInTime Text(50),ActualHourOutTime Text(50),ActualHourWorked Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table Proll_Form24QChallanSettings Add GstNumber Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EmployerDecimalESIAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");

                }
                else if (DatabaseType == "SQL Server")
                {
                    // The composite index covers SerialNumber, then Title, then CreationDate, in
                    // that order. It serves lookups that filter on the serial number first.
                    strQuery = "CREATE NONCLUSTERED INDEX IX_SerialNumber_Title_CreationDate ON dbo.DeviceCommands(SerialNumber ASC,Title ASC,CreationDate asc)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add LastPayrollProcessDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table devicecommands Add CmdParmStr1 ntext,CmdParmStr2 ntext,CmdParmStr3 ntext,CmdParmStr4 ntext,CmdParmStr5 ntext,CmdParmStr6 ntext,CmdParmStr7 ntext,CmdParmStr8 ntext,CmdParmStr9 ntext,CmdParmStr10 ntext,CmdParmStr11 ntext,CmdParmStr12 ntext,CmdParmStr13 ntext,CmdParmStr14 ntext,CmdParmStr15 ntext,CmdParmStr16 ntext,CmdParmStr17 ntext,CmdParmStr18 ntext,CmdParmStr19 ntext,CmdParmStr20 ntext,CmdParmStr21 ntext";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table UsersFP Add FingerPrint1 ntext,FingerPrint2 ntext,FingerPrint3 ntext,FingerPrint4 ntext,FingerPrint5 ntext,FingerPrint6 ntext,FingerPrint7 ntext,FingerPrint8 ntext,FingerPrint9 ntext,FingerPrint10 ntext,FingerPrint11 ntext,FingerPrint12 ntext";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MasterSettings Add EDDetails varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table Proll_Form24QChallanSettings Add GstNumber varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table attendancelogs Add ActualHourInTime varchar(50),ActualHourOutTime varchar(50),ActualHourWorked varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // Alters the current month's log table and the five months before it. The loop
                    // starts at the current moment minus five months and steps one month until it
                    // passes now, which gives six iterations. AddMonths clamps the day, for
                    // example 31 to 30, so the last value still falls on or before now and that
                    // month is included.
                    for (DateTime dt = System.DateTime.Now.AddMonths(-5); dt <= DateTime.Now; dt = dt.AddMonths(1))
                    {
                        // The month is not zero-padded. In month 3 the loop touches
                        // AttendanceLogs_10, _11 and _12 of the previous year and
                        // AttendanceLogs_1, _2 and _3 of the current year, each followed by "_"
                        // and its four-digit year.
                        string TableName = "AttendanceLogs_" + dt.Month + "_" + dt.Year;
                        strQuery = "alter table " + TableName + " Add ActualHourInTime varchar(50),ActualHourOutTime varchar(50),ActualHourWorked varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                    // Decimal(12,2) holds at most ten digits before the point and rounds to two
                    // after it. Access stores the same column as float.
                    strQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EmployerDecimalESIAmount Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");

                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    strQuery = "alter table MASTERSETTINGS ADD (CHECKLATPINGSHARED Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // Each of the 21 command parameter columns is a VARCHAR2(4000).
                    strQuery = "alter table DEVICECOMMANDS ADD (CMDPARMSTR1 VARCHAR2(4000),CMDPARMSTR2 VARCHAR2(4000),CMDPARMSTR3 VARCHAR2(4000),CMDPARMSTR4 VARCHAR2(4000),CMDPARMSTR5 VARCHAR2(4000),CMDPARMSTR6 VARCHAR2(4000),CMDPARMSTR7 VARCHAR2(4000),CMDPARMSTR8 VARCHAR2(4000),CMDPARMSTR9 VARCHAR2(4000),CMDPARMSTR10 VARCHAR2(4000),CMDPARMSTR11 VARCHAR2(4000),CMDPARMSTR12 VARCHAR2(4000),CMDPARMSTR13 VARCHAR2(4000),CMDPARMSTR14 VARCHAR2(4000),CMDPARMSTR15 VARCHAR2(4000),CMDPARMSTR16 VARCHAR2(4000),CMDPARMSTR17 VARCHAR2(4000),CMDPARMSTR18 VARCHAR2(4000),CMDPARMSTR19 VARCHAR2(4000),CMDPARMSTR20 VARCHAR2(4000),CMDPARMSTR21 VARCHAR2(4000))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table USERSFP ADD (FINGERPRINT1 VARCHAR2(4000),FINGERPRINT2 VARCHAR2(4000),FINGERPRINT3 VARCHAR2(4000),FINGERPRINT4 VARCHAR2(4000),FINGERPRINT5 VARCHAR2(4000),FINGERPRINT6 VARCHAR2(4000),FINGERPRINT7 VARCHAR2(4000),FINGERPRINT8 VARCHAR2(4000),FINGERPRINT9 VARCHAR2(4000),FINGERPRINT10 VARCHAR2(4000),FINGERPRINT11 VARCHAR2(4000),FINGERPRINT12 VARCHAR2(4000),FINGERPRINT13 VARCHAR2(4000),FINGERPRINT14 VARCHAR2(4000),FINGERPRINT15 VARCHAR2(4000),FINGERPRINT16 VARCHAR2(4000),FINGERPRINT17 VARCHAR2(4000),FINGERPRINT18 VARCHAR2(4000),FINGERPRINT19 VARCHAR2(4000),FINGERPRINT20 VARCHAR2(4000),FINGERPRINT21 VARCHAR2(4000))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table MASTERSETTINGS ADD (EDDETAILS VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    strQuery = "alter table ATTENDANCELOGS ADD (ACTUALHOURINTIME VARCHAR2(50),ACTUALHOUROUTTIME VARCHAR2(50),ACTUALHOURWORKED VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    // The same six-month loop as in the SQL Server branch, with Oracle's
                    // parenthesised ADD syntax and an upper-cased table name.
                    for (DateTime dt = System.DateTime.Now.AddMonths(-5); dt <= DateTime.Now; dt = dt.AddMonths(1))
                    {
                        string TableName = "AttendanceLogs_" + dt.Month + "_" + dt.Year;
                        strQuery = "alter table " + TableName.ToUpper() + " ADD (ACTUALHOURINTIME VARCHAR2(50),ACTUALHOUROUTTIME VARCHAR2(50),ACTUALHOURWORKED VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                    }
                }
                // The SettingsDAL is built on the same tenant context and session user as this
                // object. Its update therefore works against the database that has just been
                // altered, and it runs before the version is raised.
                SettingsDAL set1 = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                set1.UpdateStringCodeAndNumericCode();
                // Rewrites the version in every MasterSettings row. This happens only after all of
                // this step's statements have been issued.
                strQuery = "Update MasterSettings set Version='Smart Office Suite 10.1'";
                eTime_ExecuteNonQueryWithTryCatch(strQuery, "");
                // Keeps the caller's MasterDetail in step with the database, as at the end of the
                // 9.9 step.
                objMasterDetail.Version = "Smart Office Suite 10.1";
                #endregion

            }
            return "";

        }

        /// <summary>
        /// Moves the free-text masters kept on employees and devices (location, designation,
        /// grade, team, employment type) into their master tables.
        /// </summary>
        private void MigRateMatserValues()
        {
            // Delegates to EmployeeDAL, built on this object's tenant context and session user.
            // The caller above places this after the master tables exist and hold their default
            // rows.
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            objEmployeeDAL.MigRateMatserValuesAfterUpdate();
        }
    }
}
