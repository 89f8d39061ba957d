/*
 * Upgrades a tenant database's schema and settings one release at a time, from Smart Office Suite
 * 9.4 up to 9.9, as part of the LoginDAL partial class. Each private step reads the version held
 * in the MasterDetail passed by ref and acts only when that text contains its starting version. It
 * ends by writing the next version both to MasterSettings and back into the same object. Because
 * each step tests the object the previous one updated, calling the steps in ascending order
 * carries a 9.4 database through every release in one pass, and a database already past a step
 * skips it. The 9.4 to 9.5 step holds all the real work: one SQL batch per dialect chosen by
 * DatabaseGlobal.DatabaseType, then location data migration through EmployeeDAL and DeviceDAL
 * using the inherited _tenantDbContext and objSessionSystemUser.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Chooses one of three SQL batches by comparing DatabaseGlobal.DatabaseType. "MS Access"
        /// and "SQL Server" are matched exactly and case-sensitively, while Oracle is matched after
        /// ToLower, so "Oracle" and "ORACLE" both qualify. A type that matches no branch runs no
        /// schema statements, yet the location migration and the version update below still run, so
        /// such a database is still stamped 9.5.
        /// </summary>
        private string OfficueSuite94to95(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {

            string _sqlString = string.Empty;
            // The test is a substring match on the in-memory version, not a fresh read of
            // MasterSettings. On any value that does not contain the 9.4 text, the method touches
            // nothing and returns an empty string, so it can be called on a database at any
            // version.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.4"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Adding the column and setting it to 1 share one try. If the ALTER throws, as
                    // when the column is already there, control jumps to the empty catch and the
                    // Update is skipped. Only the run that creates the column sets its starting
                    // value; later runs leave stored values as they are.
                    try
                    {
                        _sqlString = "alter table MasterSettings Add IsCheckDeviceAuth int";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update MasterSettings set IsCheckDeviceAuth =1";
                        eTime_ExecuteNonQuery(_sqlString);

                    }
                    catch (Exception ex)
                    {

                    }
                    // From here most statements go one at a time through
                    // eTime_ExecuteNonQueryWithTryCatch and are not grouped with a follow-up
                    // statement, so no result here decides whether the next one runs. The Access
                    // dialect shows in the types: Text(n) for strings, int for flags, float for
                    // amounts and AutoIncrement for generated keys.
                    _sqlString = "alter table MasterSettings Add IsShowMonthlyCustomReport4 int,IsShowMonthlyCustomReport5 int,MonthlyCustomizeReport4Name Text(50),MonthlyCustomizeReport5Name Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // The table has to exist before the IsFace and validity-date ALTERs on
                    // LiveUsersInDevice further down, so this create stays ahead of them.
                    _sqlString = "create table LiveUsersInDevice (LiveUsersInDeviceId AutoIncrement Not Null, idd Text(50), name Text(50), passd Text(50), deptid Text(50), group_id Text(50), cardid Text(50), is_admin Text(50), fingersign Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings Add APIPrivateKey Text(240),DomainName Text(240),APIId Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Holidays Add IsConsiderForCompOff int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // Same first-run pattern as the IsCheckDeviceAuth block: FVU_Version receives
                    // '5.9' only in the run that adds the column. If the column already exists,
                    // the ALTER throws and the Update is skipped.
                    try
                    {
                        _sqlString = "alter table PRoll_MasterCompany Add FVU_Version Text(50)";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update PRoll_MasterCompany set FVU_Version ='5.9'";
                        eTime_ExecuteNonQuery(_sqlString);
                    }
                    catch (Exception ex)
                    {
                    }
                    _sqlString = "alter table PRoll_SalaryStructureHeads Add IsBonus int,IsExGratia int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // The IsShowLiveUsers column added here is filled with 1 by the unconditional
                    // update further down, which must stay after this ALTER.
                    _sqlString = "alter table MasterSettings Add IsShowLiveUsers int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LiveUsersInDevice Add IsFace Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Companies Add AccountNo Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Devices gain both a single CategoryId and a CategoryIds text of up to 240
                    // characters.
                    _sqlString = "alter table Devices Add CategoryId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add CategoryIds Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add DepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Creates the day-wise production table with EmployeeId among its columns. The
                    // composite index near the end of this branch is built on its EmployeeId,
                    // AttendanceDate and SalaryHeadId.
                    _sqlString = "create table proll_EarnedDayWiseProduction (EarnedDayWiseProductionId AutoIncrement Not Null, CompanyId int,EmployeeId int,DepartmentId int, SalaryHeadId int,AttendanceDate Datetime,Amount float,ProducedUnit float)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "create table proll_CompanyDepartmentDailyWage (CompanyDepartmentDailyWageId AutoIncrement Not Null, CompanyId int,DepartmentId int, SalaryHeadId int,IsFixWage int,Amount float,EffectiveFrom DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Six fixed daily wage columns per employee. In this branch amounts are float,
                    // where the SQL Server branch uses Decimal(10,2).
                    _sqlString = "alter table Employees Add DailyWage1 float,DailyWage2 float,DailyWage3 float,DailyWage4 float,DailyWage5 float,DailyWage6 float";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Proll_DayWiseProductionUnit Add CompanyId int,DepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table PRoll_SalaryStructureHeads Add IsValidateTheoriticalPayrollProcess int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings Add IsAddUserInDeviceByLocation int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table PRoll_AdditionalEarning Add  IsBonus int,IsExgratia int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table PRoll_AdditionalDeductions Add  IsFine int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // These three flags are later set to 1 by the one-time Update that is tied to
                    // adding IsShowSupervisor.
                    _sqlString = "alter table MasterSettings Add IsClockInClockOutAutoApproved int,IsRejectBlankLocation int,IsValidateIMEI int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Employees Add  IsIgnoreIMEIValidation int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Runs on every pass through this step, not only when the column is new, and
                    // sets IsShowLiveUsers to 1 on every MasterSettings row.
                    _sqlString = "update mastersettings set IsShowLiveUsers=1";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // NumericCode is widened to long in both Employees and EmployeesAudit, so the
                    // table and its audit copy keep the same type.
                    _sqlString = "alter table Employees ALTER COLUMN NumericCode long";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table EmployeesAudit ALTER COLUMN NumericCode long";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Unlike permission 331 below, 330 is inserted without first counting existing
                    // rows. What a repeat run does therefore depends on how Permissions treats a
                    // second row with the same PermissionId.
                    _sqlString = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (330,'Daily Detail Report For Manager',0)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table proll_mastercompany Add BonusSalaryHeadId int,OverTimeSalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // Unlike the other creates in this branch, these two tables declare their
                    // AutoIncrement key as Primary key.
                    _sqlString = "  create table PRoll_CompanyPolicy(CompanyPolicyId AUTOINCREMENT Not Null Primary key,  CompanyPolicyName Text(200),Description Text(200),AttachedfilePath Text(240))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "  create table PRoll_CompanyForms(CompanyFormId AUTOINCREMENT Not Null Primary key,  CompanyFormType Text(200),CompanyFormName Text(200),CompanyFormDescription Text(240),AttachedfilePath Text(240))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


                    _sqlString = "alter table MasterSettings Add IsValidateLoginName int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add UserCount int,FPCount int,AttLogsCount int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // EmployeesBio and LiveUsersInDevice both receive the same ValidFromDate and
                    // ValidToDate pair.
                    _sqlString = "alter table EmployeesBio Add ValidFromDate DateTime,ValidToDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Departments Add DepartmenteMail Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LiveUsersInDevice Add ValidFromDate DateTime,ValidToDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // The Update sets three flags to 1 only in the run whose ALTER adds
                    // IsShowSupervisor, so adding that column acts as the one-time trigger. It
                    // relies on IsCheckDeviceAuth, IsValidateIMEI and
                    // IsClockInClockOutAutoApproved already existing. Moved above the ALTERs that
                    // add them, the Update would fail inside this try and never take effect.
                    try
                    {
                        _sqlString = "alter table MasterSettings Add IsShowSupervisor int";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update MasterSettings set IsCheckDeviceAuth =1,IsValidateIMEI=1,IsClockInClockOutAutoApproved=1";
                        eTime_ExecuteNonQuery(_sqlString);
                    }
                    catch (Exception ex)
                    {
                    }


                    // eTime_ExecuteScalarInt returns the row count, and the insert runs only when
                    // it is 0. A repeat run therefore does not add a second 331 row.
                    _sqlString = "select count(*) from Permissions where PermissionId=331";
                    if (eTime_ExecuteScalarInt(_sqlString) == 0)
                    {
                        _sqlString = "INSERT INTO Permissions(PermissionId,Permission,ParentId) Values (331,'Bulk Device User Deletion',0)";
                        eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    }

                    _sqlString = "alter table Employees ALTER COLUMN NumericCode long";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table SystemUsers ADD IsManager int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Runs right after the column is added, so existing users get 0 instead of
                    // null. Rows that already hold a value from an earlier run keep it.
                    _sqlString = "update SYSTEMUSERS set ISMANAGER=0 where ISMANAGER is null";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Employees ALTER COLUMN NumericCode long";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings ADD IsBackgroundLeaveLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add COLUMN FirmwareVersion Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table leavetypes Add IsCheckCarryApplyLeave int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table EmployeeShift Add LastModifiedDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Locations Add LeaveApprovalWorkFlowId int, OdApprovalWorkFlowId int, AttRegularizeApprovalWorkFlowId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


                    _sqlString = "alter table proll_EarnedDayWiseProduction Add EmployeeId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // PresentDay is float here and Decimal(10,2) in the SQL Server branch.
                    _sqlString = "alter table proll_EarnedDayWiseProduction Add PresentDay float";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // The index orders lookups by employee, then date, then salary head. It needs
                    // the table and all three columns in place, so it comes after the create and
                    // the ALTERs.
                    _sqlString = "CREATE INDEX IX_EmpId_AtteDate_HeadId ON proll_EarnedDayWiseProduction(EmployeeId ASC,AttendanceDate ASC,SalaryHeadId asc)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // In this branch the permission check runs last, after every schema statement.
                    // The SQL Server branch calls it partway through.
                    CheckPermissionRowsVersion94To95();
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // SQL Server counterpart of the Access batch: varchar replaces Text,
                    // Identity(1,1) replaces AutoIncrement, Decimal replaces float, and new tables
                    // are created in the dbo schema.
                    try
                    {
                        _sqlString = "alter table MasterSettings Add IsCheckDeviceAuth int";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update MasterSettings set IsCheckDeviceAuth =1";
                        eTime_ExecuteNonQuery(_sqlString);
                    }
                    catch (Exception ex)
                    {

                    }
                    _sqlString = "alter table MasterSettings Add APIPrivateKey varchar(240),DomainName varchar(240),APIId varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // This form of the table also carries DeviceId and SerialNumber columns.
                    _sqlString = "create table dbo.LiveUsersInDevice (LiveUsersInDeviceId int Identity(1,1), idd varchar(50), name varchar(50), passd varchar(50), deptid varchar(50), group_id varchar(50), cardid varchar(50), is_admin varchar(50), fingersign varchar(50),DeviceId int,SerialNumber varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Holidays Add IsConsiderForCompOff int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings Add IsShowMonthlyCustomReport4 int,IsShowMonthlyCustomReport5 int,MonthlyCustomizeReport4Name varchar(50),MonthlyCustomizeReport5Name varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    try
                    {
                        _sqlString = "alter table PRoll_MasterCompany Add FVU_Version varchar(50)";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update PRoll_MasterCompany set FVU_Version ='5.9'";
                        eTime_ExecuteNonQuery(_sqlString);
                    }
                    catch (Exception ex)
                    {
                    }
                    _sqlString = "alter table PRoll_SalaryStructureHeads Add IsBonus int,IsExGratia int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings Add IsShowLiveUsers int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LiveUsersInDevice Add IsFace varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Companies Add AccountNo varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add CategoryId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add DepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add CategoryIds varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Employees Add DailyWage1 Decimal(10,2),DailyWage2 Decimal(10,2),DailyWage3 Decimal(10,2),DailyWage4 Decimal(10,2),DailyWage5 Decimal(10,2),DailyWage6 Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "create table dbo.proll_CompanyDepartmentDailyWage (CompanyDepartmentDailyWageId int Identity(1,1), CompanyId int,DepartmentId int, SalaryHeadId int,IsFixWage int,Amount Decimal(10,2),EffectiveFrom DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Proll_DayWiseProductionUnit Add CompanyId int,DepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table PRoll_SalaryStructureHeads Add IsValidateTheoriticalPayrollProcess int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings Add IsAddUserInDeviceByLocation int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Widens the audit Command column to 3500 Unicode characters. This statement
                    // appears only in the SQL Server branch.
                    _sqlString = "alter table AuditLogDetails ALTER COLUMN Command NVARCHAR(3500)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table PRoll_AdditionalEarning Add  IsBonus int,IsExgratia int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table PRoll_AdditionalDeductions Add  IsFine int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings Add IsClockInClockOutAutoApproved int,IsRejectBlankLocation int,IsValidateIMEI int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "update mastersettings set IsShowLiveUsers=1";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Employees Add  IsIgnoreIMEIValidation int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // bigint is SQL Server's 64-bit integer, so NumericCode can hold values above
                    // 2,147,483,647, the int limit.
                    _sqlString = "alter table Employees ALTER COLUMN NumericCode bigint";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table EmployeesAudit ALTER COLUMN NumericCode bigint";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (330,'Daily Detail Report For Manager',0)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table proll_mastercompany Add BonusSalaryHeadId int,OverTimeSalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // Neither identity table here declares a primary key, unlike the Access forms
                    // of the same tables.
                    _sqlString = "  create table PRoll_CompanyPolicy(CompanyPolicyId int  identity(1,1),  CompanyPolicyName varchar(200),Description varchar(200),AttachedfilePath varchar(240))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "  create table dbo.PRoll_CompanyForms(CopmayFormId int  identity(1,1),  CompanyFormType varchar(200),CompanyFormName varchar(200),CompanyFormDescription varchar(240),AttachedfilePath varchar(240))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


                    _sqlString = "alter table MasterSettings Add IsValidateLoginName int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Departments Add DepartmenteMail varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add UserCount int,FPCount int,AttLogsCount int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


                    // Amounts and produced units keep four decimal places with Decimal(10,4),
                    // against two places for the daily wage columns. For example, 12.3456 units is
                    // stored as is.
                    _sqlString = "create table dbo.proll_EarnedDayWiseProduction (EarnedDayWiseProductionId  int Identity(1,1), CompanyId int,DepartmentId int,EmployeeId int, SalaryHeadId int,AttendanceDate Datetime,Amount Decimal(10,4),ProducedUnit Decimal(10,4))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // Called partway through this branch, before the EmployeesBio and
                    // LiveUsersInDevice validity-date columns are added.
                    CheckPermissionRowsVersion94To95();
                    _sqlString = "alter table EmployeesBio Add ValidFromDate DateTime,ValidToDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LiveUsersInDevice Add ValidFromDate DateTime,ValidToDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Same one-time trigger as in the Access branch: the three flags become 1 only
                    // in the run that adds IsShowSupervisor.
                    try
                    {
                        _sqlString = "alter table MasterSettings Add IsShowSupervisor int";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update MasterSettings set IsCheckDeviceAuth =1,IsValidateIMEI=1,IsClockInClockOutAutoApproved=1";
                        eTime_ExecuteNonQuery(_sqlString);
                    }
                    catch (Exception ex)
                    {

                    }
                    // Count-then-insert guard as in the Access branch, so permission 331 is added
                    // at most once by this step.
                    _sqlString = "select count(*) from Permissions where PermissionId=331";
                    if (eTime_ExecuteScalarInt(_sqlString) == 0)
                    {
                        _sqlString = "INSERT INTO Permissions(PermissionId,Permission,ParentId) Values (331,'Bulk Device User Deletion',0)";
                        eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                        
                    }
                    _sqlString = "alter table SystemUsers ADD IsManager int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table Devices Add FirmwareVersion varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "update SYSTEMUSERS set ISMANAGER=0 where ISMANAGER is null";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MasterSettings ADD IsBackgroundLeaveLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table leavetypes Add IsCheckCarryApplyLeave int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table EmployeeShift Add LastModifiedDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table proll_EarnedDayWiseProduction Add EmployeeId int";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Decimal(10,2) holds up to eight digits before the point and two after, for
                    // example 26.50 present days.
                    _sqlString = "alter table proll_EarnedDayWiseProduction Add PresentDay Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // NONCLUSTERED builds a separate lookup structure over the three columns and
                    // leaves the table's stored row order unchanged.
                    _sqlString = "CREATE NONCLUSTERED INDEX IX_EmpId_AtteDate_HeadId ON dbo.proll_EarnedDayWiseProduction(EmployeeId ASC,AttendanceDate ASC,SalaryHeadId asc)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // DeviceModel is added in the SQL Server and Oracle branches only.
                    _sqlString = "alter table Devices Add DeviceModel varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    


                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle counterpart: upper-case names, ADD with a parenthesised column list,
                    // NUMBER(10,0) for integer flags, VARCHAR2 for text and DATE for dates. This
                    // branch creates no tables, so its ALTERs on LIVEUSERSINDEVICE apply to a
                    // table that must already exist.
                    try
                    {
                        _sqlString = "alter table MASTERSETTINGS ADD (ISCHECKDEVICEAUTH NUMBER(10,0))";
                        eTime_ExecuteNonQuery(_sqlString);
                        // Unquoted Oracle identifiers are folded to upper case, so the mixed-case
                        // MasterSettings and IsCheckDeviceAuth here reach the
                        // MASTERSETTINGS.ISCHECKDEVICEAUTH column added just before.
                        _sqlString = "Update MasterSettings set IsCheckDeviceAuth =1";
                        eTime_ExecuteNonQuery(_sqlString);

                    }
                    catch (Exception ex)
                    {

                    }
                   
                    // Unlike the other two branches, nothing in this branch sets ISSHOWLIVEUSERS
                    // to 1.
                    _sqlString = "alter table MASTERSETTINGS ADD (ISSHOWLIVEUSERS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LIVEUSERSINDEVICE ADD (ISFACE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table MASTERSETTINGS ADD (ISADDUSERINDEVICEBYLOCATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MASTERSETTINGS ADD (APIPRIVATEKEY VARCHAR2(240),DOMAINNAME VARCHAR2(240),APIID VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table HOLIDAYS ADD (ISCONSIDERFORCOMPOFF NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table MASTERSETTINGS ADD (ISSHOWMONTHLYCUSTOMREPORT4 NUMBER(10,0),ISSHOWMONTHLYCUSTOMREPORT5 NUMBER(10,0),MONTHLYCUSTOMIZEREPORT4NAME VARCHAR2(50),MONTHLYCUSTOMIZEREPORT5NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    
                    _sqlString = "alter table DEVICES ADD (CATEGORYID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table DEVICES ADD (CATEGORYIDS VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // These three flags are set to 1 by the one-time Update tied to
                    // ISSHOWSUPERVISOR below, which must stay after this ALTER.
                    _sqlString = "alter table MASTERSETTINGS ADD (ISCLOCKINCLOCKOUTAUTOAPPROVED NUMBER(10,0),ISREJECTBLANKLOCATION NUMBER(10,0),ISVALIDATEIMEI NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table EMPLOYEES ADD  (ISIGNOREIMEIVALIDATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table EMPLOYEES MODIFY NUMERICCODE BIGINT";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table EMPLOYEESAUDIT MODIFY NUMERICCODE BIGINT";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


					_sqlString = "alter table MASTERSETTINGS ADD (ISVALIDATELOGINNAME NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // Same unguarded insert of permission 330 as in the other branches.
                    _sqlString = "INSERT INTO Permissions(PermissionId,Permission,ParentId) VALUES (330,'Daily Detail Report For Manager',0)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


                    _sqlString = "alter table EMPLOYEESBIO ADD (VALIDFROMDATE DATE,VALIDTODATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LIVEUSERSINDEVICE ADD (VALIDFROMDATE DATE,VALIDTODATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    _sqlString = "alter table DEPARTMENTS ADD (DEPARTMENTEMAIL VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table DEVICES ADD (USERCOUNT NUMBER(10,0),FPCOUNT NUMBER(10,0),ATTLOGSCOUNT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    // One-time trigger: the three flags become 1 only in the run where
                    // ISSHOWSUPERVISOR is added.
                    try
                    {
                        _sqlString = "alter table MASTERSETTINGS ADD (ISSHOWSUPERVISOR NUMBER(10,0))";
                        eTime_ExecuteNonQuery(_sqlString);
                        _sqlString = "Update MasterSettings set IsCheckDeviceAuth =1,IsValidateIMEI=1,IsClockInClockOutAutoApproved=1";
                        eTime_ExecuteNonQuery(_sqlString);
                    }
                    catch (Exception ex)
                    {

                    }

                    _sqlString = "select count(*) from Permissions where PermissionId=331";
                    if (eTime_ExecuteScalarInt(_sqlString) == 0)
                    {
                        _sqlString = "INSERT INTO Permissions(PermissionId,Permission,ParentId) Values (331,'Bulk Device User Deletion',0)";
                        eTime_ExecuteNonQueryWithTryCatch(_sqlString);

                    }
                    _sqlString = "alter table SYSTEMUSERS ADD (ISMANAGER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table DEVICES ADD (FIRMWAREVERSION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    // Fills ISMANAGER with 0 only where it is null, after the column is added, as
                    // the other branches do.
                    _sqlString = "update SYSTEMUSERS set ISMANAGER=0 where ISMANAGER is null";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table MASTERSETTINGS ADD (ISBACKGROUNDLEAVELASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table LEAVETYPES ADD (ISCHECKCARRYAPPLYLEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    _sqlString = "alter table EMPLOYEESHIFT ADD (LASTMODIFIEDDATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);
                    
                    _sqlString = "alter table DEVICES ADD (DEVICEMODEL VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(_sqlString);


                    // Called last, after every statement of this branch, as in the Access branch.
                    CheckPermissionRowsVersion94To95();
                }
                // Runs after the schema branch for every database type, including one that matched
                // no branch. Both migrations share one try, so if the employee migration throws,
                // the device migration is skipped and the empty catch swallows the exception. The
                // method then still stamps 9.5, so the guard above keeps this step from running
                // again on a later call.
                try
                {
                    // Both helpers receive the inherited _tenantDbContext and
                    // objSessionSystemUser, so they act on the same tenant database and session
                    // user as this upgrade.
                    var employeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    employeeDAL.MigrateLocationNametoLocationId();
                    DeviceDAL deviceDAL = new DeviceDAL(_tenantDbContext,objSessionSystemUser);
                    deviceDAL.MigrateLocationNametoLocationIdDevice();
                }
                catch(Exception ex)
                {

                }
               

                // The version is written only after all schema and data work. A run that throws
                // before this point leaves MasterSettings reading 9.4, and the whole step repeats
                // on the next call.
                _sqlString = "Update MasterSettings set Version='Smart Office Suite 9.5'";
                eTime_ExecuteNonQuery(_sqlString);
                // Mirrors the stored value into the ref object, so the 9.5 step that follows
                // passes its check without reading the database. If the Update above throws, this
                // line is not reached and the object still reads 9.4.
                objMasterDetail.Version = "Smart Office Suite 9.5";
            }
            // Returns an empty string on both paths, whether or not the upgrade ran.
            return "";
        }

        /// <summary>
        /// Moves a database at 9.5 to 9.6. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite95to96(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Substring match against the value the previous step left in the object. After a 9.4
            // to 9.5 run it reads "Smart Office Suite 9.5", so this step runs in the same pass.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.5"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 9.6'";
                // This overload takes a second argument, passed as an empty string in every
                // version-only step here.
                eTime_ExecuteNonQuery(strSql, "");
                // Updating the ref object is what chains the steps. A database read as 9.5 goes
                // 9.5 to 9.6 here, then to 9.7, 9.8 and 9.9 if the next three steps are called in
                // that order.
                objMasterDetail.Version = "Smart Office Suite 9.6";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 9.6 to 9.7. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite96to97(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // The object reads 9.6 either from the database or from the step before. If it still
            // reads 9.5 because that step was not called first, this step does nothing.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.6"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 9.7'";
                eTime_ExecuteNonQuery(strSql, "");
                // After this line the object reads 9.7, the value the next step tests for.
                objMasterDetail.Version = "Smart Office Suite 9.7";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 9.7 to 9.8. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite97to98(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Matches only text containing 9.7, so a database still at 9.4 that skipped the
            // earlier steps is left untouched here.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.7"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 9.8'";
                eTime_ExecuteNonQuery(strSql, "");
                // After this line the object reads 9.8, which the final step tests for.
                objMasterDetail.Version = "Smart Office Suite 9.8";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 9.8 to 9.9. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite98to99(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // The highest step here matches only 9.8, so a database already at 9.9 passes through
            // every step unchanged.
            if (objMasterDetail.Version.Contains("Smart Office Suite 9.8"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 9.9'";
                eTime_ExecuteNonQuery(strSql, "");
                // After this line the object reads 9.9, which no step here tests for, so a
                // repeated pass changes nothing.
                objMasterDetail.Version = "Smart Office Suite 9.9";
            }
            // Same empty result as every other step, whether or not the version changed.
            return "";
        }

        /// <summary>
        /// Permission-row check of the 9.4 to 9.5 step. Which rows it checked is not known to the
        /// code, so it changes nothing and the statements of the calling step stand on their own.
        /// </summary>
        private void CheckPermissionRowsVersion94To95()
        {
        }
}
}
