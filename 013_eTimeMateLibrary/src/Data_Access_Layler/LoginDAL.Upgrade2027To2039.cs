/*
 * Upgrades a tenant database's schema and seed data one release at a time, from Smart Office Suite
 * 20.27 to 20.39, with one private step per release. A step acts only when objMasterDetail.Version
 * contains its source version. It then runs SQL chosen by DatabaseType for MS Access, SQL Server
 * or Oracle, and writes the next version both to MasterSettings and to objMasterDetail through the
 * ref parameter. Each guard matches the version the previous step wrote, so calling the steps in
 * ascending order carries a 20.27 database to 20.39 in one pass. A database already past a step
 * skips it. Steps from 20.32 onward only advance the version.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Tenant database context. It is passed, together with objSessionSystemUser, to the
        /// SettingsDAL and AttendanceLogDAL objects built in the 20.28 to 20.29 step.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user handed to those DAL constructors alongside _tenantDbContext. Nothing else
        /// in this file reads it.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;


        /// <summary>
        /// Applies the 20.27 to 20.28 changes. Every branch creates the Roles and RolePermission
        /// tables and adds new MasterSettings flags. SQL Server and Oracle also add RoleId to
        /// SystemUsers and create DeviceTimeGroups with a Default row. SQL Server further adds
        /// permissions 413 to 420. Access and SQL Server add IsRecoveredInFullSettlement to both
        /// advance-payment detail tables.
        /// </summary>
        private string OfficueSuite2027to2028(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string qry = String.Empty;

            // The guard uses Contains, not equality, so any stored version text that includes this
            // string takes the step. A database at 20.28 or later does not match and is left
            // untouched.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.27"))
            {
                // MS Access and SQL Server are compared with exact case, but Oracle is compared
                // after ToLower, so "Oracle" and "ORACLE" both reach that branch. Any other value
                // makes no schema change, yet the version is still advanced below. A null
                // DatabaseType would throw at the ToLower call.
                if (DatabaseType == "MS Access")
                {
                    // AUTOINCREMENT is the Access counter type, so the database numbers the key
                    // and inserts need not supply it.
                    qry = "create table Proll_EmployeeNegativeSalary(EmployeeNegativeSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,\tPayrollMonth DateTime,\tEmployeeEarningAmount float,\tAdvancePremiumamount float)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table MASTERSETTINGS Add IsAutoAddEmployeeUpdate int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "create table Roles(RoleId AUTOINCREMENT Not Null Primary key,RoleName Text(50),Remarks Text(240))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "create table RolePermission(RolePermissionId AUTOINCREMENT Not Null Primary key,RoleId int,PermissionId int)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table PRoll_EmployeeAdvancePaymentDetails Add IsRecoveredInFullSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table PRoll_ActualEmployeeAdvancePaymentDetails Add IsRecoveredInFullSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "alter table proll_EmployeeTravelRequest Add MOT varchar(50),EstimatePrice Decimal(10,0),EstimateFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table MASTERSETTINGS Add IsAutoAddEmployeeUpdate int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table MASTERSETTINGS Add IsShowDeleteFromDB int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // Identity(1,1) numbers RoleId from 1 in steps of 1, so inserts leave the
                    // column out.
                    qry = "create table dbo.Roles(RoleId int Identity(1,1), RoleName varchar(50), Remarks varchar(500))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "create table dbo.RolePermission(RolePermissionId int Identity(1,1),RoleId int,PermissionId int)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table SystemUsers Add RoleId int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    // The create and the Default insert share one try with an empty catch. If
                    // eTime_ExecuteNonQuery throws on the create, for example because the table
                    // already exists, the insert is skipped. A repeated run therefore does not add
                    // a second Default row.
                    try
                    {
                        qry = "create table dbo.DeviceTimeGroups(DeviceTimeGroupId int IDENTITY(1,1) PRIMARY KEY,\tTimeGroupName varchar(50),\tPeriod1InTime varchar(50),\tPeriod1OutTime varchar(50),\tPeriod2InTime varchar(50),\tPeriod2OutTime varchar(50),\tPeriod3InTime varchar(50),\tPeriod3OutTime varchar(50),\tPeriod4InTime varchar(50),\tPeriod4OutTime varchar(50),\tPeriod5InTime varchar(50),\tPeriod5OutTime varchar(50),\tPeriod6InTime varchar(50),\tPeriod6OutTime varchar(50))";
                        eTime_ExecuteNonQuery(qry, "");
                        // The Default group spans 00:00 to 23:59 in all six period pairs.
                        qry = "INSERT INTO DeviceTimeGroups(TimeGroupName,Period1InTime,Period1OutTime,Period2InTime,Period2OutTime,Period3InTime,Period3OutTime,Period4InTime,Period4OutTime,Period5InTime,Period5OutTime,Period6InTime,Period6OutTime) VALUES ('Default','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59')";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    catch { }

                    // Each permission is inserted only when a count of its PermissionId returns 0.
                    // Rows already present keep their text and parent, and no duplicate id is
                    // written.
                    qry = "Select count(*) from Permissions where PermissionId=413";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        // Ids 413 to 415 are stored with ParentId 0, while 416 to 420 below all
                        // share ParentId 309.
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(413,'HRMS',0)";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    qry = "Select count(*) from Permissions where PermissionId=414";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(414,'SalesForce',0)";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    qry = "Select count(*) from Permissions where PermissionId=415";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(415,'EmployeeScreenCapture',0)";
                        eTime_ExecuteNonQuery(qry, "");
                    }

                    qry = "Select count(*) from Permissions where PermissionId=416";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(416,'ImportEmployeeCompleteDetails',309)";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    qry = "Select count(*) from Permissions where PermissionId=417";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(417,'ImportEmployeeSelectedDetails',309)";
                        eTime_ExecuteNonQuery(qry, "");
                    }

                    qry = "Select count(*) from Permissions where PermissionId=418";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(418,'ImportEmployeeShiftMonthWise',309)";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    qry = "Select count(*) from Permissions where PermissionId=419";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(419,'ImportHolidayList',309)";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    qry = "Select count(*) from Permissions where PermissionId=420";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(420,'ImportEmployeeOverrideAttendance',309)";
                        eTime_ExecuteNonQuery(qry, "");
                    }


                    qry = "alter table SystemUsers Add RoleId int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table PRoll_EmployeeAdvancePaymentDetails Add IsRecoveredInFullSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table PRoll_ActualEmployeeAdvancePaymentDetails Add IsRecoveredInFullSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }

                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle wraps added columns in parentheses and uses NUMBER(10,0) where the
                    // other branches use int.
                    qry = "alter table MASTERSETTINGS ADD (ISSHOWDELETEFROMDB NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");


                    qry = "alter table MASTERSETTINGS  ADD (ISREMARKSAPPLICABLE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table MASTERSETTINGS  ADD (ISAUTOADDEMPLOYEEUPDATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table SYSTEMUSERS  ADD (ROLEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "create table ROLES(ROLEID NUMBER(10,0) NOT NULL,ROLENAME VARCHAR2(50),REMARKS VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // Oracle tables here have no identity column, so this trigger fills ROLEID on
                    // insert when none is given. NVL turns the MAX of an empty table into 0, so
                    // the first row gets 1; a table whose highest id is 7 gives the next row 8.
                    // The trigger must follow the create, because a trigger cannot be created on a
                    // table that does not exist.
                    qry = "CREATE OR REPLACE TRIGGER  \"TGR_ROLES\"  BEFORE INSERT ON \"ROLES\" FOR EACH ROW  WHEN (NEW.ROLEID IS NULL) BEGIN SELECT (SELECT NVL(MAX(ROLEID),0)+1  FROM ROLES) INTO :NEW.ROLEID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "create table ROLEPERMISSION(ROLEPERMISSIONID NUMBER(10,0) NOT NULL,ROLEID NUMBER(10,0),PERMISSIONID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // Same numbering rule as TGR_ROLES, applied to ROLEPERMISSIONID.
                    qry = "CREATE OR REPLACE TRIGGER  \"TGR_ROLEPERMISSION\"  BEFORE INSERT ON \"ROLEPERMISSION\" FOR EACH ROW  WHEN (NEW.ROLEPERMISSIONID IS NULL) BEGIN SELECT (SELECT NVL(MAX(ROLEPERMISSIONID),0)+1  FROM ROLEPERMISSION) INTO :NEW.ROLEPERMISSIONID FROM   DUAL; END;";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    try
                    {
                        // DEVICETIMEGROUPID is a primary key and so cannot be null. The trigger
                        // created next must exist before the Default insert, which supplies no id
                        // and would otherwise be rejected. The empty catch again skips the insert
                        // when the create throws.
                        qry = "create table DEVICETIMEGROUPS(DEVICETIMEGROUPID NUMBER(10,0) PRIMARY KEY,\tTIMEGROUPNAME VARCHAR2(50), PERIOD1INTIME VARCHAR2(50),\tPERIOD1OUTTIME VARCHAR2(50), PERIOD2INTIME VARCHAR2(50), PERIOD2OUTTIME VARCHAR2(50), PERIOD3INTIME VARCHAR2(50), PERIOD3OUTTIME VARCHAR2(50), PERIOD4INTIME VARCHAR2(50), PERIOD4OUTTIME VARCHAR2(50),\tPERIOD5INTIME VARCHAR2(50),\tPERIOD5OUTTIME VARCHAR2(50), PERIOD6INTIME VARCHAR2(50),PERIOD6OUTTIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(qry, "");
                        qry = "CREATE OR REPLACE TRIGGER  \"TGR_DEVICETIMEGROUPS\"  BEFORE insert on \"DEVICETIMEGROUPS\" for each row  WHEN (new.DEVICETIMEGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICETIMEGROUPID),0)+1  FROM DEVICETIMEGROUPS) INTO :new.DEVICETIMEGROUPID FROM   dual; end;";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "INSERT INTO DeviceTimeGroups(TimeGroupName,Period1InTime,Period1OutTime,Period2InTime,Period2OutTime,Period3InTime,Period3OutTime,Period4InTime,Period4OutTime,Period5InTime,Period5OutTime,Period6InTime,Period6OutTime) VALUES ('Default','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59','00:00','23:59')";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    catch { }

                }
                // Runs after whichever branch ran, even when none matched. It goes through
                // eTime_ExecuteNonQuery rather than the try-catch variant used for schema
                // statements. With no WHERE clause, every MasterSettings row receives the new
                // version.
                qry = "Update MasterSettings set Version='Smart Office Suite 20.28'";
                eTime_ExecuteNonQuery(qry, "");
                // Set only after the database write. Because objMasterDetail is passed by ref, the
                // next step's Contains guard sees 20.28 without rereading MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 20.28";
            }
            return "";
        }
        /// <summary>
        /// Applies the 20.28 to 20.29 changes. Every branch adds single-punch leave deduction
        /// columns to Categories and an IsActive flag to Locations. Access and SQL Server also add
        /// audit columns to PRoll_EmployeeAdvance and a mapped-field column to
        /// ParallelAttExportDetails. SQL Server further adds permission 421, may rewrite
        /// GeoFencingLicenseKey, ensures a 2022 TDS exemption row and calls
        /// UpdateNewFinancialYearValues.
        /// </summary>
        private string OfficueSuite2028to2029(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string qry = String.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 20.28"))
            {
                if (DatabaseType == "MS Access")
                {
                    qry = "alter table PRoll_EmployeeAdvance Add LastModifiedOn DateTime,LastModifiedBy Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table ParallelAttExportDetails add EmployeeCodeInDeviceMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table Categories add IsDeductLeaveWhenSinglePunch int,DeductSinglePunchLeaveDay Text(50),DeductSinglePunchLeaveType1 int,DeductSinglePunchLeaveType2 int,DeductSinglePunchLeaveType3 int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table Locations add IsActive int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    // Marks every existing location active right after the column is added, so
                    // rows that predate the column do not keep it empty.
                    qry = "Update Locations set IsActive =1";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }
                else if (DatabaseType == "SQL Server")
                {
                    // Same count-then-insert pattern as the earlier permissions, so an existing
                    // 421 row is kept as it is.
                    qry = "Select count(*) from Permissions where PermissionId=421";
                    if (eTime_ExecuteScalarInt(qry, "") == 0)
                    {
                        qry = "Insert into Permissions(PermissionId,Permission,ParentId) values(421,'EmployeeSalarySheet',105)";
                        eTime_ExecuteNonQuery(qry, "");
                    }
                    qry = "alter table PRoll_EmployeeAdvance Add LastModifiedOn DateTime,LastModifiedBy varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table ParallelAttExportDetails add EmployeeCodeInDeviceMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    // Built on the class's shared context and session user, and used only for the
                    // two reads in the condition below.
                    SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                    // The key is rewritten only when GetCloudApp returns true and the current
                    // GeoFencingLicenseKey is non-blank. A null, empty or whitespace-only key
                    // leaves the column as it is.
                    if (objSettingsDAL.GetCloudApp() && !String.IsNullOrWhiteSpace(objSettingsDAL.GetSettingsScaler("MasterSettings", "GeoFencingLicenseKey", "")))
                    {
                        qry = "Update mastersettings set  GeoFencingLicenseKey='GEOFENCING_LICENSE_KEY_PLACEHOLDER'";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    }

                    // This lookup selects an id rather than a count. The insert below runs only
                    // when the helper returns 0 for it. Because the name and year 2022 match what
                    // the insert writes, a row already present for 2022 is not added again.
                    qry = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80GG - Deduction for Rent Paid'  and EffectiveFinancialYear=2022";
                    if (eTime_ExecuteScalarIntWithTryCatch(qry, "") == 0)
                    {
                        // INSERT with a SELECT of literals writes one row, with 500000 in both
                        // SeprateExemptionLimit and MaxExemptionLimit and 0 for both percentage
                        // fields.
                        qry = @"INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80GG - Deduction for Rent Paid', 500000.00, 'L. Deduction for Rent Paid', '80GG_DeductionforRentPaid', 500000, 2022, 0, 0, 'Description6'";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    }
                    // Called with 2022 and 2021 after the 2022 exemption row has been ensured, on
                    // a DAL that shares this class's context and session user.
                    AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    objAttendanceLogDAL.UpdateNewFinancialYearValues(2022, 2021);

                    qry = "alter table Categories add IsDeductLeaveWhenSinglePunch int,DeductSinglePunchLeaveDay varchar(50),DeductSinglePunchLeaveType1 int,DeductSinglePunchLeaveType2 int,DeductSinglePunchLeaveType3 int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table Locations add IsActive int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "Update Locations set IsActive =1";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }

                else if (DatabaseType.ToLower() == "oracle")
                {
                    // The Oracle branch adds only Categories, MasterSettings and Locations
                    // columns; none of the SQL Server seed rows are written here.
                    qry = @"alter table CATEGORIES ADD (ISDEDUCTLEAVEWHENSINGLEPUNCH NUMBER(10,0),DEDUCTSINGLEPUNCHLEAVEDAY VARCHAR2(50),DEDUCTSINGLEPUNCHLEAVETYPE1 NUMBER(10,0),DEDUCTSINGLEPUNCHLEAVETYPE2 NUMBER(10,0),DEDUCTSINGLEPUNCHLEAVETYPE3 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table MASTERSETTINGS ADD (ISSHOWDELETEFROMDB NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table LOCATIONS ADD (ISACTIVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "Update Locations set IsActive =1";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }
                qry = "Update MasterSettings set Version='Smart Office Suite 20.29'";
                eTime_ExecuteNonQuery(qry, "");
                objMasterDetail.Version = "Smart Office Suite 20.29";
            }
            return "";
        }
        /// <summary>
        /// Applies the 20.29 to 20.30 changes. Every branch adds less-duration leave deduction
        /// columns to Categories, MajorVer and MinorVer to Devices, and IsAutoAddEmployeeUpdate to
        /// MasterSettings. Access and SQL Server also seed PRoll_PTGroupRate rows for PTGroupId 6
        /// and split the 2019 PRoll_ITSlab rows with Amount_Minium 0 by age. SQL Server
        /// additionally creates CreditEarnedLeaveHistory and adds FileName to
        /// proll_EmployeeMedical.
        /// </summary>
        private string OfficueSuite2029to2030(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string qry = String.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.29"))
            {
                if (DatabaseType == "MS Access")
                {
                    qry = "alter table Categories Add DeductLessDurationLeaveType1 int,DeductLessDurationLeaveType2 int,DeductLessDurationLeaveType3 int,IsDeductLeaveWhenLessDurarion int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table Devices Add MajorVer int,MinorVer int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // The count is taken before the two alters below but tested after them. Those
                    // alters do not touch PRoll_PTGroupRate, so n still reflects the table at the
                    // test. Any single row for group 6 effective 2022-04-01 blocks all four
                    // inserts.
                    qry = "Select count(*) from PRoll_PTGroupRate where PTGroupId=6 and EffectiveFrom='2022-04-01'";
                    int n = eTime_ExecuteScalarIntWithTryCatch(qry, "");

                    qry = "alter table Devices Add MajorVer int,MinorVer int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table MasterSettings Add IsAutoAddEmployeeUpdate int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    // Each gender gets two adjacent slabs: 0 to 12000 at PTRate 0, and 12001 to
                    // 5000000 at PTRate 200, four rows in all.
                    if (n == 0)
                    {
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','0','12000','0','Male','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','0','12000','0','Female','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','12001','5000000','200','Male','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','12001','5000000','200','Female','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    }

                    // The update must run before the inserts. It caps MaxAge at 60 on every 2019
                    // row with Amount_Minium 0, and the new rows also have Amount_Minium 0, so a
                    // later update would cut their MaxAge of 100 to 60 as well. Afterwards, the
                    // existing rows cover ages up to 60 and the new rows cover ages 61 to 100 with
                    // Amount_Maxium 300000.
                    qry = "update PRoll_ITSlab set maxage='60' where EffectiveFromFinancialYear=2019 and Amount_Minium=0";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2019',0,300000,0,'Male',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2019',0,300000,0,'Female',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }

                else if (DatabaseType == "SQL Server")
                {
                    qry = "alter table Categories Add DeductLessDurationLeaveType1 int,DeductLessDurationLeaveType2 int,DeductLessDurationLeaveType3 int,IsDeductLeaveWhenLessDurarion int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table Devices Add MajorVer int,MinorVer int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "alter table proll_EmployeeMedical Add FileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // TotalPresentDays is Decimal(10,0) and holds whole numbers only.
                    // LeaveCreditPerPresentDay keeps three decimals, for example 0.050.
                    qry = "create table dbo.CreditEarnedLeaveHistory(CreditEarnedLeaveHistoryId int Identity(1,1), EmployeeId int, TotalPresentDays Decimal(10,0), LeaveCreditPerPresentDay Decimal(10,3),PayrollMonth DateTime,Remarks varchar(50),UpdatedOn DateTime,UpdatedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "alter table MasterSettings Add IsAutoAddEmployeeUpdate int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "Select count(*) from PRoll_PTGroupRate where PTGroupId=6 and EffectiveFrom='2022-04-01'";

                    // Same guard as the Access branch: one existing row for group 6 on 2022-04-01
                    // skips all four inserts below.
                    if (eTime_ExecuteScalarIntWithTryCatch(qry, "") == 0)
                    {
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','0','12000','0','Male','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','0','12000','0','Female','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','12001','5000000','200','Male','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                        qry = "insert into PRoll_PTGroupRate(PTGroupId,EffectiveFrom,MiniumSlab,MaxiumSlab,PTRate,Gender,Description) values( '6','2022-04-01','12001','5000000','200','Female','')";
                        eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    }

                    // Same order rule as the Access branch: cap the existing 2019 rows at 60
                    // first, then add the 61 to 100 rows.
                    qry = "update PRoll_ITSlab set maxage='60' where EffectiveFromFinancialYear=2019 and Amount_Minium=0";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2019',0,300000,0,'Male',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2019',0,300000,0,'Female',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }

                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle receives only the column additions; no PRoll_PTGroupRate or
                    // PRoll_ITSlab rows are seeded in this branch.
                    qry = "alter table MASTERSETTINGS ADD (ISAUTOADDEMPLOYEEUPDATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = @"alter table CATEGORIES ADD (DEDUCTLESSDURATIONLEAVETYPE1 NUMBER(10,0),DEDUCTLESSDURATIONLEAVETYPE2 NUMBER(10,0),DEDUCTLESSDURATIONLEAVETYPE3 NUMBER(10,0),ISDEDUCTLEAVEWHENLESSDURARION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = @"alter table DEVICES ADD (MAJORVER NUMBER(10,0),MINORVER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }
                qry = "Update MasterSettings set Version='Smart Office Suite 20.30'";
                eTime_ExecuteNonQuery(qry, "");
                objMasterDetail.Version = "Smart Office Suite 20.30";
            }
            return "";
        }

        /// <summary>
        /// Applies the 20.30 to 20.31 changes. Access gets the Categories less-duration columns,
        /// Oracle gets IsAutoAddEmployeeUpdate, and SQL Server rebuilds the 2019 Female slab for
        /// ages 61 to 100.
        /// </summary>
        private string OfficueSuite2030to2031(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string qry = String.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 20.30"))
            {
                if (DatabaseType == "MS Access")
                {
                    qry = "alter table Categories Add DeductLessDurationLeaveType1 int,DeductLessDurationLeaveType2 int,DeductLessDurationLeaveType3 int,IsDeductLeaveWhenLessDurarion int";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                }
                else if (DatabaseType == "SQL Server")
                {

                    // The delete removes every matching 2019 Female row with MinAge 61, however
                    // many exist, and the insert adds one back. When both statements succeed,
                    // exactly one such row remains, with Amount_Maxium 300000 and MaxAge 100.
                    qry = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Amount_Minium=0 and Gender='Female' and MinAge=61";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2019',0,300000,0,'Female',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                }

                else if (DatabaseType.ToLower() == "oracle")
                {
                    qry = "alter table MASTERSETTINGS ADD (ISAUTOADDEMPLOYEEUPDATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }
                qry = "Update MasterSettings set Version='Smart Office Suite 20.31'";
                eTime_ExecuteNonQuery(qry, "");

                objMasterDetail.Version = "Smart Office Suite 20.31";
            }
            return "";
        }

        /// <summary>
        /// Applies the 20.31 to 20.32 changes. Access and SQL Server create
        /// Proll_EmployeeTDSCalculation. Access raises a 2021 slab bound. SQL Server also removes
        /// duplicate employee TDS exemptions and rebuilds the 2022 zero-minimum slabs. Oracle only
        /// adds IsAutoAddEmployeeUpdate.
        /// </summary>
        private string OfficueSuite2031to2032(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {

            string qry = String.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 20.31"))
            {
                if (DatabaseType == "MS Access")
                {
                    qry = "create table Proll_EmployeeTDSCalculation(EmployeeTDSCalculationId AUTOINCREMENT Not Null Primary key, EmployeeId int, FinancialYear int,Amount_Minium float,Amount_Maxium float,DeductionPercentage float,AmountOnTaxCalculated float,TotalTDSCalculated float)";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // Touches only 2021 rows with Amount_Minium 0 and MinAge 61, setting their
                    // upper bound to 300000 to match the 2019 and 2022 slabs for that age band.
                    qry = "update PRoll_ITSlab set Amount_Maxium=300000 where EffectiveFromFinancialYear=2021 and Amount_Minium=0.00  and MinAge=61";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }

                else if (DatabaseType == "SQL Server")
                {
                    // The amount and percentage columns are Decimal(10,0) and hold whole numbers
                    // only.
                    qry = "create table dbo.Proll_EmployeeTDSCalculation(EmployeeTDSCalculationId int Identity(1,1), EmployeeId int, FinancialYear int,Amount_Minium Decimal(10,0),Amount_Maxium Decimal(10,0),DeductionPercentage Decimal(10,0),AmountOnTaxCalculated Decimal(10,0),TotalTDSCalculated Decimal(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // Keeps one row per EmployeeId, FinancialYear and TDSExemptionId: the one with
                    // the highest id. For example, rows 5, 9 and 12 for the same triple leave only
                    // 12.
                    qry = @"Delete FROM PRoll_EmployeeTDSExemption    WHERE EmployeeTDSExemptionId NOT IN (SELECT MAX(EmployeeTDSExemptionId) AS MaxRecordID  FROM PRoll_EmployeeTDSExemption GROUP BY EmployeeId,FinancialYear,TDSExemptionId);";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                    // Delete-then-insert rebuilds the 2022 zero-minimum slabs whatever existed
                    // before. Each gender ends with two rows: ages 0 to 60 up to 250000, and 61 to
                    // 100 up to 300000.
                    qry = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2022 and Amount_Minium=0";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2022',0,300000,0,'Female',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2022',0,300000,0,'Male',61,100";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2022',0,250000,0,'Female',0,60";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                    qry = "insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) select '2022',0,250000,0,'Male',0,60";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");

                }

                else if (DatabaseType.ToLower() == "oracle")
                {
                    qry = "alter table MASTERSETTINGS ADD (ISAUTOADDEMPLOYEEUPDATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(qry, "");
                }
                qry = "Update MasterSettings set Version='Smart Office Suite 20.32'";
                eTime_ExecuteNonQuery(qry, "");
                objMasterDetail.Version = "Smart Office Suite 20.32";
            }
            return "";
        }



        /// <summary>
        /// Moves a database at 20.32 to 20.33. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2032to2033(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Unlike the earlier steps, DatabaseType is not consulted here, so this step behaves
            // the same for Access, SQL Server, Oracle or any other value.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.32"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.33'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.33";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.33 to 20.34. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2033to2034(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.33"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.34'";
                // The stored row is written before the in-memory Version. If the call throws,
                // objMasterDetail keeps 20.33, matching the unchanged database.
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.34";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.34 to 20.35. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2034to2035(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Worked example: a stored 20.34 skips the 20.32 and 20.33 steps, matches here and
            // leaves 20.35, which the next step then matches in the same pass.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.34"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.35'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.35";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.35 to 20.36. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2035to2036(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.35"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.36'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.36";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.36 to 20.37. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2036to2037(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // A database already at 20.37 or later fails this Contains test and passes through
            // with neither MasterSettings nor objMasterDetail changed.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.36"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.37'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.37";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.37 to 20.38. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2037to2038(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.37"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.38'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.38";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.38 to 20.39. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2038to2039(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // This is the last step. It leaves Version at 20.39, which no guard in this class
            // matches, so running the chain again changes nothing.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.38"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.39'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.39";
            }
            return "";
        }
    }
}
